/*
 * Reads a ribbon (flat) cable's data from its underlying HpD OccFlatCable and turns it into API
 * occurrences by matching IDs against the cable's Children. Each method opens data access with
 * HpdAccessBegin and closes it with HpdAccessEnd before returning. Any caught exception is passed
 * through ResolveAllExceptions and rethrown. GetBranches first builds one branch per indexer
 * cylinder with an empty wire list. It then places every wire onto the branches along its path
 * through AddWireToBranchesBetweenCps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Common
{
    internal static class OccRibbonCableExtension
    {
        internal static IEnumerable<IWire> GetWires(this IWireHost cable)
        {
            try
            {
                var apiOcc = cable as BaseOccurrence;
                var occHpd = apiOcc.HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                // Each HpD wire is converted to its API counterpart through the occurrence factory
                // and cast to IWire.
                var wires = (occHpd as OccFlatCable).Wires.Select(w => apiOcc._occFactory.GetApiOccurrence(w as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence) as IWire);
                apiOcc.HpdAccessEnd(occHpd);
                return wires;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();                
            }
        }

        internal static List<RibbonCableBranchInfo> GetBranches(this IRibbonCable cable)
        {
            try
            {
                var branches = new List<RibbonCableBranchInfo>();
                var apiOcc = cable as BaseOccurrence;
                // Anything other than an OccFlatCable comes back as null here and ends in an
                // ArgumentException.
                var occHpd = apiOcc.HpdAccessBegin(Enums.ApiDataReaderRequest.Full) as OccFlatCable;
                if (occHpd == null)
                    throw new Exceptions.ArgumentException("Flat cable not found.");

                var indexer = occHpd.Indexer;
                foreach (var cyl in indexer.GetCylinders())
                {
                    // Item1 of each point tuple is a child ID, and the points keep the indexer's
                    // order; an ID with no matching child leaves a null control point in the
                    // branch.
                    var pointsOfCyl = indexer.GetPointsOfCyl(cyl);
                    var cps = new List<IControlPoint>();
                    foreach (var pointsOfCylId in pointsOfCyl)
                    {
                        cps.Add((cable.Children.FirstOrDefault(c => c.ID == pointsOfCylId.Item1)) as IControlPoint);
                    }

                    var branch = new RibbonCableBranchInfo(cps, new List<IWireCommon>());
                    branches.Add(branch);
                }

                foreach (var wireHpd in occHpd.Wires)
                {
                    var pinsHpd = wireHpd.GetEndingPins().OfType<OccFlatSuperPin>().ToList();
                    // A super pin counts as the start if it holds an OccNodeStart directly or
                    // inside one of its virtual pins; the end pin is found the same way with
                    // OccNodeEnd, and only the first match is taken.
                    var startPinHpd = pinsHpd.FirstOrDefault(sp => sp.Children.OfType<OccNodeStart>().Any() || sp.Children.OfType<OccVirtualPin>().Any(vp => vp.Children.OfType<OccNodeStart>().Any()));
                    var endPinHpd = pinsHpd.FirstOrDefault(sp => sp.Children.OfType<OccNodeEnd>().Any() || sp.Children.OfType<OccVirtualPin>().Any(vp => vp.Children.OfType<OccNodeEnd>().Any()));

                    if (startPinHpd == null || endPinHpd == null)
                        throw new Exceptions.ArgumentException("Super pin not found on HpD occurrence.");

                    var startPin = cable.Children.FirstOrDefault(c => c.ID == startPinHpd.ID);
                    var endPin = cable.Children.FirstOrDefault(c => c.ID == endPinHpd.ID);

                    if (startPin == null || endPin == null)
                        throw new Exceptions.ArgumentException("Super pin not found on API occurrence.");

                    AddWireToBranchesBetweenCps(cable.Children.FirstOrDefault(c => c.ID == wireHpd.ID) as IWire, startPin as IControlPoint, endPin as IControlPoint, branches);
                }

                apiOcc.HpdAccessEnd(occHpd);
                return branches;

            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Walks backwards from the wire's end pin toward its start pin, adding the wire to every
        /// branch on the way. A branch running straight from startPin to endPin takes the wire and
        /// ends the walk. Otherwise the first branch ending at endPin takes it, and the search
        /// repeats with that branch's first control point as the new end. Example: with branches
        /// [S,X] and [X,E] and a wire from S to E, [X,E] takes the wire, then [S,X] matches S to X
        /// and takes it too. If no branch ends at the current end, the walk stops without error.
        /// </summary>
        private static void AddWireToBranchesBetweenCps(IWire wire, IControlPoint startPin, IControlPoint endPin, List<RibbonCableBranchInfo> branches)
        {
            var startToEndBranch = branches.FirstOrDefault(b => b.ControlPoints.First().ID == startPin.ID && b.ControlPoints.Last().ID == endPin.ID);
            if (startToEndBranch != null)
            {
                var index = branches.IndexOf(startToEndBranch);
                branches[index].Wires.Add(wire);
                return;
            }

            var cpBranches = branches.FirstOrDefault(b => b.ControlPoints.Last().ID == endPin.ID);
            if (cpBranches != null)
            {
                var index = branches.IndexOf(cpBranches);
                branches[index].Wires.Add(wire);
                AddWireToBranchesBetweenCps(wire, startPin, cpBranches.ControlPoints.First(), branches);
            }
        }
    }
}
