/*
 * Builds and maintains a 2D cable drawing from cable units held in designer documents, then keeps
 * it up to date. AddCableDrawingSources collects the selected cable units into a source list.
 * CreateCableDrawing then derives the occurrences, creates their renderables, lays out each cable
 * unit through layout graphs, applies the display configuration and arranges connector and splice
 * tables. Update and UpdateClosedDocument re-derive through CableDrawingUpdateWorker. The layout
 * graphs are stored per cable unit ID and sub-cable-unit index, and must exist before the layout
 * helpers use them; they are created in CreateCableDrawing or ReadData. The IDW lookup cache, the
 * table bounding-box cache and the stored main-edge node pairs are state shared across calls and
 * must be cleared when the things they describe change.
 */
using QUADATO.Harness.ProjectCore.Controls.Interfaces;
namespace QUADATO.Harness.ProjectCore.Organization
{
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Events;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Controls;
    using QUADATO.Harness.Core.Events;
    using QUADATO.Harness.Core.Graphicals;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Core.Lrs;
    using QUADATO.Harness.Core.Serialization.Interfaces;
    using QUADATO.Harness.Core.Settings;
    using QUADATO.Harness.Graphics;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.IO;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Geometries;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.CableUnitGraph;
    using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
    using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
    using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Report;
    using QUADATO.Harness.ProjectCore.Tools;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters;
    using QUADATO.Harness.ProjectCore.Tools.NailBoard;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public class FlexCableDrawing : Flex2DDrawing
    {
        /// <summary>
        /// File extension for this document type. GetFileExtension prefixes it with the backup
        /// prefix, and GetOrganizerDataName returns it unchanged as the data name used when the
        /// dummy scene is saved.
        /// </summary>
        public const string EXTENSION = "hxc";
        public const string LrsKeyTemplateFilter = "HXCDT_Filter";

        /// <summary>
        /// When true, OnOccurrenceAdded and OnOccurrenceRemoved keep CableDrawingData.AddedOccIds
        /// in step with the occurrences added to and removed from this drawing. Initialize sets it
        /// to false, so tracking is off until a caller turns it on.
        /// </summary>
        protected bool _trackAddedOccurences;
        /// <summary>
        /// The outer key is a cable unit occurrence ID; the inner key is the index of one connected
        /// component of that cable unit's graph, as returned by GetConnectedComponentSubgraphs. It
        /// stays null until CreateCableDrawing or PrepareCableUnitLayoutGraphs fills it, and
        /// Dispose sets it back to null. Only GetLayoutGraph checks it for null; the other members
        /// that walk it assume one of those calls has already run.
        /// </summary>
        protected Dictionary<string, Dictionary<int, CuLayoutGraph>> _cuLayoutGraphs;

        /// <summary>
        /// Lazily filled map from IDW to occurrence, used by GetOccurrenceByIDW. ClearIdwCache
        /// replaces it with an empty map in Initialize, at the start of each Update and after
        /// ReadData, because those steps can change which occurrence carries a given IDW.
        /// </summary>
        private Dictionary<string, ICableDrawingDerrivedOcc> _cachedIDwOccurences;

        /// <summary>
        /// Looks up the designer's offline cable unit entries for the one whose Text2 equals the
        /// source's ReportedObjectID and returns that entry's Value flag. When no entry matches,
        /// FirstOrDefault yields false, so an unknown source counts as invalid; when several match,
        /// only the first is used. ContainsInvalidCableUnit relies on this to refuse a
        /// closed-document update.
        /// </summary>
        public static bool IsSourceValid(IDataSource ds, FlexDesigner designer)
        {
            if (designer == null)
                return false;

            if (ds == null)
                return false;

            // EmptyIfNull turns a missing list into an empty sequence, which leads to the false
            // result and avoids a null dereference.
            var final = designer.CableUnitsIDsOffLine
                               .EmptyIfNull()
                               .Where(sst => sst.Text2 == ds.ReportedObjectID)
                               .Select(sst => sst.Value)
                               .FirstOrDefault();

            return final;
        }

        /// <summary>
        /// Per-table bounding boxes read through GetBoundingBox. Entries are never refreshed when a
        /// table moves, so ClearBoundingBoxCache must be called after any step that moves tables
        /// and before CreateIntersectingGroups reads the boxes again.
        /// </summary>
        private Dictionary<OccNCommonTable, Box> _tableBoundingBoxCache = new Dictionary<OccNCommonTable, Box>();

        public FlexCableDrawing()
        {
            Initialize();
        }

        /// <summary>
        /// The name and project go to the base organizer. _dummyScene is then cleared, which keeps
        /// WriteData from saving a dummy scene for a newly created drawing.
        /// </summary>
        public FlexCableDrawing(string name, FlexProject project)
            : base(name, project)
        {
            Initialize();
            _dummyScene = null;
        }

        /// <summary>
        /// Flattens every sub-cable-unit graph of every cable unit into one lazy sequence, in
        /// dictionary enumeration order. It dereferences _cuLayoutGraphs on the first MoveNext, so
        /// it needs the graphs to have been prepared.
        /// </summary>
        public IEnumerable<CuLayoutGraph> LayoutGraphs { get { foreach (var layoutGraph in _cuLayoutGraphs.Keys.Select(key => _cuLayoutGraphs[key]).SelectMany(item => item.Values)) yield return layoutGraph; } }
        /// <summary>
        /// The as-cast gives null when no source list exists or when it is of another type, for
        /// example after RefreshCableDrawingSources has cleared it and before it is rebuilt.
        /// </summary>
        public CableDrawingSourceList CableDrawingDataSource { get { return _dataSources as CableDrawingSourceList; } }
        public ReportEntryLightList CableUnitsReport { get { return CableDrawingData.CableUnitsReport; } }
        /// <summary>
        /// Most of the settings and property accessors below forward to this typed view of the
        /// organizer data, which GetOrganizerData creates on first use.
        /// </summary>
        public FlexCableDrawingData CableDrawingData { get { return _data as FlexCableDrawingData; } }

        /// <summary>
        /// Lets the shared base logic read the cable-drawing display configuration without knowing
        /// its concrete type.
        /// </summary>
        protected override DisplayConfiguration CurrentCommonDisplayConfiguration { get { return CurrentDisplayConfiguration; } }
        public CableDrawingDisplayConfiguration CurrentDisplayConfiguration
        {
            get => CableDrawingData.CableDrawingDisplayConfiguration;
            set => CableDrawingData.CableDrawingDisplayConfiguration = value;
        }

        public override CommonDocProps ProjCommonProps
        {
            get => CableDrawingData.ProjCommonProps;
            set => CableDrawingData.ProjCommonProps = value;
        }

        public override CommonDocProps VarCommonProps
        {
            get => CableDrawingData.VarCommonProps;
            set => CableDrawingData.VarCommonProps = value;
        }

        public override List<CommonDocProps> WorksCommonProps
        {
            get => CableDrawingData.WorksCommonProps;
            set => CableDrawingData.WorksCommonProps = value;
        }

        public bool TrackAddedOccurences
        {
            get => _trackAddedOccurences;
            set => _trackAddedOccurences = value;
        }

        public CableDrawingSettings Settings
        {
            get => CableDrawingData.Settings;
            set => CableDrawingData.Settings = value;
        }

        /// <summary>
        /// Maps the IDW of a graph's left main node to the IDW of its right main node.
        /// StoreGraphMainEdgeNodes writes it and ReStoreGraphMainPositions reads it. The map lives
        /// in CableDrawingData, so the choice of main edge is kept with the drawing data.
        /// </summary>
        public StringDict StoredNodesPositions { get => CableDrawingData.StoredNodePositions; }


        /// <summary>
        /// Writes this drawing under newName, so this instance becomes the new document, then
        /// reloads the old file into a fresh instance and adds it back to the project under the
        /// same variant. It returns that old-name instance, or null when the name is unchanged, no
        /// variant is found or WriteAs fails. For example, saving "A" as "B" leaves this object as
        /// "B", adds it to AddedEntities and returns a new object for "A" read with Common data
        /// only.
        /// </summary>
        [APIMacroFunctionAttribute(APIMacroFunctionAttribute.APIMacroFunctionStatus.Published)]
        public FlexCableDrawing SaveAs(string newName)
        {
            Log.WriteVerbose("SaveAs, Type: {0}, OldName: {1}, NewName: {2}, ID: {3}", ToString(), Name, newName, ID);

            if (newName == Name)
                return null;

            // The old ID and name are captured first because WriteAs changes ID and Name, and both
            // old values are needed afterwards to rename the organizer entry and to reopen the old
            // file.
            string oldID = ID;
            string oldName = Name;

            FlexVariant variant = GetVariant();

            if (variant != null && WriteAs(newName))
            {
                // By this point ID and Name already hold the new values, so the project entry is
                // moved from the old ID to the new one.
                Project.ChangeOrganizerID(oldID, ID, Name);


                //read drawing properties from old file
                FlexCableDrawing read = new FlexCableDrawing(oldName, Project);
                // Only the Common part of the old file is read, and the copy is added to the
                // project only when that read succeeds. The instance is returned either way.
                if (read.Read(DataReaderRequest.Common))
                {
                    Project.AddCableDrawing(read, variant);
                }


                Project.AddedEntities.Add(this);

                return read;
            }
            return null;
        }

        public override FlexColor BackgroundColor => StudioSettings.Instance.BackgroundCableDrawingColor1;

        public void ClearBoundingBoxCache()
        {
            _tableBoundingBoxCache.Clear();
        }

        /// <summary>
        /// Returns the box cached for this table, computing it from the table's renderable on first
        /// request. The renderable must exist, because GetRenderable is dereferenced directly;
        /// CreateIntersectingGroups checks for a renderable before calling. A second call after the
        /// table has moved still returns the old box until ClearBoundingBoxCache runs.
        /// </summary>
        public Box GetBoundingBox(OccNCommonTable table)
        {
            if (_tableBoundingBoxCache.ContainsKey(table))
            {
                return _tableBoundingBoxCache[table];
            }
            _tableBoundingBoxCache[table] = table.GetRenderable().BoundingBox;
            return _tableBoundingBoxCache[table];
        }

        /// <summary>
        /// Searches every cable unit's component graphs for one whose ID equals id and removes only
        /// the first match, returning true. The cable unit key itself is kept even when its inner
        /// dictionary becomes empty. It returns false when no graph has that ID.
        /// </summary>
        public bool RemoveGraph(string id)
        {
            foreach (var clusterID in _cuLayoutGraphs.Keys)
            {
                var graphPerClusterDict = _cuLayoutGraphs[clusterID];
                // -1 marks that nothing was found in this cable unit, so the search goes on to the
                // next one.
                int removeIdx = -1;
                foreach (var graphIdx in graphPerClusterDict.Keys)
                {
                    if (graphPerClusterDict[graphIdx].ID == id)
                    {
                        removeIdx = graphIdx;
                        break;
                    }
                }
                if (removeIdx != -1)
                {
                    graphPerClusterDict.Remove(removeIdx);
                    return true;
                }
            }
            return false;
        }

        public bool DbgOldLayoutApplication { get; set; }

        /// <summary>
        /// Records the pair of main-node IDWs for one graph so that ReStoreGraphMainPositions can
        /// pick the same main edge later. Nothing is stored unless both main nodes are set and both
        /// map to derived occurrences, and an existing entry for the same left IDW is overwritten.
        /// </summary>
        public void StoreGraphMainEdgeNodes(CuLayoutGraph graph)
        {
            if (graph.LeftMainNode != null && graph.RightMainNode != null)
            {
                var lNode = graph.LeftMainNode.GetOccurrence(this) as ICableDrawingDerrivedOcc;
                var rNode = graph.RightMainNode.GetOccurrence(this) as ICableDrawingDerrivedOcc;

                if (lNode != null && rNode != null)
                {
                    StoredNodesPositions[lNode.IDW] = rNode.IDW;
                }
            }
        }

        /// <summary>
        /// For every graph node whose IDW is a key in StoredNodesPositions, resolves both stored
        /// IDWs to occurrences and sets the main nodes and main edge from them. Because the loop
        /// does not stop, the last matching node decides the result. The return value reports
        /// whether both main nodes are set afterwards, which includes main nodes that were already
        /// set before the call when nothing matched.
        /// </summary>
        public bool ReStoreGraphMainPositions(CuLayoutGraph graph)
        {
            foreach (var node in graph.GetNodes())
            {
                var cdNode = node.GetOccurrence(this) as ICableDrawingDerrivedOcc;
                if (cdNode != null)
                {
                    if (StoredNodesPositions.ContainsKey(cdNode.IDW))
                    {
                        var idwOther = StoredNodesPositions[cdNode.IDW];
                        var lNode = GetOccurrenceByIDW(cdNode.IDW);
                        var rNode = GetOccurrenceByIDW(idwOther);
                        if (lNode != null && rNode != null)
                        {
                            // Graph nodes are looked up by occurrence ID, while
                            // StoredNodesPositions holds IDWs; that is why each stored IDW is
                            // first turned into an occurrence and then into its ID.
                            graph.LeftMainNode = graph.GetNodeByID(lNode.ID);
                            graph.RightMainNode = graph.GetNodeByID(rNode.ID);
                            // The first edge between the two main nodes becomes the main edge, or
                            // null when they are not directly connected.
                            graph.MainEdge = graph.GetAllEdges(graph.LeftMainNode, graph.RightMainNode).FirstOrDefault();
                        }
                    }
                }
            }
            return graph.LeftMainNode != null && graph.RightMainNode != null;
        }

        /// <summary>
        /// For each graph, LayoutSides computes the sides first and AssignSidesToNodes then hands
        /// them to the nodes, so the two calls must stay in this order. The update flag is passed
        /// through; CreateCableDrawing and ReadData both pass false.
        /// </summary>
        public void UpdateCableUnitLayoutGraphs(bool update)
        {
            foreach (var layoutGraph in _cuLayoutGraphs.Values.SelectMany(dict => dict.Values))
            {
                layoutGraph.LayoutSides(this);
                layoutGraph.AssignSidesToNodes(this, update);
            }
        }

        /// <summary>
        /// Finds the cable unit and sub-cable-unit index that the occurrence belongs to and returns
        /// the matching graph. It returns null when the occurrence is null, has no cable unit, or
        /// no graph is stored for that pair.
        /// </summary>
        public CuLayoutGraph GetLayoutGraph(BaseOccurrence occurrence)
        {
            if (occurrence == null)
                return null;

            int subCableUnitIndex = CableDrawingUtilities.GetSubCableUnitIndex(occurrence);
            OccCCableUnit cUnit = CableDrawingUtilities.GetCableUnit(occurrence);
            if (cUnit != null)
            {
                return GetLayoutGraph(cUnit.ID, subCableUnitIndex);
            }

            return null;
        }

        /// <summary>
        /// Each missing level, including a graph dictionary that was never prepared, yields null
        /// instead of throwing.
        /// </summary>
        public CuLayoutGraph GetLayoutGraph(string cableUnitID, int subCableUnitID)
        {
            if (_cuLayoutGraphs == null)
                return null;

            if (!_cuLayoutGraphs.ContainsKey(cableUnitID))
                return null;

            if (!_cuLayoutGraphs[cableUnitID].ContainsKey(subCableUnitID))
                return null;

            return _cuLayoutGraphs[cableUnitID][subCableUnitID];
        }

        /// <summary>
        /// The derivation flag is true while a drawing is first created and false when the display
        /// configuration is re-applied to an existing drawing.
        /// </summary>
        public void CreateAutoDimensions(IEnumerable<BaseOccurrence> occs, bool derivation, DimensionsPropertiesHolder autoDimensionProperties)
        {
            var creator = new AutodimensionsCreator(this, autoDimensionProperties);
            creator.CreateAutodimensions(occs, derivation);
        }

        /// <summary>
        /// Performs one Write with the backup mode switched to Derrivation and then puts the
        /// previous mode back, so only this single write uses it.
        /// </summary>
        public bool WriteFirst()
        {
            FlexEntityBase<FlexBaseOrganizer>.BackupMode temp = _backupMode;
            _backupMode = FlexEntityBase<FlexBaseOrganizer>.BackupMode.Derrivation;
            bool result = Write();

            _backupMode = temp;
            return result;
        }

        /// <summary>
        /// Copies layers, settings, display configuration, borders, drawing headers, common
        /// occurrences, free geometry, tables and custom properties from a template into this
        /// drawing. The path is first opened as an archive and extracted into a new temp folder.
        /// When that fails, the path itself is read as the template file. The result is true only
        /// when the template file was read; the current view must already be set, because its scene
        /// receives the copied renderables.
        /// </summary>
        public bool ImportFromTemplate(string templatePath, bool overrideDisplayConfig)
        {
            Dictionary<string, string> renumberDict = null;
            // The "N" format gives 32 hex digits without hyphens, so every import extracts into a
            // folder of its own.
            string tDirPath = FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), Guid.NewGuid().ToString("N"));
            string libDir = FlexIOBase.BuildPath(tDirPath, "Lib");
            string backupFile = string.Empty;
            bool retVal = true;
            try
            {
                var arcFileStream = new FileStream(templatePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                Zipper.DecompressToDirectory(arcFileStream, tDirPath, null, (path) => { return false; });
                arcFileStream.Close();
            }
            catch (Exception)
            {
                Log.Error("Project template version 2.4+ opening failed {0}", tDirPath);
                retVal = false;
            }

            if (retVal)
            {
                // After extraction, the first file with the extension "hxct" becomes the template
                // file; any further matches are ignored.
                foreach (string str in FlexIOBase.GetFiles(tDirPath))
                {
                    if (FlexIOBase.GetExtension(str) == "hxct")
                    {
                        backupFile = str;
                        break;
                    }
                }

                try
                {
                    // Library cache files shipped in the template's Lib folder are copied into the
                    // project library pool, but only when the pool does not already hold a file of
                    // the same name, so existing library files are left untouched.
                    if (FlexIOBase.DirExists(tDirPath))
                    {
                        if (FlexIOBase.DirExists(libDir))
                        {
                            var libCachefiles = FlexIOBase.GetFiles(libDir);
                            foreach (var libCachefilename in libCachefiles)
                            {
                                if (!FlexIOBase.FileExists(FlexIOBase.BuildPath(FlexProject.CurrentProject.LibraryPool.DataPath, FlexIOBase.GetFileName(libCachefilename))))
                                {
                                    FlexIOBase.CopyFile(libCachefilename, FlexIOBase.BuildPath(FlexProject.CurrentProject.LibraryPool.DataPath, FlexIOBase.GetFileName(libCachefilename)), OVER_MODE.UPDATE, false);
                                }
                            }
                        }
                    }

                    else
                    {
                        Log.Error("Project template version 2.4+ copy cache failed {0}", backupFile);
                        if (FlexIOBase.DirExists(tDirPath))
                        {
                            FlexIOBase.DeleteDir(tDirPath);
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure while copying the cache is logged and reported to the user, the
                    // temp folder is deleted and retVal becomes false. The template file found
                    // above is still read below.
                    Log.Error("Project template version 2.4+ failed {0}", backupFile + "  " + e.ToString());
                    FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR,
                      Singleton<LRS>.Instance["Commands", "ImportProjectDocFailed", "ImportProjectDocFailed"].FormatMe(templatePath));
                    if (FlexIOBase.DirExists(tDirPath))
                    {
                        FlexIOBase.DeleteDir(tDirPath);
                    }

                    retVal = false;
                }
            }
            else
            {
                // The extraction failed, so the given path is treated as the template file itself.
                backupFile = templatePath;
            }

            if (backupFile != null)
            {
                FlexCableDrawingTemplate tDrawing = new FlexCableDrawingTemplate(backupFile);
                if (tDrawing.Read(DataReaderRequest.Full))
                {
                    // Layers and settings are cloned because the template object is disposed at
                    // the end of this method.
                    CableDrawingData.LayerMan = tDrawing.LayerMan.Clone();
                    CableDrawingData.Settings = (CableDrawingSettings)tDrawing.Settings.Clone();
                    // A template without a display configuration gets a fresh default one, so the
                    // Clone call below has something to copy.
                    if (tDrawing.CurrentDisplayConfiguration == null)
                    {
                        tDrawing.CurrentDisplayConfiguration = new CableDrawingDisplayConfiguration();
                    }
                    // With overrideDisplayConfig set, the configuration already chosen by the
                    // caller is kept; CreateCableDrawing picks it before calling this method.
                    if (!overrideDisplayConfig)
                    {
                        CurrentDisplayConfiguration = tDrawing.CurrentDisplayConfiguration.Clone() as CableDrawingDisplayConfiguration;
                    }

                    var scene = CurrentView.Scene;

                    // Borders
                    foreach (var occ in tDrawing.GetOrganizerOccurrences<OccNBorder, OccNBorder>().ToList())
                    {
                        var rendNoTransform = occ.GetRenderable() as BaseTransform2DVHSyncRenderable;
                        if (rendNoTransform != null)
                        {
                            var rendCloned = rendNoTransform.Clone() as BaseTransform2DVHSyncRenderable;
                            if (rendCloned != null)
                            {
                                var tation = new OccNBorder(this, occ);
                                AddOccurrence(tation);
                                scene.Add(rendCloned);
                                AddRenderable(tation, rendCloned);
                                tation.Name = occ.Name;
                                tation.LayerId = occ.LayerId;
                                tation.Visible = occ.Visible;
                                tation.Selectable = occ.Selectable;
                            }
                        }
                    }

                    // drawing headers
                    foreach (var occ in tDrawing.GetOrganizerOccurrences<OccNDrawingHeader, OccNDrawingHeader>().ToList())
                    {
                        var rendNoTransform = occ.GetRenderable() as BaseTransform2DVHSyncRenderable;
                        if (rendNoTransform != null)
                        {
                            // renumberDict is passed by ref, so whatever mapping Clone leaves in
                            // it is used to renumber this header's items and is carried on into
                            // the next header's clone.
                            var rendCloned = rendNoTransform.Clone(ref renumberDict) as BaseTransform2DVHSyncRenderable;
                            if (rendCloned != null)
                            {
                                var dh = new OccNDrawingHeader(this, occ);

                                AddOccurrence(dh);
                                scene.Add(rendCloned);
                                AddRenderable(dh, rendCloned);
                                dh.Name = occ.Name;
                                dh.LayerId = occ.LayerId;
                                dh.Visible = occ.Visible;
                                dh.Selectable = occ.Selectable;
                                dh.DHItems = occ.DHItems.Clone();
                                dh.DHItems.Renumber(renumberDict);
                                dh.UpdateDrawingHeaderData(); //Prepare for actual data (if any).
                                dh.FillDrawingHeader(rendCloned);
                            }
                        }
                    }

                    // also copies properties
                    CopyCommonOccurrencesToTemplate(tDrawing, this, scene);
                    //Copy FreeGeometries.
                    CopyFreeGeometryToTemplate(tDrawing, this, scene);

                    //Copy tables to another document - bom, footer, cover
                    CopyTablesToTemplate(tDrawing, this, scene);

                    // Custom document properties are cloned from the template, which replaces the
                    // current set.
                    _commonDocProps.CustomProps = tDrawing.CommonProps.CustomProps.Clone();

                    // Errors while disposing the template are swallowed, and the temp folder is
                    // deleted in finally whether or not disposal succeeded; a failed delete is
                    // swallowed too.
                    try
                    {
                        tDrawing.DisposeData();
                        tDrawing.DisposeDummyScene();
                        tDrawing.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        try
                        {
                            FlexIOBase.DeleteDir(tDirPath);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates the whole drawing from the inputs, in this order: view, display configuration,
        /// template, derivation, renderables, layout, control paths, dimensions, styling, table
        /// layout, camera and print frame. Later steps read what earlier ones produce. For example,
        /// the layouter needs the graphs filled by the derivation worker, and the table layout
        /// needs the sub cable units already arranged.
        /// </summary>
        public void CreateCableDrawing(Flex2DDrawingInputs drawingInputs, FlexVariant variant)
        {
            // A new 2D control is made the current view first, because ImportFromTemplate and the
            // renderable creation both add to CurrentView.Scene.
            IGraphicsControl2D wireView = CreateCableDrawingGraphicControl();
            CurrentView = wireView;


            // With override on, the configuration passed in the inputs is cloned if present;
            // otherwise the project default is used, or a new configuration when there is no
            // default. Without override, only the project default or a new configuration is
            // considered.
            if (drawingInputs.OverrideDisplayConfiguration)
            {
                if (drawingInputs.CableDrawingDisplayConfiguration != null)
                {
                    CurrentDisplayConfiguration = drawingInputs.CableDrawingDisplayConfiguration.Clone() as CableDrawingDisplayConfiguration;
                }
                else if ((FlexProject.CurrentProject.CableDrawingDisplayConfigurationSet.CableDrawingDefaultDisplayConfiguration != null))
                {
                    CurrentDisplayConfiguration = FlexProject.CurrentProject.CableDrawingDisplayConfigurationSet.CableDrawingDefaultDisplayConfiguration;
                }
                else
                {
                    CurrentDisplayConfiguration = new CableDrawingDisplayConfiguration();
                }
            }
            else
            {
                if ((FlexProject.CurrentProject.CableDrawingDisplayConfigurationSet.CableDrawingDefaultDisplayConfiguration != null))
                {
                    CurrentDisplayConfiguration = FlexProject.CurrentProject.CableDrawingDisplayConfigurationSet.CableDrawingDefaultDisplayConfiguration;
                }
                else
                {
                    CurrentDisplayConfiguration = new CableDrawingDisplayConfiguration();
                }
            }

            // The template is applied after the configuration is chosen, so that its override flag
            // can keep the configuration selected above.
            if (drawingInputs.TemplatePath != null)
            {
                ImportFromTemplate(drawingInputs.TemplatePath, drawingInputs.OverrideDisplayConfiguration);
            }

            // Binds layer ordering to the new control's Z-order manager before any renderable is
            // created.
            LayerMan.ZOrderMan = wireView.ZOrderMng;

            // A fresh graph map is created and handed to the derivation worker, which fills it
            // while it derives the occurrences.
            _cuLayoutGraphs = new Dictionary<string, Dictionary<int, CuLayoutGraph>>();

            var derivationTool = new CableDrawingDerivationWorker();
            derivationTool.CreateCableDrawing(this, drawingInputs, variant, _cuLayoutGraphs);

            // Sides are computed before the layouter runs, with update false as in ReadData.
            UpdateCableUnitLayoutGraphs(false);

            var allOccs = GetOrganizerOccurrencesIs<BaseOccurrence, BaseOccurrence>().ToList();

            // Process_Dirty stays off for the renderable creation and layout steps and is switched
            // back on once the control paths have their renderables.
            RenderableConfig.Process_Dirty = false;
            CreateNonControlPathsRenderables(allOccs, wireView.Scene, LayerMan.ZOrderMan);

            var cdLayouter = new CableDrawingLayouter(this);
            cdLayouter.LayoutAllCableUnitsInDrawing(_cuLayoutGraphs);

            // avoidUserModified is false here, so every shrink tube overlap is wrapped around its
            // master.
            PositionShrinkTubeOverlaps(allOccs, false);

            var pathOccs = GetOrganizerOccurrencesIs<OccCControlPath, OccCControlPath>().ToList();
            // setPattern is true, so every bundle protection gets its pattern; the empty list
            // means no single occurrence needs to be matched by ID.
            CreateControlPathsRenderables(pathOccs, new List<BaseOccurrence>(), wireView.Scene, LayerMan.ZOrderMan, true);
            RenderableConfig.Process_Dirty = true;

            // Automatic dimensions are created over all occurrences with derivation set and
            // default dimension properties.
            CreateAutoDimensions(GetOrganizerOccurrences(), true, new DimensionsPropertiesHolder());

            foreach (var occNode in GetOrganizerOccurrencesIs<OccCNode, OccCNode>().ToList())
                occNode.UpdateContent(CurrentDisplayConfiguration, true);

            var occs = GetOrganizerOccurrencesIs<BaseOccurrence, BaseOccurrence>().ToList();
            // Re-collected rather than reusing allOccs, so that occurrences added since then, such
            // as the auto dimensions, are styled too. Wires are shown and placeable entities are
            // created.
            ApplyDisplayConfiguration(occs, true, true);

            RerenderCoatings();

            // arrange sub cable units after they are all added to the drawing
            cdLayouter.ArrangeAllSubCableUnitsInDrawing();

            // Arranging the sub cable units moves tables, so any cached table boxes are dropped
            // before the table layout reads them.
            ClearBoundingBoxCache();

            // Connector tables are laid out before splice tables. Each pass only moves its own
            // kind of table.
            DoAdditionalConnectorTableLayout();

            DoAdditionalSpliceTableLayout();

            // The fit starts from the stored Camera when one exists, otherwise from the view's
            // current camera.
            CurrentView.Camera = wireView.GetFittedCamera(wireView.Scene, Camera ?? CurrentView.Camera) as Camera;
            CableDrawingData.LastUpdated = DateTime.Now;

            AddOccurrence(GetDefaultPrintFrame());

            CurrentView.Fit();

            // Each graph's main node pair is recorded, so ReStoreGraphMainPositions can later
            // bring the same main edges back.
            foreach (var layoutGraph in _cuLayoutGraphs.Values.SelectMany(dict => dict.Values.ToList()))
                StoreGraphMainEdgeNodes(layoutGraph);
        }

        /// <summary>
        /// Replaces the stored cable unit report with a lightweight entry for each given report
        /// entry, in the same order.
        /// </summary>
        public virtual void StoreCableUnitsList(List<BaseReportEntry> cusEntities)
        {
            (DrawingData as FlexCableDrawingData).CableUnitsReport = new ReportEntryLightList();
            cusEntities.ForEach(bre => (DrawingData as FlexCableDrawingData).CableUnitsReport.Add(new ReportEntryLight(bre)));
        }


        public override bool Update()
        {
            base.Update();
            bool retVal = Update(CurrentView.Scene);
            return retVal;
        }

        /// <summary>
        /// Re-derives the drawing into the given scene through CableDrawingUpdateWorker and then
        /// refreshes the decorations of every graphical occurrence. Redrawing and occurrence value
        /// caching are disabled while it runs, and the IDW cache is cleared first because the
        /// update can change the occurrences behind each IDW. AllowRedraw is restored to its
        /// earlier value in finally; the method returns true.
        /// </summary>
        public bool Update(IRenderable scene)
        {
            bool savedAllowRedraw = CurrentView.AllowRedraw;
            try
            {
                CurrentView.AllowRedraw = false;
                OccCCachedValueEnabled.Enabled = false;
                ClearIdwCache();

                var worker = new CableDrawingUpdateWorker();
                worker.UpdateCableDrawing(this, scene);

                GetOrganizerOccurrencesIs<IDrawingGraphicalOccurrence, IDrawingGraphicalOccurrence>()
                    .ForEach(dOcc => dOcc.UpdateDecorations());
                CableDrawingData.LastUpdated = DateTime.Now;
                OccCCachedValueEnabled.Enabled = true;
            }
            finally
            {
                CurrentView.AllowRedraw = savedAllowRedraw;
            }
            return true;
        }

        /// <summary>
        /// Updates a drawing that is not open in the editor. It refuses when a source cable unit is
        /// invalid, reads the full data if needed, attaches the stored renderables to a temporary
        /// 2D control, runs Update, fits the camera and writes the file, then disposes the control
        /// and the data and releases the document.
        /// </summary>
        public override bool UpdateClosedDocument()
        {
            if (ContainsInvalidCableUnit())
            {
                return false;
            }

            if (ReaderStatus != DataReaderStatus.Full)
            {
                if (!Read(DataReaderRequest.Full))
                    return false;
            }

            bool retVal = false;

            var graphicCtrl2D = CreateCableDrawingGraphicControl();
            var graphicCtrl = graphicCtrl2D as IGraphicsControl;

            CurrentView = graphicCtrl;
            // The Z-order manager of this temporary control is switched off and then bound to the
            // layer manager.
            graphicCtrl2D.ZOrderMng.SwitchOn = false;
            LayerMan.ZOrderMan = graphicCtrl2D.ZOrderMng;

            var scene = graphicCtrl.Scene;

            // Stored root renderables are moved into the control's scene, and the root is cleared
            // so the scene is the only holder of them.
            if (RenderableRoot != null)
            {
                RenderableRoot.Children.ForEach(ch => scene.Add(ch));
                RenderableRoot = null;
            }

            // Renderable groups in the scene get this control as their owner before
            // AfterAddToGraphicControl runs.
            scene.ForEach(B => { if (B is IRenderableGroup) (B as IRenderableGroup).Owner = graphicCtrl2D; });

            AfterAddToGraphicControl();

            Update(graphicCtrl.Scene);

            CurrentView.Camera = graphicCtrl.GetFittedCamera(graphicCtrl.Scene, Camera ?? CurrentView.Camera) as Camera;
            Write();

            CurrentView = null;
            graphicCtrl.Dispose();

            IsOpenAsReadOnly = false;
            DisposeData();

            Release();

            return retVal;
        }

        /// <summary>
        /// Drops the current source list so that AddCableDrawingSources builds a new one from
        /// scratch.
        /// </summary>
        public void RefreshCableDrawingSources(Flex2DDrawingInputs cableDrawingInputs, FlexVariant variant)
        {
            _dataSources = null;
            AddCableDrawingSources(cableDrawingInputs, variant);
        }

        /// <summary>
        /// Returns UNKNOWN when no occurrence has the given ID.
        /// </summary>
        public OCC_TYPE GetOccurrenceType(string id)
        {
            BaseOccurrence occ = GetOccurrenceByID(id);

            if (occ != null)
                return occ.Type;

            return OCC_TYPE.UNKNOWN;
        }

        /// <summary>
        /// For every designer of the variant, adds a source for each input cable unit that is
        /// marked Use and appears in that designer's cable unit list, filling in the designer name
        /// and cable unit name. The list is created with a clone of the project's electrical
        /// options when it does not exist yet. retVal becomes true on each added source and false
        /// when a designer cannot be read, so it reports whichever of those happened last.
        /// </summary>
        public bool AddCableDrawingSources(Flex2DDrawingInputs cableDrawingInputs, FlexVariant variant)
        {
            bool retVal = false;

            if (_dataSources == null)
            {
                _dataSources = new CableDrawingSourceList(FlexProject.CurrentProject.ElOptions.Clone());
            }

            foreach (FlexDesigner designer in Project.GetDesigners(variant))
            {
                Dictionary<string, StringStringBoolTriple> desCableUnitsDict = new Dictionary<string, StringStringBoolTriple>();
                foreach (StringStringBoolTriple triple in designer.CableUnitsIDs)
                {
                    // Keyed by Text2, which is compared with the cable unit ID below; when two
                    // triples share a Text2, the later one wins.
                    desCableUnitsDict[triple.Text2] = triple;
                }

                foreach (WCableUnit wCableUnit in cableDrawingInputs.CableUnits.Values)
                {
                    if (desCableUnitsDict.ContainsKey(wCableUnit.CableUnitID))
                    {
                        if (wCableUnit.Use)
                        {
                            // A designer is read in full only when it is not open and not yet
                            // fully read. If that read fails, the rest of this designer's cable
                            // units are skipped and the loop moves on to the next designer.
                            if (!designer.IsOpened && (designer.ReaderStatus < DataReaderStatus.Full) && !designer.Read(DataReaderRequest.Full))
                            {
                                retVal = false;
                                break;
                            }
                            else
                            {
                                WCableUnit newWCableUnit = wCableUnit;
                                newWCableUnit.DesignerName = designer.Name;
                                OccCableUnit cableUnit = designer.GetOccurrenceByID(wCableUnit.CableUnitID) as OccCableUnit;
                                if (cableUnit != null)
                                {
                                    // The name is taken from the designer's occurrence when it
                                    // exists; otherwise the input's earlier name is kept.
                                    newWCableUnit.CableUnitName = cableUnit.Name;
                                }
                                CableDrawingSource cableDrawingSource =
                                           new CableDrawingSource(newWCableUnit, designer, cableDrawingInputs.SelectedElConfig);

                                ((CableDrawingSourceList)_dataSources).Add(cableDrawingSource);
                                retVal = true;
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        public Flex2DDrawingInputs GenerateCableDrawingInputsFromDataSources()
        {
            return new Flex2DDrawingInputs(this) { ProjectLocation = Project.Location, ElConfigs = Project.GetVariant(this).ElConfigurations };
        }

        /// <summary>
        /// Styles the given occurrences from a clone of the current configuration, so the stored
        /// configuration is never changed here. When doShowWires is false, the clone's
        /// ControlPathEndSymbol.ShowWires is forced to true. Occurrences that ask to skip display
        /// configuration are left alone.
        /// </summary>
        public void ApplyDisplayConfiguration(IEnumerable<BaseOccurrence> occs, bool doShowWires, bool createEntities)
        {
            CableDrawingDisplayConfiguration tmpDisplayConfiguration = (CurrentDisplayConfiguration.Clone() as CableDrawingDisplayConfiguration);
            if (!doShowWires)
            {
                tmpDisplayConfiguration.ControlPathEndSymbol.ShowWires = true;
            }
            occs.OfType<IStyleableOccurrence>().Where(so => ! so.AvoidApplyDisplayConfiguration).ForEach(stylable =>
            {
                stylable.UpdateContent(tmpDisplayConfiguration, true);
            });

            if (createEntities)
            {
                // When createEntities is set, each placeable definition in the configuration gets
                // a creator from the factory; definitions without one are dropped. Each creator
                // updates the whole organizer, not only occs, and reports progress once.
                tmpDisplayConfiguration
                    .OfType<IStylePlaceableDefinition>()
                    .Select(def => StyledItemCreatorFactory.GetStyledItemCreatorFor(this, def, true, Singleton<EmptyFanPointMissingConnSymbolsTable>.Instance))
                    .WhereNotNull()
                    .ForEach(c =>
                    {
                        c.UpdateOccurrences(GetOrganizerOccurrences());
                        TryShowProgress();
                    });
            }
        }

        /// <summary>
        /// Same styling as ApplyDisplayConfiguration, but the placeable creators always run and see
        /// only the given occurrences, so entities elsewhere in the drawing are not touched.
        /// </summary>
        public void ApplyDisplayConfigurationForOccs(IEnumerable<BaseOccurrence> occs, bool doShowWires)
        {
            CableDrawingDisplayConfiguration tmpDisplayConfiguration = (CurrentDisplayConfiguration.Clone() as CableDrawingDisplayConfiguration);
            if (!doShowWires)
            {
                tmpDisplayConfiguration.ControlPathEndSymbol.ShowWires = true;
            }
            occs.OfType<IStyleableOccurrence>().Where(so => !so.AvoidApplyDisplayConfiguration).ForEach(stylable =>
            {
                stylable.UpdateContent(tmpDisplayConfiguration, true);
            });

            tmpDisplayConfiguration
                .OfType<IStylePlaceableDefinition>()
                .Select(def => StyledItemCreatorFactory.GetStyledItemCreatorFor(this, def, true, Singleton<EmptyFanPointMissingConnSymbolsTable>.Instance))
                .WhereNotNull()
                .ForEach(c =>
                 {
                     c.UpdateOccurrences(occs);
                     TryShowProgress();
                 });
        }

        /// <summary>
        /// Re-applies a display configuration to the whole drawing. The selection is saved by ID
        /// and cleared, BOM and accessory numbers are refreshed, automatic outer dimensions are
        /// disposed, styleable occurrences are restyled and pinned BOM tables are rebound.
        /// Annotations and the tree are then refreshed, the automatic dimensions are recreated and
        /// the placeable creators are run. The selection is restored by ID after each tree refresh.
        /// </summary>
        public void ApplyDisplayConfiguration(CableDrawingDisplayConfiguration displayConfiguration, bool applyDisplayConfiguration)
        {
            _progressVal = 0;
            // The progress maximum is the number of styleable occurrences plus the non-null
            // placeable definitions, which TryShowProgress counts up against.
            _progressMax = GetOrganizerOccurrences().OfType<IStyleableOccurrence>().Count() + displayConfiguration.OfType<IStylePlaceableDefinition>().WhereNotNull().Count();

            var selectedIds = new List<string>();
            SelectSet.ForEach(bo => { selectedIds.Add(bo.ID); });
            SelectSet.Clear();

            UpdateBOMNumbers(null);
            UpdateAccessoryReportNumbers();

            var dimPropHolder = new DimensionsPropertiesHolder();
            // The holder is initialized from this drawing before the automatic dimensions are
            // disposed, and is then used to create them again.
            dimPropHolder.Initialize(this);

            GetOrganizerOccurrences()
                .OfType<OccCOuterDimension>()
                .Where(dim => dim.IsAutoDimension)
                .ForEach(dim => dim.Dispose());


            var nonIgnoredOccs = GetOrganizerOccurrences().OfType<IStyleableOccurrence>().WhereNot(so => so.AvoidApplyDisplayConfiguration);
            // Styleable control paths that do not skip display configuration are added as well;
            // the Union below removes any occurrence that already appears in the first set.
            var ignoredOccs = GetOrganizerOccurrencesIs<OccCStyleableControlPath, OccCStyleableControlPath>().WhereNot(styleablePath => styleablePath.AvoidApplyDisplayConfiguration);

            nonIgnoredOccs
                .Union(ignoredOccs)
                .ForEach(stylable =>
                {
                    stylable.UpdateContent(displayConfiguration, applyDisplayConfiguration);
                    TryShowProgress();
                });

            // BOM tables that skip display configuration are not restyled, but their content is
            // still rebound so that it matches the numbers refreshed above.
            GetOrganizerOccurrences<OccNBOMTable, OccNBOMTable>()
                .Where(nTable => nTable.AvoidApplyDisplayConfiguration)
                .ForEach(nTable => { nTable.RebindContent(); TryShowProgress(); });

            foreach (var annotationTable in GetOrganizerOccurrences<OccNBOMAnnotation, OccNBOMAnnotation>())
                annotationTable?.UpdateMe();

            RefreshTreeView();

            // restore selections
            selectedIds.ForEach(ids => SelectSet.Add(GetOccurrenceByID(ids)));

            // derivation is false here, as the drawing already exists and only its automatic
            // dimensions are recreated.
            CreateAutoDimensions(GetOrganizerOccurrences(), false, dimPropHolder);
            //update their content
            GetOrganizerOccurrences()
                .OfType<OccCOuterDimension>()
                .Where(dim => dim.IsAutoDimension)
                .ForEach(dim => dim.UpdateContent(true));



            displayConfiguration.OfType<IStylePlaceableDefinition>()
                .Select(def => StyledItemCreatorFactory.GetStyledItemCreatorFor(this, def, applyDisplayConfiguration, Singleton<EmptyFanPointMissingConnSymbolsTable>.Instance))
                .WhereNotNull()
                .ForEach(creator =>
                {
                    creator.UpdateOccurrences(GetOrganizerOccurrences().WhereNotNull());
                    TryShowProgress();
                });

            RefreshTreeView();

            // restore selections
            selectedIds.ForEach(ids => SelectSet.Add(GetOccurrenceByID(ids)));
        }

        /// <summary>
        /// Returns the current time when no drawing data is loaded.
        /// </summary>
        public DateTime LastUpdated
        {
            get
            {
                return CableDrawingData == null ? DateTime.Now : CableDrawingData.LastUpdated;
            }
        }

        /// <summary>
        /// For each cable unit ID that resolves to a cable unit, disposes its slave occurrences and
        /// then the cable unit, removes the matching data source and reloads and resizes every
        /// table. IDs that do not resolve are skipped.
        /// </summary>
        public void RemoveDataSources(List<string> cableUnitIDsToBeRemoved)
        {
            foreach (string cableUnitId in cableUnitIDsToBeRemoved)
            {
                OccCCableUnit occcCableUnit = (OccCCableUnit)SelfControler<BaseOccurrence>.FindInstance(cableUnitId);
                if (occcCableUnit != null)
                {
                    // The IDW is read before the cable unit is disposed, because it identifies the
                    // data source to remove.
                    string cableDrawingDataSourceId = occcCableUnit.IDW;

                    // The slave occurrences are copied into a list first, so the loop does not
                    // depend on relations that disposing may change.
                    List<BaseOccurrence> cableUnitSlaveOccs = GetSlavedOccs(occcCableUnit).ToList();
                    foreach (BaseOccurrence slaveOcc in cableUnitSlaveOccs)
                    {
                        slaveOcc.Dispose();
                    }

                    occcCableUnit.Dispose();

                    CableDrawingDataSource.RemoveCableUnitSourceByID(cableDrawingDataSourceId);

                    GetOrganizerOccurrences<OccNTable, OccNTable>(false)
                        .ForEach(ot =>
                        {
                                    ot.ReloadContent();
                                    ot.UpdateTableSize();
                        });
                }
            }
        }

        /// <summary>
        /// Styles all coating nodes, with the doShowWires flag off and without creating entities,
        /// and then updates each node so the new style is drawn.
        /// </summary>
        public void RerenderCoatings()
        {
            var coatings = GetOrganizerOccurrences().Where(occ => occ is OccCNode && (occ as OccCNode).Coating).Cast<OccCNode>().ToList();
            ApplyDisplayConfiguration(coatings, false, false);
            foreach (var coating in coatings)
                coating.Update();
        }

        /// <summary>
        /// With avoidUserModified set, overlaps the user has moved are left where they are;
        /// otherwise every overlap is wrapped around its master again.
        /// </summary>
        public void PositionShrinkTubeOverlaps(IEnumerable<BaseOccurrence> occs, bool avoidUserModified)
        {
            foreach (var overlap in occs.Where(occ => occ is OccCShrinkTubeOverlap).Cast<OccCShrinkTubeOverlap>())
                if (!avoidUserModified || !overlap.ModifiedByUser)
                    overlap.AdjustToWrapAroundMaster();
        }

        /// <summary>
        /// Each helper is a lazy iterator, so no renderable is created until AddRange walks it.
        /// Renderables are therefore made in this order: points, end path symbols, shrink tube
        /// overlaps, cable units. The set compares by occurrence ID, so an occurrence yielded twice
        /// is styled once. Only the newly created occurrences are styled, with the doShowWires flag
        /// off and without creating entities.
        /// </summary>
        public void CreateNonControlPathsRenderables(IEnumerable<BaseOccurrence> occs, IRenderable scene, ZOrderManager zorderMan)
        {
            var addedOccs = new HashSet<BaseOccurrence>(new OccurrenceIDComparer());
            addedOccs.AddRange(CreateGraphicsForOccCPoints(occs, scene, zorderMan));
            addedOccs.AddRange(CreateGraphicsForEndPathSymbols(occs, scene, zorderMan));
            addedOccs.AddRange(CreateGraphicsForOccCShrinkTubingOverlaps(occs, scene, zorderMan));
            addedOccs.AddRange(CreateGraphicsForCableUnits(occs, scene, zorderMan));

            ApplyDisplayConfiguration(addedOccs, false, false);
        }

        /// <summary>
        /// Segments are laid out and coating nodes get their maximum display length first, so the
        /// control paths are drawn from the new geometry. Control path renderables are then created
        /// for every control path in the organizer, not only for occControlPaths, and node
        /// renderables for the entries of occControlPaths that are OccCNode.
        /// </summary>
        public void CreateControlPathsRenderables(List<OccCControlPath> occControlPaths, IEnumerable<BaseOccurrence> allAddedOccs, IRenderable scene,
          ZOrderManager zorderMan, bool setPattern)
        {
            this.GetOrganizerOccurrencesIs<OccCSegment, OccCSegment>().ForEach(seg => seg.Layout());

            this.GetOrganizerOccurrences().OfType<OccCNode>().Where(node => node.Coating).ForEach(node => node.SetMaxDisplayLength());

            CreateGraphicsForControlPaths(this.GetOrganizerOccurrencesIs<OccCControlPath, OccCControlPath>(), allAddedOccs, scene, zorderMan, setPattern);
            CreateGraphicsForNodes(occControlPaths, scene, zorderMan);
        }

        public void AddCableUnitOccRelation(OccCCableUnit cableUnit, int cableUnitIndex, BaseOccurrence occ)
        {
            new BaseAdapter().CreateCableUnitRelations(occ, cableUnit, this, cableUnitIndex);
        }

        /// <summary>
        /// Reloads the user translation dictionary from the studio path on every call. It selects
        /// the language from the settings only when their translation dictionary is enabled;
        /// otherwise it passes null.
        /// </summary>
        public void SetTranslationLanguage(CableDrawingSettings settings)
        {
            Singleton<UserTranslation>.Instance.Load(StudioSettings.Instance.TranslationDictionaryPath);
            string langId = settings != null && settings.TranslationDictionary.Enabled ? settings.TranslationDictionary.LanguageShortCut : null;
            Singleton<UserTranslation>.Instance.SelectLangByID(langId);
        }

        /// <summary>
        /// Groups overlapping connector tables, stacks each group vertically in the order of their
        /// connector heights, and then moves tables off any connector symbol they still cover.
        /// </summary>
        public void DoAdditionalConnectorTableLayout()
        {
            List<OccNCommonTable> tables = GetOrganizerOccurrences().Where(occ => occ is OccNConnectorTable).Cast<OccNCommonTable>().ToList();
            List<List<OccNCommonTable>> intersectingGroups = CreateIntersectingGroups(tables);
            LayoutIntersectingGroupsVertically(intersectingGroups);
            AvoidTableSymbolIntersection(tables);
        }

        /// <summary>
        /// Groups overlapping component tables, lines each group up left to right by splice X
        /// position, and then pushes later groups right where they still overlap the group before
        /// them.
        /// </summary>
        public void DoAdditionalSpliceTableLayout()
        {
            List<OccNCommonTable> tables = GetOrganizerOccurrences().Where(occ => occ is OccNBaseComponentTable).Cast<OccNCommonTable>().ToList();
            List<List<OccNCommonTable>> intersectingGroups = CreateIntersectingGroups(tables);
            LayoutIntersectingGroupsHorizontally(intersectingGroups);
            LayoutGroups(intersectingGroups);
        }

        /// <summary>
        /// Starts from Box.Invalid and grows it by every box, so an empty sequence returns
        /// Box.Invalid.
        /// </summary>
        private Box SumBoxes(IEnumerable<Box> boxes)
        {
            Box sum = Box.Invalid;
            foreach (var box in boxes)
            {
                sum.Add(box);
            }
            return sum;
        }

        /// <summary>
        /// Compares each group only with the next one in list order. When their combined boxes
        /// overlap, with touching edges counted on X but not on Y, the later group is shifted right
        /// by the X gap plus 0.01. For example, with boxL.max.x = 10 and boxR.min.x = 8, the offset
        /// is 2.01 and the right group's min.x ends at 10.01. Boxes come from each table's
        /// BoundingBox, not from the cache, so a shifted group is measured afresh when it becomes
        /// the left one.
        /// </summary>
        private void LayoutGroups(List<List<OccNCommonTable>> tables)
        {
            for (int i = 0; i < tables.Count - 1; i++)
            {
                Box boxL = SumBoxes(tables[i].Select(table => table.BoundingBox));
                Box boxR = SumBoxes(tables[i + 1].Select(table => table.BoundingBox));
                if (boxL.max.x >= boxR.min.x && boxL.min.x <= boxR.max.x && boxL.max.y > boxR.min.y && boxL.min.y < boxR.max.y)
                {
                    Vector2 offset = new Vector2(Math.Abs(boxR.min.x - boxL.max.x), 0) + 0.01f * Vector2.UnitX;
                    foreach (var tab in tables[i + 1])
                    {
                        tab.TransformBy(offset.ToVector3());
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as a source's parent designer is found and IsSourceValid rejects
        /// the source. Sources whose designer cannot be found, and a drawing without sources, count
        /// as valid.
        /// </summary>
        public bool ContainsInvalidCableUnit()
        {
            if (DataSources == null || DataSources.GetSources() == null)
                return false;

            foreach (var ds in DataSources.GetSources())
            {
                var designer = SelfControler<FlexBaseOrganizer>.FindInstance(ds.ParentID) as FlexDesigner;
                if (designer != null && !IsSourceValid(ds, designer))
                {
                    return true;
                }
            }

            return false;
        }

        public override IEnumerable<IDrawingLibraryPart> GetLibEntities()
        {
            return GetOrganizerOccurrences().OfType<ICableDrawingLibEntity>();
        }

        /// <summary>
        /// Drops the layout graphs before the base disposes the rest of the organizer.
        /// </summary>
        public override void Dispose()
        {
            _cuLayoutGraphs = null;
            base.Dispose();
        }

        #region APIInterface

        /// <summary>
        /// Links an occurrence to its cable unit, using the sub-cable-unit index of the template
        /// occurrence. The root must be an OccCCableUnit, the template an ICableDrawingOccurrence
        /// and neither may be null; any other input raises an assert and no relation is made. Graph
        /// occurrences then pass the derivation root on to their decoration set.
        /// </summary>
        public override void AddDrawingDerivationRootRelation(IDrawingDerivationRoot occDrawingDerivationRoot, IDrawingOccurrence occurrence, IDrawingOccurrence occSubRootComponentTemplete, bool addToTreeView = false)
        {
            if (occDrawingDerivationRoot == null || !(occDrawingDerivationRoot is OccCCableUnit) ||
                  occurrence == null ||
                  occSubRootComponentTemplete == null || !(occSubRootComponentTemplete is ICableDrawingOccurrence))
            {
                RedPillMod.Assert(false, "dev.user", "Cable Unit relation cannot be established. Wrong argument(s).", true, false);
                return;
            }

            new BaseAdapter().CreateCableUnitRelations(occurrence as BaseOccurrence, occDrawingDerivationRoot as OccCCableUnit,
              this, (occSubRootComponentTemplete as ICableDrawingOccurrence).GetSubCableUnitIndex());

            if (occurrence is OccCGraphBase)
            {
                (occurrence as OccCGraphBase).AsDecorable.AssignDerivationRootToDecorationSet();
            }
        }

        /// <summary>
        /// Removes the relation between the root and the occurrence, and also between the
        /// occurrence and its sub harness when it has one.
        /// </summary>
        public override void RemoveDrawingDerivationRootRelation(IDrawingDerivationRoot occDrawingDerivationRoot, IDrawingOccurrence occurrence)
        {
            RemoveOccRelations(occDrawingDerivationRoot as BaseOccurrence, occurrence as BaseOccurrence);

            //SubHarness specific - harness subtable relations.
            OccNSubHarness subHarness = (occurrence as OccBaseNailboard).GetSubHarness();
            if (subHarness != null)
            {
                RemoveOccRelations(subHarness, occurrence as BaseOccurrence);
            }
        }

        /// <summary>
        /// Collects the layer renderables of the selected graphical occurrences together with those
        /// of their COVER_OCC slaves. occs receives every selected graphical occurrence, including
        /// those without such a renderable. Distinct drops a renderable that appears twice, for
        /// example when a cover occurrence is also selected.
        /// </summary>
        public override List<BaseTransform2DLayerRenderable> GetSelectSetRenderables(out List<IDrawingOccurrence> occs)
        {
            occs = new List<IDrawingOccurrence>();
            var retVal = new List<BaseTransform2DLayerRenderable>();

            foreach (var sel in SelectSet)
            {
                if (sel is IDrawingGraphicalOccurrence)
                {
                    var rend = ((IDrawingGraphicalOccurrence)sel).GetRenderable();
                    if (rend != null && rend is BaseTransform2DLayerRenderable)
                    {
                        retVal.Add(rend as BaseTransform2DLayerRenderable);
                    }
                    occs.Add(sel as IDrawingOccurrence);

                    foreach (var relObj in GetSlavedOccs(sel, RelationType.COVER_OCC))
                    {
                        if (relObj is IDrawingGraphicalOccurrence)
                        {
                            rend = ((IDrawingGraphicalOccurrence)relObj).GetRenderable();
                            if (rend != null && rend is BaseTransform2DLayerRenderable)
                            {
                                retVal.Add(rend as BaseTransform2DLayerRenderable);
                            }
                        }
                    }
                }
            }
            return retVal.Distinct().ToList();
        }
        #endregion

        /// <summary>
        /// Puts the instance state that is not part of the drawing data into its starting state;
        /// both constructors call it.
        /// </summary>
        private void Initialize()
        {
            TrackAddedOccurences = false;
            ClearIdwCache();
            DbgOldLayoutApplication = false;
        }

        private void ClearIdwCache()
        {
            _cachedIDwOccurences = new Dictionary<string, ICableDrawingDerrivedOcc>();
        }

        /// <summary>
        /// Pushes connector tables sideways off connector symbols they overlap. Symbol boxes are
        /// keyed by their connector. For each table whose box hits at least one symbol box, the
        /// table's linked connector and its layout graph decide the direction. The table is then
        /// moved along X past the first symbol box in that direction, plus a 0.01 margin. Tables
        /// without a connector, a graph, an outward result or a side stay where they are.
        /// </summary>
        private void AvoidTableSymbolIntersection(List<OccNCommonTable> tables)
        {
            var spliceClampDict = new Dictionary<OccCConnectableObject, Box>();
            foreach (var symbol in GetOrganizerOccurrencesIs<OccNConnectorSymbol, OccNConnectorSymbol>())
            {
                var renderable = symbol.GetRenderable();
                if (renderable != null)
                {
                    OccCConnectableObject connector = symbol.GetConnector() as OccCConnectableObject;
                    if (connector != null)
                    {
                        // A later symbol of the same connector replaces the earlier box, so each
                        // connector keeps one box.
                        spliceClampDict[connector] = renderable.BoundingBox;
                    }
                }
            }

            foreach (OccNConnectorTable table in tables)
            {
                IRenderable tableRenderable = table.GetRenderable();
                if (tableRenderable != null)
                {
                    Box tableBox = tableRenderable.BoundingBox;
                    var collisionList = new List<Box>();
                    foreach (var spcKeyValuePair in spliceClampDict)
                    {
                        if (tableBox.Intersects2D(spcKeyValuePair.Value))
                        {
                            collisionList.Add(spcKeyValuePair.Value);
                        }
                    }

                    if (collisionList.Count > 0)
                    {
                        var connector = table.GetLinkedMaster() as OccCConnectableObject;
                        if (connector != null)
                        {
                            CuLayoutGraph graph = GetLayoutGraph(connector);
                            if (graph != null)
                            {
                                var opp = graph.GetSideForNode(connector);
                                var spliceUp = graph.IsOnOutwardDirection(connector, this);
                                if (spliceUp != null && opp != DirectionEnum.Unset)
                                {
                                    // When spliceUp is true, the node's side value is used as it
                                    // is; otherwise Left maps to 1 and every other side maps to 2.
                                    // Only the value 2 is checked below.
                                    var dir = (bool)spliceUp == true ? (int)opp : (opp == DirectionEnum.Left ? 1 : 2);
                                    if (dir == 2)
                                    {
                                        // For dir 2, the colliding boxes are ordered by ascending
                                        // min.x so the first one is the leftmost; otherwise they
                                        // are ordered by descending max.x so the first one is the
                                        // rightmost.
                                        collisionList.Sort(delegate (Box box1, Box box2)
                                        {
                                            return box1.min.x < box2.min.x ? -1 : 1;
                                        });
                                    }
                                    else
                                    {
                                        collisionList.Sort(delegate (Box box1, Box box2)
                                        {
                                            return box1.max.x > box2.max.x ? -1 : 1;
                                        });
                                    }
                                    var lastBox = collisionList[0];

                                    Vector3 translation = Vector3.Invalid;
                                    if (dir == 2)
                                    {
                                        // The shift is the X part of the vector from the table's
                                        // max corner to that box's min corner, less 0.01; the
                                        // other branch uses the vector from the table's min corner
                                        // to the box's max corner, plus 0.01. Only X changes.
                                        translation = new Vector3(new Vector3(tableBox.max, lastBox.min).X - 0.01f, 0, 0);
                                    }
                                    else
                                    {
                                        translation = new Vector3(new Vector3(tableBox.min, lastBox.max).X + 0.01f, 0, 0);
                                    }

                                    table.TransformBy(translation);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the table's linked connector for connector tables and null for any other kind of
        /// table.
        /// </summary>
        private OccCConnectableObject GetConnectorFromTable(OccNCommonTable table)
        {
            if (table is OccNConnectorTable)
            {
                return ((OccNConnectorTable)table).GetLinkedMaster() as OccCConnectableObject;
            }
            return null;
        }

        /// <summary>
        /// Returns the table's splice point for component tables and null for any other kind, or
        /// when the master component is not a splice point.
        /// </summary>
        private OccCSplicePoint GetSpliceFromTable(OccNCommonTable table)
        {
            if (table is OccNBaseComponentTable)
            {
                return ((OccNBaseComponentTable)table).GetMasterSpecialComponent() as OccCSplicePoint;
            }
            return null;
        }

        /// <summary>
        /// Stacks each group of two or more overlapping tables from top to bottom, in descending
        /// order of connector Y; pairs without connector points compare equal. The stack's height
        /// is the sum of the table heights plus 0.01 per gap, centred on the group's combined box.
        /// For example, heights 2 and 3 with the centre at y = 10 give 5.01, so the stack spans
        /// 7.495 to 12.505. The first table's top is moved to 12.505, its bottom to 10.505, and the
        /// second starts at 10.495.
        /// </summary>
        private void LayoutIntersectingGroupsVertically(List<List<OccNCommonTable>> intersectingTables)
        {
            foreach (var group in intersectingTables)
            {
                if (group.Count > 1)
                {
                    group.Sort(delegate (OccNCommonTable table1, OccNCommonTable table2)
                    {
                        OccCConnectableObject connector1 = GetConnectorFromTable(table1);
                        OccCConnectableObject connector2 = GetConnectorFromTable(table2);
                        if (connector1 != null && connector2 != null)
                        {
                            OccCPoint point1 = connector1.Point;
                            OccCPoint point2 = connector2.Point;
                            if (point1 != null && point2 != null)
                            {
                                return point1.Translation.Y > point2.Translation.Y ? -1 : (point2.Translation.Y > point1.Translation.Y ? 1 : 0);
                            }
                        }
                        return 0;
                    });
                    var total_box = Box.Invalid;
                    float total_height = 0;
                    var boxes = new Dictionary<string, Box>();
                    foreach (var table in group)
                    {
                        IRenderable renderable = table.GetRenderable();
                        if (renderable != null)
                        {
                            // Hidden renderables are made visible while their box is read and then
                            // get their earlier visibility back.
                            bool restoreVisible = renderable.Visible;
                            if (!renderable.Visible)
                            {
                                renderable.Visible = true;
                            }
                            Box box = renderable.BoundingBox;
                            total_box.Add(box);
                            boxes[table.ID] = box;
                            total_height += box.Height;
                            renderable.Visible = restoreVisible;
                        }
                    }
                    total_height += (group.Count - 1) * 0.01f;
                    var total_box_center = total_box.Center.ToPoint2();

                    var _ptUpperLeft = total_box_center - new Vector2(0, 0.5f * total_height);
                    var _ptLowerRight = total_box_center + new Vector2(0, 0.5f * total_height);
                    var aux_box = new Box(_ptUpperLeft, _ptLowerRight);

                    Point3 max = aux_box.max;
                    for (int i = 0; i < group.Count; i++)
                    {
                        var table = group[i];
                        IRenderable renderable = table.GetRenderable();
                        if (renderable != null)
                        {
                            bool restoreVisible = renderable.Visible;
                            if (!renderable.Visible)
                            {
                                renderable.Visible = true;
                            }
                            var r_box = renderable.BoundingBox;
                            // Only Y changes: the vector from the table's top corner to the
                            // current top limit moves the top edge onto that limit.
                            var translation = new Vector3(0, new Vector2(r_box.max.ToPoint2(), max.ToPoint2()).Y, 0);
                            table.TransformBy(translation);
                            r_box = renderable.BoundingBox;
                            // The next table's top limit is this table's new bottom less 0.01.
                            max = r_box.min.ToPoint2() - 0.01f * Vector2.UnitY;
                            renderable.Visible = restoreVisible;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lines up each group of two or more overlapping tables from left to right in ascending
        /// order of splice X, with 0.01 between neighbours, centred on the group's combined box.
        /// For example, widths 4 and 6 centred at x = 0 give 10.01, so the first table spans -5.005
        /// to -1.005 and the second starts at -0.995 and ends at 5.005.
        /// </summary>
        private void LayoutIntersectingGroupsHorizontally(List<List<OccNCommonTable>> intersectingTables)
        {
            foreach (var group in intersectingTables)
            {
                if (group.Count > 1)
                {
                    group.Sort(delegate (OccNCommonTable table1, OccNCommonTable table2)
                    {
                        OccCSplicePoint splice1 = GetSpliceFromTable(table1);
                        OccCSplicePoint splice2 = GetSpliceFromTable(table2);
                        if (splice1 != null && splice2 != null)
                        {
                            return splice1.Translation.X < splice2.Translation.X ? -1 : (splice2.Translation.X < splice1.Translation.X ? 1 : 0);
                        }
                        return 0;
                    });
                    var total_box = Box.Invalid;
                    float total_width = 0;
                    var boxes = new Dictionary<string, Box>();
                    foreach (var table in group)
                    {
                        IRenderable renderable = table.GetRenderable();
                        if (renderable != null)
                        {
                            bool restoreVisible = renderable.Visible;
                            if (!renderable.Visible)
                            {
                                renderable.Visible = true;
                            }
                            var box = renderable.BoundingBox;
                            total_box.Add(box);
                            boxes[table.ID] = box;
                            total_width += box.Width;
                            renderable.Visible = restoreVisible;
                        }
                    }
                    total_width += (group.Count - 1) * 0.01f;
                    var total_box_center = total_box.Center.ToPoint2();

                    var _ptUpperLeft = total_box_center - new Vector2(0.5f * total_width, 0);
                    var _ptLowerRight = total_box_center + new Vector2(0.5f * total_width, 0);
                    var aux_box = new Box(_ptUpperLeft, _ptLowerRight);

                    Point3 min = aux_box.min;
                    for (int i = 0; i < group.Count; i++)
                    {
                        var table = group[i];
                        IRenderable renderable = table.GetRenderable();
                        if (renderable != null)
                        {
                            bool restoreVisible = renderable.Visible;
                            if (!renderable.Visible)
                            {
                                renderable.Visible = true;
                            }
                            var r_box = renderable.BoundingBox;
                            // Only X changes: the table's left edge is moved onto the current left
                            // limit, and the next limit becomes its new right edge plus 0.01.
                            var translation = new Vector3(new Vector2(r_box.min.ToPoint2(), min.ToPoint2()).X, 0, 0);
                            table.TransformBy(translation);
                            r_box = renderable.BoundingBox;
                            min = r_box.max.ToPoint2() + 0.01f * Vector2.UnitX;
                            renderable.Visible = restoreVisible;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clusters tables into groups of boxes that overlap directly or through a chain. The first
        /// leftover table seeds a new group. Passes over the leftovers, walking backwards, then add
        /// every table whose cached box intersects a grouped table, until a pass adds nothing. For
        /// example, if A overlaps B and B overlaps C but A does not overlap C, the group seeded by
        /// A gains B in one pass and C in the next. Tables without a renderable end up only as
        /// seeds of single-table groups.
        /// </summary>
        private List<List<OccNCommonTable>> CreateIntersectingGroups(List<OccNCommonTable> tables)
        {
            var retVal = new List<List<OccNCommonTable>>();
            var leftOvers = new List<OccNCommonTable>(tables);
            while (leftOvers.Count > 0)
            {
                var column = leftOvers.First();
                var row = new List<OccNCommonTable>();
                row.Add(column);
                retVal.Add(row);
                leftOvers.RemoveAt(0);
                bool finished = false;
                while (!finished)
                {
                    finished = true;
                    // The backwards walk keeps RemoveAt(i) from shifting the entries that are
                    // still to be checked.
                    for (int i = leftOvers.Count - 1; i >= 0; i--)
                    {
                        bool found = false;
                        var tab = leftOvers[i];
                        if (tab.GetRenderable() != null)
                        {
                            var box = GetBoundingBox(tab);

                            // All groups are scanned, but a closed group cannot gain members,
                            // since its last pass found no overlap and the cached boxes do not
                            // change; in effect only the current group grows.
                            for (int j = 0, j_len = retVal.Count; j < j_len; j++)
                            {
                                var checkRow = retVal[j];
                                foreach (var checkTab in checkRow)
                                {
                                    if (checkTab.GetRenderable() != null)
                                    {
                                        Box checkBox = GetBoundingBox(checkTab);

                                        if (box.Intersects2D(checkBox))
                                        {
                                            checkRow.Add(tab);
                                            found = true;
                                            finished = false;
                                            leftOvers.RemoveAt(i);
                                            break;
                                        }
                                    }
                                }
                                if (found)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// With replaceAll, every cable unit's graph is rebuilt. Otherwise graphs are built only
        /// for cable units that have none, and entries for cable units that no longer exist are
        /// removed. Each graph is built from the cable unit's slave occurrences and stored as its
        /// connected components, keyed by component index.
        /// </summary>
        public void PrepareCableUnitLayoutGraphs(bool replaceAll)
        {
            if (replaceAll)
            {
                _cuLayoutGraphs = new Dictionary<string, Dictionary<int, CuLayoutGraph>>();
            }

            var cuExistingIds = new HashSet<string>();
            foreach (var cableUnit in GetOrganizerOccurrencesIs<OccCCableUnit, OccCCableUnit>())
            {
                cuExistingIds.Add(cableUnit.ID);
                if (replaceAll || !_cuLayoutGraphs.ContainsKey(cableUnit.ID))
                {
                    var graph = CuLayoutGraph.CreateLayoutGraph(cableUnit.GetSlaveOccs().ToList(), cableUnit.ID, true);
                    _cuLayoutGraphs.Add(cableUnit.ID, graph.GetConnectedComponentSubgraphs());
                }
            }

            if (!replaceAll)
            {
                (_cuLayoutGraphs.Keys.WhereNot(key => cuExistingIds.Contains(key)).ToList()).ForEach(key => _cuLayoutGraphs.Remove(key));
            }
        }

        /// <summary>
        /// Lazy: a cable unit gets a renderable only when the result is enumerated, and only if it
        /// has none yet, so repeated calls do not create duplicates.
        /// </summary>
        private static IEnumerable<BaseOccurrence> CreateGraphicsForCableUnits(IEnumerable<BaseOccurrence> occs, IRenderable scene, ZOrderManager zorderMan)
        {
            foreach (var cUnit in occs.OfType<OccCCableUnit>().Where(cUnit => cUnit.GetRenderable() == null))
            {
                cUnit.CreateRenderable(scene, zorderMan);
                yield return cUnit;
            }
        }

        private static IEnumerable<BaseOccurrence> CreateGraphicsForOccCShrinkTubingOverlaps(IEnumerable<BaseOccurrence> occs, IRenderable scene,
          ZOrderManager zorderMan)
        {
            foreach (var overlap in occs.OfType<OccCShrinkTubeOverlap>().Where(overlap => overlap.GetRenderable() == null))
            {
                overlap.CreateRenderable(scene, zorderMan);
                yield return overlap;
            }
        }

        /// <summary>
        /// Points that already have a renderable are skipped. Splice points also lay out their pin
        /// control points right after their renderable is created.
        /// </summary>
        private static IEnumerable<BaseOccurrence> CreateGraphicsForOccCPoints(IEnumerable<BaseOccurrence> occs, IRenderable scene, ZOrderManager zorderMan)
        {
            var occCPoints = occs.OfType<OccCPoint>().ToList();
            foreach (var p in occCPoints)
            {
                if (p.GetRenderable() == null)
                {
                    p.CreateRenderable(scene, zorderMan);

                    var sp = p as OccCSplicePoint;
                    if (sp != null)
                        sp.LayoutPinControlPoints();

                    yield return p;
                }
            }
        }

        /// <summary>
        /// Yields the symbol, not the connectable object, so the caller styles the symbol that
        /// received the new renderable.
        /// </summary>
        private static IEnumerable<BaseOccurrence> CreateGraphicsForEndPathSymbols(IEnumerable<BaseOccurrence> occs, IRenderable scene, ZOrderManager zorderMan)
        {
            var cPoints = occs.OfType<OccCConnectableObject>().ToList();

            foreach (var cPoint in cPoints)
            {
                if (cPoint.Symbol != null && cPoint.Symbol.GetRenderable() == null)
                {
                    cPoint.Symbol.CreateRenderable(scene, zorderMan);
                    cPoint.Symbol.LayoutPinControlPoints();
                    yield return cPoint.Symbol;
                }
            }
        }

        /// <summary>
        /// A bundle protection gets its pattern when setPattern is set or when its ID is among
        /// allAddedOccs. Every control path then gets CreateRenderable, with no check for an
        /// existing renderable.
        /// </summary>
        private static void CreateGraphicsForControlPaths(IEnumerable<BaseOccurrence> occs, IEnumerable<BaseOccurrence> allAddedOccs,
          IRenderable scene, ZOrderManager zorderMan, bool setPattern)
        {
            //Create bundle protection pattern
            foreach (var bundleProtection in (occs.OfType<OccCBundleProtection>()).ToList())
            {
                if (setPattern || allAddedOccs.Any(addedOcc => addedOcc != null && addedOcc.ID == bundleProtection.ID))
                {
                    bundleProtection.SetPattern();
                }
            }

            foreach (var cPath in occs.OfType<OccCControlPath>().ToList())
            {
                cPath.CreateRenderable(scene, zorderMan);
            }
        }

        /// <summary>
        /// Calls CreateRenderable for every OccCNode in the list, with no check for an existing
        /// renderable.
        /// </summary>
        private static void CreateGraphicsForNodes(IEnumerable<BaseOccurrence> occs, IRenderable scene, ZOrderManager zorderMan)
        {
            var cNodes = (from BaseOccurrence occ in occs where occ is OccCNode select occ as OccCNode).ToList();
            foreach (var node in cNodes)
            {
                node.CreateRenderable(scene, zorderMan);
            }
        }


        /// <summary>
        /// Creates a 2D control of the cable-drawing type using the GDI driver with AA16
        /// antialiasing, and forces its initialization before returning it. The as-cast returns
        /// null if the loader gives back a control that is not 2D.
        /// </summary>
        private IGraphicsControl2D CreateCableDrawingGraphicControl()
        {
            DriverType tmpPreferredDriverType = DriverType.GDI;
            IGraphicsControl tmpGraphicControl = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_KABELTYPLAN,
                                                                                                      tmpPreferredDriverType, AntialiasingType.AA16);
            tmpGraphicControl.ForceInit();
            return tmpGraphicControl as IGraphicsControl2D;
        }

        /// <summary>
        /// Brings the layout graphs in line with IDs changed by a mutation. A cable unit key is
        /// moved to its new ID when that ID resolves to a cable unit. Node IDs and edge component
        /// IDs are then rewritten through _renumberDict. The key list is copied first, so the
        /// dictionary can be changed inside the loop.
        /// </summary>
        private void RenumberLayoutGraphs()
        {
            foreach (var cuID in _cuLayoutGraphs.Keys.ToList())
            {
                var clusteredGraphs = _cuLayoutGraphs[cuID];
                // A cable unit ID that is not in _renumberDict (without a view nothing but the
                // drawing itself is renumbered) keeps its graph.
                if (!_renumberDict.TryGetValue(cuID, out var renamedStr))
                    continue;
                if (GetOccurrenceByID(renamedStr) is OccCCableUnit)
                {
                    _cuLayoutGraphs[renamedStr] = _cuLayoutGraphs[cuID];
                    _cuLayoutGraphs.Remove(cuID);

                    foreach (var subGraph in clusteredGraphs.Values)
                    {
                        string newNodeID;
                        foreach (var node in subGraph.GetNodes())
                        {
                            if (_renumberDict.TryGetValue(node.ID, out newNodeID))
                            {
                                node.ID = newNodeID;
                            }
                            else
                            {
                                FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, "lalala");
                            }
                        }

                        string newComponentID;
                        foreach (var edge in subGraph.GetAllEdges())
                        {
                            // The walk runs backwards so that RemoveAt does not skip the next
                            // component ID; IDs missing from the map are removed from the edge.
                            for (int i = edge.ComponentIDs.Count - 1; i >= 0; i--)
                            {
                                if (_renumberDict.TryGetValue(edge.ComponentIDs[i], out newComponentID))
                                {
                                    edge.ComponentIDs[i] = newComponentID;
                                }
                                else
                                {
                                    FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, "bebebe");
                                    edge.ComponentIDs.RemoveAt(i);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the tracked IDs in the order they were recorded. Which IDs are present depends
        /// on TrackAddedOccurences having been on.
        /// </summary>
        public System.Collections.Generic.List<Occurrences.BaseOccurrence> GetAddedOccurrences()
        {
            List<Occurrences.BaseOccurrence> addedOccs = new List<Occurrences.BaseOccurrence>();
            this.CableDrawingData.AddedOccIds.ForEach(id => { addedOccs.Add(this.GetOccurrenceByID(id)); });
            return addedOccs;
        }

        protected override void OnOccurrenceAdded(Occurrences.BaseOccurrence occ)
        {
            base.OnOccurrenceAdded(occ);
            if (TrackAddedOccurences)
            {
                CableDrawingData.AddedOccIds.Add(occ.ID);
            }
        }

        protected override void OnOccurrenceRemoved(Occurrences.BaseOccurrence occ)
        {
            base.OnOccurrenceRemoved(occ);
            if (TrackAddedOccurences)
            {
                CableDrawingData.AddedOccIds.Remove(occ.ID);
            }
        }

        #region Mutating
        /// <summary>
        /// The graphs are renumbered before the base runs its own post-mutation steps, using the
        /// map built during MutateData.
        /// </summary>
        protected override void AfterMutateData(bool undo)
        {
            RenumberLayoutGraphs();
            base.AfterMutateData(undo);
        }

        /// <summary>
        /// After the base mutation, drawing header items that refer to a cable drawing are pointed
        /// at this drawing's current ID. The designer ID map is then applied to the data sources
        /// and to the IDW of every derived occurrence, and offline properties are stored again. On
        /// undo the map is passed through FlexProject.SwitchDictionaryKeyValue before use and
        /// cleared afterwards. The returned map is the one RenumberLayoutGraphs reads.
        /// </summary>
        public override Dictionary<string, string> MutateData(bool undo)
        {
            base.MutateData(undo);

            foreach (var dh in GetOrganizerOccurrences<OccNDrawingHeader, OccNDrawingHeader>())
            {
                foreach (var dhItem in dh.DHItems)
                {
                    if (dhItem.RelEntity == DHItem.DHEntityType.CableDrawing)
                    {
                        dhItem.RelId = _ID;
                    }
                }
            }

            if (undo)
            {
                _mutatedDesignerData = FlexProject.SwitchDictionaryKeyValue(_mutatedDesignerData);
            }

            if (_mutatedDesignerData != null)
            {
                CableDrawingDataSource.MutateData(_mutatedDesignerData);

                foreach (IDerivedDrawingOccurrence occ in GetOrganizerOccurrencesIs<IDerivedDrawingOccurrence, IDerivedDrawingOccurrence>())
                {
                    string ID = string.Empty;
                    // Only occurrences whose IDW appears as a key are changed; all others keep
                    // their IDW.
                    if (_mutatedDesignerData.TryGetValue(occ.IDW, out ID))
                    {
                        occ.MutateIDW(ID);
                    }
                }
                StorePropertiesForOffLineUse(true);
            }

            if (undo)
            {
                _mutatedDesignerData = null;
            }

            return _renumberDict;
        }
        #endregion

        public override IDataSources DataSources { get { return _dataSources; } }

        public override bool IsUpToDate()
        {
            return IsUpToDate(this);
        }

        public override Dictionary<string, string> OldNewSourceIDs { get => CableDrawingData.OldNewSourceIDs; set => CableDrawingData.OldNewSourceIDs = value; }

        /// <summary>
        /// Returns the occurrence carrying the given IDW, or null for a null or empty IDW or when
        /// none matches. A cache hit is returned unless that occurrence is disposed, in which case
        /// the entry is dropped and the organizer is scanned. The scan caches each occurrence it
        /// passes, keeping the first one per IDW, and stops at the first match. For example, with A
        /// and C both carrying x and B carrying y, a lookup of y caches x→A and y→B.
        /// </summary>
        public ICableDrawingDerrivedOcc GetOccurrenceByIDW(string Idw)
        {
            if (Idw.IsNullOrEmpty())
            {
                return null;
            }

            ICableDrawingDerrivedOcc attempt;
            if (_cachedIDwOccurences.TryGetValue(Idw, out attempt))
            {
                // The comparison with true also lets through cached entries that are not
                // BaseOccurrence, since for them the null-conditional gives null.
                if ((attempt as BaseOccurrence)?.Disposed != true)
                {
                    return attempt;
                }
                else
                {
                    _cachedIDwOccurences.Remove(Idw);
                }
            }

            foreach (ICableDrawingDerrivedOcc occ in GetOrganizerOccurrencesIs<ICableDrawingDerrivedOcc, ICableDrawingDerrivedOcc>())
            {
                if (!_cachedIDwOccurences.ContainsKey(occ.IDW))
                {
                    _cachedIDwOccurences.Add(occ.IDW, occ);
                }
                if (occ.IDW == Idw)
                {
                    return occ;
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike GetOccurrenceByIDW, this returns every match, lazily, and neither reads nor fills
        /// the cache.
        /// </summary>
        public IEnumerable<ICableDrawingDerrivedOcc> GetOccurrencesByIDW(string idw)
        {
            return GetOrganizerOccurrencesIs<ICableDrawingDerrivedOcc, ICableDrawingDerrivedOcc>().Where(occ => occ.IDW == idw);
        }

        public override string GetFileExtension()
        {
            return GetBackupPrefix() + EXTENSION;
        }

        public override FlexDocType GetDocumentType()
        {
            return FlexDocType.CableDrawing;
        }

        public override string MsgPrefix { get { return "CableDrawing"; } }

        /// <summary>
        /// Raises BEFORE_REMOVE_OCC_FROM_TREE for each cable unit before the tree view is reloaded.
        /// </summary>
        protected override void BeforeReloadOccTreeView()
        {
            base.BeforeReloadOccTreeView();
            foreach (var o in GetOrganizerOccurrences(typeof(OccCCableUnit)))
            {
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.BEFORE_REMOVE_OCC_FROM_TREE, this, o);
            }
        }

        /// <summary>
        /// Creates the drawing data on first request, so CableDrawingData is typed data from then
        /// on.
        /// </summary>
        public override FlexOrganizerData GetOrganizerData()
        {
            if (_data == null)
            {
                _data = new FlexCableDrawingData(this);
            }
            return _data;
        }

        public override string GetOrganizerDataName()
        {
            return EXTENSION;
        }

        public override bool IsTranslationDictionaryEnabled()
        {
            return Settings.TranslationDictionary.Enabled;
        }

        /// <summary>
        /// After the base read, the variant is read in full if it is not yet, the IDW cache is
        /// cleared and every layout graph is rebuilt from the loaded occurrences, with sides
        /// computed as in CreateCableDrawing.
        /// </summary>
        protected override bool ReadData(IFlexReader flxReader, bool loadGraphics)
        {
            bool retVal = base.ReadData(flxReader, loadGraphics);

            if (Variant != null && Variant.ReaderStatus != DataReaderStatus.Full)
            {
                Variant.Read(DataReaderRequest.Full);
            }

            ClearIdwCache();
            PrepareCableUnitLayoutGraphs(true);
            UpdateCableUnitLayoutGraphs(false);

            return retVal;
        }

        protected override void WriteData(IFlexWriter flxWriter)
        {
            // When no view is open but a dummy scene exists, that scene is saved, marked dirty,
            // under this document's data name before the base writes the rest.
            if (CurrentView == null && _dummyScene != null)
            {
                new ControlSceneManager(_dummyScene) { Dirty = true }.Save(flxWriter, GetOrganizerDataName());
            }

            base.WriteData(flxWriter);
            return;
        }

        /// <summary>
        /// Computes a preview camera without leaving the view changed. FitToBackground fits the
        /// view to the border renderables, FitToAllEntities to everything, and any other mode
        /// leaves the camera as it is. The fitted camera is cloned and returned, and finally puts
        /// back the original camera and sets animation on.
        /// </summary>
        public override CameraBase CreatePreviewCamera(bool fit)
        {
            CameraBase originalCamera = CurrentView.Camera.Clone();
            try
            {
                CurrentView.AnimateCamera = false;
                switch (Settings.PreviewLayout)
                {
                    case CommonSettings.Preview2DMode.FitToBackground:
                        var l = new List<Graphics.Renderables.Common.IRenderable>();
                        foreach (var b in this.GetOrganizerOccurrences<Occurrences.Nailboard.OccNBorder, Occurrences.Nailboard.OccNBorder>())
                        {
                            var r = b.GetRenderable();
                            if (r != null)
                            {
                                l.Add(r);
                            }
                        }
                        CurrentView.Fit(l);
                        break;
                    case CommonSettings.Preview2DMode.FitToAllEntities:
                        CurrentView.Fit();
                        break;
                }
                return CurrentView.Camera.Clone();
            }
            finally
            {
                CurrentView.Camera.Set(originalCamera);
                CurrentView.UpdateCamera(false, true);
                CurrentView.AnimateCamera = true;
            }
        }

        /// <summary>
        /// Null when Settings is null; otherwise the settings' translation dictionary.
        /// </summary>
        public override TransDictinarySetting? CustomTranslation => Settings?.TranslationDictionary;
    }
}
