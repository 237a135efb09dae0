/*
 * Removes one control point (the clip) from a control path as an undoable step and remembers where
 * it sat so Undo can put it back. Execute resolves the path from its ID and records the first
 * cylinder and index holding the clip. It then snapshots the active dimensions tied to that point
 * before Redo removes it. Undo reinserts the point and restores the old dimensions, while Redo
 * removes it again and restores the new ones.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3DRemoveClipFromBundleDynamic : CmdD3DBaseDynamic
	{
		private int _idx;
		private string _clipID;
		private string _pathID;
		private OccControlPath _pathOcc;
		private string _cylID;
		public CmdD3DRemoveClipFromBundleDynamic(FlexDesigner wsp, string clipID, string pathID) : base(wsp, null) { _clipID = clipID; _pathID = pathID; }

		public override BaseOccurrence Occurrence
		{
			get { return _pathOcc; }
			// A value that is not an OccControlPath leaves _pathOcc null but keeps the previous
			// _pathID, which Execute uses to resolve the path again.
			set 
            { 
                _pathOcc = value as OccControlPath;
				if (_pathOcc != null)
				{
					_pathID = _pathOcc.ID;
				}
			}
		}

		public override void Execute()
		{
			base.Execute();
			_pathOcc = BaseOccurrence.FindInstance(_pathID) as OccControlPath;
			// Only the first cylinder/index pair is kept; if the clip lies on no cylinder, _cylID
			// stays null and _idx stays 0.
			foreach (var kvp in _pathOcc.Indexer.GetCylsOfPoint(_clipID, false))
			{
				_cylID = kvp.Key;
				_idx = kvp.Value;
				break;
			}
			// The dimension snapshot must be taken before Redo, while the clip is still part of
			// the path.
			ADimHolder.AddOldAD(ADimHolder.GetDimensionsOfPoints(new OccControlPoint[] { BaseOccurrence.FindInstance(_clipID) as OccControlPoint }, _pathOcc), false);
			Redo();
            Finish();
		}

		public override void Undo()
		{		
			// The clip is reinserted at the recorded index on the polycylinder found again by its
			// stored ID.
			_pathOcc.InsertControlPointAndRelations(_idx, BaseOccurrence.FindInstance(_clipID) as OccControlPoint,
				RenderableConfig.Find(_cylID) as R3DPolycylinderBendChecking, true);
			ADimHolder.RestoreOld();
			base.Undo();
		}	
	
		public override void Redo()
		{
			_pathOcc.RemoveControlPointAndRelations(BaseOccurrence.FindInstance(_clipID) as OccControlPoint);
			ADimHolder.RestoreNew();
			base.Redo();
		}
	}
}
