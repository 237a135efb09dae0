/*
 * Static extension helpers for the harness occurrence model. They walk occurrence relations
 * (fan-in pins, path nodes, bundle control points, routed paths and parent bundles) and map
 * library entity kinds to object categories and pin types. They also convert sort orders between
 * the drawing library, the grid control and WinForms, and migrate snap and length-annotation flags
 * on older projects. The relation walkers look IDs up through the occurrence's ParentOrganizer, so
 * the occurrence must already belong to an organizer. Some helpers build on others: GetStartNode
 * and GetEndNode go through GetNodes, and GetOtherControlPoints uses FirstPoint, SecondPoint,
 * PenultimatePoint and LastPoint.
 */
using QUADATO.Harness.PlatformCore.Extensions;
using System;
using CableUnitValidation = QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.Designer;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Holds no state; every member is a static extension method that reads from or changes only
    /// its arguments, plus the current project settings in CorrectSnapAndLengthAnnotation.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Fan-in pins are found through the fan point's parents: each parent that is an
        /// OccNFanInWire contributes its OccNFanInPin children. A fan point that is not a
        /// BaseOccurrence has no parents to inspect and gives an empty sequence.
        /// </summary>
        public static IEnumerable<OccNFanInPin> GetFanInPins(this IFanPoint fanPoint)
        {
            if (fanPoint is BaseOccurrence baseOcc)
            {
                // The query is lazy, so Parents and Children are read only when the caller
                // enumerates the result.
                return baseOcc.Parents
                    .OfType<OccNFanInWire>()
                    .SelectMany(fanInWire => fanInWire.Children.OfType<OccNFanInPin>());
            }
            return Enumerable.Empty<OccNFanInPin>();
        }

		#region IControlPath Extensions

		/// <summary>
		/// Returns the StartNode occurrence of specified bundle
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static OccNodeStart GetStartNode(this IControlPathBase path)
        {
            return path.GetNode<OccNodeStart>();
        }

		/// <summary>
		/// Returns the EndNode occurrence of specified bundle
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static OccNodeEnd GetEndNode(this IControlPathBase path)
        {
            return path.GetNode<OccNodeEnd>();
        }

		/// <summary>
		/// Returns both StartNode and EndNode of specified bundle
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static IEnumerable<OccNode> GetNodes(this IControlPathBase path)
        {
            // The organizer is asked for the OccNode occurrences slaved to this path. The start
            // and end node helpers filter this same sequence by node type.
            return path.ParentOrganizer.GetSlavedOccsIs<OccNode>(path as BaseOccurrence);
        }

		private static NT GetNode<NT>(this IControlPathBase path)
            where NT : OccNode
        {
            // Only the first node of the requested type is taken, and null is returned if the path
            // has none.
            return path.GetNodes().OfType<NT>().FirstOrDefault();
        }

		#endregion IControlPath Extensions

		public static ConnectableObjectType GetConnectableObject3DType(this IConnectableOccurrence3D conn)
        {
            // A null occurrence maps to ConnectableObject without reporting a failure.
            if (conn == null)
                return ConnectableObjectType.ConnectableObject;

            var connObjType = conn.GetLibEntity();
            // Type patterns are tested top to bottom and the first match wins. The names cross
            // over on purpose of the enum: a ConnectableObject entity maps to ConnectingLocation,
            // a Connector maps to ConnectableObject, and a SensorSwitchPushbutton maps to
            // Connector.
            switch (connObjType)
            {
                case ConnectableObject _: return ConnectableObjectType.ConnectingLocation;
                case Connector _: return ConnectableObjectType.ConnectableObject;
                case Terminal _: return ConnectableObjectType.Terminal;
                
                case WireTerminal _: return ConnectableObjectType.WireTerminal;

                case SensorSwitchPushbutton _: return ConnectableObjectType.Connector;
                case RelayContactor _: return ConnectableObjectType.RelayContactor;
                case SignalDevice _: return ConnectableObjectType.SignalDevice;
            }

            // Any entity type not listed, including a null library entity (a type pattern never
            // matches null), is reported through FailByPET. The method then still returns
            // ConnectableObject, so callers always get a value.
            RedPillMod.FailByPET("Unknown Connectable entity type! [{0}]".FormatMe(conn.Name));
            return ConnectableObjectType.ConnectableObject;
        }

        public static ConnectableObject2DType GetConnectableObject2DType(this IConnectableOccurrence2D conn)
        {
            if (conn == null)
                return ConnectableObject2DType.ConnectableObject;

            var connObjType = conn.GetLibEntity();
            // Same mapping as the 3D variant, but Device and Assembly are tested first and have
            // their own 2D categories.
            switch (connObjType)
            {
                case Device _: return ConnectableObject2DType.Device;
                case Assembly _: return ConnectableObject2DType.Assembly;
                case ConnectableObject _: return ConnectableObject2DType.ConnectingLocation;
                case Connector _: return ConnectableObject2DType.ConnectableObject;
                case Terminal _: return ConnectableObject2DType.Terminal;
                case WireTerminal _: return ConnectableObject2DType.WireTerminal;

                case SensorSwitchPushbutton _: return ConnectableObject2DType.Connector;
                case RelayContactor _: return ConnectableObject2DType.RelayContactor;
                case SignalDevice _: return ConnectableObject2DType.SignalDevice;
            }

            RedPillMod.FailByPET("Unknown Connectable entity type! [{0}]".FormatMe(conn.Name));
            return ConnectableObject2DType.ConnectableObject;
        }

        public static PinType GetPinType(this ConnectableObjectType connObjType)
        {
            // Two pairs share a pin type: ConnectableObject and WireTerminal give
            // ConnectableObjectPin, and Connector and SignalDevice give ConnectorPin. For example,
            // a SensorSwitchPushbutton entity becomes Connector in GetConnectableObject3DType and
            // then ConnectorPin here.
            switch (connObjType)
            {
                case ConnectableObjectType.ConnectingLocation: return PinType.SplicePin;
                case ConnectableObjectType.Terminal: return PinType.TerminalPin;
                case ConnectableObjectType.ConnectableObject:
                case ConnectableObjectType.WireTerminal: return PinType.ConnectableObjectPin;
                case ConnectableObjectType.Connector:
                case ConnectableObjectType.SignalDevice: return PinType.ConnectorPin;
                case ConnectableObjectType.RelayContactor: return PinType.ContactCoilPin;
            }

            // Any enum value without a case, such as an integer cast to the enum, gives Undefined.
            return PinType.Undefined;
        }

		#region IOccBundle extensions with first/last/penultimate points

		/// <summary>
		/// Gets the first control point to start at or null for new bundle without points.
		/// </summary>
		public static OccControlPoint FirstPoint(this IOccBundle bundle)
        {
            // GetAllControlPoints holds point IDs, not occurrences. When the list is empty,
            // FirstOrDefault yields null, the string pattern fails and null is returned. An ID
            // that does not resolve to an OccControlPoint also gives null through the as cast.
            return (bundle.GetAllControlPoints().FirstOrDefault() is string cpID) ?
                bundle.ParentOrganizer.GetOccurrenceByID(cpID) as OccControlPoint : null;
        }

		/// <summary>
		/// Get control point to end at or null for new bundle with only start point
		/// </summary>
		/// <param name="bundle"></param>
		public static OccControlPoint SecondPoint(this IOccBundle bundle)
        {
            // ElementAtOrDefault(1) is null when the bundle has fewer than two points, so a bundle
            // with only its start point gives null.
            return (bundle.GetAllControlPoints().ElementAtOrDefault(1) is string cpID) ?
                bundle.ParentOrganizer.GetOccurrenceByID(cpID) as OccControlPoint : null;
        }

		/// <summary>
		/// Gets the last but one control point (just for better readibility in code) or null if there's only one control point or its empty.
		/// </summary>
		public static OccControlPoint PenultimatePoint(this IOccBundle bundle)
        {
            List<string> points = bundle.GetAllControlPoints();
            // With points [A, B, C], index Count - 2 = 1 selects B. With one point or none, the
            // method gives null instead of reading a negative index.
            return (points.Count > 1) ?
                bundle.ParentOrganizer.GetOccurrenceByID(points[points.Count - 2]) as OccControlPoint : null;
        }

		/// <summary>
		/// Gets the last control point or null for new bundle without points.
		/// </summary>
		/// <param name="bundle"></param>
		public static OccControlPoint LastPoint(this IOccBundle bundle)
        {
            return (bundle.GetAllControlPoints().LastOrDefault() is string cpID) ?
                bundle.ParentOrganizer.GetOccurrenceByID(cpID) as OccControlPoint : null;
        }

		#endregion IOccBundle extensions with first/last/penultimate points

		/// <summary>
		/// Returns all items through which the specified bundle is routed through, cables, other bundles and through cable-split items.
		/// </summary>
		/// <param name="bundle">IBundle to return all routed paths through</param>
		/// <returns>Returns list of routed-through bundles, cables and cable-splits</returns>
		public static IEnumerable<BaseOccurrence> IBundleGetAllRoutedPaths(this IOccBundle bundle)
        {
            // All occurrences found are collected in all. children holds only the current level of
            // the walk, starting with the bundle itself.
            var all = new List<BaseOccurrence>();
            var children = new List<BaseOccurrence>() { bundle as BaseOccurrence };
            var organizer = bundle.ParentOrganizer;

			// Each pass moves one level down the OccRelation slave links, so the result is ordered
			// by distance from the bundle. An occurrence reached over more than one route is added
			// once per route.
			do
            {
                // Null entries are dropped first. A bundle that is not a BaseOccurrence becomes
                // null through the as cast, so it yields an empty result.
                children = children.Where(bd => bd != null).Cast<BaseOccurrence>().
                    SelectMany(bd => organizer.GetSlavedOccs(bd, RelationType.OccRelation)).ToList();
                
                if (children.Count > 0)
                    all.AddRange(children);

                // For every forked cable on this level, its top cable entity is also added to the
                // result.
                var cables = children.Where(path => path is OccCableForked).ToList();
                cables = cables.Select(cable => (cable as OccCableForked).GetTopCableEntity()).ToList();
                all.AddRange(cables);

                // Only bundles, together with the top cables that are themselves IOccBundle, carry
                // on to the next level. Plain occurrences and non-bundle cables end their branch
                // of the walk.
                children = children.Where(path => path is IOccBundle).ToList();
                children.AddRange(cables);

                children = children.Where(path => path is IOccBundle).ToList();
            } while (children.Count > 0);

            return all;
        }

		/// <summary>
		/// Returns all parent bundles of bundle, in order from closest parent.
		/// If cable, goes to the top (classic) cable first - as cables themselves
		/// do not have parent bundles.
		/// </summary>
		/// <param name="controlPath"></param>
		/// <returns></returns>
		public static IEnumerable<IOccBundle> GetAllParentBundles(
			this OccControlPath controlPath)
        {
            // Cables have no parent bundles of their own, so a top-level cable subpart is replaced
            // by its top cable. If that top cable is not an OccControlPath, the subpart itself is
            // kept.
            if (controlPath is OccCablesSubpartGraph part && part.IsTopEntity())
            {
                controlPath = part.GetTopCable() as OccControlPath ?? controlPath;
            }

            var parentBundles = controlPath.Parents
                .Where(parent => parent is IOccBundle)
                .Cast<IOccBundle>()
                .ToList();
            var empty = new List<IOccBundle>();
            // This is a lazy iterator that yields one level of parents at a time, nearest first. A
            // bundle with several bundle parents adds all of them to the next level, and the loop
            // stops at the first level that has none.
            do
            {
                foreach (var bundle in parentBundles)
                {
                    yield return bundle;
                }

                parentBundles = parentBundles
                    .SelectMany(
                        (IOccBundle bundle) => bundle is BaseOccurrence occ ?
                            occ.Parents
                                .Where(parent => parent is IOccBundle)
                                .Cast<IOccBundle>() : empty)
                    .ToList();
            } 
            while (parentBundles.Count > 0);
        }

		#region Control points of bundle

		/// <summary>
		/// Gets all other control points of specified bundle, except of the one given as parameter.
		/// </summary>
		public static IEnumerable<OccControlPoint> GetOtherControlPoints(this IOccBundle bundle, OccControlPoint controlPoint)
        {
            // FirstPoint and LastPoint are dereferenced, so the bundle must have a resolvable
            // first and last control point. An end point gives only its single neighbour, which is
            // null on a one-point bundle.
            if (bundle.FirstPoint().ID == controlPoint.ID)
                yield return bundle.SecondPoint();

            else if (bundle.LastPoint().ID == controlPoint.ID)
                yield return bundle.PenultimatePoint();
            else
            {
                List<string> cpointsIDs = bundle.GetAllControlPoints();
                // An inner point gives the neighbours on both sides. For example, IDs [A, B, C, D]
                // and point C give index 2, which yields B and then D. An ID not in the list gives
                // index -1, which yields only the point at index 0.
                int index = cpointsIDs.IndexOf(controlPoint.ID);

                if (index > 0)
                    yield return controlPoint.ParentOrganizer.GetOccurrenceByID(cpointsIDs[index - 1]) as OccControlPoint;
                if (index < cpointsIDs.Count - 1)
                    yield return controlPoint.ParentOrganizer.GetOccurrenceByID(cpointsIDs[index + 1]) as OccControlPoint;
            }
        }


		#endregion Control points of bundle

		public static bool IsBetweenPoints(this Tuple<string, string> visiblePart, string point1ID, string point2ID)
        {
            // The comparison ignores the order of the pair, so a visible part (A, B) matches both
            // point1ID A with point2ID B and point1ID B with point2ID A.
            return visiblePart.Item1 == point1ID && visiblePart.Item2 == point2ID ||
                visiblePart.Item2 == point1ID && visiblePart.Item1 == point2ID;
        }

		/// <summary>
		/// Removes items specified by the given condition. Similar to <see cref="List{T}.RemoveAll"/>,
		/// but returns number of items removed
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="removeFrom"></param>
		/// <param name="condition"></param>
		/// <returns>Number of items removed</returns>
		public static int RemoveWhere<T>(this List<T> removeFrom, Predicate<T> condition)
        {
            int removed = 0;

            // Iterating from the end means RemoveAt only shifts items that have already been
            // checked, so no item is skipped. For example, [1, 2, 2] with the condition x == 2
            // leaves [1] and returns 2.
            for (int i = removeFrom.Count - 1; i >= 0; i--)
            {
                if (condition(removeFrom[i]))
                {
                    removeFrom.RemoveAt(i);
                    ++removed;
                }
            }

            return removed;
        }

        public static bool IsCLeadingPart(this OCC_TYPE? occType)
        {
            // A null type is never a leading part. Grommets and loops count as leading parts
            // alongside cLEADINGPART itself.
            if (occType.HasValue)
            {
                if (occType == OCC_TYPE.cLEADINGPART || occType == OCC_TYPE.cGROMMET ||
                    occType == OCC_TYPE.cLOOP)
                    return true;
            }

            return false;
        }

        public static bool IsCLeadingPartOrLeadingPartEndNode(this OCC_TYPE? occType)
        {
            if (occType.HasValue)
            {
                // Adds the leading-part end node type to the set accepted by IsCLeadingPart.
                if (occType == OCC_TYPE.cLEADINTPARTENDNODE || occType.IsCLeadingPart())
                    return true;
            }

            return false;
        }

		/// <summary>
		/// Same as List Sort, except it put child BaseOccurrences/BaseOccurence after their parents.
		/// </summary>
		/// <param name="bundles"></param>
		public static void SortFromTopToBottom(this List<IOccBundle> bundles)
        {
            // The dictionary is keyed by bundle ID, so two bundles in the list with the same ID
            // make Add throw.
            var children = new Dictionary<string, HashSet<string>>();
            foreach (var bundle in bundles)
            {
                // For each bundle, this stores the IDs of the paths routed through it, so the
                // depth count below can look them up in constant time.
                children.Add(bundle.ID, bundle.GetAllRoutedPaths().Select(child => child.ID).ToHashSet());
            }

            // A bundle is routed through its parents and through all of theirs, so it counts more
            // listed bundles routed over it than any of its parents, and bundles sort by that count.
            // Equal counts keep no defined order, since List.Sort is not stable.
            var depth = bundles.ToDictionary(b => b.ID, b => bundles.Count(parent => children[parent.ID].Contains(b.ID)));
            // For example, if A is routed through by B, then children[A] contains B, so B has
            // depth 1, A has depth 0, and A sorts before B.
            bundles.Sort((b1, b2) => depth[b1.ID].CompareTo(depth[b2.ID]));
        }

        /// <summary>
        /// Returns subordinated group masters of the occurrence group master, with assemblies replaced by their subparts.
        /// </summary>
        public static IEnumerable<BaseOccurrence> GetChildrenForTransformCommand(this IOccGroupMaster selectedItem)
        {
            // Only direct suborder objects that are group masters are considered. An assembly is
            // not returned itself; its own group-master suborder objects are returned in its
            // place.
            foreach (var child in selectedItem.GetAllGraphicalSuborderedObjects().OfType<IOccGroupMaster>())
            {
                if (child is OccAssembly assembly)
                {
                    // This expansion goes one level deep, so an assembly nested inside an assembly
                    // is returned as it is. Each child is cast to BaseOccurrence, which throws if
                    // it is not one.
                    foreach (var subchild in assembly.GetAllGraphicalSuborderedObjects().OfType<IOccGroupMaster>())
                    {
                        yield return (BaseOccurrence)subchild;
                    }
                }
                else
                {
                    yield return (BaseOccurrence)child;
                }
            }
        }

        public static OccCableUnit GetParentCableUnit(this IOccBundle bundle)
        {
            // The lookup is dispatched to the three concrete bundle kinds. Any other IOccBundle
            // implementation has no parent cable unit and gives null.
            if (bundle is OccBundle nativeBundle)
            {
                return nativeBundle.GetParentCableUnit();
            }
            else if (bundle is OccCablesSubpartGraph part)
            {
                return part.GetParentCableUnit();
            }
            else if (bundle is OccVirtualLeadingPath virtualPath)
            {
                return virtualPath.GetParentCableUnit();
            }

            return null;
        }
		
        public static List<string> GetAllControlPointsEvenCables(this OccControlPath path)
        {
            // A path that is not a forked cable returns its own control points.
            if (!(path is OccCableForked))
                return path.GetAllControlPoints();

            var forked = path as OccCableForked;
            // A forked cable takes its points from its top insulator, or from its top twist if
            // there is no insulator. With neither, it gets a new empty list.
            if (forked.GetTopInsulator() is OccCablesInsulatorGraph insulator)
                return insulator.GetAllControlPoints();

            else if (forked.GetTopCableTwist() is OccCablesTwistGraph twist)
                return twist.GetAllControlPoints();

            return new List<string>();
        }

        /// <summary>
        /// Gets the message for user describing why a cable unit is / is not valid.
        /// </summary>
        public static string GetMessageForUser(this CableUnitValidation.CableUnitInvalidityReason reason)
        {
            // Each validity reason maps to one localized resource entry in the Project section. A
            // value without a case throws ArgumentOutOfRangeException, so adding a reason needs a
            // new case here.
            switch (reason)
            {
                case CableUnitValidation.CableUnitInvalidityReason.Valid:
                    return LRS.Instance["Project", "task_invalidCUValid", "Cable unit is valid."];
                case CableUnitValidation.CableUnitInvalidityReason.ValidationGraphMissing:
                    return LRS.Instance["Project", "task_invalidCUGraphNotFound", "Validation graph has not been created."];
                case CableUnitValidation.CableUnitInvalidityReason.SomeOccsMissing:
                    return LRS.Instance["Project", "task_invalidCUMissingOccs", "Some required items are missing in cable unit."];
                case CableUnitValidation.CableUnitInvalidityReason.NoWiresOrCables:
                    return LRS.Instance["Project", "task_invalidCUNoWires", "Cable unit contains stand-alone part without wires or cable."];
                case CableUnitValidation.CableUnitInvalidityReason.MainEdgeCycle:
                    return LRS.Instance["Project", "task_invalidCUMainEdgeInCycle", "Main edge is in a cycle."];
               default:
                    throw new ArgumentOutOfRangeException(nameof(reason), reason, null);
            }
        }

        public static BaseReportEntry ExtractRowReportEntry(this C1.Win.C1FlexGrid.Row gridRow)
        {
            // Returns null when the row's UserData is not RowData of BaseReportEntry, which
            // includes a row with no user data.
            if (gridRow.UserData is RowData<BaseReportEntry> reportEntryData)
                return reportEntryData.Data;
            return null;
        }

        public static Graphics.Renderables.Nailboard.BOMAccessoryRenderableEntry CreateAccessoryRenderableEntry(this ReportEntryLight accessoryReportEntry)
        {
            // An entry without a BomNo property gets an empty string rather than null.
            string toBomNo = accessoryReportEntry.Properties.TryGetValue("BomNo", out var prop)
                ? prop.ValueString()
                : string.Empty;

            return new Graphics.Renderables.Nailboard.BOMAccessoryRenderableEntry(
                accessoryReportEntry.OrigID,
                accessoryReportEntry.GetLibKey(),
                toBomNo,
                1);
        }

        public static System.Windows.Forms.SortOrder ToSortOrder(this Graphics.Renderables.Lib2D.SortedOrder sortedOrder)
        {
            // NotSorted, and any value without a case, gives SortOrder.None.
            switch (sortedOrder)
            {
                case Graphics.Renderables.Lib2D.SortedOrder.Ascending: return System.Windows.Forms.SortOrder.Ascending;
                case Graphics.Renderables.Lib2D.SortedOrder.Descending: return System.Windows.Forms.SortOrder.Descending;
                case Graphics.Renderables.Lib2D.SortedOrder.NotSorted: return System.Windows.Forms.SortOrder.None;
            }

            return System.Windows.Forms.SortOrder.None;
        }

        public static System.Windows.Forms.SortOrder ToSortOrder(this C1.Win.C1FlexGrid.SortFlags sortFlag)
        {
            // Only Ascending and Descending have a WinForms counterpart; every other flag value
            // gives None.
            switch (sortFlag)
            {
                case C1.Win.C1FlexGrid.SortFlags.Ascending: return System.Windows.Forms.SortOrder.Ascending;
                case C1.Win.C1FlexGrid.SortFlags.Descending: return System.Windows.Forms.SortOrder.Descending;
            }

            return System.Windows.Forms.SortOrder.None;
        }

        public static C1.Win.C1FlexGrid.SortFlags ToSortFlags(this Graphics.Renderables.Lib2D.SortedOrder sortOrder)
        {
            // NotSorted, and any value without a case, gives SortFlags.None.
            switch (sortOrder)
            {
                case Graphics.Renderables.Lib2D.SortedOrder.Ascending: return C1.Win.C1FlexGrid.SortFlags.Ascending;
                case Graphics.Renderables.Lib2D.SortedOrder.Descending: return C1.Win.C1FlexGrid.SortFlags.Descending;
            }

            return C1.Win.C1FlexGrid.SortFlags.None;
        }

		/// <summary>
		/// Corrects HasSnap and HasLengthAnnotation of occurrences coming from versions before 10.2.
		/// </summary>
		/// <param name="snapLengthOcc"></param>
		public static void CorrectSnapAndLengthAnnotation(this ICorrectSnapLength snapLengthOcc)
        {
            // True only when the cable's library entity has a non-empty fixed-length string. A
            // null anywhere along the chain makes it false.
            bool HasFixedLengthInLib(OccCable cable)
            {
                return !string.IsNullOrEmpty(cable.LibEntityCable?.FixedLength?.ValueHolder?.StrVal);
            }

            // Only occurrences of organizers whose compatibility version is below 10.2 are
            // changed; anything that is not an IOccurrence is skipped. For example, a project at
            // 10.1 is corrected and one at 10.2 is left alone.
            if (!(snapLengthOcc is IOccurrence occ) || occ.ParentOrganizer.CompatibilityVersion >= new Version(10, 2))
                return;

            // A path that is part of a cable always snaps and never shows a length annotation, and
            // none of the settings below apply to it.
            if (snapLengthOcc is OccControlPath path && path.IsPartofCable)
            {
                snapLengthOcc.HasSnap = true;
                snapLengthOcc.HasLengthAnnotation = false;
                return;
            }

            // Without a current project, snapping defaults to on.
            snapLengthOcc.HasSnap = FlexProject.CurrentProject?.Settings.FixedLengthSnapping ?? true;
            if (snapLengthOcc is OccCableForked forked)
            {
                // A fixed length counts as user-set only when the occurrence has a fixed length
                // and its library entity has none.
                forked.FixedLengthByUser = !HasFixedLengthInLib(forked) && forked.HasFixedLength;
            }

            snapLengthOcc.HasLengthAnnotation = false;
            // The annotation is reset to false first, so each branch below only has to turn it on.
            // Without a current project, FixedLengthsOnly applies.
            var lengthAnnotationsVisibility = FlexProject.CurrentProject?.Settings.LengthAnnotationsVisibility ?? LengthAnnotationsVisibility.FixedLengthsOnly;
            switch (lengthAnnotationsVisibility)
            {
                case LengthAnnotationsVisibility.Always:
                    snapLengthOcc.HasLengthAnnotation = true;
                    break; // All bundles and cables have length annotation set to true by default.

                case LengthAnnotationsVisibility.FixedLengthsOnly:
                    // A cable first takes its library fixed-length state. A fixed length on the
                    // occurrence itself then turns the annotation on, so a cable without a library
                    // length but with HasFixedLength still gets an annotation.
                    if (snapLengthOcc is OccCable cable)
                    {
                        snapLengthOcc.HasLengthAnnotation = HasFixedLengthInLib(cable);
                    }

                    if (snapLengthOcc.HasFixedLength)
                        snapLengthOcc.HasLengthAnnotation = true;

                    break;

                default:
                    // Any other visibility setting leaves the annotation off.
                    snapLengthOcc.HasLengthAnnotation = false;
                    break;
            }
        }

        public static ValueHolder GetTotalWeight(this IDerivedDrawingOccurrence assembly, ReportEntryLightList assemblyReport, ValueHolder errorValue)
        {
            // The first report entry whose OccID property text equals the assembly's IDW is used.
            // A null report, or no matching entry, returns the caller's errorValue.
            if (assemblyReport != null && assemblyReport.FirstOrDefault(item => item.Properties["OccID"].ValueString() == assembly.IDW) is ReportEntryLight assemblyRepEntry)
            {
                // An entry that is found but has no TotalWeight property, or a property with no
                // value holder, gives ValueHolder.Invalid rather than errorValue. This lets
                // callers tell a missing entry from a missing weight.
                if (!assemblyRepEntry.Properties.TryGetValue("TotalWeight", out var weightProp))
                    return ValueHolder.Invalid;

                return weightProp.ValueHolder ?? ValueHolder.Invalid;
            }

            return errorValue;
        }

        public static HashSet<BaseOccurrence> GetAllAccessories(this BaseAssemblyOcc assembly)
        {
            // Collects every child occurrence flagged as an accessory into a set, so the same
            // occurrence appears only once.
            return assembly.GetAllChildrenOccurrences().Where(child => child.IsAccessory).ToHashSet();
        }

        public static bool IsConnFanPoint(this IFanPointBase fanPoint, IConnectableOccurrence2D connectableObject)
        {
            // A null connectable object is never treated as having this fan point.
            if (connectableObject == null)
                return false;

            // The wires on each OccNPin pin of the object are checked. The fan point matches a
            // wire if it is that wire's second point or its second-to-last point; for MyPoints [P,
            // F, X, Q], these are F and X.
            if (connectableObject.GetConnectedPins().OfType<OccNPin>()
                .SelectMany(pin => pin.GetConnectedWires().OfType<OccNWireBase>())
                .ToList()
                .Any(wire => wire.MyPoints[1] == fanPoint.ID || wire.MyPoints[wire.MyPoints.Count - 2] == fanPoint.ID))
                return true;

            return false;
        }
    }
}
