/*
 * Represents a rectangular raster of CountX by CountY fields on a drawing, backed by an R2DRaster
 * renderable. Each property looks the renderable up again through GetRenderable and forwards to
 * it. When there is none, reads return a fixed default and writes are ignored. The only state this
 * class persists is the size units list, stored under "sizeu", which converts the renderable's
 * size to and from per-axis value holders. GetLabel turns a drawing position into field indices
 * and asks the raster's label descriptor for that field's text. Scale, rotation and both flips are
 * disabled by default.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using System;
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	[Serializable]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration", "Manufacturer", "Scale_VH", "Supplier", "Rotation_VH" })]
	[ApiClass(DocumentSelection=ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName="OccNbRaster"), ApiClass(DocumentSelection=ApiAttribute.DocumentSelectionFlags.Device, ApiName="OccCdRaster")]
	[SerializedClass("o2_rastr")]
	public class OccNRaster : OccBaseNailboard
	{
		[Serialized("sizeu")]
		protected BaseTransform2DVHSyncRenderable.Unit2List _size_U;

        // Sets nothing, so _size_U stays null unless it is filled from the serialized "sizeu"
        // field.
        public OccNRaster() {}

		public OccNRaster(Flex2DDrawing drawing)
			: base(drawing)
		{
			this._size_U = new BaseTransform2DVHSyncRenderable.Unit2List();
			base._type = OCC_TYPE.nRASTER;
			// Rasters are created non-selectable and typed as nRASTER.
			this._selectable = false;
		}

		protected override void SetOccName()
		{
			this._name = Singleton<LRS>.Instance["Studio", "OccNRaster", "OccNRaster"];
		}

		[ApiProperty(ApiName = "Size", PropertyType = "Transform2DProperty<LengthProperty>", Style = PropertyStyle.Advanced, DataRequest = ApiDataReaderRequest.Read, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RasterSize/*")]
		[Editable(Name = "pgnSize2", Description = "pgdSize2", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolderList Size_VH
		{
			get
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster == null)
				{
					// Without a renderable the getter returns an empty list rather than null.
					return new ValueHolderList();
				}
				return base.ToValueHolderList(R2DRaster.Size.ToPoint3(), this._size_U);
			}
			set
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster != null)
				{
					// Writes are dropped without a renderable; otherwise the holders are converted
					// back through the same units list into a vector.
					R2DRaster.Size = base.FromValueHolderList(value, this._size_U).ToVector3();
				}
			}
		}

		[ApiProperty(ApiName = "NumberOfHorizontalFields", PropertyType = "UnsignedIntegerProperty", DataRequest = ApiDataReaderRequest.Read, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/NumberOfHorizontalFields/*")]
		[Editable(Name = "pgnHCount", Description = "pgdHCount", Category = "pgcAdvanced")]
		public int CountX_UI
		{
			get
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster == null)
				{
					// One field per axis is reported when no renderable exists; the same default
					// applies to CountY_UI.
					return 1;
				}
				return R2DRaster.CountX;
			}
			set
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster != null)
				{
					R2DRaster.CountX = value;
				}
			}
		}

		[ApiProperty(ApiName = "NumberOfVerticalFields", PropertyType = "UnsignedIntegerProperty", DataRequest = ApiDataReaderRequest.Read, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/NumberOfVerticalFields/*")]
		[Editable(Name = "pgnVCount", Description = "pgdVCount", Category = "pgcAdvanced")]
		public int CountY_UI
		{
			get
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster == null)
				{
					return 1;
				}
				return R2DRaster.CountY;
			}
			set
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster != null)
				{
					R2DRaster.CountY = value;
				}
			}
		}

		[ApiProperty(ApiName = "ShowBorder", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Read, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ShowBorder/*")]
		[Editable(Name = "pgnShowBorder", Description = "pgdShowBorder", Category = "pgcAdvanced")]
		public bool ShowBorder_UI
		{
			get
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				// The border defaults to hidden without a renderable, while ShowLabel_UI below
				// defaults to shown.
				return R2DRaster != null && R2DRaster.ShowBorder;
			}
			set
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster != null)
				{
					R2DRaster.ShowBorder = value;
				}
			}
		}

		[ApiProperty(ApiName = "ShowLabel", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Read, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ShowLabel/*")]
		[Editable(Name = "pgnShowRasterLabel", Description = "pgdShowRasterLabel", Category = "pgcAdvanced")]
		public bool ShowLabel_UI
		{
			get
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				return R2DRaster == null || R2DRaster.ShowLabel;
			}
			set
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster != null)
				{
					R2DRaster.ShowLabel = value;
				}
			}
		}

		[ApiProperty(ApiName = "Description", PropertyType = "ApiRasterLabelType", Style = PropertyStyle.Advanced, DataRequest = ApiDataReaderRequest.Read, NullCheckEnabled = false, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RasterDescription/*")]
		[Editable(Name = "pgnDescType", Description = "pgdDescType", Category = "pgcAdvanced", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.RasterLabelTypeEditor")]
		public LabelDescriptor LabelType_UI
		{
			get
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster == null)
				{
					// Null without a renderable; GetLabel reads the descriptor from the renderable
					// itself, not through this property.
					return null;
				}
				return R2DRaster.LabelType;
			}
			set
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster != null)
				{
					R2DRaster.LabelType = value;
				}
			}
		}

		[Editable(Name = "pgnLocation", Description = "pgdLocation", Category = "pgcAdvanced")]
		[ApiProperty(ApiName = "LabelHorizontalLocation", PropertyType = "ApiTextHorizontalAlign", Style = PropertyStyle.Advanced, DataRequest = ApiDataReaderRequest.Read, NullCheckEnabled = false, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RasterHorizontalLocation/*")]
		[ApiProperty(ApiName = "LabelVerticalLocation", PropertyType = "ApiTextVerticalAlign", Style = PropertyStyle.Advanced, DataRequest = ApiDataReaderRequest.Read, NullCheckEnabled = false, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RasterVerticalLocation/*")]
		public FlexLocation LabelAlign_UI
		{
			get
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster == null)
				{
					// Without a renderable, the location and the font below fall back to their
					// Default values.
					return FlexLocation.Default;
				}
				return R2DRaster.LabelLocation;
			}
			set
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster != null)
				{
					R2DRaster.LabelLocation = value;
				}
			}
		}

		[Editable(Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor")]
		public FlexFont LabelFontUI
		{
			get
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster == null)
				{
					return FlexFont.Default;
				}
				return R2DRaster.LabelFont;
			}
			set
			{
				R2DRaster R2DRaster = this.GetRenderable() as R2DRaster;
				if (R2DRaster != null)
				{
					R2DRaster.LabelFont = value;
				}
			}
		}

		// Pass-through overrides: the class's ApiIgnoreProperties attribute hides both from the
		// API, and GetDefaultDisabledActions disables rotate and scale.
		public override ValueHolder Rotation_VH
		{
			get
			{
				return base.Rotation_VH;
			}
			set
			{
				base.Rotation_VH = value;
			}
		}

		public override ValueHolder Scale_VH
		{
			get
			{
				return base.Scale_VH;
			}
			set
			{
				base.Scale_VH = value;
			}
		}

		public string GetLabel(Point3 pos2)
		{
			R2DRaster renderable = this.GetRenderable() as R2DRaster;
			// Nothing can be indexed when there is no renderable or either count is zero; in those
			// cases the method returns an empty string.
			if (renderable != null && renderable.CountX != 0 && renderable.CountY != 0)
			{
				// Each index is the field count times the distance from Translation plus Offset,
				// divided by the size on that axis and truncated to int. For example, CountX 4,
				// Size.X 200, Translation.X 10, Offset.X 0 and pos2.X 110 give 4 * 100 / 200 = 2,
				// the third column.
				int xIdx = (int)(renderable.CountX * (pos2.X - renderable.Translation.X - renderable.Offset.X) / renderable.Size.X);
				int yIdx = (int)(renderable.CountY * (pos2.Y - renderable.Translation.Y - renderable.Offset.Y) / renderable.Size.Y);
				// Positions past either edge give indices outside 0 to Count - 1 and return the
				// localized out-of-raster text. For example, pos2.X 250 with the numbers above
				// gives 4 * 240 / 200 = 4.8, index 4, which is not below CountX 4.
				if (xIdx < 0 || yIdx < 0 || renderable.CountX <= xIdx || renderable.CountY <= yIdx)
				{
					return Singleton<LRS>.Instance["Drawing", "OutOfRaster", "OutOfRaster"];
				}
				// The descriptor builds the text from both field counts and the zero-based column
				// and row indices.
				return renderable.LabelType.GetDescription(renderable.CountX, renderable.CountY, xIdx, yIdx);
			}
			return "";
		}

		public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative()
		{
			// A raster has no derived-drawing representative.
			return null;
		}

		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			// A fixed set that leaves out the base class's defaults: scale, rotate and both flips.
			return OccurrenceActionType.Scale | OccurrenceActionType.Rotate | OccurrenceActionType.FlipHorizontal | OccurrenceActionType.FlipVertical;
		}
	}
}
