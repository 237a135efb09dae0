/*
 * Base for nailboard helper grids whose drawing is a grid renderable fetched through
 * GetRenderable. The width and color setters forward to the base class and then flag the document
 * as modified. HelperType decides visibility: only ALL and NAILBOARD show the grid. Initiate
 * places the grid on its renderable and applies the same visibility rule inside an edit bracket on
 * the view's environment objects. It then copies that visibility back to the occurrence.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	public abstract class OccNLocalGrid : OccBaseNailStatic
	{
		/// <summary>
		/// Starts as NAILBOARD; both the HelperType setter and Initiate read it to decide
		/// visibility.
		/// </summary>
		protected HELPER_TYPE _helperType;

		[Editable(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
		public override ValueHolder Width_VH
		{
			get
			{
				return base.Width_VH;
			}
			set
			{
				base.Width_VH = value;
				// Width and color changes flag the document as modified after the base class has
				// stored them.
				this.SetDocumentDirty();
			}
		}

		[Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance")]
		public override FlexColor Color
		{
			get
			{
				return base.Color;
			}
			set
			{
				base.Color = value;
				this.SetDocumentDirty();
			}
		}

		public override LPattern LinePattern
		{
			get
			{
				return base.LinePattern;
			}
			set
			{
				base.LinePattern = value;
			}
		}

		public override LayerDataStorage Layer_UI
		{
			get
			{
				return base.Layer_UI;
			}
			set
			{
				base.Layer_UI = value;
			}
		}

		public HELPER_TYPE HelperType
		{
			get
			{
				return this._helperType;
			}
			set
			{
				this._helperType = value;
				// Any other helper type hides the occurrence; for example, setting NAILBOARD shows
				// it and any value other than ALL hides it again.
				this.Visible = this._helperType == HELPER_TYPE.ALL || this._helperType == HELPER_TYPE.NAILBOARD;
			}
		}

		public abstract float Angle { get; }

		public abstract float Radius { get; set; }

		public OccNLocalGrid(FlexNailboard nailboard)
			: base(nailboard)
		{
			// Starts hidden even though the helper type is NAILBOARD, because the field is set
			// directly; visibility is first applied by Initiate or the HelperType setter.
			this._visible = false;
			this._graphicLoaded = true;
			this._graphicsAttached = true;
			this._helperType = HELPER_TYPE.NAILBOARD;
		}

		public override void Dispose()
		{
			// Detaches from the nailboard before unregistering, then marks the object disposed.
			base.Nailboard.RemoveOccurrence(this);
			this.Unregister();
			this._disposed = true;
		}

		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			// Adds Visibility and ZoomTo to the base class's disabled actions.
			return base.GetDefaultDisabledActions() | OccurrenceActionType.Visibility | OccurrenceActionType.ZoomTo;
		}

		public void Initiate(Point3 center, float radius)
		{
			R2DLocalGrid R2DLocalGrid = this.GetRenderable() as R2DLocalGrid;
			if (R2DLocalGrid != null)
			{
				// The renderable changes are bracketed by BeginEdit/EndEdit on the view's
				// environment objects; nothing happens if no R2DLocalGrid is found.
				base.Nailboard.CurrentView.EnvironmentObjects.BeginEdit();
				R2DLocalGrid.Center = center;
				R2DLocalGrid.Radius = radius;
				R2DLocalGrid.Visible = (this._helperType == HELPER_TYPE.ALL || this._helperType == HELPER_TYPE.NAILBOARD);
				base.Nailboard.CurrentView.EnvironmentObjects.EndEdit();
				// Copies the renderable's visibility into the field rather than through Visible,
				// then raises the change notification itself.
				this._visible = R2DLocalGrid.Visible;
				this.OnVisibleChanged();
			}
		}
	}
}
