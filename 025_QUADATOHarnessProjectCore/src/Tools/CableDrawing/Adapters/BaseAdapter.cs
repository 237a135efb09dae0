/*
 * Default adapter logic for mirroring a 3D designer occurrence into a 2D cable drawing. It copies
 * names, library data, connecting points and merged properties from the 3D occurrence. It links
 * accessories to their part-link partners and places occurrences in a cable unit through
 * CONSISTS_OF relations with an order index. It also disposes occurrences together with their
 * decoration sets. Most lifecycle hooks do nothing here and are meant to be overridden, and the
 * worker set through the constructor or the Worker property is kept for subclasses.
 */
namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Linq;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Core.Props.Collections;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.IO;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.Primitives;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
    using QUADATO.Harness.ProjectCore.Organization;
    using ProjectCore.Occurrences.CableDrawing.Base;
    using ICableDrawingOccurrence = ProjectCore.Occurrences.CableDrawing.ICableDrawingOccurrence;
    public class BaseAdapter
    {
        /// <summary>
        /// Null when the parameterless constructor is used, until Worker is set.
        /// </summary>
        protected CableDrawingWorkerBase _worker;

        public BaseAdapter()
        {
        }

        public BaseAdapter(CableDrawingWorkerBase worker)
        {
            this._worker = worker;
        }

        /// <summary>
        /// Acts only when the master's organizer is a FlexCableDrawing. Only the first slaved
        /// decoration set found is disposed; any others are left.
        /// </summary>
        public void DisposeDecorations(BaseOccurrence master)
        {
            FlexCableDrawing drawing2d;

            if ((drawing2d = master?.ParentOrganizer as FlexCableDrawing) != null)
            {
                Occurrences.Nailboard.OccNDecorationSet decoSet;

                if ((decoSet = drawing2d.GetSlavedOccsIs<Occurrences.Nailboard.OccNDecorationSet>(master)
                    .FirstOrDefault()) != null)
                {
                    decoSet.Dispose();
                }
            }
        }

        /// <summary>
        /// Nothing happens when the occurrence is null, or when neither the argument nor the
        /// occurrence's organizer is a FlexCableDrawing.
        /// </summary>
        protected void DisposeOccurrenceWithDecorators(BaseOccurrence occurrence, FlexCableDrawing drawing2D = null)
        {
            if (occurrence == null)
            {
                return;
            }

            drawing2D = drawing2D ?? occurrence.ParentOrganizer as FlexCableDrawing;
            if (drawing2D == null)
            {
                return;
            }

            // DisposeDecorations finds the drawing from the occurrence itself, so the drawing
            // passed in only decides whether disposal goes ahead. Decorations are disposed before
            // the occurrence.
            this.DisposeDecorations(occurrence);
            occurrence.Dispose();
        }

        /// <summary>
        /// Empty hooks. Subclasses add update-time relations, post-creation setup and special
        /// properties.
        /// </summary>
        public virtual void CreateRelationshipsDuringUpdate(BaseOccurrence occ2D,
            FlexCableDrawing cableDrawing, FlexBaseDesigner designer3D)
        {
        }


        public virtual void InitializeAfterOccurrenceCreation(BaseOccurrence occ2d, FlexCableDrawing cableDrawing,
            FlexDesigner designer3d)
        {
        }

        public virtual void SetSpecialProperties(BaseOccurrence occ3d, BaseOccurrence occ2d,
            FlexCableDrawing cableDrawing, FlexDesigner designer3d)
        {
        }

        /// <summary>
        /// Copies identity and naming from the 3D occurrence to the 2D one. Library ID and version
        /// are copied only for library-backed drawing types. Connecting points come from the 3D
        /// library entity. Derived occurrences get the 3D properties plus any of their own that the
        /// 3D side lacks.
        /// </summary>
        public virtual void CopyProperties(BaseOccurrence occ3D, BaseOccurrence occ2D,
            Occurrences.Designer.OccCableUnit cableUnit3D, FlexDesigner designer3D, string elConfigId)
        {
            // Option IDs are cloned, and a null set stays null.
            occ2D.ElOptionsIDs = occ3D.ElOptionsIDs?.Clone();
            occ2D.Name = occ3D.Name;
            occ2D.FullDt = occ3D.FullDt;
            occ2D.DisplayedDt = occ3D.DisplayedDt;
            occ2D.FunctionText = occ3D.FunctionText;

            if (occ2D is ICableDrawingLibEntity)
            {
                occ2D.LibID = occ3D.LibID;
                occ2D.LibVersion = occ3D.LibVersion;
            }

            if (occ2D is IOccConnectionPoints points)
            {
                // Reset first, so a 3D occurrence without a connection-point library entity leaves
                // an empty list rather than stale points.
                points.ConnectingPoints = new ConnectingPointInfoInfoList();
                if (occ3D.GetLibEntity() is IConnectionPointsLibEntity entity)
                {
                    points.ConnectingPoints = entity.ConnectingPoints;
                    // When the library entity reports no connecting points, the library pool
                    // corrects its connection info and the points are read again.
                    if (points.ConnectingPoints.Count == 0)
                    {
                        designer3D.LibraryPool.CorrectCNInfo(designer3D, entity);
                        points.ConnectingPoints = entity.ConnectingPoints;
                    }
                }
            }

            if (occ2D is ICableDrawingDerrivedOcc occ2DMasterDerrived)
            {
                // The derived CopyProperties below needs a property list to write into.
                if (occ2D.Properties == null)
                {
                    occ2D.Properties = new PropertyList();
                }

                occ2DMasterDerrived.CopyProperties(occ3D);
                // The 2D occurrence's properties are saved, then replaced by a clone of the 3D
                // ones, so occ3D.Properties must be non-null. Saved properties whose names match
                // no 3D name (compared case-insensitively) are added back. Example: saved "Color"
                // and "Label" with 3D "COLOR" and "Length" give COLOR, Length and Label. A saved
                // property with a null name never matches, so it is always added back.
                var settingProperties = occ2D.Properties.Clone();
                occ2D.Properties = occ3D.Properties.Clone();
                foreach (var p1 in settingProperties)
                {
                    bool found = false;
                    foreach (var p2 in occ2D.Properties)
                    {
                        if (p2.PropDef.Name != null && p1.PropDef.Name != null &&
                            p2.PropDef.Name.ToUpper() == p1.PropDef.Name.ToUpper())
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        occ2D.Properties.Add(p1.Clone());
                    }
                }
            }
        }

        /// <summary>
        /// Links an accessory's 2D occurrence to the 2D copy of the part it is attached to. Nothing
        /// happens unless the occurrence is derived, is not an attached part, and its 3D
        /// counterpart has an accessory master.
        /// </summary>
        public virtual void CreateRelationsships(BaseOccurrence occ2D, Occurrences.CableDrawing.OccCCableUnit cableUnit,
            FlexDesigner designer3D, FlexCableDrawing designer2D, OccurrenceTracker occTracker)
        {
            bool IsAccessoryInDesigner(ICableDrawingDerrivedOcc derived, FlexDesigner designer)
            {
                return designer.GetOccurrenceByID(derived.IDW)?.AccessoryMaster != null;
            }

            if (occ2D is ICableDrawingDerrivedOcc occurrence2DMaster &&
                !(occ2D is OccCAttachedPart) && IsAccessoryInDesigner(occurrence2DMaster, designer3D))
            {
                BaseOccurrence designer3Dmaster;
                if ((designer3Dmaster = designer3D.GetOccurrenceByID(occurrence2DMaster.IDW)) != null)
                {
                    IRelation relation;
                    // Looks up the PartLink relation among the 3D occurrence's master relations.
                    // If there is none, no relation is made.
                    if ((relation = designer3D.GetMasterRelationsOccEnumerable(designer3Dmaster)
                        .Where(rel => rel.Type == RelationType.PartLink).SingleOrDefaultSafe()) != null)
                    {
                        BaseOccurrence relationOcc;
                        if ((relationOcc = relation.GetObject() as BaseOccurrence) != null)
                        {
                            BaseOccurrence occurrence2DOutside;
                            // The linked part's 2D copy must already have been added during this
                            // run, as the tracker records it. Otherwise the link is skipped.
                            if ((occurrence2DOutside = occTracker.GetAddedOccurrenceByIDW(relationOcc.ID)) != null)
                            {
                                // The linked part becomes master of occ2D with a ConnectionType
                                // relation, order 0 and the UpdateOrder action. The final true
                                // allows a duplicate relation.
                                designer2D.AddOccOccRelation(occurrence2DOutside, occ2D, RelationType.ConnectionType,
                                    0, this.GetRelationActions(RelationType.ConnectionType), true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empty by default. Subclasses link the extra occurrences made by
        /// GenerateAdditionalOccurences.
        /// </summary>
        public virtual void CreateRelationsshipsForAdditionalOccs(BaseOccurrence occ2D,
            Occurrences.CableDrawing.OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D,
            OccurrenceTracker occTracker)
        {
            //do nothing by default
        }

        /// <summary>
        /// Checks that the 2D occurrence still sits in the same cable unit and sub-unit as its 3D
        /// source. Example: if the 2D cable unit has IDW 12 and sub-index 1, the result is true
        /// only when the 3D cable-unit master has ID 12 and the source graph puts occ3D in
        /// component 1.
        /// </summary>
        public virtual bool RelationEquals(FlexCableDrawing organizer2D, BaseOccurrence occ2D, FlexDesigner organizer3D,
            BaseOccurrence occ3D, QUADATO.Harness.ProjectCore.CableUnitGraph.CuLayoutGraph sourceGraph)
        {
            var cableUnit2D = ((ICableDrawingOccurrence)occ2D).GetCableUnit();
            int cableUnit2DPos = ((ICableDrawingOccurrence)occ2D).GetSubCableUnitIndex();
            Occurrences.Designer.OccCableUnit cableUnit3D =
                organizer3D.GetMasterOccsFirstIs<Occurrences.Designer.OccCableUnit>(occ3D) as Occurrences.Designer.OccCableUnit;

            // The 3D position is the index of the connected component in the layout graph,
            // compared with the 2D sub-cable-unit index.
            int cableUnit3DPos = sourceGraph.GetConnectedComponentIndex(occ3D.ID);

            return cableUnit3D != null && cableUnit3D.ID == cableUnit2D.IDW && cableUnit3DPos == cableUnit2DPos;
        }

        /// <summary>
        /// No extra occurrences by default. The list is new on each call.
        /// </summary>
        public virtual List<BaseOccurrence> GenerateAdditionalOccurences(BaseOccurrence occ2D,
            Occurrences.CableDrawing.OccCCableUnit cableUnit, FlexDesigner designer3d,
            FlexCableDrawing designer2d)
        {
            return new List<BaseOccurrence>();
        }

        /// <summary>
        /// Disposes the occurrence's decoration set, then every Connector_Cavity slave together
        /// with that slave's own decorations. The occurrence itself is kept.
        /// </summary>
        public virtual void RemoveAdditionalOccurrences(BaseOccurrence occ2D,
            Occurrences.CableDrawing.OccCCableUnit cableUnit, FlexDesigner designer3D, FlexCableDrawing designer2D)
        {
            this.DisposeDecorations(occ2D);
            // ToArray takes a snapshot of the slaves, so the loop does not walk the live relation
            // query while occurrences are disposed.
            foreach (var relOccurrence in designer2D.GetSlavedOccs(occ2D, RelationType.Connector_Cavity).ToArray())
            {
                if (relOccurrence != null)
                {
                    this.DisposeOccurrenceWithDecorators(relOccurrence);
                }
            }
        }

        /// <summary>
        /// Yields nothing by default.
        /// </summary>
        public virtual IEnumerable<BaseOccurrence> GenerateTemporaryOccurrences(BaseOccurrence occ2d, Occurrences.CableDrawing.OccCCableUnit cableUnit, FlexDesigner designer3d, FlexCableDrawing designer2d)
        {
            yield break;
        }

        /// <summary>
        /// Resolves the 3D counterpart through the derived occurrence's IDW. Returns null for
        /// non-derived occurrences or when the designer has no such ID.
        /// </summary>
        protected virtual BaseOccurrence Get3DOccurrence(BaseOccurrence Occ2D, FlexDesigner Designer3D)
        {
            if (Occ2D is ICableDrawingDerrivedOcc occ2dD)
            {
                BaseOccurrence designer3DoccD;

                if ((designer3DoccD = Designer3D.GetOccurrenceByID(occ2dD.IDW)) != null)
                {
                    return designer3DoccD;
                }
            }

            return null;
        }

        public virtual List<RelationAction> GetRelationActions(RelationType relationType)
        {
            // CONSISTS_OF (cable unit) relations carry no actions; every other type keeps the order updated.
            if (relationType == RelationType.CONSISTS_OF)
            {
                return new List<RelationAction> { };
            }

            return new List<RelationAction> { RelationAction.UpdateOrder };
        }

        /// <summary>
        /// Moves occ2D into the given cable unit at position cuindex. An index of -1 means no
        /// change.
        /// </summary>
        public virtual void CreateCableUnitRelations(Occurrences.BaseOccurrence occ2D, OccCCableUnit cableUnit,
            FlexCableDrawing designer2D, int cuindex)
        {
            // A duplicate CONSISTS_OF relation is not allowed.
            const bool allowDuplicate = false;
            if (cuindex != -1)
            {
                OccCCableUnit oldMasterCableUnit;
                // Any earlier cable-unit master is detached first, so the occurrence belongs to
                // only the new unit.
                if ((oldMasterCableUnit = designer2D.GetMasterOccsFirst<OccCCableUnit>(occ2D)) != null)
                {
                    designer2D.RemoveOccRelations(oldMasterCableUnit, occ2D);
                }

                designer2D.AddOccOccRelation(cableUnit, occ2D, RelationType.CONSISTS_OF, cuindex,
                    this.GetRelationActions(RelationType.CONSISTS_OF), allowDuplicate);

                // Slaves reached through ConnectionType, Connector_Cavity or decoration sets take
                // the same order index when the cable unit already has a relation to them. The
                // unions drop repeats, so each slave is updated once.
                foreach (BaseOccurrence slave in designer2D.GetSlavedOccs(occ2D, RelationType.ConnectionType)
                    .Union(designer2D.GetSlavedOccs(occ2D, RelationType.Connector_Cavity))
                    .Union(designer2D
                        .GetSlavedOccsIs<Occurrences.Nailboard.OccNDecorationSet,
                            Occurrences.Nailboard.OccNDecorationSet>(
                            occ2D)))
                {
                    var rel = designer2D.GetRelation(cableUnit, slave);
                    if (rel != null)
                    {
                        rel.Order = cuindex;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the worker used by subclasses, with no checks; null is accepted.
        /// </summary>
        public virtual CableDrawingWorkerBase Worker
        {
            get { return this._worker; }
            set { this._worker = value; }
        }
    }
}
