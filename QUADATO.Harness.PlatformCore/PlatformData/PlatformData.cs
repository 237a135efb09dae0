// New file (issue 16): the platform data a designer (025 FlexDesigner.PlatformData) keeps from its last
// import: the objects read, the import panel's lines and the import settings.
using System;
using System.Collections.Generic;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectImport;

namespace QUADATO.Harness.PlatformCore.PlatformData
{
    [Serializable]
    public class PlatformData
    {
        public P8ObjectBaseList P8ImportedObjects { get; set; } = new P8ObjectBaseList();

        public P8DataModelList P8PanelDataModels { get; set; } = new P8DataModelList();

        public ProjectImportSettings P8ProjectImportSettings { get; set; }

        /// <summary>
        /// The 3D objects (layout spaces, enclosures) of the platform project.
        /// </summary>
        public List<object> Function3Ds { get; set; } = new List<object>();

        /// <summary>
        /// Forgets everything imported; the import settings stay.
        /// </summary>
        public void DeletePlatformData()
        {
            P8ImportedObjects = new P8ObjectBaseList();
            P8PanelDataModels = new P8DataModelList();
            Function3Ds = new List<object>();
        }
    }
}
