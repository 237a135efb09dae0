/*
 * Tracks one group of a cable unit in a flex cable drawing by the IDs, IDWs and types of its
 * occurrences, and resolves them through a FlexCableDrawing organizer each time they are needed
 * instead of holding occurrence objects. Bounding boxes, the containment check and moves all go
 * through that organizer. MoveBy builds a layout graph from the resolved occurrences and shifts
 * each node, optionally shifts the outer dimensions, then rerenders control paths and shifts
 * segment bend points. Overridden directions of main-edge control paths are saved by path name and
 * read back with GetOverridenDirectionInMainEdge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public class SubCableUnit
    {
        /// <summary>
        /// A fresh Guid for each object, separate from CableUnitId and SubCableUnitId, which
        /// callers set.
        /// </summary>
        public Guid InstanceID { get; } = Guid.NewGuid();

        public string CableUnitId { get; set; }

        public string CableUnitIdW { get; set; }

        /// <summary>
        /// Index of this group within the cable unit; AllOccurrences and GetDimensions compare it
        /// with GetSubCableUnitIndex of each occurrence.
        /// </summary>
        public int SubCableUnitId { get; set; }

        public SubCableUnitLayout StoredLayout { get; set; }

        public bool RestoreLayout;
        
        private HashSet<string> _occurrenceIDs;

	    private HashSet<String> _occurrenceIDWs;

	    /// <summary>
	    /// Keyed by occurrence ID; AddOccurrence overwrites the entry for a repeated ID, so the
	    /// last type added wins.
	    /// </summary>
	    private Dictionary<string, Type> _occurrenceTypes;

        /// <summary>
        /// For each name of functional main edge occurrence stores the overridden direction.
        /// </summary>
        private Dictionary<string, DirectionEnum> _oldMainEdgeOverriddenDirection;

	    public SubCableUnit()
	    {
		    _occurrenceIDWs = new HashSet<String>();
		    _occurrenceIDs = new HashSet<string>();
		    _occurrenceTypes = new Dictionary<string, Type>();
		    _oldMainEdgeOverriddenDirection = new  Dictionary<string, DirectionEnum>();
	    }
	    
	    /// <summary>
	    /// IDs the organizer no longer finds are skipped silently, so the list can be shorter than
	    /// OccurrencesIDs.
	    /// </summary>
	    public List<BaseOccurrence> Occurrences(FlexCableDrawing organizer)
	    {
		    var occList = new List<BaseOccurrence>();

		    foreach (var occID in this.OccurrencesIDs)
		    {
			    var occ = organizer.GetOccurrenceByID(occID);
			    if (occ != null)
				    occList.Add(occ);
		    }
		    return occList;
	    }

	    /// <summary>
	    /// Returns all occurrences from the given cable unit and the given number of a group in cable unit
	    /// - that is, also holes, plug boxes, and anything like that.
	    /// </summary>
	    public List<BaseOccurrence> AllOccurrences(FlexCableDrawing organizer)
	    {
		    var cUnitID = this.CableUnitId;
		    var subCunitIdx = this.SubCableUnitId;

		    // Scans every organizer occurrence rather than the stored IDs, so it also returns
		    // occurrences never passed to AddOccurrence; a match needs an IDrawingOccurrence whose
		    // cable unit ID equals CableUnitId and whose group index equals SubCableUnitId.
		    IEnumerable<BaseOccurrence> occurrences = organizer.GetOrganizerOccurrences()
			    .Where(occ =>
			    {
				    if (occ is IDrawingOccurrence drawingOcc)
				    {
					    var cUnit = drawingOcc.GetCableUnit();
					    if (cUnit is not null && cUnit.ID == cUnitID)
					    {
						    return drawingOcc.GetSubCableUnitIndex() == subCunitIdx;
					    }
				    }
				    
				    return false;
			    });
		    
		    return occurrences.ToList();
	    }

	    /// <summary>
	    /// Returns bounding box determined by cable unit titles.
	    /// </summary>
	    public Box GetBoundingBox(FlexCableDrawing organizer)
	    {
		    var title = organizer.GetOccurrenceByID(this.CableUnitId) as OccCCableUnit;
		    if (title is not null)
		    {
			    // Setting the forced index before asking for the box makes the title report this
			    // group's box; the title keeps this index afterwards.
			    title.ForcedSubCableUnitIdx = this.SubCableUnitId;
			    return title.GetUnitGroupBoundingBox();
		    }

		    // Used when no OccCCableUnit has the CableUnitId as its ID: the union of the boxes of
		    // every occurrence matched by AllOccurrences.
		    return this.AllOccurrences(organizer).SumBoundingBoxes();
	    }
	    
	    /// <summary>
	    /// Returns bounding box of only main bundles
	    /// </summary>
	    public Box GetCoreBoundingBox(FlexCableDrawing organizer)
	    {
		    return  this.Occurrences(organizer).SumBoundingBoxes();
	    }
	    
	    /// <returns>
	    /// Returns true if this occurrence contains any derived occurrence of input sub cable unit occurrence of derived occurrence with same IDW
	    /// </returns>
	    public bool ContainsSubCableUnit(SubCableUnit otherSubCableUnit, FlexCableDrawing organizer)
	    {
		    List<IDerivedDrawingOccurrence> derivedOccurrences = new List<IDerivedDrawingOccurrence>();
		    var thisGraph = this.OccurrencesIDs
			    .Select(id => organizer.GetOccurrenceByID(id))
			    .WhereNotNull()
			    .Select(occ => organizer.GetLayoutGraph(occ))
			    .WhereNotNull()
			    .FirstOrDefault();

		    var otherGraph = otherSubCableUnit.OccurrencesIDs
			    .Select(id => organizer.GetOccurrenceByID(id))
			    .WhereNotNull()
			    .Select(occ => organizer.GetLayoutGraph(occ))
			    .WhereNotNull()
			    .FirstOrDefault();
		    
		    // The result is true when at least one derived occurrence here has a non-blank IDW
		    // that equals, by ordinal comparison, the IDW of a derived occurrence in the other
		    // group; only whether the list is empty matters.
		    foreach (var occ in this.Occurrences(organizer))
		    {
			    if (occ is IDerivedDrawingOccurrence derivedOcc)
			    {
				    if (!string.IsNullOrEmpty(derivedOcc.IDW) && !string.IsNullOrWhiteSpace(derivedOcc.IDW))
				    {
					    if (otherSubCableUnit.Occurrences(organizer).Where(occ => occ is IDerivedDrawingOccurrence).Any(occ => ((IDerivedDrawingOccurrence)occ).IDW == derivedOcc.IDW))
					    {
						    derivedOccurrences.Add(derivedOcc);
					    }
				    }
			    }
		    }

		    return derivedOccurrences.Any();
	    }

	    public void MoveBy(Vector2 moveBy, FlexCableDrawing organizer, bool moveDimensions)
	    {
		    // The graph is rebuilt from the current occurrences rather than taken from
		    // LayoutGraph, and every node is moved with LeadingPartEndNodeMovementMode.DoNotMove.
		    foreach (var node in CuLayoutGraph.CreateLayoutGraph(Occurrences(organizer), CableUnitId, true).GetNodes())
		    {
			    node.SetPosition(organizer, node.GetPosition(organizer) + moveBy, LeadingPartEndNodeMovementMode.DoNotMove);
		    }

		    if (moveDimensions)
		    {
			    foreach (var dim in GetDimensions(organizer))
			    {
				    dim.DimLinePosition1 += moveBy;
				    dim.DimLinePosition2 += moveBy;
				    // The text position is stored as a value-holder list, so it is converted to a
				    // point, shifted and converted back.
				    dim.TextPosition_VH = (CableDrawingUtilities.FromValueHolderList(dim.TextPosition_VH) + moveBy).ToValueHolderList();
			    }
		    }

		    // Control paths from the stored IDs are rerendered after the nodes have moved;
		    // segments found by AllOccurrences then get their bend points shifted by the same
		    // vector.
		    foreach (var control in OccurrencesIDs.Select(occ => organizer.GetOccurrenceByID(occ)).OfType<OccCControlPath>())
		    {
			    control.Rerender();
		    }

		    foreach (var segment in this.AllOccurrences(organizer).OfType<OccCControlPathSegment>())
			    segment.MoveBendPoints(moveBy);
	    }

	    public void MoveTo(Point2 newCenter, FlexCableDrawing organizer, bool moveDimensions)
	    {
		    var currentBox = this.GetBoundingBox(organizer);
		    // The center comes from GetBoundingBox, so the title's group box is used whenever a
		    // title occurrence exists.
		    var moveBy = new Vector3(currentBox.Center, newCenter);

		    this.MoveBy(moveBy.ToVector2(), organizer, moveDimensions);
	    }

	    public void AddOccurrence(IDerivedDrawingOccurrence occ)
	    {
		    // IDs and IDWs go into separate sets, so an IDW already added under another ID adds
		    // nothing new to OccurrencesIDWs.
		    this._occurrenceIDs.Add(occ.ID);
		    this._occurrenceIDWs.Add(occ.IDW);
		    this._occurrenceTypes[occ.ID] = occ.GetType();
	    }

	    public Type GetOccurrenceType(string id)
	    {
		    // Gives null for an ID that was never added.
		    return this._occurrenceTypes.TryGetValue(id, out var captionType) ? captionType : null;
	    }

	    /// <summary>
	    /// Both properties expose the live sets, so later AddOccurrence calls show up in sequences
	    /// callers already hold.
	    /// </summary>
	    public IEnumerable<string> OccurrencesIDWs => this._occurrenceIDWs;
	    public IEnumerable<string> OccurrencesIDs => this._occurrenceIDs;

	    private CuLayoutGraph _layoutGraph;

	    public CuLayoutGraph LayoutGraph
	    {
		    get => _layoutGraph;
		    set => _layoutGraph = value;
	    }

	    public IEnumerable<OccCOuterDimension> GetDimensions(FlexCableDrawing organizer)
	    {
		    if (organizer is not null)
		    {
			    var cuID = this.CableUnitId;
			    var subCuIdx = this.SubCableUnitId;

			    // Same cable unit and group index filter as AllOccurrences, limited to outer
			    // dimensions; a null organizer yields an empty sequence, and because of yield
			    // nothing runs until the result is enumerated.
			    IEnumerable<OccCOuterDimension> occurrences = organizer.GetOrganizerOccurrencesIs<OccCOuterDimension, OccCOuterDimension>().Where(dim =>
			    {
				    var cUnit = dim.GetCableUnit();
				    return cUnit is not null && cUnit.ID == cuID && dim.GetSubCableUnitIndex() == subCuIdx;
			    });

			    foreach (var dim in occurrences)
			    {
				    yield return dim;
			    }
		    }
	    }

	    public void SaveMainEdgeOverriddenDirection(CuLayoutGraph layoutGraph, FlexCableDrawing cableDrawing)
	    {
		    // Nothing is saved when the graph, its main edge or the component IDs are null, or
		    // when either main node has no occurrence.
		    if (layoutGraph?.MainEdge?.ComponentIDs is null) { return; }
		    if (layoutGraph.LeftMainNode.Occurrence is { } leftOccurrence && layoutGraph.RightMainNode.Occurrence is { } rightOccurrence)
		    {
			    foreach (var control in layoutGraph.MainEdge.ComponentIDs.Select(cableDrawing.GetOccurrenceByID).OfType<IUserBendableControlPath>())
			    {
				    // Only control paths that are not bundled between the two main node
				    // occurrences are recorded.
				    if (!control.IsNotBundledBetween(leftOccurrence, rightOccurrence)) { continue; }
				    
				    if (control is OccCControlPath ordinaryControl)
				    {
					    // Only ordinary control paths with exactly one segment are recorded;
					    // entries are keyed by Name, so paths with the same name overwrite each
					    // other, and older entries are never removed here.
					    if (ordinaryControl.ControlPathSegments.SingleOrDefaultSafe() is { } segment)
					    {
						    _oldMainEdgeOverriddenDirection[ordinaryControl.Name] = segment.OverriddenDirection;
					    }
				    }
			    }
		    }
	    }

	    /// <summary>
	    /// If there is any information about overridden direction saved for control path with given name, sets the direction to output parameter and returns true.
	    /// False otherwise, sets direction to .Unset.
	    /// </summary>
	    public bool GetOverridenDirectionInMainEdge(string name, out DirectionEnum direction)
	    {
		    // TryGetValue leaves direction at its default on a miss, so the else branch sets Unset
		    // explicitly.
		    if (_oldMainEdgeOverriddenDirection.TryGetValue(name, out direction))
		    {
			    return true;
		    }
		    else
		    {
			    direction = DirectionEnum.Unset;
			    return false;
		    }
        }

	    public Dictionary<string, DirectionEnum> OldMainEdgeOverriddenDirection
	    {
		    // The getter returns a copy and the setter stores a copy, turning null into an empty
		    // dictionary, so outside changes never reach the stored map.
		    get => new (_oldMainEdgeOverriddenDirection);
		    set => _oldMainEdgeOverriddenDirection = value is not null ? new Dictionary<string, DirectionEnum>(value) : new Dictionary<string, DirectionEnum>();
	    }
    }
}
