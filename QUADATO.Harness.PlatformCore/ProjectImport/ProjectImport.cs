// What the user chose for importing a platform project (021 P8ImportPanel,
// PlatformProjectLoader), kept by the designer in its PlatformData.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.PlatformCore.ProjectImport
{
    [SerializedClass("p8impset")]
    public class ProjectImportSettings
    {
        private string _importPath;

        /// <summary>The chosen file; its kind (ExchangeFileType) follows it, as the selection screen checks.</summary>
        [Serialized("importPath")]
        public string ImportPath { get => _importPath; set { _importPath = value; ExchangeFileType = P8ExchangeTypeResolver.GetType(value); } }

        [Serialized("exchangeFileType")]
        public P8ExchangeFileType ExchangeFileType { get; set; }

        [Serialized("importFilter")]
        public ProjectImportFilter ImportFilter { get; set; } = new ProjectImportFilter();

        [Serialized("autoResolveWires")]
        public bool AutoResolveWires { get; set; }

        [Serialized("allowRapid")]
        public bool AllowRapid { get; set; }

        [Serialized("deleteNotInLIst")]
        public bool DeleteNotInLIst { get; set; }

        [Serialized("deleteAll")]
        public bool DeleteAll { get; set; }

        [Serialized("areBoundToPlatform")]
        public bool AreBoundToPlatform { get; set; }

        [Serialized("p8IncludeDirectConnections")]
        public bool P8IncludeDirectConnections { get; set; }

        [Serialized("p8IncludeUnassignedToWireHarness")]
        public bool P8IncludeUnassignedToWireHarness { get; set; }

        [Serialized("selectedLayoutSpaces")]
        public List<string> SelectedLayoutSpaces { get; set; } = new List<string>();

        [Serialized("proPanelImportWires")]
        public bool ProPanelImportWires { get; set; }

        [Serialized("proPanelImportWireDuct")]
        public bool ProPanelImportWireDuct { get; set; }

        [Serialized("proPanelImportTerminals")]
        public bool ProPanelImportTerminals { get; set; }

        [Serialized("proPanelImportMountingRail")]
        public bool ProPanelImportMountingRail { get; set; }

        [Serialized("proPanelImportMountingPlane")]
        public bool ProPanelImportMountingPlane { get; set; }

        [Serialized("proPanelImportEnclosure")]
        public bool ProPanelImportEnclosure { get; set; }

        [Serialized("proPanelImportBusBar")]
        public bool ProPanelImportBusBar { get; set; }

        [Serialized("proPanelAutoPlaceTerminals")]
        public bool ProPanelAutoPlaceTerminals { get; set; }

        /// <summary>
        /// Whether the import path names an existing file (its exchange kind follows the path).
        /// </summary>
        public bool IsImportPathValid() => !string.IsNullOrEmpty(ImportPath) && File.Exists(ImportPath);
    }

    /// <summary>
    /// Which parts of the platform project the import takes: the harnesses and layout spaces found in
    /// the project (LoadDataForFiltering), of which the user keeps some.
    /// </summary>
    [SerializedClass("p8impfilter")]
    public class ProjectImportFilter
    {
        [Serialized("harnesses")]
        public List<string> Harnesses { get; set; } = new List<string>();

        [Serialized("layoutSpaces")]
        public List<string> LayoutSpaces { get; set; } = new List<string>();

        /// <summary>
        /// Take connections that run directly between devices (outside any harness).
        /// </summary>
        [Serialized("includeDirectConnections")]
        public bool IncludeDirectConnections { get; set; }

        /// <summary>
        /// Take the objects that belong to no harness.
        /// </summary>
        [Serialized("includeObjectsNotInHarness")]
        public bool IncludeObjectsNotInHarness { get; set; }

        /// <summary>
        /// What the panel import takes from the chosen layout spaces.
        /// </summary>
        [Serialized("proPanelImportSettings")]
        public ProPanelImportSettings ProPanelImportSettings { get; set; } = new ProPanelImportSettings();

        public bool IsEmpty => Harnesses.Count == 0 && LayoutSpaces.Count == 0;
    }

    /// <summary>
    /// Which kinds of 3D objects the panel import takes from a layout space, and whether it places the
    /// terminals itself.
    /// </summary>
    [SerializedClass("p8propanelset")]
    public class ProPanelImportSettings
    {
        [Serialized("importTerminals")]
        public bool ImportTerminals { get; set; }

        [Serialized("autoPlaceTerminals")]
        public bool AutoPlaceTerminals { get; set; }

        [Serialized("importEnclosure")]
        public bool ImportEnclosure { get; set; }

        [Serialized("importBusbar")]
        public bool ImportBusbar { get; set; }

        [Serialized("importMountingRails")]
        public bool ImportMountingRails { get; set; }

        [Serialized("importMountingPanels")]
        public bool ImportMountingPanels { get; set; }

        [Serialized("importWireDucts")]
        public bool ImportWireDucts { get; set; }

        [Serialized("importWires")]
        public bool ImportWires { get; set; }

        public void Initialize(bool importTerminals, bool autoPlaceTerminals, bool importEnclosure, bool importBusbar,
            bool importMountingRails, bool importMountingPanels, bool importWireDucts, bool importWires)
        {
            ImportTerminals = importTerminals;
            AutoPlaceTerminals = autoPlaceTerminals;
            ImportEnclosure = importEnclosure;
            ImportBusbar = importBusbar;
            ImportMountingRails = importMountingRails;
            ImportMountingPanels = importMountingPanels;
            ImportWireDucts = importWireDucts;
            ImportWires = importWires;
        }

        /// <summary>
        /// The kinds of 3D objects to import.
        /// </summary>
        public IEnumerable<ProPanelGeometryCategory> CategoriesToImport
        {
            get
            {
                if (ImportEnclosure)
                    yield return ProPanelGeometryCategory.Enclosure;
                if (ImportMountingPanels)
                    yield return ProPanelGeometryCategory.MountingPanel;
                if (ImportMountingRails)
                    yield return ProPanelGeometryCategory.MountingRails;
                if (ImportWireDucts)
                    yield return ProPanelGeometryCategory.WireDucts;
                if (ImportBusbar)
                    yield return ProPanelGeometryCategory.Busbar;
                if (ImportWires)
                    yield return ProPanelGeometryCategory.Wires;
            }
        }
    }
}
