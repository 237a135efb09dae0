/*
 * Provides the shared base for 2D harness drawing documents that are derived from designers. It
 * keeps the drawing's derivation data sources, writes them to and reads them from the common data,
 * and compares their stored timestamps with the source designers to tell whether the drawing is up
 * to date. Report entries passed in from derivation are stored in the drawing data as light BOM,
 * accessory, wire-run, surface-protection and assembly lists. BOM numbers are assigned first, and
 * the accessory list then copies them by library key, with user-edited numbers kept in a separate
 * property. Static helpers copy headers, frames, tables and free geometry into a template drawing
 * by cloning each occurrence and its renderables under fresh IDs. Other helpers switch a
 * designer's electrical configuration for a while and remember the old one so it can be restored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Abstract base for 2D drawing documents. Subclasses supply the data sources, the translation
    /// settings, the common-property snapshots and the derivation relations. This class stores the
    /// reports and BOM numbers, the global grid and the serialized sources.
    /// </summary>
    [UvpClassAttribute("FlexBaseOrganizer", "pgnFlex2DDrawing", "pgdFlex2DDrawing", "PropGrid", UVPEnvironment.Local)]
    public abstract class Flex2DDrawing : FlexBaseOrganizer, IFlexStudioDocumentWithDataSource, ICustomPropertiesSource
    {
        /// <summary>Names of the document's custom properties, offered as extra table columns.</summary>
        IEnumerable<string> ICustomPropertiesSource.CustomPropertyNames => CustomProperties.Select(p => p.PropertyName);

        /// <summary>
        /// Key of the chunk that holds the serialized data sources. WriteCommonData and
        /// ReadCommonData must use the same key, or saved sources are not found when the drawing is
        /// read.
        /// </summary>
        private const string DATA_SOURCES = "srcs";

        /// <summary>
        /// Disposed together with the drawing data in DisposeData. The parameterless constructor
        /// leaves it null.
        /// </summary>
        protected EmptyTransformRenderable _dummyScene;
        /// <summary>
        /// Last map passed to MutateData(bool, Dictionary). It stays set after the call, so code
        /// that reads it later sees the most recent map.
        /// </summary>
        protected Dictionary<string, string> _mutatedDesignerData;
        /// <summary>
        /// Backing store for the derivation sources. ReadCommonData fills it from the DATA_SOURCES
        /// chunk, WriteCommonData serializes it, and Dispose releases it.
        /// </summary>
        protected IDataSources _dataSources;
        /// <summary>
        /// Created only after a successful ReadData and released in DisposeData. SaveGrids and
        /// LoadGrids therefore need the data to be loaded.
        /// </summary>
        protected OccNGlobalGrid _occGlobalGrid;

        /// <summary>
        /// Step count and upper bound read by TryShowProgress. Callers set both before a long loop
        /// so the reported fraction runs up to 1.
        /// </summary>
        protected int _progressMax;
        protected int _progressVal;

        /// <summary>
        /// Subclasses bind an occurrence to its derivation root, with an optional sub-root
        /// template, and can also show the binding in the tree view.
        /// RemoveDrawingDerivationRootRelation undoes the binding.
        /// </summary>
        public abstract void AddDrawingDerivationRootRelation(IDrawingDerivationRoot occDrawingDerivationRoot, IDrawingOccurrence occurrence, IDrawingOccurrence occSubRootComponentTemplete, bool addToTreeView = false);

        public abstract void RemoveDrawingDerivationRootRelation(IDrawingDerivationRoot occDrawingDerivationRoot, IDrawingOccurrence occurrence);

        /// <summary>
        /// Returns the renderables of the current selection and, through occs, the occurrences that
        /// belong to them.
        /// </summary>
        public abstract List<BaseTransform2DLayerRenderable> GetSelectSetRenderables(out List<IDrawingOccurrence> occs);

        public abstract Dictionary<string, string> OldNewSourceIDs { get; set; }

        public abstract TransDictinarySetting? CustomTranslation { get; }

        /// <summary>
        /// Sources this drawing was derived from. The static IsUpToDate treats null as up to date,
        /// and StorePropertiesForOffLineUse skips source storage when it is null.
        /// </summary>
        public abstract IDataSources DataSources { get; }

        public abstract bool IsUpToDate();

        public abstract bool UpdateClosedDocument();

        /// <summary>
        /// Snapshots written by StorePropertiesForOffLineUse for the project, the variant and each
        /// source designer. They are clones, so later edits to the live properties don't change
        /// them.
        /// </summary>
        public abstract CommonDocProps ProjCommonProps { get; set; }

        public abstract CommonDocProps VarCommonProps { get; set; }

        public abstract List<CommonDocProps> WorksCommonProps { get; set; }

        public abstract bool IsTranslationDictionaryEnabled();

        #region properties

        /// <summary>
        /// Fixed, non-localized node key. AccessoriesNodeText gives the localized caption and falls
        /// back to "Accessories".
        /// </summary>
        public static string AccessoriesNodeName { get { return "Accessories"; } }
        public static string AccessoriesNodeText { get { return Singleton<LRS>.Instance["Core", "catAccessories", "Accessories"]; } }

        /// <summary>
        /// Returns false if any source designer was modified after the drawing was synchronized.
        /// </summary>
        public static bool IsUpToDate(IFlexStudioDocumentWithDataSource documentWithSource)
        {
            // Any document that is not a Flex2DDrawing counts as out of date.
            var doc = documentWithSource as Flex2DDrawing;
            if (doc == null)
                return false;
            // A drawing with no data sources has nothing to compare against, so it counts as up to
            // date.
            if (doc.DataSources == null)
                return true;

             foreach (var rs in doc.DataSources.GetSources())
             {
                // Designer sources are looked up by ReportedObjectID and all other source types by
                // ParentID. A lookup that finds no FlexDesigner skips that source.
                var wsp = SelfControler<FlexBaseOrganizer>.FindInstance(rs.SourceType == DerivationSourceDataType.Designer ? rs.ReportedObjectID : rs.ParentID) as FlexDesigner;
                // Example: a stored time of 10:00:00.700 becomes 10:00:00 and then 10:00:03. A
                // designer saved at 10:00:02 keeps the drawing up to date, while one saved at
                // 10:00:05 makes it out of date.
                var sourceModified = new DateTime(rs.LastModifiedSource.Year,
                                                  rs.LastModifiedSource.Month,
                                                  rs.LastModifiedSource.Day,
                                                  rs.LastModifiedSource.Hour,
                                                  rs.LastModifiedSource.Minute,
                                                  rs.LastModifiedSource.Second) //different accuracy (ms) have to be ignored
                                        .AddSeconds(3); //for drawings derived from DB3 designers uses specific accuracy.
                                                        // in case of small delay we can still consider drawing as
                                                        // up to date
                if (wsp != null &&
                    sourceModified.CompareTo(wsp.CommonProps.LastModified) <= 0)
                {
                    // One designer that is newer than its recorded time marks the whole drawing as
                    // out of date.
                    return false;
                }
            }   

            // Also reached when GetSources yields no entries.
            return true;
        }
    
        /// <summary>
        /// Per-source check with its own rule. It returns true only when the stored time, cut to
        /// whole seconds and plus 3 s, is still later than the designer's LastModified, and only
        /// File sources are compared at all.
        /// </summary>
        public static bool IsUpToDate(IDataSource rs)
        {
            if (rs.SourceType == DerivationSourceDataType.File)
            {
                // For a File source, GetDesigner looks up the ParentID.
                var wsp = GetDesigner(rs);
                if (wsp != null)
                {
                    var sourceModified = new DateTime(rs.LastModifiedSource.Year,
                                                      rs.LastModifiedSource.Month,
                                                      rs.LastModifiedSource.Day,
                                                      rs.LastModifiedSource.Hour,
                                                      rs.LastModifiedSource.Minute,
                                                      rs.LastModifiedSource.Second) //different accuracy (ms) have to be ignored
                                            .AddSeconds(3); //for drawings derived from DB3 designers uses specific accuracy.
                                                            // in case of small delay we can still consider drawing as
                                                            // up to date

                    if (sourceModified.CompareTo(wsp.CommonProps.LastModified) > 0)
                    {
                        // Example: stored 10:00:00 becomes 10:00:03; a designer LastModified of
                        // 10:00:01 returns true, while 10:00:03 or later falls through to false.
                        return true; 
                    }
                }
            }
            return false; //If SourceType is OccType.Designer or OccType.Occurrence then this procedure always returns false
        }

        /// <summary>
        /// Tries to find designer with specified ID or ReportedObjectID according to the rsource type.
        /// This function considers source types (X!=FILE) as wrong and uses sources of type FILE only.
        /// </summary>
        public static FlexDesigner GetDesigner(IDataSource iSource)
        {
            // For any source type other than File, Occurrence or Designer, the id keeps this
            // initial value when it is passed to FindInstance.
            string id = string.Empty;
            if (iSource == null)
                return null;
            // File and Occurrence sources both resolve through ParentID.
            if (iSource.SourceType == DerivationSourceDataType.File ||
                iSource.SourceType == DerivationSourceDataType.Occurrence)
            {
                id = iSource.ParentID; //IMPORTANT!!! Worksource parent wsp id is saved in this attribute
            }

            // Only Designer sources resolve through the reported object itself.
            if (iSource.SourceType == DerivationSourceDataType.Designer)
                id = iSource.ReportedObjectID;
            // The as-cast turns a registered instance that is not a designer into null.
            var rv = SelfControler<FlexBaseOrganizer>.FindInstance(id) as FlexDesigner;
            if (rv == null)
                return null;
            return rv;
        }

        /// <summary>
        /// Changes electrical design of given designer and saves old one.
        /// Changes only designer, not positions for any documents!!!! - In arrange we should solve positions!!
        /// </summary>
        public static ElectricConfiguration PrepareElConfiguration(FlexDesigner wsp,
            string elConfigID,
            ref Dictionary<string, string> oldEConfigs)
        {
            // The target configuration is fetched before the designer's current ID is overwritten
            // below.
            ElectricConfiguration changedEConfig = wsp.GetElectricalConfig(elConfigID);
            // Dirty processing is turned off on both static flags while the configuration changes
            // and turned back on afterwards. The flags are global, so the change affects every
            // renderable config and occurrence for that span.
            RenderableConfig.Process_Dirty = false;
            BaseOccurrence.ProcessDirty = false;
            // Only the first call for a designer records its ID. After several switches,
            // SetBackElConfiguration still restores the configuration that was active before the
            // first one.
            if (!oldEConfigs.ContainsKey(wsp.ID))
                oldEConfigs.Add(wsp.ID, wsp.CurrentElConfigurationID);
            wsp.CurrentElConfigurationID = elConfigID;
            // Only the designer's electrical state is updated here; positions in other documents
            // are left untouched.
            wsp.UpdateElConfigurations(changedEConfig, false);
            RenderableConfig.Process_Dirty = true;
            BaseOccurrence.ProcessDirty = true;
            return changedEConfig;
        }

        /// <summary>
        /// Changes electrical design of given designer and saves old one.
        /// Changes only designer, not positions for any documents!!!! - In arrange we should solve positions!!
        /// </summary>
        public static void SetBackElConfiguration(FlexDesigner wsp, string elConfigID, Dictionary<string, string> oldEConfigs)
        {
            RenderableConfig.Process_Dirty = false;
            BaseOccurrence.ProcessDirty = false;
            // Designers that were never passed to PrepareElConfiguration are left as they are. The
            // map entry is not removed, so the same map can restore the designer again.
            if (oldEConfigs.ContainsKey(wsp.ID))
            {
                ElectricConfiguration newEConfig = wsp.GetElectricalConfig(oldEConfigs[wsp.ID]);
                wsp.CurrentElConfigurationID = oldEConfigs[wsp.ID];
                wsp.UpdateElConfigurations(newEConfig, false);
            }
            RenderableConfig.Process_Dirty = true;
            BaseOccurrence.ProcessDirty = true;
        }

        protected static void AddDrawingHeaderToTemplate(Flex2DDrawing sourceDrawing,
                                                       Flex2DDrawing targetTemplate,
                                                       IRenderable targetScene)
        {
            // ToList takes a snapshot of the headers before the loop detaches and reattaches their
            // graphics.
            foreach (OccNDrawingHeader occBorder in sourceDrawing.GetOrganizerOccurrences<OccNDrawingHeader, OccNDrawingHeader>().ToList())
            {
                // The source header's graphics are detached before its renderable is cloned and
                // reattached at the end of each iteration, whether or not a copy was made.
                occBorder.DetachGraphics();
                var sourceBorderRend = occBorder.GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (sourceBorderRend != null)
                {
                    Dictionary<string, string> dummy = new Dictionary<string, string>(); //For renaming renderables
                    // The map given to Clone by ref is the same one later passed to
                    // DHItems.Renumber, so the copied header items follow the renaming applied
                    // during the clone.
                    var renderable = sourceBorderRend.Clone(ref dummy) as BaseTransform2DVHSyncRenderable;
                    if (renderable != null)
                    {
                        // The new header is created from the source header and added to the
                        // template. Its renderable goes into the target scene and is bound to it,
                        // and then name, layer and visibility flags are copied one by one.
                        var tPrHeader = new OccNDrawingHeader(targetTemplate, occBorder);
                        targetTemplate.AddOccurrence(tPrHeader);
                        targetScene.Add(renderable);
                        targetTemplate.AddRenderable(tPrHeader, renderable);

                        tPrHeader.Name = occBorder.Name;
                        tPrHeader.LayerId = occBorder.LayerId;
                        tPrHeader.Visible = occBorder.Visible;
                        tPrHeader.Selectable = occBorder.Selectable;

                        tPrHeader.DHItems = occBorder.DHItems.Clone();
                        // The items are cloned before renumbering, so the source header's items
                        // keep their original numbering.
                        tPrHeader.DHItems.Renumber(dummy);
                    }
                }
                // Reattaches the source header's graphics, with null as the argument.
                occBorder.AttachGraphics(null);
            }
        }

        protected static void AddDrawingFrameToTemplate(Flex2DDrawing sourceDrawing,
                                                       Flex2DDrawing targetTemplate,
                                                       IRenderable targetScene)
        {
            // Follows the same steps as AddDrawingHeaderToTemplate for borders. Here the clone
            // uses no rename map, there are no items to renumber, and the occurrences are iterated
            // directly without a snapshot.
            foreach (OccNBorder occBorder in sourceDrawing.GetOrganizerOccurrences<OccNBorder, OccNBorder>())
            {
                occBorder.DetachGraphics();
                var sourceBorderRend = occBorder.GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (sourceBorderRend != null)
                {
                    var renderable = sourceBorderRend.Clone() as BaseTransform2DVHSyncRenderable;
                    if (renderable != null)
                    {
                        var borderOCC = new OccNBorder(targetTemplate, occBorder);
                        targetTemplate.AddOccurrence(borderOCC);
                        targetScene.Add(renderable);
                        targetTemplate.AddRenderable(borderOCC, renderable);

                        borderOCC.Name = occBorder.Name;
                        borderOCC.LayerId = occBorder.LayerId;
                        borderOCC.Visible = occBorder.Visible;
                        borderOCC.Selectable = occBorder.Selectable;
                    }
                }

                occBorder.AttachGraphics(null);
            }
        }

        public static void CopyCommonOccurrencesToTemplate(Flex2DDrawing sourceDrawing, 
                                                           Flex2DDrawing targetDrawing, 
                                                           IRenderable targetScene)
        {
            // Print frames are copied first and rasters after them. Each copy goes through
            // CopyOccurrenceInTemplate, which gives it fresh IDs.
            foreach (OccNPrintFrame occ in sourceDrawing.GetOrganizerOccurrencesIs<OccNPrintFrame, OccNPrintFrame>())
            {
                CopyOccurrenceInTemplate(targetDrawing, targetScene, occ);
            }

            foreach (OccNRaster occ in sourceDrawing.GetOrganizerOccurrences<OccNRaster, IDrawingOccurrence>())
            {
                CopyOccurrenceInTemplate(targetDrawing, targetScene, occ);
            }
        }

        public static void CopyTablesToTemplate(Flex2DDrawing sourceDrawing,
                                                Flex2DDrawing targetDrawing,
                                                IRenderable targetScene)
        {
            // Every nailboard occurrence is scanned, and only the table types listed below are
            // copied; any other table type stays behind.
            var tables = sourceDrawing.GetOrganizerOccurrencesIs<OccBaseNailboard, BaseOccurrence>();
            foreach (BaseOccurrence occ in tables)
            {
                if (occ.IsTypeof<OccNBOMTable>() ||
                    occ.IsTypeof<OccNWireRunTable>() ||
                    occ.IsTypeof<OccNSurfProtectionTable>() ||
                    occ.IsTypeof<OccNPatternLegendTable>() ||
                    occ.IsTypeof<OccNTable>() ||
                    occ.IsTypeof<Occurrences.CableDrawing.OccCNotesTable>() ||
                    occ.IsTypeof<Occurrences.CableDrawing.OccCCableUnitsTable>() ||
                    occ.IsTypeof<OccNHarnessesTable>())
                {
                    CopyOccurrenceInTemplate(targetDrawing, targetScene, occ);
                }
            }
        }

        public static void CopyFreeGeometryToTemplate(Flex2DDrawing sourceDrawing,
                                                      Flex2DDrawing targetDrawing,
                                                      IRenderable targetScene)
        {
            // Same filter approach as CopyTablesToTemplate, applied to free geometry, images,
            // symbols, texts, dimensions and annotations.
            var occList = sourceDrawing.GetOrganizerOccurrencesIs<OccBaseNailboard, BaseOccurrence>();
            foreach (BaseOccurrence occ in occList)
            {
                if (occ.IsTypeof<OccNPoint>() ||
                    occ.IsTypeof<OccNLine>() ||
                    occ.IsTypeof<OccNPolyline>() ||
                    occ.IsTypeof<OccNSpline>() ||
                    occ.IsTypeof<OccNArc>() ||
                    occ.IsTypeof<OccNPolygon>() ||
                    occ.IsTypeof<OccNGrid>() ||
                    occ.IsTypeof<OccNCircle>() ||
                    occ.IsTypeof<OccNImage>() ||
                    occ.IsTypeof<OccNSymbol>() ||
                    occ.IsTypeof<OccNSymbolLib>() ||
                    occ.IsTypeof<OccNText>() ||
                    occ.IsTypeof<OccNDimension>() ||
                    occ.IsTypeof<OccNAnnotation>() ||
                    occ.IsTypeof<OccNRectangle>() ||
                    occ.IsTypeof<OccNEllipse>())
                {
                    CopyOccurrenceInTemplate(targetDrawing, targetScene, occ);
                }
            }
        }

        private static void CopyOccurrenceInTemplate(Flex2DDrawing targetDrawing,
                                                     IRenderable targetScene,
                                                     BaseOccurrence sourceOccurrence)
        {
            // Registration is blocked for the whole copy and unblocked when the using block ends,
            // so IDs are assigned only through the explicit calls below.
            using (SelfControler<BaseOccurrence>.BlockRegistrationBoth_Using(true))
            {
                // Graphics are detached so the memory clone does not carry the live renderables,
                // and they are reattached at the end.
                sourceOccurrence.DetachGraphics();
                var occCopy = QUADATO.Harness.Core.Utils.Utils.MemoryClone(sourceOccurrence);
                // New IDs are given without registering; the explicit Register below then records
                // the copy.
                occCopy.RenumberItemIgnoreRegistration();
                occCopy.Register(); //Must be called also because of IDFlex.NextIDNum

                targetDrawing.AddOccurrence(occCopy, false);
                // The parent organizer is set after AddOccurrence; the comment below describes
                // what this assignment triggers.
                occCopy.ParentOrganizer = targetDrawing;

                //Setting ParentOrganizer recomputes the renderable in LIB_2D_FLAG. This causes problems
                //because the renderable is registered without registering its parent/id.

                if (sourceOccurrence is BaseGraphOcc) //ADDITIONALLY ADD RENDERABLES BINDED TO THE OCCURRENCE
                {
                    // For graphical occurrences the renderable tree is cloned separately. Each
                    // node, root first through Prepend, gets a new ID and is registered, so
                    // nothing in the copy shares an ID with the source.
                    var rend = ((BaseGraphOcc)sourceOccurrence).GetRenderable().Clone() as BaseTransformRenderable_NI;
                    foreach (var r in rend.ChildrenFlat().Prepend(rend))
                    {
                        r.CreateNewIDOnly();
                        r.Register();
                    }
                    //Physically the renderable does not have parent yet, must be added to some group..
                    targetScene.Add(rend); //..add to any group.
                    // The cloned renderable is bound and the graphics attached only after it is in
                    // the scene.
                    occCopy.AddRenderable(rend);
                    occCopy.AttachGraphics();
                }
                // Restores the source occurrence to the state it had before the copy.
                sourceOccurrence.AttachGraphics();//re-attach source graphics
            }
        }

        #endregion properties

        #region initialization

        public Flex2DDrawing()
        {
            _dummyScene = null;
        }

        public Flex2DDrawing(string name, FlexProject project) : base(name, project)
        {
            // Organizer data is created here; DrawingData casts it to Flex2DDrawingData.
            _data = GetOrganizerData();
            RaiseOnDataModified = true;
        }

        #endregion initialization

        #region flex studio document

        /// <summary>
        /// Garbage collection action
        /// </summary>
        public override void DisposeData()
        {
            // The global grid, the base data and the dummy scene are released. Common data is then
            // read back from file, so a closed document still exposes its common properties.
            if (_occGlobalGrid != null) _occGlobalGrid.Dispose(); _occGlobalGrid = null;
            base.DisposeData();
            if (_dummyScene != null)
            {
                _dummyScene.Dispose();
                _dummyScene = null;
            }
            UpdateCommonDataFromFile();
        }

        /// <summary>
        /// Returns null when the drawing data is not loaded, like ScaleText, which falls back to an
        /// empty string. LayerMan and the report properties below read DrawingData directly and
        /// need it to be loaded.
        /// </summary>
        public DataSourceOffLineStorageList DataSourceOffLineStorageList { get { return DrawingData != null ? DrawingData.DataSourceOffLineStorageList : null; } }

        public string ScaleText
        {
            get { return DrawingData != null ? DrawingData.ScaleText : string.Empty; }
            set { if (DrawingData != null) DrawingData.ScaleText = value; }
        }

        public Flex2DDrawingData DrawingData
        {
            // The as-cast yields null while no Flex2DDrawingData is loaded.
            get { return _data as Flex2DDrawingData; }
        }

        public LayerManager LayerMan
        {
            get { return DrawingData.LayerMan; }
            set { DrawingData.LayerMan = value; }
        }

        public OccNGlobalGrid OccGlobalGrid
        {
            get { return _occGlobalGrid; }
        }

        /// <summary>
        /// Subclasses may override this; by default it forwards to the abstract
        /// CurrentCommonDisplayConfiguration.
        /// </summary>
        public virtual DisplayConfiguration CurrentDisplayConfiguration
        {
            get { return CurrentCommonDisplayConfiguration; }
        }

        protected abstract DisplayConfiguration CurrentCommonDisplayConfiguration { get; }

        public AccessoryReportLight AccessoryReport
        {
            get { return DrawingData.AccessoryReport; }
        }

        /// <summary>
        /// Harness BOM data stored in drawing
        /// </summary>
        public ReportEntryLightList BOMReport { get { return DrawingData.BOMReport; } }

        /// <summary>
        /// Assembly BOM data stored in drawing
        /// </summary>
        public ReportEntryLightList AssemblyReport { get { return DrawingData.AssemblyReport; } }

        /// <summary>
        /// WireRun data stored in drawing
        /// </summary>
        public ReportEntryLightList WireRunReport { get { return DrawingData.WireRunReport; } }

        /// <summary>
        /// SurfProt data stored in drawing
        /// </summary>
        public ReportEntryLightList SurfProtReport { get { return DrawingData.SurfProtReport; } }


        public virtual IEnumerable<IDrawingLibraryPart> GetLibEntities()
        {
            // Returns every occurrence in the organizer that implements IDrawingLibraryPart.
            return GetOrganizerOccurrencesIs<IDrawingLibraryPart, IDrawingLibraryPart>();
        }

        public FlexVariant GetVariant()
        {
            // Returns null when the drawing has no project.
            return Project?.GetVariant(this);
        }

        #endregion flex studio document

        /// <summary>
        /// Returns preffered type sort order read from current display config
        /// </summary>
        public List<string> GetPrefferedBOMTableSortTypesOrder()
        {
            // Stays empty when no display configuration is set.
            List<string> result = new List<string>();
            if (CurrentDisplayConfiguration != null)
            {
                TableDisplayConfigurationSettingsBOM bomTable = CurrentDisplayConfiguration.BOMTable;

                UserTranslation.LangVariant loadedTranslation = null;
                // The user dictionary is reloaded from the configured path on every call whenever
                // custom translation is enabled.
                if (CustomTranslation?.Enabled == true)
                {
                    Singleton<UserTranslation>.Instance.Load(StudioSettings.Instance.TranslationDictionaryPath);
                    foreach (var trans in Singleton<UserTranslation>.Instance.LoadedLanguageVariants)
                    {
                        // If several loaded variants carry the language name, the last match wins.
                        if (trans.Name == CustomTranslation.Value.Language)
                        {
                            loadedTranslation = trans;
                        }
                    }
                }

                if (loadedTranslation != null)
                {
                    foreach (var boolString2Info in bomTable.TypeSortInfo)
                    {
                        // Only entries switched on are kept, in the order the BOM table
                        // configuration lists them.
                        if (boolString2Info == null || !boolString2Info.BoolValue)
                            continue;

                        // Each type key is translated through the chosen user language variant.
                        result.Add(Singleton<UserTranslation>.Instance["Studio", boolString2Info.String2Value, loadedTranslation]);
                    }
                }
                else
                {
                    foreach (var boolString2Info in bomTable.TypeSortInfo)
                    {
                        if (boolString2Info == null || !boolString2Info.BoolValue)
                            continue;

                        // Without a user translation, the key is localized through LRS, with the
                        // key itself as the fallback text.
                        result.Add(Singleton<LRS>.Instance["Studio", boolString2Info.String2Value, boolString2Info.String2Value]);
                    }
                }
            }

            return result;
        }

        public void SelectSetClear()
        {
            // The view's grips are refreshed with an empty list so no grips stay visible after the
            // selection is cleared.
            SelectSet.Clear();
            ((IGraphicsControl2D)CurrentView).RefreshGrips(new List<IGrippable>());
        }

        /// <summary>
        /// Stores relevant properties for off line use.
        /// Necessary for the validation of the document after the opening and reverification of the sources
        /// </summary>
        public virtual void StorePropertiesForOffLineUse(bool updateSourceStorage)
        {
            // Uses the same designer set as GetSourceDesigners, including designers of the parent
            // revision.
            var wsps = GetSourceDesigners();

            // Every snapshot is a clone, so the stored properties stay fixed for offline
            // validation.
            ProjCommonProps = FlexProject.CurrentProject.CommonProps.Clone();
            var wspVariant = FlexProject.CurrentProject.GetVariant(this);

            // Without a variant, the previous VarCommonProps value is kept.
            if (wspVariant != null)
                VarCommonProps = wspVariant.CommonProps.Clone();

            // The list is rebuilt from scratch on every call.
            WorksCommonProps = new List<CommonDocProps>();
            foreach (var wsp in wsps)
            {
                WorksCommonProps.Add(wsp.CommonProps.Clone());
            }

            // The common-property snapshots above are stored even when this early return skips the
            // source storage.
            if (DrawingData == null || DataSources == null)
                return;

            if (updateSourceStorage)
            {
                // The storage list is replaced, with one entry per current data source.
                DrawingData.DataSourceOffLineStorageList = new DataSourceOffLineStorageList();
                foreach (var ds in DataSources.GetSources())
                {
                    DrawingData.DataSourceOffLineStorageList.Add(new DataSourceOffLineStorage(this, ds));
                }
            }
        }

        public void UpdateSurfaceProtectionAndPatternLegendTable()
        {
            var pLPatternTables = GetOrganizerOccurrencesIs<OccNPatternLegendTable, OccNPatternLegendTable>();

            foreach (var patternTable in pLPatternTables)
            {
                // Each pattern table reloads its content, recomputes its size and recolors itself
                // against the current background color; surface-protection tables below get the
                // same treatment.
                patternTable.ReloadContent();
                patternTable.UpdateTableSize();
                patternTable.UpdateColors(BackgroundColor);
            }

            var sPPatternTables = GetOrganizerOccurrencesIs<OccNSurfProtectionTable, OccNSurfProtectionTable>();

            foreach (var patternTable in sPPatternTables)
            {
                patternTable.ReloadContent();
                patternTable.UpdateTableSize();
                patternTable.UpdateColors(BackgroundColor);
            }
        }

        /// <summary>
        /// Mutates data with respect to parent designer changesm added processing of design changes. Whole processing is synchronized with thread with calling thread.
        /// </summary>
        public Dictionary<string, string> MutateData(bool undo, Dictionary<string, string> mutatedDesignerData)
        {
            // The field is set before the single-argument overload runs, so that overload can read
            // the map.
            _mutatedDesignerData = mutatedDesignerData;
            return MutateData(undo);
        }

        /// <summary>
        /// Updates drawing data independently - even in case where document is closed and hence DrawingData is null.
        /// </summary>
        public virtual void UpdateCommonDataFromFile()
        {
            // The reader status is reset so Read performs a fresh read limited to common data.
            _readerStatus = DataReaderStatus.Empty;
            Read(DataReaderRequest.Common);
        }

        /// <summary>
        /// Read datasource designers - routine is very close to studio desynchronization method
        /// </summary>
        public List<FlexDesigner> GetSourceDesigners()
        {
            // Starts from the project's designers; for a revision, designers among the parent
            // revision's documents are added to the same list.
            var wsps = FlexProject.CurrentProject.GetDesigners(); //designers

            if (IsRevision)
            {
                var revision = FlexProject.CurrentProject.GetParentRevision(this);
                if (revision != null)
                {
                    var revDocs = FlexProject.CurrentProject.GetRevisionDocuments(revision);
                    foreach (IFlexStudioDocument doc in revDocs)
                    {
                        if (doc is FlexDesigner)
                        {
                            // Only FlexDesigner documents of the revision are added; other
                            // document types are skipped.
                            wsps.Add(doc as FlexDesigner);
                        }
                    }
                }
            }

            return wsps;
        }

        public void StoreBOMAndAccessoryReport(List<BaseReportEntry> bomEntries, 
                                                List<BaseReportEntry> accessoryEntries,
                                                Dictionary<string, string> previousBOMNrNames)
        {
            //Attention, ID's are not preserved.
            StoreBOM(bomEntries, previousBOMNrNames);
            // The BOM must be stored first, because UpdateAccessoryReportNumbers copies BOM
            // numbers from the new BOM report by library key.
            StoreAccessoryReport(accessoryEntries);
        }

        public virtual void StoreWireRunList(List<BaseReportEntry> wireEntries)
        {
            // The report is replaced, not merged, with light copies of the entries. DrawingData
            // must be loaded.
            DrawingData.WireRunReport = new ReportEntryLightList();
            wireEntries.ForEach(bre => DrawingData.WireRunReport.Add(new ReportEntryLight(bre)));
        }

        public virtual void StoreSurfProtList(List<BaseReportEntry> surfProtEntitties)
        {
            DrawingData.SurfProtReport = new ReportEntryLightList();
            surfProtEntitties.ForEach(bre => DrawingData.SurfProtReport.Add(new ReportEntryLight(bre)));
        }

        public void StoreAssemblyList(List<BaseReportEntry> assemblyEntitties)
        {
            DrawingData.AssemblyReport = new ReportEntryLightList();
            assemblyEntitties.ForEach(bre => DrawingData.AssemblyReport.Add(new ReportEntryLight(bre)));
        }

        public virtual void UpdateTables()
        {
            var tables = GetOrganizerOccurrencesIs<OccNTable, OccNTable>();

            foreach (var table in tables)
            {
                // Only tables whose type differs from plain nTABLE are reloaded and resized here.
                if (table.Type != OCC_TYPE.nTABLE)
                {
                    // The height before reloading is kept so the change can be measured.
                    double originalHeight = table.Height;

                    table.ReloadContent();
                    table.UpdateTableSize();

                    if (table.TableConfigurationUI.TSettings.HeaderOnBtm)
                    {
                        // With the header at the bottom, the table is moved along Y by its change
                        // in height. Example: 40 growing to 55 moves it by +15, and an unchanged
                        // height leaves it in place.
                        double measureDiff = table.Height - originalHeight;
                        if (Math.Abs(measureDiff) > 0)
                            table.TransformBy(new Vector3(0, (float)measureDiff, 0));
                    }
                }
            }

            // Common tables, splice spiders and drawing headers then refresh themselves through
            // UpdateMe.
            var tables2 = this.GetOrganizerOccurrencesIs<OccNCommonTable, OccNCommonTable>();
            foreach (var table in tables2)
            {
                table.UpdateMe();
            }

            var splices = this.GetOrganizerOccurrencesIs<OccNSpliceSpider, OccNSpliceSpider>();
            foreach (var splice in splices)
            {
                splice.UpdateMe();
            }

            var annotationBorder = this.GetOrganizerOccurrencesIs<OccNDrawingHeader, OccNDrawingHeader>();
            foreach (var annoBorder in annotationBorder)
            {
                annoBorder.UpdateMe();
            }
        }

        public List<RelationAction> GetRelActs(RelationType relType)
        {
            List<RelationAction> ras = new List<RelationAction>();

            // Builds the actions offered for a relation of the given type. Cable drawings also get
            // OpenDerived for base-position, table-to-base-position and spider relations.
            switch (relType)
            {
                case RelationType.STORABLEIMPLEMENTS:
                    // A decoration set is deleted with the occurrence it decorates (OccNDecorationSet.SendSignal).
                    ras.Add(RelationAction.Deleted);
                    break;

                case RelationType.BasePosition:
                    ras.Add(RelationAction.DropToNailboard);
                    ras.Add(RelationAction.OpenData);

                    ras.Add(RelationAction.CopyCommon);
                    ras.Add(RelationAction.CheckPosition);

                    ras.Add(RelationAction.ShowInDrawings);
                    ras.Add(RelationAction.LinkToDrawings);

                    ras.Add(RelationAction.DerivationResults);
                    ras.Add(RelationAction.RemoveDerivationRelation);
                    if (this is FlexCableDrawing)
                    {
                        ras.Add(RelationAction.OpenDerived);
                    }
                    break;

                case RelationType.TableToBasePosition:
                    ras.Add(RelationAction.DropToNailboard);

                    ras.Add(RelationAction.CopyCommon);
                    ras.Add(RelationAction.CheckPosition);

                    ras.Add(RelationAction.ShowInDrawings);
                    ras.Add(RelationAction.LinkToDrawings);
                    ras.Add(RelationAction.BindOutsideDrawing);

                    ras.Add(RelationAction.DerivationResults);
                    ras.Add(RelationAction.RemoveDerivationRelation);

                    if (this is FlexCableDrawing)
                    {
                        ras.Add(RelationAction.OpenDerived);
                    }
                    break;

                case RelationType.PositionDerivation:
                    ras.Add(RelationAction.DropToNailboard);
                    ras.Add(RelationAction.RemoveDerivationRelation);

                    ras.Add(RelationAction.LinkToDrawings);
                    ras.Add(RelationAction.DerivationResults);

                    break;

                case RelationType.BOMReportDerivation:
                case RelationType.AssemblyReportDerivation:
                    ras.Add(RelationAction.DropToNailboard);
                    break;

                case RelationType.SpiderDerivation:
                    ras.Add(RelationAction.RemoveDerivationRelation);

                    ras.Add(RelationAction.LinkToDrawings);
                    ras.Add(RelationAction.DerivationResults);

                    if (this is FlexCableDrawing)
                    {
                        ras.Add(RelationAction.OpenDerived);
                    }

                    break;

                case RelationType.TableDerivation:
                    ras.Add(RelationAction.ShowInTable);
                    break;

                case RelationType.DerivationSourceData:
                    ras.Add(RelationAction.CopyCommon);
                    ras.Add(RelationAction.CheckPosition);
                    ras.Add(RelationAction.ShowInDrawings);
                    ras.Add(RelationAction.CheckData);
                    ras.Add(RelationAction.DropToNailboard);
                    ras.Add(RelationAction.OpenData);
                    ras.Add(RelationAction.LinkToDrawings);
                    ras.Add(RelationAction.DerivationResults);
                    break;
            }

            // Any relation type not handled above yields an empty list.
            return ras;
        }

        public OccNPrintFrame GetDefaultPrintFrame()
        {
            // An existing print frame is always reused; a new one is computed only when the
            // drawing has none.
            OccNPrintFrame nPrFrCur = GetOrganizerOccurrences<OccNPrintFrame, OccNPrintFrame>().FirstOrDefault();
            if (nPrFrCur != null)
            {
                return nPrFrCur;
            }
            else
            {
                OccNPrintFrame prFr = new OccNPrintFrame(this) { Selectable = false, Independent = true };
                LinkedList<Box> geoms = new LinkedList<Box>();
                // Collects the valid bounding boxes of all graphical occurrences except print
                // frames, so the frame does not measure itself.
                foreach (var occ in GetOrganizerOccurrencesIs<BaseGraphOcc, BaseGraphOcc>())
                {
                    if ((occ is OccNPrintFrame)) continue;

                    IRenderable rend = occ.GetRenderable();
                    if (rend != null)
                    {
                        Box bbox = rend.BoundingBox;
                        if (bbox.IsValid())
                        {
                            geoms.AddLast(bbox);
                        }
                    }
                }

                // The union of the collected boxes; if no box is valid, the new frame keeps its
                // default scale and position.
                Box rBox = geoms.Sum();

                if (rBox != null && rBox.IsValid())
                {
                    // Margins 0 and 1 widen the content horizontally, and margins 2 and 3 widen it
                    // vertically.
                    float L1 = (float)prFr.Margins[0].NumVal;
                    float L2 = (float)prFr.Margins[1].NumVal;
                    float L3 = (float)prFr.Margins[2].NumVal;
                    float L4 = (float)prFr.Margins[3].NumVal;

                    float scaleY = (rBox.Height + L3 + L4) / prFr.PaperSize.Size.Y;
                    float scaleX = (rBox.Width + L1 + L2) / prFr.PaperSize.Size.X;
                    // The larger ratio decides the scale. Example: width 500 plus margins of 10
                    // and 10 on a 297-wide paper gives about 1.75; height 100 plus 20 on a
                    // 210-high paper gives about 0.57, so the scale is 1.75.
                    float scale = Math.Max(scaleY, scaleX);

                    // Scales above 1 are rounded up to whole numbers (1.75 becomes 2); content
                    // that already fits prints at 1.
                    prFr.PrintScale = scale > 1 ? (float)Math.Ceiling(scale) : 1;

                    var printFramePos = prFr.CenterPrintArea;

                    // The frame is moved so the center of its print area falls on the center of
                    // the content.
                    prFr.TransformBy(new Vector3(rBox.Center.X - printFramePos.X, rBox.Center.Y - printFramePos.Y, 0));
                    prFr.UpdateRenderable();
                }
                return prFr;
            }

        }

        //Translate all tables and pins
        public virtual bool TranslateAllTablesAndPins()
        {
            // The table sequence is enumerated again by Any in the return statement.
            IEnumerable<ITranslateableTableOccurrence> tableOccs = GetOrganizerOccurrencesIs<ITranslateableTableOccurrence, ITranslateableTableOccurrence>(); //Tables
            foreach (var tableOcc in tableOccs)
            {
                tableOcc.RebindContent();//resets both the original content and its translation
                // Each table is refitted after rebinding, because the translated content can
                // change its size.
                tableOcc.FitTable();
            }

            var noteOccs = GetOrganizerOccurrencesIs<OccNPin, OccNPin>();//Pins
            foreach (var pinOcc in noteOccs)
            {
                pinOcc.SetNoteInnerText();
            }

            foreach (var spliceOccs in GetOrganizerOccurrences<OccNSpliceSpider, OccNSpliceSpider>())
            {
                // Assigning the property to itself runs its setter again, so the splice table's
                // side effects run without changing the value.
                spliceOccs.SpliceTableColsUI = spliceOccs.SpliceTableColsUI;
            }

            // Splices do not count toward the result; only tables or pins make it true.
            return tableOccs.Any() || noteOccs.Any();
        }

        /// <summary>
        /// //Updates bom numbers
        /// </summary>
        public void UpdateBOMNumbers(Dictionary<string, string> previousBOMNrNames = null)
        {
            // Without a BOM report there is nothing to number.
            if (DrawingData.BOMReport == null)
                return;

            // counter is the global number, which can jump over whole ranges; totcounter grows by
            // exactly 1 per entry and is used for entries without OccType.
            int counter = 1;
            int totcounter = 1;
            Dictionary<string, int> typecounter = new Dictionary<string, int>();
            foreach (var re in DrawingData.BOMReport)
            {
                string bomNr = totcounter.ToString();
                int count = 1;
                if (re.Properties.ContainsKey("Count"))
                {
                    // The count decides whether a range such as 3-6 is printed instead of a single
                    // number.
                    count = Convert.ToInt32(re.Properties["Count"].ValueHolder.NumVal);
                }
                // CurrentDisplayConfiguration must be set whenever a BOM report exists.
                BOMNumberSettings bomNumberSettings = CurrentDisplayConfiguration.BOMTable.BOMNumberSettings;
                if (re.Properties.ContainsKey("OccType"))
                {
                    string type = re.Properties["OccType"].ValueHolder.StrVal;
                    // Types without a configured row get a default row built from the type name.
                    BOMNumberSettingsRow bomRow = bomNumberSettings.GetBOMNumberSettingsRowByType(type);
                    if (bomRow == null)
                    {
                        bomRow = new BOMNumberSettingsRow(type, type);
                    }
                    // Each type keeps its own running counter for rows that don't use the global
                    // counter.
                    if (!typecounter.ContainsKey(type))
                    {
                        typecounter[type] = 0;
                    }
                    typecounter[type]++;
                    if (!bomRow.GlobalCounter)
                    {
                        // Example: type counter 3, count 4 and delimiter "-" give
                        // Prefix+"3-6"+Suffix, and the counter jumps to 6 so the next entry of
                        // that type starts at 7.
                        if (bomRow.Delimiter.Trim().Length > 0 && count > 1)
                        {
                            bomNr = bomRow.Prefix + typecounter[type].ToString() + bomRow.Delimiter + (typecounter[type] + count - 1).ToString() + bomRow.Suffix;
                            typecounter[type] += count - 1;
                        }
                        else
                        {
                            bomNr = bomRow.Prefix + typecounter[type].ToString() + bomRow.Suffix;
                        }
                    }
                    else
                    {
                        // Same range rule on the global counter. Example: counter 2 and count 3
                        // give "2-4"; the counter becomes 4 and then 5 after the increment below.
                        if (bomRow.Delimiter.Trim().Length > 0 && count > 1)
                        {
                            bomNr = bomRow.Prefix + counter.ToString() + bomRow.Delimiter + (counter + count - 1).ToString() + bomRow.Suffix;
                            counter += count - 1;
                        }
                        else
                        {
                            bomNr = bomRow.Prefix + counter.ToString() + bomRow.Suffix;
                        }
                    }
                }
                // A number kept from an earlier run, matched by library key, overrides the
                // computed one and is also recorded as user-defined.
                if (previousBOMNrNames != null && previousBOMNrNames.ContainsKey(re.GetLibKey()))
                {
                    bomNr = previousBOMNrNames[re.GetLibKey()];
                    re.Properties["BomNoUserDefined"] = CreateBomNoProperty(bomNr);
                }
                else
                {
                    // Entries without a previous number lose any stale user-defined marker.
                    re.Properties.Remove("BomNoUserDefined");
                }
                // Every entry gets a BomNo here, including the non-physical types that
                // StoreBOMlikeReport left without one.
                re.Properties["BomNo"] = CreateBomNoProperty(bomNr);
                totcounter++;
                counter++;
            }
        }

        public void UpdateBOMAnnotations()
        {
            // Only these three table types depend on BOM numbers and are rebound after the
            // annotations.
            List<Type> tableTypesToUpdate = new List<Type>()
            {
                typeof(OccNBOMTable),
                typeof(OccNAccessoryListTable),
                typeof(OccNPartAccessoryTable)
            };

            // BOM annotations are refreshed before the tables are rebound.
            foreach (var occ in GetOrganizerOccurrences<OccNBOMAnnotation, OccNBOMAnnotation>())
            {
                if (occ != null)
                    occ.UpdateMe();
            }

            // Type matching uses IsInstanceOfType, so subclasses of the listed tables are
            // included.
            var tableOccs = GetOrganizerOccurrences()
                .Where(occ => tableTypesToUpdate.Any(tableToUpdateType => tableToUpdateType.IsInstanceOfType(occ)))
                .Cast<IDrawingTableOccurrence>()
                .Where(x => x != null);
            foreach (var tableOcc in tableOccs)
            {
                tableOcc.RebindContent();
                // Each rebound table advances the shared progress counter by one step.
                TryShowProgress();
            }
        }

        public void BeforeUpdate()
        {
            // Selection, highlight and command history are emptied before an update; AfterUpdate
            // re-renders and requests a tree reload afterwards.
            SelectSet.Clear();
            HighlightSet.Clear();
            _commandInvoker.ClearHistoryList();
        }

        public void AfterUpdate()
        {
            CurrentView.Render();
            OnTreeViewReloadRequired();
        }

        /// <summary>
        /// Changes bom number.
        /// Changes the bom number of the entry with given libKey in bom report
        /// and of the entries with given libKey in accessory report.
        /// </summary>
        public bool ChangeBomNumber(string libKey, string value)
        {
            // Each tuple holds the entry with its BomNo and, if present, its BomNoUserDefined
            // property.
            List<(ReportEntryLight ReportEntry, Property bomNo, Property bomNoUserDefined)> affectedEntries = new List<(ReportEntryLight ReportEntry, Property bomNo, Property bomNoUserDefined)>();

            if (BOMReport != null)
            {
                // Only the first BOM entry with the key is changed.
                var matchingReportEntryFromBOM = BOMReport.FirstOrDefault(r => r.GetLibKey() == libKey);
                if (matchingReportEntryFromBOM != null)
                {
                    var bothBOMs = GetBoms(matchingReportEntryFromBOM);
                    Property bomNo = bothBOMs.bomNo;
                    Property bomNoUserDefined = bothBOMs.bomNoUserDefined;
                    if (bomNo != null)
                    {
                        affectedEntries.Add((matchingReportEntryFromBOM, bomNo, bomNoUserDefined));
                    }
                }

                // Every accessory entry with the key is changed. Accessories are searched only
                // when a BOM report exists.
                var matchingReportEntriesFromAccessoryReport = AccessoryReport?.Where(r => r.GetLibKey() == libKey);
                foreach (var matchingReportEntry in matchingReportEntriesFromAccessoryReport.EmptyIfNull())
                {
                    var bothBOMs = GetBoms(matchingReportEntry);
                    Property bomNo = bothBOMs.bomNo;
                    Property bomNoUserDefined = bothBOMs.bomNoUserDefined;
                    if (bomNo != null)
                    {
                        affectedEntries.Add((matchingReportEntry, bomNo, bomNoUserDefined));
                    }
                }
            }

            // Entries without a BomNo were left out above, so they are never given a number here.
            foreach (var entryFromMultipleLists in affectedEntries)
            {
                //adding manually created bom number to "BomNoUserDefined"

                if (entryFromMultipleLists.ReportEntry != null && entryFromMultipleLists.bomNo != null)
                {
                    var entry = entryFromMultipleLists;
                    // A missing user-defined property is created and added to the entry, so the
                    // value survives later renumbering through previousBOMNrNames.
                    if (entry.bomNoUserDefined == null)
                    {
                        entry.bomNoUserDefined = CreateBomNoProperty(value);
                        entry.ReportEntry.Properties.Add("BomNoUserDefined", entry.bomNoUserDefined);
                    }

                    // Both properties carry the same value afterwards.
                    entry.bomNo.Set(value);
                    entry.bomNoUserDefined.Set(value);
                }
            }

            // Returns true even when no entry matched the key.
            return true;
        }
        /// <summary>
        /// Changes bom number.
        /// If given libKey is in bom report, changes the bom number. 
        /// Else if given libKey is in accessory report, changes the bom number. 
        /// Else returns false.
        /// </summary>
        public bool ChangeBomNumber(IDrawingLibraryPart libOcc, string value)
        {
            if (libOcc == null || value == null)
            {
                return false;
            }
            // Top cable layers resolve to their parent cable's key.
            string libKey = GetLibKey(libOcc);
            if (libKey.IsNullOrWhiteSpace())
                return false;
            // BOM and accessory matches are updated together, so the result is true from here on.
            return ChangeBomNumber(libKey, value);
        }

        public string GetLibKey(IDrawingLibraryPart occ)
        {
            if (occ is OccCCableTopLayer topCableLayer && topCableLayer.IsTopLayer)
            {
                //top layer doesn't have lib key by itself, parent cable lib key must be used
                return topCableLayer.Cable.GetLibKey();
            }
            else
            {
                return occ.GetLibKey();
            }
        }

        /// <summary>
        /// Returns all bom numbers from all <see cref="ReportEntryLight"/> from BOM report.
        /// </summary>
        public IEnumerable<string> GetAllBomNumbers()
        {
            // Returns an empty sequence when the drawing data or its BOM report is missing.
            var bomLists = DrawingData?.BOMReport;
            if (bomLists == null)
            {
                return Enumerable.Empty<string>();
            }
            // One two-slot buffer is reused for every entry, so each pair must be consumed before
            // the next entry overwrites it.
            var bothBoms = new string[2];
            IEnumerable<string> GetBothBoms(ReportEntryLight reportEntry)
            {
                if (reportEntry.Properties.TryGetValue("BomNo", out Property bomNo))
                    bothBoms[0] = bomNo.ValueString();
                else
                    bothBoms[0] = null;

                if (reportEntry.Properties.TryGetValue("BomNoUserDefined", out Property bomNoUserDefined))
                    bothBoms[1] = bomNoUserDefined.ValueString();
                else
                    bothBoms[1] = null;
                return bothBoms;//cannot use yield here - parameter is being modified
            }

            // The result is lazy and skips absent values; duplicates are kept, so an entry whose
            // user-defined number equals its BomNo yields the same string twice.
            return bomLists.SelectMany(reportEntry => GetBothBoms(reportEntry))
                           .WhereNotNull();//this operation must be done here, becuse GetBothBoms keeps really only the same 2 strings in memory - no lazy loading can be used
        }

        /// <summary>
        /// Renumbers accessory report the same way, how it's already renumbered in its corresponding BOM report
        /// </summary>
        public void UpdateAccessoryReportNumbers()
        {
            // Used only to build the assertion message.
            string GetDocumentType() => Type == FlexDocType.Nailboard ? "nailboard" : "cable drawing";

            // Both reports are needed: the numbers come from the BOM and are written to the
            // accessories.
            if (DrawingData?.BOMReport == null ||
                DrawingData?.AccessoryReport == null)
            {
                RedPillMod.Assert(false, "report.maintainer", $"Can't assign BOM numbers to accessory report in {GetDocumentType()} {Name}. Either {GetDocumentType()} drawing data is null, or BOM report is null or accessory report is null.");
                return;
            }
            List<ReportEntryLight> accessoriesWithoutBomNr = new List<ReportEntryLight>();
            foreach (var accessory in DrawingData.AccessoryReport)
            {
                bool accessoryHasBomNo = false;
                string libKey = accessory.GetLibKey();
                // The first BOM entry with the same library key supplies the number.
                var occBomReportEntry = DrawingData.BOMReport.FirstOrDefault(item => item.GetLibKey() == libKey);
                if (occBomReportEntry != null && occBomReportEntry.Properties.TryGetValue("BomNo", out Property bomNrPropValue))
                {
                    accessory.Properties["BomNo"] = CreateBomNoProperty(bomNrPropValue.ValueString());
                    accessoryHasBomNo = true;
                }
                // Physical accessories without a matching numbered BOM entry are collected and
                // stripped of any BomNo below. Non-physical ones keep whatever they already had.
                if (!accessoryHasBomNo && !IsNonPhysicalType(accessory.OrigOccType))
                    accessoriesWithoutBomNr.Add(accessory);
            }
            // Removal runs after the loop, when every accessory has been checked.
            foreach (var accessoryWithoutBomNr in accessoriesWithoutBomNr)
            {
                accessoryWithoutBomNr.Properties.Remove("BomNo");
            }
        }

        /// <summary>
        /// Fills BOMReport
        /// </summary>
        private void StoreBOM(List<BaseReportEntry> bomEntries, Dictionary<string, string> previousBOMNrNames)
        {
            if (DrawingData != null)
            {
                // The BOM report is rebuilt with positional numbers, which UpdateBOMNumbers then
                // replaces with the configured scheme.
                DrawingData.BOMReport = new ReportEntryLightList();
                StoreBOMlikeReport(bomEntries, DrawingData.BOMReport);

                UpdateBOMNumbers(previousBOMNrNames);
            }
        }

        private void StoreAccessoryReport(List<BaseReportEntry> accessoryEntries)
        {
            if (DrawingData != null)
            {
                // The accessory report is rebuilt and then renumbered from the BOM report; nothing
                // happens while DrawingData is null.
                DrawingData.AccessoryReport = new AccessoryReportLight();
                StoreBOMlikeReport(accessoryEntries, DrawingData.AccessoryReport);

                UpdateAccessoryReportNumbers();
            }
        }

        /// <summary>
        /// Fires up a progress bar event which shows the system is processing something large
        /// </summary>
        protected void TryShowProgress()
        {
            // The step is counted even when no event is fired.
            _progressVal++;
            // Events stop once the value passes the maximum. Example: with a maximum of 4, four
            // calls report 0.25, 0.5, 0.75 and 1; with a maximum of 0, none are fired, so no
            // division by zero happens.
            if (_progressVal <= _progressMax)
            {
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, new object[] { (double)_progressVal / _progressMax, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"] });
            }
        }

        public void RefreshTreeView()
        {
            // Asks listeners to refresh the occurrence tree for this drawing.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_TreeView_Refresh, this);
        }

        private void StoreBOMlikeReport(List<BaseReportEntry> bomEntries, ReportEntryLightList saveTo)
        {
            // Numbers follow each entry's position in the input list.
            int counter = 1;
            foreach (var re in bomEntries)
            {
                ReportEntryLight rel = new ReportEntryLight(re);
                // Non-physical entries get no BomNo, but the counter still advances, so a part, a
                // bundle and a part are numbered 1, none and 3.
                if (!IsNonPhysicalType(rel.OrigOccType))
                {
                    rel.Properties.Add("BomNo", CreateBomNoProperty(counter.ToString()));
                }
                saveTo.Add(rel);
                counter++;
            }
        }

        private Property CreateBomNoProperty(string bomNr)
        {
            // BOM numbers are stored as string-class properties.
            return new Property(UNIT_CLASS.STRING, new ValueHolder(bomNr));
        }

        /// <summary>
        /// Tells whether the given type is BOM type which has no physical representation.
        /// </summary>
        private static bool IsNonPhysicalType(OCC_TYPE type)
        {
            // Entries of these types are skipped by StoreBOMlikeReport and keep their state in
            // UpdateAccessoryReportNumbers.
            return type == OCC_TYPE.wBUNDLE ||
                    type == OCC_TYPE.wHARNESS ||
                    type == OCC_TYPE.wCABLEUNIT ||
                    type == OCC_TYPE.bOTHERS_ROW_TABLE;
        }

        public override CameraBase CreatePreviewCamera(bool fit)
        {
            // The current camera is kept so the view can be restored after fitting.
            CameraBase prev = CurrentView.Camera.Clone();
            try
            {
                CurrentView.AnimateCamera = false;
                CurrentView.Fit();
                // The returned camera is a clone of the fitted one; the view itself is put back in
                // finally.
                return CurrentView.Camera.Clone();
            }
            finally
            {
                // Restores the camera and animation even if fitting throws, so the user's view
                // does not change.
                CurrentView.Camera.Set(prev);
                CurrentView.UpdateCamera(false, true);
                CurrentView.AnimateCamera = true;
            }
        }

        protected override IRenderable CreateSceneManagerRoot()
        {
            // The scene root is a plain BaseRenderable_NI.
            return new BaseRenderable_NI();
        }

        public override FlexVariant Variant
        {
            get
            {
                return Project.GetVariant(this);
            }
        }

        protected override void WriteSceneData(IGraphicsControl ctr, IFlexWriter flxWriter, ProgressHandler progressHandler)
        {
            // Passes deleted renderables and a flag that is true for every backup mode other than
            // Save.
            ctr.SceneManager.Save(flxWriter, GetOrganizerDataName(), _backupMode != BackupMode.Save, GetDeletedRenderables(), progressHandler);
        }

        protected override void WriteCommonData(IFlexWriter flxWriter)
        {
            // Sources are written as one serialized blob before the base common data; nothing is
            // written when there are none.
            if (_dataSources != null)
            {
                var rsBlob = FileManager.SerializeObject(_dataSources);
                flxWriter.Write(DATA_SOURCES, rsBlob);
            }
            base.WriteCommonData(flxWriter);
        }

        protected override bool ReadCommonData(IFlexReader readProvider, string forcedID)
        {
            bool result = base.ReadCommonData(readProvider, forcedID);

            // Read after the base data under the same key used by WriteCommonData.
            byte[] chunk = readProvider.ReadChunk(DATA_SOURCES);
            // A missing chunk leaves the current sources unchanged.
            if (chunk != null)
                _dataSources = (IDataSources)FileManager.DeserializeObject(chunk);

            return result;
        }

        protected override bool ReadData(IFlexReader flxReader, bool loadGraphics)
        {
            bool success = base.ReadData(flxReader, loadGraphics);
            if (success)
            {
                // A failed read creates no new grid, so _occGlobalGrid keeps its previous value.
                _occGlobalGrid = new OccNGlobalGrid(this);
            }
            return success;
        }

        /// <summary>
        /// Save Global Grid Params
        /// </summary>
        public virtual void SaveGrids()
        {
            // The cast throws if the organizer data is not Flex2DDrawingData; the grid must
            // already exist.
            var data = (Flex2DDrawingData)_data;
            ValueHolder height, width, lineWidth;
            EPattern linePattern;
            FlexColor lColor;
            // The grid's current settings are copied into the drawing data so they are saved with
            // it.
            _occGlobalGrid.GetGlobalGrid(out height, out width, out lineWidth, out linePattern, out lColor);
            data.GGridHeight = height;
            data.GGridWidth = width;
            data.GGridLineW = lineWidth;
            data.GGridLineP = linePattern;
            data.GGridLineC = lColor;
        }

        /// <summary>
        /// Load Global Grid Params
        /// </summary>
        public virtual void LoadGrids()
        {
            var data = (Flex2DDrawingData)_data;
            // Stored values are applied only when both height and width exist; otherwise the grid
            // keeps its current settings.
            if (data.GGridHeight != null && data.GGridWidth != null)
            {
                _occGlobalGrid.SetGlobalGrid(data.GGridHeight,
                                         data.GGridWidth,
                                         data.GGridLineW,
                                         data.GGridLineP,
                                         data.GGridLineC);
            }
        }

        public override void Dispose()
        {
            // Data sources are released before the base dispose.
            if (_dataSources != null)
                _dataSources.Dispose(); _dataSources = null;

            base.Dispose();
        }

        /// <summary>
        /// Update drawing - drawing only
        /// </summary>
        public virtual bool Update()
        {
            // Checks that the file exists and the project filesystem is writable, throwing with a
            // localized message; overrides add the actual update work.
            if (!FlexIOBase.FileExists(Path))
            {
                throw new Exception(Singleton<LRS>.Instance["Studio", "FileNotExists", "FileNotExists"]);
            }

            if (Project?.IsFilesystemReadOnly == true)
            {
                throw new Exception(Singleton<LRS>.Instance["Studio", "FilesystemReadOnly", "FilesystemReadOnly"]);
            }

            return true;
        }

        internal static (Property bomNo, Property bomNoUserDefined) GetBoms(ReportEntryLight reportEntry)
        {
            // Missing properties come back as null; ChangeBomNumber checks for that.
            reportEntry.Properties.TryGetValue("BomNo", out Property bomNo);
            reportEntry.Properties.TryGetValue("BomNoUserDefined", out Property bomNoUserDefined);
            return (bomNo, bomNoUserDefined);
        }
    }
}
