/*
 * Upgrades nailboard data loaded from files saved under older compatibility versions, and builds
 * the input sets for creating or editing 2D drawings. Each Correct… method in FlexNailboardData
 * tests the organizer's CompatibilityVersion itself and returns without changes when the file is
 * new enough, so they can be called on any load. The relation fixes keep a relation's order and
 * tree visibility but replace its relation actions by removing it and adding it again.
 * Flex2DDrawingInputs fills harness and cable unit dictionaries either from a project variant's
 * designer documents or from an existing nailboard or cable drawing.
 */
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using System.Drawing.Imaging;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Represents nailboard in the project.
    /// </summary>
    public partial class FlexNailboard : Flex2DDrawing, IFlexStudioDocumentWithDataSource, IProjectFilesAgent
    {
        private class OldNewControlPointPair
        {
            public OccNControlPoint OldPoint;
            public OccNControlPoint NewPoint;
        }

        public new partial class FlexNailboardData : Flex2DDrawingData
        {
            /// <summary>
            /// Runs only for compatibility major version 1 or lower. It makes four passes, over
            /// sub-harnesses, wire bases, fan-in wires and control points, and re-creates the
            /// chosen relations with the action list GetRelActs returns for the relation type named
            /// in that pass.
            /// </summary>
            private void CorrectRelActionsToHex2()
            {
                if (_organizer.CompatibilityVersion.Major > 1)
                    return;

                // ToList copies the occurrence set before any relations are changed inside the
                // loop.
                foreach (OccNHarness subHarn in _organizer.GetOrganizerOccurrences<OccNHarness, OccNHarness>().ToList())
                {
                    List<IRelation> rels = _organizer.GetSlaveRelationsOcc(subHarn);

                    // The action list is fetched once per occurrence and shared by every relation
                    // re-added for it.
                    List<RelationAction> newRelActs = ((FlexNailboard)_organizer).GetRelActs(RelationType.SubHarness);
                    foreach (IRelation rel in rels)
                    {
                        if (rel.Type == RelationType.SubHarness)
                        {
                            int order = rel.Order;
                            bool visible = rel.TreeViewVisible;
                            BaseOccurrence nailBoardOcc = rel.GetObject() as BaseOccurrence;

                            // The relation is removed and added again so its actions are replaced,
                            // while the saved order and TreeViewVisible value carry over.
                            _organizer.RemoveOccRelations(subHarn, nailBoardOcc, RelationType.SubHarness);
                            _organizer.AddOccOccRelation(subHarn, nailBoardOcc, RelationType.SubHarness, order, newRelActs, visible);
                        }
                    }
                }

                foreach (OccNWireBase wBase in _organizer.GetOrganizerOccurrencesIs<OccNWireBase, OccNWireBase>().ToList())
                {
                    List<IRelation> rels = _organizer.GetSlaveRelationsOcc(wBase);

                    // Every wire-node relation gets the TubeInCabinet action list, even though its
                    // own relation type (relType) is kept.
                    List<RelationAction> newRelActs = ((FlexNailboard)_organizer).GetRelActs(RelationType.TubeInCabinet);
                    foreach (IRelation rel in rels)
                    {
                        // This compares the exact runtime type, so an object of a type derived
                        // from OccNWireNode is not matched.
                        if (rel.GetObject().GetType() == typeof(OccNWireNode))
                        {
                            int order = rel.Order;
                            bool visible = rel.TreeViewVisible;
                            RelationType relType = rel.Type;
                            BaseOccurrence nailBoardOcc = rel.GetObject() as BaseOccurrence;

                            _organizer.RemoveOccRelations(wBase, nailBoardOcc, relType);
                            _organizer.AddOccOccRelation(wBase, nailBoardOcc, relType, order, newRelActs, visible);
                        }
                    }
                }

                foreach (OccNFanInWire fiWire in _organizer.GetOrganizerOccurrences<OccNFanInWire, OccNFanInWire>().ToList())
                {
                    List<IRelation> rels = _organizer.GetSlaveRelationsOcc(fiWire);

                    List<RelationAction> newRelActs = ((FlexNailboard)_organizer).GetRelActs(RelationType.TubeInCabinet);
                    foreach (IRelation rel in rels)
                    {
                        // Exact type match as well: only objects whose type is exactly
                        // OccNFanInPin are re-created.
                        if (rel.GetObject().GetType() == typeof(OccNFanInPin))
                        {
                            int order = rel.Order;
                            bool visible = rel.TreeViewVisible;
                            RelationType relType = rel.Type;
                            BaseOccurrence nailBoardOcc = rel.GetObject() as BaseOccurrence;

                            _organizer.RemoveOccRelations(fiWire, nailBoardOcc, relType);
                            _organizer.AddOccOccRelation(fiWire, nailBoardOcc, relType, order, newRelActs, visible);
                        }
                    }
                }

                foreach (OccNControlPoint cp in _organizer.GetOrganizerOccurrencesIs<OccNControlPoint, OccNControlPoint>().ToList())
                {
                    List<IRelation> rels = _organizer.GetSlaveRelationsOcc(cp);

                    List<RelationAction> newRelActs = ((FlexNailboard)_organizer).GetRelActs(RelationType.BitWise);
                    foreach (IRelation rel in rels)
                    {
                        if (rel.Type == RelationType.BitWise)
                        {
                            int order = rel.Order;
                            bool visible = rel.TreeViewVisible;
                            RelationType relType = rel.Type;
                            BaseOccurrence nailBoardOcc = rel.GetObject() as BaseOccurrence;

                            _organizer.RemoveOccRelations(cp, nailBoardOcc, relType);
                            _organizer.AddOccOccRelation(cp, nailBoardOcc, relType, order, newRelActs, visible);
                        }
                    }
                }
            }

            /// <summary>
            /// Applies only to versions 2.0 through 2.2, and only to pins whose IDW contains an
            /// underscore.
            /// </summary>
            void CorrectIDWCondShieldPinsHex2()
            {
                if (_organizer.CompatibilityVersion.Major == 2 && _organizer.CompatibilityVersion.Minor < 3)
                {
                    foreach (OccNPin pin in _organizer.GetOrganizerOccurrences<OccNPin, OccNPin>())
                    {
                        if (pin.IDW.Contains('_'))
                        {
                            pin.CorrectDupliciteIDWs();
                        }
                    }
                }
            }

            /// <summary>
            /// Runs for major version 2 or lower. It moves each BOM annotation relation from a
            /// cable fork to the fork's first slaved OccNCableForkElement, then rebuilds the
            /// sub-harnesses from the renderable root.
            /// </summary>
            void CorrectRelHarnessToHex3()
            {
                if (_organizer.CompatibilityVersion.Major > 2)
                    return;

                foreach (OccNCableFork occCF in _organizer.GetOrganizerOccurrences<OccNCableFork, OccNCableFork>())
                {
                    foreach (BaseOccurrence slavedBOcc in _organizer.GetSlavedOccs(occCF, RelationType.BOMAnnotation))
                    {
                        OccNBOMAnnotation occBom = slavedBOcc as OccNBOMAnnotation;
                        // The fork element is looked up again for each annotation. If the fork has
                        // no such element, or the slaved object is not an OccNBOMAnnotation, the
                        // relation stays on the fork.
                        OccNCableForkElement occCFElement = _organizer.GetSlavedOccsFirstIs<OccNCableForkElement>(occCF) as OccNCableForkElement;
                        if (occBom != null && occCFElement != null)
                        {
                            _organizer.RemoveOccRelations(occCF, occBom, RelationType.BOMAnnotation);

                            // The relation is re-added with order 0 and is visible in the tree.
                            _organizer.AddOccOccRelation(occCFElement, occBom, RelationType.BOMAnnotation, 0, ((FlexNailboard)_organizer).GetRelActs(RelationType.BOMAnnotation), true);
                        }
                    }
                }

                ((FlexNailboard)_organizer).CreateAllSubHrns(((FlexNailboard)_organizer).RenderableRoot);
            }

            /// <summary>
            /// Disposes every R2DDecorationSet child of the renderables of decorable occurrences,
            /// leaving out OccNDecorationSet occurrences themselves. It returns true when at least
            /// one such set was found.
            /// </summary>
            protected override bool CorrectContentData()
            {
                bool corrected = false;

                // Occurrences without a renderable are skipped by the early return inside the
                // lambda.
                _organizer.GetOrganizerOccurrences().OfType<IDecorableOccurrence>()
                    .WhereNotIsType(typeof(OccNDecorationSet)).ForEach(
                    dOcc =>
                    {
                        IRenderable renderable = dOcc.GetRenderable();
                        if (renderable == null)
                        {
                            return;
                        }
                        corrected |= renderable.Children.OfType<R2DDecorationSet>().Any();
                        // The children are copied to an array, so disposal does not run while the
                        // live Children collection is being enumerated.
                        renderable.Children.OfType<R2DDecorationSet>()
                            .ToArray().ForEach(
                            dSet =>
                            {
                                dSet.Dispose();
                            });
                    });

                // The assertion expects that nothing needed removing, so it fires exactly when old
                // decoration sets were found.
                RedPillMod.Assert(!corrected, "dev.reviewer", "Old decorations were removed", true);

                return corrected;
            }
            #region Dlp
            /// <summary>
            /// For versions below 5.0, each obsolete user view becomes a CustomView that is
            /// appended to _customViews. Views already in the list are kept.
            /// </summary>
            void CorrectViews(FlexBaseOrganizer org)
            {
                if (org.CompatibilityVersion < new Version(5, 0))
                {
                    // All converted views share one 1×1 bitmap as their preview.
                    Bitmap dummyPreview = new Bitmap(1, 1);
                    int orderId = 0;
                    foreach (Core.Graphicals.CamBool oldUV in (List<Core.Graphicals.CamBool>)_settings.Obsolete_UserViews)
                    {
                        // The camera is cloned, so the new view does not share its camera object
                        // with the obsolete entry. Order ids go 0, 1, 2… in list order.
                        CustomView uv = new CustomView(oldUV.ViewName, oldUV.Camera.Clone() as Camera, dummyPreview, orderId);
                        // Visibility filtering is turned off and the map is left empty, so
                        // converted views carry no per-item visibility.
                        uv.UseVisibility = false;
                        uv.Visibility = new Dictionary<string, bool>();
                        _customViews.Add(uv);

                        orderId++;
                    }
                }
            }

            void CorrectNBDispConfiguration()
            {
                // Only fills a missing configuration from the settings. An existing configuration
                // is never overwritten.
                if (_nailboardDisplayConfiguration == null)
                {
                    _nailboardDisplayConfiguration = new NailboardDisplayConfiguration();
                    _nailboardDisplayConfiguration.ImportFromSettings(_settings);
                }
            }

            void CorrectBomMasterRelationOnBalloons(FlexBaseOrganizer org)
            {
                // Applies to versions below 10 with the minor number given by
                // DERIVATION_HARNESS_STEPS.
                if (org.CompatibilityVersion < new Version(10, DERIVATION_HARNESS_STEPS))
                {
                    foreach (OccNBOMAnnotation occBom in org.GetOrganizerOccurrences<OccNBOMAnnotation, OccNBOMAnnotation>())
                    {
                        // The null-conditional yields null when the master occurrence is null or
                        // does not implement IDrawingGraphicalOccurrence. Such annotations then
                        // get no BOMMaster relation.
                        BaseOccurrence bOcc = (occBom.HookupMasterOccurrence as IDrawingGraphicalOccurrence)?.GetBOMAnnMasterLibraryOcc() as BaseOccurrence;
                        if (bOcc != null)
                        {
                            // Adds a BOMMaster relation from the library occurrence to the
                            // balloon, with order 0, no actions, and hidden from the tree.
                            org.AddOccOccRelation(bOcc, occBom, RelationType.BOMMaster, 0, (new List<RelationAction>()), false);
                        }
                    }
                }


            }

            #endregion
        }
    }

    /// <summary>
    /// Holds the choices used to create or reconfigure a nailboard or cable drawing: names,
    /// electrical configurations, display configuration and the harnesses and cable units to
    /// include. Which fields are set depends on the constructor used, and the others stay null.
    /// </summary>
    public class Flex2DDrawingInputs
    {
        public bool OverrideDisplayConfiguration;
        NailboardDisplayConfiguration _nailboardStyle = null;
        public NailboardDisplayConfiguration NailboardDisplayConfiguration { get { return _nailboardStyle; } set { _nailboardStyle = value; } }
        CableDrawingDisplayConfiguration _cableDrawingDC = null;
        public CableDrawingDisplayConfiguration CableDrawingDisplayConfiguration { get { return _cableDrawingDC; } set { _cableDrawingDC = value; } }
        public string Name { get; set; }
        public string VariantName { get; set; }
        public string ProjectLocation { get; set; }
        public ElectricConfigurationList ElConfigs { get; set; }
        public string SelectedElConfig { get; set; }
        public string TemplatePath { get; set; }

        /// <summary>
        /// Keyed by harness ID. Dictionary.Add throws ArgumentException when two sources give the
        /// same key.
        /// </summary>
        public Dictionary<string, WHarness> Harnesses { get; set; }
        /// <summary>
        /// Keyed by cable unit ID (Text2 in the project constructor, ReportedObjectID in the cable
        /// drawing constructor).
        /// </summary>
        public Dictionary<string, WCableUnit> CableUnits { get; set; }

        
        /// <summary>
        /// Creates input when creating nailboard.
        /// </summary>
        public Flex2DDrawingInputs(string name, FlexProject project, FlexVariant variant)
        {
            // Both display configurations stay null here, and OverrideDisplayConfiguration keeps
            // its default of false.
            Name = name;
            ProjectLocation = project.Location;
            VariantName = variant.Name;
            ElConfigs = variant.ElConfigurations;
            SelectedElConfig = null;
            TemplatePath = null;

            Harnesses = new Dictionary<string, WHarness>();
            CableUnits = new Dictionary<string, WCableUnit>();
            // Collects entries from every designer document in the variant. A harness ID or cable
            // unit ID that appears in two designers makes Add throw.
            foreach (FlexDesigner designer in project.GetVariantDocuments<FlexDesigner>(variant))
            {
                foreach (KeyValuePair<string, string> harnConnID in designer.HarnessesIDs)
                {
                    // The pair's Value is passed as the first argument and its Key as the second,
                    // which is also the dictionary key. The final false sets the last flag, in
                    // contrast to the true used when reading an existing nailboard.
                    Harnesses.Add(harnConnID.Key, new WHarness(harnConnID.Value, harnConnID.Key, designer.Name, designer.ID, designer.GetArrangeType(), false));
                }


                foreach (Core.Common.StringStringBoolTriple connID in designer.CableUnitsIDs)
                {
                    CableUnits.Add(connID.Text2, new WCableUnit(connID.Text1, connID.Text2, designer.Name, designer.ID, designer.GetArrangeType(), connID.Value, false));
                }
            }
        }

        /// <summary>
        /// Rebuilds the inputs from an existing nailboard's data sources. CableUnits stays null.
        /// </summary>
        public Flex2DDrawingInputs(FlexNailboard nailboard)
        {
            // Chained assignment: Name and ProjectLocation are both set to null.
            Name = ProjectLocation = null;
            VariantName = null;
            TemplatePath = null;
            SelectedElConfig = nailboard.NailboardDataSources.ElectricalConfigurationID;
            ElConfigs = null;

            Harnesses = new Dictionary<string, WHarness>();
            foreach (KeyValuePair<string, Dictionary<string, DateTime>> hrns in nailboard.NailboardDataSources.HarnessWorks)
            {
                // Only the first designer entry of each harness is used, because of the break. A
                // harness with an empty designer map is left out.
                foreach (KeyValuePair<string, DateTime> dsg in hrns.Value)
                {
                    Harnesses.Add(hrns.Key, new WHarness(nailboard.NailboardDataSources.GetHarnessName(hrns.Key), hrns.Key,
                        nailboard.NailboardDataSources.GetDesignerName(dsg.Key), dsg.Key,
                        nailboard.NailboardDataSources.GetHarnessArrangeType(hrns.Key),
                        true));
                    break;
                }
            }

            if (nailboard.CurrentDisplayConfiguration != null)
            {
                // The inputs work on a clone rather than on the nailboard's current configuration
                // instance. A default configuration is used when the nailboard has none.
                NailboardDisplayConfiguration = nailboard.CurrentDisplayConfiguration.Clone() as NailboardDisplayConfiguration;
            }
            else
            {
                NailboardDisplayConfiguration = new NailboardDisplayConfiguration();
            }
        }

        /// <summary>
        /// Rebuilds the inputs from a cable drawing's data sources. Harnesses stays null, and every
        /// unit gets ArrangeType.Unknown with both flags true.
        /// </summary>
        public Flex2DDrawingInputs(FlexCableDrawing cableDrawing)
        {
            Name = ProjectLocation = null;
            VariantName = null;
            TemplatePath = null;
            SelectedElConfig = cableDrawing.DataSources.ElectricalConfigurationID;
            ElConfigs = null;

            CableUnits = new Dictionary<string, WCableUnit>();
            foreach (IDataSource idd in cableDrawing.DataSources.GetSources())
            {
                CableUnits.Add(idd.ReportedObjectID,
                    new WCableUnit(idd.ReportedObjectName, idd.ReportedObjectID, idd.ParentName, idd.ParentID, ArrangeType.Unknown, true, true));
            }

            if (cableDrawing.CurrentDisplayConfiguration != null)
            {
                // As with the nailboard, a clone of the current configuration is used, or a new
                // default one if there is none.
                CableDrawingDisplayConfiguration = cableDrawing.CurrentDisplayConfiguration.Clone() as CableDrawingDisplayConfiguration;
            }
            else
            {
                CableDrawingDisplayConfiguration = new CableDrawingDisplayConfiguration();
            }

        }

    }
}
