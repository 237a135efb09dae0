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
    }
}
