/*
 * Shows a bitmap taken from a library part on an ImageBackground3D renderable. The border,
 * aspect-ratio, size and colour properties read and write through ToTypedRenderable, and the
 * border and aspect flags are also kept in serialized fields. LoadGraphics creates a fresh
 * renderable and hands it to the post handlers. HandleLoadedGraphics attaches top-level
 * renderables to the root. Once loading is complete, AfterFullLoaded checks whether the renderable
 * has a diffuse texture, and if it has none, it reads the library part's image, turns it into a
 * texture and sets a style that uses it. Width_VH and Height_VH wrap the float sizes in the
 * default length unit for the property grid.
 */
using QUADATO.Harness.Graphics.Utils;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using QUADATO.Harness.IO;
using Image = QUADATO.Harness.Graphics.Renderables.Common.Image;
using QUADATO.Harness.Graphics.Textures;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	[ApiClass(ApiName="OccWsImage", DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram)]
	[ApiClass(ApiName="OccWdImage", DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram)]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames=new string[] { "Exportable3D", "Supplier", "Manufacturer", "InBom", "P8Exportable" })]
	[SerializedClass("o3_img")]
	[Serializable]
	public class OccImage : BaseMultiGraphOcc, ITypedGraphOcc<ImageBackground3D>
	{
		// This is a cache for the property grid and is not serialized; it is created lazily and
		// refreshed from Width on every read.
		[NonSerialized]
		private ValueHolder _width_VH;

		[NonSerialized]
		private ValueHolder _height_VH;

		[SerializedAttribute("border")]
		private bool _useBorder;

		// These are serialized copies of the renderable's flags; AfterFullLoaded overwrites them
		// from the renderable when it builds the texture.
		[SerializedAttribute("ratio")]
		private bool _keepAspectRatio;

		[ApiProperty(ApiName = "AspectRatio", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/AspectRatio/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Read)]
		[Editable(Category="pgcAdvanced", Description="pgdAspectRatio", Name="pgnAspectRatio")]
		[ForceRefresh()]
		public bool KeepAspectRatio
		{
			get
			{
				return this._keepAspectRatio;
			}
			set
			{
				ImageBackground3D imageBackground3D = this.ToTypedRenderable();
				// The field and the renderable are set to the same value, so the saved state
				// matches what is drawn.
				this._keepAspectRatio = value;
				imageBackground3D.KeepAspectRatio = value;
			}
		}

		[ApiProperty(ApiName = "Border", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Border/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Read)]
		[Editable(Category="pgcAdvanced", Description="pgdImageBorder", Name="pgnImageBorder")]
		[ForceLoad()]
		public bool UseBorder
		{
			get
			{
				return this._useBorder;
			}
			set
			{
				ImageBackground3D imageBackground3D = this.ToTypedRenderable();
				// The chained assignment sets the renderable first, then the field, to the same
				// value.
				this._useBorder = imageBackground3D.UseBorder = value;
			}
		}

		[ApiProperty(ApiName = "BorderColor", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/BorderColor/*", PropertyType = "ColorProperty", DataRequest = ApiDataReaderRequest.Read)]
		[Editable(Category="pgcAdvanced", Description="pgdBorderColor", Name="pgnBorderColor")]
		public FlexColor BorderColor
		{
			get
			{
				ImageBackground3D imageBackground3D = this.ToTypedRenderable();
				if (imageBackground3D == null)
				{
					// FlexColor.Invalid is what callers get when there is no image renderable.
					return FlexColor.Invalid;
				}
				return imageBackground3D.BorderColor;
			}
			set
			{
				ImageBackground3D imageBackground3D = this.ToTypedRenderable();
				if (imageBackground3D != null)
				{
					imageBackground3D.BorderColor = value;
				}
			}
		}

		public float Height
		{
			get
			{
				ImageBackground3D imageBackground3D = this.ToTypedRenderable();
				if (imageBackground3D == null)
				{
					// Single.MinValue is what callers get when there is no renderable, and
					// Height_VH passes it on unchanged.
					return Single.MinValue;
				}
				return imageBackground3D.Height;
			}
			set
			{
				ImageBackground3D imageBackground3D = this.ToTypedRenderable();
				if (imageBackground3D != null)
				{
					imageBackground3D.Height = value;
				}
			}
		}

		[ApiProperty(ApiName = "Height", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Height/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.Read)]
		[Editable(Category="pgcAdvanced", Description="pgdHeight", Name="pgnHeight", UnitClass=UNIT_CLASS.LENGTH)]
		[ForceRefresh()]
		public ValueHolder Height_VH
		{
			get
			{
				if (this._height_VH == null)
				{
					// The holder is created once in the default length unit; later reads only
					// refresh NumVal.
					this._height_VH = new ValueHolder((double)this.Height, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
				}
				this._height_VH.NumVal = (double)this.Height;
				return this._height_VH;
			}
			set
			{
				// The holder is stored as given. A null value clears the cache and leaves the
				// height unchanged, and the next read creates a new holder.
				this._height_VH = value;
				if (this._height_VH != null)
				{
					// NumVal is narrowed to float and passed on without looking at the holder's
					// unit; for example, 12.5 becomes Height 12.5f.
					this.Height = (float)this._height_VH.NumVal;
				}
			}
		}

		[Editable(Category="pgcGeneral", Description="pgdSelectable", Name="pgnSelectable")]
		public override bool Selectable
		{
			get
			{
				return base.Selectable;
			}
			set
			{
				base.Selectable = value;
			}
		}

		public float Width
		{
			get
			{
				ImageBackground3D imageBackground3D = this.ToTypedRenderable();
				if (imageBackground3D == null)
				{
					return Single.MinValue;
				}
				return imageBackground3D.Width;
			}
			set
			{
				ImageBackground3D imageBackground3D = this.ToTypedRenderable();
				if (imageBackground3D != null)
				{
					imageBackground3D.Width = value;
				}
			}
		}

		[ApiProperty(ApiName = "Width", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Width/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.Read)]
		[Editable(Category="pgcAdvanced", Description="pgdWidth", Name="pgnWidth", UnitClass=UNIT_CLASS.LENGTH)]
		[ForceRefresh()]
		public ValueHolder Width_VH
		{
			get
			{
				if (this._width_VH == null)
				{
					this._width_VH = new ValueHolder((double)this.Width, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
				}
				this._width_VH.NumVal = (double)this.Width;
				return this._width_VH;
			}
			set
			{
				// This works the same way as the Height_VH setter: a null value only clears the
				// cache.
				this._width_VH = value;
				if (this._width_VH != null)
				{
					this.Width = (float)this._width_VH.NumVal;
				}
			}
		}

		public OccImage()
		{
			this.Init();
		}

		public OccImage(FlexBaseOrganizer workspace) : base(workspace)
		{
			this.Init();
		}

		public override void AfterFullLoaded(bool graphicsLoaded)
		{
			base.AfterFullLoaded(graphicsLoaded);
			ImageBackground3D imageBackground3D = this.ToTypedRenderable();
			// The texture is built only when the renderable has no style or no diffuse texture
			// yet, so a renderable that already has one is left alone.
			if (imageBackground3D != null && (imageBackground3D.Style == null || imageBackground3D.Style.DiffuseTexture == null))
			{
				this.GetLibEntity();
				// The serialized flags are synced from the renderable before the style below reads
				// UseBorder.
				this._useBorder = imageBackground3D.UseBorder;
				this._keepAspectRatio = imageBackground3D.KeepAspectRatio;
				GUIDVer gUIDVer = new GUIDVer(this.LibID, this.LibVersion);
				BaseRenderable_NI baseRenderableNI = new BaseRenderable_NI();
				try
				{
					// OpenLibPart is paired with CloseLibPart in the finally block, which also
					// runs on the early return when no bitmap is found.
					int libentId = this.OpenLibPart();
					// The load context from the render parameters is used first; otherwise it
					// falls back to the current view's context.
					LoadingContext loadingContext = this.RndParams.LoadingContext ?? (this._organizer.CurrentView as GraphicsControl_New).LoadingContext;
					Dictionary<string, string> strs = null;
					LibPartLoader.LoadEntityGraphicsImage(null, loadingContext, libentId, LibraryPool.LibraryProvider.StorageRead, baseRenderableNI, true, ref strs, gUIDVer);
					// Only the first Image child of the loaded part is used; without one, no style
					// is set.
					Image image = baseRenderableNI.Children.OfType<Image>().FirstOrDefault<Image>();
					if (image != null)
					{
						GraphicsLibrary instance = GraphicsLibrary.Instance;
						Bitmap imageFromData = SimpleIoCContainer.GetInstance<ICompatabilitySerializer>(null).GetImageFromData(image.Data) as Bitmap;
						if (imageFromData == null)
						{
							// If the data does not decode to a Bitmap, the method leaves without
							// setting a style.
							return;
						}
						BitmapImage bitmapImage = loadingContext.ImageCache.CreateImage(imageFromData);
						// The texture uses linear filtering with mipmaps and repeat wrapping, and
						// is mapped as the diffuse texture.
						Texture texture = loadingContext.TextureCache.CreateTexture(bitmapImage, TextureMagFilter.LINEAR, TextureWrap.REPEAT, TextureMapping.DiffuseMapping, TextureMinFilter.LINEAR_MIPMAP_LINEAR);
						// The style is named after the library image and given a white diffuse
						// colour together with the texture.
						Style style = new Style(string.Concat("from_image_", image.Name))
						{
							Diffuse = new Color3?(FlexColor.White)
						};
						style.DiffuseTexture = texture;
						// An edge colour is set only when the border is enabled.
						if (this.UseBorder)
						{
							style.EdgeColor = new Color3?(this.BorderColor);
						}
						imageBackground3D.Style = style;
					}
				}
				finally
				{
					this.CloseLibPart();
				}
			}
		}

		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			// By default only the Quality action is disabled.
			return OccurrenceActionType.Quality;
		}

		protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
		{
			return Enumerable.Empty<BaseOccurrence>();
		}

		protected override void HandleLoadedGraphics(IRenderable br, DictionaryBidirectional<string, string> renumber, int level)
		{
			// Only top-level graphics (level -1) are attached; the root is created on demand in
			// the current view's scene.
			if (level == -1)
			{
				if (this.Root == null)
				{
					this.CreateRoot(this.ParentOrganizer.CurrentView.Scene);
				}
				this.Root.Add(br);
			}
		}

		private void Init()
		{
			this._type = OCC_TYPE.wIMAGE;
			// Here the default disabled actions are taken as they are, without the bit clearing
			// that the harness does.
			this._disabledActions = this.GetDefaultDisabledActions();
			this._independent = true;
			this._visible = true;
			// Images are kept out of the bill of materials.
			this._inBom = false;
		}

		public override bool ShowProperty(string name)
		{
			if (!base.ShowProperty(name))
			{
				return false;
			}
			if (name == "PG_Harness" || name == "PG_SupplierID" || name == "PG_ManufacturerID" || name == "LibraryName" || name == "LibraryVariant" || name == "ERPNumber" || name == "LeadTime" || name == "Temperature" || name == "ManufacturingColor" || name == "MinimumOrderQuantity" || name == "CostPerItem" || name == "CostPerUnit" || name == "WeightPerItem" || name == "WeightPerUnit" || name == "InBom")
			{
				return false;
			}
			if (name == "BorderColor")
			{
				// BorderColor is shown only while the border is enabled.
				return this.UseBorder;
			}
			return true;
		}

		public override BaseOccurrence GetCableUnitRepresentative()
		{
			return null;
		}

		public override List<IRenderable> LoadGraphics()
		{
			// Nothing is created while the occurrence is being disposed.
			if (!this._disposing)
			{
				// Each call makes a new renderable, marks the graphics as not loaded, and hands
				// the renderable to the post handlers; the method itself returns null.
				ImageBackground3D imageBackground3D = new ImageBackground3D(true, this.RndParams);
				this._graphicLoaded = false;
				this.InvokePostHandlers(imageBackground3D);
			}
			return null;
		}

		public ImageBackground3D ToTypedRenderable()
		{
			// This is null when there is no special renderable or it is of a different type.
			return this.GetSpecialRenderable() as ImageBackground3D;
		}
	}
}
