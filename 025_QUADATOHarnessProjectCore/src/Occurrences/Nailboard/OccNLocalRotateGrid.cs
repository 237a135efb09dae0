/*
 * Exposes the rotation grid of the current nailboard view as an occurrence. Each property and
 * method finds the grid again through GetRenderable, which returns the first R2DLocalRotateGrid
 * among the view's environment objects. When there is no such grid, reads fall back to a fixed
 * default (null, Solid, 0 or Gray25) and writes do nothing. Spacing and pattern edits mark the
 * document as modified. SetLocalGrid and GetLocalGrid move the angle, line width, pattern and
 * color in one call.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	[ApiClass(DocumentSelection=ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName="LocalRotationGridNbStyle")]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration", "Manufacturer", "Scale_VH", "Selectable", "Supplier", "Rotation_VH" })]
	public class OccNLocalRotateGrid : OccNLocalGrid
	{
		[Editable(Name = "pgnSpacing", Description = "pgdSpacing", Category = "pgcGeneral", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.LocalGridEditor")]
		public LocalGridSpacing AngleUI
		{
			get
			{
				// Returns the grid's own LocalGridSpacing object, so changes made to it reach the
				// grid directly.
				R2DLocalRotateGrid R2DLocalRotateGrid = this.GetRenderable() as R2DLocalRotateGrid;
				if (R2DLocalRotateGrid == null)
				{
					return null;
				}
				return R2DLocalRotateGrid.Angle;
			}
			set
			{
				R2DLocalRotateGrid R2DLocalRotateGrid = this.GetRenderable() as R2DLocalRotateGrid;
				if (R2DLocalRotateGrid != null)
				{
					R2DLocalRotateGrid.Angle = value;
				}
				// The document is marked as modified even when no grid was found and the value was
				// dropped.
				this.SetDocumentDirty();
			}
		}

		[Editable(Name = "pgnLinePattern", Description = "pgdLinePattern", Category = "pgcAppearance")]
		public virtual EPattern PatternX
		{
			get
			{
				R2DLocalRotateGrid R2DLocalRotateGrid = this.GetRenderable() as R2DLocalRotateGrid;
				if (R2DLocalRotateGrid == null)
				{
					return EPattern.Solid;
				}
				return R2DLocalRotateGrid.PatternX;
			}
			set
			{
				R2DLocalRotateGrid R2DLocalRotateGrid = this.GetRenderable() as R2DLocalRotateGrid;
				if (R2DLocalRotateGrid != null)
				{
					R2DLocalRotateGrid.PatternX = value;
				}
				// Same rule as for spacing: the document is flagged even if no grid took the
				// pattern.
				this.SetDocumentDirty();
			}
		}

		public override float Angle
		{
			get
			{
				R2DLocalRotateGrid R2DLocalRotateGrid = this.GetRenderable() as R2DLocalRotateGrid;
				if (R2DLocalRotateGrid == null)
				{
					return 0f;
				}
				// The numeric angle held inside the spacing object; 0 when no grid exists.
				return R2DLocalRotateGrid.Angle.Angle;
			}
		}

		public override float Radius
		{
			get
			{
				R2DLocalRotateGrid R2DLocalRotateGrid = this.GetRenderable() as R2DLocalRotateGrid;
				if (R2DLocalRotateGrid == null)
				{
					return 0f;
				}
				return R2DLocalRotateGrid.Radius;
			}
			set
			{
				R2DLocalRotateGrid R2DLocalRotateGrid = this.GetRenderable() as R2DLocalRotateGrid;
				if (R2DLocalRotateGrid != null)
				{
					R2DLocalRotateGrid.Radius = value;
				}
			}
		}

		public OccNLocalRotateGrid(FlexNailboard nailboard)
			: base(nailboard)
		{
			this._type = OCC_TYPE.nLOCAL_ROTATE_GRID;
		}

		protected override void SetOccName()
		{
			this._name = Singleton<LRS>.Instance["Graphics", "R2DLocalRotateGrid", "R2DLocalrotateGrid"];
		}

		public override IRenderable GetRenderable()
		{
			// Scans the view's environment objects on every call; the first R2DLocalRotateGrid
			// wins, and null means the view has none.
			foreach (IRenderable renderable in this.Nailboard.CurrentView.EnvironmentObjects.Children)
			{
				if (renderable is R2DLocalRotateGrid)
				{
					return renderable;
				}
			}
			return null;
		}

        public void SetLocalGrid(ValueHolder angle, ValueHolder lineWidht, EPattern linePattern, FlexColor lineColor)
		{
			R2DLocalRotateGrid R2DLocalRotateGrid = this.GetRenderable() as R2DLocalRotateGrid;
			if (R2DLocalRotateGrid != null)
			{
                // Only the numeric value of angle is taken, cast to float, so angle must be
                // non-null; the width holder itself is handed to the grid. Nothing is applied when
                // no grid exists.
                R2DLocalRotateGrid.Angle.Angle = (float)angle.NumVal;
				R2DLocalRotateGrid.Width_VH = lineWidht;
				R2DLocalRotateGrid.PatternX = linePattern;
				R2DLocalRotateGrid.Color = lineColor;
			}
		}

        public void GetLocalGrid(out ValueHolder angle, out ValueHolder lineWidht, out EPattern linePattern, out FlexColor lineColor)
		{
			// These defaults are returned when no grid exists: null angle and width, Solid pattern
			// and Gray25 color, so callers must check the holders for null.
			angle = (lineWidht = null);
			linePattern = EPattern.Solid;
			lineColor = FlexColor.Gray25;
			R2DLocalRotateGrid R2DLocalRotateGrid = this.GetRenderable() as R2DLocalRotateGrid;
			if (R2DLocalRotateGrid != null)
			{
				// A fresh holder is built for the angle with UNIT set to 1, while the width holder
				// returned is the grid's own.
				angle = new ValueHolder();
                angle.UNIT = 1;
                angle.NumVal = R2DLocalRotateGrid.Angle.Angle;
				lineWidht = R2DLocalRotateGrid.Width_VH;
				linePattern = R2DLocalRotateGrid.PatternX;
                lineColor = R2DLocalRotateGrid.Color;
			}
		}
	}
}
