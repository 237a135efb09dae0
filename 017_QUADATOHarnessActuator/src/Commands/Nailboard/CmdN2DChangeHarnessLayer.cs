/*
 * Moves a set of nailboard occurrences onto one layer as an undoable command. The caller sets
 * ChangedOccurrences, which records each occurrence's current layer by ID, and NewLayerId before
 * Execute. Undo writes the recorded layers back, and Redo applies the new layer again; both then
 * render the view.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Collections.Generic;
using
QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ImportExport;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
	public class CmdN2DChangeHarnessLayer : BasePointCmdOcc
	{
		FlexNailboard _nailboard;
		Dictionary<string, string> _oldLayerIds;
		string _newLayerId;

		public CmdN2DChangeHarnessLayer(FlexNailboard nailboard)
			: base(nailboard)
		{
			_nailboard = nailboard;
			_oldLayerIds = new Dictionary<string, string>();
			_UndoName = "ChangeHarnessLayer";
			_UndoDescription = "Change layer of all occurrences in harness";
		}

		#region properties

		public List<OccBaseNailboard> ChangedOccurrences
		{
			set
			{
				foreach (OccBaseNailboard occ in value)
				{
					// Keyed by ID, so passing the same occurrence twice, in one list or across two
					// assignments, makes Dictionary.Add throw.
					_oldLayerIds.Add(occ.ID, occ.LayerId);
				}
			}
		}

		public string NewLayerId
		{
			set
			{
				_newLayerId = value;
			}
		}

		#endregion properties

		public override void Execute()
		{
			base.Execute();
			SetNewValue();
			Finish();
		}

		public override void Undo()
		{
			SetOldValues();
			_nailboard.CurrentView.Render();
		}
		public override void Redo()
		{
			SetNewValue();
			_nailboard.CurrentView.Render();
		}

		public override object Clone()
		{
			return null;
		}

		void SetOldValues()
		{
			foreach (var kvp in _oldLayerIds)
			{
				// Occurrences are looked up by ID at call time, and any that no longer resolve are
				// skipped.
				OccBaseNailboard occ = (OccBaseNailboard)OccBaseNailboard.FindInstance(kvp.Key);
				if (occ != null)
					occ.LayerId = kvp.Value;
			}
		}

		void SetNewValue()
		{
			// The recorded keys also serve as the target list, so only occurrences captured
			// through ChangedOccurrences are changed.
			foreach (var key in _oldLayerIds.Keys)
			{
				OccBaseNailboard occ = (OccBaseNailboard)OccBaseNailboard.FindInstance(key);
				if (occ != null)
					occ.LayerId = _newLayerId;
			}

		}
	}
}
