/*
 * Creates constraints that tie a control point to a snapped position, and tracks them for each
 * point so they can be removed later. CreatePointConstraint builds a point-on-face constraint when
 * the snap is constrainable, or a simple constraint to a support control point otherwise. It
 * records the result both in this helper's per-point map and in the shared SortedOccurrences
 * constraint list. DestroyPointConstraints reverses both records for one point, removes each
 * constraint from the organizer and disposes it.
 */
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Actuator.DataRequests;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
	// tato tridu pouzit v existujicich prikazech, ktere vytva constrainty tykajici se OccControlPoint
	public class CPConstraintHelper
	{
		/// <summary>
		/// Lives only in this instance, so DestroyPointConstraints finds only constraints created
		/// through the same helper.
		/// </summary>
		private readonly Dictionary<OccControlPoint, List<BaseOccConstraint>> _constraintMap;
		private readonly SortedOccurrences _sortedOccs;
		private readonly FlexBaseOrganizer _org;

		public CPConstraintHelper(FlexBaseOrganizer org, SortedOccurrences sortedOccRef)
		{
			_constraintMap = new Dictionary<OccControlPoint, List<BaseOccConstraint>>();
			_org = org;
			_sortedOccs = sortedOccRef;
		}

		public BaseOccConstraint CreatePointConstraint(OccControlPoint cp, SnappedPositionData snapped)
		{
			if (cp == null)
			{
				return null;
			}

			BaseOccConstraint occConstraint = null;

			// Constrainable is checked first, so a constrainable snap onto a support control point
			// still gets a face constraint.
			if (snapped.Constrainable)
			{
				occConstraint = RelationsContructor.SetupConstraintPointOnFace(
					_org,
					snapped.ToConstraintArgs(cp),
					false);
			}
			else if (snapped.MasterOccurrence is OccSupportControlPoint cpPlane)
			{
				occConstraint = RelationsContructor.SetupConstraintSimple(_org, cpPlane, cp, true).FirstOrDefault();
			}
			else
			{
				// Neither case applies, so the map and the shared list are left untouched.
				return null;
			}

			if (occConstraint != null)
			{
				// One point can collect several constraints over repeated calls; the list is
				// created on the first one.
				if (!_constraintMap.TryGetValue(cp, out var constraintList))
				{
					_constraintMap.Add(cp, constraintList = new List<BaseOccConstraint>());
				}

				constraintList.Add(occConstraint); // add for this point
				// The shared list may not exist yet and is created on first use.
				_sortedOccs.Constraints ??= new List<BaseOccConstraint>();
				_sortedOccs.Constraints.Add(occConstraint);	// separate global list of all constraints
				Log.WriteVerbose("Created constraint {0}", occConstraint.Name);
			}

			return occConstraint;
		}

		public void DestroyPointConstraints(OccControlPoint cp)
		{
			if (!_constraintMap.TryGetValue(cp, out var constraintList))
			{
				return;
			}

			foreach (var constraint in constraintList)
			{
				_sortedOccs.Constraints.Remove(constraint);
				_org.RemoveOccurrence(constraint);
				constraint.Dispose();
			}

			// The key is dropped after the loop, so a second call for the same point returns at
			// once.
			_constraintMap.Remove(cp);
		}
	}
}
