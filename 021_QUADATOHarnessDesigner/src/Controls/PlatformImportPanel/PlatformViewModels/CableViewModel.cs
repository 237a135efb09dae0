/*
 * Represents cable rows, whose state and missing-connector flag depend on placement, import type
 * and the connectors at both ends of the first connection. UpdateFlags clears the cable flags for
 * unplaced cables and calls the base update only for placed ones. UpdateState then maps any state
 * other than Placed or NeedReplace to Missing or Unknown, depending on the placing-block flag.
 */
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.ProjectCore;
using System.ComponentModel;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public class CableViewModel : ConnectablePartViewModel
    {
        #region Constructors

        public CableViewModel()
        {
        }

        public CableViewModel(FunctionLine dataModel) : base(dataModel)
        {
        }

        #endregion

        #region Overrides of ConnectablePartViewModel

        public override void UpdateState(FlexDesigner org)
        {
            base.UpdateState(org);

            // After the base state is computed, a cable that is neither placed nor awaiting
            // replacement becomes Missing if placing is not blocked, and Unknown otherwise.
            if (State != ModelState.Placed && State != ModelState.NeedReplace)
            {
                State = ((CableViewModelFlags)Flags).IsNotBlockedForPlacing ? ModelState.Missing : ModelState.Unknown;
            }
        }

        protected override void InitFlags()
        {
            Flags = new CableViewModelFlags();
            // Older imports never report a missing connector; UpdateFlags applies the same rule
            // again after ClearFlags.
            if (DataModel?.ImportType == ImportType.ImportedOlder)
            {
                ((CableViewModelFlags)Flags).HasMissingConnector = false;
            }

            Flags.PropertyChanged += FlagsOnPropertyChanged;
        }

        public override void UpdateFlags(FlexDesigner org, BaseOccurrence occ, PlatformDataSearcher searcher)
        {
            var cableFlags = (CableViewModelFlags)Flags;

            // A placed cable needs no connector check, so HasMissingConnector is cleared and the
            // base update runs. Unplaced cables skip the base update entirely.
            if (Flags.Placed)
            {
                cableFlags.HasMissingConnector = false;
                base.UpdateFlags(org, occ, searcher);
                return;
            }

            cableFlags.ClearFlags();

            if (DataModel.ImportType == ImportType.ImportedOlder)
            {
                cableFlags.HasMissingConnector = false;
                return;
            }

            // Only the first ConnectionLine child is checked; a cable without one keeps the flags
            // left by ClearFlags.
            var connectionLine = DataModel
                .GetChildrenLines()
                .OfType<ConnectionLine>()
                .FirstOrDefault();

            if (connectionLine == null)
            {
                return;
            }

            var wireEnds = PlatformSearchHelper.GetWireEnds(connectionLine, searcher);

            // HasMissingConnector is cleared only when both wire ends resolve to pins on flat
            // connectors. A null wireEnds, a missing connector or one non-flat end leaves the flag
            // as ClearFlags set it.
            if (wireEnds?.SourceOccPin?.Connector != null && wireEnds.SourceOccPin.Connector.IsFlatConnector)
            {
                if (wireEnds.TargetOccPin?.Connector != null && wireEnds.TargetOccPin.Connector.IsFlatConnector)
                {
                    cableFlags.HasMissingConnector = false;
                }
            }
        }

        #endregion
    }
}
