using System;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Actuator.Commands.Lib2D;

namespace QUADATO.Harness.Actuator.Commands.Nailboard {
	/// <summary>
	/// CmdN2DPlaceNail enables the user to place a nail symbol occurrence
	/// onto a Neiboard using be snapping to the center of the pin represented
	/// by OccNControlPoint.
	/// </summary>
	/// <remarks>#### History
	/// Stable since ` QUADATO.Harness.Actuator 2.4.0 `.
	/// </remarks>
	public class CmdN2DInsertNail : BaseN2DPlaceRelativeCommand {
		#region Fields
		/// <summary>
		/// The control point that was last picked; Cmd2DCommand_ObjectCreated uses it to attach the
		/// nail to the harness.
		/// </summary>
		private OccNControlPoint _occParentPt;
		#endregion

		#region constructor
		/// <summary>
		/// Create a new nail placement command.
		/// </summary>
		/// <param name="nailboard">The nailboard to place the point onto.</param>
		/// <param name="parentNode">The parent node to place the nail onto.</param>
		public CmdN2DInsertNail(FlexNailboard nailboard, IRenderable parentNode)
			: base(nailboard, parentNode) {
		}
		#endregion

		#region base command overrides
		/// <summary>
		/// Load and create views and trigger for commands etc.
		/// </summary>
		public override void Execute() {
			base.Execute();
			this._showActs = false;
			this.ExposedMainActions = null;
			// The actions are shown once with no main actions, then rebuilt when a control point
			// is picked.
			this.DoShowActions();
			this._OpDraw = new OpN2DPlaceToControlPoint(this.Nailboard, this._parentNode);
			((OpN2DPlaceToControlPoint)this._OpDraw).ControlPointSelected += this.CmdN2DInsertNail_ControlPointSelected;
			this._OpDraw.ObjectCreated += this.Cmd2DCommand_ObjectCreated;
			this._OpDraw.OperatorBreak += this.Cmd2DCommand_KillMe;
			((OpN2DPlaceToControlPoint)this._OpDraw).ConnectToPreselectedPoint();
		}
		#endregion

		#region method overrides
		/// <summary>
		/// Unregister the event handlers for the drawing.
		/// </summary>
		protected override void CancelOperators() {
			if (this._OpDraw != null) {
				((OpN2DPlaceToControlPoint)this._OpDraw).ControlPointSelected -= this.CmdN2DInsertNail_ControlPointSelected;
			}
			base.CancelOperators();
		}

		/// <summary>
		/// Create a clone of the command.
		/// </summary>
		public override object Clone() {
			return new CmdN2DInsertNail(this.Nailboard, this._parentNode);
		}
		#endregion

		#region properties
		/// <summary>
		/// Constructs the Lrs key for description for the specified stage using 
		/// the database key base.
		/// </summary>
		/// <param name="stage">The stage.</param>
		/// <returns>The complete Lrs key.</returns>
		protected override string GetLrsKeyForDesc(int stage) {
			// Stage 2 is moved to 3 so its key ends in 4, e.g. stage 0 gives "csdPlaceSymbol1" and
			// stage 2 gives "csdPlaceSymbol4".
			if (stage == 2) stage++;	// Hack: For inserting symbols there is only one key with a number, e.g. "csdPlaceSymbol0", "csdPlaceSymbol1"
			return "csdPlaceSymbol" + (stage + 1);
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Eventhandler for the Operator to select the Control-point.
		/// </summary>
		/// <param name="sender">The source of this event.</param>
		/// <param name="e">The OpSelectOccEventArgs.</param>
		private void CmdN2DInsertNail_ControlPointSelected(object sender, OpSelectOccEventArgs<BaseOccurrence> e) {
			Log.WriteVerbose("CmdPtSelected: {0}, SelPtName: {1}, SelPtID: {2}", this._stage.ToString(), (e.SelectedOcc != null) ? e.SelectedOcc.Name : "NULL", (e.SelectedOcc != null) ? e.SelectedOcc.ID : "NULL");
			// The as-cast gives null for other occurrence types, and the next call then
			// dereferences it; the null test further down comes after that use.
			this._occParentPt = e.SelectedOcc as OccNControlPoint;

			// Adapt the point connector op for the shadow line
			var cmdOp = (OpN2DPlaceToControlPoint)this._OpDraw;
			OccNControlPoint prev, next;
			this._occParentPt.GetSurroundingPoints(out prev, out next);
			cmdOp.MagToPoint = this._occParentPt.Center;
			// A missing neighbour is passed as Point3.Invalid so the operator draws a shadow line
			// only toward points that exist.
			cmdOp.MagToPointPrev = (prev == null) ? Point3.Invalid : prev.Center;
			cmdOp.MagToPointNext = (next == null) ? Point3.Invalid : next.Center;
			cmdOp.SurroundWidth = this._occParentPt.GetSurroundingWidth();
			cmdOp.Sectors = this._occParentPt.GetSectors();
			BaseTransform2DVHSyncRenderable newNail = null;
			// The built-in nail is used when the standard style is set or no symbol ID is
			// configured.
			if (this.Nailboard.Settings.NailStyleIsStandard || (this.Nailboard.Settings.NailSymbolId.isEmpty())) {
				this._occ = new OccNNail(this.Nailboard);
				newNail = new R2DNail(Point3.Zero, (float) this.Nailboard.Settings.NailSize.NumVal, true);
				// The nail is created at the origin; the operator moves it to the picked point.
				this._parentNode.Add(newNail);
				this._occ.AddRenderable(newNail, this._parentNode);
				// The bounding-box width is used as the snapping radius.
				cmdOp.SymbolRadius = newNail.BoundingBox.Width;
			} else {
				if (!this.Nailboard.IsNailSymbolAvailable) {
					// The command finishes before the status is set, so the failure status is what
					// remains after finishing.
					this.Finish();
					this._cmdStatus = CommandStatus.FINISHED_UNSUCCESSFUL;
					return;
				}

				this._occ = new OccNNail(this.Nailboard, this.Nailboard.Settings.NailSymbolId.GUID, this.Nailboard.Settings.NailSymbolId.Version);
				// A symbol nail is added to the drawing here already, and
				// Cmd2DCommand_ObjectCreated adds the same occurrence again.
				this._drawing.AddOccurrence(this._occ);
				this._occ.LoadGraphics(this.Nailboard.Settings.NailViewId);
				this._occ.AttachGraphics(this._parentNode);
				// Graphics must be loaded, attached and finalized in this order before the
				// renderable can be read back.
				this._occ.FinalizeLoadGraphic();
				newNail = this._occ.GetRenderable() as BaseTransform2DVHSyncRenderable;
				if (newNail == null) {
					this.Finish();
					this._cmdStatus = CommandStatus.FINISHED_UNSUCCESSFUL;
					return;
				}
				cmdOp.SymbolRadius = newNail.BoundingBox.Width;
			}

			if ((this._occParentPt != null) && (newNail != null)) {
				((OpN2DPlaceToControlPoint)this._OpDraw).SetSymbol(newNail);
				// The nail is hidden from the tree until it is placed.
				newNail.TreeNodeVisible = false;
				this._showActs = true;
				this.DoHideActions();
				this.ExposedMainActions = null;
				this.DoShowActions();
				// The stage is set directly to 1 because the nail needs only one pick before
				// placement.
				this.Stage = 1;
			} else {
				e.SelectedOcc = null;
			}
		}
		#endregion

		#region event handler overrides
		/// <summary>
		/// Create the nail occurrence and its relations on Command ObjectCreated.
		/// Please note that ObjectCreated otherwise is invoked in the
		/// render thread context!
		/// </summary>
		/// <param name="sender">The source of this event.</param>
		/// <param name="e">The event arguments.</param>
		protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e) {
			Log.WriteVerbose("CmdObjCreated: " + this.ToString());
			// Without a picked point or a harness on it the command breaks and no relation is
			// made.
			if (this._occParentPt != null) {
				var parentHarness = this._occParentPt.GetHarness();
				if (parentHarness != null) {
					this._drawing.AddOccurrence(this._occ);
					// The SnapOcc relation makes the nail follow its control point.
					this.Nailboard.AddOccOccRelation(this._occParentPt, this._occ, RelationType.SnapOcc, 0, this.Nailboard.GetRelActs(RelationType.SnapOcc));
					this.Nailboard.AddDrawingDerivationRootRelation(parentHarness, this.OccAsBaseNailboard, this._occParentPt);
					// The base handler runs only after the occurrence and its relations exist.
					base.Cmd2DCommand_ObjectCreated(sender, e);
					return;
				}
			}
			this.Break();
		}

		#endregion
	}
}
