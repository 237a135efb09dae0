namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.Enums
{
    /// <summary>
    /// The actions the import panel can request on a data model item; the Execute variants follow
    /// their plain counterparts.
    /// </summary>
    public enum DataModelActionType
    {
        Place,
        Replace,
        Reconnect,
        Delete,
        ZoomTo,
        ZoomToExecute,
        Select,
        SelectExecute,
        /// <summary> Moves an item already present (ActionProcessor keeps it only for existing occurrences). </summary>
        MoveExecute
    }
}
