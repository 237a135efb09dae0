using Enums = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph;
using QUADATO.Harness.MathLib.Extensions;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    /// <summary>
    /// Util class to help with cleaning the N/A values, position dependent Methods and validation
    /// </summary>
    public static partial class CableDrawingUtilities
    {
        /// <summary>
        /// Method that translates direction enums to the opposite ones
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public static VerticalDirectionEnum ToOppositeDirection(this VerticalDirectionEnum direction)
        {
            // Up and Down swap; any other value, including Unset, is returned unchanged.
            return direction == VerticalDirectionEnum.Up ? VerticalDirectionEnum.Down : (direction == VerticalDirectionEnum.Down ? VerticalDirectionEnum.Up : direction);
        }

        /// <summary>
        /// Method that translates direction to unit vector
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public static Vector2 ToVector2(this VerticalDirectionEnum direction)
        {
            // Down and any unlisted value map to negative Y, so only Unset yields a zero vector.
            switch (direction)
            {
                case VerticalDirectionEnum.Down:
                    return Vector2.NegativeUnitY;
                case VerticalDirectionEnum.Up:
                    return Vector2.UnitY;
                case VerticalDirectionEnum.Unset:
                    return Vector2.Zeros;
                default:
                    return Vector2.NegativeUnitY;
            }
        }

        /// <summary>
        /// Method that translates direction to unit vector
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public static Vector3 ToVector3(this VerticalDirectionEnum direction)
        {
            // Same mapping as ToVector2: Unset gives the zero vector, every value other than Up
            // points down.
            switch (direction)
            {
                case VerticalDirectionEnum.Down:
                    return Vector3.NegativeUnitY;
                case VerticalDirectionEnum.Up:
                    return Vector3.UnitY;
                case VerticalDirectionEnum.Unset:
                    return Vector3.Zero;
                default:
                    return Vector3.NegativeUnitY;
            }
        }

        /// <summary>
        /// Simple swap method
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="a"></param>
        /// <param name="b"></param>
        public static void Swap<T>(ref T a, ref T b)
        {
            T temp = a;
            a = b;
            b = temp;
        }

        private enum GraphPosition
        {
            Unknown,
            SameBranch,
            DifferentBranch,
            DifferentSides,
        }

        private struct OldRndToNewRndProperties
        {
            public bool Visible;
        }

        #region Route validation

        /// <summary>
        /// Checks if the routes is possible due to virtual paths not being able to cross
        /// </summary>
        /// <param name="route"></param>
        /// <param name="cDrawing"></param>
        /// <returns></returns>
        public static bool IsRoutePossible(List<CuLayoutGraphNode> route, FlexCableDrawing cDrawing)
        {
            // A null or empty route has nothing to check and counts as possible.
            if (route == null || route.Count <= 0)
            {
                return true;
            }
            // Only interior nodes are checked, since a leading part needs a neighbour on each
            // side; a route of one or two nodes always passes.
            for (int i = 1; i < route.Count - 1; i++)
            {
                // Nodes that are not leading parts are skipped.
                OccCLeadingPartBase leadingPart = cDrawing.GetOccurrenceByID(route[i].ID) as OccCLeadingPartBase;
                if (leadingPart != null)
                {
                    // The neighbours are cast to end nodes; if either is not one, null is passed
                    // on to ContainsVirtualPath.
                    OccCLeadingPartEndNode a = cDrawing.GetOccurrenceByID(route[i - 1].ID) as OccCLeadingPartEndNode;
                    OccCLeadingPartEndNode b = cDrawing.GetOccurrenceByID(route[i + 1].ID) as OccCLeadingPartEndNode;
                    // Any leading part that does not allow the path makes the whole route
                    // impossible.
                    if (!leadingPart.ContainsVirtualPath(a, b))
                        return false;
                }
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Gets the relations between 3d virtual path and its virtual endpoints
        /// </summary>
        /// <param name="virtPath3d"></param>
        /// <returns></returns>
        public static IEnumerable<Tuple<OccEndPointLeadingPart, int>> VirtPath3dGetEndNodes(OccVirtualLeadingPath virtPath3d)
        {
            // Yields nothing when the path or its organizer is null.
            if (virtPath3d != null && virtPath3d.ParentOrganizer != null)
            {

                // Only LeadingPathEndNode relations are kept, so other slave relations never
                // appear in the result.
                List<IRelation> relations = (from rel in virtPath3d.ParentOrganizer.GetSlaveRelationsOcc(virtPath3d)
                                             where rel.Type == RelationType.LeadingPathEndNode
                                             select rel).ToList();
                // Sorts ascending by Order. The comparer never returns 0, so equal orders have no
                // defined relative position.
                relations.Sort((IRelation rel1, IRelation rel2) => rel1.Order <= rel2.Order ? -1 : 1);


                foreach (IRelation oneRel in relations)
                {
                    // The end point is null when the related object is not an
                    // OccEndPointLeadingPart; the tuple is still yielded with its order.
                    yield return new Tuple<OccEndPointLeadingPart, int>(oneRel.GetObject() as OccEndPointLeadingPart, oneRel.Order);
                }
            }
        }

        /// <summary>
        /// Method that creates new LayoutGraphs
        /// </summary>
        /// <param name="cableUnit"></param>
        /// <returns></returns>
        public static List<CuLayoutGraph> CreateLayoutGraphs(FlexCableDrawing cableDrawing, OccCCableUnit cableUnit)
        {
            // A null drawing gives an empty list. A null cableUnit is not handled here and fails
            // on the next line.
            if (cableDrawing == null)
            {
                return new List<CuLayoutGraph>();
            }
            var occurrences = cableUnit.GetAllOccurrences().ToList();

            // One graph is built for the whole unit and then split, so each returned graph is one
            // connected component.
            List<CuLayoutGraph> cuLayoutGraphs = CuLayoutGraph.CreateLayoutGraph(occurrences, cableUnit.ID, true).GetConnectedComponentSubgraphs().Values.ToList();
            // Sides are laid out per component against the same drawing.
            cuLayoutGraphs.ForEach((CuLayoutGraph sg) => sg.LayoutSides(cableDrawing));

            return cuLayoutGraphs;
        }

        /// <summary>
        /// Translates a point to value holder list
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static ValueHolderList ToValueHolderList(this Point2 point)
        {
            // Both coordinates take the default length unit from the current settings, so the
            // stored numbers carry that unit.
            var valueHolderList = new ValueHolderList();
            ValueHolder valueHolder1 = new ValueHolder(point.x, Settings.GetUnits().GetDefaultUnit(Common.UNIT_CLASS.LENGTH));
            ValueHolder valueHolder2 = new ValueHolder(point.y, Settings.GetUnits().GetDefaultUnit(Common.UNIT_CLASS.LENGTH));

            valueHolderList.Add(valueHolder1);
            valueHolderList.Add(valueHolder2);
            return valueHolderList;
        }

        /// <summary>
        /// Translates value holder list to a point
        /// </summary>
        /// <param name="valueHolderList"></param>
        /// <returns></returns>
        public static Point2 FromValueHolderList(this ValueHolderList valueHolderList)
        {
            // Expects at least two entries, x first and y second, as ToValueHolderList writes
            // them. Values are narrowed to float, and a shorter list throws.
            return new Point2((float)valueHolderList[0].NumVal, (float)valueHolderList[1].NumVal);
        }

        /// <summary>
        /// Pattern is null or empty
        /// </summary>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty(this Pattern pattern)
        {
            // Null is treated the same as Pattern.Empty.
            return pattern == null || pattern.Equals(Pattern.Empty);
        }

        /// <summary>
        /// Swaps the points values
        /// </summary>
        public static void SwapPoints(ref Point2 point1, ref Point2 point2)
        {
            Point2 pointCopy = point1;
            point1 = point2;
            point2 = pointCopy;
        }

        /// <summary>
        /// Gets the switched dierection
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public static Enums.DirectionEnum GetOppositeSide(this Enums.DirectionEnum direction)
        {
            // Only Right and Left have opposites; any other value, including Unset, maps to Unset.
            if (direction == Enums.DirectionEnum.Right)
                return Enums.DirectionEnum.Left;
            if (direction == Enums.DirectionEnum.Left)
                return Enums.DirectionEnum.Right;
            return Enums.DirectionEnum.Unset;
        }

        /// <summary>
        /// Checks if drawing structure can contain the given OCC_TYPE
        /// </summary>
        /// <param name="occType"></param>
        /// <returns></returns>
        public static bool IsCategorySpecialComponent(OCC_TYPE occType)
        {
            // Only these five occurrence types count as special components; every other type
            // returns false.
            return (occType == OCC_TYPE.cFUSE || 
                occType == OCC_TYPE.cRESISTOR || 
                occType == OCC_TYPE.cCAPACITOR || 
                occType == OCC_TYPE.cLIGHT || 
                occType == OCC_TYPE.cSPLICE_POINT);
        }
    }
}
