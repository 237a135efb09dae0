using System;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Nailboard {
	/// <summary>
	/// CmdN2DPlaceInnerDimension enables the user to place inner dimensions of an harness
	/// onto a Neiboard using be snapping to the points.
	/// </summary>
	/// <remarks>#### History
	/// Stable since ` QUADATO.Harness.Actuator 2.4.0 `.
	/// </remarks>
	public class CmdN2DInsertInnerDimension : BaseN2DPlaceCommand {
		#region Fields
		/// <summary>
		/// The first occurance attached on a Nailboard.
		/// </summary>
		protected OccNBasePoint _occParentPt1;

		/// <summary>
		/// The second occurance attached on a Nailboard.
		/// </summary>
		protected OccNBasePoint _occParentPt2;
		#endregion

		#region constructor
		/// <summary>
		/// Creates a CmdN2DInsertInnerDimension, to create InnerDimensions.
		/// This commands checks if two selected CPoints are connected to
		/// the same harness.
		/// </summary>
		/// <param name="nailboard">The nailboard to place the point onto.</param>
		/// <param name="parentNode">The parent node to place the nail onto.</param>
		public CmdN2DInsertInnerDimension(FlexNailboard nailboard, IRenderable parentNode)
			: base(nailboard, parentNode) {}
		#endregion

		#region base command overrides
		/// <summary>
		/// Load and create views and trigger for commands etc.
		/// </summary>
		public override void Execute() {
			// The base sets up the command first; the flags below then override what it exposed.
			base.Execute();

			// No action panel is shown while picking points for an inner dimension.
			this._showActs = false;
			this.ExposedMainActions = null;
			// The operator is built only after the base set-up, because it needs Nailboard and
			// _parentNode.
			this.InsertInnerDimesnion();
		}

		/// <summary>
		/// Execute the insertion command of a inner dimension.
		/// </summary>
		protected virtual void InsertInnerDimesnion() {
			// FilterCPoints is handed to the operator as the candidate filter for point picking;
			// it reads _occParentPt1, so it can only be used after the first point is set.
			this._OpDraw = new OpN2DPlaceInnerDimension(this.Nailboard, this._parentNode, this.FilterCPoints);
			((OpN2DPlaceInnerDimension)this._OpDraw).ControlPointSelected += this.CmdN2DInsertInnerDim_ControlPointSelected;
			this._OpDraw.ObjectCreated += this.Cmd2DCommand_ObjectCreated;
			// A break from the operator ends the command through the kill handler.
			this._OpDraw.OperatorBreak += this.Cmd2DCommand_KillMe;
		}
		#endregion

		#region methods
		/// <summary>
		/// Unregister the event handlers for the drawing.
		/// </summary>
		protected override void CancelOperators() {
			// _OpDraw is null if Execute never ran, so unsubscribing is skipped then.
			if (this._OpDraw != null) {
				((OpN2DPlaceInnerDimension)this._OpDraw).ControlPointSelected -= this.CmdN2DInsertInnerDim_ControlPointSelected;
			}
			// The local handler is removed first, then the base removes the shared handlers.
			base.CancelOperators();
		}

		/// <summary>
		/// Create a clone of the command.
		/// </summary>
		public override object Clone() {
			return new CmdN2DInsertInnerDimension(this.Nailboard, this._parentNode);
		}
		#endregion

		#region properties
		/// <summary>
		/// The start of the Label key for the description depending on the stage,
		/// e.g. for placement commands the LabelKey for the description is
		/// "csdPlaceSymbol0".
		/// </summary>
		protected override string LrsKeyBase {
			get {
				// Stage numbers are appended to this base to form the description keys.
				return "csdPlaceInnerDim";
			}
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Eventhandler for the Operator to select the Control-point for Dimension.
		/// </summary>
		/// <param name="sender">The source of this event.</param>
		/// <param name="e">The OpSelectOccEventArgs.</param>
		private void CmdN2DInsertInnerDim_ControlPointSelected(object sender, OpSelectOccEventArgs<BaseOccurrence> e) {
			Log.WriteVerbose("CmdPtSelected: {0}, SelPtName: {1}, SelPtID: {2}", this.ToString(), (e.SelectedOcc != null) ? e.SelectedOcc.Name : "NULL", (e.SelectedOcc != null) ? e.SelectedOcc.ID : "NULL");
			// Stage 0 holds the first pick and stage 1 the second; other stages leave the picked
			// points as they are.
			switch (((OpN2DPlaceInnerDimension)(this._OpDraw)).Stage) {
				//validade if the first point is OccNPoint and from a Harness:
				case 0:
					this._occParentPt1 = e.SelectedOcc as OccNBasePoint;
					if (this._occParentPt1 == null) {
						// Setting SelectedOcc to null rejects the pick, so the operator stays in
						// the same stage.
						e.SelectedOcc = null;
					}
					break;
				//validade if the second point is OccNPoint and from a Harness:
				case 1:
					this._occParentPt2 = e.SelectedOcc as OccNBasePoint;
					if ((this._occParentPt1 != null) && (this._occParentPt2 != null)) {
						// The renderable is built only once both points exist, because its
						// position, angle and text all depend on the two centres.
						var dimText = this.CreateDimensionRenderable();
						if (dimText != null) {
							((OpN2DPlaceInnerDimension)this._OpDraw).SetSymbol(dimText);
							dimText.TreeNodeVisible = true;
						} else {
							// A null renderable means the harness check or the add to the parent
							// node failed, so the second pick is refused.
							e.SelectedOcc = null;
						}
					} else {
						e.SelectedOcc = null;
					}
					break;
			}
			// The displayed stage is always one ahead of the operator's, e.g. operator stage 0
			// shows stage 1.
			this.Stage = ((OpN2DPlaceInnerDimension)this._OpDraw).Stage + 1;
		}
		#endregion

		#region event handler overrides
		/// <summary>
		/// Create InnerDimension As R2DText on Command ObjectCreated.
		/// Please note that ObjectCreated otherwise is invoked in the
		/// render thread context!
		/// </summary>
		/// <param name="sender">The source of this event.</param>
		/// <param name="e">The event arguments.</param>
		protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e) {
			Log.WriteVerbose("CmdObjCreated: " + this.ToString());
			// The same-harness rule is checked again at creation time; any failure breaks the
			// command and creates no occurrence.
			if((this._occParentPt1 != null) && (this._occParentPt2 != null)) {
				var parentDim = this._occParentPt1.GetHarness();
				var parentDim2 = this._occParentPt2.GetHarness();
				// Harnesses are compared by ID, not by reference.
				if ((parentDim != null) && (parentDim2 != null) && parentDim.ID == parentDim2.ID) {
					this.CreateDimensionOccurrence(e.CreatedObject, parentDim);
					// The occurrence must exist before the base handler finishes the creation.
					base.Cmd2DCommand_ObjectCreated(sender, e);
					return;
				}
			}
			this.Break();
		}
		#endregion

		#region create dimension INNER methods
		/// <summary>
		/// Check if both parent can be connected in a inner dimension:
		///		1. First have to have the same harness.
		///		2. First have to have only one neighborhood, so has to have second OccNPoint on
		///			your chain of neiborhood.
		/// </summary>
		protected bool FilterCPoints(BaseOccurrence occ) {
			// Filter for if there is more already selected point which is already bound to a harness
			var pt = occ as OccNBasePoint;
			// Anything that is not an OccNBasePoint is always refused.
			if (pt != null) {
				var occHarness2 = pt.GetHarness();
				// This dereferences _occParentPt1, so the filter assumes the first point has
				// already been chosen.
				var occHarness = this._occParentPt1.GetHarness();
				if (occHarness != null && occHarness2 != null && occHarness.ID == occHarness2.ID) {
					// Only points in the first point's neighbourhood pass, so both ends lie on one
					// chain of the harness.
					var filterPoints = this._occParentPt1.GetNeighbourhoodPointsIDs();
					foreach (string id in filterPoints) {
						if (id == pt.ID) return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Create dimensions R2DText based on two points.
		/// </summary>
		protected R2DText CreateDimensionRenderable() {
			var parentHarness1 = this._occParentPt1.GetHarness();
			var parentHarness2 = this._occParentPt2.GetHarness();
			// A null harness on either side still lets the dimension be built; only two different
			// harness IDs stop it.
			if ((parentHarness1 == null) || (parentHarness2 == null) || (parentHarness1.ID == parentHarness2.ID)) {
				// The passed flags are reset so the length walk below starts from unvisited
				// points.
				this.Nailboard.ResetOccPassed();
				// The value is the 3D length along the harness, not the 2D distance between the
				// centres.
				float dimVal = this._occParentPt1.CalculateReal3DLength(null, this._occParentPt2.ID, false, false);
				// The text sits midway between the two point centres.
				Point3 dimLoc = Math2D.GetCenterPoint(this._occParentPt1.Center, this._occParentPt2.Center);
				DisplayConfiguration displayConfiguration = null;
				if (this.Nailboard != null) {
					displayConfiguration = this.Nailboard.CurrentDisplayConfiguration;
				}
				// Without a display configuration units are shown by default.
				bool showUnits = displayConfiguration == null ? true : displayConfiguration.Dimension.ShowUnits;
				R2DText newDimText = new R2DText(dimLoc, 0.0f, this._occParentPt1.Center, this._occParentPt2.Center, TextBrackets.Horizontal, this.Nailboard.Project.Settings.DefaultTextFont2D, FlexLocation.Default, true, showUnits);
				Property dimProp = Utils.RoundLengthProperty(dimVal, FlexProject.CurrentProject.Settings);
				newDimText.OriginalText = dimProp.ValueString();
				// With a configuration, its prefix, suffix, units, font and colour override the
				// defaults set in the constructor.
				if (displayConfiguration != null) {
					newDimText.TextPrefix = displayConfiguration.Dimension.Prefix;
					newDimText.TextSuffix = displayConfiguration.Dimension.Suffix;
					newDimText.ShowUnits = displayConfiguration.Dimension.ShowUnits;
					newDimText.TextFont = displayConfiguration.Dimension.Font;
                    newDimText.Color = displayConfiguration.Dimension.Color;
            }
                // The angle defaults to 90 degrees for points with nearly equal X (within 1e-5),
                // where the angle from the X axis would be unstable.
                double angle = Math.PI / 2;
				Point3 pt1 = this._occParentPt1.Center;
				Point3 pt2 = this._occParentPt2.Center;
				if (Math.Abs(pt1.X - pt2.X) > 1e-5) {
					// The left-hand point is always passed first, so the angle is measured in the
					// same direction whatever the pick order.
					if (pt1.X < pt2.X) {
						angle = Math2D.GetAngleFromXAxis(pt1, pt2);
					} else {
						angle = Math2D.GetAngleFromXAxis(pt2, pt1);
					}
				}
				// The rotation is applied only when the node accepts the text; otherwise null is
				// returned and the pick is rejected.
				bool added = this._parentNode.Add(newDimText);
				if (added) {
					newDimText.TextRotation = newDimText.AdjustText((float)angle);
					return newDimText;
				}
			}
			return null;
		}

		/// <summary>
		/// Use this method to manually create a real occurrence to the
		/// graphical representation of a dimension.
		/// </summary>
		/// <param name="dimRndr">The inner dimension renderable.</param>
		/// <param name="harness">The harness.</param>
		/// <remarks>#### History
		/// Stable since` QUADATO.Harness.Actuator 2.9.0`.
		/// </remarks>
		protected void CreateDimensionOccurrence(IRenderable dimRndr, OccNHarness harness) {
			// Unlike the renderable, the stored length comes from GetReal3DLength with the third
			// flag set, so the two values come from different calls.
			this._occ = new OccNInnerDimension(this.Nailboard);
			// Calculating the value of inner dimension length using the connecting parentOcc.
			float dimVal = this._occParentPt1.GetReal3DLength(null, this._occParentPt2.ID, true, false);
			((OccNInnerDimension)this._occ).Length = dimVal;

			// Add the of inner dimension occ with the parent occs into the OccOccRelation.
			this.Nailboard.AddOccOccRelation(this._occParentPt1, this._occ, RelationType.SnapOcc, 0, this.Nailboard.GetRelActs(RelationType.SnapOcc));
			// Both points get the same SnapOcc relation with index 0, so the dimension follows
			// either point when it moves.
			this.Nailboard.AddOccOccRelation(this._occParentPt2, this._occ, RelationType.SnapOcc, 0, this.Nailboard.GetRelActs(RelationType.SnapOcc));

			// To add the inner dimension into the DrawingDerivation relations.
			this.Nailboard.AddDrawingDerivationRootRelation(harness, this.OccAsBaseNailboard, this._occParentPt1);
			
			// The occurrence is added to the nailboard before the renderable is attached, matching
			// the order used for plain dimensions.
			this.Nailboard.AddOccurrence(this._occ);
			this._occ.AddRenderable(dimRndr, this._parentNode);
		}
		#endregion
	}
}
