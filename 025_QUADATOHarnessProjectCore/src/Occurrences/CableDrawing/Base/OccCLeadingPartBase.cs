/*
 * A cable-drawing leading part that owns end nodes, which the organizer tracks as its slaved
 * occurrences. It stores virtual paths as unordered pairs of end-node identifiers. Moving the part
 * moves its end nodes with it. A path's length is the sum of the segments joining each of its two
 * end nodes to the part. Virtual paths are built from a 3D OccLeadingPart in CopyProperties.
 * Relation snapshots and signals are absorbed here, with an empty result and no continuation.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.Graphics.Renderables.CableDrawing;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Organization;
    using R2DBases = QUADATO.Harness.Graphics.Renderables.Lib2D;
    using global::QUADATO.Harness.Common.Extensions;
    using global::QUADATO.Harness.Common.Persistence;
    using global::QUADATO.Harness.Graphics.Operators;
    using global::QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
    using global::QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using global::QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using global::QUADATO.Harness.ProjectCore.Tools;
    using global::QUADATO.Harness.ProjectCore.Tools.CableDrawing;
    using global::QUADATO.Harness.CodeGenAttributes;


    [SerializedClass("occcleadingpartbase")]
    [ApiClassAttribute(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "BaseCdLeadingPart")]
    [ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames = new string[] { "Size_VH" })]
    [Serializable]
    public abstract class OccCLeadingPartBase : OccCPointLibEntity
    {
        #region Fields

        // Not set by Initialize, so it stays null until it is assigned or deserialized.
        [SerializedAttribute("lpts")]
        protected LPRelationList _LPoints;
        // Each pair holds two end-node identifiers. AddVirtualPath keeps at most one entry per
        // unordered pair.
        [SerializedAttribute("vpaths")]
        protected StringPairList _virtualPaths;

        #endregion Fields

        #region Constructors & Destructor

        public OccCLeadingPartBase() : base() { Initialize(); }
        public OccCLeadingPartBase(FlexCableDrawing organizer) : base(organizer) { Initialize(); }

        #endregion Constructors & Destructor

        #region Private methods

        private void Initialize()
        {
            // Shared by both constructors, so parts made either way start with an empty path list.
            _independent = true;
            _virtualPaths = new StringPairList();
            // Registers "pathlens" with the removed-field mechanism, with a dictionary type and no
            // further handlers.
            this.AddRemovedField("pathlens", typeof(Dictionary<string, float>), null, null );
        }

        // Builds keys for both orderings, "a-b" and "b-a", from the IDW values. If either node is
        // null, it returns two empty strings.
        private string[] CreatePathKeys(OccCLeadingPartEndNode point1, OccCLeadingPartEndNode point2)
        {
            if (point1 == null || point2 == null)
                return new string[] { string.Empty, string.Empty };
            return new string[] { string.Format("{0}-{1}", point1.IDW, point2.IDW), string.Format("{0}-{1}", point2.IDW, point1.IDW) };
        }

        #endregion Private methods

        #region Overrides

        public System.Collections.Generic.IEnumerable<OccCControlPath> AllWires
        {
            // Both wire kinds among the parents, merged with Union, so an object appears only
            // once.
            get { return this.Parents.OfType<OccCWire>().Cast<OccCControlPath>().Union(this.Parents.OfType<OccCCableWire>()); }
        }

        public override QUADATO.Harness.MathLib.Vector3 Translation
        {
            get
            {
                return base.Translation;
            }
            set
            {
                
                // Delta between the old and new translation, taken before the base value changes.
                Vector3 delta = new Vector3(base.Translation, value);
                base.Translation = value;
                // End nodes are shifted by the same delta, so they travel with the part.
                // TranslateByWithoutEndNodes relies on this.
                foreach (OccCLeadingPartEndNode node in this.EndNodes)
                {
                    Vector3 nodeTranslationDelta = node.Translation;
                    node.Translation = nodeTranslationDelta + delta;
                }
            }
        }

        public LPRelationList LPoints
        { get { return _LPoints; } set { _LPoints = value; } }

        public System.Collections.Generic.IEnumerable<QUADATO.Harness.Common.DataStructures.Pair<OccCPoint, OccCPoint>> VirtualPathsEndPoints
        {
            get
            {
                // Each stored pair is resolved through the parent FlexCableDrawing by IDW. A pair
                // is skipped unless both ends resolve to an OccCPoint.
                foreach (StringPair node in _virtualPaths)
                {
                    FlexCableDrawing cdDrawing = this.ParentOrganizer as FlexCableDrawing;
                    OccCPoint p1 = cdDrawing.GetOccurrenceByIDW(node.K) as OccCPoint;
                    OccCPoint p2 = cdDrawing.GetOccurrenceByIDW(node.V) as OccCPoint;
                    if (p1 != null && p2 != null)
                        yield return new QUADATO.Harness.Common.DataStructures.Pair<OccCPoint, OccCPoint>(p1, p2);
                }
            }
        }

        public System.Collections.Generic.IEnumerable<OccCLeadingPartEndNode> EndNodes
        {
            get
            {
                // Lazy: the organizer is queried again on every enumeration, so the result
                // reflects the current slaved occurrences.
                var occurrences = this.ParentOrganizer.GetSlavedOccs(this).Where(occ => occ is OccCLeadingPartEndNode);
                foreach (OccCLeadingPartEndNode node in occurrences)
                    yield return node;
            }
        }

        public override void CopyProperties(BaseOccurrence sourceOccurrence)
        {
            base.CopyProperties(sourceOccurrence);
            OccLeadingPart template = sourceOccurrence as OccLeadingPart;
            // Only a 3D leading part supplies virtual paths. Other sources copy just the base
            // properties.
            if (template != null)
            {
                foreach (BaseOccurrence vPath in template.LeadingPaths)
                {
                    List<Tuple<OccEndPointLeadingPart, int>> ends = CableDrawingUtilities.VirtPath3dGetEndNodes((OccVirtualLeadingPath)vPath).ToList();
                    // A path is added only if it resolves to exactly two end nodes, and only the
                    // first element of each tuple is used.
                    if (ends.Count == 2)
                        this.AddVirtualPath(ends[0].Item1.ID, ends[1].Item1.ID);
                }
            }
        }

        public override Dictionary<DimensionPointType, Point3> DimensionPoints
        {
            // Returns a new empty dictionary each time, so leading parts contribute no dimension
            // points.
            get { return new Dictionary<DimensionPointType, Point3>(); }
        }

        public override QUADATO.Harness.Graphics.Renderables.Common.IRenderable CreateRenderable(QUADATO.Harness.Graphics.Renderables.Common.IRenderable parent, QUADATO.Harness.Graphics.Operators.ZOrderManager zorderMan)
        {
            // Order: the symbol is added under the parent, then the transform is synced, the
            // graphics are attached and the layer is assigned. The returned symbol may be null.
            R2DCSymbol symbol = this.LoadSymbolRenderable();
            if (symbol != null)
                AddRenderable(symbol, parent);
            SyncTransformationToRnd();
            AttachGraphics(parent);
            AssignLayer(zorderMan);
            return symbol;
        }


        public override bool ShowProperty(string name)
        {
            // The base can veto a property first. After that, the line pattern, line width and
            // colour properties are hidden, including their read-only variants, and every other
            // property is shown.
            if (!base.ShowProperty(name))
                return false;
            if (name == "LinePattern")
                return false;
            if (name == "LinePattern_RO")
                return false;
            if (name == "LineW_VH")
                return false;
            if (name == "LineW_VH_RO")
                return false;
            if (name == "Color")
                return false;
            if (name == "Color_RO")
                return false;
            if (name == "LineW_VH_RO")
                return false;
            if (name == "Translation_VH")
                return true;
            return true;
        }

        #endregion Overrides

        #region Relation methods

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // Passes data and action through unchanged, forces no invoker and reports no
            // continuation.
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;
        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;
            // Same pass-through as the snapshot, returning an empty command list.
            return new List<DynamicCommandItem>();
        }

        #endregion Relation methods
        public virtual void TranslateByWithoutEndNodes(Vector3 delta)
        {
            // The Translation setter moves end nodes by delta. Moving them by -delta afterwards
            // leaves them in place. For example, with a delta of (3,0,0) the part moves +3 and
            // each node moves +3 and then -3.
            Vector3 neg = -delta;
            this.Translation = this.Translation + delta;
            foreach (OccCLeadingPartEndNode node in this.EndNodes)
            {
                node.Translation += neg;
            }
        }


        public float GetPathLength(OccCLeadingPartEndNode point1, OccCLeadingPartEndNode point2, float failValue = Single.NaN)
        {
            // A length exists only for a stored virtual path between the two nodes, in either
            // order.
            if (point1 != null && point2 != null && this.ContainsVirtualPath(point1, point2))
            {
                // The first segment between each end node and this part is used. For example,
                // lengths of 12.5 and 7.5 give 20.
                OccCSegment s1 = CableDrawingUtilities.SegmentFindSegmentsBetween(point1, this).FirstOrDefault();
                OccCSegment s2 = CableDrawingUtilities.SegmentFindSegmentsBetween(point2, this).FirstOrDefault();
                if (s1 != null && s2 != null)
                    return s1.Length + s2.Length;
            }
            // Returned when a node is null, no path is stored or a segment is missing. The default
            // is NaN.
            return failValue;
        }

        public bool ContainsVirtualPath(OccCLeadingPartEndNode node1, OccCLeadingPartEndNode node2)
        {
            // Matches by IDW in either order, so (A,B) also finds a stored (B,A).
            return node1 != null && node2 != null && _virtualPaths.Any(virtPath => (virtPath.K == node1.IDW && virtPath.V == node2.IDW) || (virtPath.K == node2.IDW && virtPath.V == node1.IDW));
        }

        public System.Collections.Generic.IEnumerable<OccCLeadingPartEndNode> GetEndNodes()
        {
            // Same set as EndNodes, obtained through the typed organizer query.
            return this._organizer.GetSlavedOccsIs<OccCLeadingPartEndNode>(this);
        }

        protected bool AddVirtualPath(string point1ID, string point2ID)
        {
            // Rejects null, empty or identical IDs and returns false for them.
            if (!point1ID.IsNullOrEmpty() && !point2ID.IsNullOrEmpty() && point1ID != point2ID)
            {
                // Removes any existing entry for the pair in either order before appending. Adding
                // (B,A) therefore replaces a stored (A,B).
                this._virtualPaths.RemoveAll(strPair => strPair.K == point1ID && strPair.V == point2ID || strPair.K == point2ID && strPair.V == point1ID);
                this._virtualPaths.Add(new StringPair( point1ID, point2ID));
                return true;
            }
            return false;
        }
    }
}
