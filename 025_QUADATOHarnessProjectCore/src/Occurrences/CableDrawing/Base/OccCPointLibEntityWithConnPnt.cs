/*
 * Serves as the abstract base for cable-drawing control points that can show a library drawing, a
 * symbol, or both as children of one R2DCLinePointSymbolRoot. CreateRenderable builds that root
 * and adds each child whose flag is set. The ShowDrawing and ShowSymbol setters add or remove the
 * matching child, switch the other flag on when one is turned off, then rebuild attached graphics.
 * Connecting points are serialized and looked up by view id, which drives the symbol's
 * basic-position transform. Hook-up positions, dimension points and which colour and line
 * properties are shown all depend on the current pair of flags.
 */
using QUADATO.Harness.Graphics.Renderables.CableDrawing.ControlPathPoints;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base
{
    [SerializedClass("occccontrolpointlibentity")]
    [Serializable]
    public abstract class OccCPointLibEntityWithConnPnt : OccCPointLibEntity, IOccConnectionPoints
    {
        /// <summary>
        /// Connecting points stored under "pts2"; while this is null, GetConnectingPointInfo
        /// returns null, so the symbol is not moved to its basic position.
        /// </summary>
        [Serialized("pts2")]
        protected ConnectingPointInfoInfoList _connectingPoints;

        /// <summary>
        /// Defaults to true in Initialize; the ShowSymbol setter switches it back on when the
        /// symbol is hidden while this is off.
        /// </summary>
        [Serialized("showdrwng")]
        protected bool _showDrawing;//!< flag for showing drawing

        /// <summary>
        /// Defaults to false in Initialize; the ShowDrawing setter forces it on whenever the
        /// drawing is hidden.
        /// </summary>
        [Serialized("showsymbol")]
        protected bool _showSymbol;//!< flag for showing symbol

        /// <summary>
        /// rapid prototyping
        /// </summary>
        /// <returns></returns>
        protected abstract BaseTransformRenderable_NI GetDrawingRenderable();

        #region constructors

        public OccCPointLibEntityWithConnPnt() : base()
        {
            // Both constructors run the same setup, so the defaults and the legacy field mapping
            // exist whichever constructor is used.
            Initialize();
        }

        public OccCPointLibEntityWithConnPnt(FlexCableDrawing Organizer) : base(Organizer)
        {
            Initialize();
        }

        private void Initialize()
        {
            _showDrawing = true;
            _showSymbol = false;

            // Registers the old "pts" key; its callback wraps a value read as a plain
            // List<ConnectingPointInfo> into the list type kept under "pts2".
            this.AddRemovedField("pts", typeof(List<ConnectingPointInfo>),
                value =>
                {
                    _connectingPoints =
                        new ConnectingPointInfoInfoList((List<ConnectingPointInfo>) value);
                }
            );
        }


        /// <summary>
        /// adds drawing renderable
        /// </summary>
        /// <param name="rootRnd"></param>
        private void AddDrawingRenderable(R2DCLinePointSymbolRoot rootRnd)
        {
            // A null root, for example when GetRenderable is not an R2DCLinePointSymbolRoot,
            // leaves everything unchanged.
            if (rootRnd == null)
            {
                return;
            }

            // The subclass supplies the drawing; when it returns null, only the layer and
            // visibility steps below run.
            var drawingRndr = GetDrawingRenderable();
            if (drawingRndr != null)
            {
                drawingRndr.Register();
                rootRnd.Add(drawingRndr);
                drawingRndr.TransferSelection = true;
            }

            // A layer is assigned only when the drawing, its layer manager and z-order manager all
            // exist.
            if (CableDrawing != null && CableDrawing.LayerMan != null && CableDrawing.LayerMan.ZOrderMan != null)
            {
                this.AssignLayer(CableDrawing.LayerMan.ZOrderMan);
            }

            // Applies the occurrence's current visibility to the newly added child.
            SetRndrsVisibility(drawingRndr, _visible);
        }

        /// <summary>
        /// removes drawing renderable
        /// </summary>
        private void RemoveDrawingRenderable()
        {
            // Finds the child through the root's DrawingRndr property rather than a stored field,
            // removes it from the root, then disposes it.
            var rootRnd = GetRenderable() as R2DCLinePointSymbolRoot;
            if (rootRnd != null && rootRnd.DrawingRndr != null)
            {
                var drawingRndr = rootRnd.DrawingRndr;
                rootRnd.Remove(drawingRndr);
                drawingRndr.Dispose();
            }
        }

        /// <summary>
        /// adds symbol renderable
        /// </summary>
        /// <param name="rootRnd"></param>
        private void AddSymbolRenderable(R2DCLinePointSymbolRoot rootRnd)
        {
            if (rootRnd == null)
            {
                return;
            }

            // Unlike the drawing path, the symbol is not registered here before it is added.
            var symbolRndr = LoadSymbolRenderable();
            if (symbolRndr != null)
            {
                rootRnd.Add(symbolRndr);
                symbolRndr.TransferSelection = true;
            }

            // After the symbol is added, every R2DSymbolPin and R2DDimensionPoint anywhere under
            // the root is disposed; ToList takes a snapshot before the first disposal.
            rootRnd.ChildrenFlat()
                .Where(r => r.IsTypeof<R2DSymbolPin>())
                .Select(r => r as R2DSymbolPin)
                .ToList().ForEach(r =>
                {
                    r.Dispose();
                });
            rootRnd.ChildrenFlat()
                .Where(r => r.IsTypeof<R2DDimensionPoint>())
                .Select(r => r as R2DDimensionPoint)
                .ToList().ForEach(r =>
                {
                    r.Dispose();
                });

            // Connect points are disposed only inside the symbol's own subtree.
            symbolRndr.ChildrenFlat().Where(child => child is R2DConnectPoint).ForEach(child =>
            {
                child.Dispose();
            });

            if (CableDrawing != null && CableDrawing.LayerMan != null && CableDrawing.LayerMan.ZOrderMan != null)
            {
                this.AssignLayer(CableDrawing.LayerMan.ZOrderMan);
            }

            SetRndrsVisibility(symbolRndr, _visible);
        }

        /// <summary>
        /// removes symbol renderable
        /// </summary>
        private void RemoveSymbolRenderable()
        {
            var rootRnd = GetRenderable() as R2DCLinePointSymbolRoot;
            if (rootRnd != null && rootRnd.SymbolRndr != null)
            {
                var symbolRndr = rootRnd.SymbolRndr;
                rootRnd.Remove(symbolRndr);
                symbolRndr.Dispose();
            }
        }

        #endregion constructors

        /// <summary>
        /// to be transformed to look like the substation in (0,0), rotation 0;
        /// by subcalss
        /// </summary>
        /// <param name="symbolRnd"></param>
        protected virtual void TransformSymbolRndToBasicPosition(R2DCSymbol symbolRnd)
        {
            // Uses the connecting point whose View equals LibPrevId; without a match the symbol
            // keeps its current placement.
            var information = GetConnectingPointInfo(LibPrevId);
            if (information != null)
            {
                // Translating by the negated position moves that connecting point to the origin,
                // e.g. position (10,5) becomes a shift of (-10,-5).
                symbolRnd.TranslateBy(information.Position * -1);

                // Rotation happens about the origin after the translation, so the connecting point
                // stays at (0,0) while the symbol turns.
                var degree = GetSymbolRndRotationToBasicPosition(information);
                var eulers = new Vector3(0, 0, degree);
                symbolRnd.RotateBy(eulers, new Point3(0, 0, 0));
            }
        }

        /// <summary>
        /// to be transformed to look like the substation in (0,0), rotation 0;
        /// by subcalss
        /// </summary>
        /// <param name="cnInfo"></param>
        protected virtual float GetSymbolRndRotationToBasicPosition(ConnectingPointInfo cnInfo)
        {
            // Negates the stored rotation, e.g. a rotation of 90 gives -90 about the Z axis.
            const float fACTOR_COUNTER_CLOCKWISE = -1.0f;
            return fACTOR_COUNTER_CLOCKWISE*cnInfo.Rotation;
        }

        #region IOccurrence

        [ApiProperty(ApiName = "ShowDrawing", PropertyType = "BooleanProperty",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/ShowDrawing/*",
            DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnShowDrawing", Category = "pgcAppearance")]
        [ForceLoad]
        public virtual bool ShowDrawing
        {
            get { return _showDrawing; }
            set
            {
                // An unchanged value returns early, so there is no graphics rebuild and the
                // document is not marked dirty.
                if (_showDrawing == value) return;

                if (!_showDrawing && value)
                {
                    AddDrawingRenderable(GetRenderable() as R2DCLinePointSymbolRoot);
                }

                // Hiding the drawing while the symbol is hidden turns the symbol on and adds it,
                // so at least one child stays shown.
                if (_showDrawing && !value)
                {
                    RemoveDrawingRenderable();
                    if (!_showSymbol)
                    {
                        _showSymbol = true;
                        AddSymbolRenderable(GetRenderable() as R2DCLinePointSymbolRoot);
                    }
                }

                // Dirty processing and selection-change events are suppressed while graphics are
                // detached and reattached, then dirty processing is restored.
                if (_graphicsAttached)
                {
                    RenderableConfig.Process_Dirty = false;
                    using (_organizer.SelectSet.RaiseSelChangedUsing(false, false))
                    {
                        DetachGraphics();
                        AttachGraphics(null);
                    }
                    RenderableConfig.Process_Dirty = true;
                }
                // The flag is stored only after the renderables are rebuilt.
                _showDrawing = value;
                if (value == false)
                {
                    _showSymbol = true;
                }
                // Decorations, selection and document state are refreshed after every real change.
                this.UpdateDecorations();
                _organizer.SelectSet.Refresh();
                SetDocumentDirty();
            }
        }

        [ApiProperty(ApiName = "ShowSymbol", PropertyType = "BooleanProperty",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/ShowSymbol/*",
            DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnShowSymbol", Category = "pgcAppearance")]
        [ForceLoad]
        public virtual bool ShowSymbol
        {
            get { return _showSymbol; }
            set
            {
                // Same early return as ShowDrawing: an unchanged value does nothing.
                if (_showSymbol == value) return;

                if (!_showSymbol && value)
                {
                    AddSymbolRenderable(GetRenderable() as R2DCLinePointSymbolRoot);
                }

                // Hiding the symbol while the drawing is hidden turns the drawing back on and adds
                // it.
                if (_showSymbol && !value)
                {
                    RemoveSymbolRenderable();
                    if (!_showDrawing)
                    {
                        _showDrawing = true;
                        AddDrawingRenderable(GetRenderable() as R2DCLinePointSymbolRoot);
                    }
                }

                // Same guarded detach/reattach as in ShowDrawing.
                if (_graphicsAttached)
                {
                    RenderableConfig.Process_Dirty = false;
                    using (_organizer.SelectSet.RaiseSelChangedUsing(false, false))
                    {
                        DetachGraphics();
                        AttachGraphics(null);
                    }
                    RenderableConfig.Process_Dirty = true;
                }
                _showSymbol = value;
                this.UpdateDecorations();
                _organizer.SelectSet.Refresh();
                SetDocumentDirty();
            }
        }

        public virtual IEnumerable<OccBaseNailboard> Symbols
        {
            // Delegates the lookup of related nailboard symbols to CableDrawingUtilities.
            get { return CableDrawingUtilities.CpointLibEntGetSymbol(this); }
        }

        public override bool IsBundleDimEnd
        {
            // This base reports false; subclasses may override it.
            get { return false; }
        }

        public override Dictionary<DimensionPointType, Point3> DimensionPoints
        {
            get
            {
                // Center comes from the translation; Left and Right are added only when the root
                // renderable exists.
                var dimensionPnts = new Dictionary<DimensionPointType, Point3>();
                dimensionPnts.Add(DimensionPointType.Center, (Point3)this.Translation);

                var rndr = GetRenderable() as R2DCLinePointSymbolRoot;
                if (rndr != null)
                {
                    // Left and Right take the bounding box's x extremes at the center's y, e.g.
                    // box min (2,1), max (8,4), center y 3 gives Left (2,3) and Right (8,3).
                    Point2 pnt = rndr.BoundingBox.min.ToPoint2();
                    pnt.y = dimensionPnts[DimensionPointType.Center].y;
                    dimensionPnts.Add(DimensionPointType.Left, (Point3)pnt);

                    pnt = rndr.BoundingBox.max.ToPoint2();
                    pnt.y = dimensionPnts[DimensionPointType.Center].y;
                    dimensionPnts.Add(DimensionPointType.Right, (Point3)pnt);
                }

                return dimensionPnts;
            }
        }

        #endregion IOccurrence

        #region ISelectable

        /// <summary>
        /// gets and sets connecting points
        /// </summary>
        public ConnectingPointInfoInfoList ConnectingPoints
        {
            get { return _connectingPoints; }
            set { _connectingPoints = value; }
        }

        #endregion ISelectable


        /// <summary>
        /// sets the size for logic renderables ... if exists
        /// </summary>
        protected virtual void SetSizeToRenderable()
        {
        }

        protected virtual Point3 GetDrawingHookUpPosition()
        {
            // Places the point half a bounding-sphere radius from Center at 45 degrees, e.g.
            // radius 10 gives an offset of about (3.54, 3.54, 0).
            Sphere bs = GetRenderable().BoundingSphere;
            return Center + new Point3((float)Math.Cos(Math.PI / 4.0) * bs.radius / 2.0f, (float)Math.Sin(Math.PI / 4.0) * bs.radius / 2.0f, 0);
        }

        public override bool ShowProperty(string name)
        {
            // The condition is true exactly when the drawing is shown; then the editable Color,
            // LinePattern and LineW_VH are listed and their _RO copies hidden.
            if ( _showDrawing || (_showSymbol && _showDrawing))
            {
                if (name == "Color_RO" || name == "LinePattern_RO" || name == "LineW_VH_RO")
                {
                    return false;
                }
                else if (name == "Color" || name == "LinePattern" || name == "LineW_VH")
                {
                    return true;
                }
            }

            // Reached with the symbol alone shown, or for other names; the read-only copies are
            // then listed instead of the editable ones.
            if (_showSymbol)
            {
                if (name == "Color_RO" || name == "LinePattern_RO" || name == "LineW_VH_RO")
                {
                    return true;
                }
                else if (name == "Color" || name == "LinePattern" || name == "LineW_VH")
                {
                    return false;
                }
            }

            // Any other property name, or the case with neither flag set, is decided by the base
            // class.
            return base.ShowProperty(name);
        }

        /// <summary>
        /// creating graphic renderables
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="zorderMan"></param>
        /// <returns>rendeable root</returns>
        public override IRenderable CreateRenderable(IRenderable parent, ZOrderManager zorderMan)
        {
            // Marks the graphics as loaded before the root is built.
            GraphicLoaded = true;

            var rootRnd = new R2DCLinePointSymbolRoot(FlexColor.Black);
            rootRnd.Register();

            // The root is added first, so the children below are attached to it before
            // AttachGraphics and the transform sync run.
            AddRenderable(rootRnd);

            if (_showDrawing)
            {
                AddDrawingRenderable(rootRnd);
            }

            if (_showSymbol)
            {
                AddSymbolRenderable(rootRnd);
            }

            AttachGraphics(parent);
            SyncTransformationToRnd();
            SetSizeToRenderable();

            return rootRnd;
        }

        public override Point3 GetHookUpDefaultPosition()
        {
            var rootRnd = GetRenderable() as R2DCLinePointSymbolRoot;
            if (rootRnd != null)
            {
                // Only when the drawing is shown without the symbol does the drawing hook-up point
                // apply; otherwise the symbol's key points are used.
                if (!ShowSymbol && ShowDrawing)
                {
                    return GetDrawingHookUpPosition();
                }

                // Upper-right point of the symbol's hook-up key points, offset by the root's
                // center.
                return rootRnd.Center + Math3D.GetUpperRightPoint(rootRnd.SymbolRndr.HookUpKeyPoints);
            }

            // Without a root renderable, the base class default position is used.
            return base.GetHookUpDefaultPosition();
        }

        public override ConnectingPointInfo GetConnectingPointInfo(string prevId)
        {
            if (_connectingPoints == null)
            {
                return null;
            }

            // Returns the first entry whose View matches; later entries with the same view are
            // never reached.
            foreach (ConnectingPointInfo info in _connectingPoints)
            {
                if (info.View == prevId)
                {
                    return info;
                }
            }
            return null;
        }



    }
}
