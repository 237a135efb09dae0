/*
 * Base for commands that replace selected occurrences with a part from the library, plus static
 * helpers that carry state from an old occurrence to its replacement. The part's GUIDVer is either
 * set through PartGuidVer or chosen in the part browser during BeforeSSTest. AfterSSTest then
 * checks every selected occurrence with the abstract IsReplaceble and quits on the first refusal.
 * The selection is widened to whole support patterns in FillItemListFromSS and reduced to
 * registered occurrences in RunImediate. The helpers copy user-modified properties, constraints,
 * visibility, highlight and select flags and electrical options, pairing accessories by LibID and
 * subparts by Name, and save and restore pattern links through lists that share the parts list's
 * indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    /// <summary>
    /// T is the occurrence type held in _occurrences; derived classes decide through IsReplaceble
    /// which old occurrences may take the chosen part.
    /// </summary>
    public abstract class CmdD3DRePlaceBase_Deprecated<T> : CmdD3DPlaceBase_Deprecated<T>, ILibraryRePlaceCommand where T : BaseOccurrence
    {
        #region Vars

        /// <summary>
        /// Library part to place. It is empty until it is set through PartGuidVer or picked in
        /// BrowseGuidVer, and BrowseGuidVer only opens the browser while it is empty.
        /// </summary>
        protected GUIDVer _partGV;
        /// <summary>
        /// When true, RunImediate ends the command unless the first remaining occurrence passes
        /// TestOcc; the PartGuidVer setter turns it on.
        /// </summary>
        protected bool _forceCheckIsPartReplacable;
        /// <summary>
        /// When false, BrowseGuidVer never opens the browser, so an empty _partGV stays empty.
        /// </summary>
        protected bool _browseForPart = true;
        /// <summary>
        /// Passed to CreateOccurrences: true shows the linked parts dialog with LinkType.None,
        /// false skips it and uses LinkType.Mandatory.
        /// </summary>
        protected bool _showLinkDialog = true;
        /// <summary>
        /// Exposed as CreatedOccurrence; nothing in this class assigns it.
        /// </summary>
        protected BaseOccurrence _createdEntity;
        /// <summary>
        /// Description key returned for stage 0 by GetLrsKeyForDesc.
        /// </summary>
        protected string _zeroStepMessage = string.Empty;
        /// <summary>
        /// Category filter given to the part browser through ToQueryFilter and returned by
        /// GetCategoryTypes.
        /// </summary>
        protected CategoryType[] _category;
        protected BookmarkList _bookmarks;
        protected List<GUIDVer> _newLibGuidVers;
        /// <summary>
        /// Text shown by CreateOperator before the command breaks.
        /// </summary>
        protected string _fail_message;

        #endregion

        /// <summary>
        /// Returns false to refuse the replacement; AfterSSTest calls it once per selected
        /// occurrence with the current _partGV.
        /// </summary>
        public abstract bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart);

        #region Constructors

        /// <summary>
        /// part is obtained over Browse dialog
        /// </summary>
        public CmdD3DRePlaceBase_Deprecated(FlexBaseOrganizer org, BookmarkList bmk)
            : this(org, bmk, true)
        {
        }

        /// <summary>
        /// The one-argument-less overload passes render true; both constructors turn off repeating
        /// and start with an empty _newLibGuidVers.
        /// </summary>
        public CmdD3DRePlaceBase_Deprecated(FlexBaseOrganizer org, BookmarkList bmk, bool render)
            : base(org)
        {
            _render = render;
            _bookmarks = bmk;
            _newLibGuidVers = new List<GUIDVer>();
            _repeatable = false;
        }

        #endregion


        /// <summary>
        /// Only stage 0 has a description; every other stage gets an empty key.
        /// </summary>
        protected override string GetLrsKeyForDesc(int stage)
        {
            switch (stage)
            {
                case 0:
                    return _zeroStepMessage;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// The loop stops at the first refused occurrence and sets _quit, so the rest are not
        /// tested.
        /// </summary>
        protected override void AfterSSTest()
        {
            foreach (T occ in _occurrences)
            {
                if (!IsReplaceble(occ, _partGV))
                {
                    _quit = true;
                    return;
                }
            }
        }

        /// <summary>
        /// The base test runs first, then the part is browsed for if none is set yet.
        /// </summary>
        protected override void BeforeSSTest()
        {
            base.BeforeSSTest();
            BrowseGuidVer();
        }

        /// <summary>
        /// Reaching operator creation shows _fail_message as an information box and breaks the
        /// command, so no operator is built here.
        /// </summary>
        protected override void CreateOperator()
        {
            FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, _fail_message);
            Break();
            return;
        }

        protected override void SetUpOperator()
        {
            //do nothing
        }

        /// <summary>
        /// Occurrences no longer registered with the organizer are dropped before the forced check,
        /// so the check sees only live ones. With the forced check, an empty list or a failed
        /// TestOcc on the first occurrence ends the command before the base run; later occurrences
        /// are not tested here.
        /// </summary>
        protected override void RunImediate()
        {
            _occurrences = _occurrences
                .Where(o => _organizer.IsOccRegistered(o))
                .ToList();
            if (_forceCheckIsPartReplacable)
            {
                if (_occurrences.Count == 0 || !TestOcc(_occurrences[0]))
                {
                    Break();
                    return;
                }
            }
            base.RunImediate();
        }

        /// <summary>
        /// After the base fills the list, any pattern subpart is replaced by every occurrence of
        /// its pattern, so a pattern is always replaced as a whole.
        /// </summary>
        protected override void FillItemListFromSS()
        {
            base.FillItemListFromSS();
            _occurrences = EnrichByPatternedOccurrences(_occurrences);
        }

        /// <summary>
        /// If any part from o1 is master of o2, master of o2 will be set to o1 + assigning attached parts (revoking master).
        /// </summary>
        public static List<BaseOccurrence> MoveAttachedParts(FlexBaseOrganizer designer, BaseOccurrence o1, BaseOccurrence o2, bool moveOptional)
        {
            // FilterAttachedParts picks the parts to move, including optional ones only when
            // moveOptional is true; SwitchAttachedParts moves them from o1 to o2, and the moved
            // list is returned.
            List<BaseOccurrence> moved = CmdD3DSwitchOccurrencesMasterRelations.FilterAttachedParts(designer, o1, o2, moveOptional);
            SwitchAttachedParts(designer, moved, o1, o2);
            return moved;
        }

        /// <summary>
        /// Compared on basis of Property.PropDef
        /// </summary>
        public static void MergeUserDefinedProperties(PropertyList oldPartProperties,
            PropertyList newPartProperties, 
            BaseOccurrence oldOccurrence, 
            BaseOccurrence newOccurrence)
        {
            // Null occurrences give a null library entity and null accessory lists; the overload
            // then copies every old property with a matching PropDef and skips the accessory
            // merge.
            var oldLibEntity = oldOccurrence?.GetLibEntity();
            var oldAccessories = oldOccurrence?.GetNonGraphicalAccessories();
            var newAccessories = newOccurrence?.GetNonGraphicalAccessories();
            MergeUserDefinedProperties(oldPartProperties, newPartProperties, oldLibEntity, oldAccessories,
                newAccessories);
        }

        /// <summary>
        /// Both property lists are enumerated, so neither may be null; only the new list is
        /// changed.
        /// </summary>
        protected static void MergeUserDefinedProperties(PropertyList oldPartProperties,
            PropertyList newPartProperties, 
            LibEntity oldLibEntity, 
            IEnumerable<BaseOccurrence> oldAccessories, 
            IEnumerable<BaseOccurrence> newAccessories)
        {
            // Lists the old library entity's user-defined properties whose value on the old
            // occurrence differs from the library value. With no library entity the list is empty,
            // and every old property with a matching PropDef is carried over.
            var oldModifiedProperties = oldLibEntity == null
                ? new List<Property>()
                : GetUserDefinedPropertiesModifiedByUser(oldLibEntity, oldPartProperties);

            // An old property is copied only when the new part has the same PropDef and that
            // PropDef is in the list above, or there is no library entity. Old properties the new
            // part lacks are never added.
            foreach (Property oldProperty in oldPartProperties)
            {
                if (newPartProperties.Any(p => p.PropDef.Equals(oldProperty.PropDef) &&
                   (oldLibEntity == null || oldModifiedProperties.Any(pm => pm.PropDef.Equals(oldProperty.PropDef)))))
                {
                        newPartProperties.AddPropertySafe(oldProperty.Clone());
                }
            }
            // Accessories are merged only when both sides have at least one.
            if (oldAccessories != null && oldAccessories.Count() > 0 &&
                newAccessories != null && newAccessories.Count() > 0)
            {
                MergeUserDefinedPropertiesOnAccessories(oldAccessories, newAccessories);
            }
        }

        /// <summary>
        /// Pairs accessories by LibID, and each source accessory is used once. Sources A1 and A2
        /// with LibID X and targets B1, B2 and B3 with LibID X give B1 from A1, B2 from A2 and
        /// nothing for B3. The recursive call passes null accessory lists, so the merge goes only
        /// one accessory level deep.
        /// </summary>
        private static void MergeUserDefinedPropertiesOnAccessories(IEnumerable<BaseOccurrence> sourceAccessories,
            IEnumerable<BaseOccurrence> targetAccessories)
        {
            List<BaseOccurrence> sourceAccessoriesList = sourceAccessories.ToList();
            foreach (BaseOccurrence targetAcc in targetAccessories ?? new List<BaseOccurrence>())
            {
                if (targetAcc != null)
                {
                    BaseOccurrence sourceAcc = sourceAccessoriesList.FirstOrDefault(acc => acc.LibID == targetAcc.LibID);
                    if (sourceAcc != null)
                    {
                        sourceAccessoriesList.Remove(sourceAcc);
                    }

                    if (sourceAcc != null)
                    {
                        MergeUserDefinedProperties(sourceAcc.Properties, targetAcc.Properties, sourceAcc.GetLibEntity(),
                            null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the library's user-defined properties whose counterpart on the occurrence, found
        /// by PropDef, has a different ValueHolder. Library properties with no counterpart are
        /// skipped. The returned items are library properties, and the caller uses only their
        /// PropDef.
        /// </summary>
        private static IEnumerable<Property> GetUserDefinedPropertiesModifiedByUser(LibEntity libEntity, PropertyList partProperties)
        {
            List<Property> libEntityModifiedProperties = new List<Property>();
            if (partProperties == null)
            {
                return libEntityModifiedProperties;
            }

            foreach (Property userDefProp in libEntity?.PropertiesUserDefined ?? new List<Property>())
            {
                Property occProp = partProperties.FirstOrDefault(p => p.PropDef.Equals(userDefProp.PropDef));
                if (occProp != null && occProp.ValueHolder != userDefProp.ValueHolder)
                {
                    libEntityModifiedProperties.Add(userDefProp);
                }
            }

            return libEntityModifiedProperties;
        }

        /// <summary>
        /// Copies oldPart's own constraints to newPart first. If both are group masters, each old
        /// child is matched by Name among the new part's children and handled recursively. An
        /// unmatched child has its constraints, and those of all its descendants, moved onto
        /// newPart itself as simple constraints.
        /// </summary>
        protected void CopyConstraints(BaseOccurrence oldPart, BaseOccurrence newPart)
        {
            if (oldPart == null || newPart == null)
            {
                return;
            }

            CopyConstraintsInternal(oldPart, newPart, false);

            if (!(oldPart is IOccGroupMaster oldMaster) || !(newPart is IOccGroupMaster newMaster))
            {
                return;
            }

            // Seeded with oldPart so it is not returned as its own child. The list is shared by
            // the whole loop, so an occurrence already handled as a child is skipped when
            // descendants are gathered.
            List<BaseOccurrence> controlableParent = new List<BaseOccurrence>() { oldPart };
            foreach (BaseOccurrence child in GetChildrenForConstraintsCopy(oldMaster, controlableParent, false))
            {
                // Rebuilt for each old child so every search sees all of the new part's children
                // again.
                List<BaseOccurrence> controlableParent2 = new List<BaseOccurrence>() { newPart };
                BaseOccurrence matchingSubpart = GetChildrenForConstraintsCopy(newMaster, controlableParent2, false).FirstOrDefault(subpartOfNew => subpartOfNew.Name == child.Name);
                if (matchingSubpart != null)
                {
                    CopyConstraints(child, matchingSubpart);
                }
                else
                {
                    CopyConstraintsInternal(child, newPart, true);

                    if (child is IOccGroupMaster subpartMaster)
                    {
                        foreach (var occ in GetChildrenForConstraintsCopy(subpartMaster, controlableParent, true))
                        {
                            CopyConstraintsInternal(occ, newPart, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects non-null graphical subordered objects that are not yet in
        /// alreadyUsedOccurrences, and adds each one to that list, so the caller's list grows. With
        /// withGrandChildren the walk continues depth-first through nested group masters, and each
        /// occurrence is returned only once.
        /// </summary>
        private static List<BaseOccurrence> GetChildrenForConstraintsCopy(IOccGroupMaster parentOccurrence, List<BaseOccurrence> alreadyUsedOccurrences, bool withGrandChildren)
        {
            List<BaseOccurrence> children = new List<BaseOccurrence>();
            if (parentOccurrence == null || alreadyUsedOccurrences == null)
            {
                return children;
            }

            foreach (var child in parentOccurrence.GetAllGraphicalSuborderedObjects().WhereNotNull())
            {
                if (!alreadyUsedOccurrences.Contains(child))
                {
                    alreadyUsedOccurrences.Add(child);
                    children.Add(child);

                    if (withGrandChildren && child is IOccGroupMaster occGroupMaster)
                    {
                        children.AddRange(GetChildrenForConstraintsCopy(occGroupMaster, alreadyUsedOccurrences, true));
                    }
                }
            }

            return children;
        }

        /// <summary>
        /// Rebuilds each constraint that has both ends set, putting newPart in oldPart's place.
        /// Master old with slave S gives master newPart and slave S. In every other case the master
        /// is kept and newPart becomes the slave, which is also what happens for descendants passed
        /// in with convertToConstraintSimple.
        /// </summary>
        private void CopyConstraintsInternal(BaseOccurrence oldPart, BaseOccurrence newPart, bool convertToConstraintSimple)
        {
            if (oldPart == null || newPart == null)
            {
                return;
            }

            foreach (IRelation rel in oldPart.ConstraintsRelations)
            {
                if (rel.GetObject() is BaseOccConstraint constraint &&
                    constraint.ConstraintSlave != null &&
                    constraint.ConstraintMaster != null)
                {
                    var master = constraint.ConstraintMaster == oldPart ? newPart : constraint.ConstraintMaster;
                    var slave = constraint.ConstraintMaster == oldPart ? constraint.ConstraintSlave : newPart;

                    BaseOccConstraint newConstraint;
                    // Simple constraints, or any type when conversion is asked for, become a
                    // simple constraint. Point-on-face constraints keep their plane, plane point
                    // and SI offset, and other types are skipped.
                    if (constraint.ConstraintType == ConstraintType.Simple || convertToConstraintSimple)
                    {
                        OccConstraintSimple newSimpleConstraint = RelationsContructor
                            .SetupConstraintSimple(_organizer, master, slave, true).FirstOrDefault();
                        newConstraint = newSimpleConstraint;
                    }
                    else if (constraint is OccConstraintPointOnFace pointOnFaceConstraint)
                    {
                        ConstraintFactory.PointOnFaceArgs param =
                            new ConstraintFactory.PointOnFaceArgs
                            {
                                Master = master,
                                Slave = slave,
                                Plane = pointOnFaceConstraint.MastersPlane,
                                PlanePoint = pointOnFaceConstraint.PlanePoint,
                                Offset = pointOnFaceConstraint.Offset_VHL.SIValue
                            };

                        newConstraint = RelationsContructor.SetupConstraintPointOnFace(_organizer, param, true);

                    }
                    else // not introduced constraint type - ignore it
                    {
                        continue;
                    }
                    // The old name is carried over only when the factory returned a constraint.
                    if (newConstraint != null) newConstraint.Name = constraint.Name;
                }
            }
        }

        #region GettersAndSetters

        public string FailMessage => _fail_message;

        public BaseOccurrence OccToReplace { get; set; }

        /// <summary>
        /// Setting a part also turns on the forced check. A non-empty value keeps BrowseGuidVer
        /// from opening the browser and makes RunImediate test the first occurrence.
        /// </summary>
        public GUIDVer PartGuidVer
        {
            get
            {
                return _partGV;
            }
            set
            {
                _partGV = value;
                _forceCheckIsPartReplacable = true;
            }
        }

        #endregion GettersAndSetters

        #region helping methods

        /// <summary>
        /// Null source or target makes this a no-op; otherwise group relations are inherited before
        /// visibility, flags and electrical options are copied.
        /// </summary>
        internal static void CopyHarnessAndCableUnitRelationsAndProperties(BaseOccurrence sourceOcc,
            BaseOccurrence targetOcc)
        {
            if (targetOcc == null || sourceOcc == null)
            {
                return;
            }

            RelationsContructor.InheritGroupRelations(sourceOcc, targetOcc);
            CopyVisibility(sourceOcc, targetOcc);

            //attributes
            CopyHighlightableSelectable(sourceOcc, targetOcc);

            //ElOptions
            CopyElectricalOptions(sourceOcc, targetOcc);
        }

        internal static void CopyVisibility(BaseOccurrence sourceOcc, BaseOccurrence targetOcc)
        {
            // Both Visible and VisibleByUser on the target take the source's Visible value.
            targetOcc.Visible = targetOcc.VisibleByUser = sourceOcc.Visible;

            // Each custom view renumbers entries under the source ID to the target ID.
            Dictionary<string, string> idsMapping = new Dictionary<string, string> { [sourceOcc.ID] = targetOcc.ID };

            // Without a parent organizer only the two visibility flags above are set.
            if (targetOcc.GetParentOrganizer() == null)
            {
                return;
            }

            foreach (CustomView view in targetOcc.GetParentOrganizer().CustomViews)
            {
                view.ReNumber(idsMapping);
                if (view.Visibility.ContainsKey(targetOcc.ID) && targetOcc is IOccGroupMaster)
                {
                    //when the source and target have the same id then it is possible the ids mapping didn't change
                    //and the line below would remove the target from the visibility
                    //that can be fixed with if ( sourceOcc.ID != targetOcc.ID ) but then source occs (excluding target occ)
                    //would not be removed from the visibility if the target was already in the visibility dictionary

                    foreach (BaseOccurrence child in targetOcc.GetAllChildrenOccurrences())
                    {
                        //this line doesn't work with group occs (GroupPartMaster, GroupOccMasterDevice, ProductionModuleMaster)
                        //it however as part of those it works because the method on the connector above is called first and doesn't
                        // come here just the child visibility state is updated because the parent (group master) has the visibility under its id
                        view.Visibility[child.ID] = view.Visibility[targetOcc.ID];
                    }

                    // Once the target's children have taken the group master's state, entries for
                    // the source's children are removed from the view.
                    foreach (BaseOccurrence child in sourceOcc.GetAllChildrenOccurrences())
                    {
                        view.Visibility.Remove(child.ID);
                    }
                }
            }
        }

        /// <summary>
        /// A null ElOptionsIDs on the source leaves the target's list as it is; otherwise the
        /// target gets a new list with the same IDs. Accessories are then paired by LibID, each
        /// source used once, and handled recursively at every depth.
        /// </summary>
        internal static void CopyElectricalOptions(BaseOccurrence sourceOcc, BaseOccurrence targetOcc)
        {
            if (sourceOcc.ElOptionsIDs != null)
            {
                targetOcc.ElOptionsIDs = sourceOcc.ElOptionsIDs.ToList();
            }

            List<BaseOccurrence> sourceAccessories = sourceOcc.GetNonGraphicalAccessories().ToList();
            foreach (BaseOccurrence targetAcc in targetOcc.GetNonGraphicalAccessories())
            {
                if (targetAcc != null)
                {
                    BaseOccurrence sourceAcc = sourceAccessories.FirstOrDefault(acc => acc.LibID == targetAcc.LibID);
                    if (sourceAcc != null)
                    {
                        sourceAccessories.Remove(sourceAcc);
                    }

                    if (sourceAcc != null)
                    {
                        CopyElectricalOptions(sourceAcc, targetAcc);
                    }
                }
            }
        }

        private static void CopyHighlightableSelectable(BaseOccurrence sourceOcc, BaseOccurrence targetOcc)
        {
            targetOcc.Highlightable = sourceOcc.Highlightable;
            targetOcc.Selectable = sourceOcc.Selectable;
        }

        /// <summary>
        /// A null occurrence leaves the pattern untouched.
        /// </summary>
        private static void AssignPattern(BaseOccurrence occ, OccSupportPattern pattern)
        {
            if (occ != null)
                pattern.SetUpFirstRel(occ);
        }

        /// <summary>
        /// Returns one entry per part at the same index, null where a part has no support pattern.
        /// Each pattern found keeps PreventIndirectDelete set until SetPatternConfiguration clears
        /// it.
        /// </summary>
        protected static List<OccSupportPattern> ReadPatternConfiguration(List<T> parts)
        {
            var retVal = new List<OccSupportPattern>();
            for (int i = 0; i < parts.Count(); i++)
            {
                retVal.Add(parts[i].GetMasterPattern() as OccSupportPattern);
                if (retVal[i] != null)
                    retVal[i].PreventIndirectDelete = true;
            }
            return retVal;
        }
        /// <summary>
        /// parentPatterns must have at least as many entries as parts, in the same order, as
        /// ReadPatternConfiguration returns for an equally ordered list. Each part is linked to its
        /// pattern's first relation and the pattern's delete guard is cleared. Connectors on a
        /// terminal strip are renamed after relinking.
        /// </summary>
        protected static void SetPatternConfiguration(List<T> parts, List<OccSupportPattern> parentPatterns)
        {
            for (int i = 0; i < parts.Count; i++)
            {
                if (parentPatterns[i] != null)
                {
                    AssignPattern(parts[i], parentPatterns[i]);
                    parentPatterns[i].PreventIndirectDelete = false;
                    if (parts[i] is OccConnector connector && connector.GetParentTerminalStrip() != null)
                    {
                        connector.RenameBasedOnParentTerminalStrip();
                    }
                }
            }
        }

        /// <summary>
        /// A selection of P1, which is a subpart of a pattern with P1, P2 and P3, plus Q gives P1,
        /// P2, P3 and Q. Selecting P1 and P2 still yields P1, P2 and P3 once because of Distinct.
        /// Pattern members that are not of type T turn null and are dropped.
        /// </summary>
        protected static List<T> EnrichByPatternedOccurrences(IEnumerable<T> occurrences)
        {
            var retVal = new List<T>();
            foreach (T item in occurrences)
            {
                var occ = (BaseOccurrence)item;
                if (occ.IsPatternSubpart())
                {
                    retVal.AddRange((occ.GetMasterPattern() as OccSupportPattern).GroupedOccurrences().Select(o => o as T));
                }
                else
                {
                    retVal.Add(occ as T);
                }
            }
            return retVal.Where(o => o != null).Distinct().ToList();
        }

        /// <summary>
        /// Opens the browser filtered by _category and _bookmarks, hiding obsolete parts as the
        /// studio setting says, then gives focus back to the view. A cancelled browse sets _quit.
        /// </summary>
        protected void BrowseGuidVer()
        {
            if (_partGV.isEmpty() && _browseForPart)
            {
                var gp = LibrarySystem.PartBrowser.GetPart(_category.ToQueryFilter(), null, _bookmarks, true, false, StudioSettings.Instance.HideObsoletePart);
                _organizer.CurrentView.Focus();
                if (gp != null)
                {
                    _partGV = gp.GuidVer;
                }
                else
                {
                    _quit = true;
                }
            }
        }

        /// <summary>
        /// Uses the organizer as a FlexDesigner together with the command's own link dialog
        /// setting.
        /// </summary>
        protected SortedOccurrences CreateOccurrences(GUIDVer part)
        {
            return CreateOccurrences(part, _organizer as FlexDesigner, _showLinkDialog);
        }

        /// <summary>
        /// Showing the linked parts dialog goes with LinkType.None; without it LinkType.Mandatory
        /// is passed.
        /// </summary>
        public static SortedOccurrences CreateOccurrences(GUIDVer part, FlexDesigner org, bool showLinkedPartsDialog)
        {
            return org.OccurrenceFactory.CreateOccurrenceFromLibrary(part.GUID, part.Version, org,
                showLinkedPartsDialog,
                showLinkedPartsDialog ? LinkType.None : LinkType.Mandatory, true);
        }

        #endregion helping methods

        #region ILibraryRePlaceCommand Members

        public bool ShowLinkDialog
        {
            get
            {
                return _showLinkDialog;
            }
            set
            {
                _showLinkDialog = value;
            }
        }

        public BaseOccurrence CreatedOccurrence
        {
            get { return _createdEntity; }
        }

        public bool BrowseForPart
        {
            get => _browseForPart;
            set => _browseForPart = value;
        }

        public CategoryType[] GetCategoryTypes()
        {
            return _category;
        }

        /// <summary>
        /// Setting this after PartGuidVer can turn the forced check off again.
        /// </summary>
        public bool ForceCheckIsPartReplacable
        {
            get => _forceCheckIsPartReplacable;
            set => _forceCheckIsPartReplacable = value;
        }

        #endregion ILibraryRePlaceCommand Members
    }
}
