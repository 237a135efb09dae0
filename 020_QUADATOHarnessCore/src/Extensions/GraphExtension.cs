using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.MathLib.Graph.Converters.DOT;
using QUADATO.Harness.MathLib.Utils;
using Microsoft.Win32;

namespace QUADATO.Harness.Core.Extensions
{
    #region Enums

    // DotGraphEngines stood here a second time with 2 members; the 8-member enum in
    // DotGraphEngines.cs is the one built (its lower-cased name is the executable name).
    // FileOpenIntent stood here a second time; the one built is in Enums.cs (QUADATO.Harness.Core).
    #endregion

    public static class GraphExtension
    {
        /// <summary>
        /// Registry key under the current user that holds the graphviz path, the optional viewer
        /// path and the output folder.
        /// </summary>
        private const string RegistryKey = "SOFTWARE\\RelationGrapher";

        #region Dot Vizualization

        /// <summary>
        /// Displays the Dot Graph using graphviz, will also create a copy of 'dot' file 
        /// in the output folder (if 'OutputPath' key is set in registry, 
        /// otherwise it will use 'Temp\Hex_graphviz' is used as output path
        /// <para> Neato engine is used by default, to change it use the Display(string engine) overload</para>
        /// <para> This requires a graphviz installation and will use the 'graphviz.path' key from the registry</para>
        /// <para> Irfan view can optionally be used to view the png but requires a custom key 'irfan.path' </para>
        /// </summary>
        /// <param name="dGraph"></param>
        /// <param name="engine">Engine to generate the image from the dot file</param>
        public static void Display(this DotGraph dGraph, DotGraphEngines engine = DotGraphEngines.Neato)
        {
            Display(dGraph, engine.ToString());
        }

        /// <summary>
        /// Displays the Dot Graph using graphviz, will also create a copy of 'dot' file 
        /// in the output folder (if 'OutputPath' key is set in registry, 
        /// otherwise it will use 'Temp\Hex_graphviz' is used as output path
        /// <para> Neato engine is used by default, to change it use the Display(string engine) overload</para>
        /// <para> This requires a graphviz installation and will use the 'graphviz.path' key from the registry</para>
        /// <para> Irfan view can optionally be used to view the png but requires a custom key 'irfan.path' </para>
        /// </summary>
        /// <param name="dGraph"></param>
        /// <param name="engine">Engine to generate the image from the dot file, "neato" by default</param>
        public static void Display(this DotGraph dGraph, String engine)
        {
            if (dGraph == null) return;
            // Lower-cased so that the enum names map to executable names such as "neato.exe".
            engine = engine.ToLower();
            var registry = new RegistryStorage(RegistryHive.CurrentUser, RegistryKey);
            var gvizPath = registry.GetText("graphviz.path", string.Empty);
            var irfanPath = registry.GetText("irfan.path", string.Empty);
            // Falls back to a folder under the temp path when OutputPath is not set.
            var outputPath = registry.GetText("OutputPath", Path.Combine(Path.GetTempPath(), "Hex_graphviz"));

            // A fresh GUID keeps each rendering's .dot and .png files from overwriting earlier
            // ones.
            var guid = GuidUtils.GenerateGUID();
            var dotFile = Path.Combine(outputPath, StringExtension.FormatMe("{0}.dot", guid));
            var imgFile = Path.Combine(outputPath, StringExtension.FormatMe("{0}.png", guid));
            FlexIOBase.WriteTextFile(dotFile, dGraph.ToDotString());
            // If the engine executable is missing or exits with a non-zero code, the failure is
            // reported and nothing is shown.
            if (!GenerateImage(Path.Combine(gvizPath, StringExtension.FormatMe("{0}.exe", engine)), dotFile, imgFile))
            {
                RedPillMod.FailByPET("Generating graph by GraphViz failed!");
                return;
            }

            Log.Write(StringExtension.FormatMe("Displaying Dot Graph: {0}", guid), Log.VerbosityLevel.High);

            DisplayImage(irfanPath, imgFile);
        }

        /// <summary>
        /// Runs the engine with PNG output and blocks until it exits; success means exit code 0.
        /// </summary>
        private static bool GenerateImage(string gvPath, string dotFilePath, string imgFilePath)
        {
            if (!FlexIOBase.FileExists(gvPath))
                return false;

            var proc = new Process()
            {
                StartInfo =
                {
                    FileName = gvPath,
                    Arguments = string.Format("-T {2} -o \"{1}\" \"{0}\"", dotFilePath, imgFilePath, "png"),
                    CreateNoWindow = true,
                }
            };
            proc.Start();
            proc.WaitForExit();

            // A missing executable returns false before any process is started.
            return proc.ExitCode == 0;
        }

        private static void DisplayImage(string irfanPath, string imageFile)
        {
            // Uses the configured viewer only when its path is set and the file exists; otherwise
            // the image opens with the shell's default handler.
            if (irfanPath != string.Empty && File.Exists(irfanPath))
            {
                var p = new Process
                {
                    StartInfo =
                    {
                        FileName = irfanPath,
                        Arguments = imageFile + " /one"
                    }
                };
                // Not waited on; the viewer runs on independently.
                p.Start();
            }
            else
            {
                Utils.Utils.ShellExec(imageFile, FileOpenIntent.Open);
            }
        }

        /// <summary>
        /// Adjusts the node size based on the name lenght before returning the Dot Graph
        /// </summary>
        /// <param name="dGraph"></param>
        public static DotGraph WithAdjustestedSize(this DotGraph dGraph)
        {
            dGraph.AdjustNodeSize();
            return dGraph;
        }
        /// <summary>
        /// Adjusts all nodes in a supplied DotGraph node lenght, based on their name
        /// </summary>
        /// <param name="dGraph"></param>
        public static void AdjustNodeSize(this DotGraph dGraph)
        {
            dGraph.Nodes.ForEach(AdjustNodeSize);
        }

        private static void AdjustNodeSize(this DotNode node)
        {
            // Measures the name in a 12-point sans-serif font to size the node to its label.
            Vector3 size = TextUtils.GetTextSize(node.Name, new Font(FontFamily.GenericSansSerif, 12), false, 1f);
            // Divides by 0.0254 to convert the measured size into display units, then adds
            // padding: 0.125 to height and 0.5 to width.
            node.DisplayHeight = size.y / 0.0254f + 0.125f;
            node.DisplayWidth =  size.x / 0.0254f + 0.5f;
        }
        #endregion
    }
}
