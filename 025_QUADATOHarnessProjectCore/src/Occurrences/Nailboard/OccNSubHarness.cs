/*
 * Groups the occurrences of a sub harness on the nailboard. The group owns an R2DUnitGroup
 * renderable that has no geometry of its own and serves as the manipulation border, sized from the
 * bounding box of the slaved occurrences when the group is selected. Visibility changes are pushed
 * down to the slaved occurrences. Drags are reported as offsets between successive positions of
 * the border, while setting the translation moves every slaved occurrence except decoration sets
 * by the same delta. Incoming relation signals and snapshots are absorbed without being passed on.
 * The _movedByUser flag is set by moves and translations, is forced on when loading projects older
 * than 10.11, and is copied from another sub harness in UpdateMeByOcc.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using System;
using System.Collections.Generic;
using System.Linq;
using Point2 = QUADATO.Harness.MathLib.Point2;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Subdiagram on nailboard
    /// </summary>
    [Serializable]
    [SerializedClass("o2_sharness")]
    public class OccNSubHarness : OccBaseNailWorkBunchSymbol
    {
        /// <summary> Point where lastly the attributes were reported </summary>
        [NonSerialized]
        protected Point3 _lastPos;

        /// <summary>
        /// Persisted as "hMov"; see MovedByUser for how it affects placement.
        /// </summary>
        [SerializedAttribute("hMov")]
        protected bool _movedByUser;

        public override bool Visible
        {
            get
            {
                return base.Visible;
            }

            set
            {
                base.Visible = value;
                // The base value is set first, then the same value is applied to each occurrence
                // returned by GetAllGraphicalSuborderedObjects.
                PropagateVisibility(GetAllGraphicalSuborderedObjects(), value);
            }
        }

        public override bool VisibleByUser
        {
            get
            {
                return base.VisibleByUser;
            }

            set
            {
                base.VisibleByUser = value;
                // Mirrors the Visible setter for the user-controlled flag.
                PropagateVisibleByUser(GetAllGraphicalSuborderedObjects(), value);
            }
        }

        /// <summary>
        /// True if this sub harness was moved by user.
        /// </summary>
        /// <remarks>This changes how a new sub harness is placed. With false, a new sub harness is placed close to the bottom of an occupied area,
        /// with true it's just placed at the pasting position.</remarks>
        public bool MovedByUser
        {
            get { return _movedByUser; }
            set { _movedByUser = value; }
        }

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public OccNSubHarness()
        {
            Init();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nailboard">Nailboard this one belongs to</param>
        /// <param name="occHrns">The sub harness being created occurrence</param>
        public OccNSubHarness(FlexNailboard nailboard, OccNHarness occHrns)
            : base(nailboard, string.Empty, occHrns.Name, occHrns.Properties, occHrns.RapidPrototype)
        {
            Init();
        }

        protected OccNSubHarness(FlexNailboard nailboard, string uidW, string nameW, PropertyList props, bool rapid)
            : base(nailboard, uidW, nameW, props, rapid)
        {
            Init();
        }

        private void Init()
        {
            // An invalid _lastPos makes the first GetModifySignalData call report no offset. The
            // group is also marked not independent, hidden from the tree and typed nHARNESS.
            _lastPos = Point3.Invalid;
            _independent = false;
            _treeNodeVisible = false;
            _type = OCC_TYPE.nHARNESS;
        }

        public override bool IsOrganizedByLayers
        {
            get { return false; }
        }

        #endregion

        public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan = null)
        {
            // The group starts at the zero origin with no extent; DrawManipulationBorder sets its
            // real bounding box later. Attaching to a parent is skipped when none is given, but
            // the renderable is always registered with this occurrence.
            R2DUnitGroup myRndr = new R2DUnitGroup(Point3.Zero, Point3.Zero, true);
            if (parentRndr != null) parentRndr.Add(myRndr);
            AddRenderable(myRndr);
        }

        #region Move implementation
        /// <summary>
        /// Returns how far the border's LeftBottom corner has moved since the previous call. For
        /// example, with a stored position of (10,5) and a current corner at (14,5), the result is
        /// (4,0). When init is true, or the stored or current corner is invalid, the result is
        /// Vector3.Invalid. Whenever the renderable exists, the current corner is stored for the
        /// next call and the group counts as moved by the user, even on the init call.
        /// </summary>
        public override object GetModifySignalData(bool init, object data)
        {
            Vector3 offset = Vector3.Invalid;
            if (init)
            {
                _lastPos = Point3.Invalid;
            }

            R2DUnitGroup rndr = GetRenderable() as R2DUnitGroup;
            if (rndr != null)
            {
                if (_lastPos.IsValid())
                {
                    if (rndr.LeftBottom.IsValid())
                    {
                        offset = rndr.LeftBottom - _lastPos;
                    }
                }
                _lastPos = rndr.LeftBottom;
                _movedByUser = true;
            }
            return offset;
        }
        #endregion

        #region Signalization
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // The snapshot is absorbed: propagation stops, nothing is forwarded, and the action is
            // reported as Rpt_AttribInit.
            outContinue = false;
            outData = null;
            outForcedInvoker = null;
            outAction = RelationAction.Rpt_AttribInit;
        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // Works like InternalSnaphotCreate, and returns null, so the signal yields no command
            // items.
            outContinue = false;
            outData = null;
            outForcedInvoker = null;
            outAction = RelationAction.Rpt_AttribInit;

            return null;
        }
        #endregion

        /// <summary>
        /// Function checks visibility via its slaved occurrences
        /// </summary>
        /// <returns>Occurrences visibility</returns>
        public override BaseOccurrence.VisibilityType CheckVisibilityComplex()
        {
            // Note: its children occurrences are non-graphical, so they are not directly propagated by ZOrderManager.PropagateLayers
            var visByUser = _visibleByUser; // Inexact optimization, prevents from repeated property reread in lambda
            // It would be better to check (delegate) .Visible instead of .VisibleByUser but we must use VisibleByUser to keep behaviour unchanged (regression avoidance).
            foreach (var occ in Nailboard.GetSlavedOccs(this).Where(occ => !(occ is BaseNonGraphOcc)))
            {
                // Non-graphical slaved occurrences are skipped. If any remaining one has a
                // VisibleByUser value different from this group's own flag, the state is mixed.
                // With no slaved occurrences, the result depends only on the group's own flag.
                if (occ.VisibleByUser != visByUser)
                    return VisibilityType.NotSpecified;
            }

            if (!visByUser)
                return VisibilityType.NotVisible;

            return VisibilityType.Visible;
        }

        #region Special bunch symbol implementation
        /// <summary>
        /// Allowed action, declared by the occurrence type
        /// </summary>
        /// <returns>Default accepted action for this occurrence</returns>
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // All four action flags are combined into the default returned for this occurrence
            // type.
            return OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.Delete;
        }
        #endregion

        #region Selection
        public override void OnSelect()
        {
            // Slaved occurrences are highlighted before the border is drawn.
            AddToHighlightSet();
            DrawManipulationBorder();
        }

        public override void OnDeselect()
        {
            R2DUnitGroup rndr = GetRenderable() as R2DUnitGroup;
            if (rndr != null)
            {
                // The border is hidden while RenderableConfig.Process_Dirty is switched off, and
                // the flag is set to true afterwards.
                RenderableConfig.Process_Dirty = false;
                rndr.Visible = false;
                RenderableConfig.Process_Dirty = true;
            }
        }
        #endregion

        protected override void SetRndrsVisibility(IRenderable rndr, bool visible)
        {
            // Nothing changes without a nailboard. An R2DUnitGroup is also left alone unless this
            // sub harness is in the selection set, and the check applies to every R2DUnitGroup met
            // while recursing through the children.
            if (Nailboard == null || rndr is R2DUnitGroup && !Nailboard.SelectSet.Contains(this))
            {
                return;
            }

            rndr.Visible = visible;
            foreach (IRenderable childRndr in rndr.Children)
            {
                SetRndrsVisibility(childRndr, visible);
            }
        }

        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            // For projects older than 10.11, sub harnesses count as moved by the user, so the
            // auto-placement described at MovedByUser does not apply to them.
            if (_organizer.CompatibilityVersion < new Version(10, 11))
            {
                _movedByUser = true; // subharnesses didn't know about auto-placing other than through pasting
            }
        }

        public override ValueHolderList Translation_VH
        {
            get
            {
                return base.Translation_VH;
            }

            set
            {
                // The delta is taken before the base setter changes Transform. Only entries 0 and
                // 1 of the new value are used, and z is forced to 0. For example, going from
                // (10,0) to (25,5) moves each slaved occurrence by (15,5).
                Vector3 oldOffset = Transform.Translation;
                Vector3 newOffset = GetTranslationFromVH(value);

                base.Translation_VH = value;

                _movedByUser = true;

                List<OccBaseNailboard> slavedOccs = GetAllSlavedOccs();
                foreach (var slavedOcc in slavedOccs)
                {
                    if (slavedOcc is OccNDecorationSet) continue; // Decoration sets are translated in the repositioning because of bounding
                                                                  // box recalculation (can be also due to rotation, etc.)
                    slavedOcc.TransformBy(newOffset - oldOffset);
                }
            }
        }

        public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
        {
            base.UpdateMeByOcc(occ, data);

            // The flag is taken from the source when it is a sub harness; any other source clears
            // it.
            _movedByUser = (occ as OccNSubHarness)?.MovedByUser ?? false;
        }

        public Point3 GetHarnessCenter()
        {
            // Only the centres of OccNControlPoint slaved occurrences are added to the box; all
            // other slaved occurrences are ignored.
            Box box = new Box(Point3.Invalid, Point3.Invalid);
            List<OccBaseNailboard> slavedOccs = GetAllSlavedOccs();
            foreach (var slavedOcc in slavedOccs)
            {
                if (slavedOcc is OccNControlPoint)
                {
                    OccNControlPoint controlPointOcc = slavedOcc as OccNControlPoint;
                    box.Add(controlPointOcc.Center);
                }
            }
            return box.Center;
        }

        public Box GetHarnessBoundingBox()
        {
            // Combines the valid renderable boxes of slaved occurrences, leaving out leading paths
            // and nested sub harnesses. A nested sub harness instead adds its
            // GetSubHarnessBoundingBox, which has no exclusions, so that nested contribution can
            // include that harness's leading paths.
            Box box = new Box(Point3.Invalid, Point3.Invalid);
            List<OccBaseNailboard> slavedOccs = GetAllSlavedOccs();
            foreach (var slavedOcc in slavedOccs)
            {
                if (IsValidSlavedOcc(slavedOcc))
                {
                    IRenderable slavedRndr = slavedOcc.GetRenderable();
                    if (slavedRndr != null)
                    {
                        Box slavedBox = slavedRndr.BoundingBox;
                        if (slavedBox.IsValid())
                        {
                            box.Add(slavedBox);
                        }
                    }
                }
                OccNSubHarness occSubHarness = slavedOcc as OccNSubHarness;
                if (occSubHarness != null)
                {
                    box.Add(occSubHarness.GetSubHarnessBoundingBox());
                }
            }

            return box;
        }

        public Box GetSubHarnessBoundingBox()
        {
            return GetSubHarnessBoundingBox(null);
        }

        /// <summary>
        /// A null condition accepts every slaved occurrence. Unlike GetHarnessBoundingBox, nothing
        /// is excluded by type and nested sub harnesses are not expanded.
        /// </summary>
        public Box GetSubHarnessBoundingBox( Predicate<OccBaseNailboard> condition)
        {
            Box box = new Box(Point3.Invalid, Point3.Invalid);
            List<OccBaseNailboard> slavedOccs = GetAllSlavedOccs();
            foreach (var slavedOcc in slavedOccs)
            {
                if (condition == null || condition(slavedOcc))
                {
                    IRenderable slavedRndr = slavedOcc.GetRenderable();
                    if (slavedRndr != null)
                    {
                        Box slavedBox = slavedRndr.BoundingBox;
                        if (slavedBox.IsValid())
                        {
                            box.Add(slavedBox);
                        }
                    }
                }
            }

            return box;
        }

        protected virtual IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            // Returns the nailboard's slaved occurrences directly, without the decoration sets
            // that GetAllSlavedOccs adds.
            return Nailboard.GetSlavedOccs(this); // It's wierd but it is necessary for compatibility
        }

        /// <summary>
        /// Highlights slaved occurrences
        /// </summary>
        protected void AddToHighlightSet()
        {
            // Selection-changed events are turned off while the items are added, and the earlier
            // setting is restored afterwards. Leading paths, nested sub harnesses and OccNHarness
            // occurrences are not highlighted.
            bool raising = Nailboard.HighlightSet.RaiseSelChanged;
            Nailboard.HighlightSet.RaiseSelChanged = false;
            List<OccBaseNailboard> slavedOccs = GetAllSlavedOccs();
            foreach (var slavedOcc in slavedOccs)
            {
                if (IsValidSlavedOcc(slavedOcc) && !(slavedOcc is OccNHarness)) Nailboard.HighlightSet.Add(slavedOcc);
            }
            Nailboard.HighlightSet.RaiseSelChanged = raising;
        }

        /// <summary>
        /// Draws manipulation border (green rectangle) and grip points
        /// </summary>
        protected void DrawManipulationBorder()
        {
            R2DUnitGroup rndr = GetRenderable() as R2DUnitGroup;
            if (rndr != null)
            {
                // Points are repositioned before measuring. The bounding box and visibility are
                // applied only when the harness box is valid. Grip points are shown after EndEdit
                // and after Process_Dirty is set back to true.
                RenderableConfig.Process_Dirty = false;
                rndr.BeginEdit();

                rndr.RepositionPoints(); // Because of visibility resize.

                Box harnessBox = GetHarnessBoundingBox();
                if (harnessBox.IsValid())
                {
                    rndr.SetBoundingBox(harnessBox);
                    rndr.Visible = ShouldDisplayBorder();
                }

                rndr.EndEdit();
                RenderableConfig.Process_Dirty = true;
                rndr.ShowGripPoints(Nailboard.CurrentView.GripPoints);
            }
        }

        /// <summary>
        /// Override point for hiding the border; this class always shows it.
        /// </summary>
        protected virtual bool ShouldDisplayBorder()
        {
            return true;
        }

        protected List<OccBaseNailboard> GetAllSlavedOccs()
        {
            // Collects the direct slaved OccBaseNailboard occurrences plus any OccNDecorationSet
            // slaved to them, one level deep. The loop walks a ToList snapshot because the set
            // grows inside it, and the HashSet removes duplicates, so the order of the result is
            // not defined.
            HashSet<OccBaseNailboard> set = new HashSet<OccBaseNailboard>(Nailboard.GetSlavedOccsIs<OccBaseNailboard, OccBaseNailboard>(this));
            foreach (var occ in set.ToList())
            {
                set.UnionWith(Nailboard.GetSlavedOccs(occ).OfType<OccNDecorationSet>());
            }
            return set.ToList();
        }

        protected Vector3 GetTranslationFromVH(ValueHolderList vhList)
        {
            // The list must have at least two entries: index 0 gives x and index 1 gives y.
            var tr = new Vector3
            {
                x = (float)vhList[0].NumVal,
                y = (float)vhList[1].NumVal,
                z = 0.0f
            };
            return tr;
        }

        private bool IsValidSlavedOcc(OccBaseNailboard occN)
        {
            // Leading paths and nested sub harnesses do not count toward the border box or the
            // highlight set.
            return !(occN is OccNLeadingPath) && !(occN is OccNSubHarness);
        }

        private bool IsValidSlavedOccCenter(OccBaseNailboard occN)
        {
            // Applies the same exclusions as IsValidSlavedOcc and also excludes
            // OccBaseNailWorkSymbol.
            return !(occN is OccNLeadingPath) && !(occN is OccNSubHarness) && !(occN is OccBaseNailWorkSymbol);
        }
    }
}
