/*
 * Maps each concrete geometry class to the handler object that renders it, and exposes one shared
 * geometry handler and two shared node handlers as public fields. The private constructor fills
 * the map once. GetGeometryHandler then looks up a handler by the exact runtime type of the
 * geometry it is given. Many pairs of types, such as fixed and zoomable variants or plain and
 * interpolated variants, point to the same handler instance, so any state a handler holds is
 * shared across those types.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Graphics.Hoops
{
    using HGS_GH = QUADATO.Harness.Hoops.GeometryHandlerImpl;
    using HGS_NH = QUADATO.Harness.Hoops.NodeHandlerImpl;

    internal class GeometryHandlerFactory : Singleton<GeometryHandlerFactory>
    {
        /// <summary>
        /// Keyed by exact runtime type: a geometry type is found only if it was registered itself,
        /// not through a base class.
        /// </summary>
        private Dictionary<Type, IGeometryHandler> _handlers;

        /// <summary>
        /// These three fields are created once with the factory, so every caller that reads them
        /// uses the same handler instances.
        /// </summary>
        public readonly HGS_GH GeometryHandlerImpl = new HGS_GH();
        public readonly NodeHandler NodeHandler = new NodeHandler();
        public readonly HGS_NH NodeHandlerImpl = new HGS_NH();

        private GeometryHandlerFactory()
        {
            _handlers = new Dictionary<Type, IGeometryHandler>();

            #region Register  geometry-handler of volumetricGeometries

            _handlers[typeof(MarkerGeometry)] = new MarkerHandler();
            _handlers[typeof(SphereGeometry)] = new SphereHandler();
            // Hemisphere geometries are drawn by the pin handler.
            _handlers[typeof(HemisphereGeometry)] = new PinHandler();
            _handlers[typeof(ImportedGeometryReference)] = new ImportedGeometryReferenceHandler();

            // The chained assignment stores one handler object under both keys rather than
            // creating two handlers.
            _handlers[typeof(PolycylinderGeometry)] = _handlers[typeof(PolycylinderGeometryInterpolated)] = new PolycylinderHandler();
            _handlers[typeof(FlatPathGeometry)] = _handlers[typeof(FlatPathGeometryInterpolated)] = new FlatPathHandler();

            _handlers[typeof(PlaneGeometry)] = new PlaneHandler();
            _handlers[typeof(PlaneEdgeGeometry)] = new PlaneEdgeHandler();

            _handlers[typeof(PlanePointGeometry)] = new ShellPlaneHandler();
            _handlers[typeof(BoxGeometry)] = new BoxHandler();
            _handlers[typeof(BoxCenteredGeometry)] = new BoxCenteredHandler();
            _handlers[typeof(ConeGeometry)] = new ConeHandler();
            _handlers[typeof(CylinderGeometry)] = new CylinderHandler();
            _handlers[typeof(TubeGeometry)] = new TubeHandler();
            _handlers[typeof(TorusGeometry)] = new TorusHandler();
            _handlers[typeof(TorusGeometryMaxQuality)] = new TorusMQHandler();
            _handlers[typeof(ProtrusionGeometry)] = new ProtrusionHandler();
            _handlers[typeof(RevProtrusionGeometry)] = new RevProtrusionHandler();
            _handlers[typeof(PrismGeometry)] = new PrismHandler();
            _handlers[typeof(BarrelGeometry)] = new BarrelHandler();
            _handlers[typeof(FlatPinGeometry)] = new FlatPinHandler();
            _handlers[typeof(CircularWedgeGeometry)] = new CircularWedgeHandler();
            // This name is qualified because both the Flat and Volumetric handler namespaces are
            // imported and each has an ArcHandler.
            _handlers[typeof(Arc3DGeometry)] = new GeometryHandlers.Volumetric.ArcHandler();
            _handlers[typeof(RadialGridGeometry)] = new RadialGridHandler();
            _handlers[typeof(RectangularGridGeometry)] = new RectangularGridHandler();
            _handlers[typeof(MeasureLinearGeometry)] = new MeasureLinearHandler();
            // DummyGeometry gets no handler of its own and is routed to the annotation handler.
            _handlers[typeof(DummyGeometry)] = _handlers[typeof(AnnotationGeometry)] = new AnnotationHandler();
            _handlers[typeof(TriangleStripGeometry)] = new TriangleStripHandler();
            _handlers[typeof(BREPGeometryReference)] = new BREPHandler();

            #endregion

            #region Register geometry-handler of flatGeometries

            // Both the fixed and zoomable flat arcs use the Flat ArcHandler, which is separate
            // from the volumetric one registered above.
            _handlers[typeof(ArcFlatGeometryFixed)] = _handlers[typeof(ArcFlatGeometryZoomable)] = new GeometryHandlers.Flat.ArcHandler();
            _handlers[typeof(CircleFlatGeometryFixed)] = _handlers[typeof(CircleFlatGeometryZoomable)] = new CircleHandler();
            // Three types share one line handler here, including the 3D line type registered among
            // the flat geometries.
            _handlers[typeof(Line3DGeometry)] = _handlers[typeof(LineFlatGeometryZoomable)] = _handlers[typeof(LineFlatGeomeryFixed)] = new LineFlatGeometryHandler();
            _handlers[typeof(DimensionLinearZoomable)] = _handlers[typeof(DimensionLinearFixed)] = new DimensionLinearHandler();
            _handlers[typeof(PolylineFlatGeometryFixed)] = _handlers[typeof(PolylineFlatGeometryZoomable)] = new PolyLineGeometryHandler();
            _handlers[typeof(LWPolyLineFlatGeometryFixed)] = _handlers[typeof(LWPolyLineFlatGeometryZoomable)] = new LWPolyLineFlatGeometryHandler();
            _handlers[typeof(EllipseFlatGeometryFixed)] = _handlers[typeof(EllipseFlatGeometryZoomable)] = new EllipseHandler();
            _handlers[typeof(TextGeometryZoomable)] = _handlers[typeof(TextGeometryFixed)] = new TextGeometryHandler();
            _handlers[typeof(WindowAnnotationGeometry)] = new WindowAnnotationGeometryHandler();

            _handlers[typeof(PolygonGeometryZoomable)] = _handlers[typeof(PolygonGeometryFixed)] = new PolygonHandler();
            _handlers[typeof(NurbsCurveGeometryZoomable)] = _handlers[typeof(NurbsCurveGeometryFixed)] = new NurbsCurveHandler();

            _handlers[typeof(MarkerFlatGeometryFixed)] = _handlers[typeof(MarkerFlatGeometryZoomable)] = new MarkerFlatGeometryHandler();

            #endregion
        }

        /// <summary>
        /// Returns null when the geometry's exact type is not registered, for example a subclass of
        /// a registered type. A null argument fails at GetType.
        /// </summary>
        public IGeometryHandler GetGeometryHandler(Geometry g)
        {
            Type geometryType = g.GetType();
            IGeometryHandler handler = null;
            // On a miss, TryGetValue sets handler to null, so a lookup never throws for an unknown
            // type.
            _handlers.TryGetValue(geometryType, out handler);
            return handler;
        }
    }
}
