namespace QUADATO.Harness.Core
{
    /// <summary>
    /// Implicit values Normal 0, Warning 1, Error 2; reordering members changes them.
    /// </summary>
    public enum InformationType
    {
        Normal,
        Warning,
        Error
    }
}
