using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    /// <summary>
    /// Import flat base
    /// </summary>
    public abstract class CmdD3DImportFlatBaseR : CmdD3DImportBaseR
    {
        #region protected fields
        /// <summary>
        /// 
        /// </summary>
        protected Vector3 _clipNormal;

        /// <summary>
        /// 
        /// </summary>
        protected Vector3 _clipXaxis;
        
        /// <summary>
        /// 
        /// </summary>
        protected Matrix4 _mTrans;

        /// <summary>
        /// 
        /// </summary>
        protected Point3 _lastposPx;

        /// <summary>
        /// 
        /// </summary>
        protected Point3 _firstPoint = Point3.Invalid;

        /// <summary>
        /// 
        /// </summary>
        protected IFlatGeometryIn3D _rnd;
        #endregion

        #region protected abstract properties
        /// <summary>
        /// Gets the CSD occ.
        /// </summary>
        /// <value>
        /// The CSD occ.
        /// </value>
        protected abstract string CsdOcc { get; }
        #endregion

        #region protected abstract methods
        /// <summary>
        /// Handles the first point.
        /// </summary>
        /// <param name="pos">The POS.</param>
        protected abstract void HandleFirstPoint(Point3 pos);
        #endregion

        #region public properties
        /// <summary>
        /// Gets or sets the first point.
        /// </summary>
        public Point3 FirstPoint { get { return _firstPoint; } set { _firstPoint = value; } }
        #endregion

        #region protected constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DImportFlatBaseR"/> class.
        /// </summary>
        protected CmdD3DImportFlatBaseR()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DImportFlatBaseR"/> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        protected CmdD3DImportFlatBaseR(FlexBaseOrganizer organizer) : base(organizer)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DImportFlatBaseR"/> class.
        /// </summary>
        /// <param name="organizer">The BRC.</param>
        /// <param name="path">The path.</param>
        protected CmdD3DImportFlatBaseR(FlexBaseOrganizer organizer, string path) : base(organizer, path)
        {
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Creates the parallel requests.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<DataRequest> CreateParallelRequests()
        {
            // The camera request runs next to the point requests and rebuilds the placement frame
            // on every camera change, so the flat item always faces the viewer.
            return base.CreateParallelRequests().Append(new CameraRequest(this,
                            _ => { },
                            cb =>
                            {
                                // The normal points from the target towards the eye, so the
                                // picture's front faces the camera.
                                _clipNormal = new Vector3(cb.Target, cb.Position).ToNormalized();
                                // Up crossed with the normal gives the screen's horizontal axis;
                                // normalizing keeps the rotation free of scale when up is not
                                // exactly perpendicular to the view.
                                _clipXaxis = cb.Up.CrossProduct(_clipNormal).ToNormalized();
                                // create coordinate system for placing the logo
                                _mTrans = Matrix4.FromRotation(Vector3.UnitZ, Vector3.UnitX, _clipNormal, _clipXaxis);

                                OnCameraChanged();
                            }));
        }

        /// <summary>
        /// Creates the data requests.
        /// </summary>
        /// <returns>all requests needed</returns>
        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // The first-point request follows the file request, so a click is only asked for after
            // a file is chosen and the occurrence exists.
            return base.CreateDataRequests().Concat(new DataRequest[]
            {
                new Point3Request(this, "ExchangeFile", HandleFirstClick, HandleFirstPoint)
                {
                    // HandleCamera is off because the camera is handled by the parallel camera
                    // request.
                    DescriptionLRSKey = CsdOcc,
                    HandleCamera = false,
                    DefaultValue = _firstPoint
                }
            });
        }

        /// <summary>
        /// Called when [camera changed].
        /// </summary>
        protected virtual void OnCameraChanged()
        {
            // nothing extra happens when the camera changes for the general case
        }

        /// <summary>
        /// Handles the first click.
        /// </summary>
        /// <param name="pos">The POS.</param>
        protected virtual void HandleFirstClick(Point3 pos)
        {
            // By default a click and a mouse move are treated the same; subclasses override this
            // to tell them apart.
            HandleFirstPoint(pos);
        }

        /// <summary>
        /// Setups the occurrences.
        /// </summary>
        protected override void SetupOccurrences()
        {
            // The occurrence is added to the organizer without further setup; derived commands
            // create it in CreateOccurrences.
            _org.AddOccurrence(CreatedOccurrence);
        }

        /// <summary>
        /// Computes a point that is located on the diagonal of the frame. The diagonal direction
        /// is parallel to a line starting at origin going through mousePoint.
        /// </summary>
        /// <param name="flatRnd">The flat RND.</param>
        /// <param name="mRot">The m rot.</param>
        /// <param name="origin">the corner</param>
        /// <param name="mousePoint">the mouse point.</param>
        /// <param name="allowFlipping">if set to <c>true</c> [allow flipping].</param>
        /// <param name="useNegativeY">if set to <c>true</c> [use negative y].</param>
        /// <returns>the second corner</returns>
        protected Point3 ComputeDiagonalPoint(IFlatGeometryIn3D flatRnd, Matrix4 mRot, Point3 origin, Point3 mousePoint, bool allowFlipping = true, bool useNegativeY = true)
        {
            // The frame's x and y axes in world space; y points down by default, so dragging
            // down-right grows the picture like screen coordinates.
            var normX = mRot * Vector3.UnitX;
            var normY = mRot * (useNegativeY ? Vector3.NegativeUnitY : Vector3.UnitY);

            // The offset from the corner to the mouse is split into parts along the frame's x and
            // y axes.
            var dist = new Vector3(origin, mousePoint);
            var alphaX = dist.DotProduct(normX);
            var alphaY = dist.DotProduct(normY);

            var signX = Math.Sign(alphaX);
            var signY = Math.Sign(alphaY);
            // Signs are -1, 0 or 1, so this only catches an offset exactly on one axis, where no
            // rectangle can be formed and the corner itself is returned.
            if (RealExtension.IsCloseToZero(signX, 1E-05f)
            || RealExtension.IsCloseToZero(signY, 1E-05f))
            {
                return origin;
            }

            // The side that is longer relative to the aspect ratio decides the size. With ratio 2,
            // alphaX 4 and alphaY 1, 2*1 < 4, so width is 4 and height 4/2 = 2.
            if (flatRnd.Width2HeightRatio * alphaY * signY < alphaX * signX)
            {
                // signX*signX is 1 and keeps the width along the mouse's x side; signX*signY turns
                // the height to the mouse's y side whatever the sign of alphaX.
                mousePoint = origin + normX * signX * signX * alphaX + normY * signX * signY * alphaX / flatRnd.Width2HeightRatio;
            }
            else
            {
                // Height-driven case: height is |alphaY| and width is height times the ratio, each
                // on the mouse's side.
                mousePoint = origin + normY * signY * signY * alphaY + normX * signX * signY * alphaY * flatRnd.Width2HeightRatio;
            }

            if (!allowFlipping)
            {
                // With flipping off, a drag into any quadrant other than positive x and y falls
                // back to the item's current width and height in the default direction.
                if (signX <= 0 || signY <= 0)
                {
                    mousePoint = origin + normX * flatRnd.Width + normY * flatRnd.Height;
                }
            }

            return mousePoint;
        }

        /// <summary>
        /// Sets the transformation.
        /// </summary>
        /// <param name="mousePt">The mouse pt.</param>
        /// <param name="flatRnd">The flat RND.</param>
        protected void SetTransformation(Point3 mousePt, IFlatGeometryIn3D flatRnd)
        {
            // The pixel position is kept even when there is nothing to move, so a later camera
            // change can put the corner back under the same screen spot.
            _lastposPx = View.WorldToPixel(mousePt);

            if (flatRnd == null)
            {
                return;
            }

            // Only a parent that accepts a transform can be moved; otherwise the item stays where
            // it is.
            var transf = flatRnd.Parent as ITransformRenderable;

            if (transf == null)
            {
                return;
            }

            // Rotation comes from the camera frame built in the camera request; translation puts
            // the corner on the mouse point.
            transf.Rotation = _mTrans.Rotation;
            transf.Translation = mousePt.ToVector3();
        }
        #endregion
    }
}
