/*
 * Re-derives a nailboard drawing from its source harness variant, carries user edits across the
 * rebuild and then regenerates its BOM annotations. UpdateClosedDocument builds an offscreen
 * silent 2D graphics control, moves the stored renderables into its scene, runs the shared private
 * Update, fits the camera, writes the document only on success and tears everything down again.
 * The private Update first snapshots the current organizer occurrences, relative positions, fan
 * point info, harness positions, subharness main paths and BOM annotation properties. It then
 * calls DeriveNailboardCore and matches the new occurrences to the old ones by ID and IDW to
 * transfer, reposition, update or delete them. Finally it disposes every BOM annotation and
 * rebuilds them from the BOM and accessory reports, excluding a name set assembled by
 * AdjustListOfCreateBomAnnotations.
 */
namespace QUADATO.Harness.ProjectCore
{
    using QUADATO.Harness.Core.Graphicals;
    using QUADATO.Harness.Common.Uvp;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Graphics;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common;
    using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
    using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers;
    using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
    using QUADATO.Harness.ProjectCore.Tools.NailBoard;
    using QUADATO.Harness.ProjectCore.Report;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public partial class FlexNailboard : Flex2DDrawing
    {
        public override bool UpdateClosedDocument()
        {
            // Full data must be loaded first; if a full read fails the method returns false before
            // any graphics control is created.
            if (ReaderStatus != DataReaderStatus.Full && !Read(DataReaderRequest.Full)) return false;
            var renderType = DriverType.GDI;
            var antialiasType = AntialiasingType.AA4;
            // The silent control renders off screen with GDI and 4x antialiasing, so a document
            // that is not open can be rebuilt without a visible view.
            IGraphicsControl graphicsControl = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.Silent, renderType, antialiasType);
            graphicsControl.ForceInit();
            var ctrl = graphicsControl as IGraphicsControl2D;
            RedPillMod.Assert(ctrl != null, "dev.user", "Offscreen control is not valid 2D control");
            CurrentView = graphicsControl;
            // The layer manager is given this control's Z-order manager, so layers and the Update
            // call below work on the same instance.
            ctrl.ZOrderMng.SwitchOn = false;
            this.LayerMan.ZOrderMan = ctrl.ZOrderMng;
            var scene = graphicsControl.Scene;
            // Renderables held under RenderableRoot while the document is closed are moved into
            // the scene, and the root is cleared so the scene is their only holder.
            if (RenderableRoot != null)
            {
                RenderableRoot.Children.ForEach(ch =>
                {
                    scene.Add(ch);
                });
                RenderableRoot = null;
            }
            // Groups get the control as owner so they are attached to the scene they now live in.
            scene.ForEach(renderable =>
            {
                var renderableGroup = renderable as IRenderableGroup;
                if (renderableGroup != null)
                    renderableGroup.Owner = graphicsControl;
            });
            AfterAddToGraphicControl();
            var ret = Update(graphicsControl.Scene, ctrl.ZOrderMng);
            // The camera is fitted to the updated scene, starting from the stored Camera or, when
            // that is null, from the view's current camera.
            CurrentView.Camera = graphicsControl.GetFittedCamera(graphicsControl.Scene, Camera ?? CurrentView.Camera) as Camera;
            // Writing happens only when Update returned true, which requires the project to have a
            // variant for this nailboard.
            if (ret)
            {
                Write();
            }
            // CurrentView is cleared before the control is disposed, and the data is disposed and
            // released afterwards, so nothing keeps the offscreen control alive.
            CurrentView = null;
            graphicsControl.Dispose();
            IsOpenAsReadOnly = false;
            DisposeData();
            Release();
            return ret;
        }

        /// <summary>
        /// Used for an open document; CurrentView must be an IGraphicsControl2D, otherwise the cast
        /// throws InvalidCastException.
        /// </summary>
        public override bool Update()
        {
            base.Update();
            return Update(CurrentView.Scene, ((IGraphicsControl2D)CurrentView).ZOrderMng);
        }

        /// <summary>
        /// Returns false and changes nothing when the project has no variant for this nailboard.
        /// </summary>
        private bool Update(IRenderable scene, ZOrderManager zOrderManager)
        {
            Log.WriteVerbose("UpdateNB+: " + Name);
            bool updated = false;
            var harness = FlexProject.CurrentProject.GetVariant(this);
            if (harness != null)
            {
                IFanPointMissingConnSymbolsTables tables = GetUserDeletedConnSymbolsTables();
                // save matches of subharnesses mainpath ids and new ids here before updating harness

                var prevSubharnessesMainPaths = ObtainOldMainPathsIDWs();

                // The returned name set is extended below and finally passed to
                // CreateBomAnnotations as the set of names not to annotate.
                var createTheseBomsOnlyFor = BOMAnnotationUtilities.GetEntitiesWithoutBomAnnotation(this);
                Dictionary<string, List<IConnectableOccurrence2D>> oldAssemblies = new Dictionary<string, List<IConnectableOccurrence2D>>();
                Dictionary<string, OccBaseNailboard> oldOccs = new Dictionary<string, OccBaseNailboard>();
                Dictionary<string, OccBaseNailWorkBunch> oldOccsW = new Dictionary<string, OccBaseNailWorkBunch>();

                // organizers are deleted in core method
                foreach (var item in GetOrganizerOccurrences().OfType<OccBaseNailboard>())
                {
                    // Add throws on a duplicate ID, so organizer IDs are expected to be unique.
                    oldOccs.Add(item.ID, item);
                    var baseNailWorkBunch = item as OccBaseNailWorkBunch;
                    // Only the first work bunch for a given IDW is kept, and blank IDWs are
                    // skipped; this map links rebuilt occurrences back to their predecessors.
                    if (baseNailWorkBunch != null && !string.IsNullOrWhiteSpace(baseNailWorkBunch.IDW) && !oldOccsW.ContainsKey(baseNailWorkBunch.IDW))
                        oldOccsW.Add(baseNailWorkBunch.IDW, baseNailWorkBunch);
                    if (item is OccNOuterDimension)
                    {
                        ((OccNOuterDimension)item).SaveTextRelativePosition();
                    }
                    // The slave parts of each assembly are recorded so that parts of assemblies
                    // removed by the update can be found after the old occurrences are gone.
                    if (item is OccNAssembly)
                    {
                        var slaves = item.GetSlaveOccs().OfType<IConnectableOccurrence2D>();
                        oldAssemblies.Add(item.ID, slaves.ToList());
                    }
                }

                // BOM annotation properties must be captured now, because every annotation is
                // disposed near the end of the update.
                BomAnnotationMatcher matcher = SaveBomAnnotationProperties();
                this.GetOrganizerOccurrencesIs<IRelativePositionNOcc, IRelativePositionNOcc>().ForEach(irp =>
                {
                    irp.SaveRelativePosition();
                });
                this.GetOrganizerOccurrencesIs<IFanPoint, IFanPoint>().ForEach(fp =>
                {
                    fp.FanSupp.SaveInfoForUpdate(fp);
                });
                // Harness positions captured here are put back by RestoreHarnessPositions after
                // the derivation and arranging.
                Dictionary<string, Point3> holesPos = GetHarnessPositions();

                //main paths for newly created subharnesses
                SubharnessesMainPathsList subharnessesMainPathsList = new SubharnessesMainPathsList();
                // Main paths are collected before derivation and handed to HarnessArranger
                // together with prevSubharnessesMainPaths.
                subharnessesMainPathsList.AddRange(GetOrganizerOccurrences().OfType<OccNHarness>().SelectMany(subhrns =>
                    subhrns.MainPaths));

                var sourceDesigners = GetSourceDesigners();
                var inputs = this.GetNailboardInputsForUpdate();
                _progressVal = 0;
                // The progress range is 14 base steps plus DERIVATION_HARNESS_STEPS per used
                // derived harness; with two used harnesses it becomes 14 + 2 *
                // DERIVATION_HARNESS_STEPS.
                _progressMax = 14;
                foreach (WHarness derivedHarness in inputs.Harnesses.Values)
                {
                    if (derivedHarness.Use)
                        _progressMax += DERIVATION_HARNESS_STEPS;
                }
                TryShowProgress();
                // Derivation builds the new occurrences into the given scene; everything after
                // this step matches them against the snapshots above.
                DeriveNailboardCore(sourceDesigners, inputs, scene, zOrderManager);
                List<OccBaseNailboard> oldOrganizerOcc = new List<OccBaseNailboard>();
                foreach (var elem in GetOrganizerOccurrencesIs<OccBaseNailWork, OccBaseNailWork>())
                {
                    // An ID that was absent before derivation marks an occurrence created by it,
                    // so oldOrganizerOcc ends up holding exactly the freshly derived work
                    // occurrences.
                    if (!oldOccs.ContainsKey(elem.ID))
                        oldOrganizerOcc.Add(elem);
                }
                // Dependent object sources are taken before transfer and repositioning and are
                // consumed later by CreateDependingOccurrences.
                var dependedOccurrences = ExtractDependantObjectSources(oldOccsW, oldOrganizerOcc);
                TranferCustomPoints(oldOrganizerOcc, oldOccsW);

                Log.WriteVerbose("UpdateNB TranferCustomPts");
                TryShowProgress();
                TryShowProgress();

                RepositionControlPoints(oldOrganizerOcc, oldOccsW, inputs);
                RepositionFlatCables(oldOrganizerOcc, oldOccsW, inputs);
                Log.WriteVerbose("UpdateNB ReposCPts");
                ShrinkChannels(oldOrganizerOcc, oldOccs, oldOccsW);
                Log.WriteVerbose("UpdateNB ShrinkChnls");
                TryShowProgress();
                // Annotations are relinked before UpdateAllOccurrences and DeleteOldOccurrences,
                // while the old occurrences they pointed to still exist.
                RelinkBomAnnotations(oldOrganizerOcc, oldOccs);
                UpdateAllOccurrences(oldOrganizerOcc, oldOccs, oldOccsW, inputs);
                Log.WriteVerbose("UpdateNB UpdateAllOccs");
                TryShowProgress();
                DeleteOldOccurrences(oldOrganizerOcc);
                Log.WriteVerbose("UpdateNB DeleteOldOccs");
                TryShowProgress();
                StartPostActions();
                Log.WriteVerbose("UpdateNB PostActions");
                TryShowProgress();

                // Set content of faces
                var cfg = CurrentDisplayConfiguration;
                // An item counts as new for UpdateContent when its ID is a key of this map.
                var currentWorkOccs = GetDiffWorkOccs(oldOrganizerOcc, new List<OccBaseNailboard>(oldOccs.Values));
                // Without a display configuration, face content, dependent occurrences and
                // decoration refresh are all skipped.
                if (cfg != null)
                {
                    foreach (var item in oldOrganizerOcc)
                    {
                        bool isNew = currentWorkOccs.ContainsKey(item.ID);
                        item.UpdateContent(cfg, isNew);
                    }
                    CreateDependingOccurrences(cfg, false, dependedOccurrences, tables);
                    GetOrganizerOccurrences().OfType<IDecorableOccurrence>().ForEach(dOcc =>
                    {
                        dOcc.OnShapePositionChanged();
                    });
                }
                TryShowProgress();
                var wireEndArranger = new WireEndArranger(this);

                wireEndArranger.Arrange();
                foreach (var item in GetOrganizerOccurrencesIs<OccNControlPoint, OccNControlPoint>())
                {
                    // Only control points with a positive bend radius have their length
                    // recomputed.
                    if (item.BendRadius > 0)
                        item.UpdateLengthAfterBendRadiusChange();
                }
                DeleteOccsRelatedToFanPoints();
                TryShowProgress();
                RestoreHarnessPositions(holesPos);

                var connSmbEdited = new List<OccBaseNailboard>();
                foreach (var item in GetOrganizerOccurrencesIs<IRelativePositionNOcc, IRelativePositionNOcc>())
                {
                    var conSym = item as OccNConnectorSymbol;
                    // Connector symbols whose relative position was set are recorded before
                    // restoring, and later passed to AvoidCollisionsWireConnSymbol.
                    if (conSym != null && conSym.IsRelativePosSet)
                    {
                        connSmbEdited.Add(conSym);
                    }
                    item.RestoreRelativePosition();
                }
                // Fan pins are first reset to their initial positions, then fanned, then their
                // saved visibility is loaded.
                this.GetOrganizerOccurrencesIs<IFanPoint, IFanPoint>().ForEach(fanControlPoint =>
                {
                    fanControlPoint.FanSupp.FanPinsInitPosition(fanControlPoint);
                    fanControlPoint.FanSupp.FanPins(fanControlPoint);
                    fanControlPoint.FanSupp.LoadVisibilityInfo();
                });
                UpdateTables();

                // Must run before DisposeAndRecreateBOMAnnotations, because it fills the name set
                // that recreation reads and needs the existing annotations for its check.
                AdjustListOfCreateBomAnnotations(oldOrganizerOcc, oldOccs, oldOccsW, currentWorkOccs, oldAssemblies, createTheseBomsOnlyFor);
                DisposeAndRecreateBOMAnnotations(matcher, createTheseBomsOnlyFor);

                AvoidCollisionsWireConnSymbol(oldOrganizerOcc, connSmbEdited);

                HarnessArranger hArr = new HarnessArranger(this, inputs, sourceDesigners);
                hArr.ArrangeAfterUpdate(subharnessesMainPathsList, prevSubharnessesMainPaths);

                oldOrganizerOcc = null;
                oldOccs = null;
                oldOccsW = null;
                updated = true;
            }
            Log.WriteVerbose("UpdateNB-: " + Name);
            return updated;
        }

        /// <summary>
        /// Collects wire nodes reachable from pins that have a wire terminal, keyed by
        /// WireNodeCode; a later node with the same code overwrites an earlier one.
        /// </summary>
        private IDictionary<string, OccNWireNode> GetWireNodes()
        {
            Dictionary<string, OccNWireNode> nodes = new Dictionary<string, OccNWireNode>();
            var pins = GetOrganizerOccurrencesIs<OccNPin, OccNPin>();
            foreach (var item in pins)
            {
                if (item.WireTerminal == null)
                    continue;
                foreach (var node in item.GetConnectedWireNodes())
                {
                    nodes[node.WireNodeCode()] = node;
                }
            }
            return nodes;
        }

        /// <summary>
        /// Newly added library parts are always excluded. Assemblies whose IDW no longer appears
        /// among the new ones have their recorded parts excluded. A surviving assembly with an
        /// annotated BOM parent has itself and its parts removed from the set, so they are
        /// annotated again. A surviving assembly without one, or a brand-new assembly, is excluded
        /// with its parts.
        /// </summary>
        private void AdjustListOfCreateBomAnnotations(List<OccBaseNailboard> newOccs, Dictionary<string, OccBaseNailboard> oldOccs, Dictionary<string, OccBaseNailWorkBunch> oldOccsW,
            Dictionary<string, OccBaseNailboard> newlyAddedOccs, Dictionary<string, List<IConnectableOccurrence2D>> oldAssSubparts, HashSet<string> dontCreateBomAnnotationsForThese)
        {
            var newAssemblies = newOccs.OfType<OccNAssembly>().ToList();
            var oldAssemblies = oldOccs.Values.OfType<OccNAssembly>().ToList();

            var dontCreateBom = new List<string>();

            newlyAddedOccs.Values.OfType<IDrawingLibraryPart>().ForEach(item => { dontCreateBomAnnotationsForThese.Add(item.Name); });

            // Looking for branches that were deleted during update
            foreach (var oldAss in oldAssemblies.Where(item => newAssemblies.FirstOrDefault(a => a.IDW == item.IDW) == null))
            {
                // The ID key is always present, because oldAssSubparts and oldOccs were filled
                // from the same loop over assemblies.
                oldAssSubparts[oldAss.ID].ForEach(item => { dontCreateBom.Add(item.Name); });
            }

            // Looking for newly created assemblies or to only create missing annotations
            foreach (var newAss in newAssemblies)
            {
                var connectableOccurrences = newAss.GetSlaveOccs().OfType<IConnectableOccurrence2D>();
                if (oldOccsW.ContainsKey(newAss.IDW))
                {
                    // Runs before the annotations are disposed, so it sees the annotations that
                    // existed before the update.
                    if (!newAss.GetBOMAnnParentOccs().Where(item => item.Children.OfType<OccNBOMAnnotation>().Any()).Any())
                    {
                        connectableOccurrences.ForEach(item => { dontCreateBom.Add(item.Name); });
                        dontCreateBom.Add(newAss.Name);
                    }
                    else
                    {
                        connectableOccurrences.ForEach(item => { dontCreateBomAnnotationsForThese.Remove(item.Name); });
                        dontCreateBomAnnotationsForThese.Remove(newAss.Name);
                    }
                }
                else
                {
                    connectableOccurrences.ForEach(item => { dontCreateBom.Add(item.Name); });
                    dontCreateBom.Add(newAss.Name);
                }
            }
            // Exclusions are applied after the removals, so a name that was both removed and
            // excluded ends up in the set.
            dontCreateBomAnnotationsForThese.AddRange(dontCreateBom);
        }

        private BomAnnotationMatcher SaveBomAnnotationProperties()
        {
            // The matcher holds every existing annotation so RestoreBomAnnotationProperties can
            // later copy position and font colors onto the recreated ones.
            BomAnnotationMatcher matcher = new BomAnnotationMatcher();
            foreach (var bom in GetOrganizerOccurrences().OfType<OccNBOMAnnotation>())
            {
                matcher.Add(bom);
            }
            return matcher;
        }

        private void DisposeAndRecreateBOMAnnotations(BomAnnotationMatcher matcher, HashSet<string> dontCreateForThese)
        {
            // Recreation happens only when at least one annotation existed, so a nailboard that
            // had none stays without annotations.
            bool update = false;
            var bomAnnotations = GetOrganizerOccurrences<OccNBOMAnnotation, OccNBOMAnnotation>().ToList();
            foreach (var bom in bomAnnotations)
            {
                bom.Dispose();
                if (!update)
                    update = true;
            }
            if (update)
                CreateBomAnnotations(matcher, dontCreateForThese);
        }

        /// <summary>
        /// Indexes BOMReport and AccessoryReport by key and calls method for creation of BOM annotations.
        /// </summary>
        private void CreateBomAnnotations(BomAnnotationMatcher matcher, ISet<string> notToCreateForThese)
        {
            var sortedBomReport = new Dictionary<string, ReportEntryLight>();
            foreach (var item in this.BOMReport)
            {
                var key = item.GetLibKey();
                // Only the first report entry per library key is kept.
                if (!sortedBomReport.ContainsKey(key))
                    sortedBomReport.Add(key, item);
            };
            var sortedAccessoryReport = new Dictionary<string, ReportEntryLight>();
            foreach (var item in this.AccessoryReport)
            {
                var key = item.OrigID;
                // Accessory entries without an OrigID are skipped, and the first entry per OrigID
                // is kept.
                if (key != null && !sortedAccessoryReport.ContainsKey(key))
                    sortedAccessoryReport.Add(key, item);
            };
            List<OccNBOMAnnotation> newBomAnnotations = new List<OccNBOMAnnotation>();
            BOMAnnotationUtilities.GenerateAnnotations(this, notToCreateForThese, sortedBomReport, sortedAccessoryReport, newBomAnnotations, null);
            // Content is refreshed before the saved properties are restored, so restored positions
            // and colors are applied last.
            newBomAnnotations.ForEach(balloon =>
            {
                balloon.UpdateContent(true);
            });

            // restore position and font colors
            BOMAnnotationUtilities.RestoreBomAnnotationProperties(newBomAnnotations, matcher);
        }
    }
}
