/*
 * Takes a special component that sits between exactly two bundles out of them, puts a new shared
 * point where it was, merges the two bundles through that point and moves the component to a
 * chosen position. The component is picked in stage 0 and the position in stage 1 by
 * OpD3DSelectBase_Pos, or both are supplied through RemoveFromBundle. Redo first takes the wires
 * passing through the component out of its bundles. It then moves bundle indexer IDs,
 * control-point relations and path dimensions from the component to the shared point, merges the
 * bundles and translates the component. Undo walks these steps back, and nested commands created
 * on the first Redo are replayed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
	public class CmdD3dRemoveSpecialComponentFormBndl : CmdD3DPlaceBase_Deprecated<OccSpecialComponentBase>
	{
		private CmdD3DMergeBundlesDynamic _merge;
		private OccSpecialComponentBase _specCompl;

		private OccSharedPoint _shp;
		private List<OccBundle> _bundles;
		private bool _disposeSh;
		private CmdD3DTransform _transf;

	    private Vector3 _position;

        /// <summary>
        /// Holds one remove-from-bundle command for each wire and bundle pair found on the first
        /// Redo, run and undone as a group.
        /// </summary>
        private readonly CmdOccMultiCmdHandler _wiresInBundles;

	    public CmdD3dRemoveSpecialComponentFormBndl(FlexBaseOrganizer org)
			: base(org)
	    {
	        _wiresInBundles = new CmdOccMultiCmdHandler(_organizer, false, false, false);
            _repeatable = false;
		}

		public OccSharedPoint CreatedSharePoint => _shp;

	    protected override void CreateOperator()
		{
			_oper = new OpD3DSelectBase_Pos<OccSpecialComponentBase>(_organizer, TestOcc);
		}

		protected override void SetUpOperator()
		{
			base.SetUpOperator();
			_oper.StageFinished += _oper_StageFinished;
		}
		
		private void _oper_StageFinished(object sender, OpStageEventArgs e)
		{
			// Advancing Stage after each operator stage switches the prompt chosen by
			// GetLrsKeyForDesc from selecting the splice to picking its new position.
			Stage = e.StageID + 1;
		}

		protected override void AfterSSTest()
		{
			base.AfterSSTest();
			if (_occurrences.Count > 0)
			{
				_specCompl = _occurrences[0];
			}
		}

		protected override void RunImediate()
		{
			CreateOperator();
			SetUpOperator();
			// A preselected component is placed straight into the operator's items and Step is set
			// to 1, so only the position stage is left.
			_oper.Items.Add(_specCompl);
			((OpD3DSelectBase_Pos<OccSpecialComponentBase>)_oper).Step = 1;
		}

		protected override void OnOperatorFinish()
		{
			if (_oper.Items.Count > 0)
			{
				_specCompl = _oper.Items[0];
				_position = (Vector3)((OpD3DSelectBase_Pos<OccSpecialComponentBase>)_oper).Position;
			}
			base.OnOperatorFinish();
		}

		protected override string GetLrsKeyForDesc(int stage)
		{
			switch (stage)
			{
				case 0: return "select_splice";
				case 1: return "new_splice_position";
				default: return base.GetLrsKeyForDesc(stage);
			}
		}

		protected override bool TestOcc(BaseOccurrence occ)
		{
			return TestSpecialComponent(occ, _organizer);
		}

		public override void Dispose()
		{
			if (!_disposed)
			{
				// _disposeSh is true only after Undo, when the shared point has been removed from
				// the organizer; after Redo the point stays in the model and is not disposed.
				if (_disposeSh)
				{
					_shp.Dispose();
				}
				if (_merge != null)
				{
					_merge.Dispose();
				}
				if (_transf != null)
				{
					_transf.Dispose();
				}
			}
			base.Dispose();
		}

		public override void Undo()
		{
			base.Undo();
			_disposeSh = true;
			// The transform and merge are undone first, so the original bundles exist again before
			// their indexers and relations are switched back to the component.
			_transf.Undo();
			_merge.Undo();
			_bundles.ForEach(B =>
				{
					B.SwapIndexerIDs(_shp.ID, _specCompl.ID);
					_organizer.AddOccOccRelation(B, _specCompl, RelationType.ControlPoint, 0, RelationActionDefaults.ControlPoint, false);
				});
			foreach (var dimension in _shp.GetAssociatedDimensions().OfType<OccActiveDimensionControlPath>().Where(ad=>_bundles.Contains(ad.GetPath<OccBundle>())).Evaluate())
			{
				dimension.SwapAsignedControlPoint(_shp, _specCompl, true);
			}
			_shp.DetachGraphics();
			_organizer.RemoveOccurrence(_shp);
			// The wires are restored into the bundles only after the component is their control
			// point again.
			_wiresInBundles.Undo();
			CmdD3DRouteBase.UpdateBundles(_bundles);
            _organizer.CurrentView.Render();
		}

		public override void Redo()
		{
			base.Redo();
			_disposeSh = false;
			if (_merge == null)
			{
				// The bundles and the wire commands are gathered once, on the first Redo; later
				// Redos reuse _bundles and replay _wiresInBundles.
				_bundles = _organizer.GetMasterOccsIs<OccBundle, OccBundle>(_specCompl).ToList();
				_bundles.ForEach(b =>
				{
					foreach (var wire in _organizer.GetMasterOccs<OccWire, OccWire>(_specCompl))
					{
						// A wire lying in both bundles gets two commands, one for each bundle.
						if (wire.IsInBundle(b.ID))
						{
						    _wiresInBundles.AddCommand(new CmdD3DRemoveFromBundlePreservePathFullDynamic(_organizer as FlexDesigner, wire, b), true);
						}
					}
				});
			    _wiresInBundles.Execute();
			}
			else
			{
                _wiresInBundles.Redo();
			}
			if (_shp == null)
			{
				_shp = new OccSharedPoint(_organizer);
				// The renderable starts at a fixed point, and setting Translation to the component
				// center then places the shared point.
				var cp = new R3DOrientedControlPoint(new Point3(1, 1, 1), 1, _graphicsControl);
				cp.Color = Designer.Settings.SharePointColor;
				_organizer.AddOccurrence(_shp);
				_shp.AddRenderable(cp, _organizer.CurrentView.Scene);
				_shp.AttachGraphics(_organizer.CurrentView.Scene);
				_shp.GraphicLoaded = true;
				_shp.Translation = _specCompl.Center;
			}
			else
			{
				// Later Redos re-add the same shared point created the first time instead of
				// building a new one.
				_organizer.AddOccurrence(_shp);
				_shp.AttachGraphics(null);
			}			
			_bundles.ForEach(B =>
				{
					// Each bundle's indexer ID and relation are moved to the shared point before
					// the merge, because the merge command is given _shp as its joining point.
					B.SwapIndexerIDs(_specCompl.ID, _shp.ID);
					_organizer.RemoveOccRelations(B, _specCompl);
					_organizer.AddOccOccRelation(B, _shp, RelationType.ControlPoint, 0, RelationActionDefaults.ControlPoint, false);
				});
			foreach (var dimension in _specCompl.GetAssociatedDimensions().OfType<OccActiveDimensionControlPath>().Where(ad => _bundles.Contains(ad.GetPath<OccBundle>())).Evaluate())
			{
				dimension.SwapAsignedControlPoint(_specCompl, _shp, true);
			}
			if (_merge == null)
			{
				_merge = new CmdD3DMergeBundlesDynamic(_organizer, _shp);
				_merge.Execute();
				// The component is translated to _position only after the merge, once it no longer
				// belongs to either bundle.
				_transf = new CmdD3DTransform(_organizer, _specCompl, _position, TransformTypeDesigner.Translation, false, false, true);
				_transf.Execute();
			}
			else
			{
				_merge.Redo();
				_transf.Redo();
			}
			CmdD3DRouteBase.UpdateBundle(_merge.NewBundle);
			// Radius is half the library size value, so a size of 8 gives a radius of 4.
			_specCompl.Radius = (float)_specCompl.LibEntity.Size.ValueHolder.NumVal / 2f;
			RenderControl();
		}

		protected void RunWithNoOperator(OccSpecialComponentBase occ, Vector3 position)
		{
			Items.Add(occ);
			_specCompl = occ;
			_position = position;
			// This calls the base RunImediate, not this class's override, so no select operator is
			// created and the given position is used as-is.
			base.RunImediate();
		}

		public static CmdD3dRemoveSpecialComponentFormBndl RemoveFromBundle(FlexBaseOrganizer org, OccSpecialComponentBase occSpecialComponent, Vector3 position)
		{
			// Null is returned when the component does not sit between exactly two bundles.
			CmdD3dRemoveSpecialComponentFormBndl result = null;
			if (TestSpecialComponent(occSpecialComponent, org))
			{
				result = new CmdD3dRemoveSpecialComponentFormBndl(org);
				result.RunWithNoOperator(occSpecialComponent, position);
			}
			return result;
		}

		public static bool TestSpecialComponent(BaseOccurrence occ, FlexBaseOrganizer org)
		{
			// CountIs(2) requires exactly two master bundles; one or three bundles reject the
			// component.
			return occ is OccSpecialComponentBase && org.GetMasterOccsIs<OccBundle, OccBundle>(occ).CountIs(2);
		}
	}
}
