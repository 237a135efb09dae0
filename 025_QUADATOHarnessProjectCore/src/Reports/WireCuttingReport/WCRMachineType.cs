namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport
{
    /// <summary>
    /// These attribute values are used in xls file
    /// </summary>
    public enum WCRMachineType
    {
        /// <summary>
        /// The names of these values are written to the xls file, so renaming one changes the
        /// output.
        /// </summary>
        KOMAX,
        CadCabel,
        Schleuniger,
        Metzner
    }
}
