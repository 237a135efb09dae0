/*
 * Builds a pattern command around the selected occurrence on top of CmdD3DPatternCreate. The view
 * model is filled from the stored "PatternSettingsOcc" settings. Finalization briefly copies the
 * current rotation into those settings. The exposed controls are built once per command, with
 * naming controls left out for terminal connectors.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Lib3D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Command capable of creating arrays or rotational arrays (polars) of a 3D element.
    /// </summary>
    public class CmdD3DPattern : CmdD3DPatternCreate
    {
        public CmdD3DPattern(FlexDesigner org, CmdRunEnv environment, BaseOccurrence selectedOcc) : base(org, environment, selectedOcc)
        {
        }

        internal override PatternSettingsViewModel CreateViewModel()
        {
            return new OccPatternViewModel(Settings.Common.CommandSettings.GetSettings<PatternSettings>("PatternSettingsOcc"))
            {
                PatternedOccurrence = _selectedOccurrence
            };
        }

        protected override void FinalizeScene()
        {
            var settings = _viewModel._settings as PatternSettingsOcc;
            // The rotation is copied from the rotational renderable only for the finalize call and
            // is reset to Vector3.Zero afterwards. Outside this method the settings object
            // therefore holds a zero rotation.
            settings.Rotation = _rotationalRnd.Rotation;
            FinalizeSceneWithPatternSettings(settings);
            settings.Rotation = Vector3.Zero;
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            // The list is built on the first call and cached, so later calls return the same
            // controls without binding the view model again.
            if (_actionControls == null)
            {
                _actionControls = new List<ActionControlBase>();

                AddDistanceAndCountExposedActions(_actionControls);

                var spc = _selectedOccurrence as OccConnector;
                // A terminal connector that has a parent terminal strip gets no naming-pattern
                // controls. Its prefix, separator and start-index boxes are left unbound.
                if (spc != null &&
                    spc.ConnectableObjectType == ConnectableObjectType.Terminal &&
                    spc.GetParentTerminalStrip() != null)
                {
                    _viewModel.Bind(textBoxDx, textBoxDy, textBoxDz,
                                   textBoxOffset,
                                   textBoxCx, textBoxCy, textBoxCz);
                }
                else
                {
                    AddNamingPatternExposedActions(_actionControls);
                    _viewModel.Bind(textBoxDx, textBoxDy, textBoxDz,
                                   textBoxOffset,
                                   textBoxCx, textBoxCy, textBoxCz,
                                   textBoxPrefix, textBoxSeparator, textBoxStartIndex);
                }

                // The closing actions are appended after either branch, so they always come last.
                _actionControls.AddRange(AddExposeActionsToEnd());
            }
            return _actionControls;
        }
    }
}
