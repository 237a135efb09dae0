/*
 * Implements the graphics-library contract on top of a tree of kernel segments that are addressed
 * by long keys. Drawing and attribute calls (the Insert* and Set* methods without a renderable
 * argument) all act on the current segment in _segment. OpenSegment sets that segment and pushes
 * it on _segments, and CloseSegment pops it, so those calls need an open segment and every open
 * needs a matching close. Calls that take a renderable build a fresh Segment from its GS_ID
 * instead, and most return an invalid value, null or 0 when the renderable is detached. The
 * chunked serialize and deserialize methods share one buffer in _ms, so each begin/chunk/end
 * sequence must finish before another one starts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using Image = QUADATO.Harness.Hoops.Image; // Renderables.Common also holds an Image; the kernel image is meant

namespace QUADATO.Harness.Graphics.Hoops
{
    public class HoopsLibrary : GraphicsLibrary
    {
        /// <summary>
        /// The segment that receives every insert and attribute call without a renderable argument;
        /// it is null once the outermost segment has been closed.
        /// </summary>
        Segment _segment;
        /// <summary>
        /// Segments opened by OpenSegment and not yet closed; while it is not empty, its top is the
        /// same object as _segment.
        /// </summary>
        Stack<Segment> _segments = new Stack<Segment>();
        /// <summary>
        /// One image library for the whole type, created by the static constructor and returned by
        /// the ImageLibrary property of every instance.
        /// </summary>
        static ImageLibrary _imageLibrary;
        /// <summary>
        /// Buffer used by the chunked serialize and deserialize calls; it exists only between a
        /// Begin* call and the matching End* call.
        /// </summary>
        MemoryStream _ms;

        /// <summary>
        /// Runs once before the type is first used: it creates the "/image library" segment, builds
        /// the library from that segment's key, and registers a factory that always returns this
        /// same instance.
        /// </summary>
        static HoopsLibrary()
        {
            _imageLibrary = new ImageLibrary(new Segment("/image library").KeyId);
            SimpleIoCContainer.Register(typeof(ImageLibrary), LifeDefinition.ByTypePerContainer, () => _imageLibrary, null);
        }

        #region Insert to a segment.

        public override void InsertCircle(Point3 p1, Point3 p2, Point3 p3) { _segment.InsertCircle(p1, p2, p3); }
        public override void InsertCircle(Point3 center, float radius, Vector3 normal) { _segment.InsertCircle(center, radius, normal); }
        /// <summary>
        /// With no normal given, the circle lies in a plane perpendicular to the Z axis through
        /// center.
        /// </summary>
        public override void InsertCircle(Point3 center, float radius)
        {
            _segment.InsertCircle(center, radius, Vector3.UnitZ);
        }

        public override void InsertCircularArc(Point3 p1, Point3 p2, Point3 p3) { _segment.InsertCircularArc(p1, p2, p3); }
        public override void InsertCircularChord(Point3 p1, Point3 p2, Point3 p3) { _segment.InsertCircularChord(p1, p2, p3); }
        public override void InsertCircularWedge(Point3 p1, Point3 p2, Point3 p3) { _segment.InsertCircularWedge(p1, p2, p3); }
        public override void InsertCuttingPlane(float a, float b, float c, float d) { _segment.InsertCuttingPlane(a, b, c, d); }
        public override void InsertCone(Point3 center, float radius, float height) { _segment.InsertCone(center, radius, height); }
        /// <summary>
        /// The cap mode is passed as its enum member name, so renaming a CAP_MODE member changes
        /// the string the segment receives.
        /// </summary>
        public override void InsertCylinder(Point3 p1, Point3 p2, float radius, CAP_MODE cap) { _segment.InsertCylinder(p1, p2, radius, cap.ToString()); }
        public override void InsertEllipse(Point3 c, Point3 major, Point3 minor) { _segment.InsertEllipse(c, major, minor); }
        protected override void InsertEllipticalArc_inner(Point3 c, Point3 major, Point3 minor, float start, float end)
        {
            _segment.InsertEllipticalArc(c, major, minor, start, end);
        }
        public override void InsertGlyph(string name, sbyte[] data) { _segment.InsertGlyph(name, data); }
        public override void InsertGridRectangular(Point3 origin, Point3 ref1, Point3 ref2, int count1, int count2) { _segment.InsertGridRectangular(origin, ref1, ref2, count1, count2); }
        public override void InsertGridRadial(Point3 origin, Point3 ref1, Point3 ref2, int count1, int count2) { _segment.InsertGridRadial(origin, ref1, ref2, count1, count2); }
        public override void InsertImage(string name, Point3 center, string filename) { _segment.InsertImage(name, center, filename); }
        public override void InsertImage(string name, Point3 center, FlexColor[,] pixels) { _segment.InsertImage(name, center, pixels); }
        /// <summary>
        /// The anti-alias option is set on the whole current segment, so it also applies to any
        /// other text in that segment, not only to this label.
        /// </summary>
        public override void InsertLabel(string text,
            Point3 position, Point3 target,
            FlexFont font,
            FlexColor textColor, FlexColor backgroundColor, FlexColor lineColor,
            bool drawArrow, bool drawOnTop)
        {
            _segment.RenderingOptions = "anti-alias=(text=on)";

            // The font is mapped against the label text before it is passed on, so the font used
            // can differ from the one the caller gave.
            _segment.InsertLabel(text, position, target, font.MapFont(text), textColor, backgroundColor, lineColor, drawArrow, drawOnTop);
        }

        public override void InsertMeasure(string text,
            Point3 position, Point3 target,
            FlexFont font,
            FlexColor textColor, FlexColor backgroundColor, FlexColor lineColor,
            bool drawArrow, bool drawOnTop)
        {
            // Unlike InsertLabel, this leaves the mapped font set as the segment's text font
            // afterwards, with default spacing and zoom and transform turned off, so later text in
            // the same segment inherits it.
            _segment.InsertMeasure2(text, position, target, font.MapFont(text), textColor, backgroundColor, lineColor, drawArrow, drawOnTop);

            this.SetFont(font.MapFont(text), FlexSpacing.Default, false, false);
        }

        public override void InsertLine(Point3 a, Point3 b) { _segment.InsertLine(a, b); }
        public override void InsertMarker(Point3 pos) { _segment.InsertMarker(pos); }
        public override void InsertMesh(Point3[,] points, TCoord[,] tcoords) { _segment.InsertMesh(points, tcoords); }
        public override void InsertNurbsCurve(int degree, Point3[] points, float[] weights, float[] knots, double start, double end) { _segment.InsertNurbsCurve(degree, points, weights, knots, start, end); }
        public override void InsertNurbsSurface(int u_degree, int v_degree, Point3[,] points, float[] weights, float[] u_knots, float[] v_knots) { _segment.InsertNurbsSurface(u_degree, v_degree, points, weights, u_knots, v_knots); }
        public override void InsertPolycylinder(Point3[] points, float[] radii, CAP_MODE cap, float quality)
        {
            _segment.InsertPolycylinder(points, radii, cap.ToString());
        }
        public override void InsertPolyline(Point3[] points) { _segment.InsertPolyline(points); }

        /// <summary>
        /// An empty point array inserts nothing; a null array throws when its Length is read.
        /// </summary>
        public override void InsertPolygon(Point3[] points)
        {
            if (points.Length == 0)
                return;

            _segment.InsertPolygon(points);
        }

        /// <summary>
        /// Level 0 or below puts one shell straight into the current segment. Any higher level is
        /// passed on to each geometry of the current segment, so a segment with no geometries
        /// receives nothing.
        /// </summary>
        public override void InsertShell(int level, Point3[] points, int[] faces, Vector3[] normals, TCoord[] tcoords)
        {
            if (level < 1)
                _segment.InsertShell(points, faces, normals, tcoords, false);
            else
            {
                foreach (var seg in _segment.Geometries)
                {
                    seg.InsertShell(level, points, faces, normals, tcoords, false);
                }
            }
        }

        public override void InsertSphere(Point3 center, float radius) { _segment.InsertSphere(center, radius); }

        public override void InsertText(IEnumerable<Point3> poss, IEnumerable<string> texts, FlexFont font, bool zoomable, bool transformable)
        {
            InsertText(poss, texts, font, FlexSpacing.Default, zoomable, transformable);
        }

        /// <summary>
        /// The texts are joined so that one font can be mapped for all of them, and the segment
        /// font is set once before any text is inserted. An invalid mapped font falls back to the
        /// caller's font, and an invalid caller font leaves the segment font unchanged. Because
        /// texts is enumerated twice, it must give the same items on a second pass.
        /// </summary>
        public override void InsertText(IEnumerable<Point3> poss, IEnumerable<string> texts, FlexFont font, FlexSpacing spacing, bool zoomable, bool transformable)
        {
            if (font.IsValid())
            {
                StringBuilder sb = new StringBuilder();
                texts.ForEach(str => sb.Append(str));
                FlexFont fTemp = font.MapFont(sb.ToString());
                if (!fTemp.IsValid())
                    fTemp = font;

                SetFont(fTemp, spacing, zoomable, transformable);
            }

            // Positions are paired with texts by index; for example, texts ["A","B"] with poss
            // [p0,p1] put A at p0 and B at p1, so poss needs at least as many items as texts.
            var enumerator = poss.GetEnumerator();
            texts.ForEach(str =>
            {
                enumerator.MoveNext();
                _segment.InsertText(enumerator.Current, str);
            });
        }


        public override void InsertAdjustedText(IEnumerable<Point3> poss, IEnumerable<string> texts, FlexFont font,
                                                float rot, TxtHLocation hlocation, TxtVLocation vlocation, bool zoomable, bool transformable)
        {
            InsertAdjustedText(poss, texts, font, FlexSpacing.Default, rot, hlocation, vlocation, zoomable, transformable);
        }

        /// <summary>
        /// Works like InsertText, except that each position is first moved by GetTextPosByAlign so
        /// that the requested horizontal and vertical location lands on the given point after
        /// rotation by rot.
        /// </summary>
        public override void InsertAdjustedText(IEnumerable<Point3> poss, IEnumerable<string> texts, FlexFont font,
                                                FlexSpacing spacing, float rot, TxtHLocation hlocation, TxtVLocation vlocation, bool zoomable, bool transformable)
        {
            if (font.IsValid())
            {
                StringBuilder sb = new StringBuilder();
                texts.ForEach(str => sb.Append(str));
                FlexFont fTemp = font.MapFont(sb.ToString());
                if (!fTemp.IsValid())
                    fTemp = font;

                // The font must be set before the loop, because GetTextPosByAlign measures each
                // string with the current segment's font.
                SetFont(fTemp, spacing, zoomable, transformable);
            }

            var enumerator = poss.GetEnumerator();
            foreach (var str in texts)
            {
                enumerator.MoveNext();
                var pos = GetTextPosByAlign(str, enumerator.Current, rot, hlocation, vlocation);
                _segment.InsertText(pos, str);
            }
        }

        #endregion

        #region Set attributes.

        /// <summary>
        /// Builds one option string for the current segment's text font. For a non-zoomable,
        /// transformable, plain font it reads "name=&lt;family&gt;, size=&lt;size&gt;pt,
        /// transform=on, line spacing=&lt;n&gt;, bold=off, italic=off, underline=off".
        /// </summary>
        public override void SetFont(FlexFont font, FlexSpacing spacing, bool zoomable, bool transformable)
        {
            //Font
            StringBuilder sb = new StringBuilder("name=" + font.FamilyName);
            // Zoomable text is sized in world units: the point size is converted with
            // GraphUtil.ToOru at 72 per unit. A greeking limit is added only when the setting is
            // positive and the output is not for printing; otherwise greeking is turned off
            // explicitly.
            if (zoomable)
            {
                sb.AppendFormat(", size={0}wsu", GraphUtil.ToOru(font.Size, 72f).Real2Str());
                if (Core.Settings.Settings.Common.GraphicsSettings2D.TextGreekingLimit > 0 && !base.Printing)
                    sb.AppendFormat(", greeking limit={0}pt", Core.Settings.Settings.Common.GraphicsSettings2D.TextGreekingLimit);
                else
                    sb.Append(", no greeking limit");
            }
            else
            {
                sb.AppendFormat(", size={0}pt", font.Size.Real2Str());
            }

            sb.Append(transformable ? ", transform=on" : ", transform=off");

            //Spacing
            sb.AppendFormat(", line spacing={0}", (spacing.Equals(FlexSpacing.Invalid) ? FlexSpacing.Default : spacing).Spacing.Real2Str());

            sb.Append(!font.Bold ? ", bold=off" : ", bold=on");
            sb.Append(!font.Italic ? ", italic=off" : ", italic=on");
            sb.Append(!font.Underlined ? ", underline=off" : ", underline=on");
            // A width scale is added only when the factor differs from 1 beyond the tolerance, so
            // a normal-width font leaves no width option.
            if (!font.WidthFactor.EqualsWithEps(1f))
                sb.Append(", width scale={0}".FormatMe(font.WidthFactor.Real2Str()));
            _segment.TextFont = sb.ToString();
        }

        /// <summary>
        /// Center/center returns the point unchanged without measuring the text. Any other
        /// combination measures the text with the current segment's font and lets Math2D work out
        /// the shifted anchor from that size and the rotation.
        /// </summary>
        Point3 GetTextPosByAlign(string text, Point3 pos, float rot, TxtHLocation hLocation, TxtVLocation vLocation)
        {
            if (hLocation.Equals(TxtHLocation.Center) && vLocation.Equals(TxtVLocation.Center))
            {
                return pos;
            }

            Vector3 size = _segment.ComputeTextSize(text);

            return Math2D.GetTextPosByAlign(text, pos, size, rot, hLocation, vLocation);
        }

        /// <summary>
        /// Turns backplane culling off on the current segment. The returned color carries the
        /// texture's name together with the image name.
        /// </summary>
        public override FlexColor InsertTexture(string imageName)
        {
            _segment.Heuristics = "backplane cull=off";
            return new FlexColor(new Texture(imageName).Name, imageName);
        }

        /// <summary>
        /// Each call creates its own segment under /textures/, named with a GUID in "N" format (32
        /// hex digits, no hyphens), so repeated calls never collide. The image is inserted while
        /// that segment is open, and the segment's visibility is switched off.
        /// </summary>
        public override FlexColor InsertTexture(int width, int height, byte[] data)
        {
            string imgName = Guid.NewGuid().ToString("N");
            Segment segment = new Segment("/textures/" + imgName);
            segment.Open();
            segment.Visibility = "everything=off";
            Image image = Geometry.InsertImage(imgName, Point3.Zero, width, height, data);
            segment.Close();
            // The color carries the texture name and the generated image name, which is also the
            // last path part of the texture segment.
            return new FlexColor(new Texture(image, "").Name, imgName);
        }

        #endregion

        /// <summary>
        /// Defines a named line style on the current segment; SetLinePattern(string) can then
        /// select it by that name.
        /// </summary>
        public void DefineLineStyle(string name, string style)
        {
            _segment.InsertLineStyle(name, style);
        }

        #region Segment level operations

        /// <summary>
        /// The first time a renderable is opened it has no segment yet, so one is created under its
        /// parent and registered. Later opens only reopen the segment by GS_ID.
        /// </summary>
        public override void OpenSegment(IRenderable sg)
        {
            if (!_ByIRend.ContainsKey(sg))
            {
                // On either early return nothing is pushed and _segment is left unchanged.
                if (sg.Parent == null)
                {
                    Log.WriteException(new RootNodeEmptyException());
                    return;
                }

                if (sg.Parent != null && !sg.Parent.Attached)
                {
                    Log.WriteException(new NotAttachedParentException());
                    return;
                }

                // The child segment is constructed while the parent is open. The parent is closed
                // again before the child is opened, so only the child remains open.
                Segment segcon = new Segment(sg.Parent.GS_ID);
                segcon.Open();

                _segment = new Segment(NodeHandler.GetSegmentName(sg.Name, sg.GetType().Name, sg.ID));
                segcon.Close();
                _segment.Open();
                // After this registration, a later OpenSegment for the same renderable takes the
                // reopen branch, as long as _ByIRend then contains it.
                _Register(sg, _segment.KeyId);
            }
            else
            {
                _segment = new Segment(sg.GS_ID);
                _segment.Open();
            }

            // Both branches push, so each successful OpenSegment needs exactly one CloseSegment.
            _segments.Push(_segment);
        }

        /// <summary>
        /// Closes the top segment and makes the one below it current again. After the outermost
        /// close, _segment is null. Calling this on an empty stack makes Stack.Pop throw
        /// InvalidOperationException.
        /// </summary>
        public override void CloseSegment()
        {
            var seg = _segments.Pop();
            seg.Close();
            _segment = _segments.Count > 0 ? _segments.Peek() : null;
        }

        /// <summary>
        /// Copies the segment with key oldKey onto the segment of the renderable novy; the
        /// renderable must already have a GS_ID.
        /// </summary>
        public override void CopySegment(long oldKey, IRenderable novy)
        {
            Segment old = new Segment(oldKey);
            Segment nov = new Segment(novy.GS_ID);
            old.Copy(nov);
        }

        /// <summary>
        /// Reads the old selectability before changing it and returns it, so a caller can restore
        /// it later. The old value null maps to Unspecified, "on" maps to Selectable, and any other
        /// string, including "off", maps to NotSelectable.
        /// </summary>
        public override GraphicsLibrary.SegSelectability SetNativeSelection(IRenderable sg, GraphicsLibrary.SegSelectability Selectable)
        {
            Segment seg = new Segment(sg.GS_ID);
            string s = seg.Selectability;

            switch (Selectable)
            {
                case SegSelectability.Selectable:
                    seg.Selectability = "on";
                    break;

                case SegSelectability.NotSelectable:
                    seg.Selectability = "off";
                    break;

                // default also covers other cases.
                default:
                    // Null removes the segment's own selectability setting instead of forcing it
                    // on or off.
                    seg.Selectability = null;
                    break;
            }

            switch (s)
            {
                case null:
                    return SegSelectability.Unspecified;

                case "on":
                    return SegSelectability.Selectable;

                default:
                    return SegSelectability.NotSelectable;
            }
        }

        /// <summary>
        /// Re-parents the renderable's segment under ParentNew's segment, keeping its contents.
        /// </summary>
        public override void MoveRenderableByKey(IRenderable ParentNew, IRenderable what)
        {
            Segment pnew = new Segment(ParentNew.GS_ID);
            Segment child = new Segment(what.GS_ID);
            child.Move(pnew);
        }

        public override void DeleteGeometry(IRenderable id, bool openseg)
        {
            Segment seg = new Segment(id.GS_ID);
            seg.DeleteGeometry();
        }

        /// <summary>
        /// Only exact type matches are deleted; geometries of a subclass of type stay in place.
        /// </summary>
        public override void DeleteGeometryByType(IRenderable id, Type type)
        {
            Segment seg = new Segment(id.GS_ID);
            foreach (Geometry g in seg.Geometries)
            {
                if (g.GetType() == type)
                    g.Delete();
            }
        }

        public override void DeleteShells(IRenderable id)
        {
            DeleteGeometryByType(id, typeof(Shell));
        }

        public override void Delete(IRenderable id)
        {
            Segment seg = new Segment(id.GS_ID);
            seg.Delete();
        }

        public override void DeleteChildren(IRenderable id)
        {
            Segment seg = new Segment(id.GS_ID);
            seg.DeleteChildren();
        }

        /// <summary>
        /// Only geometry, images, includes and references are counted, so a segment that holds
        /// nothing but child segments counts as empty.
        /// </summary>
        public override bool IsEmpty(IRenderable br)
        {
            Segment seg = new Segment(br.GS_ID);
            return seg.Geometries.Count == 0 && seg.Images.Count == 0 && seg.Includes.Count == 0 && seg.References.Count == 0;
        }

        #endregion

        /// <summary>
        /// Builds a comma-terminated visibility list for the flags set in type. The edges group is
        /// always written: it starts with everything=off and then turns on adjacent edges only for
        /// Edges, perimeters for Edges or Perimeters, and interior silhouettes for Edges or
        /// InteriorSilhuettes. Example: Lines|Perimeters with "on" gives
        /// "lines=on,edges=(everything=off, adjacent=off, perimeters=on, interior
        /// silhouettes=off),".
        /// </summary>
        string GetGTVisibilityString(GRAPH_TYPE type, string value)
        {
            string strRet = "";

            if ((type & GRAPH_TYPE.Lines) != 0) strRet += "lines=" + value + ",";
            if ((type & GRAPH_TYPE.Faces) != 0) strRet += "faces=" + value + ",";
            if ((type & GRAPH_TYPE.Text) != 0) strRet += "text=" + value + ",";
            if ((type & GRAPH_TYPE.Markers) != 0) strRet += "markers=" + value + ",";
            // Because this part is always appended, the result is never empty.
            strRet += "edges=" +
                "(" +
                "everything=off" +
                ", adjacent=" + (((type & GRAPH_TYPE.Edges) != 0) ? value : "off") +
                ", perimeters=" + (((type & (GRAPH_TYPE.Edges | GRAPH_TYPE.Perimeters)) != 0) ? value : "off") +
                ", interior silhouettes=" + (((type & (GRAPH_TYPE.Edges | GRAPH_TYPE.InteriorSilhuettes)) != 0) ? value : "off") +
                "),";

            return strRet;
        }

        /// <summary>
        /// Lists only the lines, edges, faces, text and marker flags; other flags add nothing.
        /// Example: Lines|Faces with value v gives "lines=v,faces=v,", and a type with none of
        /// these five flags gives "".
        /// </summary>
        string GetGTColorString(GRAPH_TYPE type, string value)
        {
            string strRet = "";

            if ((type & GRAPH_TYPE.Lines) != 0) strRet += "lines=" + value + ",";
            if ((type & GRAPH_TYPE.Edges) != 0) strRet += "edges=" + value + ",";
            if ((type & GRAPH_TYPE.Faces) != 0) strRet += "faces=" + value + ",";
            if ((type & GRAPH_TYPE.Text) != 0) strRet += "text=" + value + ",";
            if ((type & GRAPH_TYPE.Markers) != 0) strRet += "markers=" + value + ",";

            return strRet;
        }

        public override FlexColor GetColor(GRAPH_TYPE type)
        {
            return FlexColor.Invalid;
        }

        public override ImageLibrary ImageLibrary
        {
            get { return _imageLibrary; }
        }

        /// <summary>
        /// Serializes the whole segment, not only its image geometry. Returns null when the
        /// renderable is detached.
        /// </summary>
        public override byte[] GetImageData(IRenderable br)
        {
            if (br.Attached)
            {
                Segment seg = new Segment(br.GS_ID);
                using (MemoryStream ms = new MemoryStream())
                {
                    seg.Serialize(ms);
                    return ms.ToArray();
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces the segment contents with the serialized data, then renames every Image
        /// geometry found in the result to name. A new Segment is built after deserializing so that
        /// the geometry list is read from the new contents.
        /// </summary>
        public override void SetImageData(IRenderable br, string name, byte[] data)
        {
            if (!br.Attached)
                return;

            using (MemoryStream ms = new MemoryStream(data))
            {
                Segment seg = new Segment(br.GS_ID);
                seg.Deserialize(ms);
            }

            Segment imgStruct = new Segment(br.GS_ID);

            foreach (var geo in imgStruct.Geometries)
            {
                if (geo is Image)
                {
                    (geo as Image).Name = name;
                }
            }
        }

        /// <summary>
        /// Returns the width of the first Image geometry in the segment, or 0 when the renderable
        /// is detached or the segment has no image.
        /// </summary>
        public override int GetImageWidth(IRenderable br)
        {
            if (br.Attached)
            {
                Segment seg = new Segment(br.GS_ID);
                foreach (Geometry geo in seg.Geometries)
                {
                    if (geo is Image)
                    {
                        Image it = geo as Image;
                        return it.Width;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns the height of the first Image geometry in the segment, or 0 when the renderable
        /// is detached or the segment has no image.
        /// </summary>
        public override int GetImageHeight(IRenderable br)
        {
            if (br.Attached)
            {
                Segment seg = new Segment(br.GS_ID);
                foreach (Geometry geo in seg.Geometries)
                {
                    if (geo is Image)
                    {
                        Image it = geo as Image;
                        return it.Height;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// When none of the lines, edges, faces, text or marker flags is set, the segment color is
        /// left untouched. An invalid color clears the whole color setting of the current segment,
        /// including color types that were not requested.
        /// </summary>
        public override void SetColor(GRAPH_TYPE type, FlexColor color)
        {
            string cString = Core.Utils.Utils.ColorToString(color);

            string sType = GetGTColorString(type, cString);
            if (sType != "")
            {
                if (color.IsValid())
                {
                    // The trailing comma from GetGTColorString is trimmed before the list is
                    // applied.
                    _segment.Color = sType.Trim(new char[] { ',' });

                    // Faces also get the color through SetFaceColor. When the color has a color
                    // part, its alpha becomes the face transmission; for example, A = 0.25 gives r
                    // = g = b = 0.75.
                    if ((type & GRAPH_TYPE.Faces) != 0)
                    {
                        _segment.SetFaceColor(color);
                        if (color.HasColor())
                            _segment.Color = string.Format("faces=(transmission=(r={0} g={0} b={0}))", (1F - color.A).Real2Str());
                    }
                }
                else
                {
                    _segment.Color = null;
                }
            }
        }

        public override void SetMarkerSize(float size)
        {
            _segment.MarkerSize = size;
        }

        /// <summary>
        /// Maps each marker symbol to the kernel's symbol string. Any value not listed falls back
        /// to "(*)", the same string as FilledInCircle.
        /// </summary>
        public override void SetMarkerSymbol(MSymbol MarkerSymbol)
        {
            string s = "(*)";
            switch (MarkerSymbol)
            {
                case MSymbol.Dot:
                    s = @".";
                    break;

                case MSymbol.Plus:
                    s = @"+";
                    break;

                case MSymbol.Cross:
                    s = @"X";
                    break;

                case MSymbol.Star:
                    s = @"*";
                    break;

                case MSymbol.FilledInBox:
                    s = @"[*]";
                    break;

                case MSymbol.HollowBox:
                    s = @"[]";
                    break;

                case MSymbol.HollowCrossBox:
                    s = @"[x]";
                    break;

                case MSymbol.FilledInCircle:
                    s = @"(*)";
                    break;

                case MSymbol.OpenCircle:
                    s = @"()";
                    break;

                case MSymbol.OpenCrossCircle:
                    s = @"(x)";
                    break;

                case MSymbol.FilledInDiamond:
                    s = @"<*>";
                    break;

                case MSymbol.HollowDiamond:
                    s = @"<>";
                    break;

                case MSymbol.HollowPlusDiamond:
                    s = @"<+>";
                    break;

                default:
                    break;
            }

            _segment.MarkerSymbol = s;
        }

        /// <summary>
        /// The off string is applied first and the on string second. When visible is true, every
        /// type outside type is switched off and then type is switched on, so only the requested
        /// types stay visible. When visible is false, the off string covers All, so every type is
        /// switched off, not only those in type.
        /// </summary>
        public override void SetVisibility(GRAPH_TYPE type, bool visible)
        {
            GRAPH_TYPE inverted = visible ? ~type : GRAPH_TYPE.All;
            string iString = GetGTVisibilityString(inverted, "off");
            if (iString != "")
            {
                iString = iString.Trim(new char[] { ',' });
                _segment.Visibility = iString;
            }
            if (visible)
            {
                string vString = GetGTVisibilityString(type, "on");
                if (vString != "")
                {
                    vString = vString.Trim(new char[] { ',' });
                    _segment.Visibility = vString;
                }
            }
        }

        public override void SetLineWidthPx(int widthPx)
        {
            _segment.VariableLineWeight = widthPx + "px";
        }

        /// <summary>
        /// Zoomable or printed lines use a variable weight in "oru", formatted with the invariant
        /// culture so that the decimal separator is always a point. Otherwise the width is divided
        /// by the length of the vector that Hoops3d.GetPPM returns for the current segment; for
        /// example, width 2 with length 0.5 gives weight 4.
        /// </summary>
        public override void SetLineWidth(float width, bool zoomable)
        {
            if (zoomable || base.Printing)
            {
                _segment.VariableLineWeight = width.ToString(CultureInfo.InvariantCulture) + "oru";
            }
            else
            {
                var mpp = Hoops3d.GetPPM(_segment);
                _segment.LineWeight = width / mpp.Length;
            }
        }

        /// <summary>
        /// Always divides by the same GetPPM vector length as the non-zoomable branch of
        /// SetLineWidth; there is no zoomable or printing branch here.
        /// </summary>
        public override void SetEdgeWidth(float width)
        {
            var mpp = Hoops3d.GetPPM(_segment);
            _segment.EdgeWeight = width / mpp.Length;
        }

        /// <summary>
        /// Besides the pattern itself, ToOlderRev4440 also sets the "no detail selection" heuristic
        /// on the current segment.
        /// </summary>
        public override void SetLinePattern(LPattern pattern, LCap startCap, LCap endCap)
        {
            string linString = GetLPattern(pattern, startCap, endCap);
            if (linString != "")
                _segment.LinePattern = linString;
            else
                _segment.LinePattern = null;

            if (pattern == LPattern.ToOlderRev4440)
            {
                // Do not try to select geometries within net
                _segment.Heuristics = "no detail selection";
            }
        }

        /// <summary>
        /// Passes the raw string through, for example the name of a style defined with
        /// DefineLineStyle; null clears the pattern.
        /// </summary>
        public void SetLinePattern(string pattern)
        {
            _segment.LinePattern = pattern;
        }

        /// <summary>
        /// Builds a start-cap character, an end-cap character and then the pattern text. Example:
        /// Round, Square and Dashes give "([-- --". ToOlderRev4430 is drawn as Solid.
        /// </summary>
        string GetLPattern(LPattern pattern, LCap startCap, LCap endCap)
        {
            if (pattern == LPattern.ToOlderRev4430)
                pattern = LPattern.Solid;

            string retval = "";

            switch (startCap)
            {
                case LCap.None:
                    retval = "|";
                    break;

                case LCap.Square:
                    retval = "[";
                    break;

                case LCap.Round:
                    retval = "(";
                    break;

                case LCap.Mitre:
                    retval = "<";
                    break;

                default:
                    retval = "";
                    break;
            }

            switch (endCap)
            {
                case LCap.None:
                    retval += "|";
                    break;

                case LCap.Square:
                    retval += "[";
                    break;

                case LCap.Round:
                    retval += "(";
                    break;

                case LCap.Mitre:
                    retval += "<";
                    break;

                // An end cap outside the four listed cases resets the string, which also drops the
                // start cap, so only the pattern is left.
                default:
                    retval = "";
                    break;
            }

            switch (pattern)
            {
                case LPattern.Solid:
                    retval += "---";
                    break;

                case LPattern.LongDash:
                    retval += "- -";
                    break;

                case LPattern.Dashes:
                    retval += "-- --";
                    break;

                case LPattern.Phantom:
                    retval += "phantom";
                    break;

                case LPattern.Dots:
                    retval += "...";
                    break;

                case LPattern.Hidden:
                    retval += "-.-.";
                    break;

                case LPattern.FineDashes:
                    retval += "-..";
                    break;

                case LPattern.ThinDashed:
                    retval += "-...";
                    break;

                case LPattern.Center:
                    retval += "center";
                    break;

                case LPattern.ArrowheadPatternMillimeters:
                    retval += "arrowhead";
                    break;

                case LPattern.ArrowtailPatternMillimeters:
                    retval += "arrowtail";
                    break;

                case LPattern.ArrowBothPatternMillimeters:
                    retval += "arrowboth";
                    break;

                case LPattern.ArrowheadPatternPixels:
                    retval += "arrowhead_px";
                    break;

                case LPattern.ArrowtailPatternPixels:
                    retval += "arrowtail_px";
                    break;

                case LPattern.ArrowBothPatternPixels:
                    retval += "arrowboth_px";
                    break;

                // Patterns whose enum name starts with "ACAD" are passed on by that name after the
                // caps. Any other unlisted pattern replaces the whole string with "---", dropping
                // the caps as well.
                default:
                    if (pattern.ToString().StartsWith("ACAD"))
                    {
                        retval += pattern.ToString();
                    }
                    else
                    {
                        retval = "---";
                    }
                    break;
            }

            return retval;
        }

        public override void SetEdgePattern(EPattern pattern)
        {
            string edString = GetEPattern(pattern);
            if (edString != "")
                _segment.EdgePattern = edString;
            else
                _segment.EdgePattern = null;
        }

        /// <summary>
        /// Maps edge patterns to kernel pattern strings; unlisted values draw as solid "---".
        /// </summary>
        string GetEPattern(EPattern pattern)
        {
            switch (pattern)
            {
                case EPattern.Solid:
                    return "---";

                case EPattern.LongDash:
                    return "- -";

                case EPattern.Dashes:
                    return "---- ----";

                case EPattern.Dots:
                    return "....";

                case EPattern.Hidden:
                    return "-.-.";

                case EPattern.FineDashes:
                    return "-..-..";

                case EPattern.ThinDashed:
                    return "-...";

                case EPattern.Center:
                    return "center";

                case EPattern.Phantom:
                    return "phantom";

                default:
                    return "---";
            }
        }

        /// <summary>
        /// Any pattern not listed, including a None-like value, sets null and so removes the
        /// segment's own face pattern.
        /// </summary>
        public override void SetFacePattern(FPattern pattern)
        {
            switch (pattern)
            {
                case FPattern.Solid:
                    _segment.FacePattern = "solid";
                    break;

                case FPattern.Hash:
                    _segment.FacePattern = "##";
                    break;

                case FPattern.Cross:
                    _segment.FacePattern = "==";
                    break;

                case FPattern.Bar:
                    _segment.FacePattern = "||";
                    break;

                case FPattern.Backslash:
                    _segment.FacePattern = "\\";
                    break;

                case FPattern.Slash:
                    _segment.FacePattern = "//";
                    break;

                case FPattern.Colon:
                    _segment.FacePattern = "::";
                    break;

                case FPattern.Diamond:
                    _segment.FacePattern = "<><>";
                    break;

                case FPattern.Box:
                    _segment.FacePattern = "[][]";
                    break;

                default:
                    _segment.FacePattern = null;
                    break;
            }
        }

        /// <summary>
        /// A solid pattern uses patternColor as the face color. Any other pattern uses
        /// backgroundColor for the faces and patternColor as the contrast color. The transmission
        /// comes from the alpha of whichever color is used for the faces.
        /// </summary>
        public override void SetFaceStyle(FPattern pattern, FlexColor backgroundColor, FlexColor patternColor)
        {
            SetFacePattern(pattern);

            var color = pattern == FPattern.Solid ? patternColor : backgroundColor;
            _segment.Color = string.Format("face = {0}", Core.Utils.Utils.ColorToString(color));
            _segment.Color = string.Format("face contrast = {0}", Core.Utils.Utils.ColorToString(patternColor));
            _segment.Color = string.Format("faces=(transmission=(r={0} g={0} b={0}))", (1F - color.A).Real2Str());
        }

        /// <summary>
        /// Only the first Shell in the current segment is recolored; a segment without a shell is
        /// left unchanged.
        /// </summary>
        public override void SetFacesColor(int[] faceIndices, FlexColor color)
        {
            foreach (Geometry geom in _segment.Geometries)
            {
                if (geom is Shell)
                {
                    ((Shell)geom).SetFaceColors(faceIndices, color);
                    break;
                }
            }
        }

        /// <summary>
        /// Only the first Shell in the current segment is changed; if there is none, nothing
        /// happens.
        /// </summary>
        public override void SetVertexColor(int index, FlexColor color)
        {
            foreach (Geometry geom in _segment.Geometries)
            {
                if (geom is Shell)
                {
                    ((Shell)geom).set_VertexColor(index, color);
                    break;
                }
            }
        }

        /// <summary>
        /// Only the first Shell in the current segment is changed; if there is none, nothing
        /// happens.
        /// </summary>
        public override void SetFaceColor(int index, FlexColor color)
        {
            foreach (Geometry geom in _segment.Geometries)
            {
                if (geom is Shell)
                {
                    ((Shell)geom).set_FaceColor(index, color);
                    break;
                }
            }
        }

        #region Text handling

        /// <summary>
        /// Measures the text with the attributes of br's own segment, not the current one; returns
        /// Vector3.Invalid when br is detached.
        /// </summary>
        public override Vector3 GetTextSize(IRenderable br, string text)
        {
            if (!br.Attached)
                return Vector3.Invalid;

            Segment seg = new Segment(br.GS_ID);
            return seg.ComputeTextSize(text);
        }

        public override void SetTextAlignment(TxtHLocation hLocation, TxtVLocation vLocation)
        {
            SetTextAlignment(hLocation, vLocation, TxtAlignment.Center);
        }

        /// <summary>
        /// Builds a three-character code: horizontal location (* &lt; &gt;), vertical location (* ^
        /// v) and line justification ([ ] |). Example: Left, Top, Right gives "&lt;^]". Values not
        /// listed count as centered.
        /// </summary>
        public override void SetTextAlignment(TxtHLocation hLocation, TxtVLocation vLocation, TxtAlignment tAlignment)
        {
            string alignment = "";
            switch (hLocation)
            {
                case TxtHLocation.Center:
                    alignment = "*";
                    break;
                case TxtHLocation.Left:
                    alignment = "<";
                    break;
                case TxtHLocation.Right:
                    alignment = ">";
                    break;
                default:
                    alignment = "*";
                    break;
            }

            switch (vLocation)
            {
                case TxtVLocation.Center:
                    alignment += "*";
                    break;
                case TxtVLocation.Top:
                    alignment += "^";
                    break;
                case TxtVLocation.Bottom:
                    alignment += "v";
                    break;
                default:
                    alignment += "*";
                    break;
            }

            switch (tAlignment)
            {
                case TxtAlignment.Left:
                    alignment += "[";
                    break;
                case TxtAlignment.Right:
                    alignment += "]";
                    break;
                case TxtAlignment.Center:
                    alignment += "|";
                    break;
                default:
                    alignment += "|";
                    break;
            }

            if (hLocation == TxtHLocation.Center && vLocation == TxtVLocation.Center)
                _segment.TextAlignment = null;

            _segment.TextAlignment = alignment;
        }

        /// <summary>
        /// Acts on br's segment directly, so no OpenSegment is needed. It sets the text path and
        /// makes the text rotation follow that path.
        /// </summary>
        public override void SetTextPath(IRenderable br, Vector3 dir)
        {
            if (!br.Attached)
                return;

            Segment seg = new Segment(br.GS_ID);
            seg.TextPath = dir;
            seg.TextFont = "rotation=follow path";
        }

        /// <summary>
        /// The angle is given in radians and written in degrees with the invariant culture; for
        /// example, π/2 gives "rotation=90".
        /// </summary>
        public override void SetTextRotation(IRenderable br, float angle)
        {
            if (!br.Attached)
                return;

            var sg = new Segment(br.GS_ID);
            sg.TextFont = string.Format(CultureInfo.InvariantCulture, "rotation={0}", angle.RadiansToDegrees());
        }

        /// <summary>
        /// Moves only the Text geometries held directly in br's segment; text in child segments is
        /// not moved.
        /// </summary>
        public override void MoveText(IRenderable br, Vector3 rel)
        {
            if (!br.Attached)
                return;

            foreach (var g in new Segment(br.GS_ID).Geometries)
            {
                if (g is Text)
                    ((Text)g).Position += rel;
            }
        }

        #endregion

        #region Attribute handling

        /// <summary>
        /// Unlisted algorithms fall back to "hzb". If br's segment is not already on top of the
        /// stack, it is opened just for this call and then closed, which makes the previous segment
        /// current again. If br has no segment yet, OpenSegment creates one.
        /// </summary>
        public override void SetHSRA(IRenderable br, HSRA algorithm)
        {
            string sOpt = "hsra = ";
            switch (algorithm)
            {
                case HSRA.FastHiddenLine:
                    sOpt += "fast hidden line";
                    break;

                case HSRA.HiddenLine:
                    sOpt += "hidden line";
                    break;

                case HSRA.HWZbuffer:
                    sOpt += "hzb";
                    break;

                case HSRA.Painters:
                    sOpt += "painters";
                    break;

                case HSRA.Priority:
                    sOpt += "priority";
                    break;

                case HSRA.SWZbuffer:
                    sOpt += "szb";
                    break;

                case HSRA.Zsort:
                    sOpt += "Z-sort only";
                    break;

                default:
                    sOpt += "hzb";
                    break;
            }

            bool isCurrent = _segments.Count > 0 && _segments.Peek() != null && _segments.Peek().KeyId == br.GS_ID;
            if (!isCurrent)
                OpenSegment(br);

            _segment.RenderingOptions = sOpt;

            if (!isCurrent)
                CloseSegment();
        }

        public override void SetBackplaneCulling(bool value)
        {
            _segment.Heuristics = value ? "backplane cull = on" : "backplane cull = off";
        }

        public override void SetOcclusionCulling(bool value)
        {
            // Disabling sets "no culling"; enabling assigns an empty heuristics string.
            if (!value)
                _segment.Heuristics = "no culling";
            else _segment.Heuristics = "";
        }

        public override int GetPriority()
        {
            return _segment.Priority;
        }

        public override void SetPriority(int priority)
        {
            _segment.Priority = priority;
        }

        public override Point3[] GetClipRegion()
        {
            return _segment.ClipRegion;
        }

        public override void SetClipRegion(Point3[] points)
        {
            _segment.ClipRegion = points;
        }

        /// <summary>
        /// Like the three methods after it, this reads the bounds from br's segment without opening
        /// it, and returns the invalid value when the renderable is detached.
        /// </summary>
        public override Box GetBoundingBox(IRenderable ir)
        {
            if (!ir.Attached) return Box.Invalid;
            return new Segment(ir.GS_ID).BoundingBox;
        }

        public override Box GetBoundingBoxLocal(IRenderable ir)
        {
            if (!ir.Attached) return Box.Invalid;
            return new Segment(ir.GS_ID).BoundingBoxLocal;
        }

        public override Sphere GetBoundingSphere(IRenderable ir)
        {
            if (!ir.Attached) return Sphere.Invalid;
            return new Segment(ir.GS_ID).BoundingSphere;
        }

        public override Sphere GetBoundingSphereLocal(IRenderable ir)
        {
            if (!ir.Attached) return Sphere.Invalid;
            return new Segment(ir.GS_ID).BoundingSphereLocal;
        }

        /// <summary>
        /// Enabling masks scaling from both the camera and the model transforms. Disabling removes
        /// only the "mask transform" option and leaves the segment's other rendering options in
        /// place.
        /// </summary>
        public override void SetNonScalable(IRenderable ir, bool enable)
        {
            if (!ir.Attached) return;

            if (enable)
                new Segment(ir.GS_ID).RenderingOptions = string.Format("mask transform = (camera = scale, model = scale)");
            else
                new Segment(ir.GS_ID).set_RenderingOption("mask transform", null);
        }

        public override void MakeNonScalable(IRenderable ir)
        {
            if (!ir.Attached) return;

            new Segment(ir.GS_ID).MakeNonScalable();
        }

        /// <summary>
        /// Gathers the geometries of the segment and everything below it, then joins their vertex
        /// buffers in the order they were collected. Returns null, not an empty array, when nothing
        /// is found or br is detached.
        /// </summary>
        public override Point3[] GetVerticesOfIncludedSegments(IRenderable br)
        {
            List<Geometry> geometries;
            GetIncludedGeometries(br, out geometries);

            if (geometries.IsNullOrEmpty())
                return null;

            var points = new List<Point3>();
            foreach (var geometry in geometries)
            {
                points.AddRange(geometry.GetVertexBuffer());
            }

            return points.ToArray();
        }

        /// <summary>
        /// A count of -1 returns the whole vertex array; any other count returns count vertices
        /// starting at index. Returns null when the segment has no shell.
        /// </summary>
        public override Point3[] GetShellPoints(IRenderable br, int index, int count)
        {
            Shell shell = GetShell(br);

            if (shell == null)
                return null;

            if (count == -1)
                return shell.VertexArray;
            else
                return shell.get_VertexArray(index, count);
        }

        /// <summary>
        /// A count of -1 returns the whole face list; otherwise count entries are returned starting
        /// at index. Returns null when there is no shell.
        /// </summary>
        public override int[] GetShellFaces(IRenderable br, int index, int count)
        {
            Shell shell = GetShell(br);

            if (shell == null)
                return null;

            if (count == -1)
                return shell.FaceArray;
            else
                return shell.get_FaceArray(index, count);
        }

        /// <summary>
        /// A count of -1 returns all normals; otherwise count normals are returned starting at
        /// index. Returns null when there is no shell.
        /// </summary>
        public override Vector3[] GetShellNormals(IRenderable br, int index, int count)
        {
            Shell shell = GetShell(br);

            if (shell == null)
                return null;

            if (count == -1)
                return shell.NormalArray;
            else
                return shell.get_NormalArray(index, count);
        }

        /// <summary>
        /// A count of -1 returns all texture coordinates; otherwise count entries are returned
        /// starting at index. Returns null when there is no shell.
        /// </summary>
        public override TCoord[] GetShellTexCoords(IRenderable br, int index, int count)
        {
            Shell shell = GetShell(br);

            if (shell == null)
                return null;

            if (count == -1)
                return shell.TexCoordArray;
            else
                return shell.get_TexCoordArray(index, count);
        }

        /// <summary>
        /// Returns the first Shell held directly in br's segment, or null when br is detached or
        /// the segment has no shell.
        /// </summary>
        Shell GetShell(IRenderable br)
        {
            Common.RedPillMod.Assert(br.Attached, "dev.user", "GetShell method called with detached renderable. Run Forest run! ");

            if (!br.Attached)
                return null;

            Segment seg = new Segment(br.GS_ID);
            foreach (Geometry geometry in seg.Geometries)
            {
                if (geometry is Shell)
                    return geometry as Shell;
            }

            return null;
        }

        /// <summary>
        /// The out list is always created first, so callers get an empty list rather than null when
        /// br is detached.
        /// </summary>
        void GetIncludedGeometries(IRenderable br, out List<Geometry> geometries)
        {
            geometries = new List<Geometry>();

            if (!br.Attached)
                return;

            Segment seg = new Segment(br.GS_ID);
            geometries.AddRange(HoopsLibrary_New.GetGeometriesRecursively(seg));
        }

        public override void SetStaticModel(IRenderable br, bool enable)
        {
            if (!br.Attached)
                return;

            Segment seg = new Segment(br.GS_ID);
            seg.Heuristics = enable ? "static model=on" : "static model=off";
        }

        public override void SetPolygonHandedness(IRenderable br, Handedness handedness)
        {
            if (!br.Attached)
                return;

            Segment seg = new Segment(br.GS_ID);
            seg.Heuristics = "polygon handedness=" + (handedness == Handedness.left ? "left" : "right");
        }

        #endregion

        #region Internal visuals

        public override LibraryType LibraryType
        {
            get { return LibraryType.Hoops; }
        }

        public override void Serialize(IRenderable ir, Stream s)
        {
            if (ir.Attached)
              new Segment(ir.GS_ID).Serialize(s);
        }

        public override void Deserialize(IRenderable ir, Stream s)
        {
            if (ir.Attached)
              new Segment(ir.GS_ID).Deserialize(s);
        }

        /// <summary>
        /// Serializes the whole segment into _ms, rewinds it and returns its length. The caller
        /// then calls Serialize(ir, bytes) until it returns 0, and finally EndSerialize. Example:
        /// 10000 bytes read with a 4096-byte buffer come back as 4096, 4096, 1808, then 0.
        /// </summary>
        public override int BeginSerialize(IRenderable ir)
        {
            if (ir.Attached)
            {
                _ms = new MemoryStream();
                Segment s = new Segment(ir.GS_ID);
                s.Serialize(_ms);
                _ms.Position = 0;
                return (int)_ms.Length;
            }

            return 0;
        }

        public override int Serialize(IRenderable ir, byte[] bytes)
        {
            if (ir.Attached)
            {
                // Copies at most one buffer's worth of bytes, or whatever is left if that is less,
                // and moves the read position forward.
                int cnt = Math.Min(bytes.Length, (int)(_ms.Length - _ms.Position));
                if (cnt > 0)
                    _ms.Read(bytes, 0, cnt);
                return cnt;
            }

            return 0;
        }

        /// <summary>
        /// Releases the buffer; a new transfer then has to start with BeginSerialize again.
        /// </summary>
        public override void EndSerialize(IRenderable ir)
        {
            if (ir.Attached)
            {
                _ms.Close();
                _ms = null;
            }
        }

        /// <summary>
        /// Starts a fresh buffer for incoming chunks. Returns false for a detached renderable, in
        /// which case the chunk and end calls do nothing.
        /// </summary>
        public override bool BeginDeserialize(IRenderable ir, int size)
        {
            if (ir.Attached)
            {
                _ms = new MemoryStream();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Appends the first count bytes. A null or empty array is ignored, and count must not
        /// exceed bytes.Length or MemoryStream.Write throws.
        /// </summary>
        public override void Deserialize(IRenderable ir, byte[] bytes, int count)
        {
            if (ir.Attached && bytes != null && bytes.Length > 0)
            {
                _ms.Write(bytes, 0, count);
            }
        }

        /// <summary>
        /// Rewinds the collected bytes and loads them into the segment. The finally block releases
        /// the buffer even if loading throws.
        /// </summary>
        public override void EndDeserialize(IRenderable ir)
        {
            if (ir.Attached)
            {
                try
                {
                    _ms.Position = 0;
                    Segment s = new Segment(ir.GS_ID);
                    s.Deserialize(_ms);
                }
                finally
                {
                    _ms.Close();
                    _ms = null;
                }
            }
        }

        #endregion

        #region Matrix handling

        /// <summary>
        /// Returns the segment's own matrix; GetNetMatrix below returns the net matrix. Both give
        /// Matrix4.Invalid when the renderable is detached.
        /// </summary>
        public override Matrix4 GetMatrix(IRenderable ir)
        {
            if (!ir.Attached)
                return Matrix4.Invalid;

            Segment s = new Segment(ir.GS_ID);
            return s.Matrix;
        }

        public override Matrix4 GetNetMatrix(IRenderable ir)
        {
            if (!ir.Attached)
                return Matrix4.Invalid;

            Segment s = new Segment(ir.GS_ID);
            return s.NetMatrix;
        }

        public override void SetMatrix(IRenderable ir, Matrix4 m)
        {
            if (!ir.Attached)
                return;

            Segment s = new Segment(ir.GS_ID);
            s.Matrix = m;
        }

        /// <summary>
        /// Applies m to the segment's existing matrix, while SetMatrix replaces it. The geometry
        /// coordinates themselves are not changed.
        /// </summary>
        public override void TransformMatrix(IRenderable ir, Matrix4 m)
        {
            if (!ir.Attached)
                return;

            Segment s = new Segment(ir.GS_ID);
            s.TransformBy(m);
        }

        /// <summary>
        /// Applies m to the coordinates of each geometry held directly in the segment; the segment
        /// matrix and child segments are left as they are.
        /// </summary>
        public override void TransformGeometry(IRenderable ir, Matrix4 m)
        {
            if (!ir.Attached)
                return;

            var s = new Segment(ir.GS_ID);
            foreach (Geometry geom in s.Geometries)
            {
                geom.TransformBy(m);
            }
        }

        /// <summary>
        /// Assigns m as the texture matrix, replacing any matrix already there.
        /// </summary>
        public override void TransformTexture(IRenderable ir, Matrix4 m)
        {
            if (!ir.Attached)
                return;

            Segment s = new Segment(ir.GS_ID);
            s.Texture.Matrix = m;
        }

        /// <summary>
        /// The remaining methods in this region only pass their arguments on to the kernel's matrix
        /// and quaternion helpers and keep no state.
        /// </summary>
        public override Plane TransformPlane(Plane plane, Matrix4 m)
        {
            return Algorithm.TransformPlane(plane, m);
        }

        public override Matrix4 GetTranslationMatrix(Vector3 t)
        {
            return HMatrix.FromTranslation(t);
        }

        public override Matrix4 GetRotationMatrix(Vector3 r)
        {
            return HMatrix.FromRotation(r);
        }

        public override Matrix4 GetRotationMatrix(Vector3 r, Point3 c)
        {
            return HMatrix.FromRotation(r, c);
        }

        public override Matrix4 GetRotationMatrix(Vector3 v1, Vector3 v2)
        {
            return HMatrix.FromRotation(v1, v2);
        }

        public override Matrix4 GetRotationMatrix(float angle, Vector3 axis)
        {
            return HMatrix.FromRotation(angle, axis);
        }

        public override Matrix4 GetScaleMatrix(Vector3 s)
        {
            return HMatrix.FromScale(s);
        }

        public override double GetMatrixDeterminant(Matrix4 m)
        {
            return HMatrix.Determinant(m);
        }

        public override Matrix4 GetMatrixAdjoint(Matrix4 m)
        {
            return HMatrix.Adjoint(m);
        }

        public override Matrix4 GetMatrixInverse(Matrix4 m)
        {
            return HMatrix.Inverse(m);
        }

        public override Matrix4 MultiplyMatrices(Matrix4 m1, Matrix4 m2)
        {
            return HMatrix.Multiply(m1, m2);
        }

        public override Matrix4 QuaternionToMatrix(Quaternion q)
        {
            return HQuaternion.ToMatrix(q);
        }

        public override Quaternion MatrixToQuaternion(Matrix4 m)
        {
            return HQuaternion.FromMatrix(m);
        }

        #endregion

        #region Device coordinates handling

        /// <summary>
        /// The coordinate conversions below all work through the renderable's segment and, unlike
        /// most methods in this class, do not check Attached first.
        /// </summary>
        public override Point3 PixelToWorld(IRenderable ir, Point3 point)
        {
            Segment s = new Segment(ir.GS_ID);
            return s.PixelToWorld(point);
        }

        public override Point3 PixelToWorld(IRenderable ir, Point3 point, Plane clipPlane)
        {
            Segment s = new Segment(ir.GS_ID);
            return s.PixelToWorld(point, clipPlane);
        }

        public override Point3 PixelToWorld(IRenderable ir, Point3 point, Ray clipRay)
        {
            Segment s = new Segment(ir.GS_ID);
            return s.PixelToWorld(point, clipRay);
        }

        public override Point3 WindowToPixel(IRenderable ir, Point3 point)
        {
            Segment s = new Segment(ir.GS_ID);
            return s.WindowToPixel(point);
        }

        public override Point3 WindowToViewpoint(IRenderable ir, Point3 point)
        {
            Segment s = new Segment(ir.GS_ID);
            return s.WindowToViewpoint(point);
        }

        public override Point3 WindowToWorld(IRenderable ir, Point3 point)
        {
            Segment s = new Segment(ir.GS_ID);
            return s.WindowToWorld(point);
        }

        public override Point3 WorldToPixel(IRenderable ir, Point3 point)
        {
            Segment s = new Segment(ir.GS_ID);
            return s.WorldToPixel(point);
        }

        public override Point3 WorldToViewpoint(IRenderable ir, Point3 point)
        {
            Segment s = new Segment(ir.GS_ID);
            return s.WorldToViewpoint(point);
        }

        public override Point3 WorldToWindow(IRenderable ir, Point3 point)
        {
            Segment s = new Segment(ir.GS_ID);
            return s.WorldToWindow(point);
        }

        #endregion

        #region Structure handling

        /// <summary>
        /// Builds a tree that mirrors the segment hierarchy depth-first, with each node typed by
        /// MapSegment. The root node comes from ir's own segment.
        /// </summary>
        public override StructureInfo GetStructure(IRenderable ir)
        {
            Segment root = new Segment(ir.GS_ID);
            StructureInfo ret = new StructureInfo(root.KeyId, root.Name, MapSegment(root));

            ReadStructRecursive(root, ret.Children);

            return ret;
        }

        void ReadStructRecursive(Segment seg, List<StructureInfo> ls)
        {
            foreach (Segment s in seg.Children)
            {
                StructureInfo child = new StructureInfo(s.KeyId, s.Name, MapSegment(s));
                ls.Add(child);
                ReadStructRecursive(s, child.Children);
            }
        }

        /// <summary>
        /// A segment holding any shell is classed as a shell. Other geometry makes it an entity,
        /// and no geometry makes it a group. Example: one polyline and one shell give R3DFileShell.
        /// </summary>
        Type MapSegment(Segment seg)
        {
            foreach (Geometry g in seg.Geometries)
            {
                if (g is Shell)
                    return typeof(R3DFileShell);
            }

            if (seg.Geometries.Count > 0)
                return typeof(R3DFileEntity);
            else
                return typeof(R3DFileGroup);
        }

        protected override string GetStructureUnicodeOption_Name(long key)
        {
            var seg = new Segment(key);
            return seg.get_UnicodeOption("_name");
        }

        protected override string GetStructureUserOption_Name(long key)
        {
            Segment seg = new Segment(key);
            return seg.get_UserOption("_name");
        }

        /// <summary>
        /// True only when the option is exactly "true"; a missing option counts as false.
        /// </summary>
        protected override bool GetStructureUserOption_TransferSelection(long key)
        {
            Segment seg = new Segment(key);
            return seg.get_UserOption("TransferSelection") == "true";
        }

        /// <summary>
        /// True unless the option is exactly "false", so a missing option counts as visible.
        /// </summary>
        protected override bool GetStructureUserOption_TreeNodeVisible(long key)
        {
            Segment seg = new Segment(key);
            return seg.get_UserOption("TreeNodeVisible") != "false";
        }

        /// <summary>
        /// True only when the option is exactly "true"; a missing option counts as false.
        /// </summary>
        protected override bool GetStructureUserOption_IgnoreNode(long key)
        {
            Segment seg = new Segment(key);
            return seg.get_UserOption("IgnoreNode") == "true";
        }

        /// <summary>
        /// Walks from the segment up toward the root "/". If any segment on that path has its own
        /// valid face color, the net face color of the starting segment is returned; otherwise the
        /// result is FlexColor.Invalid.
        /// </summary>
        protected override FlexColor GetStructureUserOption_NetFaceColor(long key)
        {
            Segment seg = new Segment(key);

            while (seg != null && seg.Path != "/")
            {
                FlexColor faceColor = seg.FaceColor;
                if (faceColor.IsValid())
                    return (new Segment(key)).NetFaceColor;

                seg = seg.Parent;
            }

            return FlexColor.Invalid;
        }

        protected override bool HasGeometry(long key)
        {
            Segment seg = new Segment(key);
            return seg.Geometries.Count > 0;
        }

        #endregion

        #region Triangulation

        public override int[] Triangulate(Point3[] points, int[] faces)
        {
            return Algorithm.Triangulate(points, faces);
        }

        /// <summary>
        /// Converts each non-shell geometry held directly in seg into a shell, using options when
        /// they are given. With remove set, an original is deleted only when its shell was actually
        /// created.
        /// </summary>
        void Tesselate(Segment seg, bool remove, string options)
        {
            foreach (Geometry geom in seg.Geometries)
            {
                if (geom is Shell)
                    continue;
                Shell shl = options == null ? seg.InsertShell(geom) : seg.InsertShell(geom, options);

                if (remove && shl != null)
                    geom.Delete();
            }
        }


        #endregion

        /// <summary>
        /// Passes null options, so the shells are built with the kernel's default settings.
        /// </summary>
        public override void Tesselate(IRenderable br, bool remove)
        {
            if (!br.Attached)
                return;

            Segment seg = new Segment(br.GS_ID);
            Tesselate(seg, remove, null);
        }

        public override void Tesselate(float quality) { }
        /// <summary>
        /// Does nothing for a detached renderable; otherwise it passes the level count and
        /// reduction ratio straight to the segment.
        /// </summary>
        public override void GenerateLOD(IRenderable br, int numOfLODLevels, float reductionRatio)
        {
            if (!br.Attached)
                return;

            Segment seg = new Segment(br.GS_ID);
            seg.GenerateLOD(numOfLODLevels, reductionRatio);
        }

        public override void ShowNormals(float length) { }
    }
}
