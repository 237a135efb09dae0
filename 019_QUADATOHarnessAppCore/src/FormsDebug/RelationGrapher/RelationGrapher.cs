/*
 * A debug window for one organizer that draws its relations as graph images and compares them with
 * another open organizer. Making a graph collects occurrences or scene nodes from the organizer,
 * builds a DotGraph and writes it as a .dot file into the output folder. It then runs the chosen
 * GraphViz engine to render an image and opens that image in an external viewer or through the
 * shell. A static dictionary holds one window per organizer; FormClosing and Dispose remove the
 * entry. InitContent loads the stored settings and finds the tool paths, and must run before a
 * graph is made; Load calls it, and GetInstance can call it early.
 */
namespace QUADATO.Harness.AppCore.FormsDebug.RelationGrapher {
    #region using system namespaces

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Drawing;
    using System.IO;
    using System.Diagnostics;
    using Microsoft.Win32;

    #endregion

    #region using PREDATION Project namespaces

    using QUADATO.Harness.Primitives.Browsers;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Extensions;
    using QUADATO.Harness.Primitives;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.ProjectCore.Tools;
    using QUADATO.Harness.MathLib.Graph.Comparers;
    using QUADATO.Harness.MathLib.Graph.Converters.DOT;
    using QUADATO.Harness.MathLib.Utils;
    using QUADATO.Harness.Graphics.LoadContext;
    using QUADATO.Harness.Graphics.Geometrics;
    using QUADATO.Harness.Graphics;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Core.Utils;
    using QUADATO.Harness.Primitives.Utils;
    using QUADATO.Harness.IO;
    using QUADATO.Harness.AppCore.Documents;

    #endregion

    /// <summary>
    /// Purpose: Creation of graphical output for Sharer Occurrences relations (based om OccGraph)
    /// </summary>
    public class RelationGrapher : Form {
        #region fields

        /// <summary>
        /// Set only by the private constructor, so a window made with the public parameterless
        /// constructor has no organizer. Its selection, view and name feed every graph, every file
        /// name and the compare tab.
        /// </summary>
        private readonly FlexBaseOrganizer _organizer;

        /// <summary>
        /// Shared by all windows and created lazily by GetInstance. Entries are removed on
        /// FormClosing and again through Unregister in Dispose, so a closed window is not handed
        /// out again.
        /// </summary>
        private static Dictionary<FlexBaseOrganizer, RelationGrapher> _hash;

        /// <summary>
        /// GraphViz exe full path
        /// </summary>
        private string gv_path = string.Empty;
        /// <summary>
        /// Irfan View image viewer exe full path
        /// </summary>
        private string irfan_path = string.Empty;
        /// <summary>
        /// {0} is the .dot input, {1} the image output and {2} the format. For example, this gives:
        /// -T png -o "C:\out\Org.png" "C:\out\Org.dot".
        /// </summary>
        private string gv_args_format = @"-T {2} -o ""{1}"" ""{0}""";
        /// <summary>
        /// Base folder for all Click&See registry records
        /// </summary>
        private const string REG_PATH = @"SOFTWARE\RelationGrapher";
        #endregion

        #region gbGraphViz height max / min
        /// <summary>
        /// GraphViz Settings groupBox's height in maximized (expanded) size
        /// </summary>
        const int GVS_HEIGHT_MAX = 75;
        /// <summary>
        /// GraphViz Settings groupBox's height in minimized (disabled) size
        /// </summary>
        const int GVS_HEIGHT_MIN = 16;
        /// <summary>
        /// amount of pixels wich will be added to/subtracted from gbGraphViz height when changing height for animation purpose
        /// </summary>
        const int GVS_ANIMATION_STEP = 3;
        #endregion

        /// <summary>
        /// Initializes a new instance of the RelationGrapher class.
        /// </summary>
        public RelationGrapher() {
            // Only builds the controls and wires their events; stored settings and tool paths are
            // not loaded until InitContent runs.
            InitializeComponent();
        }

        /// <summary>
        /// Reached only through GetInstance, which stores the new window in _hash under this
        /// organizer.
        /// </summary>
        RelationGrapher(FlexBaseOrganizer org) : this() {
            _organizer = org;
        }

        /// <summary>
        /// Checks for a missing map, a missing organizer and a missing key, so it can run from
        /// Dispose at any time, even for a window that was never registered.
        /// </summary>
        private void Unregister() {
            if (_hash != null && _organizer != null && _hash.ContainsKey(_organizer)) {
                _hash.Remove(_organizer);
            }
        }

        /// <summary>
        /// returns the one instance of RelationGrapher for the given organizer
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        public static RelationGrapher GetInstance(FlexBaseOrganizer org) {
            // Passes initOnCreate as false, so the settings are loaded only when the Load event
            // fires.
            return GetInstance(org, false);
        }

        /// <summary>
        /// Builds a window only for an organizer not yet in the map; any later call returns that
        /// same window, whatever initOnCreate is. With initOnCreate true, InitContent runs at once,
        /// and Load runs it again when the form is first shown.
        /// </summary>
        public static RelationGrapher GetInstance(FlexBaseOrganizer org, bool initOnCreate) {
            if (_hash == null) {
                _hash = new Dictionary<FlexBaseOrganizer, RelationGrapher>();
            }

            if (!_hash.ContainsKey(org)) {
                _hash.Add(org, new RelationGrapher(org));

                if(initOnCreate) {
                    _hash[org].InitContent();
                }
            }
            return _hash[org];
        }

        #region registry load and save

        /// <summary>
        /// Load last settings from Registry in order to preserv user options
        /// </summary>
        private void LoadFromRegs() {
            // Each GetText and GetNum call passes a second argument, which serves as the value
            // used when nothing has been stored yet under REG_PATH for the current user.
            RegistryStorage settings = new RegistryStorage(RegistryHive.CurrentUser, REG_PATH);

            // bool.Parse accepts only "True" or "False", ignoring case. SaveToRegs writes
            // bool.ToString, so saved values read back; any other stored text throws
            // FormatException.
            chbMaster2Slave.Checked = bool.Parse(settings.GetText("Master2Slave", "True"));
            chbSlave2Master.Checked = bool.Parse(settings.GetText("Slave2Master", "True"));

            // Per the designer labels, 0 means infinite depth. The NumericUpDown setter throws if
            // the stored number is outside the control's Minimum..Maximum range.
            nudDepthM.Value = settings.GetNum("DepthM", 0);
            nudDepthS.Value = settings.GetNum("DepthS", 0);

            dcOutDir.Path = settings.GetText("OutputPath", Path.Combine(Path.GetTempPath(), "Hex_graphviz"));
            cmbFormat.SelectedItem = settings.GetText("Format", "png");
            cmbEngine.SelectedItem = settings.GetText("Engine", "fdp");

            // Setting Checked to true on a radio button clears its siblings in panel1, so if
            // several stored flags are "True", the last one set here stays checked. Setting
            // rbSelected raises rbSelected_CheckedChanged, which enables gbDir.
            rbAll.Checked = bool.Parse(settings.GetText("AllOcc", "True"));
            rbOnlySelected.Checked = bool.Parse(settings.GetText("OccSelectedOnly", "False"));
            rbSelected.Checked = bool.Parse(settings.GetText("OccSelected", "False"));
            rbVirtualGroup.Checked = bool.Parse(settings.GetText("ComplexEnt", "False"));
            rbControlPath.Checked = bool.Parse(settings.GetText("ControlPath", "False"));

            chbSummarize.Checked = bool.Parse(settings.GetText("Summarize", "False"));
            chbTopMost.Checked = bool.Parse(settings.GetText("TopMost", "False"));

            Location = new Point(settings.GetNum("X", 100),
                                settings.GetNum("Y", 100));

            // On the first run, Width and Height fall back to 0, so Math.Max gives MinimumSize.
            // For example, a stored width of 300 becomes 440.
            Size = new Size(Math.Max(MinimumSize.Width, settings.GetNum("Width", 0)),
                            Math.Max(MinimumSize.Height, settings.GetNum("Height", 0)));

            chbHideHarness.Checked = bool.Parse(settings.GetText("HideHarness", "False"));
            chbHideOccId.Checked = bool.Parse(settings.GetText("HideUID", "False"));

            // Restores the state nearer to the stored height. For example, h = 16 gives 0 < 59, so
            // the box is minimized; h = 75 gives 59 < 0, which is false, so it is maximized. The
            // cut lies between 45 (minimized) and 46 (maximized). No animation is used.
            int h = settings.GetNum("gbGraphViz.Height", GVS_HEIGHT_MAX);
            if(h-GVS_HEIGHT_MIN < GVS_HEIGHT_MAX-h) {
                MinimizeGVS(false);
            } else {
                MaximizeGVS(false);
            }

            // Read here so that InitGraphViz and InitIrfan, which run next in InitContent, can
            // reuse last session's paths before searching the registry.
            gv_path = settings.GetText("graphviz.path", string.Empty);
            irfan_path = settings.GetText("irfan.path", string.Empty);
        }

        /// <summary>
        /// Save user's Advanced settings to Registry
        /// </summary>
        private void SaveToRegs() {
            RegistryStorage settings = new RegistryStorage(RegistryHive.CurrentUser, REG_PATH);

            // Writes the same keys LoadFromRegs reads, in the same text or number form, so each
            // setting makes a round trip.
            settings["Master2Slave"].Text = chbMaster2Slave.Checked.ToString();
            settings["Slave2Master"].Text = chbSlave2Master.Checked.ToString();
            // NumericUpDown values are decimal; the depths here are whole numbers, so the cast to
            // long keeps them.
            settings["DepthM"].Number = (long)nudDepthM.Value;
            settings["DepthS"].Number = (long)nudDepthS.Value;

            settings["OutputPath"].Text = dcOutDir.Path;
            // If a combo has no selection, for example after an unknown stored value, the same
            // defaults as GetFormat and GetEngineExe are saved.
            settings["Format"].Text = GetFormat();
            settings["Engine"].Text = cmbEngine.SelectedItem != null ? cmbEngine.SelectedItem.ToString() : "fdp";

            settings["AllOcc"].Text = rbAll.Checked.ToString();
            settings["OccSelectedOnly"].Text = rbOnlySelected.Checked.ToString();
            settings["OccSelected"].Text = rbSelected.Checked.ToString();
            settings["ComplexEnt"].Text = rbVirtualGroup.Checked.ToString();
            settings["ControlPath"].Text = rbControlPath.Checked.ToString();

            settings["Summarize"].Text = chbSummarize.Checked.ToString();
            settings["TopMost"].Text = chbTopMost.Checked.ToString();

            settings["X"].Number = Location.X;
            settings["Y"].Number = Location.Y;
            settings["Width"].Number = Size.Width;
            settings["Height"].Number = Size.Height;

            settings["HideHarness"].Text = chbHideHarness.Checked.ToString();
            settings["HideUID"].Text = chbHideOccId.Checked.ToString();

            settings["gbGraphViz.Height"].Number = gbGraphViz.Height;

            // Saving the found tool paths lets the next session skip the registry search and the
            // folder dialog.
            settings["graphviz.path"].Text = gv_path;
            settings["irfan.path"].Text = irfan_path;

            settings.Save(true);
        }
        #endregion

        #region directions and appearances
        private void chbMaster2Slave_CheckedChanged(object sender, EventArgs e) {
            // The depth controls follow their checkbox. An unchecked direction is sent to
            // MakeGraph as depth -1, whatever its NumericUpDown shows.
            lblDepthM.Enabled = nudDepthM.Enabled = lblTooltipM.Enabled = chbMaster2Slave.Checked;
        }

        private void chbSlave2Master_CheckedChanged(object sender, EventArgs e) {
            lblDepthS.Enabled = nudDepthS.Enabled = lblTooltipS.Enabled = chbSlave2Master.Checked;
        }
        #endregion

        #region form site

        /// <summary>
        /// There is no background (asynch) task which can call this form, 
        /// so some form of instantiation singleton is necessary 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RelationGrapher_Load(object sender, EventArgs e) {
            InitContent();

            // Appends the organizer name in the file-name form from GetFileName, the same base
            // used for the output files.
            Text += " - " + GetFileName(_organizer);
        }

        public void InitContent() {
            LoadFromRegs();

            // lblGraphViz is shown exactly when InitGraphViz fails, and the GraphViz settings box
            // is disabled then. LoadFromRegs must run first, because CheckOrganizer corrects radio
            // choices that the restore may have set.
            lblGraphViz.Visible = (gbGraphViz.Enabled = InitGraphViz()) == false;
            InitIrfan();
            CheckOrganizer();

            ReloadComparableOrganizerCombo();
            CheckCompareEnabled();
        }

        private void RelationGrapher_FormClosing(object sender, FormClosingEventArgs e) {
            // Settings are saved before the map entry is dropped; the next GetInstance for this
            // organizer builds a fresh window that reloads them.
            SaveToRegs();

            if (_hash != null && _hash.ContainsKey(_organizer)) {
                _hash.Remove(_organizer);
            }
        }
        #endregion

        #region view

        /// <summary>
        /// Handles both rbSelected and rbOnlySelected but reads only rbSelected, so the Direction
        /// group is enabled only for "From selected Occs". For All, Only selected, Virtual Group
        /// and Control Path it stays disabled.
        /// </summary>
        private void rbSelected_CheckedChanged(object sender, EventArgs e) {
            gbDir.Enabled = rbSelected.Checked;
        }

        private void chbTopMost_CheckedChanged(object sender, EventArgs e) {
            // A topmost window switches to the thinner tool-window border; clearing it restores
            // the normal sizable border.
            TopMost = chbTopMost.Checked;

            if (TopMost) {
                FormBorderStyle = FormBorderStyle.SizableToolWindow;
            } else {
                FormBorderStyle = FormBorderStyle.Sizable;
            }
        }

        /// <summary>
        /// proxy (Harness/Port/Connector/...) elements exist only for M-S relation
        /// for M-S depth == 1 can be problem if hideProxy is checked
        /// so automatically doesn't met depth requirement in some cases, correct it to 2
        /// ..."if there is no proxy, there must be some at the other end",
        /// means with proxy depth==2 and without proxy depth==1 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbHideHarness_CheckedChanged(object sender, EventArgs e) {
            // Only raises a depth of exactly 1 to 2. A depth of 0 (infinite) or 2 and above is
            // left alone, and unchecking the box changes nothing.
            if(chbHideHarness.Checked && chbMaster2Slave.Checked && nudDepthM.Value == 1) {
                nudDepthM.Value = 2;
            }
        }
        #endregion

        #region graphing

        private void btnMake_Click(object sender, EventArgs e) {
            // Only the first two tabs make a graph; on the RelComparer tab, Make does nothing.
            if (tabControl1.SelectedTab == tabPage1) {
                MakeOccGraph();
            } else if(tabControl1.SelectedTab == tabPage2) {
                MakeSceneGraph();
            }
        }

        private void MakeOccGraph() {
            if(rbControlPath.Checked) {
                // EmptyIfNull covers a null selection, and only OccControlPath items are kept.
                // This branch always builds a graph and returns, even when nothing fitting is
                // selected.
                var cps = _organizer.SelectSet.EmptyIfNull().OfType<OccControlPath>();
                if(cps != null) {
                    MakeControlPathGraph(cps);
                    return;
                }
            } else {
                IEnumerable<BaseOccurrence> occs;
                int depthMS, depthSM;
                bool hideProxy = chbHideHarness.Checked;
                bool summarize = chbSummarize.Checked;
                bool fromSelectedOnly = rbOnlySelected.Checked;

                if (!rbVirtualGroup.Checked) {
                    // A null start set is what the All option passes on. Depths are read from the
                    // checkboxes even when gbDir is disabled, so direction choices still apply in
                    // the All and Only selected modes.
                    occs = rbAll.Checked ? null : _organizer.SelectSet;
                    depthMS = chbMaster2Slave.Checked ? (int)nudDepthM.Value : -1;
                    depthSM = chbSlave2Master.Checked ? (int)nudDepthS.Value : -1;
                } else {
                    // if organizer is designer, allow make graph including complex entity relations
                    // complex entities are included without relations regardless of OccSelectedOnly value
                    // virtual group's (element's) occurrences included without relations too
                    var elems = _organizer.SelectSet.OfType<IDesignerVirtualOccGroupMaster>().ToArray();
                    // The selected elements come first, followed by every occurrence each of them
                    // returns. Cast throws InvalidCastException if an element is not a
                    // BaseOccurrence. Both depths are 0 and SelectedOnly is forced, so the
                    // rbOnlySelected setting is ignored here.
                    occs = elems.Cast<BaseOccurrence>().Concat(elems.SelectMany(ce => ce.GetAllOccurrences())).ToList();
                    depthMS = depthSM = 0;
                    fromSelectedOnly = true;
                }

                // rbAll.Checked is false in the virtual-group branch, so the list built there
                // reaches GrapherCreator unchanged.
                MakeGraph(occs, depthMS, depthSM, rbAll.Checked, summarize, hideProxy, chbHideOccId.Checked, fromSelectedOnly);
            }
        }

        private void MakeSceneGraph() {
            // Each node's label has three lines: the quoted name, the GUID text of ID, and
            // InternalId in brackets. For example: 'Root', then the GUID, then [5].
            var grpr = new TraverseGrapher<SceneNode>(n => "'{0}'\n{1}\n[{2}]".FormatMe(n.Name, n.ID.GUIDtoString(), n.InternalId));

            IEnumerable<SceneNode> nodes = null;

            if(rbLoadingContext.Checked) {
                nodes = _organizer.CurrentView.LoadingContext.NodeCache.Values;
            } else if(rbNodeManager.Checked) {
                nodes = _organizer.CurrentView.CameraNode.GetNode().Enumerate();
            } else if(rbScene.Checked) {
                nodes = _organizer.CurrentView.Scene.GetNode().Enumerate();
            } else { // Selection
                // from graph object selection -> to SceneNodes
                var rnds = _organizer.SelectSet.OfType<BaseGraphOcc>().Select(occ => occ.GetRenderable()).ToArray();
                nodes = rnds.Select(rnd => rnd.GetNode()).ToArray();
            }

            // Null node lists and null nodes are dropped before each remaining node is handed to
            // AddTraverse.
            nodes.EmptyIfNull().WhereNotNull().ForEach(grpr.AddTraverse);

            GenerateAndDisplay(grpr.Graph);
        }

        #endregion

        #region save output

        private void btnClear_Click(object sender, EventArgs e) {
            string output_path = dcOutDir.Path;

            // The default button is No, so pressing Enter does not delete anything.
            DialogResult dr = MessageBox.Show(this, "Do you realy want to delete all files in\n" + output_path,
                                                "Realy delete?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.Yes) {
                // Only files directly in the folder are deleted; subfolders are left. A file that
                // cannot be deleted is skipped, but a missing folder makes Directory.GetFiles
                // throw.
                foreach (string f in Directory.GetFiles(output_path)) {
                    try {
                        File.Delete(f);
                    } catch {
                    }
                }
            }
        }

        private void btnOpen_Click(object sender, EventArgs e) {
            // Opens the output folder through the shell, whatever program is registered for
            // folders.
            ControlUtils.ShellExec(dcOutDir.Path);
        }
        #endregion

        private void btnHoops_Click(object sender, EventArgs e) {
            // Does nothing when there is no organizer or no current view.
            if (_organizer == null || _organizer.CurrentView == null) {
                return;
            }
            _organizer.CurrentView.ShowRenderableTreeForm(false);
        }

        private void btnOccs_Click(object sender, EventArgs e) {
            // A new RelationViewer opens on every click; these viewers are not kept in _hash.
            RelationViewer rlv = new RelationViewer();
            rlv.LoadOcc(_organizer);
            rlv.Show();
        }


        private void btnRefreshOpened_Click(object sender, EventArgs e) {
            ReloadComparableOrganizerCombo();
        }

        private void btnRelCompare_Click(object sender, EventArgs e) {
            // Compare needs a FlexBaseOrganizer to be selected; any other item, or no selection,
            // does nothing.
            FlexBaseOrganizer otherOrg = comboBox1.SelectedItem as FlexBaseOrganizer;
            if (_organizer == null || otherOrg == null) {
                return;
            }
            CompareRelations(otherOrg);
        }

        private void comboBox1_SelectedValueChanged(object sender, EventArgs e) {
            CheckCompareEnabled();
        }

        #region for specific organizer type

        /// <summary>
        /// Control Path and Virtual Group are offered only for a FlexDesigner. If restored settings
        /// selected one of them for another organizer type, the choice falls back to All.
        /// </summary>
        private void CheckOrganizer() {
            bool isDesigner = _organizer is FlexDesigner;
            rbControlPath.Enabled = rbVirtualGroup.Enabled = isDesigner;
            if (!isDesigner) {
                if (rbControlPath.Checked || rbVirtualGroup.Checked) {
                    rbAll.Checked = true;
                }
            }
        }
        #endregion

        #region graphvix

        /// <summary>
        /// locates GraphViz in registry, otherwise asks the user for its bin folder
        /// </summary>
        /// <returns></returns>
        private bool InitGraphViz() {
            // A stored path is kept if its folder still holds fdp.exe. Otherwise the InstallPath
            // value is read from the 32-bit and then the Wow6432Node registry key, with "bin"
            // appended. As a last resort the user browses for the folder.
            if (gv_path != string.Empty && IsGVpathValid(gv_path)) {
                return true;
            }

            string key32 = @"SOFTWARE\AT&T Research Labs\Graphviz 2.28";
            string key64 = @"SOFTWARE\Wow6432Node\AT&T Research Labs\Graphviz 2.28";
            //could be only/still for this version 2.28

            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(key32);
            if (regKey != null) {
                gv_path = regKey.GetValue("InstallPath", string.Empty).ToString();
            }

            if (gv_path == string.Empty) {
                regKey = Registry.LocalMachine.OpenSubKey(key64);
                if (regKey != null) {
                    gv_path = regKey.GetValue("InstallPath", string.Empty).ToString();
                }
            }

            if (gv_path != string.Empty) {
                gv_path = Path.Combine(gv_path, "bin");

                if (!IsGVpathValid(gv_path)) {
                    gv_path = string.Empty;
                } else {
                    return true;
                }
            }

            var fbd = new FolderBrowserDialog();
            fbd.Description = "Browse for Graphviz bin folder";

            // Cancelling the dialog returns false. A chosen folder without fdp.exe empties
            // gv_path, so GenerateGraph will not run.
            if (fbd.ShowDialog() == DialogResult.OK) {
                gv_path = IsGVpathValid(fbd.SelectedPath) ? fbd.SelectedPath : string.Empty;
                return gv_path != string.Empty;
            }

            return false;
        }

        /// <summary>
        /// The folder must exist and hold a file whose name contains "fdp.exe". Only that engine is
        /// checked; the other engines in cmbEngine are taken from the same folder without a check.
        /// </summary>
        private bool IsGVpathValid(string path) {
            if (Directory.Exists(path)) {
                return Directory.GetFiles(path).Any(f => f.Contains("fdp.exe"));
            }
            return false;
        }

        private void InitIrfan() {
            // A stored viewer path that still exists is reused and hides the warning label.
            // Otherwise the default value of the open-command key is read, first from the 32-bit
            // view and then from Wow6432Node.
            if (irfan_path != string.Empty && FlexIOBase.FileExists(irfan_path)) {
                lblIrfan.Visible = false;
                return;
            }

            string key32 = @"SOFTWARE\IrfanView\shell\open\command";
            string key64 = @"SOFTWARE\Wow6432Node\IrfanView\shell\open\command";

            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(key32);
            if (regKey != null) {
                irfan_path = regKey.GetValue("", string.Empty).ToString();
            }

            if (irfan_path == string.Empty) {
                regKey = Registry.LocalMachine.OpenSubKey(key64);
                if (regKey != null) {
                    irfan_path = regKey.GetValue("", string.Empty).ToString();
                }
            }

            // info from regkey: "C:\Program Files (x86)\IrfanView\i_view32.exe" "%1"
            // just explorer.exe is enough to point to file: explorer.exe %path%\%filename%
            // for some reason, explorer.exe will work faster than when using IrfanView without parameters
            // IrfanView maximizes properly placed picture, explorer.exe displays on front
            irfan_path = irfan_path.Trim("\"".ToCharArray());
            // Trim removes quote characters only at both ends of the string. The warning label
            // shows when the result is empty or is not an existing file; DisplayGraph then falls
            // back to the shell.
            lblIrfan.Visible = (irfan_path == string.Empty || !File.Exists(irfan_path));
        }

        /// <summary>
        /// Create textual description of the graph to be used from GraphViz.exe
        /// then show it on one of possible image viewer
        /// </summary>
        public void MakeGraph(IEnumerable<BaseOccurrence> startOccs, int depthMS, int depthSM,
            bool allOrganizerOccs, bool summarizeTypes, bool hideHarness, bool hideOccIDs, bool fromSelectedOnly) {
            // All always wins over any given start set, so callers may pass a selection together
            // with allOrganizerOccs true.
            if (allOrganizerOccs) {
                startOccs = null;
            }
            var cr = new GrapherCreator(_organizer, startOccs, depthMS, depthSM, summarizeTypes) {
                HideHarness = hideHarness, HideOccID = hideOccIDs, SelectedOnly = fromSelectedOnly
            };
            var g = cr.CreateGraph();
            GenerateAndDisplay(g);
        }

        /// <summary>
        /// Create textual description of the ControlPath graph to be used from GraphViz.exe
        /// then show it on one of possible image viewer
        /// </summary>
        public void MakeControlPathGraph(IEnumerable<OccControlPath> cpaths) {
            // Control paths go through their own graph builder but share the same file writing,
            // rendering and display as other graphs.
            var cr = new GrapherControlPath(cpaths);
            var g = cr.CreateGraph();
            GenerateAndDisplay(g);
        }

        /// <summary>
        /// Executes the selected GraphViz engine and creates image file, wich will be displayed in image viewer
        /// </summary>
        /// <param name="dotFilePath">input, text file with graph description</param>
        /// <param name="imgFilePath">output, generated image file</param>
        private bool GenerateGraph(string dotFilePath, string imgFilePath) {
            // Without a GraphViz folder, the .dot file is still written by GenerateAndDisplay, but
            // no image is made and nothing is shown.
            if (gv_path == string.Empty) {
                return false;
            }

            // The engine executable is gv_path plus the cmbEngine choice plus ".exe".
            // Process.Start throws Win32Exception if that file is missing.
            Process p = new Process();
            p.StartInfo.FileName = Path.Combine(gv_path, GetEngineExe());
            p.StartInfo.Arguments = string.Format(gv_args_format, dotFilePath, imgFilePath, GetFormat());
            p.StartInfo.CreateNoWindow = true;

            p.Start();
            // Waits on the UI thread until rendering ends, so the window does not respond while a
            // large graph is rendered. Success means an exit code of 0.
            p.WaitForExit();

            return p.ExitCode == 0;
        }

        /// <summary>
        /// Use Irfan view to display generated garph image. 
        /// If Irfan is not found use generic image view application
        /// </summary>
        /// <param name="imageFile">path to generated image file</param>
        private void DisplayGraph(string imageFile) {
            // The viewer gets the quoted image path followed by /one and is not waited for.
            // Without a usable viewer path, the image opens with the shell's default program for
            // its extension.
            if (irfan_path != string.Empty && File.Exists(irfan_path)) {
                Process p = new Process();
                p.StartInfo.FileName = irfan_path;
                p.StartInfo.Arguments = "\"" + imageFile + "\" /one";
                p.Start();

                return;
            }

            ControlUtils.ShellExec(imageFile);
        }

        private string GetDotFilePath() {
            // The .dot and image names are numbered separately. For example, if Org.dot exists but
            // Org.png does not, the files are Org_1.dot and Org.png.
            return GetFreefilename(GetFileName(_organizer), "dot");
        }

        private string GetImageFilePath() {
            return GetFreefilename(GetFileName(_organizer), GetFormat());
        }

        /// <summary>
        /// Add '_1', or '_2', ... to initialy given filename in case of allready existing files
        /// </summary>
        /// <param name="nameBase">filename without extension</param>
        /// <param name="extension">file extension</param>
        /// <returns></returns>
        private string GetFreefilename(string nameBase, string extension) {
            // The {0} placeholder takes the base name, or the base name with a suffix. For
            // example, with Org.png and Org_1.png present, the loop tries 1 (taken), then 2, and
            // returns Org_2.png in the output folder.
            string path = Path.Combine(dcOutDir.Path, "{0}" + "." + extension);

            //check if default name already occupied:
            if (File.Exists(path.FormatMe(nameBase))) {
                //yes it is, increment appendix number until unused name found
                int i = 0;
                while (++i < int.MaxValue && File.Exists(path.FormatMe(nameBase + "_" + i)))
                    ; //EMPTY!!
                return path.FormatMe(nameBase + "_" + i);
            } else {
                return path.FormatMe(nameBase);
            }
        }

        /// <summary>
        /// Read from GUI, return output image format
        /// </summary>
        /// <returns>output format</returns>
        private string GetFormat() {
            // Falls back to png when nothing is selected, so the -T argument and the image
            // extension are never empty.
            return (cmbFormat.SelectedItem != null) ? cmbFormat.SelectedItem.ToString() : "png";
        }

        /// <summary>
        /// Map GUI engine choice to exe file name
        /// </summary>
        /// <returns>name of graphviz .exe to perform image generation (one of)</returns>
        private string GetEngineExe() {
            // Falls back to fdp, the one engine IsGVpathValid checks for.
            return cmbEngine.SelectedItem != null ? (cmbEngine.SelectedItem + ".exe") : "fdp.exe";
        }

        private void GenerateAndDisplay(DotGraph g) {
            // Both names are chosen before anything is written, so a fresh .dot never overwrites
            // an earlier run. The image is shown only when rendering succeeds.
            string dotfile = GetDotFilePath();
            string imagefile = GetImageFilePath();

            // write graph description to file
            FlexIOBase.WriteTextFile(dotfile, g.ToDotString(), false);

            if (GenerateGraph(dotfile, imagefile)) {
                DisplayGraph(imagefile);
            }
        }
        #endregion

        #region comparing relations

        private void CheckCompareEnabled() {
            // Keeps Compare usable only while an organizer is selected; it is called from
            // InitContent and on every selection change.
            btnRelCompare.Enabled = comboBox1.SelectedItem is FlexBaseOrganizer;
        }

        private void ReloadComparableOrganizerCombo() {
            comboBox1.Items.Clear();

            // Gathers the organizers behind all opened studio documents, skipping documents whose
            // data source is not an organizer.
            IEnumerable<FlexBaseOrganizer> orgs = BaseApp.ActiveApplication.OpenedDocuments
                                                    .OfType<BaseStudioDoc>().Select(doc => doc.FlexDataSource)
                                                    .OfType<FlexBaseOrganizer>();

            // Any FlexDesigner subtype is matched as FlexDesigner, so designers of different
            // subtypes can be compared. Other organizers match their exact runtime type plus the
            // types GetDerivedHarnessTypes returns.
            Type _orgType = _organizer is FlexDesigner ? typeof(FlexDesigner) : _organizer.GetType();

            HashSet<Type> possibleTypes = _orgType.GetDerivedHarnessTypes().Prepend(_orgType).ToHashSet();

            // This window's own organizer is left out, and the rest are sorted by name.
            object[] orgsArray = orgs.Except(_organizer).Where(org => possibleTypes.Contains(org.GetType())).OrderBy(org => org.Name).OfType<object>().ToArray();

            comboBox1.Items.AddRange(orgsArray);

            // Selecting the first entry raises SelectedValueChanged, which enables Compare. If the
            // list is empty, nothing is selected.
            FlexBaseOrganizer def = comboBox1.Items.OfType<FlexBaseOrganizer>().FirstOrDefault();
            if (def != null) {
                // select firs item as default
                comboBox1.SelectedItem = def;
            }
        }

        private void CompareRelations(FlexBaseOrganizer otherOrg) {
            using (WaitCursor.Using) {
                // Both organizers are turned into full occurrence graphs, whatever the selection
                // or the Occurrence tab settings.
                OccurrenceGraph gThis = new OccurrenceGraphConstructor(_organizer).CreateGraph();
                OccurrenceGraph gOther = new OccurrenceGraphConstructor(otherOrg).CreateGraph();

                GraphMapping<IOccurrence, OccurrenceGraph.OccurrenceNode, OccurrenceGraph.RelationEdge> map;

                MappingCreator<IOccurrence, OccurrenceGraph.OccurrenceNode, OccurrenceGraph.RelationEdge> mapCreator =
                        new OccurrenceGraphMappingCreator(gThis, gOther);

                map = mapCreator.CreateMap();

                // A null map counts as no mapping. The detailed mapping is written to the verbose
                // log only when a valid one is found; the label always reports the outcome.
                bool valid = map != null && map.IsValid(gThis, gOther);
                lblResult.Text = "Mapping between {0} and {1} {2}".FormatMe(_organizer.Name, otherOrg.Name, valid ? "found" : "NOT FOUND");

                if (valid) {
                    Log.WriteVerbose(Environment.NewLine + map.PrintMapping());
                }
            }
        }

        #endregion


        private void btnExpand_Click(object sender, EventArgs e) {
            // Chooses by which end the current height is nearer to. At 75, 59 > 0, so the box
            // collapses; at 16, 0 > 59 is false, so it expands.
            if (gbGraphViz.Height-GVS_HEIGHT_MIN > GVS_HEIGHT_MAX -gbGraphViz.Height) {
                // up
                MinimizeGVS(true);
            } else {
                //down
                MaximizeGVS(true);
            }
        }

        private void MaximizeGVS(bool animate) {
            // The button shows "^" while the box is expanded and "~" while it is collapsed.
            btnExpand.Text = "^";
            AnimateGVSheightChange(gbGraphViz.Height, GVS_ANIMATION_STEP, GVS_HEIGHT_MAX, animate);
        }

        private void MinimizeGVS(bool animate) {
            btnExpand.Text = "~";
            AnimateGVSheightChange(gbGraphViz.Height, -GVS_ANIMATION_STEP, GVS_HEIGHT_MIN, animate);
        }

        private void AnimateGVSheightChange(int initialH, int stepH, int endingH, bool animate) {
            if(!animate) {
                SetGVSSize(endingH);
                return;
            }

            // For example, 75 to 16 with step -3 gives (16-75)/-3 = 19 steps, reaching 18. The
            // final SetGVSSize call then covers the last 2 pixels, so the end height is exact even
            // when the step does not divide the distance.
            int steps = Math.Abs((endingH-initialH)/stepH);
            int h = initialH;
            for (int i = 0; i < steps; i++) {
                h += stepH;
                SetGVSSize(h);
            }
            SetGVSSize(endingH);
        }

        private void SetGVSSize(int height) {
            GroupBox gb = gbGraphViz;
            TabControl tc = tabControl1; 
            // Works on the difference from the current height, so repeated calls in the animation
            // each move by one step.
            int delta = height-gb.Height;

            // The tab control moves by delta while the form grows by delta, so the Make button row
            // stays below it.
            gb.Height += delta;
            tc.Top += delta;
            // The minimum is changed before the height, so a shrinking form is not held at the old
            // minimum. For example, collapsing by 59 lowers 384 to 325 first.
            this.MinimumSize = new Size(this.MinimumSize.Width, this.MinimumSize.Height + delta);
            this.Height += delta;
            // The tab control is anchored to the form bottom and grew by delta when the form
            // height changed. Subtracting delta keeps its height, so it only shifts.
            tc.Height -= delta;

            gb.Invalidate();
            this.Invalidate();
            // Update repaints at once, so each animation step is drawn even though the loop never
            // returns to the message pump.
            this.Update();
        }


        /// <summary>
        /// just replace characters in the original name with some acceptable file-name-valid
        /// to be usefull (as much as possible), but at the same time to not break file name regards
        /// to the forward and back slashes (still can be misleading and challenging, but regular 
        /// file load-save should be possible)
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        private string GetFileName(FlexBaseOrganizer org) {
            string orgName = org.Name;
            // not 100% success loction doesn't supported by .NET
            char[] c1 = System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.ASCII, orgName.ToByteArray()).Select(b => (char)b).ToArray();
            orgName = new string(c1);
            orgName = orgName.Replace('?', '-');
            // Only '?' and '*' are replaced; other characters that Windows forbids in file names
            // stay in the name.
            orgName = orgName.Replace('*', '+');

            return orgName;
        }

        protected override void Dispose(bool disposing) {
            // Unregister runs even when disposing is false, so a window released without Close
            // still leaves the map.
            Unregister();

            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

#region  private void InitializeComponent() {

        /// <summary>
        /// Owns toolTip1 and is disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cmbFormat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDepthM;
        private System.Windows.Forms.NumericUpDown nudDepthM;
        private System.Windows.Forms.Label lblTooltipM;
        private System.Windows.Forms.GroupBox gbDir;
        private System.Windows.Forms.CheckBox chbSlave2Master;
        private System.Windows.Forms.CheckBox chbMaster2Slave;
        private System.Windows.Forms.NumericUpDown nudDepthS;
        private System.Windows.Forms.Label lblTooltipS;
        private System.Windows.Forms.Label lblDepthS;
        private System.Windows.Forms.GroupBox gbGraphViz;
        private System.Windows.Forms.Button btnMake;
        /// <summary>
        /// Its Path is the folder for every .dot and image file, and for the Clear and Open
        /// buttons; it is restored and saved through the registry.
        /// </summary>
        private DirectoryChooser dcOutDir;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbEngine;
        private System.Windows.Forms.GroupBox gbRelations;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbSelected;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.CheckBox chbSummarize;
        private System.Windows.Forms.CheckBox chbTopMost;
        private System.Windows.Forms.CheckBox chbHideHarness;
        private System.Windows.Forms.CheckBox chbHideOccId;
        private System.Windows.Forms.RadioButton rbOnlySelected;
        private System.Windows.Forms.Label lblIrfan;
        private System.Windows.Forms.Label lblGraphViz;
        private System.Windows.Forms.Button btnExpand;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnHoops;
        private System.Windows.Forms.Button btnOccs;
        private System.Windows.Forms.RadioButton rbVirtualGroup;
        private System.Windows.Forms.RadioButton rbControlPath;
        private System.Windows.Forms.Button btnOpen;
        /// <summary>
        /// tabPage1 makes occurrence graphs and tabPage2 makes scene-node graphs; btnMake_Click
        /// chooses by the selected page. tabPage3 holds the relation compare.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbNodeManager;
        private System.Windows.Forms.RadioButton rbLoadingContext;
        private System.Windows.Forms.RadioButton rbSelection;
        private System.Windows.Forms.RadioButton rbScene;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btnRelCompare;
        private System.Windows.Forms.Button btnRefreshOpened;
        /// <summary>
        /// Holds organizer objects, not strings. Their list text comes from each organizer's
        /// ToString.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblResult;

        /// <summary>
        /// Event handlers are attached here, so settings later restored by LoadFromRegs raise their
        /// CheckedChanged handlers. gbGraphViz starts at 75, matching GVS_HEIGHT_MAX, and
        /// MinimumSize 440x384 is the base that SetGVSSize adjusts.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.cmbFormat = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDepthM = new System.Windows.Forms.Label();
            this.nudDepthM = new System.Windows.Forms.NumericUpDown();
            this.lblTooltipM = new System.Windows.Forms.Label();
            this.gbDir = new System.Windows.Forms.GroupBox();
            this.chbSlave2Master = new System.Windows.Forms.CheckBox();
            this.nudDepthS = new System.Windows.Forms.NumericUpDown();
            this.lblTooltipS = new System.Windows.Forms.Label();
            this.chbMaster2Slave = new System.Windows.Forms.CheckBox();
            this.lblDepthS = new System.Windows.Forms.Label();
            this.gbGraphViz = new System.Windows.Forms.GroupBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnExpand = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dcOutDir = new QUADATO.Harness.Primitives.Browsers.DirectoryChooser();
            this.cmbEngine = new System.Windows.Forms.ComboBox();
            this.btnMake = new System.Windows.Forms.Button();
            this.gbRelations = new System.Windows.Forms.GroupBox();
            this.chbHideOccId = new System.Windows.Forms.CheckBox();
            this.chbHideHarness = new System.Windows.Forms.CheckBox();
            this.chbSummarize = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbControlPath = new System.Windows.Forms.RadioButton();
            this.rbVirtualGroup = new System.Windows.Forms.RadioButton();
            this.rbOnlySelected = new System.Windows.Forms.RadioButton();
            this.rbSelected = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.chbTopMost = new System.Windows.Forms.CheckBox();
            this.lblIrfan = new System.Windows.Forms.Label();
            this.lblGraphViz = new System.Windows.Forms.Label();
            this.btnHoops = new System.Windows.Forms.Button();
            this.btnOccs = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbScene = new System.Windows.Forms.RadioButton();
            this.rbSelection = new System.Windows.Forms.RadioButton();
            this.rbNodeManager = new System.Windows.Forms.RadioButton();
            this.rbLoadingContext = new System.Windows.Forms.RadioButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnRelCompare = new System.Windows.Forms.Button();
            this.btnRefreshOpened = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblResult = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudDepthM)).BeginInit();
            this.gbDir.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDepthS)).BeginInit();
            this.gbGraphViz.SuspendLayout();
            this.gbRelations.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbFormat
            // 
            this.cmbFormat.FormattingEnabled = true;
            this.cmbFormat.Items.AddRange(new object[] {
            "png",
            "jpg",
            "svg",
            "ps",
            "eps",
            "vml",
            "vmlz"});
            this.cmbFormat.Location = new System.Drawing.Point(283, 46);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Size = new System.Drawing.Size(111, 21);
            this.cmbFormat.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(203, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Output format:";
            // 
            // lblDepthM
            // 
            this.lblDepthM.AutoSize = true;
            this.lblDepthM.Location = new System.Drawing.Point(16, 44);
            this.lblDepthM.Name = "lblDepthM";
            this.lblDepthM.Size = new System.Drawing.Size(36, 13);
            this.lblDepthM.TabIndex = 2;
            this.lblDepthM.Text = "Depth";
            // 
            // nudDepthM
            // 
            this.nudDepthM.Location = new System.Drawing.Point(58, 42);
            this.nudDepthM.Name = "nudDepthM";
            this.nudDepthM.Size = new System.Drawing.Size(48, 20);
            this.nudDepthM.TabIndex = 3;
            // 
            // lblTooltipM
            // 
            this.lblTooltipM.AutoSize = true;
            this.lblTooltipM.Location = new System.Drawing.Point(112, 44);
            this.lblTooltipM.Name = "lblTooltipM";
            this.lblTooltipM.Size = new System.Drawing.Size(58, 13);
            this.lblTooltipM.TabIndex = 2;
            this.lblTooltipM.Text = "(0 - infinite)";
            // 
            // gbDir
            // 
            this.gbDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDir.Controls.Add(this.chbSlave2Master);
            this.gbDir.Controls.Add(this.nudDepthS);
            this.gbDir.Controls.Add(this.nudDepthM);
            this.gbDir.Controls.Add(this.lblTooltipS);
            this.gbDir.Controls.Add(this.lblTooltipM);
            this.gbDir.Controls.Add(this.chbMaster2Slave);
            this.gbDir.Controls.Add(this.lblDepthS);
            this.gbDir.Controls.Add(this.lblDepthM);
            this.gbDir.Enabled = false;
            this.gbDir.Location = new System.Drawing.Point(279, 19);
            this.gbDir.Name = "gbDir";
            this.gbDir.Size = new System.Drawing.Size(187, 134);
            this.gbDir.TabIndex = 4;
            this.gbDir.TabStop = false;
            this.gbDir.Text = "Direction";
            // 
            // chbSlave2Master
            // 
            this.chbSlave2Master.AutoSize = true;
            this.chbSlave2Master.Checked = true;
            this.chbSlave2Master.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbSlave2Master.Location = new System.Drawing.Point(6, 78);
            this.chbSlave2Master.Name = "chbSlave2Master";
            this.chbSlave2Master.Size = new System.Drawing.Size(100, 17);
            this.chbSlave2Master.TabIndex = 5;
            this.chbSlave2Master.Text = "Slave -> Master";
            this.chbSlave2Master.UseVisualStyleBackColor = true;
            this.chbSlave2Master.CheckedChanged += new System.EventHandler(this.chbSlave2Master_CheckedChanged);
            // 
            // nudDepthS
            // 
            this.nudDepthS.Location = new System.Drawing.Point(58, 101);
            this.nudDepthS.Name = "nudDepthS";
            this.nudDepthS.Size = new System.Drawing.Size(48, 20);
            this.nudDepthS.TabIndex = 3;
            // 
            // lblTooltipS
            // 
            this.lblTooltipS.AutoSize = true;
            this.lblTooltipS.Location = new System.Drawing.Point(112, 103);
            this.lblTooltipS.Name = "lblTooltipS";
            this.lblTooltipS.Size = new System.Drawing.Size(58, 13);
            this.lblTooltipS.TabIndex = 2;
            this.lblTooltipS.Text = "(0 - infinite)";
            // 
            // chbMaster2Slave
            // 
            this.chbMaster2Slave.AutoSize = true;
            this.chbMaster2Slave.Checked = true;
            this.chbMaster2Slave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbMaster2Slave.Location = new System.Drawing.Point(6, 19);
            this.chbMaster2Slave.Name = "chbMaster2Slave";
            this.chbMaster2Slave.Size = new System.Drawing.Size(100, 17);
            this.chbMaster2Slave.TabIndex = 5;
            this.chbMaster2Slave.Text = "Master -> Slave";
            this.chbMaster2Slave.UseVisualStyleBackColor = true;
            this.chbMaster2Slave.CheckedChanged += new System.EventHandler(this.chbMaster2Slave_CheckedChanged);
            // 
            // lblDepthS
            // 
            this.lblDepthS.AutoSize = true;
            this.lblDepthS.Location = new System.Drawing.Point(16, 103);
            this.lblDepthS.Name = "lblDepthS";
            this.lblDepthS.Size = new System.Drawing.Size(36, 13);
            this.lblDepthS.TabIndex = 2;
            this.lblDepthS.Text = "Depth";
            // 
            // gbGraphViz
            // 
            this.gbGraphViz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbGraphViz.Controls.Add(this.btnOpen);
            this.gbGraphViz.Controls.Add(this.btnClear);
            this.gbGraphViz.Controls.Add(this.btnExpand);
            this.gbGraphViz.Controls.Add(this.label3);
            this.gbGraphViz.Controls.Add(this.label2);
            this.gbGraphViz.Controls.Add(this.label1);
            this.gbGraphViz.Controls.Add(this.dcOutDir);
            this.gbGraphViz.Controls.Add(this.cmbEngine);
            this.gbGraphViz.Controls.Add(this.cmbFormat);
            this.gbGraphViz.Location = new System.Drawing.Point(12, 12);
            this.gbGraphViz.Name = "gbGraphViz";
            this.gbGraphViz.Size = new System.Drawing.Size(479, 75);
            this.gbGraphViz.TabIndex = 5;
            this.gbGraphViz.TabStop = false;
            this.gbGraphViz.Text = "GraphViz settings";
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.Location = new System.Drawing.Point(365, 18);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(56, 23);
            this.btnOpen.TabIndex = 11;
            this.btnOpen.Text = "Open";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Location = new System.Drawing.Point(423, 18);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(50, 23);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnExpand
            // 
            this.btnExpand.BackColor = System.Drawing.Color.White;
            this.btnExpand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExpand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnExpand.Location = new System.Drawing.Point(95, 0);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Size = new System.Drawing.Size(16, 16);
            this.btnExpand.TabIndex = 10;
            this.btnExpand.Text = "^";
            this.btnExpand.UseVisualStyleBackColor = false;
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Engine:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Output path:";
            // 
            // dcOutDir
            // 
            this.dcOutDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dcOutDir.CheckFileExists = false;
            this.dcOutDir.CheckPathExists = false;
            this.dcOutDir.DefaultExt = "";
            this.dcOutDir.DefaultName = "";
            this.dcOutDir.Filter = "";
            this.dcOutDir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dcOutDir.InitialPath = "";
            this.dcOutDir.Location = new System.Drawing.Point(86, 19);
            this.dcOutDir.Name = "dcOutDir";
            this.dcOutDir.Path = "";
            this.dcOutDir.ReadOnly = false;
            this.dcOutDir.Size = new System.Drawing.Size(271, 25);
            this.dcOutDir.TabIndex = 0;
            // 
            // cmbEngine
            // 
            this.cmbEngine.FormattingEnabled = true;
            this.cmbEngine.Items.AddRange(new object[] {
            "dot",
            "neato",
            "fdp",
            "sfdp",
            "twopi",
            "circo"});
            this.cmbEngine.Location = new System.Drawing.Point(86, 46);
            this.cmbEngine.Name = "cmbEngine";
            this.cmbEngine.Size = new System.Drawing.Size(111, 21);
            this.cmbEngine.TabIndex = 0;
            // 
            // btnMake
            // 
            this.btnMake.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMake.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnMake.Location = new System.Drawing.Point(416, 373);
            this.btnMake.Name = "btnMake";
            this.btnMake.Size = new System.Drawing.Size(75, 23);
            this.btnMake.TabIndex = 6;
            this.btnMake.Text = "Make";
            this.btnMake.UseVisualStyleBackColor = true;
            this.btnMake.Click += new System.EventHandler(this.btnMake_Click);
            // 
            // gbRelations
            // 
            this.gbRelations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbRelations.Controls.Add(this.chbHideOccId);
            this.gbRelations.Controls.Add(this.chbHideHarness);
            this.gbRelations.Controls.Add(this.chbSummarize);
            this.gbRelations.Controls.Add(this.panel1);
            this.gbRelations.Controls.Add(this.gbDir);
            this.gbRelations.Location = new System.Drawing.Point(6, 7);
            this.gbRelations.Name = "gbRelations";
            this.gbRelations.Size = new System.Drawing.Size(466, 235);
            this.gbRelations.TabIndex = 7;
            this.gbRelations.TabStop = false;
            this.gbRelations.Text = "Relations Settings";
            // 
            // chbHideOccId
            // 
            this.chbHideOccId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chbHideOccId.AutoSize = true;
            this.chbHideOccId.Location = new System.Drawing.Point(9, 202);
            this.chbHideOccId.Name = "chbHideOccId";
            this.chbHideOccId.Size = new System.Drawing.Size(126, 17);
            this.chbHideOccId.TabIndex = 9;
            this.chbHideOccId.Text = "Hide Occurrence IDs";
            this.chbHideOccId.UseVisualStyleBackColor = true;
            this.chbHideOccId.CheckedChanged += new System.EventHandler(this.chbHideHarness_CheckedChanged);
            // 
            // chbHideHarness
            // 
            this.chbHideHarness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chbHideHarness.AutoSize = true;
            this.chbHideHarness.Location = new System.Drawing.Point(9, 179);
            this.chbHideHarness.Name = "chbHideHarness";
            this.chbHideHarness.Size = new System.Drawing.Size(224, 17);
            this.chbHideHarness.TabIndex = 9;
            this.chbHideHarness.Text = "Hide Harness, SubHarness and CableUnit";
            this.chbHideHarness.UseVisualStyleBackColor = true;
            this.chbHideHarness.CheckedChanged += new System.EventHandler(this.chbHideHarness_CheckedChanged);
            // 
            // chbSummarize
            // 
            this.chbSummarize.AutoSize = true;
            this.chbSummarize.Location = new System.Drawing.Point(9, 19);
            this.chbSummarize.Name = "chbSummarize";
            this.chbSummarize.Size = new System.Drawing.Size(164, 17);
            this.chbSummarize.TabIndex = 9;
            this.chbSummarize.Text = "Summarize Occurrence types";
            this.chbSummarize.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.rbControlPath);
            this.panel1.Controls.Add(this.rbVirtualGroup);
            this.panel1.Controls.Add(this.rbOnlySelected);
            this.panel1.Controls.Add(this.rbSelected);
            this.panel1.Controls.Add(this.rbAll);
            this.panel1.Location = new System.Drawing.Point(6, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(267, 127);
            this.panel1.TabIndex = 8;
            // 
            // rbControlPath
            // 
            this.rbControlPath.AutoSize = true;
            this.rbControlPath.Location = new System.Drawing.Point(3, 95);
            this.rbControlPath.Name = "rbControlPath";
            this.rbControlPath.Size = new System.Drawing.Size(134, 17);
            this.rbControlPath.TabIndex = 2;
            this.rbControlPath.Text = "Control Path (Designer)";
            this.rbControlPath.UseVisualStyleBackColor = true;
            // 
            // rbVirtualGroup
            // 
            this.rbVirtualGroup.AutoSize = true;
            this.rbVirtualGroup.Location = new System.Drawing.Point(3, 72);
            this.rbVirtualGroup.Name = "rbVirtualGroup";
            this.rbVirtualGroup.Size = new System.Drawing.Size(209, 17);
            this.rbVirtualGroup.TabIndex = 1;
            this.rbVirtualGroup.Text = "Virtual Group (Hrns, CE, CU - Designer)";
            this.rbVirtualGroup.UseVisualStyleBackColor = true;
            // 
            // rbOnlySelected
            // 
            this.rbOnlySelected.AutoSize = true;
            this.rbOnlySelected.Location = new System.Drawing.Point(3, 49);
            this.rbOnlySelected.Name = "rbOnlySelected";
            this.rbOnlySelected.Size = new System.Drawing.Size(89, 17);
            this.rbOnlySelected.TabIndex = 0;
            this.rbOnlySelected.Text = "Only selected";
            this.rbOnlySelected.UseVisualStyleBackColor = true;
            this.rbOnlySelected.CheckedChanged += new System.EventHandler(this.rbSelected_CheckedChanged);
            // 
            // rbSelected
            // 
            this.rbSelected.AutoSize = true;
            this.rbSelected.Location = new System.Drawing.Point(3, 26);
            this.rbSelected.Name = "rbSelected";
            this.rbSelected.Size = new System.Drawing.Size(119, 17);
            this.rbSelected.TabIndex = 0;
            this.rbSelected.Text = "From selected Occs";
            this.rbSelected.UseVisualStyleBackColor = true;
            this.rbSelected.CheckedChanged += new System.EventHandler(this.rbSelected_CheckedChanged);
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Checked = true;
            this.rbAll.Location = new System.Drawing.Point(3, 3);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(64, 17);
            this.rbAll.TabIndex = 0;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "All Occs";
            this.rbAll.UseVisualStyleBackColor = true;
            // 
            // chbTopMost
            // 
            this.chbTopMost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chbTopMost.Appearance = System.Windows.Forms.Appearance.Button;
            this.chbTopMost.AutoSize = true;
            this.chbTopMost.Location = new System.Drawing.Point(12, 373);
            this.chbTopMost.Name = "chbTopMost";
            this.chbTopMost.Size = new System.Drawing.Size(62, 23);
            this.chbTopMost.TabIndex = 8;
            this.chbTopMost.Text = "Top Most";
            this.chbTopMost.UseVisualStyleBackColor = true;
            this.chbTopMost.CheckedChanged += new System.EventHandler(this.chbTopMost_CheckedChanged);
            // 
            // lblIrfan
            // 
            this.lblIrfan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIrfan.AutoSize = true;
            this.lblIrfan.ForeColor = System.Drawing.Color.Red;
            this.lblIrfan.Location = new System.Drawing.Point(334, 378);
            this.lblIrfan.Name = "lblIrfan";
            this.lblIrfan.Size = new System.Drawing.Size(76, 13);
            this.lblIrfan.TabIndex = 9;
            this.lblIrfan.Text = "Irfan not found";
            this.lblIrfan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGraphViz
            // 
            this.lblGraphViz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGraphViz.AutoSize = true;
            this.lblGraphViz.ForeColor = System.Drawing.Color.Red;
            this.lblGraphViz.Location = new System.Drawing.Point(230, 378);
            this.lblGraphViz.Name = "lblGraphViz";
            this.lblGraphViz.Size = new System.Drawing.Size(98, 13);
            this.lblGraphViz.TabIndex = 9;
            this.lblGraphViz.Text = "GraphViz not found";
            this.lblGraphViz.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnHoops
            // 
            this.btnHoops.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHoops.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnHoops.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHoops.Location = new System.Drawing.Point(439, 4);
            this.btnHoops.Name = "btnHoops";
            this.btnHoops.Size = new System.Drawing.Size(56, 23);
            this.btnHoops.TabIndex = 10;
            this.btnHoops.Text = "Hoops";
            this.btnHoops.UseVisualStyleBackColor = false;
            this.btnHoops.Click += new System.EventHandler(this.btnHoops_Click);
            // 
            // btnOccs
            // 
            this.btnOccs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOccs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnOccs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOccs.Location = new System.Drawing.Point(377, 4);
            this.btnOccs.Name = "btnOccs";
            this.btnOccs.Size = new System.Drawing.Size(56, 23);
            this.btnOccs.TabIndex = 10;
            this.btnOccs.Text = "Occs";
            this.btnOccs.UseVisualStyleBackColor = false;
            this.btnOccs.Click += new System.EventHandler(this.btnOccs_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(9, 93);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(486, 274);
            this.tabControl1.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gbRelations);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(478, 248);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Occurrence";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(478, 248);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "SceneNodes";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbScene);
            this.groupBox1.Controls.Add(this.rbSelection);
            this.groupBox1.Controls.Add(this.rbNodeManager);
            this.groupBox1.Controls.Add(this.rbLoadingContext);
            this.groupBox1.Location = new System.Drawing.Point(8, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(158, 111);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Display SceneNodes";
            // 
            // rbScene
            // 
            this.rbScene.AutoSize = true;
            this.rbScene.Checked = true;
            this.rbScene.Location = new System.Drawing.Point(6, 65);
            this.rbScene.Name = "rbScene";
            this.rbScene.Size = new System.Drawing.Size(56, 17);
            this.rbScene.TabIndex = 3;
            this.rbScene.TabStop = true;
            this.rbScene.Text = "Scene";
            this.toolTip1.SetToolTip(this.rbScene, "Current scene");
            this.rbScene.UseVisualStyleBackColor = true;
            // 
            // rbSelection
            // 
            this.rbSelection.AutoSize = true;
            this.rbSelection.Location = new System.Drawing.Point(6, 88);
            this.rbSelection.Name = "rbSelection";
            this.rbSelection.Size = new System.Drawing.Size(93, 17);
            this.rbSelection.TabIndex = 2;
            this.rbSelection.Text = "SelectedNode";
            this.toolTip1.SetToolTip(this.rbSelection, "SceneNodes associated with selected object");
            this.rbSelection.UseVisualStyleBackColor = true;
            // 
            // rbNodeManager
            // 
            this.rbNodeManager.AutoSize = true;
            this.rbNodeManager.Location = new System.Drawing.Point(6, 42);
            this.rbNodeManager.Name = "rbNodeManager";
            this.rbNodeManager.Size = new System.Drawing.Size(93, 17);
            this.rbNodeManager.TabIndex = 1;
            this.rbNodeManager.Text = "NodeManager";
            this.toolTip1.SetToolTip(this.rbNodeManager, "Whole SceneNode tree displayed in current control");
            this.rbNodeManager.UseVisualStyleBackColor = true;
            // 
            // rbLoadingContext
            // 
            this.rbLoadingContext.AutoSize = true;
            this.rbLoadingContext.Location = new System.Drawing.Point(6, 19);
            this.rbLoadingContext.Name = "rbLoadingContext";
            this.rbLoadingContext.Size = new System.Drawing.Size(99, 17);
            this.rbLoadingContext.TabIndex = 0;
            this.rbLoadingContext.TabStop = true;
            this.rbLoadingContext.Text = "LoadingContext";
            this.toolTip1.SetToolTip(this.rbLoadingContext, "All SceneNodes registered in current LoadingContext");
            this.rbLoadingContext.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lblResult);
            this.tabPage3.Controls.Add(this.btnRelCompare);
            this.tabPage3.Controls.Add(this.btnRefreshOpened);
            this.tabPage3.Controls.Add(this.comboBox1);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(478, 248);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "RelComparer";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btnRelCompare
            // 
            this.btnRelCompare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRelCompare.Location = new System.Drawing.Point(397, 38);
            this.btnRelCompare.Name = "btnRelCompare";
            this.btnRelCompare.Size = new System.Drawing.Size(75, 23);
            this.btnRelCompare.TabIndex = 3;
            this.btnRelCompare.Text = "Compare";
            this.btnRelCompare.UseVisualStyleBackColor = true;
            this.btnRelCompare.Click += new System.EventHandler(this.btnRelCompare_Click);
            // 
            // btnRefreshOpened
            // 
            this.btnRefreshOpened.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshOpened.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_ProcessTasks;
            this.btnRefreshOpened.Location = new System.Drawing.Point(451, 11);
            this.btnRefreshOpened.Name = "btnRefreshOpened";
            this.btnRefreshOpened.Size = new System.Drawing.Size(21, 21);
            this.btnRefreshOpened.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnRefreshOpened, "Refresh list of opened documents");
            this.btnRefreshOpened.UseVisualStyleBackColor = true;
            this.btnRefreshOpened.Click += new System.EventHandler(this.btnRefreshOpened_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(75, 11);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(370, 21);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Compare with:";
            // 
            // lblResult
            // 
            this.lblResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblResult.Location = new System.Drawing.Point(75, 38);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(316, 23);
            this.lblResult.TabIndex = 4;
            this.lblResult.Text = ". . .";
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RelationGrapher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(503, 402);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOccs);
            this.Controls.Add(this.btnHoops);
            this.Controls.Add(this.lblGraphViz);
            this.Controls.Add(this.lblIrfan);
            this.Controls.Add(this.chbTopMost);
            this.Controls.Add(this.btnMake);
            this.Controls.Add(this.gbGraphViz);
            this.MinimumSize = new System.Drawing.Size(440, 384);
            this.Name = "RelationGrapher";
            this.Text = "Relation Utilities";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RelationGrapher_FormClosing);
            this.Load += new System.EventHandler(this.RelationGrapher_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudDepthM)).EndInit();
            this.gbDir.ResumeLayout(false);
            this.gbDir.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDepthS)).EndInit();
            this.gbGraphViz.ResumeLayout(false);
            this.gbGraphViz.PerformLayout();
            this.gbRelations.ResumeLayout(false);
            this.gbRelations.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
#endregion
    }
}
