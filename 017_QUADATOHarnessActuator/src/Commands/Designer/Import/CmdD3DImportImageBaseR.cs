using System;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Textures;
using QUADATO.Harness.Graphics.Utils;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    /// <summary>
    /// Adds an image to the organizer
    /// </summary>
    [CommandRecord("placeImageBseD3D")]
    public abstract class CmdD3DImportImageBaseR : CmdD3DImportFlatBaseR
    {
        #region protected fields
        /// <summary>
        /// 
        /// </summary>
        protected bool _cornerPosFixed;
        #endregion

        #region public constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DImportImageBaseR"/> class.
        /// </summary>
        public CmdD3DImportImageBaseR() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DImportImageBaseR"/> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        public CmdD3DImportImageBaseR(FlexBaseOrganizer organizer) : base(organizer) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DImportImageBaseR"/> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        /// <param name="path">The path.</param>
        public CmdD3DImportImageBaseR(FlexBaseOrganizer organizer, string path) : base(organizer, path) { }
        #endregion

        #region protected properties
        /// <summary>
        /// Gets the image occ.
        /// </summary>
        protected OccImage ImageOcc { get { return CreatedOccurrence as OccImage; } }
        #endregion

        #region protected abstract properties
        /// <summary>
        /// Gets CSD browse.
        /// </summary>
        public override string CsdBrowse { get { return "csdImage1"; } }

        /// <summary>
        /// Gets CSD occurrence.
        /// </summary>
        protected override string CsdOcc { get { return "csdImage2"; } }

        /// <summary>
        /// Gets and sets for initial directory
        /// </summary>
        protected override string InitialDirectory
        {
            // get the initial given directory
            get { return Core.Settings.Settings.Common.Path_ImageImport ?? FlexIO.GetPersonalDir(); }

            // set the selected directory, where the import form have stopped
            set { Core.Settings.Settings.Common.Path_ImageImport = value; }
        }
        #endregion

        #region protected abstract methods
        /// <summary>
        /// Gets the file path request args.
        /// </summary>
        /// <returns></returns>
        protected override FilePathRequest.Args GetFilePathRequestArgs()
        {
            // Only one file may be chosen, because each command places a single image.
            return new FilePathRequest.Args()
            {
                Filter = ExchangeManager.CreateImportFilter(ExchangeManager.ImportImageExtensions),
                Type = FilePathRequest.Type.OpenFile,
                AllowMultiselect = false
            };
        }

        /// <summary>
        /// Creates the occurrences.
        /// </summary>
        /// <returns></returns>
        protected override SortedOccurrences CreateOccurrences()
        {
            return new SortedOccurrences()
            {
                Occurrence = new OccImage(_org)
                {
                    Name = IOTools.GetFile(_file)
                }
            };
        }

        /// <summary>
        /// Loads the graphics.
        /// </summary>
        protected override void LoadGraphics()
        {
            // The occurrence must load its graphics before its renderable can be read and given a
            // texture.
            ImageOcc.LoadGraphics();

            var bg = ImageOcc.ToTypedRenderable();

            _rnd = bg;

            // The texture is only applied when the view is a GraphicsControl_New with a loading
            // context; other views get the image without a texture.
            var lc = (View as GraphicsControl_New)?.LoadingContext;
            // load image
            if (lc != null)
            {
                var bc = lc.ImageCache.CreateFromFile(_file);
                var te = lc.TextureCache.CreateTexture(bc, TextureMagFilter.LINEAR, TextureWrap.REPEAT, TextureMapping.DiffuseMapping, TextureMinFilter.LINEAR_MIPMAP_LINEAR);
                // The style key joins the image name and the file's modified time, so a file
                // changed on disk gets a new style key instead of reusing the old one.
                bg.Style = new Style(ImageOcc.Name + IOTools.GetLastModifiedDate(_file).ToFileTimeUtc())
                {
                    Diffuse = FlexColor.White,
                    DiffuseTexture = te,
                    EdgeColor = FlexColor.DarkBlue,
                };
            }
        }

        /// <summary>
        /// Attaches the graphics.
        /// </summary>
        protected override void AttachGraphics()
        {
            // KeepAspectRatio is set after attaching, and ComputeDiagonalPoint relies on the
            // renderable's width-to-height ratio.
            ImageOcc.AttachGraphics(null);
            ImageOcc.KeepAspectRatio = true;
            var renderable = ImageOcc.ToTypedRenderable();
        }

        /// <summary>
        /// called after LoadAttach()
        /// </summary>
        protected override void AfterLoadAttach()
        {
            // ImageOcc is null when the created occurrence is not an OccImage, so finalizing is
            // skipped.
            if (ImageOcc != null)
            {
                ImageOcc.FinalizeLoadGraphic();
            }
            base.AfterLoadAttach();
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Called when [camera changed].
        /// </summary>
        protected override void OnCameraChanged()
        {
            // After the first click the corner stays fixed; before it, or before the image exists,
            // camera moves are either ignored or followed.
            if (_cornerPosFixed || _rnd == null)
                return;

            // Converting the stored pixel back to world space keeps the corner at the same spot on
            // screen while the camera moves.
            var wp1 = View.PixelToWorld(_lastposPx);

            HandleFirstPoint(wp1);
        }

        /// <summary>
        /// Handles the first click.
        /// </summary>
        /// <param name="pos">The POS.</param>
        protected override void HandleFirstClick(Point3 pos)
        {
            // Fixing the corner first stops OnCameraChanged from moving it while the click is
            // handled.
            _cornerPosFixed = true; // fix the locaiton of the 'northwest' corner of the image with the first left click cannceling the camera linking
            base.HandleFirstClick(pos);
        }

        /// <summary>
        /// Handles the first point.
        /// </summary>
        /// <param name="pos">The POS.</param>
        protected override void HandleFirstPoint(Point3 pos)
        {
            SetTransformation(pos, _rnd);
        }
        #endregion
    }
}
