namespace QUADATO.Harness.Core
{
    /// <summary>
    /// Implicit values Normal 0, Warning 1, Error 2; reordering members changes them.
    /// </summary>
    public enum InformationType
    {
        Normal,
        Warning,
        Error,
        /// <summary>An informative line (021 frmWizAutoAttachParts shows it blue, Normal black); appended.</summary>
        Info
    }
}
