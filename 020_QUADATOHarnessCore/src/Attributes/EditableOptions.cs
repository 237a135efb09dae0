namespace QUADATO.Harness.Core.Attributes
{
    /// <summary>
    /// None is 0, so test Undo_redo with a mask or HasFlag.
    /// </summary>
    [System.Flags]
    public enum EditableOptions
    {
        None = 0x0,
        Undo_redo = 0x1,
        // The members below are the options the occurrence properties and the property grid name;
        // each is a flag of its own, tested with a mask (Utils.TestFlag).
        /// <summary>The edit moves the points of relations that refer to the property.</summary>
        ChangeReferencedRelations = 0x2,
        /// <summary>The editor shows the property's sub-values (e.g. the coordinates of a point) too.</summary>
        IncludeSubProperties = 0x4,
        /// <summary>The property is shown also while the occurrence is not placed yet.</summary>
        ShowNotPlaceable = 0x8,
        /// <summary>The value is not copied into a snapshot of the occurrence.</summary>
        NotTransferredToSnapShot = 0x10,
        /// <summary>The value may be given by a variable.</summary>
        AllowVariable = 0x20,
        /// <summary>The property is one item of a compound value.</summary>
        CompoundItem = 0x40,
        /// <summary>The editor shows the value in the drawing's notation.</summary>
        DisplayNotation = 0x80,
        /// <summary>The editor has a help button.</summary>
        HelpButtonEnabled = 0x100,
        /// <summary>The editor changes a point (a position) of the occurrence.</summary>
        ModifyPoint = 0x200,
        /// <summary>The editor is used as it is, without the grid's own value handling.</summary>
        PureEditor = 0x400,
        /// <summary>The value is shown but not edited.</summary>
        Readonly = 0x800,
        /// <summary>The property can be edited on several selected occurrences at once.</summary>
        SupportsMultipleSelection = 0x1000,
        /// <summary>The value can be changed through a user-visible property (UVP).</summary>
        UvpModifiable = 0x2000,
        /// <summary>The property grid changes the value through an external command.</summary>
        ExternalCommand = 0x4000,
        /// <summary>The edit is done by the occurrence's own change command (IPropCmdChangeOwnGen).</summary>
        ChangeOwn = 0x8000,
    }
}
