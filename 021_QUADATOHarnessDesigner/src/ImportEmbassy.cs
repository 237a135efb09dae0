/*
 * Converts a connector export and a harness export, chosen by the user in two file dialogs, into
 * comma-separated text files written next to each source file. It also turns the bundle routes in
 * the harness export into bundle occurrences in a designer workspace. RewriteFiles runs each
 * chosen file through RewriteFile with a converter. FileConn rewrites connector rows with
 * recomputed rotations. FileHarness emits wire rows and, as a side effect, fills the shared static
 * bundle table from its bundle definition and path sections. CreateBundles reads that table
 * afterwards, so it needs an earlier RewriteFiles call that processed a harness file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using System.Windows.Forms;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Designer
{
    public static class ImportEmbassy
    {
        /// <summary>
        /// Signature for a whole-file converter: RewriteFile passes it the full file text and
        /// writes whatever text it returns.
        /// </summary>
        private delegate string ProcessLine(string line);
        /// <summary>
        /// Bundle definitions keyed by bundle name. The table is replaced with an empty one at the
        /// start of RewriteFiles, filled only while a harness file is processed, and read by
        /// CreateBundles.
        /// </summary>
        private static Dictionary<string, EmBundle> _blist;

        public static void RewriteFiles()
        {
            // Reset first so that bundles from an earlier import are dropped even if the user
            // cancels both dialogs.
            _blist = new Dictionary<string, EmBundle>();
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "Connector file | *.cnn";
            op.CheckFileExists = true;
            op.Title = "Open Embassy Export Connector file";
            if (op.ShowDialog() == DialogResult.OK)
            {
                RewriteFile(op.FileName, FileConn);
            }
            // The same dialog is reused for the second pick, and cancelling the first pick does
            // not skip this one.
            op.Filter = "Harness file | *.dat";
            op.Title = "Open Embassy Export Harness file";
            if (op.ShowDialog() == DialogResult.OK)
            {
                RewriteFile(op.FileName, FileHarness);
            }
        }

        private static void RewriteFile(string path, ProcessLine procFile)
        {
            string content = File.ReadAllText(path);
            int lastDot = path.LastIndexOf('.');
            // The output name swaps the last dot for an underscore and appends a suffix, so
            // "C:\exp\conn.cnn" becomes "C:\exp\conn_cnn_HEX.txt". Any existing output is deleted
            // and replaced.
            string directory = path.Substring(0,lastDot) + "_"+ path.Substring(lastDot+1) + "_HEX.txt";
            if (File.Exists(directory))
            {
                File.Delete(directory);
            }
            File.WriteAllText(directory, procFile(content));
        }

        private static string FileConn(string file)
        {
            string ret = "";
            string[] lines = file.Split('\n');
            // Starts true so that rows before any header are converted too.
            bool canWrite = true;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                if (line.Length == 0) continue;
                // Any header turns output off. A "*07*" header turns it off and at once back on,
                // then is skipped itself, so only that section's rows and the rows before the
                // first header pass on.
                if (canWrite && line.StartsWith("*")) canWrite = false;
                if (!canWrite && line.StartsWith("*07*"))
                {
                    canWrite = true;
                    continue;
                }
                else if (canWrite && !line.StartsWith("#"))
                {
                    // Splitting on '\n' leaves the '\r' of CRLF endings, so it is trimmed before
                    // the fields are split. Rows that LineConn rejects come back empty and are
                    // left out.
                    string newLine = LineConn(line.TrimEnd('\r'));
                    if (newLine.Length > 0)
                    {
                        ret += newLine + "\r\n";
                    }
                }
            }
            return ret;
        }

        private static string FileHarness(string file)
        {
            string ret = "";
            // Splitting on both characters turns each CRLF into an extra empty entry. Empty
            // entries reach the section handlers, which reject them because a blank row has only
            // one field.
            string[] lines = file.Split(new[] {'\r', '\n'});
            int section = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                if (line.Length > 0 && line.StartsWith("*"))
                {
                    // The section number comes from the two characters after the "*", so "*03"
                    // gives 3. If they are not a number, TryParse sets section to 0, and the rows
                    // that follow are ignored until the next header.
                    Int32.TryParse(line.Substring(1, 2), out section);
                    continue;
                }
                else if (line.Length > 0 && line.StartsWith("#")) continue;
                string newLine = "";
                // Only section 4 yields output rows. Sections 3 and 6 return empty strings and
                // fill the bundle table instead, so a bundle's section 3 row must come before its
                // section 6 rows or the name lookup in LineBundlePath fails.
                switch (section)
                {
                    case 3:
                        newLine = LineBundleDef(line);
                        break;
                    case 6:
                        newLine = LineBundlePath(line);
                        break;
                    case 4:
                        newLine = LineWire(line);
                        break;
                }

                if (newLine.Length > 0)
                {
                    ret += newLine + "\r\n";
                }
            }
            return ret;
        }

        private static string LineConn(string line)
        {
            string[] words = line.Split(',');
            // Rows with any other field count are dropped. Fields 7 to 9 are the X, Y and Z
            // rotations in degrees.
            if (words.Length != 10) return "";
            float rx = AngleUtils.DegreesToRadians(ParseReal(words[7]));
            float ry = AngleUtils.DegreesToRadians(ParseReal(words[8]));
            float rz = AngleUtils.DegreesToRadians(ParseReal(words[9]));
            Vector3 vrot =  TransformRotation(rx, ry, rz);
            // Output order is field 3, field 0, fields 4 to 6, then the recomputed angles. Decimal
            // commas from the current-culture ToString are turned into dots so each angle stays a
            // single field.
            return words[3]+","+words[0]+","+words[4]+","+words[5]+"," +words[6]+","+AngleUtils.RadiansToDegrees(vrot.X).ToString().Replace(',','.')+","+AngleUtils.RadiansToDegrees(vrot.Y).ToString().Replace(',', '.')+","+AngleUtils.RadiansToDegrees(vrot.Z).ToString().Replace(',', '.');
        }
        private static string LineBundleDef(string line)
        {
            string[] words = line.Split(',');
            // Fields used: 0 is the quoted name, 1 to 3 are red, green and blue cast to byte, and
            // 4 is the quoted harness ID. A repeated name makes Dictionary.Add throw.
            if (words.Length < 8) return "";
            EmBundle b = new EmBundle(words[0].Trim('"'),(byte)ParseReal(words[1]), (byte)ParseReal(words[2]), (byte)ParseReal(words[3]), words[4].Trim('"'));
            _blist.Add(b.Name, b);
            return "";
        }
        private static string LineBundlePath(string line)
        {
            string[] words = line.Split(',');
            // Fields used: 0 is the quoted bundle name, 1 is the one-based point order, and 2 to 4
            // are the position.
            if (words.Length < 5) return "";
            EmPoint pt = null;
            Point3 pos = new Point3(ParseReal(words[2]), ParseReal(words[3]), ParseReal(words[4]));
            // Reuses an end point of any bundle that already has one at this position. For
            // example, if bundle A ends at (10,0,0) and bundle B's path row is at (10,0,0), B gets
            // A's object, its count reaches 2, and it becomes shared.
            foreach (EmBundle bnd in _blist.Values)
            {
                pt = bnd.HasPoint(pos);
                if (pt != null) break;
            }
            if (pt == null)
            {
                pt = new EmPoint(pos);
            }
            // The order is stored zero-based, and a repeated order within the same bundle makes
            // AddPoint throw.
            _blist[words[0].Trim('"')].AddPoint((int)ParseReal(words[1])-1, pt);
            pt.AddBundle();
            return "";

        }
        private static string LineWire(string line)
        {
            string[] words = line.Split(',');
            // Output row: field 0, a fixed text value, field 4, "Pin:" plus field 5, two empty
            // fields, field 6, "Pin:" plus field 7, two empty fields, field 1, an empty field,
            // then field 2. Fields 3, 8 and 9 are unused.
            if (words.Length < 10) return "";
            return words[0].Trim('"')+","+"KE1-2427/HRK,"+words[4]+","+"Pin:"+words[5].Trim('"')+",,,"+words[6]+","+"Pin:"+words[7].Trim('"')+",,,"+words[1].Trim('"')+","+","+words[2].Trim('"');
        }

        /// <summary>
        /// Builds one OccBundle per parsed bundle, links a control point for each path point, then
        /// adds the bundle to the workspace. A null workspace does nothing.
        /// </summary>
        public static void CreateBundles(FlexDesigner wsp)
        {
            if (wsp == null) return;
            // Maps each shared EmPoint to the single control point made for it, so a later bundle
            // reaching that point links to the existing one.
            Dictionary<EmPoint,OccControlPoint> dict = new Dictionary<EmPoint, OccControlPoint>();
         

            OccControlPoint pt;
            OccBundle bnd;
            R3DPolycylinderBendChecking cp;
            foreach (EmBundle i in _blist.Values)
            {
                bnd = new OccBundle(wsp);
                cp = bnd.CreatePolycylinder();
                cp.CheckCPLines();
                // Points are visited in the dictionary's enumeration order, not sorted by key.
                // Keys 0 and Count-1 mark the two ends.
                foreach (KeyValuePair<int, EmPoint> j in i.Points)
                {
                    if (j.Key == 0 || j.Key == i.Points.Count - 1)
                    {
                        if (j.Value.IsShared)
                        {
                            if (dict.ContainsKey(j.Value))
                            {
                                pt = dict[j.Value];
                            }
                            else
                            {
                                pt = CreateControlPoint<OccSharedPoint, R3DEndPoint>(j.Value.Center, wsp);
                                dict[j.Value] = pt;
                            }
                        }
                        else
                        {
                            pt = CreateControlPoint<OccEndPoint, R3DEndPoint>(j.Value.Center, wsp);
                        }
                    }
                    else
                    {
                        // Every interior point gets a fresh non-oriented control point, even if
                        // its position matches another bundle's point.
                        pt = CreateControlPoint<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(j.Value.Center, wsp);
                    }
                    bnd.AddControlPointAndRelations(pt, cp, true);
                    pt.UpdateStyle(true);
                }
                wsp.AddOccurrence(bnd);
            }
        }


        /// <summary>
        /// Multiplies the Z, Y and X rotation matrices in that order and reads the combined
        /// rotation back through Matrix4.Rotation. Angles are in radians both ways.
        /// </summary>
        private static Vector3 TransformRotation(float x, float y, float z)
        {
            return (Matrix4.FromRotation(Vector3.UnitZ*z)*Matrix4.FromRotation(Vector3.UnitY*y)*Matrix4.FromRotation(Vector3.UnitX*x)).Rotation;
        }

        /// <summary>
        /// Tries a dot decimal without thousands separators first, then the current culture with dots
        /// turned to commas for cultures that use a decimal comma; text that fails both becomes NaN
        /// rather than throwing.
        /// </summary>
        private static float ParseReal(string text)
        {
            float res;
            if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out res))
            {
                return res;
            }

            // For example, "1,5" fails the invariant parse and then gives 1.5 in a decimal-comma
            // culture, but may give 15 where the comma groups thousands.
            if (float.TryParse(text.Replace('.',','),out res))
            {
                return res;
            }

            return  float.NaN;
        }
        
        /// <summary>
        /// Makes a TRnd renderable at pos with a small fixed radius inside a BeginEdit/EndEdit
        /// pair. It then makes a TOcc occurrence parented to the workspace, named by its factory,
        /// attached to the current scene and added to the workspace. The caller links it to a
        /// bundle.
        /// </summary>
        private static TOcc CreateControlPoint<TOcc,TRnd>(Point3 pos, FlexDesigner wsp) 
            where TOcc : OccControlPoint, new() 
            where TRnd : R3DControlPoint, new()
        {
            TRnd rnd = new TRnd();
            rnd.BeginEdit();
            rnd.Center = pos;
            rnd.Radius = 0.001f;
            rnd.Register();
            rnd.EndEdit();
            TOcc occ = new TOcc();
            occ.ParentOrganizer = wsp;
            occ.Name = wsp.OccurrenceFactory.GenerateOccName(occ, null);
            occ.AddRenderable(rnd, wsp.CurrentView.Scene);
            occ.AttachGraphics(wsp.CurrentView.Scene);
            wsp.AddOccurrence(occ);
            return occ;
        } 
        
        /// <summary>
        /// A parsed bundle definition: its name, an opaque colour from the RGB bytes, its harness
        /// ID, and its path points keyed by zero-based order.
        /// </summary>
        public class EmBundle
        {
            private string _name;
            private Dictionary<int,EmPoint> _pts;
            private FlexColor _color;
            public string HarnessID;

            public EmBundle(string name, byte colR, byte colG, byte colB, string harnessID)
            {
                _name = name;
                _color = new FlexColor(colR,colG,colB,255);
                _pts = new Dictionary<int, EmPoint>();
                HarnessID = harnessID;
            }
            public string Name
            {
                get { return _name; }
            }

            public FlexColor Color
            {
                get { return _color; }
            }

            public void AddPoint(int order, EmPoint pt)
            {
                _pts.Add(order,pt);
            }

            /// <summary>
            /// Checks only the ends: key 0 first, then key Count-1, using Math3D.PointEqual, and
            /// returns null for an empty bundle. Because the keys are read as 0 to Count-1, path
            /// orders must start at 1 with no gaps.
            /// </summary>
            public EmPoint HasPoint(Point3 center)
            {
                if (_pts.Count == 0) return null;
                if (Math3D.PointEqual(_pts[0].Center, center))
                {
                    return _pts[0];
                }
                if (Math3D.PointEqual(_pts[_pts.Count - 1].Center, center))
                {
                    return _pts[_pts.Count - 1];
                }
                return null;
            }

            public Dictionary<int, EmPoint> Points
            {
                get { return _pts; }
            }
        }

        /// <summary>
        /// A path position plus the number of path rows that reference it. IsShared becomes true
        /// from the second reference on.
        /// </summary>
        public class EmPoint
        {
            private Point3 _pos;
            private int _bcount;

            public EmPoint(Point3 pos)
            {
                _pos = pos;
                _bcount = 0;
            }
            public Point3 Center
            {
                get { return _pos; }
            }

            public bool IsShared
            {
                get { return _bcount > 1; }
            }

            public void AddBundle()
            {
                _bcount++;
            }
        }
    }
}
