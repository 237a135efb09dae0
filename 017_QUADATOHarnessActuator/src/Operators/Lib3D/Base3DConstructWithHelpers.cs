/*
 * Base class for 3D construction operators that first let the user pick a helper element (key
 * point, face, plane or edge) and then turn mouse positions into world points relative to it. The
 * constructor pushes one level of highlight and select settings, and Initialize replaces that
 * level with filters for the chosen helper type; Dispose pops it again. Picking a plane or face
 * stores _clipPlane with its normal facing the camera, turns the camera to look straight at it and
 * raises EnableLock, after which ComputePoint projects the mouse onto that plane. The camera is
 * saved at construction for RestoreCamera, and _ManipulateCamera gates every camera change. The
 * construction lists mirror the view's construction collections so that temporary lines, markers,
 * geometry and volumes can be removed and disposed together.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;


namespace QUADATO.Harness.Actuator.Operators.Lib3D
{
    /// <summary>
    /// Basisklasse für alle Konstruktionsoperatoren, die Hilfselemente benötigen => Fläche, Ebene, Kante, KP
    /// </summary>
    public class Base3DConstructWithHelpers : Base3DOper
    {
        /// <summary>
        /// Chooses which highlighting On_MouseMove does and which branch ComputePoint takes;
        /// GridPlane, Axis and Edge have no case of their own in ComputePoint and fall into its
        /// default case.
        /// </summary>
        public enum HelperTypes
        {
            Nothing,
            Plane,
            KeyPoint,
            Face,
            GridPlane,
            Edge,
            Axis
        }

        protected R3DKeyPoint _selectedKeyPoint;
        /// <summary>
        /// Set by SelectKeyPoint and HighLightKeyPoint; both ComputePoint overloads read it only
        /// while _helperSelected is true.
        /// </summary>
        protected Point3 _SelectedPoint = Point3.Invalid;
        /// <summary>
        /// SelectEdge resets both entries to Point3.Invalid and then may replace the whole array
        /// with the highlighted edge.
        /// </summary>
        protected Point3[] _SelectedEdge = new Point3[2];
        /// <summary>
        /// Only used by ComputePoint once _bPlaneSelected is true, so the XY default has no effect
        /// before a plane is chosen.
        /// </summary>
        protected Plane _clipPlane = Plane.PlaneXY;

        protected IRenderable _parentNode;
        protected IRenderable _keyPointParent;
        protected IRenderable _planes;

        /// <summary>
        /// Written by StoreCamera and read by RestoreCamera; SetUpCamera also uses the saved
        /// target-to-position vector to decide which side of a plane the camera goes on.
        /// </summary>
        protected Vector3 _oldCameraUp;
        protected Point3 _oldCameraPos;
        protected Point3 _oldCameraTarget;

        /// <summary>
        /// When false, StoreCamera, RestoreCamera, both SetConstructionCamera overloads and the
        /// three-argument SetUpCamera return without touching the camera.
        /// </summary>
        protected bool _ManipulateCamera = true;

        /// <summary>
        /// True once a clip plane is in use; it makes ComputePoint project onto _clipPlane and
        /// stops the Face highlighting in On_MouseMove.
        /// </summary>
        protected bool _bPlaneSelected = false;
        /// <summary>
        /// Set by the selectors; Initialize sets it to true only for HelperTypes.Nothing, so an
        /// operator without a helper needs no pick.
        /// </summary>
        protected bool _helperSelected;
        /// <summary>
        /// Passed as the second argument of HighLightByMouse in On_MouseMove.
        /// </summary>
        protected bool _rawSelect;

        /// <summary>
        /// Set by the CreatedObject property or RaiseObjectCreated; FilterInstanceList hands it to
        /// Initialize as the only instance filter.
        /// </summary>
        private IRenderable _CreatedObject;



        private HelperTypes _helperType;
        /// <summary>
        /// Art des Hilfselementes
        /// </summary>
        public HelperTypes HelperType
        {
            get { return _helperType; }
            // Every assignment, even of the current value, runs Initialize again, which replaces
            // the highlight and select settings and resets _helperSelected.
            set
            {
                _helperType = value;
                Initialize(value);
            }
        }
        /// <summary>
        /// The constructor pushes one settings level on each set so that Initialize, which pops
        /// before pushing, always replaces that same level instead of stacking; Dispose pops it.
        /// Initialize runs while _CreatedObject is still null, so no instance is filtered yet, and
        /// StoreCamera follows it to capture the camera before any construction camera move.
        /// </summary>
        public Base3DConstructWithHelpers(IGraphicsControl view, IRenderable parentNode, HelperTypes helperType)
            : base(view, true)
        {
            kpts = new KeyPointator(view);
            _parentNode = parentNode;
            _View.HighLightSet.PushSettings();
            _View.SelectSet.PushSettings();
            Initialize(helperType);
            StoreCamera();

            _constrLines = new List<R3DLine>();
            _constrMarkers = new List<R3DKeyPoint>();
            _constrGeom = new List<IRenderable>();
            _constrVolumetric = new List<IRenderable>();
        }
        #region Camera Handling
        protected void StoreCamera()
        {
            if (!_ManipulateCamera) return;
            Camera c = _View.Camera;
            _oldCameraPos = new Point3(c.Position);
            _oldCameraTarget = new Point3(c.Target);
            _oldCameraUp = new Vector3(c.Up);
        }

        protected void RestoreCamera()
        {
            if (!_ManipulateCamera) return;
            // The select set is cleared even when the camera itself is not restored.
            _View.SelectSet.Clear();
            // The camera is put back only when the saved position is not the origin; a saved
            // position of (0,0,5) is restored, one of (0,0,0) is skipped.
            if (_oldCameraPos.X != 0 || _oldCameraPos.Y != 0 || _oldCameraPos.Z != 0)
            {
                Camera c = _View.Camera;
                c.Position = _oldCameraPos;
                c.Target = _oldCameraTarget;
                c.Up = _oldCameraUp;

                c.Update();
            }
        }

        protected void SetConstructionCamera()
        {
            if (!_ManipulateCamera) return;

            // The rotation axis runs from the world point under window position (0,0) to the one
            // under (-1,1), a diagonal of the window mapped into world space.
            SetConstructionCamera(
                new Vector3(
                    WindowToWorld(Point3.Zero),
                    WindowToWorld(new Point3(-1, 1, 0))));
        }

        protected void SetConstructionCamera(Vector3 axis)
        {
            if (!_ManipulateCamera) return;
            // Rotates the camera position about the target by a quarter of pi (45 degrees) around
            // the given axis and turns the up vector with it, so the distance to the target does
            // not change.
            Matrix4 m = Matrix4.FromRotation((float)(System.Math.PI / 4), axis);
            Camera camera = _View.Camera;
            camera.Position = m * (camera.Position - camera.Target) + camera.Target;
            camera.Up = m * camera.Up;
            camera.Update();
        }
        private void SetUpCamera(Point3 center, Vector3 direction)
        {
            // Builds a rotation from the current view direction (target to position) and the new
            // direction and applies it to the current up vector, so the up vector follows the turn
            // of the view.
            Vector3 UpVector = Matrix4.FromRotation(new Vector3(_View.Camera.Target, _View.Camera.Position), direction) * _View.Camera.Up;
            SetUpCamera(center, direction, UpVector);
        }
        private void SetUpCamera(Point3 center, Vector3 direction, Vector3 UpVector)
        {
            if (!_ManipulateCamera) return;
            //Richtung der alten Kameraausrichtung
            //(old kamera vektor)
            Vector3 vk = new Vector3(_oldCameraTarget, _oldCameraPos);
            // The camera goes to the side of the plane the old view came from: with the old camera
            // at (0,0,10) looking at the origin, vk is (0,0,10), so direction (0,0,1) gives a dot
            // of 10 and the position center+(0,0,1). The distance to center equals the length of
            // direction.
            if (direction.DotProduct(vk) > 0) //gleiche Richtung
                _View.Camera.Position = center + direction.ToPoint3();
            else
                _View.Camera.Position = center - direction.ToPoint3();

            _View.Camera.Target = center;
            _View.Camera.Up = UpVector;
            //jetzt noch nachjustieren

            _View.Camera.Update();
        }
        #endregion

        #region Helpers

        #region Selectors

        #region Up-Vector-Finder

        /// <summary>
        /// Ermittelt den Up-Vektor für die Kamera für eine Ebene.
        /// Es wird von einer "AlignedBoundingBox" ausgegangen => es gibt eine Kante der Ebene, die vertikal verläuft
        /// </summary>
        /// <param name="plane">die Ebene</param>
        /// <returns>Vector, der als UpVector der Kamera benutzt werden kann</returns>
        private Vector3 GetUpVectorFromPlane(IPlanar plane)
        {
            // A null plane, which includes a selected item that fails the caller's cast, yields
            // Vector3.Invalid so the caller falls back to the rotated up vector.
            if (plane is null) return Vector3.Invalid;
            if (plane is null) return Vector3.Invalid;
            Vector3 tempa, tempb;
            // At least four corner points are read, all measured from the first corner.
            Point3[] points = plane.Points;
            Vector3 a1 = new Vector3(points[0], points[1]);
            Vector3 a2 = new Vector3(points[0], points[2]);
            Vector3 a3 = new Vector3(points[0], points[3]);
            // Of the three vectors from corner 0, the longest is the diagonal and the other two
            // are the edges. For corners (0,0,0),(2,0,0),(2,1,0),(0,1,0) the squared lengths are
            // 4, 5 and 1, so a2 is dropped and a1 and a3 are kept.
            if (a1.LengthSquared > a2.LengthSquared && a1.LengthSquared > a3.LengthSquared)
            {
                tempa = a2;
                tempb = a3;
            }
            else if (a2.LengthSquared > a1.LengthSquared && a2.LengthSquared > a3.LengthSquared)
            {
                tempa = a1;
                tempb = a3;
            }
            else
            {
                tempa = a1;
                tempb = a2;
            }
            // Normalizing makes the following dot products compare only directions, not edge
            // lengths.
            tempa.Normalize();
            tempb.Normalize();
            float a, b;

            Vector3 u = _View.Camera.Up.ToNormalized();
            a = u.DotProduct(tempa);
            b = u.DotProduct(tempb);

            // Returns the edge most parallel to the current camera up vector, flipped to point the
            // same way; with up (0,1,0) and edges (1,0,0) and (0,1,0), a is 0 and b is 1, so
            // (0,1,0) is returned.
            return (MathUtils.Abs(a) >= MathUtils.Abs(b)) ? tempa * System.Math.Sign(a) : tempb * System.Math.Sign(b);
        }
        #endregion

        protected void SelectPlaneByFace(Point3 WindowLoc)
        {
            // Works on the sub-entity that the Face highlighting in On_MouseMove left in the
            // highlight set, not on a new pick.
            if (_View.HighLightSet.Count > 0 && _View.HighLightSet.SelectedItem.SubEntity.Plane.IsValid())
            {
                _clipPlane = _View.HighLightSet.SelectedItem.SubEntity.Plane;
                // Normal and constant are scaled by the same sign so the plane stays the same set
                // of points while its normal turns to the camera side; a normal (0,0,-1) seen from
                // a camera on +z gives a negative dot, so it becomes (0,0,1).
                if (_View.HighLightSet.SelectedItem is IPlanar) //Ausrichtung der Normalen an der Kamerausrichtung
                {
                    //Berechnung der korrekten Ausrichtung der Ebenen-Normalen
                    float sign = System.Math.Sign(new Vector3(_View.Camera.Target, _View.Camera.Position).DotProduct(_clipPlane.Normal));
                    _clipPlane.Normal *= sign;
                    _clipPlane.Constant *= sign;
                }
                // Only an R3DBasePlane supplies corner points for the up vector; any other item
                // falls back to the up vector derived in the two-argument SetUpCamera.
                Vector3 UpVector = GetUpVectorFromPlane(_View.HighLightSet.SelectedItem as R3DBasePlane);
                if (UpVector.IsValid())
                    SetUpCamera(_View.HighLightSet.SelectedItem.SubEntity.Center, _clipPlane.Normal, UpVector);
                else
                    SetUpCamera(_View.HighLightSet.SelectedItem.SubEntity.Center, _clipPlane.Normal);
                _bPlaneSelected = true;
                _helperSelected = true;
                // Tells EnableLock listeners the plane normal so they can constrain coordinates to
                // it.
                RaiseEnableLock(_clipPlane.Normal);
            }
        }

        protected void SelectPlane(Point3 WindowLoc)
        {
            // Unlike SelectPlaneByFace, this performs its own selection under the mouse and
            // accepts only IPlanar items.
            _View.SelectByMouse(WindowLoc);
            if (_View.SelectSet.Count > 0 && _View.SelectSet.SelectedItem is IPlanar)
            {
                IPlanar myplane = (IPlanar)_View.SelectSet.SelectedItem;
                // The plane is rebuilt from the item's center and normal and then given a normal
                // facing the camera, in the same way as in SelectPlaneByFace.
                _clipPlane = (new Plane(myplane.PlaneCenter, myplane.PlaneNormal));
                //Berechnung der korrekten Ausrichtung der Ebenen-Normalen
                float sign = System.Math.Sign(new Vector3(_View.Camera.Target, _View.Camera.Position).DotProduct(_clipPlane.Normal));
                _clipPlane.Normal *= sign;
                _clipPlane.Constant *= sign;
                Vector3 UpVector = GetUpVectorFromPlane(_View.SelectSet.SelectedItem as IPlanar);
                if (UpVector.IsValid())
                    SetUpCamera(_View.SelectSet.SelectedItem.SubEntity.Center, _clipPlane.Normal, UpVector);
                else
                    SetUpCamera(_View.SelectSet.SelectedItem.SubEntity.Center, _clipPlane.Normal);

                _bPlaneSelected = _helperSelected = true;
                RaiseEnableLock(_clipPlane.Normal);
            }
        }

        protected void SelectKeyPoint(Point3 WindowLoc)
        {
            // Takes the key point from the highlight set; HighLightKeyPoint and On_MouseMove fill
            // that set beforehand.
            if (_View.HighLightSet.SelectedItem is R3DKeyPoint)
            {
                _selectedKeyPoint = _View.HighLightSet.SelectedItem as R3DKeyPoint;
                _SelectedPoint = (_View.HighLightSet.SelectedItem as R3DKeyPoint).Center;
                _helperSelected = true;
                // Link of the key point is kept as its parent object.
                _keyPointParent = (_View.HighLightSet.SelectedItem as R3DKeyPoint).Link;
                _View.Render();
            }
            else
            {
                // When no key point is highlighted the selection is dropped; _SelectedPoint keeps
                // its old value but ComputePoint ignores it while _helperSelected is false.
                _keyPointParent = null;
                _selectedKeyPoint = null;
                _helperSelected = false;
            }
        }
        protected Point3[] SelectEdge(Point3 WindowLoc)
        {
            // Resetting first means a caller sees two invalid points when nothing is highlighted.
            _SelectedEdge[0] = Point3.Invalid;
            _SelectedEdge[1] = Point3.Invalid;
            if (_View.HighLightSet.Count > 0)
            {
                _helperSelected = true;
                // The field is replaced by the highlighted edge's points, and the field itself is
                // returned, so the caller and this class share that array.
                _SelectedEdge = _View.HighLightSet.SelectedItem.SubEntity.Edge.ToArray();
            }
            return _SelectedEdge;
        }

        protected Point3 SelectVertex(Point3 WindowLoc)
        {
            // Returns the center of the highlighted sub-entity, or Point3.Invalid when nothing is
            // highlighted.
            if (_View.HighLightSet.Count > 0)
            {
                _helperSelected = true;
                return _View.HighLightSet.SelectedItem.SubEntity.Center;
            }
            return Point3.Invalid;
        }

        #endregion

        #region Highlighters

        protected void HighLightPlane(Point3 WindowLoc)
        {
            // Passes true as the second argument, where On_MouseMove passes _rawSelect.
            _View.HighLightByMouse(WindowLoc, true);
        }
        protected void HighLightKeyPoint(Point3 WindowLoc)
        {

            // Same bookkeeping as a successful SelectKeyPoint, but without rendering and without
            // clearing anything when no key point is highlighted.
            if (_View.HighLightSet.SelectedItem is R3DKeyPoint)
            {
                _selectedKeyPoint = _View.HighLightSet.SelectedItem as R3DKeyPoint;
                _SelectedPoint = (_View.HighLightSet.SelectedItem as R3DKeyPoint).Center;
                _helperSelected = true;
                _keyPointParent = (_View.HighLightSet.SelectedItem as R3DKeyPoint).Link;
            }
        }
        protected void HighLightVertex(Point3 WindowLoc)
        {
            // The selection type is switched to vertices before the highlight so only vertices are
            // found.
            _View.HighLightSet.SelectionType = SelectionType.Vertex;
            _View.HighLightByMouse(WindowLoc);
        }

        #endregion

        /// <summary>
        /// The view must be an IGraphicsControl3D, otherwise the cast throws; planes are made both
        /// selectable and highlightable, or neither.
        /// </summary>
        public static void SetPlaneHL_SS(IGraphicsControl view, bool val)
        {
            ((IGraphicsControl3D)view).Planes.Selectable = val;
            ((IGraphicsControl3D)view).Planes.Highlightable = val;
        }

        #endregion

        #region IRenderable Handling
        protected void SetRendDefColor(IRenderable br)
        {
            // Uses the library-wide default color from LibrarySettings.
            br.Color = LibrarySettings.Instance.DefaultColor;
        }
        #endregion
        #region Properties

        /// <summary>
        /// die verwendete Ebene, falls vorhanden
        /// </summary>
        public Plane ClipPlane
        {
            get { return _clipPlane; }
        }

        public IRenderable CreatedObject
        {
            get { return _CreatedObject; }
            set
            {
                _CreatedObject = value;
                // A non-null object becomes the only instance the highlight set filters on; null
                // removes all highlight filters.
                if (value != null)
                    CreatedHLGeometryFilter(value);
                else
                    RemoveHLGeometryFilter();
            }
        }

        /// <summary>
        /// Ebene wurde ausgewählt und wird für das Objekt benutzt
        /// </summary>
        public bool ClipPlaneSelected
        {
            get { return _bPlaneSelected; }
        }

        #endregion

        /// <summary>
        /// gibt alles frei, wird vom Owner-Operator aufgerufen
        /// </summary>
        public override void Dispose()
        {
            // The key point helper is disposed first, then both sets are cleared and their
            // settings level popped. ColoredSelect is switched back on because SetupHLSSFilterS
            // turns it off for key points, and plane highlight and selection are turned off.
            kpts.Dispose();
            if (_View != null)
            {
                _View.SelectSet.Clear();
                _View.SelectSet.PopSettings();
                _View.HighLightSet.Clear();
                _View.HighLightSet.PopSettings();
                _View.HighLightSet.ColoredSelect = true;
                SetPlaneHL_SS(_View, false);
            }
            base.Dispose();
        }

        #region Eventhandling
        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            // After disposal the event is reported as not handled so it can go to other handlers.
            if (_Disposed)
                return EventResult.NOT_HANDLED;
            // Highlighting runs only until the helper for the current type has been picked; other
            // helper types highlight nothing here, and OK is returned in every non-disposed case.
            if (_helperType == HelperTypes.KeyPoint && !_helperSelected)
            {
                _View.HighLightByMouse(E.WindowLoc, _rawSelect);
                // Key point mode also lets the key point helper process the mouse event.
                kpts_ProcessKeyPoints(E);
            }
            else if (_helperType == HelperTypes.Face && !_bPlaneSelected)
            {
                _View.HighLightSet.SelectionType = SelectionType.Plane;
                _View.HighLightByMouse(E.WindowLoc, _rawSelect);
            }
            else if (_helperType == HelperTypes.Edge && !_helperSelected)
            {
                _View.HighLightSet.SelectionType = SelectionType.Edge;
                _View.HighLightByMouse(E.WindowLoc, _rawSelect);
            }

            return EventResult.OK;
        }

        public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
        {
            if (_Disposed)
                return EventResult.NOT_HANDLED;
            return EventResult.OK;
        }

        public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {
            // Unlike the other handlers this one does not check for disposal.
            return EventResult.OK;
        }
        #endregion

        protected void CreatedHLGeometryFilter(IRenderable renderable)
        {
            // Replaces any earlier instance filter so only the given renderable is filtered.
            _View.HighLightSet.FilterInstanceList.Clear();
            _View.HighLightSet.FilterInstanceList.Add(renderable);
            _View.HighLightSet.FilterType =
                SelectionFilterType.Instance |
                SelectionFilterType.Instance;
        }
        protected void RemoveHLGeometryFilter()
        {
            _View.HighLightSet.FilterInstanceList.Clear();
            _View.HighLightSet.ClearFilters();
        }

        public override void RaiseObjectCreated(IRenderable createdObject)
        {
            base.RaiseObjectCreated(createdObject);
            // Stores the object without changing filters; the next Initialize picks it up through
            // FilterInstanceList.
            _CreatedObject = createdObject;
        }

        #region Coordinate Lock Extensions
        public event OpEnableCoordinateLockHandler EnableLock;

        public void RaiseEnableLock(Vector3 Normal)
        {
            // Raising with no subscribers does nothing.
            if (EnableLock != null)
                EnableLock(this, Normal);
        }
        #endregion

        /// <summary>
        /// Initialisiere den Editor mit dem Hilfselement-Typ helperType
        /// EXTENDED_1.0 - Neue HLFilter und HLSS setzen, falls von der Basisklasse überschrieben
        /// </summary>
        /// <param name="helperType"></param>
        protected void Initialize(HelperTypes helperType)
        {
            // Passes the virtual hooks, so a subclass can change the filter list, the plane center
            // helper and plane-as-face highlighting without overriding Initialize.
            _helperType = Initialize(_View, helperType, ref _helperSelected, FilterInstanceList(), CenterPlaneHLSSEnabled, HighlightPlaneAsFace);
        }
        #region if(ExtendedHLSS) Ergänzungen (EXTENDED_1.0)


        /// <summary>
        /// EXTENDED_1.0: Planeflächen können als HL statt ihrer Kanten verwendet werden => für das Bemaßungstool interessant
        /// </summary>
        protected virtual bool HighlightPlaneAsFace
        {
            // Default false keeps the IPlanar type filter in Face mode in SetupHLSSFilterS.
            get { return false; }
        }


        /// <summary>
        /// EXTENDED_1.0: Mittelpunkt der Plane darf als Helper fungieren => wird nicht in jedem Tool gebraucht
        /// </summary>
        protected virtual bool CenterPlaneHLSSEnabled
        {
            // Default true lets planes be highlighted and selected for every helper type except
            // Nothing.
            get { return true; }
        }

        /// <summary>
        /// Initialisiere den Editor mit dem Hilfselement-Typ helperType
        /// EXTENDED_1.0 - Neue HLFilter und HLSS setzen, falls von der Basisklasse überschrieben
        /// </summary>
        /// <param name="helperType"></param>
        /// <param name="enableCenterPlaneHLSS">Mittelpunkt der Ebene darf als Helper benutzt werden? => EXTENDED_1.0</param>
        public HelperTypes Initialize(IGraphicsControl view, HelperTypes helperType, ref bool helperSelected, IEnumerable<IRenderable> filterInstanceList,bool enableCenterPlaneHLSS, bool enablePlaneAsFace)
        {
            // Pops the current settings level and pushes a new one, so a repeated call replaces
            // rather than stacks; it relies on the level pushed in the constructor.
            view.HighLightSet.PopSettings();
            view.SelectSet.PopSettings();
            view.HighLightSet.PushSettings(true);
            view.SelectSet.PushSettings(true);
            SetupHLSSFilter(view,helperType, filterInstanceList, enablePlaneAsFace);
            // Only HelperTypes.Nothing counts as already selected.
            helperSelected = helperType == HelperTypes.Nothing;
            // For Nothing the plane highlight and select flags are left as they were.
            if (helperType != HelperTypes.Nothing)
                SetPlaneHL_SS(view, enableCenterPlaneHLSS);
            return helperType;
        }

        protected virtual void SetupHLSSFilter(IGraphicsControl view, HelperTypes helperType, IEnumerable<IRenderable> filterInstanceList, bool enablePlaneAsFace)
        {
            // Virtual hook; the default delegates to the static version so code without an
            // instance can set the same filters.
            SetupHLSSFilterS(view, helperType, filterInstanceList, enablePlaneAsFace);
        }

        public static void SetupHLSSFilterS(IGraphicsControl view, HelperTypes helperType, IEnumerable<IRenderable> filterInstanceList, bool enablePlaneAsFace)
        {
            // The instances are added to whatever the instance filter list already holds.
            view.HighLightSet.FilterInstanceList.AddRange(filterInstanceList);
            view.HighLightSet.FilterType = SelectionFilterType.Instance | SelectionFilterType.Instance;
            // Face mode keeps the instance filter and adds a type filter for IPlanar to both sets,
            // unless planes may be highlighted as faces.
            if (!enablePlaneAsFace && helperType == HelperTypes.Face)
            {
                view.HighLightSet.FilterType |= SelectionFilterType.Type | SelectionFilterType.Type;
                view.HighLightSet.FilterTypeList.Add(typeof(IPlanar));
                view.SelectSet.FilterType |= SelectionFilterType.Type | SelectionFilterType.Type;
                view.SelectSet.FilterTypeList.Add(typeof(IPlanar));
            }
            else if (helperType == HelperTypes.Plane)
            {
                // Plane mode replaces the filter type with a type filter only, so the instance
                // list is no longer applied.
                view.HighLightSet.FilterType = SelectionFilterType.Type;
                view.HighLightSet.FilterTypeList.Add(typeof(IPlanar));
                view.SelectSet.FilterType = SelectionFilterType.Type;
                view.SelectSet.FilterTypeList.Add(typeof(IPlanar));
            }
            // Colored selection is turned off for key point mode; Dispose turns it back on.
            view.HighLightSet.ColoredSelect = !(helperType == HelperTypes.KeyPoint);
        }

        /// <summary>
        /// EXTENDED_1.0 Gibt die Liste an Elementen weiter, die gefiltert werden sollen, wenn ein bestimmter Hilfselementtyp gefiltert wird
        /// </summary>
        /// <returns>Liste an Elementen, um manche elemente schon vorzufiltern</returns>
        protected virtual IEnumerable<IRenderable> FilterInstanceList()
        {
            // Yields the created object as the only filtered instance, or an empty list before one
            // exists.
            if (_CreatedObject != null)
                return new[] { _CreatedObject };
            return new IRenderable[] { };
        }
        #endregion
        #region Calculators
        /// <summary>
        /// rechnet den 3d-punkt anhand der Position des Mauszeigers + aktuell angezeigtem Objekt aus
        /// </summary>
        /// <param name="E">gepacktes Mausevent</param>
        /// <returns></returns>
        protected override Point3 ComputePoint(FMouseEventArgs E)
        {
            Point3 vertex = Point3.Invalid;
            switch (HelperType)
            {
                case HelperTypes.KeyPoint:
                    // Key point mode with a plane projects the picked key point onto the plane,
                    // or, with no point picked, intersects the mouse with the plane; without a
                    // plane it uses the picked point or the base computation.
                    if (_bPlaneSelected && _clipPlane != Plane.Invalid)
                    {
                        if (_helperSelected)
                            vertex = _SelectedPoint.ProjectPointToPlane(_clipPlane);
                        else
                            vertex = _View.PixelToWorld(E.PixelLoc, _clipPlane);
                    }
                    else
                        vertex = (_helperSelected) ? _SelectedPoint : base.ComputePoint(E);
                    break;

                case HelperTypes.Plane:
                case HelperTypes.Face:
                    // Plane and Face share one branch: the mouse is put onto the clip plane once
                    // one is set, otherwise the base class computes the point.
                    if (_bPlaneSelected && _clipPlane != Plane.Invalid)
                        vertex = _View.PixelToWorld(E.PixelLoc, _clipPlane);
                    else
                        vertex = base.ComputePoint(E);
                    break;
                case HelperTypes.Nothing:
                default:
                    // Edge, GridPlane and Axis also take this branch.
                    if (_bPlaneSelected && _clipPlane != Plane.Invalid)
                        vertex = _View.PixelToWorld(E.PixelLoc, _clipPlane);
                    else
                        vertex = base.ComputePoint(E);
                    break;
            }
            return vertex;

        }
        protected Point3 ComputePoint(FMouseEventArgs E, Ray ClipRay)
        {
            // Constrains the point to a ray: a picked key point is projected onto it, otherwise
            // the mouse position is mapped onto the ray.
            if (HelperType == HelperTypes.KeyPoint)
            {
                if (!_helperSelected)
                    return _View.PixelToWorld(E.PixelLoc, ClipRay);
                else
                    return _SelectedPoint.ProjectPointToRay(ClipRay); //Projektion
            }
            return _View.PixelToWorld(E.PixelLoc, ClipRay);
        }
        /// <summary>
        /// rechnet Pixel in Welt-Länge um
        /// </summary>
        /// <param name="Pixels">Länge in Pixeln</param>
        /// <returns></returns>
        protected float PixelsToWorld(int Pixels)
        {
            // Measures the world distance between the images of window pixel 0 and pixel
            // (Pixels,0,0); it depends on the current camera and must be recomputed after the
            // camera moves.
            return Math3D.Distance(_View.PixelToWorld(Point3.Zero), _View.PixelToWorld(Point3.UnitX * Pixels));
        }

        protected void SetClipPlane(Vector3 normal, Point3 center)
        {
            // Both convenience overloads build a plane and go through SetClipPlane(Plane).
            SetClipPlane(new Plane(center, normal));
        }

        protected void SetClipPlane(Point3 pointA, Point3 pointB, Point3 pointC)
        {
            SetClipPlane(new Plane(pointA, pointB, pointC));
        }

        protected void SetClipPlane(Plane p)
        {
            // Unlike SelectPlane, the normal is not turned to the camera and the camera does not
            // move, but the flag and EnableLock are handled in the same way.
            _clipPlane = p;
            _bPlaneSelected = true;
            RaiseEnableLock(_clipPlane.Normal);
        }
        #endregion

        #region KeyPointerstuff

        /// <summary>
        /// KeyPoint
        /// </summary>
        private KeyPointator kpts;

        /// <summary>
        /// Passes the mouse event to the key point helper created in the constructor and disposed
        /// in Dispose.
        /// </summary>
        protected void kpts_ProcessKeyPoints(FMouseEventArgs E)
        {
            kpts.ProcessHelpers(E);
        }

        #endregion

        #region Construction

        #region Construction Fields
        /// <summary>
        /// diese Linien werden wärend der Konstruktion angezeigt
        /// Hide-Lines
        /// </summary>
        protected List<R3DLine> _constrLines;

        /// <summary>
        /// Marker für Konstruktion
        /// Hide-Lines
        /// </summary>
        protected List<R3DKeyPoint> _constrMarkers;

        /// <summary>
        /// Konstruktionsgeometrien
        /// </summary>
        protected List<IRenderable> _constrGeom;

        /// <summary>
        /// Konstruktionsvolumen
        /// </summary>
        protected List<IRenderable> _constrVolumetric;
        #endregion

        #region Construction Methods
        /// <summary>
        /// The line goes to position index in the local list, which List.Insert requires to be
        /// between 0 and Count, but is appended to the view's collection, so the two orders can
        /// differ.
        /// </summary>
        protected R3DLine InsertConstructionLine(Point3 a, Point3 b, int index)
        {
            R3DLine nkl = new R3DLine(a, b, _View);
            _constrLines.Insert(index, nkl);
            _View.ConstructionLines.Add(nkl);

            return nkl;
        }
        protected R3DLine AddConstructionLine(Point3 a, Point3 b)
        {
            // Each construction helper is kept in a local list and in the matching view
            // collection, so the Remove and Clear methods below can take it out of the view again.
            R3DLine nkl = new R3DLine(a, b, _View);
            _constrLines.Add(nkl);
            _View.ConstructionLines.Add(nkl);

            return nkl;
        }
        protected R3DKeyPoint AddConstructionMarker(Point3 pos)
        {
            R3DKeyPoint kp = new R3DKeyPoint(pos, _View);
            _constrMarkers.Add(kp);
            _View.ConstructionMarkers.Add(kp);
            return kp;
        }
        protected void AddConstructionGeometry(IRenderable g)
        {

            _constrGeom.Add(g);
            _View.Construction.Add(g);
        }
        protected void AddConstructionVolume(IRenderable vg)
        {
            _constrVolumetric.Add(vg);
            _View.ConstructionVolumes.Add(vg);
        }
        protected void RemoveLastConstructionLine()
        {
            // Does nothing on an empty list; the line is removed from the view and the list before
            // it is disposed.
            if (_constrLines.Count > 0)
            {
                var toDelete = _constrLines[_constrLines.Count - 1];
                _View.ConstructionLines.Remove(toDelete);
                _constrLines.RemoveAt(_constrLines.Count - 1);
                toDelete.Dispose();
            }
        }
        protected void RemoveLastConstructionMarker()
        {
            // Same order as for lines: take it out of the view, drop it from the list, then
            // dispose.
            if (_constrMarkers.Count > 0)
            {
                var toDelete = _constrMarkers[_constrMarkers.Count - 1];
                _View.ConstructionMarkers.Remove(toDelete);
                _constrMarkers.RemoveAt(_constrMarkers.Count - 1);
                toDelete.Dispose();
            }
        }
        protected void ClearConstructionLines()
        {
            // The list is cleared only after the loop, because clearing it while enumerating it
            // would throw.
            foreach (var @object in _constrLines)
            {
                _View.ConstructionLines.Remove(@object);
                @object.Dispose();
            }
            _constrLines.Clear();
        }
        protected void ClearConstructionMarkers()
        {
            foreach (var @object in _constrMarkers)
            {
                _View.ConstructionMarkers.Remove(@object);
                @object.Dispose();
            }
            _constrMarkers.Clear();
        }

        protected void ClearConstructionGeometries()
        {
            foreach (var @object in _constrGeom)
            {
                _View.Construction.Remove(@object);
                @object.Dispose();
            }
            _constrGeom.Clear();
        }
        protected void ClearConstructionVolumes()
        {
            foreach (var @object in _constrVolumetric)
            {
                _View.ConstructionVolumes.Remove(@object);
                @object.Dispose();
            }
            _constrVolumetric.Clear();
        }
        protected void ClearConstructionElements()
        {
            // Clears all four kinds of construction helpers, each removed from the view and
            // disposed.
            ClearConstructionLines();
            ClearConstructionMarkers();
            ClearConstructionGeometries();
            ClearConstructionVolumes();
        }
        #endregion
        #endregion

    }
}
