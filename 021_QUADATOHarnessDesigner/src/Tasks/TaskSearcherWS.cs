/*
 * Runs a chosen set of design checks over the occurrences of a designer organizer and gathers one
 * TaskInfo for each problem found. DoSearch is the entry point. It updates the current view. For
 * the path collision check it also makes path, control point, environment and coordinate-system
 * renderables traversable for a while. It then walks the occurrences that belong to the
 * configuration and calls each helper whose TASK_TYPE flag is set in the filter. Name counts and
 * library versions are collected during the walk and turned into tasks afterwards, and the
 * terminal strip checks run once after the walk. The finally block puts back every selectability
 * it saved, and all helpers read the organizer from _org, which DoSearch overwrites with its
 * argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using static QUADATO.Harness.Graphics.GraphicsLibrary;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.ProjectCore.Tools.Designer;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.MathLib.Interpolation;
using QUADATO.Harness.Actuator.Tasks;
using CoreUtils = QUADATO.Harness.Core.Utils.Utils;

namespace QUADATO.Harness.Designer.Tasks
{
	/// <summary>
	/// Each private Test helper looks at one occurrence, returns early when the occurrence is not a
	/// type the check concerns, and appends zero or more tasks to the list it is given; the Create
	/// helpers instead scan every terminal strip of the organizer.
	/// </summary>
	public class TaskSearcherWS : ITaskSearcher
	{
		/// <summary>
		/// Organizer queried by the helpers; set by the constructor and replaced at the start of
		/// every DoSearch call, so helpers always work on the organizer passed to the latest
		/// search.
		/// </summary>
		FlexBaseOrganizer _org = null;

		public TaskSearcherWS(FlexBaseOrganizer org)
		{
			_org = org;
		}

		/// <summary>
		/// Returns the tasks for the flags set in filter. On an exception the error is logged and
		/// shown, and the tasks gathered up to that point are returned instead of rethrowing.
		/// </summary>
		public List<TaskInfo> DoSearch(FlexBaseOrganizer org, TASK_TYPE filter, List<string> customFilter)
		{
			// The view is updated before any check reads renderables, scene nodes or geometries.
			if (org.CurrentView is GraphicsControl_New)
			{
				(org.CurrentView as GraphicsControl_New).UpdateScene(true);
			}

			_org = org;

			List<TaskInfo> infos = new List<TaskInfo>();
			// Maps an upper-cased occurrence name to how many checked occurrences carry it; filled
			// by FillNamesDictionary and read after the walk.
			Dictionary<string, int> dictPartsCount = new Dictionary<string, int>();
			// Maps a library GUID to a map from version number to the ID of the first occurrence
			// seen with that version; a GUID with more than one version later yields a
			// DifferentVersionTask.
			Dictionary<string, Dictionary<int, string>> relGuid_Versions = new Dictionary<string, Dictionary<int, string>>();
			// renderables whose selectability is changed for the collision check
			Dictionary<IRenderable, SegSelectability> segSelectabilitiesAll = new Dictionary<IRenderable, SegSelectability>();

			try
			{
				// deactivate active dim
				if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.PATH_COLLISION))
				{
					// SetNativeSelection returns the previous selectability, and that value is
					// stored so finally can restore it. The ContainsKey guard ensures a renderable
					// reached twice is switched only once, so its first, original value is kept
					// rather than an already-traversable one.
					foreach (var occ in org.GetOrganizerOccurrences())
					{
						if (occ is OccControlPath && occ.Visible)
						{
							var environmentObject = ((BaseGraphOccWsp)occ).GetRenderable();
							if (!segSelectabilitiesAll.ContainsKey(environmentObject))
							{
								segSelectabilitiesAll.Add(environmentObject, GraphicsLibrary.Instance.SetNativeSelection(environmentObject, SegSelectability.TRAVERSABLE));
							}
							// _org was already set to org above, so slaved control points come
							// from the organizer being searched.
							foreach (var occControlPoint in _org.GetSlavedOccsIs<OccControlPoint, OccControlPoint>(occ))
							{
								environmentObject = occControlPoint.GetRenderable();
								if (environmentObject != null && !segSelectabilitiesAll.ContainsKey(environmentObject))
								{
									segSelectabilitiesAll.Add(environmentObject, GraphicsLibrary.Instance.SetNativeSelection(environmentObject, SegSelectability.TRAVERSABLE));
								}
							}
						}
					}
					// Environment objects of the current view, flattened through all their
					// children, get the same treatment.
					foreach (var environmentObject in _org.CurrentView.EnvironmentObjects.ChildrenFlat())
					{
						if (!segSelectabilitiesAll.ContainsKey(environmentObject))
						{
							segSelectabilitiesAll.Add(environmentObject, GraphicsLibrary.Instance.SetNativeSelection(environmentObject, SegSelectability.TRAVERSABLE));
						}
					}
					// Every child renderable of every coordinate system is included as well, not
					// only those of visible ones.
					foreach (var planeRenderable in _org.GetOrganizerOccurrencesIs<OccCoordinateSystemBase, OccCoordinateSystemBase>()
						.Select(occ => occ.GetRenderable())
						.SelectMany(p => p.ChildrenFlat()))
					{
						if (!segSelectabilitiesAll.ContainsKey(planeRenderable))
						{
							segSelectabilitiesAll.Add(planeRenderable, GraphicsLibrary.Instance.SetNativeSelection(planeRenderable, SegSelectability.TRAVERSABLE));
						}
					}
				}
				// Computed once before the walk; when the project has no harness at all, the
				// harness assignment check is skipped for every occurrence.
				bool harnessExists = _org.GetOrganizerOccurrences<OccHarness, OccHarness>().Any();

				// Each enabled flag runs its helper independently, so one occurrence can produce
				// tasks from several checks, and the tasks appear in walk order, check by check.
				foreach (BaseOccurrence occ in org.GetOrganizerOccurrences())
				{
					if ((org as FlexDesigner).IsPartOfConfiguration(occ))
					{
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.NOT_CONNECTED))
							TestNodeEnd(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.BEND))
							TestBendRadius(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.PATH_COLLISION))
							TestCollision(occ, infos, segSelectabilitiesAll);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.ADD_ATTACHED))
							TestAdd_attached(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.MORE_ATTACHED))
							TestMore_Attached(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.CHECK_LIBRARY_DIFFERENT_VERSIONS))
							FillLibGuidVersionsDictionary(occ, relGuid_Versions);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.NON_UNIQUE_NAME))
							FillNamesDictionary(occ, dictPartsCount);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.HARNESS) && harnessExists)
							TestHarness(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.DIAMETER))
							TestDiameter(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.SURFACE_PROT))
							TestSurface(occ, infos);
						// STRIP_LEN runs both the wire node strip length check and the cable strip
						// length check on the same occurrence.
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.STRIP_LEN))
						{
							TestStripLen(occ, infos);
							TestCableStripLen(occ, infos);
						}
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.CHECK_LIBRARY_PART_FOR_HIGHER_VERSION))
							TestLibraryPartCheckHigherVersion(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.CHECK_LIBRARY_PART_FOR_STATUS))
							TestLibraryPartCheckStatus(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.CHECK_IMPORTED_PARTS_TIMESTAMPS))
							Test_Imported_parts_timestamps(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.EL_CLASS))
							TestElClass(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.EL_SEPARATION))
							TestElSeparationCode(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.FIXED_LENGTH_CHECK))
							TestFixedLength(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.EMPTY_BUNDLE))
							TestEmptyBundl(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.EMPTY_TWIST))
							TestEmptyTwist(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.EMPTY_CABLE_UNIT))
							TestEmptyCableUnit(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.EMPTY_WIRE_HARNESS))
							TestEmptyWireHarness(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.CHECK_ATTACHED_FOR_SIZE))
							Test_attached_for_size(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.CAVITY_SIZE_WIRE))
							Test_cavitySize_against_wireSize(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.LATENT_WIRE))
							TestCableLatentWire(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.NON_ROUTET_WIRE))
							TestWireNotRoutet(occ, infos);
						if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.RP_PART_INUSE) && occ != null)
						{
							// && binds tighter than ||, so the IsFreeWire condition applies only
							// to OccWire; the cast to IOccRapidPrototypeable is made only for
							// these five kinds.
							if (occ is OccConnector || occ is OccWire && (occ as OccWire).IsFreeWire || occ is OccCable ||
							    occ is OccSpecialComponentBase || occ is OccFlatCable)
							{
								if (((IOccRapidPrototypeable)occ).RapidPrototype)
									infos.Add(new TaskRPPartExists(occ, org));
							}
						}
						if (filter.HasFlag(TASK_TYPE.INVALID_CABLE_UNIT))
						{
							TestCableUnitValidity(occ, infos);
						}
					}
				}

				OccHarness h = null;
				bool hasSameParentHarness = false;
				// A name counted more than once gives a task only when some later occurrence with
				// that name has the same parent harness as the first one; the loop stops at the
				// first match. Example: two names under harness H1 give a task, one under H1 and
				// one under H2 give none.
				foreach (var kv in dictPartsCount)
				{
					if (kv.Value != 1)
					{
						// check that they are on the same Harness
						hasSameParentHarness = false;
						List<BaseOccurrence> occs = _org.GetOccurrencesByName(kv.Key).ToList();
						h = occs[0].GetParentHarness();
						for (int i = 1; i < occs.Count; i++)
						{
							if (h == occs[i].GetParentHarness())
							{
								hasSameParentHarness = true;
								break;
							}
						}

						if (hasSameParentHarness)
							infos.Add(new TaskDuplicitOccurrenceNames(kv.Key, _org));
					}
				}

				// A GUID mapped to two or more versions produces one DifferentVersionTask carrying
				// one occurrence ID per version.
				foreach (var kv in relGuid_Versions)
				{
					if (kv.Value.Count != 1)
						infos.Add(new DifferentVersionTask(kv.Value.Values, _org, kv.Key));
				}

				// These checks read every terminal strip of the organizer rather than single
				// occurrences, so they run once after the walk and are not limited by
				// IsPartOfConfiguration.
				if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.INVALID_TERMINAL_STRIP))
				{
					CreateDuplicitTerminalDevicePositionTasks(infos);
					CreateDuplicitTerminalDesignationTasks(infos);
					CreateEmptyTerminalDevicePositionTasks(infos);
					CreateEmptyTerminalDesignationTasks(infos);
				}
				return infos;
			}
			catch (Exception ex)
			{
				// The message box is shown on top of logging; the partial list is still returned
				// to the caller.
				Log.WriteException(ex);
				FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, FlexMessageBox.Buttons.YES_NO, ex.Message);
				return infos;
			}
			finally
			{
				// always reactivate dim
				if (CoreUtils.TestFlag((long)filter, (long)TASK_TYPE.PATH_COLLISION))
				{
					// Runs on success and on failure alike; when the flag was not set nothing was
					// saved, so nothing is restored.
					foreach (var occ in segSelectabilitiesAll)
					{
						GraphicsLibrary.Instance.SetNativeSelection(occ.Key, occ.Value);
					}
				}
			}
		}

		/// <summary>
		/// Adds one TaskEmptyTerminalDesignation per null or empty designation value, so a
		/// connector with two empty levels gets two tasks. Every graphical subordinate of a
		/// terminal strip is cast to OccConnector.
		/// </summary>
		private void CreateEmptyTerminalDesignationTasks(List<TaskInfo> tasks)
		{
			IEnumerable<BaseOccurrence> terminalStrips = _org.GetOrganizerOccurrences(typeof (OccTerminalStrip));
			foreach (var strip in terminalStrips)
			{
				var terminalStrip = (OccTerminalStrip) strip;
				foreach (var occ in terminalStrip.GetAllGraphicalSuborderedObjects())
				{
					var connector = (OccConnector) occ;
					foreach (string terminalLevelDesignation in connector.TerminalLevelDesignations.Values)
					{
						if(terminalLevelDesignation.IsNullOrEmpty())
							tasks.Add(new TaskEmptyTerminalDesignation(connector, _org));
					}
				}
			}
		}

		/// <summary>
		/// One TaskEmptyTerminalDevicePosition per terminal connector whose device position is null
		/// or empty, across all strips.
		/// </summary>
		private void CreateEmptyTerminalDevicePositionTasks(List<TaskInfo> tasks)
		{
			IEnumerable<BaseOccurrence> terminalStrips = _org.GetOrganizerOccurrences(typeof(OccTerminalStrip));
			foreach (var strip in terminalStrips)
			{
				var terminalStrip = (OccTerminalStrip)strip;
				foreach (var occ in terminalStrip.GetAllGraphicalSuborderedObjects())
				{
					var connector = (OccConnector)occ;
					if (connector.TerminalDevicePosition.IsNullOrEmpty())
						tasks.Add(new TaskEmptyTerminalDevicePosition(connector, _org));
				}
			}
		}

		/// <summary>
		/// Within each connector, designations are grouped by value and each value used by more
		/// than one level gives one task. Example: levels {1:"A", 2:"A", 3:"B"} give one task for
		/// "A". Empty values are grouped too, so two empty levels add a duplicate task besides the
		/// empty-designation tasks.
		/// </summary>
		private void CreateDuplicitTerminalDesignationTasks(List<TaskInfo> tasks)
		{
			IEnumerable<BaseOccurrence> terminalStrips = _org.GetOrganizerOccurrences(typeof (OccTerminalStrip));
			var terminalsCollection =
				from strip in terminalStrips 
				let terminalStrip = (OccTerminalStrip) strip
				from occ in terminalStrip.GetAllGraphicalSuborderedObjects()
				select (OccConnector)occ;

			foreach (var connector in terminalsCollection)
			{
				foreach (var group in from pair in connector.TerminalLevelDesignations
									  group pair by pair.Value
										  into grouping
										  where grouping.Count() > 1
										  select grouping)
				{
					tasks.Add(new TaskDuplicitTerminalDesignation(group.Key, connector, _org));
				}
			}
		}

		/// <summary>
		/// Connectors of one strip are grouped by device position, and each shared position yields
		/// one task that holds the first connector and the IDs of the whole group. The grouping is
		/// per strip, so equal positions on different strips are not compared.
		/// </summary>
		private void CreateDuplicitTerminalDevicePositionTasks(List<TaskInfo> tasks)
		{
			IEnumerable<BaseOccurrence> terminalStrips = _org.GetOrganizerOccurrences(typeof(OccTerminalStrip));
			foreach (var strip in terminalStrips)
			{
				var terminalsCollection = ((OccTerminalStrip) strip).GetAllGraphicalSuborderedObjects();

				foreach (var group in from occ in terminalsCollection
									  group occ by (occ as OccConnector).TerminalDevicePosition
										  into grouping
										  where grouping.Count() > 1
										  select grouping)
				{
					string[] groupIDS = group.Select(occ => occ.ID).ToArray();
					BaseOccurrence firstOcc = group.First();
					tasks.Add(new TaskDuplicitTerminalDevicePosition(group.Key, firstOcc as OccConnector, groupIDS, _org));
				}
			}
		}
		/// <summary>
		/// OccTwist occurrences are excluded here and handled by TestEmptyTwist, so one object
		/// never gets both tasks; as in the neighbouring checks, the task is added only when the
		/// static test returns false.
		/// </summary>
		private void TestEmptyBundl(BaseOccurrence bo, List<TaskInfo> l)
		{
			if (bo is OccBundle && !(bo is OccTwist) && !EmptyBundleTask.TestBundle(bo, _org))
				l.Add(new EmptyBundleTask(bo));
		}

		private void TestEmptyTwist(BaseOccurrence bo, List<TaskInfo> l)
		{
			if (bo is OccTwist && !EmptyTwistTask.TestTwist(bo, _org))
				l.Add(new EmptyTwistTask(bo));
		}

		private void TestEmptyCableUnit(BaseOccurrence bo, List<TaskInfo> l)
		{
			var cableUnit = bo as OccCableUnit;
			if (cableUnit != null && !TaskUnusedCableUnit.TestEmptyCableUnit(cableUnit, _org))
				l.Add(new TaskUnusedCableUnit(cableUnit));
		}

		private void TestEmptyWireHarness(BaseOccurrence bo, List<TaskInfo> l)
		{
			var wireHarness = bo as OccHarness;
			if (wireHarness != null && !TaskUnusedWireHarness.TestEmptyWireHarness(wireHarness, _org))
				l.Add(new TaskUnusedWireHarness(wireHarness));
		}

		/// <summary>
		/// Reports a node that has no connected pin but does have a wire. Shield wires are skipped,
		/// and cable shields are reported through TestShieldConnected instead of as ordinary
		/// unattached wires.
		/// </summary>
		private void TestNodeEnd(BaseOccurrence bo, List<TaskInfo> infos)
		{
			var currentNode = bo as OccNode;
			if (currentNode == null)
				return;

			if (currentNode.GetConnectedPin()!=null)
				return;
			var wire = currentNode.GetWire() as BaseOccurrence;
			if (wire == null || wire is OccShieldWire)
				return;

			OccCablesShieldGraphCond shield;
			if ((shield = wire as OccCablesShieldGraphCond) != null)
			{
				if (!TestShieldConnected(shield, currentNode))
					infos.Add(new NotAttachedShieldWireTask(shield, currentNode));
				// Returning here keeps a shield from also receiving a NotAttachedWireTask below.
				return;
			}

			infos.Add(new NotAttachedWireTask(wire, currentNode));
		}

		/// <summary>
		/// Connected when this node or the corresponding node of shield.ShieldWire has a pin; a
		/// missing ShieldWire or corresponding node makes that side count as unconnected. Called
		/// only after occNode was found without a pin, so in practice the second side decides.
		/// </summary>
		private bool TestShieldConnected(OccCablesShieldGraphCond shield, OccNode occNode)
		{
			bool isConnected = occNode.GetConnectedPin() != null;

			var otherShieldNode = shield.ShieldWire?.GetCorrespondingNode(occNode);

			isConnected |= otherShieldNode?.GetConnectedPin() != null;

			return isConnected;
		}

		private void TestBendRadius(BaseOccurrence bo, List<TaskInfo> l)
		{
			OccControlPath o = bo as OccControlPath;
			if (o == null)
				return;
			if (o.HasBendOver)
			{
				l.Add(new BendRadiusTask(o));
			}
		}

		/// <summary>
		/// Handles only visible control paths and flat cables. Each type supplies the scene nodes
		/// to test, a distance and the points near which hits are ignored, and every merged
		/// intersection polyline left after filtering becomes one PathCollisionTask.
		/// </summary>
		private void TestCollision(BaseOccurrence bo, List<TaskInfo> taskList, Dictionary<IRenderable, SegSelectability> selectables)
		{
			if (!bo.Visible) return;
			IEnumerable<SceneNode> nodes = null;
			double dist = -1;
			List<Point3> excludedPoints;
			FlexColor color = FlexColor.Invalid;
			IGraphicsLibrary grLib = SimpleIoCContainer.GetInstance<IGraphicsLibrary>();

			Dictionary<SceneNode, Point3ListList> result;
			Dictionary<SceneNode, Point3ListList> collisions = null;

			if (CoreUtils.ObjectIs<OccControlPath>(bo))
			{
				OccControlPath path = (OccControlPath) bo;
				nodes = path.GetPolycylinders().Select(pcyl => pcyl.Node);
				// Example: radius 5 gives dist 10, so any intersection with a point within 10 of a
				// control point is dropped.
				dist = (float)path.Radius * 2;
				excludedPoints = nodes.SelectMany(n => n.Geometries).OfType<PolycylinderGeometryInterpolated>()
					.SelectMany(g => g.ControlPointList).Select(pcp => pcp.Coordinates).ToList();
				color = path.GetColorBroken();
			}
			else if (CoreUtils.ObjectIs<OccFlatCable>(bo))
			{
				OccFlatCable cable = (OccFlatCable) bo;
				nodes = cable.FlatPathRnd.Node.ToOneItemArray();
				// Diagonal of the cross-section times 1.3; width 4 and height 3 give 5 × 1.3 =
				// 6.5.
				dist = Math.Sqrt(cable.Width*cable.Width + cable.Height*cable.Height)*1.3;
				FlatPathGeometryInterpolated fg =
					cable.FlatPathRnd.Node.Geometries.OfType<FlatPathGeometryInterpolated>().FirstOrDefault();
				// Branch points are deduplicated before their coordinates are taken, so a point
				// shared by branches is listed once.
				excludedPoints =
					fg.GetBranches()
						.SelectMany(b => fg.GetBranchPoints(b))
						.Distinct()
						.Select(fcp => fcp.Coordinates)
						.ToList();
				color = cable.StripeColor;
			}
			else
				return;

			result = new Dictionary<SceneNode, Point3ListList>();
			IGraphicsControl grControl = _org.CurrentView;
			foreach (var node in nodes)
			{
				foreach (Geometry1 geo in node.Geometries)
				{
					Log.WriteVerbose($"Collision check {bo.Name}: node {GuidUtils.GUIDtoString(node.ID)}, geometryID {geo.InternalId}");
					// The collisions dictionary is refilled for each geometry.
					// Its entries are merged into result per scene node, so hits from several
					// geometries accumulate.
					grLib.GetCollidingGeometries(grControl, node, geo, out collisions);
					foreach (var item in collisions)
					{
						Point3ListList implists;
						if (result.TryGetValue(item.Key, out implists))
						{
							implists.AddRange(item.Value);
						}
						else
						{
							result.Add(item.Key, item.Value);
						}
					}

				}
			}

			// A polyline survives only when every one of its points is farther than dist from
			// every excluded point, so a single close point drops the whole polyline; the
			// survivors are merged and each merged group is one task.
			foreach (Point3ListList item in R3DCollisionHighlight.MergeIntersectionPolylines(result.Values.SelectMany(l => l)
				.Where(l => l.All((p) => excludedPoints.All((ep) => Math3D.DistanceD(ep, p) > dist)))))
			{
				taskList.Add(new PathCollisionTask(bo, color, item));
			}
		}

		/// <summary>
		/// For pins of type wPIN this reports more than one plug, seal or wire terminal of a kind,
		/// then, for pins that are none of the three super-pin kinds, a redundant plug, seal or
		/// terminal found by TestPin.
		/// </summary>
		private void TestMore_Attached(BaseOccurrence occ, List<TaskInfo> l)
		{
			if (occ.Type == OCC_TYPE.wPIN)
			{
				if (TaskMultiplicatedAttachedPartsOnPin.TestMultiplicatedAttachedPartsOnPin(occ, OCC_TYPE.wCAVITY_PLUG, _org))
				{
					l.Add(new TaskMultiplicatedAttachedPartsOnPin(occ, OCC_TYPE.wCAVITY_PLUG));
				}

				if (TaskMultiplicatedAttachedPartsOnPin.TestMultiplicatedAttachedPartsOnPin(occ, OCC_TYPE.wCAVITY_SEAL, _org))
				{
					l.Add(new TaskMultiplicatedAttachedPartsOnPin(occ, OCC_TYPE.wCAVITY_SEAL));
				}

				if (TaskMultiplicatedAttachedPartsOnPin.TestMultiplicatedAttachedPartsOnPin(occ, OCC_TYPE.wWIRE_TERMINAL,
					_org))
				{
					l.Add(new TaskMultiplicatedAttachedPartsOnPin(occ, OCC_TYPE.wWIRE_TERMINAL));
				}

				IOccPin occIOccPin = occ as IOccPin;
				if (occIOccPin != null && !occIOccPin.IsTypeof<OccSuperPin>() && (!occIOccPin.IsTypeof<OccFlatSuperPin>()) && (!occIOccPin.IsTypeof<OccInLineSuperPin>()))
				{
					bool isSealMissing, isPlugMissing, isSealRedundant, isPlugRedundant, isTerminalMissing, isTerminalRedundant;
					// TestPin fills all six flags at once; this method reads only the redundant
					// ones, and TestAdd_attached reads the missing ones.
					TaskRequiredAttachedPart.TestPin(occIOccPin, _org, out isSealMissing, out isPlugMissing, out isTerminalMissing,
						out isPlugRedundant, out isSealRedundant, out isTerminalRedundant);

					if (isPlugRedundant)
					{
						l.Add(new TaskRedundantPlugOnPin(occIOccPin.GetCavityPlug(), occIOccPin));
					}

					if (isSealRedundant)
					{
						l.Add(new TaskRedundantSealOnPin(occIOccPin.GetCavitySeal(), occIOccPin));
					}

					if (isTerminalRedundant)
					{
						l.Add(new TaskRedundantTerminalOnPin(occIOccPin.GetTerminalOnPin() as BaseOccurrence, occIOccPin));
					}
				}
			}

			BaseOccurrence topOcc = _org.GetMasterOccsFirstIs<OccCablesSubpart>(occ);
			if (topOcc is OccCablesTwist ||
				topOcc is OccCablesInsulator ||
				topOcc is OccCablesShield)
				return;

			// The open, splice and bifurcation points of a cable are virtual pins (wPIN) in the project
			// model, so their wire terminals were checked with the pins above; no other type code means them.
		}

		/// <summary>
		/// Reports missing parts in three ways: a seal, plug or terminal missing on an ordinary
		/// pin; a plug or seal that TestMutiplePinSealRequired says needs a pin; and a node whose
		/// connected pin lacks a terminal for it.
		/// </summary>
		private void TestAdd_attached(BaseOccurrence occ, List<TaskInfo> l)
		{
			if (occ.Type == OCC_TYPE.wPIN)
			{
				IOccPin occIOccPin = occ as IOccPin;
				if (occIOccPin!=null && !occIOccPin.IsTypeof<OccSuperPin>() && (!occIOccPin.IsTypeof<OccFlatSuperPin>()) && (!occIOccPin.IsTypeof<OccInLineSuperPin>()))
				{
					bool isSealMissing, isPlugMissing, isSealRedundant, isPlugRedundant, isTerminalMissing, isTerminalRedundant;
					TaskRequiredAttachedPart.TestPin(occIOccPin, _org, out isSealMissing, out isPlugMissing, out isTerminalMissing,
						out isPlugRedundant, out isSealRedundant, out isTerminalRedundant);

					if (isSealMissing)
					{
						l.Add(new TaskRequiredAttachedPart(occ, occIOccPin.PinParentPart, OCC_TYPE.wCAVITY_SEAL));
					}

					if (isPlugMissing)
					{
						l.Add(new TaskRequiredAttachedPart(occ, occIOccPin.PinParentPart, OCC_TYPE.wCAVITY_PLUG));
					}

					if (isTerminalMissing)
					{
						l.Add( new TaskRequiredAttachedPart( occ, occIOccPin.PinParentPart, OCC_TYPE.wWIRE_TERMINAL ) );
					}
				}

			}

			if (occ.Type == OCC_TYPE.wCAVITY_PLUG || occ.Type == OCC_TYPE.wCAVITY_SEAL)
			{
				if (TaskRequiredAttachedPart.TestMutiplePinSealRequired(occ))
				{
					// The plug or seal is passed as both the task occurrence and its owner, with
					// wPIN as the required type.
					l.Add(new TaskRequiredAttachedPart(occ, occ, OCC_TYPE.wPIN));
				}
			}

			// Nodes of subparts whose first OccCablesSubpart master is a twist, insulator or
			// shield skip the node terminal check below.
			BaseOccurrence topOcc = _org.GetMasterOccsFirstIs<OccCablesSubpart>(occ);
			if (topOcc is OccCablesTwist ||
				topOcc is OccCablesInsulator ||
				topOcc is OccCablesShield)
				return;

			OccNode node = occ as OccNode;
			IOccPin pin = node?.GetConnectedPin();

			if (pin == null)
				return;

			// When the terminal test fails, the task owner is the node's wire, replaced by the top
			// cable when the wire is a cable subpart that has one.
			if (!TaskRequiredAttachedPart.TestPinTerm(node, pin, _org))
			{
				BaseOccurrence meb = node.GetWire() as BaseOccurrence;
				if (meb == null) return;

				IOccCablesSubpart subpart = meb as IOccCablesSubpart;
				if (subpart?.GetTopCable() != null)
					meb = subpart.GetTopCable() as BaseOccurrence;

				l.Add(new TaskRequiredAttachedPart(node, meb, OCC_TYPE.wWIRE_TERMINAL));
			}

		}

		private void Test_cavitySize_against_wireSize(BaseOccurrence occ, List<TaskInfo> l)
		{
			// Exact type comparison: subclasses of OccPin or OccVirtualPin are not tested here,
			// unlike the is-checks used elsewhere.
			if (occ.GetType() == typeof(OccPin) ||
				occ.GetType() == typeof(OccVirtualPin))
			{
				if (!TaskCavitySizeForWire.TestCavitySizeAgainstWireSize(occ as IOccPin))
					l.Add(new TaskCavitySizeForWire(occ as IOccPin));
			}
		}

		private void Test_attached_for_size(BaseOccurrence occ, List<TaskInfo> l)
		{
			// Exact-type dispatch over seals, wire terminals and connectors whose
			// ConnectableObjectType is Terminal; the plug test is a separate if, but with exact
			// types it cannot match an object that an earlier branch matched.
			if (occ.GetType() == typeof(OccCavitySeal))
			{
				if (!TaskCheckAttachedPartsForSize.TestCavitySeal(occ as OccCavitySeal))
					l.Add(new TaskCheckAttachedPartsForSize(occ));
			}
			else if (occ.GetType() == typeof(OccWireTerminal))
			{
				if (!TaskCheckAttachedPartsForSize.TestTerminal(occ as IOccTerminal))
					l.Add(new TaskCheckAttachedPartsForSize(occ));
			}
			else if ((occ.GetType() == typeof(OccConnector)) && ((OccConnector)occ).ConnectableObjectType == ConnectableObjectType.Terminal && !TaskCheckAttachedPartsForSize.TestTerminal(occ as IOccTerminal))
				l.Add(new TaskCheckAttachedPartsForSize(occ));

			if (occ.GetType() == typeof(OccCavityPlug) && !TaskCheckAttachedPartsForSize.TestCavityPlug(occ as OccCavityPlug))
				l.Add(new TaskCheckAttachedPartsForSize(occ));
		}

		/// <summary>
		/// Applies only to the workspace types for harness plus OccBundle, by exact type. Dependent
		/// wires and parts not in the BOM are skipped, and a task is added when the occurrence has
		/// no Harness master relation.
		/// </summary>
		private void TestHarness(BaseOccurrence bo, List<TaskInfo> l)
		{
			List<Type> workspaceTypes = FlexDesigner.GetWorkspaceTypesForHarness();
			workspaceTypes.Add(typeof(OccBundle));
			if (!workspaceTypes.Contains(bo.GetType()))
				return;
			if (bo.IsTypeof<OccWire>() && !((bo as OccWire).Independent))
				return;

			if (bo.IsTypeof<OccPart>() && !((OccPart)bo).InBom)
				return;


			if (_org.GetMasterOccs(bo, RelationType.Harness).Count == 0)
				l.Add(new TaskHarnessID(bo));
		}

		private void FillNamesDictionary(BaseOccurrence o, Dictionary<string, int> dictPartsCount)
		{
			// Only independent, named design objects are counted: pins other than special
			// components, cable subparts, nodes, control, shared and end points, coordinate
			// systems, leading parts, constraints, support objects and dependent encapsulated
			// occurrences are left out.
			if ((o is IOccPin && !(o is OccSpecialComponentBase)) || o is OccCablesSubpart || o is OccNode || o is OccCablesSubpartGraph)
				return;

			OccSingleWireBase sowOcc = o as OccSingleWireBase;
			if (sowOcc != null && !sowOcc.Independent)
				return;

			if (((o.GetType() == typeof(OccNonOrientedControlPoint)) || (o.GetType() == typeof(OccSharedPoint)) ||
				(o.GetType() == typeof(OccEndPoint)) || (o.GetType() == typeof(OccMultiLayerEndPoint)) ||
				o is OccSubPart ||
				o is OccCoordinateSystemBase ||
				o is OccPointLeadingPart || o is OccEndPointLeadingPart || o is OccCenterPlanes ||
				o is OccVirtualLeadingPath ||
					o.IsAssemblySubpart() ||
					o is OccActiveDimensionControlPath ||
				(o is BaseEncapsulatedOcc && !o.Independent) ||
					o is BaseOccConstraint ||
					o is OccSupportControlPoint ||
					o is OccSupportBase
				))
				return;

			// Upper-casing makes the duplicate check ignore case: "Clip" and "CLIP" count as the
			// same name.
			string name = o.Name.ToUpper();
			if (dictPartsCount.ContainsKey(name))
				dictPartsCount[name]++;
			else
				dictPartsCount.Add(name, 1);
		}

		/// <summary>
		/// Occurrences with an empty LibID, no entity in the library pool or that are assembly
		/// subparts are skipped. Example: two parts on version 3 and one on version 4 of the same
		/// GUID give {3: first ID, 4: its ID}, which later yields one DifferentVersionTask.
		/// </summary>
		private void FillLibGuidVersionsDictionary(BaseOccurrence occ, Dictionary<string, Dictionary<int, string>> relGuid_Versions)
		{
			if (occ.LibID == string.Empty)
				return;

			var libEntity = occ.ParentOrganizer.LibraryPool.GetEntity(occ.LibID, occ.LibVersion);
			if (libEntity == null)
				return;
			if (occ.IsAssemblySubpart())
				return;

			if (relGuid_Versions.ContainsKey(libEntity.GUID))
			{
				if (!relGuid_Versions[libEntity.GUID].ContainsKey(libEntity.GuidVer.Version))
				{
					relGuid_Versions[libEntity.GUID].Add(libEntity.GuidVer.Version, occ.ID);
				}
			}
			else
			{
				Dictionary<int, string> tmp = new Dictionary<int, string>();
				tmp.Add(libEntity.GuidVer.Version, occ.ID);
				relGuid_Versions.Add(libEntity.GUID, tmp);
			}
		}

		private void TestDiameter(BaseOccurrence bo, List<TaskInfo> l)
		{
			// Checks surface protections, virtual leading paths and point leading parts; a virtual
			// leading path whose leading part is an OccLoop is skipped below.
			if (!(bo is OccSurfaceProtectionBase) && !(bo is OccVirtualLeadingPath) && !bo.IsTypeof<OccPointLeadingPart>() && !bo.IsTypeof<OccVirtualLeadingPath>())
				return;

			if (bo is OccVirtualLeadingPath && (bo as OccVirtualLeadingPath).LeadingPart is OccLoop)
				return;

			if (!RadiusCheckTask.Test(bo, _org as FlexDesigner))
				l.Add(new RadiusCheckTask(bo));
		}

		private void TestSurface(BaseOccurrence bo, List<TaskInfo> l)
		{
			OccSurfaceProtectionBase o = bo as OccSurfaceProtectionBase;
			if (o == null)
				return;

			if (!SurfaceProtTask.TestSurfaceProt(o))
				l.Add(new SurfaceProtTask(o));
		}

		private void TestStripLen(BaseOccurrence bo, List<TaskInfo> l)
		{

			OccNode o = bo as OccNode;
			if (o == null)
				return;

			// The task owner is the node's wire, while the node itself is passed for the position.
			if (!TaskWireStripLen.TestIsStripLengthCorrect(o))
			{
				l.Add(new TaskWireStripLen(o.GetWire() as BaseOccurrence, o));
			}
		}

		private void TestFixedLength(BaseOccurrence occ, List<TaskInfo> taskList)
		{
			// Control paths and the three cable kinds are tested independently; each task object
			// is built first and kept only when its own Test returns false.
			if (CoreUtils.ObjectIs<OccControlPath>(occ))
			{
				FixedLengthTask task = new FixedLengthTask(occ);
				if (!task.Test())
					taskList.Add(task);
			}

			if (CoreUtils.ObjectIs<OccCable>(occ) || CoreUtils.ObjectIs<OccCableAH>(occ) || CoreUtils.ObjectIs<OccFlatCable>(occ))
			{
				CableMaxLengthTask task = new CableMaxLengthTask(occ);
				if (!task.Test())
					taskList.Add(task);
			}

		}

		private void TestCableStripLen(BaseOccurrence bo, List<TaskInfo> l)
		{
			if (bo is OccNode && !CableStripLengthTask.Test(bo as OccNode))
			{
				l.Add(new CableStripLengthTask(bo as OccNode));
			}
		}

		private void TestLibraryPartCheckHigherVersion(BaseOccurrence bo, List<TaskInfo> l)
		{
			// Skipped when no entity for the exact LibID and LibVersion is in the library pool.
			if (bo.ParentOrganizer.LibraryPool.GetEntity(bo.LibID, bo.LibVersion) == null) return;

			GUIDVerClass newest = null;
			if (!LibraryPartCheckHigherVersionTask.Test(bo, ref newest))
			{
				l.Add(new LibraryPartCheckHigherVersionTask(bo));
			}
		}

		private void TestWireNotRoutet(BaseOccurrence bo, List<TaskInfo> l)
		{
			OccWire o = bo as OccWire;
			if (o == null) return;
			if (!TaskWireNotRoutet.TestIsRouted(o))
			{
				l.Add(new TaskWireNotRoutet(o));
			}
		}

		private void Test_Imported_parts_timestamps(BaseOccurrence bo, List<TaskInfo> l)
		{
			// The sense is reversed here: a true result from TestOcc adds the task, whereas most
			// checks add one when their test returns false.
			if (ImpGeomTimestampCheckTask.TestOcc(bo))
			{
				l.Add(new ImpGeomTimestampCheckTask(bo));
			}
		}

		private void TestLibraryPartCheckStatus(BaseOccurrence bo, List<TaskInfo> l)
		{
			if (bo.GetLibEntity() == null) return;

			if (!LibraryPartCheckStatusTask.Test(bo))
			{
				l.Add(new LibraryPartCheckStatusTask(bo));
			}
		}

		private void TestElClass(BaseOccurrence bo, List<TaskInfo> l)
		{
			OccBundle o = bo as OccBundle;

			if (o == null)
				return;

			if (!TaskElClassCheck.Test(o, o.ParentOrganizer))
			{
				l.Add(new TaskElClassCheck(o));
			}
		}

		private void TestElSeparationCode(BaseOccurrence bo, List<TaskInfo> l)
		{
			OccBundle o = bo as OccBundle;

			if (o == null)
				return;
			string sepCode;
			// Test also returns the separation code through sepCode, and that code is passed to
			// the task.
			if (!TaskSeparationCodeCheck.Test(o, o.ParentOrganizer, out sepCode))
			{
				l.Add(new TaskSeparationCodeCheck(o, sepCode));
			}
		}

		private void TestCableLatentWire(BaseOccurrence bo, List<TaskInfo> l)
		{
			// As with timestamps, a true result from TestLatentWire is what adds the task.
			if (CableLatentWiresTask.TestLatentWire(bo, _org))
			{
				l.Add(new CableLatentWiresTask(bo));
			}
		}

		private void TestCableUnitValidity(BaseOccurrence bo, List<TaskInfo> taskInfos)
		{
			var cableUnit = bo as OccCableUnit;
			if (cableUnit != null)
			{
				// IsValidWithReason returns the validity, reason, problematic occurrences and
				// error message, all passed into the task when the unit is invalid.
				ProjectCore.Tools.Designer.CableUnitValidation.CableUnitValidityResult result = cableUnit.IsValidWithReason();
				if (!result.Valid)
				{
					taskInfos.Add(new TaskInvalidCableUnit(cableUnit, result.Reason, result.ProblematicOccs) { Message = result.ErrorMessage });
				}
			}
		}
	}
}
