/*
 * Records where the nodes of a cable drawing's layout graph sit, along with their attached tables
 * and symbols, so that later layout steps can look up absolute positions and offsets between pairs
 * of objects. The constructor does all the collecting in three passes: node positions and
 * node-to-table/symbol offsets, then offsets from queued points to their linked entities, then one
 * offset per edge. Positions and offsets are kept both by ID and by name. Callers then read
 * positions, offsets and their source, and may shift stored positions through
 * MoveStoredPositionBy, which later reads see.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    /// <summary>
    /// Graph with positions of its nodes.
    /// </summary>
    public class CuLayoutGraphPositionsHolder
    {
        /// <summary>
        /// Key separator.
        /// </summary>
        private static readonly string KeySeparator = "-";

        /// <summary>
        /// Key separator for split.
        /// </summary>
        private static readonly string[] KeySepartorForSplit = new string[] { KeySeparator };

        /// <summary>
        /// Cable drawing.
        /// </summary>
        private FlexCableDrawing _cableDrawing;

        /// <summary>
        /// Positions.
        /// </summary>
        private Dictionary<string, Point2> _positions;


        /// <summary>
        /// Mutual positions.
        /// </summary>
        private Dictionary<string, Vector2> _relativePositions;

        /// <summary>
        /// Positions by names.
        /// </summary>
        private Dictionary<string, Point2> _positionsByNames;


        /// <summary>
        /// Offsets keyed first by the first name, then by the second; each item keeps the first
        /// offset recorded for that ordered name pair and how many times the pair was recorded.
        /// </summary>
        private Dictionary<string, Dictionary<string, RelativePositionByNameItem>> _relativePositionsByNames;


        /// <summary>
        /// Counter of names.
        /// </summary>
        private Dictionary<string, int> _namesCounter;

        /// <summary>
        /// IDs of objects contained in relative position.
        /// </summary>
        private HashSet<string> _relativePositionsIDs;

        /// <summary>
        /// Debug - id .
        /// </summary>
        private Dictionary<string, string> _names;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CuLayoutGraphPositionsHolder(CuLayoutGraph graph)
        {
            // Only the drawing is kept from the graph; later lookups of occurrences by ID go
            // through it, while nodes and edges are read here only.
            _cableDrawing = graph.CableDrawing;

            _positions = new Dictionary<string, Point2>();

            _relativePositions = new Dictionary<string, Vector2>();

            _positionsByNames = new Dictionary<string, Point2>();

            _relativePositionsByNames = new Dictionary<string, Dictionary<string, RelativePositionByNameItem>>();

            _namesCounter = new Dictionary<string, int>();

            _names = new Dictionary<string, string>();

            _relativePositionsIDs = new HashSet<string>();

            // Points whose linked tables or symbols get offsets measured from the point's own
            // translation in the second pass; a set, so a point reached both as a connector's
            // point and as a node itself is processed once.
            var tablesAndSymbols = new HashSet<OccCPoint>();

            foreach (var node in graph.GetNodes())
            {
                //POSITIONS
                var position = this.GetNodePosition(node);
                // Only nodes whose occurrence is a connectable object (at its symbol's
                // translation) or a point get an absolute position. Add throws if two such nodes
                // share an ID.
                if (position.IsValid())
                {
                    _positions.Add(node.ID, position);

                    // The first position seen for a name is kept, and later nodes with that name
                    // only raise the counter, so a count above 1 stops GetStoredPosition from
                    // falling back to that name.
                    if (_positionsByNames.ContainsKey(node.Name))
                    {
                        _namesCounter[node.Name]++;
                    }
                    else
                    {
                        _positionsByNames[node.Name] = position;
                        _namesCounter[node.Name] = 1;
                    }
                }

                // Names by ID are recorded only in this mode and feed only the debug listings,
                // which otherwise show raw IDs.
                if (RedPillMod.IsActive)
                {
                    _names.Add(node.ID, node.Name);
                }

                var occObject = node.GetOccurrence(_cableDrawing);

                if (occObject is OccCConnectableObject || occObject is OccCSpecialComponentBase)
                {
                    var conObject = occObject as OccCConnectableObject;
                    var specialComponent = occObject as OccCSpecialComponentBase;
                    bool isConnector = conObject != null;

                    // A connector's point with linked entities is also queued for the second pass,
                    // where its offsets are measured from the point rather than from the
                    // connector.
                    if (isConnector && conObject.Point != null)
                    {
                        if (conObject.Point.LinkedEntities.Any())
                        {
                            tablesAndSymbols.Add(conObject.Point);
                        }
                    }
                    var columns = occObject as IOccCWithSymbolsAndTables<OccBaseNailboard, OccBaseNailboard>;
                    if (columns != null)
                    {
                        // For connectors the offset starts at the symbol box edge on the extension
                        // side; special components have no box here and are measured from the node
                        // position instead.
                        var conObjBoundingBox = isConnector ? conObject.Symbol.BoundingBox : Box.Invalid;

                        var side = isConnector ? conObject.GetOccWithSide().ExtendsTo : specialComponent.GetOccWithSide().ExtendsTo;

                        foreach (var nailboard in columns.Tables.Union(columns.Symbols))
                        {
                            // Assignment rather than Add: an entity reached from several owners
                            // keeps the last translation written, without throwing.
                            _positions[nailboard.ID] = nailboard.Translation.ToPoint2();
                            var rel = Vector2.Zeros;
                            var nbBoundingBox = nailboard.BoundingBoxForCDLayout;
                            if (isConnector)
                            {
                                rel = GetRelativePosition(conObjBoundingBox, nbBoundingBox, side);
                            }
                            else
                            {
                                rel = GetRelativePosition(position, nbBoundingBox, side);
                            }

                            // An invalid offset, such as one from an invalid node position, is not
                            // stored, but the entity's absolute position above still is.
                            if (rel.IsValid())
                            {
                                AddRelativePosition(node.ID, nailboard.ID, rel);
                                AddRelativePositionByName(node, nailboard, rel);
                            }
                        }
                    }

                    // A special component is itself used as the point whose linked entities are
                    // measured; a connector uses its attached point, which may be null.
                    OccCPoint point = isConnector ? conObject.Point : specialComponent;
                    if (point != null)
                    {
                        foreach (var nailboard in point.LinkedEntities)
                        {
                            _positions[nailboard.ID] = nailboard.Translation.ToPoint2();
                            // Here the offset is taken from the node position, not the symbol box,
                            // and it is stored without checking the offset's own validity.
                            if (position.IsValid())
                            {
                                Box nbBoundingBox = nailboard.BoundingBox;
                                Vector2 rel = GetRelativePosition(position, nbBoundingBox, point.GetOccWithSide().ExtendsTo);
                                AddRelativePosition(node.ID, nailboard.ID, rel);
                                AddRelativePositionByName(node, nailboard, rel);
                            }
                        }
                    }
                }
                // Point occurrences with linked entities are queued for the second pass.
                if (occObject is OccCPoint) //point
                {
                    OccCPoint point = occObject as OccCPoint;
                    if (point.LinkedEntities.Any())
                    {
                        tablesAndSymbols.Add(point);
                    }
                }
            }
            //zpracování tabulek a symbolů (connery nemají parenta)
            foreach (OccCPoint point in tablesAndSymbols)
            {
                // Second pass: offsets are keyed by the point's ID rather than the owning node's
                // and are not recorded by name; a point with an invalid translation stores nothing
                // here.
                if (point.Translation.ToPoint2().IsValid())
                {
                    foreach (OccBaseNailboard tableOrSymbol in point.LinkedEntities)
                    {
                        //ULOŽENÍ POZIC
                        _positions[tableOrSymbol.ID] = tableOrSymbol.Translation.ToPoint2();
                        Box tableOrSymbolBoundingBox = tableOrSymbol.BoundingBox;
                        Vector2 rel = GetRelativePosition(point.Translation.ToPoint2(), tableOrSymbolBoundingBox, point.GetOccWithSide().ExtendsTo);
                        AddRelativePosition(point.ID, tableOrSymbol.ID, rel);
                    }
                }
            }

            // Edges inside a leading part get no offset in this pass.
            foreach (var edge in graph.GetAllEdges().Where(edge => !edge.IsInsideLeadingPart)) //edge musí být vně LeadingPartu, protože pozici uzlů zjišťujeme na základě Occurrence, která je o řádek výše
            {
                CuLayoutGraphNode fromNode = edge.From;
                CuLayoutGraphNode toNode = edge.To;

                // When From is among To's predecessors the ends are swapped, so the offset is
                // recorded from the successor side.
                if (toNode.Predecessors.Contains(fromNode))
                {
                    CableDrawingUtilities.Swap(ref fromNode, ref toNode);
                }

                // A leading part end node is replaced by the node of its leading part, so edges
                // into its ends are measured against the leading part's position.
                if (toNode.OccType == OCC_TYPE.cLEADINTPARTENDNODE)
                {
                    if ((toNode.Occurrence as OccCLeadingPartEndNode)?.LeadingPart is OccCLeadingPartBase leadingPart)
                    {
                        toNode = graph.GetNodeByID(leadingPart.ID);
                    }
                }
                if (fromNode.OccType == OCC_TYPE.cLEADINTPARTENDNODE)
                {
                    if ((fromNode.Occurrence as OccCLeadingPartEndNode)?.LeadingPart is OccCLeadingPartBase leadingPart)
                    {
                        fromNode = graph.GetNodeByID(leadingPart.ID);
                    }
                }

                // Both ends must already have a position by ID; the indexer throws
                // KeyNotFoundException otherwise.
                var rel = new Vector2(_positions[toNode.ID], _positions[fromNode.ID]);

                // An unknown direction (null) counts as outward. The offset is mirrored for a
                // Left-side node on an outward edge or a Right-side node on an inward one.
                var reverse = graph.IsOnOutwardDirection(fromNode.ID, _cableDrawing) ?? true;

                if ((fromNode.Position.Side == DirectionEnum.Left && reverse) || (fromNode.Position.Side == DirectionEnum.Right && !reverse))
                {
                    rel = rel.MirrorHorizontally();
                }

                AddRelativePosition(fromNode.ID, toNode.ID, rel);
                AddRelativePositionByName(fromNode, toNode, rel);
            }
        }



        /// <summary>
        /// Method add relative position .
        /// </summary>
        private void AddRelativePosition(string id1,
                                  string id2,
                                  Vector2 relativePositions)
        {
            // Both IDs are recorded so IsIdContainedInRelativePositions answers without scanning
            // keys; a later offset for the same ordered pair overwrites the earlier one.
            _relativePositionsIDs.Add(id1);
            _relativePositionsIDs.Add(id2);
            _relativePositions[CreateKey(id1, id2)] = relativePositions;
        }

        /// <summary>
        /// Keys the offset by the two nodes' names.
        /// </summary>
        private void AddRelativePositionByName(CuLayoutGraphNode node1, CuLayoutGraphNode node2, Vector2 relativePosition)
        {
            AddRelativePositionByName(node1.Name, node2.Name, relativePosition);
        }

        /// <summary>
        /// Keys the offset by the node's name and the table or symbol name.
        /// </summary>
        private void AddRelativePositionByName(CuLayoutGraphNode node, OccBaseNailboard symbolOrTable, Vector2 relativePosition)
        {
            AddRelativePositionByName(node.Name, symbolOrTable.Name, relativePosition);
        }

        /// <summary>
        /// Each ordered name pair keeps its first offset and repeats only raise Count, so a pair
        /// recorded twice, e.g. two equally named nodes with the same table name, can no longer be
        /// read by name. Items are reference objects, so the reassignment below stores the same
        /// mutated item.
        /// </summary>
        private void AddRelativePositionByName(string name1, string name2, Vector2 relativePosition)
        {
            Dictionary<string, RelativePositionByNameItem> dictionary;
            if (!_relativePositionsByNames.TryGetValue(name1, out dictionary))
            {
                dictionary = new Dictionary<string, RelativePositionByNameItem>();
                _relativePositionsByNames[name1] = dictionary;
            }
            RelativePositionByNameItem value;
            if (!dictionary.TryGetValue(name2, out value))
            {
                value = new RelativePositionByNameItem()
                {
                    RelativePosition = relativePosition,
                    Count = 0
                };
            }
            value.Count = value.Count + 1;
            dictionary[name2] = value;
        }

        /// <summary>
        /// Metoda zjistí, zda dané id je obsaženo v nějaké relativní pozici.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsIdContainedInRelativePositions(string id)
        {
            return _relativePositionsIDs.Contains(id);
        }

        /// <summary>
        /// Forwards the nodes' names.
        /// </summary>
        public Vector2 GetRelativePositionByName(CuLayoutGraphNode node1, CuLayoutGraphNode node2)
        {
            return GetRelativePositionByName(node1.Name, node2.Name);
        }

        /// <summary>
        /// The forward pair is tried first, then the reverse one, whose offset is returned as
        /// stored, not negated. A pair counted more than once in one order falls through to the
        /// other order; Invalid comes back when neither order holds a single recording.
        /// </summary>
        public Vector2 GetRelativePositionByName(string name1, string name2)
        {
            Dictionary<string, RelativePositionByNameItem> someDict;
            RelativePositionByNameItem value;
            if (_relativePositionsByNames.TryGetValue(name1, out someDict) && someDict.TryGetValue(name2, out value) && value.Count == 1)
            {
                return value.RelativePosition;
            }
            if (_relativePositionsByNames.TryGetValue(name2, out someDict) && someDict.TryGetValue(name1, out value) && value.Count == 1)
            {
                return value.RelativePosition;
            }
            return Vector2.Invalid;
        }

        /// <summary>
        /// Method return relative position of two .
        /// </summary>
        public Vector2 GetVectorFromTo(string fromID,
                                       string toID)
        {
            // Reads only ID-keyed offsets; name-keyed offsets are reached through
            // GetRelativePositionByName.
            return GetRelativePosition(fromID, toID);
        }

        /// <summary>
        /// Method return position moved by .
        /// </summary>
        public Point2 GetPositionMoved(string nodeID,
                                       Vector2 moveBy)
        {
            // Invalid when the move vector is invalid or the node has no position by ID; names are
            // not consulted.
            if (moveBy.IsValid())
            {
                var nodePosition = _positions.ContainsKey(nodeID) ? _positions[nodeID] : Point2.Invalid;

                if (nodePosition.IsValid())
                {
                    return nodePosition + moveBy;
                }
            }

            return Point2.Invalid;
        }

        /// <summary>
        /// Method return position by name .
        /// </summary>
        public Point2 GetStoredPositionByName(CuLayoutGraphNode node)
        {
            Point2 value;
            // Returns the first position recorded for the name, or the last one written by
            // MoveStoredPositionBy, without checking whether the name is unique.
            if (this._positionsByNames.TryGetValue(node.Name, out value))
            {
                return value;
            }
            return Point2.Invalid;
        }

        public LayoutGraphPositionSource GetPositionSource(CuLayoutGraphNode node)
        {
            // A null node is tolerated; an ID match is preferred over a name match, the same order
            // as the first two steps of GetStoredPosition.
            string nodeId = node?.ID ?? string.Empty;
            if (_positions.ContainsKey(nodeId))
            {
                return LayoutGraphPositionSource.ID;
            }
            if (_positionsByNames.ContainsKey(node?.Name ?? string.Empty))
            {
                return LayoutGraphPositionSource.Name;
            }
            return LayoutGraphPositionSource.None; ;
        }

        /// <summary>
        /// Method return a position stored by layout graph and node id .
        /// </summary>
        public Point2 GetStoredPosition(CuLayoutGraphNode node)
        {
            // Lookup order: by ID; then by name only if exactly one node had it; then through the
            // connectable object owning the point occurrence with this ID, by its ID and last by
            // its name.
            string nodeId = node?.ID ?? string.Empty;
            Point2 value;
            if (_positions.TryGetValue(nodeId, out value))
            {
                return value;
            }
            string name;
            Int32 nameCountInt;
            Point2 point2_1;
            if (
                    (name = node?.Name) != null &&
                    _positionsByNames.TryGetValue(name, out point2_1) &&
                    _namesCounter.TryGetValue(name, out nameCountInt) &&
                    nameCountInt == 1
                )
            {
                //pokud id != nalezení hodnoty v dict === uzel není v grafu nebo graf obsahuje jiné pozice
                //pokus se najít pozici podle názvu jestliže neexistuje jiný stejný název v grafu
                return point2_1;
            }

            //zde je hardcode pro připojky hlavně
            var connectableObject = (this._cableDrawing?.GetOccurrenceByID(nodeId) as OccCPoint)?.ConnectableObject;
            // Fallback for a point node without its own stored position: it takes the position
            // stored for its connectable object.
            if (connectableObject?.ID != null && _positions.ContainsKey(connectableObject.ID))
            {
                return _positions[connectableObject.ID];
            }
            if (connectableObject != null &&
                _positionsByNames.ContainsKey(connectableObject.Name) &&
                 _namesCounter.TryGetValue(node.Name, out nameCountInt) &&
                 nameCountInt == 1)
            {
                return _positionsByNames[connectableObject.Name];
            }

            // Invalid when no step found a position.
            return Point2.Invalid;
        }
        /// <summary>
        /// Method moves stored position by vector .
        /// </summary>
        public void MoveStoredPositionBy(CuLayoutGraphNode node,
                                       Vector2 by)
        {
            var nodeId = node?.ID ?? string.Empty;
            var nodePosition = _positions.ContainsKey(nodeId) ? _positions[nodeId] : Point2.Invalid;

            // Only nodes with a position by ID move; their name entry is overwritten with the
            // moved position even if the name was shared.
            if (nodePosition.IsValid())
            {
                _positions[nodeId] = nodePosition + by;
                _positionsByNames[node.Name] = nodePosition + by;

                // For a leading part, its end nodes that have positions by ID are shifted by the
                // same vector, so they keep their offset to the part.
                if (_cableDrawing.GetOccurrenceByID(nodeId) is OccCLeadingPartBase leadingPart)
                {
                    foreach (var endNode in leadingPart.EndNodes)
                    {
                        if (_positions.ContainsKey(endNode.ID))
                        {
                            _positions[endNode.ID] = _positions[endNode.ID] + by;
                            _positionsByNames[endNode.Name] = _positionsByNames[endNode.Name] + by;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method contains position id .
        /// </summary>
        public Boolean ContainsPositionID(String id)
        {
            return _positions.ContainsKey(id);
        }

        /// <summary>
        /// Method return position of node .
        /// </summary>
        private Point2 GetNodePosition(CuLayoutGraphNode node)
        {
            // Same rule as the first pass: connectable objects sit at their symbol's translation,
            // points at their own translation, anything else is Invalid.
            var n = _cableDrawing.GetOccurrenceByID(node.ID);
            if (n is OccCConnectableObject)
                return (n as OccCConnectableObject).Symbol.Translation.ToPoint2();
            else if (n is OccCPoint)
                return (n as OccCPoint).Translation.ToPoint2();
            else
                return Point2.Invalid;
        }

        /// <summary>
        /// Method return position in order to combined ids .
        /// </summary>
        private Vector2 GetRelativePosition(String id1, String id2)
        {
            // The ordered key is tried first, then the reversed one; a reversed hit is returned as
            // stored, not negated.
            var key = CreateKey(id1, id2);
            if (_relativePositions.ContainsKey(key))
            {
                return _relativePositions[key];
            }

            key = CreateKey(id2, id1);
            if (_relativePositions.ContainsKey(key))
            {
                return _relativePositions[key];
            }

            return Vector2.Invalid;
        }

        /// <summary>
        /// Method create key for dictionary .
        /// </summary>
        private string CreateKey(CuLayoutGraphNode node1, CuLayoutGraphNode node2)
        {
            return CreateKey(node1.ID, node2.ID);
        }

        /// <summary>
        /// Method create key for dictionary .
        /// </summary>
        private string CreateKey(string id1, string id2)
        {
            // IDs are joined with the separator, e.g. "A" and "B" give "A-B".
            return id1 + KeySeparator + id2;
        }

        /// <summary>
        /// Method parse dictionary keys .
        /// </summary>
        private Tuple<string, string> ParseKey(string key)
        {
            // Only a key that splits into exactly two parts parses; an ID containing the separator
            // yields more parts and null, and the debug listing then shows the raw key.
            var keys = key.Split(KeySepartorForSplit, StringSplitOptions.None);
            if (keys.Length == 2)
            {
                return new Tuple<string, string>(keys[0], keys[1]);
            }

            return null;
        }

        /// <summary>
        /// Method return relative position .
        /// </summary>
        private Vector2 GetRelativePosition(Box baseBox,
                                            Box slaveBox,
                                           DirectionEnum extendsTo)
        {
            // The base point is the box edge on the extension side at its vertical center: min.x
            // for Left, max.x otherwise.
            var baseX = extendsTo == DirectionEnum.Left ? baseBox.min.x : baseBox.max.x;
            var baseY = baseBox.Center.y;
            var basePosition = new Point2(baseX, baseY);
            return GetRelativePosition(basePosition, slaveBox, extendsTo);
        }

        /// <summary>
        /// Method return relative position.
        /// </summary>
        private Vector2 GetRelativePosition(Point2 basePosition,
                                            Box slaveBox,
                                           DirectionEnum extendsTo)
        {
            // Measures to the slave's near edge at its vertical center and negates X for Left, so
            // the outward distance is positive on both sides. Example Right: base (10,5), slave
            // box min (14,2) max (20,8) gives (4,0). Example Left: base x 0, slave max.x -4 gives
            // -4, then 4.
            var masterX = extendsTo == DirectionEnum.Left ? slaveBox.max.x : slaveBox.min.x;
            var masterY = slaveBox.Center.y;
            var relativePosition = new Vector2(masterX - basePosition.x, masterY - basePosition.y);
            if (extendsTo == DirectionEnum.Left)
                relativePosition = new Vector2(-1f * relativePosition.X, relativePosition.Y);
            return relativePosition;
        }

        /// <summary>
        /// Debug info for positions.
        /// </summary>
        public List<string> DebugInfoPositions
        {
            get
            {
                // Named entries are inserted at the front, so they come before unnamed ones and in
                // reverse enumeration order; unnamed ones are appended.
                List<string> ret = new List<string>();
                foreach (KeyValuePair<string, Point2> kvp in _positions)
                {
                    string pointStr = kvp.Value.ToString(2, true);
                    string cableName;
                    if (_names != null && _names.TryGetValue(kvp.Key, out cableName))
                    {
                        cableName = cableName + "(" + kvp.Key + ") " + pointStr;
                        ret.Insert(0, cableName);
                    }
                    else
                    {
                        string n =  kvp.Key + " " + pointStr;
                        ret.Insert(ret.Count, n);
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Debug info for relative positions (may be invalid).
        /// </summary>
        public List<string> DebugInfoRelPositions
        {
            get
            {
                List<string> ret = new List<string>();
                foreach (KeyValuePair<string, Vector2> kvp in _relativePositions)
                {
                    Tuple<string, string> keys = ParseKey(kvp.Key);
                    string n1;
                    string n2;
                    // _names is filled only in RedPillMod mode, so otherwise every parsable key
                    // falls to the ID form.
                    if (keys != null && _names.TryGetValue(keys.Item1, out n1) && _names.TryGetValue(keys.Item2, out n2)) //existují oba
                    {
                        string cableName =  n1 + "-" + n2 + " " + kvp.Value.ToString(2, true);
                        ret.Insert(0, cableName);
                    }
                    else if (keys != null)
                    {
                        string n =  keys.Item1 + "-" + keys.Item2 + " " + kvp.Value.ToString(2, true);
                        ret.Insert(ret.Count, n);
                    }
                    else
                    {
                        string co = kvp.Key + " " + kvp.Value.ToString(2, true);
                        ret.Insert(ret.Count, co);
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Relative position stored by names with count of occurrences.
        /// </summary>
        private class RelativePositionByNameItem
        {
            /// <summary>
            /// Offset from the first recording of the name pair; later recordings leave it
            /// unchanged.
            /// </summary>
            public Vector2 RelativePosition;
            /// <summary>
            /// Times the ordered pair was recorded; only a count of 1 makes the offset readable by
            /// name.
            /// </summary>
            public int Count;
        }
    }
}
