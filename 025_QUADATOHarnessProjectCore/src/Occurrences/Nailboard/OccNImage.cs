/*
 * Represents an image placed on a nailboard or cable drawing and exposes its size, four corner
 * points, aspect-ratio flag and border flag as editable and API properties. Each of these
 * properties reads and writes the R2DImage returned by GetRenderable; when no R2DImage is present,
 * reads give null or false and writes are ignored. Loading happens in steps: LoadGraphics loads
 * the image and, if one comes back, wraps its name in an ImageBackground2D handed to
 * InvokePostHandlers. HandleLoadedGraphics turns a top-level ImageBackground2D into an R2DImage
 * renderable. The class also changes how relations are kept and hides border properties in the
 * property grid when no border is drawn.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Common.Persistence;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Class represents an image in the project. 
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.API, ApiName = "OccNbImage")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccCdImage")]
    [ApiPropertyRedefine(
        ApiName = "LineThickness",
        DocumentationFile = "../../Documentation/docsOccProperties.xml",
        DocumentationPath = "docs/members[@name='Properties']/ImageBorderThickness/*",
        HpdName = "Width_VH",
        PropertyType = "LengthProperty",
        DataRequest = ApiDataReaderRequest.Read)]
    [ApiPropertyRedefine(
        ApiName = "Color",
        DocumentationFile = "../../Documentation/docsOccProperties.xml",
        DocumentationPath = "docs/members[@name='Properties']/ImageBorderColor/*",
        HpdName = "Color",
        PropertyType = "ColorProperty",
        IsReadOnly = false,
        DataRequest = ApiDataReaderRequest.Read)]
    [ApiIgnoreProperties(
        IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration", "Scale_VH" })]
    [SerializedClass("o2_img")]
    public class OccNImage : OccBaseNailEntity, ICableDrawingOccurrence
    {
        /// <summary>
        /// Gets or sets the width of image.
        /// </summary>
        [ApiProperty(
            ApiName = "Width",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Width/*",
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.n1LabCtrlNBModify", Name = "pgnWidth", Category = "pgcAdvanced", Description = "pgdWidth", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.ShowNotPlaceable)]
        [ForceRefresh]
        public ValueHolder ImageWidth_VH
        {
            // The null-conditional makes the getter return null when the current renderable is
            // missing or is not an R2DImage; the setter then drops the value without error, so a
            // write before the renderable exists is lost.
            get { return (GetRenderable() as R2DImage)?.ImageWidth_VH; }
            set { var r = GetRenderable() as R2DImage; if (r != null) r.ImageWidth_VH = value; }
        }

        /// <summary>
        /// Gets or sets the height of image.
        /// </summary>
        [ApiProperty(
            ApiName = "Height",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Height/*",
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.n1LabCtrlNBModify", Name = "pgnHeight", Category = "pgcAdvanced", Description = "pgdHeight", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.ShowNotPlaceable)]
        [ForceRefresh]
        public ValueHolder ImageHeight_VH
        {
            // Same forwarding as ImageWidth_VH: null when there is no R2DImage, and a write is
            // silently ignored in that case.
            get { return (GetRenderable() as R2DImage)?.ImageHeight_VH; }
            set { var r = GetRenderable() as R2DImage; if (r != null) r.ImageHeight_VH = value; }
        }

        /// <summary>
        /// Gets or sets the position of left top corner.
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnPoint1", Category = "pgcAdvanced", Description = "pgdPoint1", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.ShowNotPlaceable)]
        [ForceRefresh]
        public ValueHolderList Point1_VH
        {
            // Point1 to Point4 run clockwise from the top-left corner: LeftTop, RightTop,
            // RightBottom, LeftBottom. Each getter returns null and each setter does nothing while
            // no R2DImage renderable exists.
            get { return (GetRenderable() as R2DImage)?.LeftTop_VH; }
            set { var r = GetRenderable() as R2DImage; if (r != null) r.LeftTop_VH = value; }
        }

        /// <summary>
        /// Gets or sets the position of right top corner.
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnPoint2", Category = "pgcAdvanced", Description = "pgdPoint2", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.ShowNotPlaceable)]
        [ForceRefresh]
        public ValueHolderList Point2_VH
        {
            // Point2 is the top-right corner of the R2DImage.
            get { return (GetRenderable() as R2DImage)?.RightTop_VH; }
            set { var r = GetRenderable() as R2DImage; if (r != null) r.RightTop_VH = value; }
        }

        /// <summary>
        /// Gets or sets the position right bottom corner.
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnPoint3", Category = "pgcAdvanced", Description = "pgdPoint3", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.ShowNotPlaceable)]
        [ForceRefresh]
        public ValueHolderList Point3_VH
        {
            // Point3 is the bottom-right corner, diagonally opposite Point1.
            get { return (GetRenderable() as R2DImage)?.RightBottom_VH; }
            set { var r = GetRenderable() as R2DImage; if (r != null) r.RightBottom_VH = value; }
        }

        /// <summary>
        /// Gets or sets the position of left bottom corner.
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnPoint4", Category = "pgcAdvanced", Description = "pgdPoint4", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.ShowNotPlaceable)]
        [ForceRefresh]
        public ValueHolderList Point4_VH
        {
            // Point4 closes the clockwise order at the bottom-left corner.
            get { return (GetRenderable() as R2DImage)?.LeftBottom_VH; }
            set { var r = GetRenderable() as R2DImage; if (r != null) r.LeftBottom_VH = value; }
        }

        /// <summary>
        /// Gets or sets whether scale conserves aspect ratio.
        /// </summary>
        [ApiProperty(
            ApiName = "AspectRatio",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/AspectRatio/*",
            PropertyType = "BooleanProperty",
            DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.piCheckboxNB", Category = "pgcAdvanced", Name = "pgnAspectRatio", Description = "pgdAspectRatio", Options = EditableOptions.ShowNotPlaceable)]
        [ForceRefresh]
        public bool AspectRatio
        {
            // The ?? false turns a missing R2DImage into false, so the property grid and API
            // always get a plain bool.
            get { return (GetRenderable() as R2DImage)?.UseAspectRatio ?? false; }
            set { var r = GetRenderable() as R2DImage; if (r != null) r.UseAspectRatio = value; }
        }

        /// <summary>
        /// Gets or sets whether there is a border around the image.
        /// </summary>
        [ApiProperty(
            ApiName = "Border",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Border/*",
            PropertyType = "BooleanProperty",
            DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnImageBorder2", Category = "pgcAppearance", Description = "pgdImageBorder", Options = EditableOptions.ShowNotPlaceable)]
        [ForceLoad]
        public bool UseBorder
        {
            get
            {
                R2DImage renderable = GetRenderable() as R2DImage;
                // Short-circuits to false when there is no R2DImage, matching AspectRatio;
                // ShowProperty relies on this value to hide the border properties.
                return renderable != null && renderable.UseBorder;
            }
            set
            {
                R2DImage renderable = GetRenderable() as R2DImage;
                // A write with no R2DImage present is ignored, so UseBorder stays false on the
                // next read.
                if (renderable != null)
                    renderable.UseBorder = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OccNImage()
            : base()
        { }

        /// <summary>
        /// Constructor used to create BaseEntity
        /// </summary>
        public OccNImage(Flex2DDrawing drawing, ImageEntity libEntity)
            : base(drawing)
        {
            // Copies the library entity's identity (GUID and version) and turns its user-defined
            // properties into a property list; a null libEntity throws here before the type is
            // set.
            _libID = libEntity.GUID;
            _libVersion = libEntity.GuidVer.Version;
            _properties = libEntity.PropertiesUserDefined.ToPropertyList();
            // Marks the occurrence as an image type.
            _type = OCC_TYPE.nIMAGE;
        }

        /// <summary>
        /// Asyncronous loading of image occurrence
        /// </summary>
        /// <returns>Return renderables, loaded by this occurrence.</returns>
        public override List<IRenderable> LoadGraphics()
        {
            // Stops early while the occurrence is being disposed, so no image is loaded and no
            // post handlers run.
            if (_disposing)
            {
                return null;
            }
            // LoadImage is called with the BaseRenderable_NI type argument; a null result means
            // there is no image and nothing further is built.
            Image img = LoadImage<BaseRenderable_NI>();
            if (img != null)
            {
                // Only ImageName is copied onto the background; position and size are not set at
                // this stage.
                ImageBackground2D ib = new ImageBackground2D(true);
                ib.ImageName = img.Name;
                InvokePostHandlers(ib);
            }
            // Returns null even when an image was loaded; the graphics reach the occurrence
            // through the post handlers, not through this return value.
            return null;
        }

        /// <summary>
        /// Called after the occurrence is fully loaded; loads the image when graphics are loaded.
        /// </summary>
        /// <param name="graphicsLoaded">Whether graphics were loaded.</param>
        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            // The base handling runs first, then the image is loaded only when graphics were
            // loaded.
            base.AfterFullLoaded(graphicsLoaded);
            if (graphicsLoaded)
            {
                // The returned Image is not used here; the call only triggers the load.
                LoadImage<BaseRenderable_NI>();
            }
        }

        /// <summary>
        /// Handling of loaded graphics and its reconnecting.
        /// </summary>
        /// <param name="br">Loaded graphics.</param>
        /// <param name="renumber">Collection for mapping renumbered graphic primitives.</param>
        /// <param name="level">Level of loaded graphics.</param>
        protected override void HandleLoadedGraphics(IRenderable br, DictionaryBidirectional<string, string> renumber, int level)
        {
            // Only an ImageBackground2D at level -1 is handled; any other renderable, or an
            // ImageBackground2D at another level, is ignored.
            if (level == -1 && (br as ImageBackground2D)!=null)
            {
                // The explicit cast cannot fail because the check above already confirmed the
                // type.
                ImageBackground2D imgBg2 = (ImageBackground2D)br;
                // All four corners start at Point3.Zero, so until Point1 to Point4 are set the
                // image has no extent. The last argument is true and the second is false.
                R2DImage i2d = new R2DImage(imgBg2, false, Point3.Zero, Point3.Zero, Point3.Zero, Point3.Zero, true);
                // AddRenderable makes this R2DImage the renderable that the property getters and
                // setters above go through.
                AddRenderable(i2d, null);
            }
        }

        /// <summary>
        /// Hook method, that allow to override default reconnecting behavior.
        /// </summary>
        protected override RelationAction GetRelAction(RelationAction origRelAct)
        {
            // Retarget becomes Unlink, so the image is not moved to a new target. Every other
            // action becomes KeepAfterTargetDeletion; for example Unlink in gives
            // KeepAfterTargetDeletion out.
            if (origRelAct == RelationAction.Retarget)
                return RelationAction.Unlink;
            return RelationAction.KeepAfterTargetDeletion;
        }

        /// <summary>
        /// Determines whether the property should be shown in Property Grids
        /// </summary>
        /// <param name="name">property name</param>
        /// <returns><b>true</b> if shown, otherwise <b>false</b></returns>
        public override bool ShowProperty(string name)
        {
            // With no border, the border styling properties are hidden. For example, UseBorder
            // false and name "Color" returns false, while "ImageWidth_VH" falls through to the
            // base rule. With a border, every name goes to the base.
            if (!UseBorder)
            {
                if (("Color" == name) || ("LineW_VH" == name) || ("LinePattern" == name))
                    return false;
            }
            // The base implementation has the final say on every name not hidden above, including
            // border names when UseBorder is true.
            return base.ShowProperty(name);
        }

        // Left empty, so a change of background color changes nothing on the image occurrence.
        public override void UpdateColors(FlexColor backgroundColor) { }
    }
}
