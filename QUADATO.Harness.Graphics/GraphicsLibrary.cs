using System;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics
{
    /// <summary>The graphics kernel a library draws with.</summary>
    public enum LibraryType
    {
        Hoops
    }

    /// <summary>
    /// One node of a renderable's kernel structure: its key, name, the renderable type it maps to
    /// (a file group, entity or shell) and its child nodes.
    /// </summary>
    public class StructureInfo
    {
        public StructureInfo(long key, string name, Type type)
        {
            Key = key;
            Name = name;
            Type = type;
        }

        public long Key { get; }

        public string Name { get; }

        public Type Type { get; }

        public List<StructureInfo> Children { get; } = new List<StructureInfo>();
    }

    /// <summary>Which ends of a cylinder are closed.</summary>
    public enum CAP_MODE
    {
        NONE,
        FIRST,
        SECOND,
        BOTH
    }

    /// <summary>The winding order that makes a polygon's front face (as seen by the kernel).</summary>
    public enum Handedness
    {
        left,
        right
    }

    /// <summary>How the lines of a text align with each other.</summary>
    public enum TxtAlignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Drawing services of the graphics plug-in; <see cref="GraphicsControls.GraphicCtrlLoader"/>
    /// sets <see cref="Instance"/> to the plug-in's library when it loads the plug-in. What is
    /// drawn, and how, is the plug-in's (its kernel's) work: the members below are its calls.
    /// </summary>
    public abstract class GraphicsLibrary
    {
        public static GraphicsLibrary Instance { get; set; }

        /// <summary>The kernel key of each renderable the library made a segment for.</summary>
        protected readonly Dictionary<IRenderable, long> _ByIRend = new Dictionary<IRenderable, long>();

        private readonly Dictionary<long, IRenderable> _byKey = new Dictionary<long, IRenderable>();

        /// <summary>Whether the library draws for printing (text and line widths as on paper).</summary>
        public bool Printing { get; set; }

        /// <summary>Records the kernel key made for a renderable (its scene node takes the key).</summary>
        protected void _Register(IRenderable ir, long key)
        {
            _ByIRend[ir] = key;
            _byKey[key] = ir;
            if (ir is BaseRenderable_New b)
                b.Node.InternalId = key;
        }

        /// <summary>Whether a renderable was registered under the kernel key.</summary>
        public bool Contains(long key) => _byKey.ContainsKey(key);

        /// <summary>The renderable registered under a kernel key.</summary>
        public IRenderable this[long key] => _byKey[key];

        /// <summary>How the kernel picks a segment: by itself, not at all, or through to what lies below.</summary>
        public enum SegSelectability
        {
            Unspecified,
            Selectable,
            NotSelectable,
            TRAVERSABLE
        }

        /// <summary>Sets how the kernel picks the renderable's segment; returns how it was picked before.</summary>
        public abstract SegSelectability SetNativeSelection(IRenderable sg, SegSelectability selectable);

        /// <summary>The images loaded so far (none until the plug-in keeps them).</summary>
        public virtual Renderables.Common.ImageLibrary ImageLibrary => null;

        public abstract void SetFaceColor(int index, FlexColor color);

        public abstract Vector3 GetTextSize(IRenderable br, string text);

        public abstract void InsertPolyline(Point3[] points);

        public abstract void SetTextAlignment(TxtHLocation hLocation, TxtVLocation vLocation);

        /// <summary>Sets the text alignment with the alignment of the lines within a text.</summary>
        public abstract void SetTextAlignment(TxtHLocation hLocation, TxtVLocation vLocation, TxtAlignment tAlignment);

        /// <summary>Inserts a cylinder from p1 to p2 into the open segment, capped as given.</summary>
        public abstract void InsertCylinder(Point3 p1, Point3 p2, float radius, CAP_MODE cap);

        /// <summary>The colour the open segment draws the given content in.</summary>
        public abstract FlexColor GetColor(GRAPH_TYPE type);

        public abstract void SetColor(GRAPH_TYPE type, FlexColor color);

        /// <summary>Shows or hides the given content of the open segment.</summary>
        public abstract void SetVisibility(GRAPH_TYPE type, bool visible);

        /// <summary>Inserts a polycylinder (a radius per point) into the open segment, capped as given.</summary>
        public abstract void InsertPolycylinder(Point3[] points, float[] radii, CAP_MODE cap, float quality);

        public abstract void InsertPolygon(Point3[] points);

        public abstract void SetTextPath(IRenderable br, Vector3 dir);

        public abstract void SetTextRotation(IRenderable br, float angle);

        public abstract void MoveText(IRenderable br, Vector3 rel);

        public abstract void SetHSRA(IRenderable br, HSRA algorithm);

        public abstract void InsertShell(int level, Point3[] points, int[] faces, Vector3[] normals, TCoord[] tcoords);

        /// <summary>Inserts a shell of the given faces (each a count and that many point indices) without normals or texture coordinates.</summary>
        public void InsertShell(Point3[] points, int[] faces) => InsertShell(0, points, faces, null, null);

        public abstract void SetBackplaneCulling(bool value);

        public abstract void SetOcclusionCulling(bool value);

        public abstract int GetPriority();

        public abstract void SetPriority(int priority);

        public abstract Point3[] GetClipRegion();

        public abstract void SetClipRegion(Point3[] points);

        public abstract Box GetBoundingBox(IRenderable ir);

        public abstract Box GetBoundingBoxLocal(IRenderable ir);

        public abstract Sphere GetBoundingSphere(IRenderable ir);

        public abstract Sphere GetBoundingSphereLocal(IRenderable ir);

        public abstract void SetNonScalable(IRenderable ir, bool enable);

        public abstract void MakeNonScalable(IRenderable ir);

        public abstract Point3[] GetVerticesOfIncludedSegments(IRenderable br);

        public abstract Point3[] GetShellPoints(IRenderable br, int index, int count);

        public abstract int[] GetShellFaces(IRenderable br, int index, int count);

        public abstract Vector3[] GetShellNormals(IRenderable br, int index, int count);

        public abstract void InsertSphere(Point3 center, float radius);

        public abstract TCoord[] GetShellTexCoords(IRenderable br, int index, int count);

        public abstract void InsertText(IEnumerable<Point3> poss, IEnumerable<string> texts, FlexFont font, bool zoomable, bool transformable);

        public abstract void SetStaticModel(IRenderable br, bool enable);

        /// <summary>Sets which winding order makes the front face of the renderable's polygons.</summary>
        public abstract void SetPolygonHandedness(IRenderable br, Handedness handedness);

        public abstract void InsertText(IEnumerable<Point3> poss, IEnumerable<string> texts, FlexFont font, FlexSpacing spacing, bool zoomable, bool transformable);

        public abstract LibraryType LibraryType { get; }

        public abstract void Serialize(IRenderable ir, Stream s);

        public abstract void Deserialize(IRenderable ir, Stream s);

        public abstract int BeginSerialize(IRenderable ir);

        public abstract int Serialize(IRenderable ir, byte[] bytes);

        public abstract void EndSerialize(IRenderable ir);

        public abstract bool BeginDeserialize(IRenderable ir, int size);

        public abstract void Deserialize(IRenderable ir, byte[] bytes, int count);

        public abstract void EndDeserialize(IRenderable ir);

        public abstract Matrix4 GetMatrix(IRenderable ir);

        public abstract Matrix4 GetNetMatrix(IRenderable ir);

        public abstract void SetMatrix(IRenderable ir, Matrix4 m);

        public abstract void TransformMatrix(IRenderable ir, Matrix4 m);

        public abstract void TransformGeometry(IRenderable ir, Matrix4 m);

        public abstract void TransformTexture(IRenderable ir, Matrix4 m);

        public abstract Plane TransformPlane(Plane plane, Matrix4 m);

        public abstract Matrix4 GetTranslationMatrix(Vector3 t);

        public abstract Matrix4 GetRotationMatrix(Vector3 r);

        public abstract Matrix4 GetRotationMatrix(Vector3 r, Point3 c);

        public abstract Matrix4 GetRotationMatrix(Vector3 v1, Vector3 v2);

        public abstract Matrix4 GetRotationMatrix(float angle, Vector3 axis);

        public abstract Matrix4 GetScaleMatrix(Vector3 s);

        public abstract double GetMatrixDeterminant(Matrix4 m);

        public abstract Matrix4 GetMatrixAdjoint(Matrix4 m);

        public abstract Matrix4 GetMatrixInverse(Matrix4 m);

        public abstract Matrix4 MultiplyMatrices(Matrix4 m1, Matrix4 m2);

        public abstract Matrix4 QuaternionToMatrix(Quaternion q);

        public abstract Quaternion MatrixToQuaternion(Matrix4 m);

        public abstract Point3 PixelToWorld(IRenderable ir, Point3 point);

        public abstract Point3 PixelToWorld(IRenderable ir, Point3 point, Plane clipPlane);

        public abstract Point3 PixelToWorld(IRenderable ir, Point3 point, Ray clipRay);

        public abstract Point3 WindowToPixel(IRenderable ir, Point3 point);

        public abstract Point3 WindowToViewpoint(IRenderable ir, Point3 point);

        public abstract Point3 WindowToWorld(IRenderable ir, Point3 point);

        public abstract void InsertAdjustedText(IEnumerable<Point3> poss, IEnumerable<string> texts, FlexFont font, float rot, TxtHLocation hlocation, TxtVLocation vlocation, bool zoomable, bool transformable);

        public abstract Point3 WorldToPixel(IRenderable ir, Point3 point);

        public abstract Point3 WorldToViewpoint(IRenderable ir, Point3 point);

        public abstract Point3 WorldToWindow(IRenderable ir, Point3 point);

        public abstract StructureInfo GetStructure(IRenderable ir);

        public abstract void InsertAdjustedText(IEnumerable<Point3> poss, IEnumerable<string> texts, FlexFont font, FlexSpacing spacing, float rot, TxtHLocation hlocation, TxtVLocation vlocation, bool zoomable, bool transformable);

        protected abstract string GetStructureUnicodeOption_Name(long key);

        protected abstract string GetStructureUserOption_Name(long key);

        protected abstract bool GetStructureUserOption_TransferSelection(long key);

        protected abstract bool GetStructureUserOption_TreeNodeVisible(long key);

        protected abstract bool GetStructureUserOption_IgnoreNode(long key);

        protected abstract FlexColor GetStructureUserOption_NetFaceColor(long key);

        protected abstract bool HasGeometry(long key);

        public abstract int[] Triangulate(Point3[] points, int[] faces);

        public abstract void Tesselate(IRenderable br, bool remove);

        public abstract void Tesselate(float quality);

        public abstract void GenerateLOD(IRenderable br, int numOfLODLevels, float reductionRatio);

        public abstract void ShowNormals(float length);

        public abstract void SetFont(FlexFont font, FlexSpacing spacing, bool zoomable, bool transformable);

        public abstract FlexColor InsertTexture(string imageName);

        public abstract FlexColor InsertTexture(int width, int height, byte[] data);

        public abstract void OpenSegment(IRenderable sg);

        public abstract void CloseSegment();

        public abstract void CopySegment(long oldKey, IRenderable novy);

        public abstract void MoveRenderableByKey(IRenderable ParentNew, IRenderable what);

        public abstract void DeleteGeometry(IRenderable id, bool openseg);

        public abstract void DeleteGeometryByType(IRenderable id, Type type);

        public abstract void DeleteShells(IRenderable id);

        public abstract void Delete(IRenderable id);

        public abstract void DeleteChildren(IRenderable id);

        public abstract bool IsEmpty(IRenderable br);

        public abstract void InsertCircle(Point3 p1, Point3 p2, Point3 p3);

        public abstract void InsertCircle(Point3 center, float radius, Vector3 normal);

        public abstract void InsertCircle(Point3 center, float radius);

        public abstract byte[] GetImageData(IRenderable br);

        public abstract void SetImageData(IRenderable br, string name, byte[] data);

        public abstract void InsertCircularArc(Point3 p1, Point3 p2, Point3 p3);

        public abstract int GetImageWidth(IRenderable br);

        public abstract void InsertCircularChord(Point3 p1, Point3 p2, Point3 p3);

        public abstract void InsertCircularWedge(Point3 p1, Point3 p2, Point3 p3);

        public abstract int GetImageHeight(IRenderable br);

        public abstract void InsertCuttingPlane(float a, float b, float c, float d);

        public abstract void InsertCone(Point3 center, float radius, float height);

        public abstract void InsertEllipse(Point3 c, Point3 major, Point3 minor);

        public abstract void SetMarkerSize(float size);

        protected abstract void InsertEllipticalArc_inner(Point3 c, Point3 major, Point3 minor, float start, float end);

        public abstract void SetMarkerSymbol(MSymbol MarkerSymbol);

        public abstract void InsertGlyph(string name, sbyte[] data);

        public abstract void InsertGridRectangular(Point3 origin, Point3 ref1, Point3 ref2, int count1, int count2);

        public abstract void InsertGridRadial(Point3 origin, Point3 ref1, Point3 ref2, int count1, int count2);

        public abstract void InsertImage(string name, Point3 center, string filename);

        public abstract void InsertImage(string name, Point3 center, FlexColor[,] pixels);

        public abstract void InsertLabel(string text, Point3 position, Point3 target, FlexFont font, FlexColor textColor, FlexColor backgroundColor, FlexColor lineColor, bool drawArrow, bool drawOnTop);

        public abstract void SetLineWidthPx(int widthPx);

        public abstract void SetLineWidth(float width, bool zoomable);

        public abstract void SetEdgeWidth(float width);

        public abstract void SetLinePattern(LPattern pattern, LCap startCap, LCap endCap);

        public abstract void InsertMeasure(string text, Point3 position, Point3 target, FlexFont font, FlexColor textColor, FlexColor backgroundColor, FlexColor lineColor, bool drawArrow, bool drawOnTop);

        public abstract void SetEdgePattern(EPattern pattern);

        public abstract void SetFacePattern(FPattern pattern);

        public abstract void InsertLine(Point3 a, Point3 b);

        public abstract void InsertMarker(Point3 pos);

        public abstract void InsertMesh(Point3[,] points, TCoord[,] tcoords);

        public abstract void SetFaceStyle(FPattern pattern, FlexColor backgroundColor, FlexColor patternColor);

        public abstract void InsertNurbsCurve(int degree, Point3[] points, float[] weights, float[] knots, double start, double end);

        public abstract void InsertNurbsSurface(int u_degree, int v_degree, Point3[,] points, float[] weights, float[] u_knots, float[] v_knots);

        public abstract void SetFacesColor(int[] faceIndices, FlexColor color);

        public abstract void SetVertexColor(int index, FlexColor color);
    }
}
