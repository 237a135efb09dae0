/*
 * Abstract base for the channel-shaped layers of a forked cable on the nailboard, each built from
 * a designer OccCablesSubpartGraph. At construction it records strip lengths at its first and last
 * points. Later, split and fan insertions change its point, length and distance lists, shortening
 * lengths by the strip length and adding association relations. It finds its owning OccNCableFork
 * through master relations, and uses it for BOM master, name prefix, parent path and library
 * sub-entity lookup. Display configuration recolors the channel from the cable's own colour or
 * from black inverted against the background.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.CodeGenAttributes;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable()]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Manufacturer", "Supplier" }, InheritThisAttribute = true)]
    public abstract class OccNCableForkElement : OccNChannel
    {
        // Filled only by InitStripLengths from the constructor: index 0 is the strip length at the
        // first point, index 1 at the last.
        [NonSerialized]
        protected List<Single> _initStripLens;

        #region Constructors

        public OccNCableForkElement()
        {
        }

        public OccNCableForkElement(FlexNailboard nailboard, OccCablesSubpartGraph occCableSubPart, Flex2DDrawingInputs inputs)
            : base(nailboard, occCableSubPart)
        {
            // Marks the element as dependent and shown in the tree.
            this._independent = false;
            this._treeNodeVisible = true;

            this._libID = occCableSubPart.LibID;
            this._libVersion = occCableSubPart.LibVersion;

            // Both branches record the designer's major colour as the initial colour, but only
            // rapid-prototype elements apply it immediately.
            if (RapidPrototype)
            {
                _initColor = occCableSubPart.Color.Major;
                SetColor(occCableSubPart.Color.Major);
            }
            else
            {
                _initColor = occCableSubPart.Color.Major;
            }

            InitStripLengths(occCableSubPart);
        }

        #endregion

        // Resolves the first and last point IDs to control points and asks the subpart for their
        // strip lengths. A missing point or a non-positive length stores 0, so -2 becomes 0.
        private void InitStripLengths(OccCablesSubpartGraph cableSubPart)
        {
            _initStripLens = new List<float>();
            OccControlPoint startMyPt = SelfControler<BaseOccurrence>.FindInstance(_myPts[0]) as OccControlPoint;
            float stripLen;
            if (startMyPt != null)
            {
                stripLen = cableSubPart.GetStripLength(startMyPt);
            }
            else
            {
                stripLen = 0;
            }
            _initStripLens.Add(stripLen > 0 ? (float)stripLen : 0);

            OccControlPoint endMyPt = SelfControler<BaseOccurrence>.FindInstance(_myPts[_myPts.Count - 1]) as OccControlPoint;
            if (endMyPt != null)
            {
                stripLen = cableSubPart.GetStripLength(endMyPt);
            }
            else
            {
                stripLen = 0;
            }
            _initStripLens.Add(stripLen > 0 ? (float)stripLen : 0);
        }

        public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
        {
            // Snapshot of the renderables before the update, so
            // ApplyInvisibilityAfterPatternChange can find the ones the update created.
            HashSet<IRenderable> rndsBegin = new HashSet<IRenderable>(GetRenderable()?.ChildrenFlat() ?? new List<IRenderable>());
            base.UpdateMeByOcc(occ, data);
            ApplyInvisibilityAfterPatternChange(rndsBegin);
        }

        public override bool ShowProperty(string name)
        {
            if (name == "LibraryName")
                return true;
            if (name == "LibraryVariant")
                return true;
            return base.ShowProperty(name);
        }

        public override Point3 GetHookUpDefaultPosition()
        {
            var ren = GetRenderable() as R2DChannel;
            if (ren != null)
            {
                return ren.GetOptimalHookUpPoint(HookUpOption.None);
            }
            return base.GetHookUpDefaultPosition();
        }

        public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
        {
            return this.GetTopCableFork();
        }

        // Builds base prefix, fork name, then each master element name walking up from the nearest
        // one, joined by dots with trailing dots trimmed. For example, base "N", fork "C1" and
        // master "J" give "N.C1.J", and with no fork or masters it gives "N".
        protected override string GetElementNamePrefix()
        {
            string ret = base.GetElementNamePrefix() + ".";

            OccNCableFork ocFork = GetTopCableFork();
            if (ocFork != null)
            {
                ret += ocFork.Name + ".";
            }

            for (OccNCableForkElement ocEl = this.Nailboard.GetMasterOccsFirstIs<OccNCableForkElement>(this) as OccNCableForkElement; ocEl != null; ocEl = this.Nailboard.GetMasterOccsFirstIs<OccNCableForkElement>(ocEl) as OccNCableForkElement)
            {
                ret += ocEl.Name + ".";
            }

            ret = ret.TrimEnd(new char[] { '.' });

            return ret;
        }

        #region Display configuration : THVS039
        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);

            var newColor = FlexColor.Pink;
            // With cable colours enabled, rapid-prototype elements keep their current colour and
            // others take the original 3D colour. Otherwise black is inverted against the
            // background when required. The initial Pink is always overwritten.
            if (Nailboard.CurrentDisplayConfiguration.SurfaceProtections.ApplyColorrForCables)
            {
                if (this.RapidPrototype)
                    newColor = base.Color;
                else
                    newColor = base.Orig3DColor;
            }
            else
                newColor = FlexColor.Black.CreateInvertedIfRequired(ParentOrganizer.BackgroundColor);
            SetColor(newColor);

            // The pattern colour follows the colour just set.
            SetPatternColor(this.Color);

            // The override pattern applies only to elements with no master cable subpart. It is
            // cloned so this occurrence holds its own copy.
            if (style.AsNailboardDisplayConfiguration.Cable.Override && GetParentEntity() == null)
                FillPattern = (AppearanceEditData)style.AsNailboardDisplayConfiguration.Cable.OverridePattern.Clone();
        }
        #endregion

        public override string ParentPathName
        {
            get
            {
                var ocFork = this.GetTopCableFork();
                return ocFork == null ? string.Empty : ocFork.Name;
            }
        }


        // Only acts while the element is hidden: renderables present after the update but not
        // before are set invisible, so new pattern children do not show on a hidden element.
        private void ApplyInvisibilityAfterPatternChange(ISet<IRenderable> rendsBefore)
        {
            if (!this.Visible)
            {
                IRenderable r = GetRenderable();

                var rendsAfter = new HashSet<IRenderable>(r?.ChildrenFlat() ?? new List<IRenderable>());
                rendsAfter.ExceptWith(rendsBefore);

                foreach (var renderable in rendsAfter)
                {
                    renderable.Visible = false;
                }

            }
        }

        public OccNCableFork GetTopCableFork()
        {
            return this.Nailboard.GetMasterOccsFirst<OccNCableFork>(this);
        }

        public IOccCablesSubpart GetParentEntity()
        {
            // Returns null when no master occurrence implements IOccCablesSubpart.
            return _organizer.GetMasterOccsFirstIs<IOccCablesSubpart>(this) as IOccCablesSubpart;
        }

        public void InsertFanPoint(List<OccNWireBase> occWires, string superpinId, OccNFanControlPoint occFanPt, float stripLen)
        {
            foreach (OccNWireBase occWire in occWires)
            {
                occWire.InsertFanPoint(superpinId, occFanPt, stripLen);
            }
        }

        public float GetStripLength(string splitPtID)
        {
            // Any ID other than the first point, including an unknown one, returns the end strip
            // length.
            return _initStripLens[_myPts[0] == splitPtID ? 0 : 1];
        }

        // With occPt given, the split is at an end: index 0 if splitPtID is the first point,
        // otherwise the last. With occPt null, only inner points 1 to Count-2 are searched. The
        // matched point is then replaced, and stripLen is subtracted from the length and distance
        // at indexPrev.
        public void InsertBySplitPoint(string splitPtID, OccNControlPoint occParentPt, OccNControlPoint occPt, float stripLen)
        {
            OccNHarness occHarness = this.GetHarness();

            int indexOccCable = -1;
            int indexPrev = -1;
            if (occPt != null)
            {
                indexOccCable = _myPts[0] == splitPtID ? 0 : _myPts.Count - 1;
            }
            else
            {
                for (int i = 1; i < _myPts.Count - 1; i++)
                {
                    if (_myPts[i] == splitPtID)
                    {
                        indexOccCable = i;
                        break;
                    }
                }
            }
            if (occParentPt != null)
            {
                // The split point is replaced by the parent point. A new end point occPt is added
                // at the same end as the split, with stripLen as both its length and distance.
                _myPts[indexOccCable] = occParentPt.ID;
                if (occPt != null)
                {
                    if (indexOccCable == 0)
                    {
                        _myPts.Insert(0, occPt.ID);
                        _myLngs.Insert(0, stripLen);
                        _myDsts.Insert(0, stripLen);
                    }
                    else
                    {
                        _myPts.Add(occPt.ID);
                        _myLngs.Add(stripLen);
                        _myDsts.Add(stripLen);
                    }
                }
                else
                {
                    // Inner split: the length at the split index is shortened, or the previous one
                    // when that length is 0.
                    indexPrev = _myLngs[indexOccCable] != 0 ? indexOccCable : (indexOccCable - 1);
                }
            }
            else
            {
                // Without a parent point, the end point is replaced by occPt, and the first or
                // last length is shortened.
                indexPrev = indexOccCable == 0 ? 0 : (_myLngs.Count - 1);
                _myPts[indexOccCable] = occPt.ID;
            }
            if (indexPrev >= 0)
            {
                // If the strip exceeds the length, it is cut to 99% of the length and a warning is
                // logged. For example, length 10 and strip 12 gives strip 9.9, leaving 0.1.
                if ((_myLngs[indexPrev] - stripLen) < 0)
                {
                    stripLen = _myLngs[indexPrev] * 0.99f;
                    Log.Warn("Error stripLn>myLng: LayerName: {0}, LayerID: {1}, MultiPtID: {2}", _name, _ID, splitPtID);
                }

                _myLngs[indexPrev] -= stripLen;
                _myDsts[indexPrev] -= stripLen;
            }
            // Segment and shrink data are cleared because the point and length lists have changed.
            _mySegs = null;
            _myShrks = null;

            // occPt gets a derivation root relation from the harness, and each given point is
            // associated with this element.
            if (occHarness != null && occPt != null)
            {
                this.Nailboard.AddDrawingDerivationRootRelation(occHarness, occPt, null);
            }
            if (occParentPt != null)
            {
                this.Nailboard.AddOccOccRelation(this, occParentPt, RelationType.ASSOCIATED, 0, new List<RelationAction>());
            }
            if (occPt != null)
            {
                this.Nailboard.AddOccOccRelation(this, occPt, RelationType.ASSOCIATED, 0, new List<RelationAction>());
            }
        }

        public void ReplaceMultiPoint(List<OccNWireBase> occWires, string multiPtID, OccNControlPoint occPt, float parentStripLen)
        {
            foreach (OccNWireBase occWire in occWires)
            {
                occWire.ReplaceMultiPoint(multiPtID, occPt, parentStripLen);
            }
        }

        // Looks up this element's own library ID in the first master fork's sub-entity map. The
        // result is null when there is no fork or no match.
        protected CableEntity GetCableSubEntity()
        {
            OccNCableFork occCableFork = this.Nailboard.GetMasterOccsFirstIs<OccNCableFork>(this) as OccNCableFork;
            if (occCableFork != null)
            {
                return occCableFork.GetLibEntitySubEntity(_libID);
            }
            return null;
        }
    }
}
