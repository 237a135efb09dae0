/*
 * Builds and maintains the derived content of a nailboard drawing: gathering the renderables to
 * use for the current selection, grouping each harness's items into sub-harnesses, linking
 * occurrences to their derivation root, and restyling everything from a display configuration.
 * Several of these steps work by adding or removing ORGANIZER_DISCIPLINE relations between an
 * organizer occurrence and its members. CreateAllSubHrns uses each occurrence's IsPassed flag as a
 * visited mark, so an item claimed by one group is not grouped again. FirstOpenAfterDerivation
 * runs once on a freshly derived drawing, in this order: fit the tables, arrange the wire ends,
 * apply the display configuration, arrange the harness, align the decorations, place the print
 * frame, then write. ApplyDisplayConfiguration clears the selection while it restyles and restores
 * it afterwards by occurrence ID.
 */
using QUADATO.Harness.ProjectCore.Controls.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers;
using QUADATO.Harness.ProjectCore.Properties;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;
using QUADATO.Harness.ProjectCore.Tools.NailBoard;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Interfaces;


namespace QUADATO.Harness.ProjectCore {
    public partial class FlexNailboard : Flex2DDrawing, IFlexStudioDocumentWithDataSource {
        #region Public Methods

        /// <summary>
        /// Only selected OccBaseNailboard occurrences are used; others are skipped. Each one goes
        /// into occs. Its renderable is added only if it is a BaseTransform2DVHSyncRenderable.
        /// Renderables of its FANINPIN_FANINWIRE slaves are also added, but those slaves are not
        /// put into occs, so the two lists can differ in length.
        /// </summary>
        public override List<BaseTransform2DLayerRenderable> GetSelectSetRenderables(out List<IDrawingOccurrence> occs) {
            occs = new List<IDrawingOccurrence>();
            List<BaseTransform2DLayerRenderable> rends = new List<BaseTransform2DLayerRenderable>();
            foreach (BaseOccurrence occ in SelectSet) {
                if (occ is OccBaseNailboard Occ) {
                    IRenderable rend = Occ.GetRenderable();
                    if (rend != null && rend is BaseTransform2DVHSyncRenderable) {
                        rends.Add((BaseTransform2DVHSyncRenderable) rend);
                    }
                    occs.Add(Occ);
                    foreach (BaseOccurrence occ2 in GetSlavedOccs(occ, RelationType.FANINPIN_FANINWIRE)) {
                        if (occ2 is OccBaseNailboard Occ2
                            && !(occ2 is OccNDecorationSet)) {
                            rend = Occ2.GetRenderable();
                            if (rend != null && rend is BaseTransform2DVHSyncRenderable) {
                                rends.Add((BaseTransform2DVHSyncRenderable) rend);
                            }
                        }
                    }
                }
            }

            return rends;
        }

        
        /// <summary>
        /// Harnesses that already have a slaved OccNSubHarness are skipped, so a second call adds
        /// nothing for them. Each remaining harness is split into groups in three passes:
        /// control-point bunches, then unclaimed wires, then flat cables. After that, each group
        /// becomes a sub-harness occurrence with its own renderable and relations.
        /// </summary>
        public void CreateAllSubHrns(IRenderable scene) {
            // Runs before the walk, which reads and sets IsPassed as its visited mark.
            ResetOccPassed();

            foreach (OccNHarness hrn in GetOrganizerOccurrences<OccNHarness, OccNHarness>().ToList()) {
                // Keys are newly created sub-harness objects, so each Add gets a distinct key.
                if (!GetSlavedOccs<OccNSubHarness, OccNSubHarness>(hrn).Any()) {
                    Dictionary<OccNSubHarness, List<OccBaseNailboard>> subHarness = new Dictionary<OccNSubHarness, List<OccBaseNailboard>>();

                    foreach (OccNControlPoint licp in GetSlavedOccsIs<OccNControlPoint, OccNControlPoint>(hrn)) {
                        // A control point already reached through an earlier point's bunch is
                        // marked passed and does not start a new group.
                        if (!licp.IsPassed) {
                            Dictionary<string, OccNControlPath> lscp = new Dictionary<string, OccNControlPath>();
                            Dictionary<string, OccBaseNailWorkBunch> lsbo = new Dictionary<string, OccBaseNailWorkBunch>();

                            // Fills both dictionaries with the control paths and bunch occurrences
                            // reachable from this control point.
                            licp.FindAllBunchSkeletOccs(lscp, lsbo);

                            OccNSubHarness nsh = new OccNSubHarness(this, hrn);
                            subHarness.Add(nsh, new List<OccBaseNailboard>());
                            foreach (OccNControlPath scp in lscp.Values) {
                                subHarness[nsh].Add(scp);
                                scp.IsPassed = true;
                            }

                            foreach (OccBaseNailWorkBunch bo in lsbo.Values) {
                                subHarness[nsh].Add(bo);
                                bo.IsPassed = true;

                                // Control-point bunches also bring in their CABPROT_PROTCONT
                                // slaves; these are not marked passed.
                                if (bo is OccNControlPoint) {
                                    foreach (BaseOccurrence bc in GetSlavedOccs(bo, RelationType.CABPROT_PROTCONT)) {
                                        if (bc is OccBaseNailboard oc) {
                                            subHarness[nsh].Add(oc);
                                        }
                                    }
                                }

                                if (bo is OccNFanInPin) {
                                    // Adds the first master fan-in wire of the pin. The null check
                                    // when relations are added below filters out a missing result.
                                    subHarness[nsh].Add(GetMasterOccsFirst<OccNFanInWire>(bo));
                                }
                            }
                        }
                    }

                    // Wires not claimed by a bunch and having at least two points each become a
                    // group of their own. The group holds the wire plus the wire nodes at its
                    // first two points, when those points are pins.
                    foreach (OccNWireBase lscw in hrn.Children.OfType<OccNWireBase>()) {
                        if (!lscw.IsPassed && lscw.MyPoints.Count > 1) {
                            OccNSubHarness nsh = new OccNSubHarness(this, hrn);
                            subHarness.Add(nsh, new List<OccBaseNailboard>());

                            OccNPin onp1 = SelfControler<BaseOccurrence>.FindInstance(lscw.MyPoints[0]) as OccNPin;
                            OccNPin onp2 = SelfControler<BaseOccurrence>.FindInstance(lscw.MyPoints[1]) as OccNPin;

                            subHarness[nsh].Add(lscw);
                            lscw.IsPassed = true;

                            if (onp1 != null) {
                                // The node is the pin's item for this wire; it is marked passed
                                // together with the wire.
                                OccNWireNode npwn = onp1.GetPinItem(lscw);
                                subHarness[nsh].Add(npwn);
                                npwn.IsPassed = true;
                            }

                            if (onp2 != null) {
                                OccNWireNode npwn = onp2.GetPinItem(lscw);
                                subHarness[nsh].Add(npwn);
                                npwn.IsPassed = true;
                            }
                        }
                    }

                    // Flat cables are not checked against IsPassed: each one always gets its own
                    // group, together with its flat points and their CABPROT_PROTCONT slaves.
                    foreach (OccNFlatCable licp in GetSlavedOccs<OccNFlatCable, OccNFlatCable>(hrn)) {
                        OccNSubHarness nsh = new OccNSubHarness(this, hrn);
                        subHarness.Add(nsh, new List<OccBaseNailboard>());
                        subHarness[nsh].Add(licp);
                        foreach (string au in licp.MyPoints) {
                            if ((SelfControler<BaseOccurrence>.FindInstance(au) as OccNFlatPoint) is OccNFlatPoint nfp) {
                                subHarness[nsh].Add(nfp);
                                foreach (BaseOccurrence bc in GetSlavedOccs(nfp, RelationType.CABPROT_PROTCONT)) {
                                    if (bc is OccBaseNailboard oc) {
                                        subHarness[nsh].Add(oc);
                                    }
                                }
                            }
                        }
                    }

                    // The sub-harness is registered and tied to the harness as its derivation root
                    // before its renderable is created. After that, it is related to each member.
                    foreach (KeyValuePair<OccNSubHarness, List<OccBaseNailboard>> au in subHarness) {
                        AddOccurrence(au.Key);
                        AddDrawingDerivationRootRelation(hrn, au.Key, null);
                        au.Key.Create2DRenderable(scene);
                        foreach (OccBaseNailboard aw in au.Value) {
                            if (aw != null) {
                                AddOccOccRelation(
                                    au.Key,
                                    aw,
                                    RelationType.ORGANIZER_DISCIPLINE,
                                    actions: GetRelActs(RelationType.ORGANIZER_DISCIPLINE));
                                // A member's decorations join the same sub-harness only when they
                                // report this harness's ID.
                                foreach (OccBaseNailboard bh in GetSlavedOccs(aw, RelationType.DECOROWNER_DECOR)) {
                                    if (bh.GetHarnessId() == hrn.ID) {
                                        AddOccOccRelation(
                                            au.Key,
                                            bh,
                                            RelationType.ORGANIZER_DISCIPLINE,
                                            actions: GetRelActs(RelationType.ORGANIZER_DISCIPLINE));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Relates the occurrence to its derivation root. When a template component is given, the
        /// occurrence is also related to the template's own sub-harness, if it has one. The
        /// decoration-set assignment runs last, after these relations exist.
        /// </summary>
        public override void AddDrawingDerivationRootRelation(IDrawingDerivationRoot occDrawingDerivationRoot, IDrawingOccurrence occurrence, IDrawingOccurrence occSubRootComponentTemplete = null, bool addToTreeView = false) {
            AddOccOccRelation(occDrawingDerivationRoot as BaseOccurrence, occurrence as BaseOccurrence, RelationType.ORGANIZER_DISCIPLINE, actions: GetRelActs(RelationType.ORGANIZER_DISCIPLINE), addToTreeView: addToTreeView);
            if (occSubRootComponentTemplete != null) {
                OccNSubHarness nsh = (occSubRootComponentTemplete as OccBaseNailboard).GetSubHarness();
                if (nsh != null) {
                    AddOccOccRelation(nsh, occurrence as BaseOccurrence, RelationType.ORGANIZER_DISCIPLINE, actions: GetRelActs(RelationType.ORGANIZER_DISCIPLINE), addToTreeView: addToTreeView);
                }
            }
            (occurrence as OccBaseNailboard).AsDecorable.AssignDerivationRootToDecorationSet();
        }


        /// <summary>
        /// Mirrors AddDrawingDerivationRootRelation, but the sub-harness is looked up from the
        /// occurrence itself rather than from a template.
        /// </summary>
        public override void RemoveDrawingDerivationRootRelation(IDrawingDerivationRoot occDrawingDerivationRoot, IDrawingOccurrence occurrence) {
            RemoveOccRelations(occDrawingDerivationRoot as BaseOccurrence, occurrence as BaseOccurrence);
            OccNSubHarness nsh = (occurrence as OccBaseNailboard).GetSubHarness();
            if (nsh != null) {
                RemoveOccRelations(nsh, occurrence as BaseOccurrence);
            }
        }

        /// <summary>
        ///     applies the specified displayconfiguration by updating all StyleableOccurrences (calls UpdateContent)
        ///     Furhermore, all StylePlaceableDefinitions trigger the corresponding StyledItemCreators with Creates the styled
        ///     content.
        /// </summary>
        /// <param name="displayConfiguration"></param>
        /// <param name="applyDisplayConfiguration"></param>
        public void ApplyDisplayConfiguration(NailboardDisplayConfiguration displayConfiguration, bool applyDisplayConfiguration) {
            // The progress maximum counts the styleable occurrences plus the non-null placeable
            // definitions.
            _progressVal = 0;
            _progressMax = GetOrganizerOccurrences().OfType<IStyleableOccurrence>().Count() +
                           displayConfiguration.OfType<IStylePlaceableDefinition>().WhereNotNull().Count();
            List<string> selectedIds = new List<string>();
            SelectSet.ForEach((BaseOccurrence bo) => {
                selectedIds.Add(bo.ID);
            });
            // The selection is emptied during restyling and rebuilt at the end from the saved IDs.
            SelectSet.Clear();

            // BOM and accessory report numbers are refreshed before any content is updated from
            // the configuration.
            UpdateBOMNumbers();
            UpdateAccessoryReportNumbers();

            // This list is built before the styled item creators run. Occurrences those creators
            // add therefore get neither UpdateContent nor AfterDisplayConfigApplication here.
            List<IStyleableOccurrence> styleableOccurrences = GetOrganizerOccurrences().OfType<IStyleableOccurrence>().WhereNot(so => so.AvoidApplyDisplayConfiguration).ToList(1000);
            foreach (IStyleableOccurrence so in styleableOccurrences) {
                so.UpdateContent(displayConfiguration, applyDisplayConfiguration);
                TryShowProgress();
            }

            // BOM tables excluded from UpdateContent above are still rebound, so their content is
            // refreshed without restyling.
            GetOrganizerOccurrences<OccNBOMTable, OccNBOMTable>().Where(nTable => nTable.AvoidApplyDisplayConfiguration)
                .ForEach((nTable) => {
                    nTable.RebindContent();
                    TryShowProgress();
                });

            foreach (OccNBOMAnnotation bomAnno in GetOrganizerOccurrences<OccNBOMAnnotation, OccNBOMAnnotation>()) {
                bomAnno?.UpdateMe();
            }

            // Builds one creator per placeable definition, dropping definitions the factory
            // returns null for. Each creator updates all nailboard organizer occurrences and
            // counts one progress step.
            displayConfiguration.OfType<IStylePlaceableDefinition>().Select(def => StyledItemCreatorFactory.GetStyledItemCreatorFor(this, def, applyDisplayConfiguration, Singleton<EmptyFanPointMissingConnSymbolsTable>.Instance)).WhereNotNull()
                .ForEach((StyledItemCreatorBase creator) => {
                    creator.UpdateOccurrences(GetOrganizerOccurrences().OfType<OccBaseNailboard>());
                    TryShowProgress();
                });
            // Runs the same kind of creators again with the same arguments. The occurrence
            // sequence is queried at this point, so it includes items added by the previous pass.
            CreateDependingOccurrences(displayConfiguration, applyDisplayConfiguration, GetOrganizerOccurrences().OfType<OccBaseNailboard>(), Singleton<EmptyFanPointMissingConnSymbolsTable>.Instance);

            foreach (IStyleableOccurrence so in styleableOccurrences) {
                // Runs only after all creators are done, for the occurrences captured in the
                // earlier list.
                so.AfterDisplayConfigApplication();
            }

            RefreshTreeView();
            selectedIds.ForEach((ids) => {
                // GetOccurrenceByID may give no match for an ID whose occurrence is gone. Such an
                // ID is not selected again.
                BaseOccurrence selOcc = GetOccurrenceByID(ids);
                if (selOcc != null) {
                    SelectSet.Add(selOcc);
                }
            });
        }

        public void SetTranslationLanguage(NailboardSettings settings) {
            // The translation dictionary is reloaded from the studio settings path on every call.
            Singleton<UserTranslation>.Instance.Load(StudioSettings.Instance.TranslationDictionaryPath);
            // With null settings or translation disabled, null is passed as the language
            // selection.
            string languageShortCut = settings != null && settings.TranslationDictionary.Enabled ? settings.TranslationDictionary.LanguageShortCut : null;
            Singleton<UserTranslation>.Instance.SelectLangByID(languageShortCut);
        }

        #endregion

        #region PrivateMethods

        /// <summary>
        /// Creates one styled item creator per placeable definition, skipping definitions that
        /// yield none. Each creator then updates the given occurrences. force is handed to the
        /// factory unchanged.
        /// </summary>
        private void CreateDependingOccurrences(NailboardDisplayConfiguration style, bool force, IEnumerable<OccBaseNailboard> occs, IFanPointMissingConnSymbolsTables missingSymbolsTables) {
            foreach (StyledItemCreatorBase creator in style.OfType<IStylePlaceableDefinition>().Select(def => StyledItemCreatorFactory.GetStyledItemCreatorFor(this, def, force, missingSymbolsTables)).WhereNotNull()) {
                creator.UpdateOccurrences(occs);
            }
        }

        /// <summary>
        /// Replaces any stored harness report with a new list. Each entry is wrapped and given a
        /// 1-based RowNr property of unit class NUMBER in input order; for example, three entries
        /// get "1", "2" and "3". An empty input leaves an empty report.
        /// </summary>
        public void StoreHarnessList(List<BaseReportEntry> harnessReportEntities) {
            (DrawingData as FlexNailboardData).HarnessReport = new ReportEntryLightList();

            int i = 1;
            foreach (BaseReportEntry entry in harnessReportEntities) {
                ReportEntryLight rep = new ReportEntryLight(entry);
                rep.Properties.Add("RowNr", new QUADATO.Harness.Core.Props.Property(UNIT_CLASS.NUMBER, new QUADATO.Harness.Core.Props.ValueHolder(i.ToString())));

                (DrawingData as FlexNailboardData).HarnessReport.Add(rep);
                i++;
            }
        }


        /// <summary>
        ///     Method called once only when the drawing's associated data is first imported. Any calculations that need to
        ///     happen the once go here.
        /// </summary>
        public void FirstOpenAfterDerivation() {
            // Tables are fitted before the first render and the arrangers that follow.
            foreach (OccNCommonTable nct in GetOrganizerOccurrencesIs<OccNCommonTable, OccNCommonTable>()) {
                nct.FitTable();
            }

            // The view is rendered before each arranger runs, so each arranger works on a freshly
            // rendered view.
            CurrentView.Render();
            WireEndArranger wea = new WireEndArranger(this);
            wea.Arrange();

            CurrentView.Render();
            UpdateTables();
            // Applied with true so the configuration is forced onto all freshly derived content.
            ApplyDisplayConfiguration(CurrentDisplayConfiguration, true);

            // The harness arranger runs after styling, so it also positions the items the display
            // configuration created.
            HarnessArranger slv = new HarnessArranger(this, GetNailboardInputsForUpdate(), Project.GetDesigners());
            slv.Arrange();

            // Decorations are aligned to their decorated occurrences after the arrangers have
            // moved those occurrences.
            foreach (OccNDecorationSet oncdc in GetOrganizerOccurrences<OccNDecorationSet, OccNDecorationSet>(false)) {
                oncdc.DecorationManager.AlignDecorations(oncdc.DecoratedOccurrence);
            }

            AvoidCollisionsWireConnSymbol(GetOrganizerOccurrences(), null);
            // The default print frame is added after arranging and collision avoidance.
            AddOccurrence(GetDefaultPrintFrame());

            CurrentView.Fit();

            // The flag is cleared before the drawing is written.
            StartPostDerivation = false;
            Write();
        }

        /// <summary>
        /// Derives one nailboard occurrence per work occurrence of the harness. Sources that yield
        /// no result are skipped. Each result is added to the drawing and recorded in noccs under
        /// the source ID; a duplicate source ID makes Dictionary.Add throw.
        /// </summary>
        private void DeriveNailOccsFromWorkOccs(
            OccHarness hrns,
            FlexDesigner work,
            List<BaseOccurrence> hoccs,
            Dictionary<string, OccBaseNailWork> noccs,
            Flex2DDrawingInputs nailInps,
            FlexReport report) {
            foreach (BaseOccurrence bo in hoccs) {
                OccBaseNailWork nb = DeriveNailboardOcc(hrns, work, bo, nailInps, report);
                if (nb != null) {
                    // The designation and function fields are copied only when the source has a
                    // non-empty FullDt. Otherwise the derived values stay as DeriveNailboardOcc
                    // left them.
                    if (bo.FullDt.IsNotNullOrEmpty()) {
                        nb.FullDt = bo.FullDt;
                        nb.DisplayedDt = bo.DisplayedDt;
                        nb.FunctionText = bo.FunctionText;
                        nb.FullObjectId = bo.FullObjectId;
                    }

                    // InBom and the icon index are copied for every derived occurrence.
                    nb.InBom = bo.InBom;

                    nb.IconIndex = Occurrence3DIconProvider.GetIconIndex(bo);
                    if (bo.IsGraphicalAccessory()) {
                        // Graphical accessories are marked as not independent.
                        nb.Independent = false;
                    }
                    
                    AddOccurrence(nb);
                    noccs.Add(bo.ID, nb);
                }
            }
        }

        #endregion Private Methods
    }
}
