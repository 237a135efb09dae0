using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.PlatformCore.ProjectImport;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    /// <summary>
    /// This class serves to handle all replace commands
    /// </summary>
    public class ReplaceDataModelHandler : PlaceDataModelHandler
    {
        /// <summary>
        /// Creates object Replace Data Model Handler
        /// </summary>
        /// <param name="org">Base Organizer</param>
        /// <param name="dataSearcher">Searcher for searching for existing occurences.</param>
        public ReplaceDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher) : base(org, dataSearcher)
        {

        }
        
        /// <summary>
        /// Creates Replace command for data model
        /// </summary>
        /// <param name="model">Data model for which create command</param>
        /// <param name="settings">Project import settings for PlatformDataSearcher</param>
        /// <returns>Returns replace command</returns>
        protected override Command GetCommand(BaseLine model, ProjectImportSettings settings)
        {
            // Only already-placed occurrences can be replaced; a model with no match produces no
            // command.
            BaseOccurrence occ = _dataSearcher.FindOccurrence(model);
            if (occ == null)
            {
                return null;
            }

            bool replaceFailed;
            // When the library lookup reports failure, no command is built.
            var guidVer = GetGuidVer(_org, model, false, true, out replaceFailed);
            if (replaceFailed)
            {
                return null;
            }

            ILibraryRePlaceCommand cmdr = StudioCMDFactory.GetRePlaceCommand(occ, _org, null, guidVer);

            // When the replacement is rejected, the command's fail message is kept for reporting
            // and null is returned.
            if (cmdr.IsReplaceble(occ, guidVer))
            {
                return cmdr as Command;
            }

            _failMessage = cmdr.FailMessage;
            return null;
        }
    }
}
