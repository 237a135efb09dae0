/*
 * Brings settings from a project template into this designer, builds the node tree used for 3D
 * export, and reads and writes the designer's task, harness and cable-unit data. Template import
 * unpacks an archive into a fresh temporary folder and copies missing library files into the
 * current project's library pool. It then reads the matching template document and copies its
 * settings and custom properties into this designer. 3D export first filters organizer occurrences
 * through the export settings, then attaches them to assemblies, layout spaces, independent roots,
 * or to parents resolved by FindParentID over repeated passes. The active electrical configuration
 * and the task list are shared fields: reading fills them, disposal sets them to null, and writing
 * expects the task list to be present.
 */
namespace QUADATO.Harness.ProjectCore
{
    #region Using Directives

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Design;
    using System.Data;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Linq;
    using System.Windows.Forms;

    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Controls;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.Serialization;
    using QUADATO.Harness.Core.Serialization.Interfaces;
    using QUADATO.Harness.Core.Serialization.Managers;
    using QUADATO.Harness.Core.Tasks;
    using QUADATO.Harness.Core.Graphicals;
    using QUADATO.Harness.Core.Settings;
    using QUADATO.Harness.Graphics;
    using QUADATO.Harness.Graphics.Renderables;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.IO;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Exports;
  
    #endregion

    //// -------------------------------------------------------------------------
    /// <summary>
    /// Class for design Flex Objects
    /// </summary>
    //// -------------------------------------------------------------------------
    public abstract partial class FlexDesigner : FlexBaseDesigner
    {
        #region	Methods

        /// <summary>
        /// imports from template
        /// </summary>
        /// <param name="templatePath">The name of file.</param>
        /// <returns></returns>
        public bool ImportFromTemplate(string templatePath)
        {
            // Each import unpacks into its own folder named by a new GUID under the temp
            // directory, so two imports never share extracted files. The "Lib" subfolder of that
            // folder is where library files are looked for.
            var _cachedDir = FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), Guid.NewGuid().ToString("N"));
            var _libDir = FlexIOBase.BuildPath(_cachedDir, "Lib");
            var projFile = ""; //project file from template
            bool opened = true;
            // Workspaces look for the "hxwst" file and every other designer for the "hxwdt" file.
            // The same flag later picks FlexWorkspaceTemplate or FlexWorkdeskTemplate to read it.
            bool needStd = this is FlexWorkspace;
            try {
                using (var _templateFile = new FileStream(templatePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {

                // The filter passed to the unpacker returns false for every path it is given.
                Func<string, bool> filter = path => { return false; };
                Zipper.DecompressToDirectory(_templateFile, _cachedDir, null, filter);
                }
            }
            catch (Exception) {
                // Any failure to open or unpack the file is logged and clears opened. The else
                // branch below then treats templatePath itself as the document to read.
                Log.Error("Project template version 2.4+ opening failed {0}", _cachedDir);
                opened = false;
            }
            if (opened) {
                // The first extracted file with the wanted extension wins; later matches are
                // ignored.
                foreach (var fn in FlexIOBase.GetFiles(_cachedDir)) {
                    var e = FlexIOBase.GetExtension(fn);
                    if ((e == "hxwdt" && !needStd) ||
                        (e == "hxwst" && needStd)) {
                        projFile = fn;
                        break;
                    }
                }

                try {
                    if (FlexIOBase.DirExists(_cachedDir)) {
                        //lib dir
                        if (FlexIOBase.DirExists(_libDir)) {
                            //copy missing lib files to workspace
                            foreach (var fn in FlexIOBase.GetFiles(_libDir)) {
                                // A library file is copied only when the pool has no file of the
                                // same name, so files already in
                                // FlexProject.CurrentProject.LibraryPool.DataPath are not
                                // overwritten here.
                                if (!FlexIOBase.FileExists(
                                        FlexIOBase.BuildPath(FlexProject.CurrentProject.LibraryPool.DataPath,
                                                             FlexIOBase.GetFileName(fn)))) {
                                    FlexIOBase.CopyFile(fn,
                                                         FlexIOBase.BuildPath(FlexProject.CurrentProject.LibraryPool.DataPath,
                                                                              FlexIOBase.GetFileName(fn)));
                                }
                            }
                        }
                    }
                    else {
                        Log.Error("Project template version 2.4+ copy cache failed {0}", projFile);
                        if (FlexIOBase.DirExists(_cachedDir)) {
                            FlexIOBase.DeleteDir(_cachedDir, true, false);
                        }
                    }
                }
                catch (Exception e) {
                    // A failure while copying library files logs the exception, warns the user
                    // with the localized ImportProjectDocFailed text filled with the template
                    // path, and removes the extracted folder. Only opened is cleared; the reading
                    // step below still runs with projFile.
                    Log.Error("Project template version 2.4+ failed {0}", projFile + "  " + e.ToString());

                    FlexMessageBox.ShowText(FlexMessageBox.Type.WARNING,
                                            LRS.Instance["Commands", "ImportProjectDocFailed", "ImportProjectDocFailed"].FormatMe(templatePath));
                    //clean extracted dir !!!
                    if (FlexIOBase.DirExists(_cachedDir)) {
                        FlexIOBase.DeleteDir(_cachedDir, true, false);
                    }
                    opened = false;
                }
            }
            else {
                //plain doc found, import
                projFile = templatePath;
            }
            //read project definition
            if (projFile != null) {
                // The template is read through a temporary designer of the template class matching
                // this designer's kind. Only its Settings and its custom common properties are
                // taken over, each through Clone(), before that designer is disposed.
                FlexDesigner templateDes;

                if (needStd) {
                    templateDes = new FlexWorkspaceTemplate(projFile);
                }
                else {
                    templateDes = new FlexWorkdeskTemplate(projFile);
                }
                // Only a successful full read changes this designer and returns true; every other
                // outcome falls through to return false.
                if (templateDes.Read(DataReaderRequest.Full)) {
                    Settings = templateDes.Settings.Clone() as DesignerSettings;
                    _commonDocProps.CustomProps = templateDes.CommonProps.CustomProps.Clone();
                    try { 
                        // Errors while disposing the template designer are swallowed, so the
                        // folder cleanup in finally still runs and the import still counts as
                        // successful.
                        templateDes.DisposeData();
                        templateDes.Dispose();
                    }
                    catch (Exception) {} 
                    finally {
                        try {
                            // A failure deleting the extracted folder is ignored as well, since
                            // the settings are already copied by this point.
                            FlexIOBase.DeleteDir(_cachedDir, true, false);
                        } catch (Exception) {}
                    }

                    return true; //end !
                }
            }
            return false;
        }

        #region 3D Export

        /// <summary>
        /// Builds the 3D export hierarchy and returns only its root nodes; children are reached
        /// through each node's OccChildren. Roots are assemblies, layout spaces and independent
        /// graphic occurrences. Occurrences that belong under another one are attached in a second
        /// phase, once their parent has a node.
        /// </summary>
        public IEnumerable<ExportOccurrenceNode> Get3DExportNodeStructure()
        {
            // DeskTop0 keeps the roots, and exportNode maps every created node by occurrence ID so
            // later occurrences can find their parent's node. dTemp holds occurrences still
            // waiting to be attached.
            var DeskTop0 = new Dictionary<string, ExportOccurrenceNode>();
            var dTemp = new Dictionary<string, BaseOccurrence>();

            var exportNode = new Dictionary<string, ExportOccurrenceNode>();
            //simple restoration algorith, cannot use previously generated exportNodes, 
            foreach (var io in GetFilteredEntityFor3dExport().Values)
            {
                // curDoc is this designer, so the null test always passes and every occurrence
                // outside the active configuration is skipped.
                var curDoc = this;

                if (curDoc != null)
                {
                    if (!curDoc.IsPartOfConfiguration(io))
                        continue;
                }

                if (io is BaseAssemblyOcc)
                {
                    var j = io as BaseAssemblyOcc;

                    // An assembly creates its root node once. Its sub-ordered occurrences that are
                    // graphic and pass the export filter become direct children. A child already
                    // under this assembly is skipped. A child already known elsewhere keeps its
                    // first entry in exportNode but is still added under this assembly.
                    if (!exportNode.ContainsKey(io.ID))
                    {
                        var con = new ExportOccurrenceNode(io, null, Settings.ExportCS);
                        exportNode.Add(io.ID, con);
                        DeskTop0.Add(io.ID, con);
                    }

                    foreach (var oc in j.GetSuborderdOccurrences())
                    {
                        if (!curDoc.IsPartOfConfiguration(oc)) //for assembly sig occs w/o graphic, might crash otherwise 
                            continue;
                        if ((oc is BaseGraphOcc) && IsOccurrenceFor3dExport(oc))
                        {
                            if (exportNode[io.ID].OccChildren.ContainsKey(oc.ID))
                                continue;
                            var curTempNode = new ExportOccurrenceNode(oc, null, Settings.ExportCS) { Parent = DeskTop0[io.ID] };

                            if (!exportNode.ContainsKey(oc.ID))
                                exportNode.Add(oc.ID, curTempNode);

                            DeskTop0[io.ID].OccChildren.Add(oc.ID, curTempNode);
                        }
                    }
                }
                else if (io is OccLayoutSpace)
                {
                    var j = io as OccLayoutSpace;

                    // Layout spaces are handled like assemblies, with their enclosures as the
                    // children.
                    if (!exportNode.ContainsKey(io.ID))
                    {
                        var con = new ExportOccurrenceNode(io, null, Settings.ExportCS);
                        exportNode.Add(io.ID, con);
                        DeskTop0.Add(io.ID, con);
                    }

                    foreach (var oc in j.Enclosures.OfType<BaseOccurrence>())
                    {
                        if (!curDoc.IsPartOfConfiguration(oc)) //for assembly sig occs w/o graphic, might crash otherwise 
                            continue;
                        if ((oc is BaseGraphOcc) && IsOccurrenceFor3dExport(oc))
                        {
                            if (exportNode[io.ID].OccChildren.ContainsKey(oc.ID))
                                continue;
                            var curTempNode = new ExportOccurrenceNode(oc, null, Settings.ExportCS) { Parent = DeskTop0[io.ID] };

                            if (!exportNode.ContainsKey(oc.ID))
                                exportNode.Add(oc.ID, curTempNode);

                            DeskTop0[io.ID].OccChildren.Add(oc.ID, curTempNode);
                        }
                    }
                }
                else if (io is BaseGraphOcc && !(io is OccCenterPlanes) && !(io is OccComplexEntity))
                {
                    // A graphic occurrence becomes a root only when it is independent, is not a
                    // part inside an enclosure and is not a connector on a terminal strip. For
                    // types other than OccPart or OccConnector, the null-conditional tests yield
                    // null and so pass.
                    if (io.Independent &&
                        (io as OccPart)?.IsPartOfEnclosure != true && (io as OccConnector)?.GetParentTerminalStrip() == null)
                    {
                        if (exportNode.ContainsKey(io.ID)) continue;
                        {
                            var con = new ExportOccurrenceNode(io, null, Settings.ExportCS);
                            // Nodes whose Node reports IsVisible false are dropped before being
                            // stored. A null Node counts as visible, because null == false is
                            // false.
                            if (con.Node?.IsVisible == false)
                                continue;
                            exportNode.Add(io.ID, con);
                            DeskTop0.Add(io.ID, con);
                        }
                    }
                    else
                    {
                        // Every other occurrence waits in dTemp for a parent, unless
                        // GetMasterOccsFirstIs finds an assembly master for it, in which case it
                        // is left out here.
                        if ((GetMasterOccsFirstIs<BaseAssemblyOcc>(io) == null) && !dTemp.ContainsKey(io.ID))
                            dTemp.Add(io.ID, io);
                    }
                }
            }

            // Attachment repeats in passes until a pass removes nothing. Example: wire W has
            // pending parent cable C, and C's parent R already has a node. If W comes first in
            // pass one, it waits because C is still in dTemp, and C then attaches to R. Pass two
            // attaches W, and pass three removes nothing and ends the loop.
            var iCount = dTemp.Count;
            do
            {
                iCount = dTemp.Count;

                foreach (var io in dTemp.Values.ToArray())
                {
                    var parent = FindParentID(io);
                    // An empty parent ID means no parent was found, so the occurrence is dropped
                    // from the export.
                    if (parent == string.Empty)
                    {
                        dTemp.Remove(io.ID);
                        continue;
                    }

                    // An occurrence is ready when its parent is itself or is no longer pending.
                    // While its parent is still in dTemp, it waits for a later pass.
                    if (parent == io.ID || !dTemp.ContainsKey(parent)) //standard, can add
                    {
                        if (exportNode.ContainsKey(parent))
                        {
                            var curTempNode = new ExportOccurrenceNode(io, null, Settings.ExportCS) { Parent = exportNode[parent] };
                            // An invisible node is not attached and stays in dTemp. It does not
                            // keep the loop going, because the loop only repeats after a pass that
                            // removed something.
                            if (curTempNode.Node?.IsVisible == false)
                                continue;

                            if (!exportNode.ContainsKey(io.ID))
                                exportNode.Add(io.ID, curTempNode);

                            exportNode[parent].OccChildren.Add(io.ID, curTempNode);
                            dTemp.Remove(io.ID);
                        }
                        else
                        {
                            // A ready occurrence whose parent never got a node is dropped, so it
                            // is not exported.
                            dTemp.Remove(io.ID); //failz2add
                        }
                    }
                }
            } while (iCount > dTemp.Count);

            return DeskTop0.Values;
        }

        /// <summary>
        /// Collects exportable occurrences keyed by ID. Each organizer occurrence that passes
        /// IsOccurrenceFor3dExport is added, and graphic workspace occurrences also bring in their
        /// exportable children.
        /// </summary>
        private Dictionary<string, BaseOccurrence> GetFilteredEntityFor3dExport()
        {
            var toExport = new Dictionary<string, BaseOccurrence>();

            foreach (var occ in GetOrganizerOccurrences())
                if (IsOccurrenceFor3dExport(occ))
                    AddExportableOcc(ref toExport, occ);
            return toExport;
        }

        /// <summary>
        /// Decides from the export settings whether an occurrence is exported. Assemblies and
        /// layout spaces always are. A BaseGraphOccWsp must be both IsExportable and Exportable3D
        /// and must then match at least one category whose setting is on. Any other type is never
        /// exported.
        /// </summary>
        private bool IsOccurrenceFor3dExport(BaseOccurrence occ)
        {
            if (occ is BaseAssemblyOcc) return true;

            if (occ is OccLayoutSpace) return true;

            if (occ is BaseGraphOccWsp)
            {
                var graphOcc = (BaseGraphOccWsp)occ;

                if (!graphOcc.IsExportable) return false;
                if (!graphOcc.Exportable3D) return false;

                //print the NET
                if (Settings.ExportWires && occ is OccWire &&
                    !((OccWire)occ).IsPartofCable) return true;
                // Wires above count only when they are not part of a cable; cables, forked cables
                // and flat cables all depend on ExportCables.
                if (Settings.ExportCables &&
                    (occ is OccCable ||
                     occ is OccCableForked ||
                     occ is OccFlatCable)) return true;
                if (Settings.ExportBundles &&
                    (occ is OccBundle)) return true;

                // Because && binds tighter than ||, connection pins count only when
                // IsAssemblySubpart is true. Connectors and terminal strips count whenever
                // ExportConnectors is on.
                if (Settings.ExportConnectors &&
                    (occ is OccConnector ||
                     occ is OccConnectionPin && occ.IsAssemblySubpart() ||
                     occ is OccTerminalStrip)) return true;

                if (Settings.ExportSpecialComponents &&
                    occ is OccSpecialComponentBase) return true;
                
                if (Settings.ExportLeadingParts &&
                    occ is OccLeadingPart) return true;

                // Ties use an exact type check, so subclasses of OccTie other than OccTieFlat do
                // not pass this rule. The control-point rule below does the same for
                // OccNonOrientedControlPoint.
                if (Settings.ExportTies &&
                    (occ.GetType() == typeof(OccTie) ||
                     occ is OccTieFlat)) return true;

                if (Settings.ExportLabels &&
                    occ is OccLabel) return true;

                // Coordinate systems, support points, supports and dummy pins all depend on
                // ExportCS, the same flag passed to every ExportOccurrenceNode.
                if (Settings.ExportCS &&
                    (occ is OccCoordinateSystemBase ||
                     occ is OccSupportControlPoint ||
                     occ is OccCustomCoordinateSystem ||
                     occ is OccSupportBase ||
                     occ is OccDummyPin)) return true;

                
                if (Settings.ExportControlPoints &&
                    (occ.GetType() == typeof(OccNonOrientedControlPoint) ||
                     occ is OccEndPoint ||
                     occ is OccFlatPoint ||
                     occ is OccSharedPoint)) return true;
                
                // plain parts/imports
                if (occ is OccPartBase e)
                {
                    // An imported part, or an OccPart inside an enclosure, needs
                    // ExportImportedParts. A part that is not imported needs ExportParts, so a
                    // non-imported enclosure part passes under either flag.
                    if (Settings.ExportImportedParts &&
                        (e.ImportedPart || occ is OccPart f && f.IsPartOfEnclosure))
                        return true;

                    if (Settings.ExportParts && !e.ImportedPart) return true;
                }

                // Enclosures themselves also follow ExportImportedParts.
                if (Settings.ExportImportedParts &&
                    (occ is OccEnclosure)) return true;
            }

            return false;
        }

        /// <summary>
        /// Adds a graphic workspace occurrence and its exportable children. Nothing is added when
        /// the occurrence is not Exportable3D. IDs already present are kept, so overlapping
        /// occurrences add each ID once.
        /// </summary>
        private void AddExportableOcc(ref Dictionary<string, BaseOccurrence> toExport, BaseGraphOccWsp occ)
        {
            if (!occ.Exportable3D) return;

            if (!toExport.ContainsKey(occ.ID))
                toExport.Add(occ.ID, occ);

            foreach (var child in occ.GetExportableChildren())
            {
                // Children are not passed through IsOccurrenceFor3dExport; only this control-point
                // rule and the Exportable3D test filter them. With ExportControlPoints off, exact
                // OccNonOrientedControlPoint children, leading-part end points, multi-layer end
                // points and flat points are skipped.
                if (!Settings.ExportControlPoints &&
                    (child.GetType() == typeof(OccNonOrientedControlPoint) ||
                    child is OccEndPointLeadingPart ||
                    child is OccMultiLayerEndPoint ||
                    child is OccFlatPoint))
                { //skip, because it is duplicity to Leading Part
                } 
                else
                {
                    // A shield wire is skipped only when its renderable exists and has zero
                    // children. With no renderable, the null-conditional gives null, which is not
                    // 0, so the wire is kept.
                    if (child is OccShieldWire)
                        if (child.GetRenderable()?.ChildCount == 0)
                            continue; //Shield Wire without children could cause program to fail

                    if (child.Exportable3D && !toExport.ContainsKey(child.ID))
                        toExport.Add(child.ID, child);
                }
            }
        }

        /// <summary>
        /// Dispatches on runtime type: a BaseGraphOccWsp goes to the overload above. Any other
        /// occurrence is added with Dictionary.Add, which throws if its ID is already present.
        /// </summary>
        private void AddExportableOcc(ref Dictionary<string, BaseOccurrence> toExport, BaseOccurrence occ)
        {
            if (occ is BaseGraphOccWsp)
                AddExportableOcc(ref toExport, occ as BaseGraphOccWsp);
            else
                toExport.Add(occ.ID, occ);
        }

        /// <summary>
        /// Returns the ID of the occurrence that occ should hang under in the export tree, or
        /// string.Empty when it has none. The tests run in order and the first matching type
        /// decides. A missing parent object also yields string.Empty.
        /// </summary>
        private string FindParentID(BaseOccurrence occ)
        {
            if (occ is OccSubPart)
                return string.Empty;
            if (occ is OccPin pin)
                return pin.PinParentPart?.ID ?? string.Empty;
            if (occ is OccEndPointLeadingPart endPointLeadingPart)
                return endPointLeadingPart.LeadingPart?.ID ?? string.Empty;
            if (occ is OccPointLeadingPart leadingPart)
                return leadingPart.LeadingPart?.ID ?? string.Empty;
            if (occ is OccControlPoint point)
                return point.GetTopPath_All().OfType<BaseGraphOcc>().FirstOrDefault()?.ID ??
                       string.Empty;
            // Top-level cable subparts hang under their top cable; other cable subparts hang under
            // their parent entity.
            if (occ is OccCablesSubpartGraph cSubGr && cSubGr.IsTopEntity())
                return cSubGr.GetTopCable()?.ID ?? string.Empty;
            if (occ is OccCablesSubpartGraph cablesSubpart)
                return cablesSubpart.GetParentEntity()?.ID ?? string.Empty;
            if (occ is OccWire wire)
                return wire.GetParentEntity()?.ID ?? string.Empty;
            if (occ is OccShieldWire shieldWire)
                return shieldWire.ParentShield?.ID ?? string.Empty;
            // An enclosure part resolves to its enclosure. Otherwise an accessory resolves to its
            // master, which comes before the connector rule below, so an accessory connector is
            // not placed on its terminal strip.
            if (occ is OccPart part && part.IsPartOfEnclosure)
                return part.Enclosure?.ID ?? string.Empty;
            else if (occ != null && occ.IsAccessory)
                return occ.AccessoryMaster?.ID ?? string.Empty;
            // Connectors reaching this point hang under their terminal strip; the same test kept
            // them out of the roots earlier.
            if (occ is OccConnector con)
                return con.GetParentTerminalStrip()?.ID ?? string.Empty;
            return string.Empty;
        }
        #endregion

        #region Strength base calc

        /// <summary>
        /// Calculates the fill ratio of the wires in percent.
        /// </summary>
        /// <param name="maxDiam">The maximum height or width of retainer.</param>
        /// <param name="wires">The wires.</param>
        /// <returns>fill ratio in percent</returns>
        private static float CalculateFillRatio(float maxDiam, IEnumerable<BaseOccurrence> wires, FlexDesigner wsp)
        {   
            // Returns the bundle diameter as a percentage of maxDiam, or 0 for a zero maxDiam or
            // null wires. Example: a bundle radius of 2.5 with maxDiam 10 gives 2.5 * 2 / 10 * 100
            // = 50. Every element of wires must be an OccControlPath, or Cast throws while the
            // radii are collected.
            if (maxDiam == 0)
                return 0;

            if (wires == null) 
                return 0;

            var v_oW = OccBundle.GetBundleRad(wsp, wires.Cast<OccControlPath>().Select(cp => cp.Radius).ToArray());

            return (v_oW * 2 / maxDiam) * 100;
        }

        #endregion

        /// <summary>
        /// Returns the designer data.
        /// </summary>
        /// <returns>designer data</returns>
        private FlexDesignerData GetData()
        {
            // The as-cast yields null when _data is not a FlexDesignerData.
            // AfterAllDataDeserialized uses the result without a null check, so it expects the
            // cast to succeed.
            return _data as FlexDesignerData;
        }

        /// <summary>
        /// sets  the current electrical configuration
        /// </summary>
        /// <param name="id">The configuration id.</param>
        private void SetCurrentElectricalConfig(string id)
        {
            // Replaces the active configuration with the result of GetElectricalConfig for id.
            // AfterAllDataDeserialized sets the same field from GetCurrentElectricalConfig
            // instead.
            _activeElectricalConfig = GetElectricalConfig(id);
        }

        #region DataCon

        /// <summary>
        /// Reads the data container.
        /// </summary>
        /// <typeparam name="TResult">The type of parameter.</typeparam>
        /// <typeparam name="TDeserialized"></typeparam>
        /// <param name="chunkName">The name of chunk.</param>
        /// <param name="postDeserializationAction"></param>
        /// <returns>returns data container</returns>
        private TResult ReadHrnsOrCuData<TResult, TDeserialized>(string chunkName,
                                                                 Func<TDeserialized, TResult>
                                                                     postDeserializationAction)
            where TResult : class, new()
        {
            // Opens the designer file at Path on each call, deserializes one named chunk, casts it
            // to TDeserialized and converts it with postDeserializationAction. Any exception,
            // including a failed cast, is swallowed. Both that case and a Failed reader status
            // return a new empty TResult, so callers cannot tell a failed read from empty data.
            try {
                if (_readerStatus != DataReaderStatus.Failed) {
                    IFlexReader reader = FileManager.OpenRead(Path, false);
                    try {
                        TDeserialized io =
                            (TDeserialized)FileManager.DeserializeObject(reader.ReadChunk(chunkName));
                        var container = postDeserializationAction(io);
                        return container;
                    }
                    finally {
                        // The reader is finalized even when deserialization or the action throws,
                        // before the outer catch swallows the error.
                        FileManager.FinalizeReader(reader);
                    }
                }
            }
            catch (Exception) {
            }
            return new TResult();
        }
        #endregion

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public override void Dispose()
        {
            // The fields are cleared only while _disposed is false, but base.Dispose runs on every
            // call.
            if (!_disposed) {
                _activeElectricalConfig = null;
                _tasks = null;
            }
            base.Dispose();
        }

        public override void DisposeData()
        {
            // Clears the same fields as Dispose but without the _disposed check.
            _activeElectricalConfig = null;
            _tasks = null;
            base.DisposeData();
        }

        /// <summary>
        /// Writes the data.
        /// </summary>
        /// <param name="flxWriter">The writer.</param>
        protected override void WriteData(IFlexWriter flxWriter)
        {
            // Base data is written first, followed by the harness IDs, the cable unit IDs and the
            // tasks. _tasks must not be null here, or the foreach throws; it is null after Dispose
            // or DisposeData.
            base.WriteData(flxWriter);
            var chunk = FileManager.SerializeObject(new StringPairList(HarnessesIDs));
            flxWriter.Write(HARNESSES_DATA, chunk);

            chunk = FileManager.SerializeObject(new StringStringBoolTripleList(CableUnitsIDs));
            flxWriter.Write(CABLEUNITS_DATA, chunk);

            // Only tasks with PersistentTask set are written. They go out as a TaskListOld, the
            // same type ReadData deserializes and wraps into a TaskList.
            var taskListOld = new TaskListOld();
            foreach (var task in _tasks) {
                if (task.PersistentTask) {
                    taskListOld.Add(task);
                }
            }
            chunk = FileManager.SerializeObject(taskListOld);

            flxWriter.Write(TASK_DATA, chunk);
        }

        /// <summary>
        /// creates scene camera
        /// </summary>
        /// <param name="fit"></param>
        /// <returns>Preview camera </returns>
        public override CameraBase CreatePreviewCamera(bool fit)
        {
            // The switch configures the clone returned by CurrentView.Camera.Clone(), not
            // CurrentView.Camera itself. XZview and Mview both map to Front, and a mode not listed
            // keeps the cloned orientation.
            var previewCamera = CurrentView.Camera.Clone();
            switch (Settings.PreviewWLayout) {
                case CommonSettings.Preview3DMode.XZview:
                    previewCamera.SetUpSTDView(ViewMode.Front);
                    break;
                case CommonSettings.Preview3DMode.XZiso:
                    previewCamera.SetUpSTDView(ViewMode.BottomRightFrontIsometric);
                    break;
                case CommonSettings.Preview3DMode.XYview:
                    previewCamera.SetUpSTDView(ViewMode.Top);
                    break;
                case CommonSettings.Preview3DMode.XYiso:
                    previewCamera.SetUpSTDView(ViewMode.BottomRightTopIsometric);
                    break;
                case CommonSettings.Preview3DMode.YZview:
                    previewCamera.SetUpSTDView(ViewMode.BottomRightSideIsometric);
                    break;
                case CommonSettings.Preview3DMode.YZiso:
                    previewCamera.SetUpSTDView(ViewMode.Iso);
                    break;
                case CommonSettings.Preview3DMode.Mview:
                    previewCamera.SetUpSTDView(ViewMode.Front);
                    break;
            }

            // With fit, the oriented camera is replaced by the one CurrentView.GetFittedCamera
            // computes for the current scene.
            if (fit)
                previewCamera = CurrentView.GetFittedCamera(CurrentView.Scene, previewCamera);
            return previewCamera;
        }

        /// <summary>
        /// Reads the data.
        /// </summary>
        /// <param name="flxReader">The reader.</param>
        /// <param name="loadGraphics"><c>true</c> if graphics should be loaded, otherwise <c>false</c>.</param>
        /// <returns><c>true</c> for succes, otherwise <c>false</c>.</returns>
        protected override bool ReadData(IFlexReader flxReader, bool loadGraphics)
        {
            // The task chunk is read before the base data. If it cannot be read or cast, the error
            // is ignored and _tasks keeps its previous value. Since ok starts true, the result
            // depends only on base.ReadData.
            var ok = true;
 
            try {
                var taskListOld = (TaskListOld)FileManager.DeserializeObject(flxReader.ReadChunk(TASK_DATA));
                _tasks = new TaskList(taskListOld.Iterator);
            }
            catch (Exception){ 
            }
            ok = ok && base.ReadData(flxReader, loadGraphics);
            return ok;
        }

        /// <summary>
        /// called at latest stage of project reading
        /// </summary>
        /// <param name="loadGraphics"></param>
        protected override void AfterAllDataDeserialized(bool loadGraphics)
        {
            base.AfterAllDataDeserialized(loadGraphics);

            // The task group opened here is closed by EndTaskGroup at the end of the method.
            Log.StartTaskGroup("WSP : AfterAllDataDeserialized loadgr={0}", loadGraphics);

            // if the coordinate system is not loaded, then create it now (after deserialization will be loaded all occurrences)
            if (GetData().CoordinateSystem == null) {
                // A missing coordinate system is created only when graphics are loaded, as an
                // OccCenterPlanes named from localized Studio text. Without graphics and without a
                // stored one, CoordinateSystem stays null and the next block is skipped as well.
                if (loadGraphics) {
                    GetData().CoordinateSystem = new OccCenterPlanes();
                    GetData().CoordinateSystem.Name = LRS.Instance["Studio", "OccCenterPlanes", "OccCenterPlanes"];
                    AddOccurrence(GetData().CoordinateSystem, false);
                    GetData().CoordinateSystem.GraphicLoaded = true;
                }
            }
            if (loadGraphics) {
                // When graphics load, CoordinateSystem is set by this point. A deserialized one
                // and a newly created one are both marked as graphic-loaded and get this designer
                // as ParentOrganizer.
                GetData().CoordinateSystem.GraphicLoaded = true;
                GetData().CoordinateSystem.ParentOrganizer = this;
            }

            // try to find electrical config
            var variants = Project.GetVariants(this);
            // Only the first variant is considered; it is read fully if needed before
            // GetCurrentElectricalConfig picks the active configuration. With no variants,
            // _activeElectricalConfig keeps its previous value.
            if (variants != null && variants.Count > 0) {
                if (variants[0].ReaderStatus != DataReaderStatus.Full) {
                    variants[0].Read(DataReaderRequest.Full);
                }
                _activeElectricalConfig = GetCurrentElectricalConfig();
            }
            Log.EndTaskGroup();
        }

        #endregion
    }
}
