using System;
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Nh = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using Dsg = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers;
using QUADATO.Harness.ProjectCore.Tools.NailBoard;

namespace QUADATO.Harness.ProjectCore.Tools.NailBoard
{
	public static class NailboardDerivationUtilities
	{
		/// <summary>
		/// Determines if all parts of the occurrence can be derived as graphical accessory occurrence.
		/// </summary>
		/// <param name="occFromDesigner">Occurrence being proposed as graphical accesory</param>
		/// <returns>Value if object can be derived as graphical accessory occurrence in nailboard</returns>
		public static bool CanDeriveAsGraphicalAccessory(BaseOccurrence occFromDesigner)
		{
			// Special components that are connected or bundled take part in the harness and cannot
			// become plain graphics.
			if (occFromDesigner is Dsg.OccSpecialComponentBase specialComponent)
			{
				if (specialComponent.Connected || specialComponent.IsBundled)
					return false;
			}

			if (occFromDesigner is Dsg.OccConnector connector)
			{
				// A connector with any connected pin carries wiring and must stay a real
				// occurrence.
				if (connector.GetPins().Any(pin => pin.Connected))
					return false;
			}

			if (occFromDesigner is Dsg.OccLeadingPart leadingPart)
			{
				// Leading part can be part of graphical accesory only if it isn't attached
				// to any part (ie it doesn't have any leading points connected - doesn't
				// have any other path than virtual leading path).
				if (IsLeadingPartUsed(leadingPart))
					return false;
			}

			return true;
		}


		/// <summary>
		/// Determines if the leading part is used, i.e. any of its leading points has a path other than a virtual leading path.
		/// </summary>
		/// <param name="leadingPart">Leading part to test.</param>
		/// <returns>Flag indicating if leading part is used.</returns>
		private static bool IsLeadingPartUsed(Dsg.OccLeadingPart leadingPart)
		{
			return leadingPart.AllLeadingPoints
				.OfType<Dsg.OccControlPoint>()
				.Any(endPoint => endPoint.GetAllPaths().Any(path => !(path is Dsg.OccVirtualLeadingPath)));
		}

		/// <summary>
		/// Determines if plotted wire (leading path) store in designer occurrence should be converted to nailboard occurrence
		/// </summary>
		/// <param name="occFromDesigner">Occurrence being proposed to nailboard occurrence</param>
		/// <returns>Value if object should be derived as graphical accessory occurrence in nailboard</returns>
		public static bool ShouldBeDerivedAsGraphicalAccessory(BaseOccurrence occFromDesigner)
		{
			return occFromDesigner != null && occFromDesigner.IsGraphicalAccessory() && CanDeriveAsGraphicalAccessory(occFromDesigner);
		}

		/// <summary>
		/// Determines if endpoint leading part should be derived
		/// </summary>
		/// <param name="endPointLeading">End point leading part.</param>
		public static bool ShouldDeriveLeadingPartEndPoint(IEndPointLeadingPart endPointLeading)
		{
			var leadingPart = endPointLeading.LeadingPart;
			// A leading part that becomes a graphical accessory is drawn as graphics, so its end
			// point is not derived separately.
			return (leadingPart != null &&
				!NailboardDerivationUtilities.ShouldBeDerivedAsGraphicalAccessory(leadingPart) &&
				NailboardDerivationUtilities.ShouldDeriveLeadingPart(leadingPart));
		}

		/// <summary>
		/// Determines if leading path should be derived
		/// </summary>
		/// <param name="leadingPath">Leading path.</param>
		/// <returns>Flag if leading path should be derived</returns>
		public static bool ShouldDeriveLeadingPath(Dsg.OccVirtualLeadingPath leadingPath)
		{
			var leadingPart = leadingPath.LeadingPart;
			return leadingPart != null && !ShouldBeDerivedAsGraphicalAccessory(leadingPart) && ShouldDeriveLeadingPart(leadingPart);
		}

		/// <summary>
		/// Determines if the leading part should be derived
		/// </summary>
		/// <param name="leadingPart">Leading part.</param>
		/// <returns>Flag indicating if leading part should be derived.</returns>
		public static bool ShouldDeriveLeadingPart(Dsg.OccLeadingPart leadingPart)
		{
			// A leading part outside any master assembly is always derived; inside one, only when
			// something is attached to it.
			return leadingPart.GetMasterAssembly() == null || IsLeadingPartUsed(leadingPart);
		}

		/// <summary>
		/// Check if workOccId has any neighbour pin -- if yes then it is fanPoint
		/// </summary>
		public static bool ShouldBeFanPoint(IEnumerable<OccWire> wires, string workOccId)
		{
			// A wire that does not contain workOccId is scanned from index 0, so its first
			// neighbours are still checked.
			foreach (OccWire wireOcc in wires)
			{
				int pos = 0;
				List<string> pts = wireOcc.GetAllControlPoints();
				for (int i = 0; i < pts.Count; ++i)
				{
					if (pts[i] == workOccId)
					{
						pos = i; break;
					}
				}

				// Checks outward in both directions; the first point that is not a non-oriented
				// control point decides whether a pin is next.
				if (IsNextPointPin(pts, pos + 1, 1))
				{
					return true;
				}

				if (IsNextPointPin(pts, pos - 1, -1))
				{
					return true;
				}
			}
			return false;
		}

		public static bool IsNextPointPin(List<string> pts, int counter, int step)
		{
			// Non-oriented control points and unresolved IDs are stepped over; walking off either
			// end of the list means no pin.
			while (counter >= 0 && counter < pts.Count)
			{
				BaseOccurrence nextOcc = SelfControler<BaseOccurrence>.FindInstance(pts[counter]);
				if (nextOcc != null && !(nextOcc is OccNonOrientedControlPoint))
				{
					// Exact type comparison, so subclasses of these pin types do not count as
					// pins.
					return typeof(OccPin) == nextOcc.GetType() || typeof(OccConnectionPin) == nextOcc.GetType() || typeof(OccSuperPin) == nextOcc.GetType()
							|| typeof(OccVirtualPin) == nextOcc.GetType() || typeof(OccDummyPin) == nextOcc.GetType() || typeof(OccDummyPinVirtual) == nextOcc.GetType();
				}
				counter += step;
			}
			return false;
		}

		public static bool ShouldBeFanPoint(List<OccNWireBase> wires, string workOccId)
		{
			foreach (OccNWireBase wire in wires)
			{
				var pts = wire.MyPoints;
				// The first and last points are skipped, so only inner points of a nailboard wire
				// can be fan points, and i - 1 and i + 1 stay in range.
				for (int i = 1; i < pts.Count - 1; i++)
				{
					if (pts[i] == workOccId)
					{
						if (IsNextPointPin(pts, i - 1))
						{
							return true;
						}
						if (IsNextPointPin(pts, i + 1))
						{
							return true;
						}
						// Only the first occurrence of workOccId on each wire is examined.
						break;
					}
				}
			}
			return false;
		}

		public static bool IsNextPointPin(List<string> pts, int ind)
		{
			// Only the direct neighbour is checked; unlike the walking overload, a non-oriented
			// control point in between hides a pin.
			BaseOccurrence nextOcc = SelfControler<BaseOccurrence>.FindInstance(pts[ind]);
			if (nextOcc == null)
				return false;
			return typeof(OccNPin) == nextOcc.GetType() || typeof(OccPin) == nextOcc.GetType() || typeof(OccConnectionPin) == nextOcc.GetType()
					|| typeof(OccSuperPin) == nextOcc.GetType() || typeof(OccVirtualPin) == nextOcc.GetType() || typeof(OccDummyPin) == nextOcc.GetType() || typeof(OccDummyPinVirtual) == nextOcc.GetType();
		}

		/// <summary>
		/// Arranges the control points of given main paths of given harness (derivation algorithm).
		/// </summary>
		/// <param name="nailboard">Processed nailboard object.</param>
		/// <param name="noccs">Already converted occurrences in given harness.</param>
		/// <param name="designers">Designers connected to nailboard.</param>
		/// <param name="arrangeType">Type of control points arrangement.</param>
		/// <param name="defaultPos">Default start position</param>
		public static void ArrangeControlPoints(
			FlexNailboard nailboard,
			Dictionary<string, OccBaseNailWork> noccs,
			IEnumerable<FlexBaseDesigner> designers,
			ArrangeType arrangeType,
			ref Point3 defaultPos
		)
		{
			// defaultX is never changed here, so the final shift of defaultPos is always 0.2 along
			// X.
			float defaultX = -1e9f;
			// Works on a local copy so unarranged points and wires stack from the caller's start,
			// and the caller's position only moves by the final X shift.
			Point3 defaultPosition = defaultPos;

			OccNHarness hrnsOcc = null;
			// The first harness occurrence found is used; any other harness entries in the
			// dictionary are ignored.
			foreach (var item in noccs.Values)
			{
				hrnsOcc = item as OccNHarness;
				if (hrnsOcc != null)
					break;
			}

			if (hrnsOcc != null)
			{
				hrnsOcc.ArrangeHarnessType = arrangeType;

				OccNControlPath mainPath;
				// Each pass takes the next unarranged path; the loop relies on the arrange calls
				// marking that path as arranged, otherwise GetMainControlPath returns it again and
				// the loop never ends.
				do
				{
					mainPath = GetMainControlPath(nailboard, hrnsOcc, noccs);

					// A path with no points is skipped but still counts as a pass, so it must end
					// up arranged by other means or the loop repeats on it.
					if (mainPath != null && mainPath.MyPoints.Count > 0)
					{
						OccBaseNailWork mainPoint = GetMainControlPoint(mainPath);

						string endPoint = string.Empty;
						if (mainPoint is OccNControlPoint ctrlPoint)
						{
							endPoint = mainPoint.IDW;

							// Leading points are laid out toward +Y, all other control points
							// toward +Z.
							var preferedPlane = ctrlPoint is OccNLeadingPoint ? PreferedPlane.Yplus : PreferedPlane.Zplus;

							ctrlPoint.ArrangeRelationPoints(
								null,
								0f,
								preferedPlane,
								arrangeType == ArrangeType.Layout ? Point3.Zero : new Point3(ctrlPoint.Center.X, ctrlPoint.Center.Y, 0),
								mainPath.ID,
								arrangeType);
						}
						else if (mainPath is OccNWire wireOcc)
						{
							wireOcc.ArrangeConnectorPins(defaultPosition, true, FlexProject.CurrentProject.Settings.DefaultTextFont2D);

							// Each wire laid out this way is pushed 0.1 along Y so consecutive
							// wires do not overlap.
							defaultPosition += new Point3(0f, 0.1f, 0f);

							mainPoint = wireOcc.GetPathControlPoints().FirstOrDefault() as OccBaseNailWork;
							if (mainPoint is OccNWireNode node)
							{
								// For a wire node the recorded end point is the pin it stands for,
								// not the node itself.
								endPoint = node.Pin.IDW;
							}
							else
							{
								endPoint = mainPoint.IDW;
							}
						}

						hrnsOcc.AddMainPath(nailboard, designers, mainPath.IDW, endPoint ?? string.Empty);
					}

				}
				while (mainPath != null);

				// Control points no path reached are still placed, each one 0.1 further along Y
				// when arranging as outline.
				foreach (var item in noccs.Values)
				{
					if (item is OccNControlPoint cpt && cpt.DState == DerivationState.Derived)
					{
						Point3 pos = (arrangeType == ArrangeType.Layout) ? defaultPosition : new Point3(cpt.Center.X, cpt.Center.Y, 0);
						cpt.ArrangeSinglePoint(pos);
						defaultPosition += new Point3(0, 0.1f, 0f);
					}
				}

				foreach (var item in noccs.Values)
				{
					if (item is OccNFlatCable flatCable)
					{
						// A flat cable needs at least a start and an end point to be recorded as a
						// main path.
						if (flatCable.MyPoints != null && flatCable.MyPoints.Count >= 2)
						{
							hrnsOcc.AddMainPath(nailboard, designers, flatCable.IDW, flatCable.MainPoint.IDW);

							// The first point is cast without a check; a first point that is not a
							// flat point leads to a null dereference.
							var startPoint = (SelfControler<BaseOccurrence>.FindInstance(flatCable.MyPoints[0]) as OccNFlatPoint);
							var orig = arrangeType == ArrangeType.Layout ? Point3.Zero : new Point3(startPoint.Center.X, startPoint.Center.Y, 0);
							startPoint.ArrangeRelationPoints(flatCable, null, 0, 0, 1, true, 0, orig);
						}
					}
				}
				defaultPos += new Point3((defaultX > -1e9f ? defaultX : 0) + 0.2f, 0f, 0f);
			}
		}

		/// <summary>
		/// Obtains the main control path.
		/// </summary>
		/// <param name="nailboard">Current nailboard</param>
		/// <param name="hrnsOcc">Processed occurrence.</param>
		/// <param name="noccs">Already converted occurrences in given harness.</param>
		/// <returns>main control path</returns>
		public static OccNControlPath GetMainControlPath(
			FlexNailboard nailboard,
			OccNHarness hrnsOcc,
			Dictionary<string, OccBaseNailWork> noccs)
		{
			OccNControlPath mainPath = null;
			// Main paths stored on the harness in the nailboard take priority, so a re-derivation
			// keeps their previous order.
			OccNHarness occNHarnessFromCopiedGeninfo = (nailboard.GetOccurrenceByIDW(hrnsOcc) as OccNHarness);
			if (occNHarnessFromCopiedGeninfo != null)
			{
				foreach (var oldSubharness in occNHarnessFromCopiedGeninfo.MainPaths)
				{
					if (noccs.Keys.Any(key => key == oldSubharness.MainPathIDW))
					{
						var path = noccs[oldSubharness.MainPathIDW] as OccNControlPath;
						if (path != null && !path.IsArranged)
							return path;
					}
				}
			}

			mainPath = null;

			// Otherwise the unarranged path with the highest InitRate wins; on ties the first one
			// met in dictionary order is kept.
			int maxInitRate = -1000000000;
			foreach (var item in noccs.Values)
			{
				if (item is OccNControlPath path && !path.IsArranged)
				{
					if (path.InitRate > maxInitRate)
					{
						maxInitRate = path.InitRate;
						mainPath = path;
					}
				}
			}

			return mainPath;
		}

		/// <summary>
		/// Obtains the main control point.
		/// </summary>
		/// <param name="mainPath">The main path.</param>
		/// <returns>Main control point.</returns>
		public static OccNControlPoint GetMainControlPoint(OccNControlPath mainPath)
		{
			OccNControlPoint mainPoint = null;
			// Returns the first control point whose segment flag is set, or the first control
			// point at all when no flag is set; null when the path has none.
			for (int i = 0; i < mainPath.MyPoints.Count; i++)
			{
				if (SelfControler<BaseOccurrence>.FindInstance(mainPath.MyPoints[i]) is OccNControlPoint pathPoint)
				{
					if (mainPoint == null)
						mainPoint = pathPoint;
					// Indices past the last segment reuse the last segment flag, since a path can
					// have one point more than it has segments.
					if (mainPath.MySegments[(i < mainPath.MySegments.Count) ? i : mainPath.MySegments.Count - 1])
					{
						mainPoint = pathPoint;
						break;
					}
				}
			}

			return mainPoint;
		}

		/// <summary>
		/// Adds the generated occurrences.
		/// </summary>
		/// <param name="nailboard">Current nailboard</param>
		/// <param name="workHrnsId">The work HRNS identifier.</param>
		/// <param name="noccs">Already converted occurrences in given harness.</param>
		public static void AddNewGeneratedOccs(FlexNailboard nailboard, string workHrnsId, Dictionary<string, OccBaseNailWork> noccs)
		{
			// Nothing is added when workHrnsId is missing or is not a harness.
			OccNHarness hrnsOcc = (noccs.ContainsKey(workHrnsId) ? noccs[workHrnsId] as OccNHarness : null);

			if (hrnsOcc != null)
			{
				foreach (var item in nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode>(hrnsOcc))
				{
					// Keys are "n" plus the ID; Add throws if a key is already present, so this
					// must run once per dictionary.
					noccs.Add("n" + item.ID, item);
				}

				foreach (var item in nailboard.GetSlavedOccs<OccNFanInWire, OccNFanInWire>(hrnsOcc))
				{
					noccs.Add("n" + item.ID, item);
				}

				foreach (var item in nailboard.GetSlavedOccs<OccNFanInPin, OccNFanInPin>(hrnsOcc))
				{
					noccs.Add("n" + item.ID, item);
				}

				foreach (var item in nailboard.GetSlavedOccs<OccNWirePath, OccNWirePath>(hrnsOcc))
				{
					noccs.Add("n" + item.ID, item);
				}

				foreach (var item in nailboard.GetSlavedOccs<OccNConnectorSymbol, OccNConnectorSymbol>(hrnsOcc))
				{
					noccs.Add("n" + item.ID, item);
				}

				foreach (var item in nailboard.GetSlavedOccs<OccNConnectorTable, OccNConnectorTable>(hrnsOcc))
				{
					noccs.Add("n" + item.ID, item);
				}

				foreach (var item in nailboard.GetSlavedOccs<OccNBaseComponentTable, OccNBaseComponentTable>(hrnsOcc))
				{
					noccs.Add("n" + item.ID, item);
				}

				foreach (var item in nailboard.GetSlavedOccs<OccNSpliceSpider, OccNSpliceSpider>(hrnsOcc))
				{
					noccs.Add("n" + item.ID, item);
				}

				foreach (var item in nailboard.GetSlavedOccs<OccNBaseComponentSymbol, OccNBaseComponentSymbol>(hrnsOcc))
				{
					noccs.Add("n" + item.ID, item);
				}

				foreach (var item in nailboard.GetSlavedOccs<OccNTieSymbol, OccNTieSymbol>(hrnsOcc))
				{
					noccs.Add("n" + item.ID, item);
				}

				foreach (var item in nailboard.GetSlavedOccs<OccNLabelSymbol, OccNLabelSymbol>(hrnsOcc))
				{
					noccs.Add("n" + item.ID, item);
				}
			}
		}
	}
}
