using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Actuator.Commands.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard {
	/// <summary>
	/// CmdN2DInsertDimension enables the user to place a dimension
	/// onto a Neiboard using a Rectangle as snap points.
	/// </summary>
	/// <remarks>#### History
	/// Stable since ` QUADATO.Harness.Actuator 2.4.0 `.
	/// </remarks>
	public class CmdN2DInsertDimension : Cmd2DInsertDimension {
		#region Fields
		/// <summary>
		/// Flex2DDrawing of the Nailboard at which the dimension is to be set on.
		/// </summary>
		protected Flex2DDrawing _drawing;

		/// <summary>
		/// IRenderable Parent Group-node.
		/// </summary>
		private IRenderable _parent;

		/// <summary>
		/// OccNDimension.
		/// </summary>
		protected OccNDimension _occDimension;

		/// <summary>
		/// RelationSnapshot.
		/// </summary>
		private Dictionary<BaseOccurrence, RelSnapshot> _relSnapshot;
		#endregion

		#region field Overrides
		/// <summary>
		/// Use this field to get the background color of the drawing to temporarily
		/// handle the preselection colors representation for that drawing.
		/// </summary>
		protected override FlexColor BackgroundColor {
			// The cast only reaches the nullable form; a missing drawing yields FlexColor.Invalid
			// instead of throwing, so preselection colouring can run before the command is bound.
			get { return ((Flex2DDrawing)_drawing)?.BackgroundColor ?? FlexColor.Invalid; }
		}
		#endregion

		#region constructor
		/// <summary>
		/// Creates a Dimension Command object.
		/// </summary>
		/// <param name="drawing">The Drawing (NODAS List).</param>
		/// <param name="parent">The parent renderable group.</param>
		/// <param name="displayConfiguration">The display configuration to access specified display options.</param>
		public CmdN2DInsertDimension(Flex2DDrawing drawing, IRenderable parent, DisplayConfiguration displayConfiguration)
			: base(drawing.CurrentView, parent, FlexProject.CurrentProject.Settings.DefaultTextFont2D, drawing is FlexNailboard ? CmdRunEnv.Nailboard : CmdRunEnv.NODAS, displayConfiguration) {
			// The drawing and parent are kept so the occurrence can be built later in
			// CreateDimensionOccurrence and the command rebuilt by Clone.
			this._drawing = drawing;
			this._parent = parent;
		}
		#endregion

		#region interface
		/// <summary>Dispose override of command.</summary>
		/// <remarks>#### History
		/// Imported since 2.5.0.
		/// </remarks>
		public override void Dispose() {
			//if the command was canceled, destroy occ
            if (this._occDimension != null && this._unDone) {
                // The occurrence is disposed only while the insertion stands undone; a placed
                // dimension still belongs to the drawing and must stay alive.
                this._occDimension.Dispose();
            }
			// The base disposal runs last so the occurrence is released before the base tears down
			// its own state.
			base.Dispose();
		}
		#endregion

		#region command overrides
		/// <summary>
		/// Creates the dimension occurrence for the created renderable.
		/// Please note that ObjectCreated otherwise is invoked in the
		/// render thread context!
		/// </summary>
		/// <param name="sender">The source of this event.</param>
		/// <param name="e">The event arguments.</param>
		/// <remarks>#### History
		/// 2.5.0:	protected genericed and only create the occ.
		/// </remarks>
		protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e) {
			// This runs on the render thread, so all occurrence creation is kept in
			// CreateDimensionOccurrence, which can also be called directly.
			CreateDimensionOccurrence(e.CreatedObject);
		}

		/// <summary>
		/// Use this method to manually create a real occurrence to the graphical
		/// representation of a dimensioon.
		/// </summary>
		/// <param name="dimensionRndr">The Renderable.</param>
		/// <remarks>
		/// #### History
		/// 2.6.0:	Created for 5238.
		/// </remarks>
		protected void CreateDimensionOccurrence(IRenderable dimensionRndr) {
			// A new occurrence replaces any earlier one held in this field; the command finishes
			// after one dimension, so only one is expected.
			this._occDimension = new OccNDimension(this._drawing);
			this._drawing.AddOccurrence(this._occDimension);
			// The occurrence is registered with the drawing before it takes the renderable, so its
			// layer assignment below can resolve against the drawing.
			this._occDimension.AddRenderable(dimensionRndr, this._parent);
			this._occDimension.AssignLayer();
			// The renderable is recorded as the created entity so the base command can refer to
			// what was placed.
			this._CreatedEntity = dimensionRndr;
			//check and clipped dimension fix
			if (this.IsClipped()) {
				// Index 0 ties the first clip end to the occurrence behind the first link; a
				// lookup that finds no graphical occurrence passes null through the as-cast.
				this._occDimension.AddClipRelation(this._drawing.GetOccurrenceByRndr(this._rndrLink1) as IDrawingGraphicalOccurrence, this._clpIndex1, 0);
				// Index 1 is the second end; the two calls must keep this pairing with _rndrLink2
				// and _clpIndex2.
				this._occDimension.AddClipRelation(this._drawing.GetOccurrenceByRndr(this._rndrLink2) as IDrawingGraphicalOccurrence, this._clpIndex2, 1);
			}
			//we are done
			this.Finish();
		}

		/// <summary>
		/// Undo the insertion.
		/// </summary>
		public override void Undo() {
			//To handle Clipped Clipping-dependency. (_clpIndex1, _clpIndex2)
			if (this.IsClipped()) {
				// The relations are captured before the occurrence is removed, since removal drops
				// the clip relations that Redo needs to restore.
				this._relSnapshot = this._drawing.CreateRelationSnaphotOcc(this._occDimension, new Dictionary<BaseOccurrence, RelSnapshot>(), this._drawing);
			}

			// Graphics are detached rather than disposed so Redo can attach the same occurrence
			// again.
			this._occDimension.DetachGraphics();
			this._drawing.RemoveOccurrence(this._occDimension);
			this._drawing.CurrentView.Render();
		}

		/// <summary>
		/// Redo the insertion.
		/// </summary>
		public override void Redo() {
			//To handle Clipped Clipping-dependency. (_clpIndex1, _clpIndex2)
			if (this.IsClipped() && this._relSnapshot != null) {
				this._drawing.RestoreRelationSnapshotOcc(this._relSnapshot, this._drawing);
			}

			this._drawing.AddOccurrence(this._occDimension);
			// Null lets the occurrence reattach to the parent it had before DetachGraphics.
			this._occDimension.AttachGraphics(null);
			this._drawing.CurrentView.Render();
		}

		/// <summary>
		/// Clone this Command.
		/// </summary>
		/// <returns>A copy of this command.</returns>
		public override object Clone() {
			// The clone takes the current view's scene as parent, not the stored _parent, so it
			// follows the view active at cloning time.
			return new CmdN2DInsertDimension(this._drawing, this._drawing.CurrentView.Scene, this._displayConfiguration);
		}
		#endregion
	}
}
