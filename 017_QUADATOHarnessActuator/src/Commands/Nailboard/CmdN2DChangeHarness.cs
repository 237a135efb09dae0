/*
 * Moves free drawing objects from their current derivation point and derivation root to a chosen
 * control point and that point's derivation root, and records the old IDs for undo. The point is
 * either given to the constructor, which ChangeHarness handles, or picked through the operator's
 * selection event. Both paths end in AddFreeObjectsToControlPoint, which fills _changedObjIDs and
 * the new point and root IDs. Undo and Redo first strip each recorded object's derivation and root
 * relations. Undo then re-adds the saved old ones, Redo the new ones, and the tree view is
 * refreshed per object.
 */
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
	/// <summary>
	/// Command for changing the derivation harness 
	/// </summary>
	public class CmdN2DChangeHarness : CmdN2DRemoveHarness
	{
		/// <summary>
		/// Set only by AddFreeObjectsToControlPoint. Redo adds no new relations while either ID is
		/// null.
		/// </summary>
		protected string _newDerivationRootID;
		protected string _newPointID;
		protected IDrawingPoint _controlPoint;

		public CmdN2DChangeHarness(Flex2DDrawing drawing)
			: base(drawing)
		{
		}

		public CmdN2DChangeHarness(Flex2DDrawing drawing, List<IDrawingFreeObject> freeObjectsToAdd, IDrawingPoint controlPoint)
			: base(drawing, freeObjectsToAdd)
		{
			_controlPoint = controlPoint;
		}

		public override void Dispose()
		{
			if (!_disposed)
			{
				CancelOps();
			}
		  base.Dispose();
		}

		#region Properties

		public override string UndoName
		{
			// ReSharper disable once ValueParameterNotUsed
			set { }
			get { return "ChangeObjectHarness"; }
		}

		public override string UndoDescription
		{
			// ReSharper disable once ValueParameterNotUsed
			set { }
			// Appends the new root ID to the base description, or an empty string when no root was
			// chosen.
			get { return base.UndoDescription + "; NewHrns: " + (_newDerivationRootID != null ? _newDerivationRootID : ""); }
		}

		#endregion

		#region ICommand Members

		public override void Undo()
		{
			foreach (KeyValuePair<string, string[]> x in _changedObjIDs)
			{
				// remove objects from new derivation-root               
				if (SelfControler<BaseOccurrence>.FindInstance(x.Key) is IDrawingFreeObject currOcc)
				{
				    foreach (var dp in _drawing.GetMasterOccsIs<IDrawingPoint>((BaseOccurrence)currOcc).ToList())
					{
						_drawing.RemoveOccRelations((BaseOccurrence)dp, (BaseOccurrence)currOcc, RelationType.Derivation);
					}

					var drDeriv = currOcc.GetDerivationRootOccurrence();
					if (drDeriv != null)
					{
						_drawing.RemoveDrawingDerivationRootRelation(drDeriv, currOcc);
					}

					// restore former values
					if (x.Value.GetLength(0) == 2 && x.Value[0] != null && x.Value[1] != null)
					{
						var dp = SelfControler<BaseOccurrence>.FindInstance(x.Value[0]) as IDrawingPoint;
						_drawing.AddOccOccRelation((BaseOccurrence)dp, (BaseOccurrence)currOcc,
							RelationType.Derivation, 0, _drawing.GetRelActs(RelationType.Derivation), false);
						if (SelfControler<BaseOccurrence>.FindInstance(x.Value[1]) is IDrawingDerivationRoot drAttr)
						{
							_drawing.AddDrawingDerivationRootRelation(drAttr, currOcc, dp, false);
						}
					}
					UpdateTreeview((BaseOccurrence)currOcc);
				}
			}
		}

		public override void Redo()
		{
			// Keys that no longer resolve to an IDrawingFreeObject are skipped.
			foreach (string strObj in _changedObjIDs.Keys)
			{
				// remove objects from old derivation-root
				if (SelfControler<BaseOccurrence>.FindInstance(strObj) is IDrawingFreeObject currOcc)
				{
				    foreach (var dp in _drawing.GetMasterOccsIs<IDrawingPoint>((BaseOccurrence)currOcc).ToList())
					{
						_drawing.RemoveOccRelations((BaseOccurrence)dp, (BaseOccurrence)currOcc, RelationType.Derivation);
					}

					var drDeriv = currOcc.GetDerivationRootOccurrence();
					if (drDeriv != null)
					{
						_drawing.RemoveDrawingDerivationRootRelation(drDeriv, currOcc);
					}

					// add objects to new derivation-root
					if (_newPointID != null && _newDerivationRootID != null)
					{
						var dp = SelfControler<BaseOccurrence>.FindInstance(_newPointID) as IDrawingPoint;
						var drAttr = SelfControler<BaseOccurrence>.FindInstance(_newDerivationRootID) as IDrawingDerivationRoot;
						if (dp != null && drAttr != null)
						{
							_drawing.AddOccOccRelation((BaseOccurrence)dp, (BaseOccurrence)currOcc,
								RelationType.Derivation, 0, _drawing.GetRelActs(RelationType.Derivation), false);
							_drawing.AddDrawingDerivationRootRelation(drAttr, currOcc as OccBaseNailboard, dp, false);
						}
					}
					UpdateTreeview((BaseOccurrence)currOcc);
				}
			}
		}

		public override object Clone()
		{
			// The clone is a fresh command on the same drawing, without the control point or the
			// recorded IDs.
			return new CmdN2DChangeHarness(_drawing);
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// The change-harness operator is returned under the base remove operator's type, so the
		/// base command drives it, and its stage events update Stage.
		/// </summary>
		protected override OpN2DRemoveFromDerivationRoot GetOperator()
		{
			OpN2DChangeHarness result = new OpN2DChangeHarness(_drawing);
			result.StageFinished += Op_StageFinished;
			return result;
		}

		protected override string LrsKeyBase
		{
			get { return "csdChangeHrns"; }
		}

		/// <summary>
		/// Description keys are one-based: stage 0 maps to csdChangeHrns1.
		/// </summary>
		protected override string GetLrsKeyForDesc(int stage)
		{
			stage++;
			return $"{LrsKeyBase}{stage}";
		}

		protected override void ChangeHarness()
		{
			// When free objects and a control point are both already set, the objects are moved at
			// once and the base ChangeHarness is not run.
			if(_occFreeObjects != null && _controlPoint != null)
			{
				AddFreeObjectsToControlPoint(_occFreeObjects, _controlPoint);
				return;
			}
			base.ChangeHarness();
		}
		#endregion

		#region Event Handlers
		protected void Op_StageFinished(object sender, OpStageEventArgs e)
		{
			Stage = e.StageID;
		}

		protected override void OpMan_OccSelected(object sender, OpSelectOccEventArgs<IDrawingOccurrence> e)
		{
			// Break runs in every case. When a drawing point was selected, it runs after the
			// operator's free objects have been moved to that point.
			if (e.SelectedOcc is IDrawingPoint dp)
			{
				var free2DObjects = ((OpN2DRemoveFromDerivationRoot)_OpAction).Free2DObjects;
				AddFreeObjectsToControlPoint(free2DObjects, dp);
			}
			Break();
		}

		protected void AddFreeObjectsToControlPoint(List<IDrawingFreeObject> freeObjects, IDrawingPoint controlPoint)
		{
			var drDeriv = controlPoint.GetDerivationRootOccurrence();

			// Nothing changes if the control point has no derivation root or the list is empty,
			// and Finish is not called then.
			if (drDeriv != null && freeObjects.Count > 0)
			{
				_newPointID = controlPoint.ID;
				_newDerivationRootID = drDeriv.ID;
				// A new dictionary replaces any earlier record, so Undo and Redo cover only this
				// move.
				_changedObjIDs = new Dictionary<string, string[]>();
				foreach (IDrawingFreeObject currOcc in freeObjects)
				{
					// Index 0 holds the old point ID and index 1 the old root ID, the order in
					// which Undo reads them.
					string[] oldIds = { null, null };
					foreach (var dp in _drawing.GetMasterOccsIs<IDrawingPoint>((BaseOccurrence)currOcc).ToList())
					{
						// Derivation relations to every master point are removed, but only the first
						// point's ID is recorded for Undo.
						_drawing.RemoveOccRelations((BaseOccurrence)dp, (BaseOccurrence)currOcc, RelationType.Derivation);
						if (oldIds[0] == null) oldIds[0] = dp.ID;
					}

					// remove from old derivation-root
					var drDerivOld = currOcc.GetDerivationRootOccurrence();
					if (drDerivOld != null)
					{
						_drawing.RemoveDrawingDerivationRootRelation(drDerivOld, currOcc);
						oldIds[1] = drDerivOld.ID;
					}

					_changedObjIDs.Add(currOcc.ID, oldIds);
					// add object to new derivation
					_drawing.AddOccOccRelation(controlPoint as BaseOccurrence, (BaseOccurrence)currOcc,
						RelationType.Derivation, 0, _drawing.GetRelActs(RelationType.Derivation), false);
					_drawing.AddDrawingDerivationRootRelation(drDeriv, currOcc, controlPoint, false);

					UpdateTreeview((BaseOccurrence)currOcc);
				}
				Finish();
			}
		}
		#endregion
	}
}
