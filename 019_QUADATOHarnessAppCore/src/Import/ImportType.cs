namespace QUADATO.Harness.AppCore.Import
{
    /// <summary>
    /// The kinds of import that frmImportWizard runs, as the index of the header icon it shows
    /// (imlIcons: 48_ImportWires, 48_ImportConnectors, 48_ImportConnectorNames)
    /// (021 ctrl3Dwnd.BundleImportCableAndRouteHandlers passes them as the wizard's first argument).
    /// </summary>
    public static class ImportType
    {
        public const int Wires = 0;
        public const int Connectors = 1;
        public const int ConnectorsNames = 2;
    }
}
