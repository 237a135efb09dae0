// New file (issue 16): what the user chose for importing a platform project (021 P8ImportPanel,
// PlatformProjectLoader), kept by the designer in its PlatformData.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;

namespace QUADATO.Harness.PlatformCore.ProjectImport
{
    [Serializable]
    public class ProjectImportSettings
    {
        public string ImportPath { get; set; }

        public P8ExchangeFileType ExchangeFileType { get; set; }

        public ProjectImportFilter ImportFilter { get; set; } = new ProjectImportFilter();

        public bool AutoResolveWires { get; set; }

        public bool AllowRapid { get; set; }

        public bool DeleteNotInLIst { get; set; }

        public bool DeleteAll { get; set; }

        public bool AreBoundToPlatform { get; set; }

        public bool P8IncludeDirectConnections { get; set; }

        public bool P8IncludeUnassignedToWireHarness { get; set; }

        public List<string> SelectedLayoutSpaces { get; set; } = new List<string>();

        public bool ProPanelImportWires { get; set; }

        public bool ProPanelImportWireDuct { get; set; }

        public bool ProPanelImportTerminals { get; set; }

        public bool ProPanelImportMountingRail { get; set; }

        public bool ProPanelImportMountingPlane { get; set; }

        public bool ProPanelImportEnclosure { get; set; }

        public bool ProPanelImportBusBar { get; set; }

        public bool ProPanelAutoPlaceTerminals { get; set; }
    }

    /// <summary>
    /// Which parts of the platform project the import takes: the harnesses and layout spaces found in
    /// the project (LoadDataForFiltering), of which the user keeps some.
    /// </summary>
    [Serializable]
    public class ProjectImportFilter
    {
        public List<string> Harnesses { get; set; } = new List<string>();

        public List<string> LayoutSpaces { get; set; } = new List<string>();

        public bool IsEmpty => Harnesses.Count == 0 && LayoutSpaces.Count == 0;
    }
}
