/*
 * Places an image file in the 3D view as an OccImage occurrence. The obsolete CmdD3DImportImage
 * works in stages: Execute picks a file, builds the occurrence and attaches a placing operator,
 * and OperatorStageFinished loads the texture at the operator's first stage and finishes at the
 * next. CmdD3DImportImageR uses data requests instead: the inherited file and first-point requests
 * fix the file and the corner, and its own second-point request sizes the image along a diagonal.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Textures;
using QUADATO.Harness.Graphics.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Graphics.Interfaces;
using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore.Organization.Support;


namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    /// <summary>
    /// Adds an image to the organizer
    /// </summary>
    [Obsolete("use CmdD3DImportImageR instead")]
    public class CmdD3DImportImage : CmdD3DBaseWithOp
    {
        #region Members

        /// <summary>
        /// Set by CloneCommand or by the open-file dialog in Execute, and read again when the
        /// texture is loaded.
        /// </summary>
        private string _filename;

        /// <summary>
        /// Yields null while the current occurrence is not an OccImage.
        /// </summary>
        private OccImage ImageOcc
        {
            get
            {
                return Occurrence as OccImage;
            }
        }

        #endregion

        public CmdD3DImportImage(FlexBaseOrganizer organizer) : base(organizer, null) { }

        /// <summary>
        /// Only the path is carried over, so a clone whose file still exists skips the dialog.
        /// </summary>
        protected override CmdD3DBaseWithOp CloneCommand()
        {
            return new CmdD3DImportImage(_organizer) { _filename = _filename };
        }

        protected override Base3DOper CreateOperator()
        {
            var op = new OpD3DPlaceFlatGraphics(Designer)
            {
                UseNegativeY = true,
                AllowFlipping = true                                
            };
            // The operator starts detached and is attached only at Stage 2, once there is an
            // occurrence to place.
            op.Detach();
            return op;
        }

        public override void Execute()
        {
            base.Execute();

            // A preset path whose file has since been deleted also falls back to the dialog.
            if (String.IsNullOrEmpty(_filename) || !FlexIOBase.FileExists(_filename))
            {
                Stage = 1;

                var dlg = new OpenFileDialog
                {
                    InitialDirectory = String.IsNullOrEmpty(Core.Settings.Settings.Common.Path_ImageImport)
                    ? FlexIO.GetPersonalDir()
                    : Core.Settings.Settings.Common.Path_ImageImport
                };

                // If building the filter throws, an empty filter is used so that the dialog can
                // still open.
                try
                {
                    dlg.Filter = ExchangeManager.CreateImportFilter(ExchangeManager.ImportImageExtensions);
                }
                catch {
                    dlg.Filter = "";
                }

                dlg.CheckFileExists = true;
                dlg.CheckPathExists = true;

                // Cancelling the dialog, or picking a file that no longer exists, aborts the
                // command.
                if (FlexIO.Browse(dlg, _graphicsControl.FindForm()) != DialogResult.OK || !FlexIOBase.FileExists(dlg.FileName))
                {
                    Break();
                    return;
                }

                _filename = dlg.FileName;
                Core.Settings.Settings.Common.Path_ImageImport = FlexIOBase.GetParentPath(_filename);
            }

            // An exception here is swallowed and leaves _occurrences unassigned; the check below
            // then calls Break if the list is null or empty.
            try
            {
                _occurrences = new System.Collections.Generic.List<BaseOccurrence>(
                    new[]
                    {
                        new OccImage(_organizer)
                        {
                            Name = IOTools.GetFile(_filename),
                            Type = OCC_TYPE.wIMAGE,
                            Independent = true,
                        }
                    });
            }
            catch
            {
            }

            if (_occurrences == null || _occurrences.Count == 0)
            {
                Break();
            }
            else
            {
                Stage = 2;
                Operator.Attach();
            }
        }

        /// <summary>
        /// Graphics are detached before the occurrence leaves the organizer; Redo reverses this,
        /// adding the occurrence first and then attaching.
        /// </summary>
        public override void Undo()
        {
            ImageOcc.DetachGraphics();
            _organizer.RemoveOccurrence(ImageOcc);
            base.Undo();
        }

        public override void Redo()
        {
            _organizer.AddOccurrence(ImageOcc);
            ImageOcc.AttachGraphics(null);
            base.Redo();
        }

        public override void Dispose()
        {
            // After Undo the occurrence is no longer in the organizer, so it is disposed only in
            // that case.
            if (_unDone && Occurrence != null)
            {
                Occurrence.Dispose();
            }

            base.Dispose();
        }

        /// <summary>
        /// Disposes any occurrence built so far, re-renders the view, and clears the description
        /// after the base break.
        /// </summary>
        public override void Break()
        {
            if (ImageOcc != null)
            {
                ImageOcc.Dispose();
            }

            RenderControl();
            base.Break();
            this.ClearDescription();
        }

        protected override void OperatorStageFinished(object sender, OpStageEventArgs e)
        {
            // Stage ID 0 is the operator's first stage, in which the occurrence is added and given
            // its texture; any other stage ID finishes the command.
            if (e.StageID == 0)
            {
                _organizer.AddOccurrence(ImageOcc, true);
                ImageOcc.LoadGraphics();

                var bg = ImageOcc.ToTypedRenderable();

                var lc = ((GraphicsControl_New)_graphicsControl).LoadingContext;

                // load image
                var bc = lc.ImageCache.CreateFromFile(_filename);
                var te = lc.TextureCache.CreateTexture(bc, TextureMagFilter.LINEAR, TextureWrap.REPEAT, TextureMapping.DiffuseMapping, TextureMinFilter.LINEAR_MIPMAP_LINEAR);
                // The style name joins the occurrence name with the file's last write time, e.g.
                // "logo.png" followed by 132000000000000000, so an edited file yields a different
                // name.
                bg.Style = new Style(ImageOcc.Name + IOTools.GetLastModifiedDate(_filename).ToFileTimeUtc())
                {
                    Diffuse = FlexColor.White,
                    DiffuseTexture = te,
                    EdgeColor = FlexColor.DarkBlue,
                };

                ImageOcc.AttachGraphics(null);
                ImageOcc.KeepAspectRatio = true;
                ((OpD3DPlaceFlatGraphics)Operator).Image = ImageOcc;
                ImageOcc.FinalizeLoadGraphic();

                Stage = 3;
            }
            else
            {
                Finish();
                this.ClearDescription();
            }
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            // Stage 2, for example, gives the key "csdImage2".
            return "csdImage" + stage;
        }
    }

    /// <summary>
    /// Command to import an image and place it in the given spot
    /// </summary>
    [CommandRecord("placeImageD3D")]
    public class CmdD3DImportImageR : CmdD3DImportImageBaseR
    {
        #region private fields
        /// <summary>
        /// 
        /// </summary>
        private Point3 _origin;
        #endregion

        #region public constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DImportImageR"/> class.
        /// </summary>
        public CmdD3DImportImageR() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DImportImageR"/> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        public CmdD3DImportImageR(FlexBaseOrganizer organizer) : base(organizer) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DImportImageR"/> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        /// <param name="path">The path.</param>
        public CmdD3DImportImageR(FlexBaseOrganizer organizer, string path) : base(organizer, path) { }
        #endregion

        #region protected methods
        /// <summary>
        /// Creates the data requests.
        /// </summary>
        /// <returns>all requests needed</returns>
        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // Adds a second-point request after the inherited file and first-point requests. The
            // first callback runs HandleSecondPoint and then Finish; the second runs only
            // HandleSecondPoint, so only the first one ends the command.
            return base.CreateDataRequests().Append(new DataRequest[]
            {
                new Point3Request(this, "ExchangeFile",
                p =>
                {
                    HandleSecondPoint(p);
                    Finish();
                },
                HandleSecondPoint)
                {
                    // Follows the inherited keys csdImage1 for the file and csdImage2 for the
                    // first point.
                    DescriptionLRSKey = "csdImage3",
                    HandleCamera = false
                }
            });
        }

        /// <summary>
        /// Handles the first point.
        /// </summary>
        /// <param name="pos">The POS.</param>
        protected override void HandleFirstPoint(Point3 pos)
        {
            base.HandleFirstPoint(pos);

            // The corner stays fixed in _origin, and every later second point measures the
            // diagonal from it.
            _origin = pos;

            // Compute everything
            var mousePt = View.WindowToWorld(new Point3(1.0f / 8.0f, 1.0f / 8, 0)) - View.WindowToWorld(Point3.Zero);

            // The default second point is the world difference between window points (1/8, 1/8, 0)
            // and the window origin, added to pos, so the image has a visible size before the user
            // picks a second point.
            HandleSecondPoint(pos + mousePt);
        }

        /// <summary>
        /// ComputeDiagonalPoint keeps the aspect ratio: with a ratio of 2 and p at 4 along the
        /// frame's X and 1 along Y, 2·1 &lt; 4, so X wins and the corner becomes 4 along X and 2
        /// along Y.
        /// </summary>
        private void HandleSecondPoint(Point3 p)
        {
            var mousePt = ComputeDiagonalPoint(_rnd, _mTrans, _origin, p);

            _rnd.UpdateShapeFromDiagonal(_origin, mousePt, _mTrans);

            RenderControl();
        }
        #endregion

        #region protected overriden methods
        /// <summary>
        /// Creates a new BRC, that shares immutable data, but not modifiable data.
        /// </summary>
        /// <returns></returns>
        protected override BaseRecordableCommand CreateClone()
        {
            // Only the organizer is passed here; the inherited FillClone copies the file path into
            // the clone.
            return new CmdD3DImportImageR(_org);
        }
        #endregion
    }
}
