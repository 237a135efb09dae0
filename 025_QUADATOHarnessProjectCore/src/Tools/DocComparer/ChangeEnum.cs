/*
 * Defines two enums used by compare result rows: ChangeTypeEnum for the kind of change and
 * ChangeCategoryEnum for the category of the changed object. Only the category enum carries the CT
 * serialization attributes.
 */
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore.Tools.DocComparer {
    /// <summary>
    /// Added is the first member and so the default value, which a row keeps when its constructor
    /// leaves Change unset.
    /// </summary>
    public enum ChangeTypeEnum {
        Added,
        Removed,
        Replaced,
        Length,
        AddOnLength,
        ConnectionChange,
        HarnessChange,
        P8Change,
        Text,
        Misc,
        PropertyChange
    }

    /// <summary>
    /// Member names mostly match the CompareObjects flag names, but SpecialComponent here is named
    /// SpecialComponentBase there.
    /// </summary>
    [CTSerializableEnum, CTDescription(DescriptionText = "Category of object")]
    public enum ChangeCategoryEnum {
        [CTSerializableEnumItem]
        Harness,
        [CTSerializableEnumItem]
        Loom,
        [CTSerializableEnumItem]
        WrapTape,
        [CTSerializableEnumItem]
        SpecialComponent,
        [CTSerializableEnumItem]
        ControlPoint,
        [CTSerializableEnumItem]
        TiePoint,
        [CTSerializableEnumItem]
        LabelPoint,
        [CTSerializableEnumItem]
        LeadingPart,
        [CTSerializableEnumItem]
        LeadingGrommet,
        [CTSerializableEnumItem]
        LeadingClip,
        [CTSerializableEnumItem]
        Twist,
        [CTSerializableEnumItem]
        Bundle,
        [CTSerializableEnumItem]
        Cable,
        [CTSerializableEnumItem]
        FlatCable,
        [CTSerializableEnumItem]
        Wire,
        [CTSerializableEnumItem]
        FlexTubing,
        [CTSerializableEnumItem]
        SurfaceProtection,
        [CTSerializableEnumItem]
        BraidedSleeve,
        [CTSerializableEnumItem]
        ShrinkTubing,
        [CTSerializableEnumItem]
        Connector,
        [CTSerializableEnumItem]
        Loop
    }
}
