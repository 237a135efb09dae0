using System;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics;
using System.Linq;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// FlexWorkspace contains copies of occurrences from a workdesk.
    /// </summary>
    public class FlexWorkspace : FlexDesigner
    {
        /// <summary>
        /// Extension for an flexworkspace file.
        /// </summary>
#pragma warning disable 1591
        public const string EXTENSION = "hxw";
#pragma warning restore 1591

        /// <summary>
        /// Extension for a workspace template
        /// </summary>
        public const string TemplateExtension = "hxwst";
        /// <summary>
        /// Filter key for project template in the LRS
        /// </summary>
        public const string LrsKeyTemplateFilter = "HXWST_Filter";
        /// <summary>
        /// Filter key for project template in the LRS
        /// </summary>
        public override string LrsKeyTemplateFilt => LrsKeyTemplateFilter;

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FlexWorkspace()
        {
        }

        /// <summary>
        /// Constructor which initializes a new flexworkspace object with a specific document path and a project.
        /// </summary>
        /// <param name="name">the name for the FlexWorkspace</param>
        /// <param name="project">the project of the FlexWorkspace</param>
        public FlexWorkspace(string name, FlexProject project) : base(name, project)
        {
        }

        #endregion

        /// <summary>
        /// Saves the current flex document with a new path.
        /// </summary>
        /// <param name="newName">the new name for the FlexWorkspace</param>
        /// <returns></returns>
        [APIMacroFunction(APIMacroFunctionAttribute.APIMacroFunctionStatus.InUse)]
        public FlexWorkspace SaveAs(string newName)
        {
            // Returns null when the base call yields a designer that is not a FlexWorkspace.
            return SaveAsDesigner(newName) as FlexWorkspace;
        }

        #region Overrides

        /// <summary>
        /// Creates the data object on first request; SetOrganizerData can replace it, as happens
        /// during a conversion from a workdesk.
        /// </summary>
        public override FlexOrganizerData GetOrganizerData()
        {
            if (_data == null)
            {
                _data = new FlexWorkspaceData(this);
            }

            return _data;
        }

        /// <summary>
        /// Swaps the data object directly, with no disposal of the old one and no check of the
        /// value.
        /// </summary>
        internal void SetOrganizerData(FlexWorkspaceData wspData)
        {
            _data = wspData;
        }

        public override string GetFileExtension() => $"{GetBackupPrefix()}{EXTENSION}";

        public override string GetOrganizerDataName()
        {
            return EXTENSION;
        }

        public override FlexDocType GetDocumentType()
        {
            return FlexDocType.Workspace;
        }


        /// <summary>
        /// A workspace is arranged as a layout, while a workdesk uses Retrace.
        /// </summary>
        public override ArrangeType GetArrangeType() => ArrangeType.Layout;
        
        /// <summary>
        /// The document prefix to be shown in errors.
        /// </summary>
        public override string MsgPrefix => "Workspace";

        /// <summary>
        /// We don't want to show grids, etc. from workdesk into workspace
        /// </summary>
        public override bool AcceptOccurrence(BaseOccurrence occ)
        {
            // Grids and active dimension helpers are refused, so none of them get into a
            // workspace, even through other paths than the conversion.
            return ! (occ is OccActiveDimensionBase) && ! (occ is OccGridBase);
        }

        /// <summary>
        /// Always false, so a workspace never shows active dimensions, whatever the settings say.
        /// </summary>
        public override bool ActiveDimensionEnabled => false;
        #endregion
        
        /// <summary>
        /// Organizes the data for an Flexworkspace, like occurrences, connections, etc.
        /// </summary>
        [Serializable]
        [SerializedClass("flexworkspacedata ")]
        public class FlexWorkspaceData : FlexDesigner.FlexDesignerData
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public FlexWorkspaceData(FlexDesigner workspace)
                : base(workspace)
            {
                // The defaults are set before the removed field is registered, so files without a
                // stored "settings" value keep them.
                _settings = new WorkspaceSettings();
                InitializeRemovedFields();   // STUD-160547
            }

            public FlexWorkspaceData()
            {
                _settings = new WorkspaceSettings();
                InitializeRemovedFields();   // STUD-160547
            }

            // STUD-160547
            // Deserialize the removed 'settings' field manually
            private void InitializeRemovedFields()
            {
                // Older files still contain a "settings" value; this callback reads it into
                // _settings. A value that is not WorkspaceSettings sets _settings to null.
                this.AddRemovedField("settings", typeof(WorkspaceSettings),
                                     value =>
                                     {
                                         _settings = value as WorkspaceSettings;
                                     });
            }
        }
    }
}
