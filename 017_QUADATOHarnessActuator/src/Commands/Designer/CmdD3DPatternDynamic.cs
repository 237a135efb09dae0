/*
 * Runs the pattern-creation command without selecting its command panel, then overwrites distances
 * in the caller's pattern settings with the view model's bounding-box distances for each axis
 * whose flag is set, and then finishes. The same settings object is used later when the scene is
 * finalized.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
	public class CmdD3DPatternDynamic : CmdD3DPatternCreate
	{
		private PatternSettingsOcc _patternSettings;
		/// <summary>
		/// Per-axis flags, all true by default. A false flag leaves that axis distance as the
		/// caller set it.
		/// </summary>
		private bool _useComputedDistanceX;
		private bool _useComputedDistanceY;
		private bool _useComputedDistanceZ;

		public CmdD3DPatternDynamic(FlexDesigner designer, CmdRunEnv environment, BaseOccurrence selectedOcc, PatternSettingsOcc patternSettings, bool computeDistanceX = true, bool computeDistanceY = true, bool computeDistanceZ = true)
			: base(designer, environment, selectedOcc)
		{
			_patternSettings = patternSettings;
			SelectCommandPanelOnStart = false;
			_useComputedDistanceX = computeDistanceX;
			_useComputedDistanceY = computeDistanceY;
			_useComputedDistanceZ = computeDistanceZ;
		}

		public override void Execute()
		{
			base.Execute();

			// This runs after the base execution, so the view model's bounding-box distances from
			// this run are copied into the settings before OnFinish.
			TryOverrideComputedBoundingBoxDistances();

			OnFinish();
		}

		protected override void FinalizeScene()
		{
			// Uses the settings object that Execute may have changed.
			FinalizeSceneWithPatternSettings(_patternSettings);
		}

		/// <summary>
		/// Left empty, so no UI preparation is done.
		/// </summary>
		protected override void PrepareUIForExecute() { }

		protected override List<ActionControlBase> CreateExposedActionList()
		{
			// Creates an empty list once; later calls return the same instance.
			if (_actionControls == null)
			{
				_actionControls = new List<ActionControlBase>();
			}
			return _actionControls;
		}

		private void TryOverrideComputedBoundingBoxDistances()
		{
			if (_useComputedDistanceX)
			{
				_patternSettings.DistanceX = _viewModel.DistanceXBB;
			}
			if (_useComputedDistanceY)
			{
				_patternSettings.DistanceY = _viewModel.DistanceYBB;
			}
			if (_useComputedDistanceZ)
			{
				_patternSettings.DistanceZ = _viewModel.DistanceZBB;
			}
		}
	}
}
