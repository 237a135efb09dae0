/*
 * Moves a set of harness control points in the XY plane around an anchor point and turns the move
 * into workdesk commands. InitPositions must run first: it records the starting values of
 * everything the points drag along and collects the control-path parents that own the points. Each
 * PrepareTransformCommands call builds a matrix from the anchor, reference and new positions and
 * reapplies it to those recorded starting values. It then turns the changed items into one
 * property-change command plus the dynamic commands of related objects. The TransformStatus
 * decides the outcome: Begin only builds snapshots, Transforming executes at once, and End returns
 * the command unexecuted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Commands.Workdesk.Support
{
	public class MoveHarnessSegment
	{
		FlexDesigner _designer;

		/// <summary>
		/// Created by InitPositions and set to null by Dispose; PrepareTransformCommands relies on
		/// it being set.
		/// </summary>
		MoveHarnessSegmentChangedItems _posHolder;

		/// <summary>
		/// Holds only the command returned for End; Transforming clears it after executing, and
		/// Begin leaves it null.
		/// </summary>
		CmdOccMultiCmdHandler _cmds;

		/// <summary>
		/// Distinct control-path owners of the moved points; their special renderables are edited
		/// around live execution.
		/// </summary>
		List<BaseGraphOcc> _parents;


		/// <summary>
		/// Splits the moved objects into two stores and keeps, for each store, the starting values,
		/// the transformed values and one ChangedItem per property.
		/// </summary>
		class MoveHarnessSegmentChangedItems
		{
			OccurrenceTransform _occTrans;

			SingleFoldedFlatPoint _flatPoints;

			public MoveHarnessSegmentChangedItems()
			{
				_occTrans = new OccurrenceTransform();
				_flatPoints = new SingleFoldedFlatPoint();
			}
			public void InitByPoints(IEnumerable<OccControlPoint> points)
			{
				foreach (var item in points)
				{
					AddControlPoint(item);
				}
				InitChangedItems();
			}

			/// <summary>
			/// Both stores recompute from their snapshots, so the matrix is always relative to the
			/// positions recorded at init.
			/// </summary>
			public void TransformBy(Matrix4 transform)
			{
				_occTrans.Transform(transform);
				_flatPoints.Transform(transform);
			}
			/// <summary>
			/// NewValue of each stored item is refreshed first; the result lists renderable items
			/// before flat point items.
			/// </summary>
			public IEnumerable<Pair<BaseOccurrence, List<ChangedItem>>> GetChangedItems()
			{
				_occTrans.UpdateChangedItems();
				_flatPoints.UpdateChangedItems();
				return _occTrans.GetChangedItems().Concat(_flatPoints.GetChangedItems());
			}
			public List<BaseOccurrence> GetAllOccurrences()
			{
				return _occTrans.GetAllOccurrences().Concat(_flatPoints.GetAllOccurrences()).ToList();
			}
			private void AddControlPoint(OccControlPoint cp)
			{
				// Flat points with exactly one fold keep their own translation and orientations
				// instead of moving a renderable.
				if (IsSingleFoldedFlatPoint(cp))
				{
					_flatPoints.AddOccurrence(cp);
					return;
				}

				IEnumerable<BaseOccurrence> objs;

				// A real pin drags every graphical object of its master assembly, or only its
				// connector when it has none; dummy pins and all other points move alone.
				if (cp.ObjectIs<OccPin>() && !cp.IsTypeof<OccDummyPin>())
				{
					var assembly = cp.GetMasterAssembly();
					if (assembly != null)
						objs = assembly.GetAllGraphicalSuborderedObjects();
					else
						objs = new BaseOccurrence[] { ((OccPin)cp).Connector };
				}
				else
				{
					objs = new BaseOccurrence[] { cp };
				}

				foreach (var item in objs)
				{
					_occTrans.AddOccurrence(item);
				}
			}

			/// <summary>
			/// Discards earlier items, then creates new ones carrying the current, untransformed
			/// values.
			/// </summary>
			private void InitChangedItems()
			{
				_occTrans.ResetChangedItems();
				_flatPoints.ResetChangedItems();
				_occTrans.UpdateChangedItems();
				_flatPoints.UpdateChangedItems();
			}

			private static bool IsSingleFoldedFlatPoint(BaseOccurrence occ)
			{
				// Flat points with any other fold count fall through to the renderable transform
				// path.
				return occ.ObjectIs<OccFlatPoint>() && ((OccFlatPoint)occ).FoldPointType.FoldCount == 1;
			}

			/// <summary>
			/// One entry per occurrence, keyed by its renderable with its Transform as value; the
			/// occurrence must be a BaseGraphOccWsp or the cast throws.
			/// </summary>
			class OccurrenceTransform : OccurrencePropertyDict<IRenderable, Matrix4Transform>
			{

				protected override IEnumerable<IRenderable> GetProperties(BaseOccurrence occ)
				{
					yield return ((BaseGraphOccWsp)occ).GetRenderable();
				}

				protected override Matrix4Transform GetPropVal(BaseOccurrence occ, IRenderable property)
				{
					return property.Transform;
				}

				protected override Matrix4Transform Transform(Matrix4Transform val, Matrix4 transformation)
				{
					return val.TransformBy(transformation);
				}

				protected override ChangedItem CreateChangedItem(BaseOccurrence occ, IRenderable prop, Matrix4Transform val)
				{
					return new ChangedItemRot(prop, "Transform", val, Matrix4.Invalid, Point3.Invalid, Vector3.Zero, true, false); ;
				}
			}
			/// <summary>
			/// Stores three named values per flat point and reports changes against the occurrence
			/// itself, not its renderable.
			/// </summary>
			class SingleFoldedFlatPoint : OccurrencePropertyDict<string, object>
			{

				protected override IEnumerable<string> GetProperties(BaseOccurrence occ)
				{
					yield return "Translation";
					yield return "OrientationIn";
					yield return "OrientationOut";
				}

				protected override object GetPropVal(BaseOccurrence occ, string property)
				{
					if (property == "OrientationIn")
						return ((OccFlatPoint)occ).OrientationIn;
					if (property == "OrientationOut")
						return ((OccFlatPoint)occ).OrientationOut;
					if (property == "Translation")
						return ((ITransformRenderable)((OccFlatPoint)occ).GetRenderable()).Translation;
					// Not reached for the three names GetProperties yields.
					return Vector3Pair.Invalid;
				}

				/// <summary>
				/// Vector3Pair and Vector3 values are multiplied by the matrix; values of any other
				/// type pass through unchanged.
				/// </summary>
				protected override object Transform(object val, Matrix4 transformation)
				{
					if (val.ObjectIs<Vector3Pair>())
						return transformation * (Vector3Pair)val;
					if (val.ObjectIs<Vector3>())
						return transformation * (Vector3)val;
					return val;
				}

				protected override ChangedItem CreateChangedItem(BaseOccurrence occ, string prop, object val)
				{
					return new ChangedItem(occ, prop, val, null, true);
				}
			}
			/// <summary>
			/// Per occurrence and property, _dict holds the transformed value, _snapShot the value
			/// read when the occurrence was added, and _dictChi the ChangedItem reported for it.
			/// </summary>
			abstract class OccurrencePropertyDict<TP, TV>
			{
				Dictionary<BaseOccurrence, Dictionary<TP, TV>> _dict;

				Dictionary<BaseOccurrence, Dictionary<TP, TV>> _snapShot;

				Dictionary<BaseOccurrence, Dictionary<TP, ChangedItem>> _dictChi;

				protected abstract IEnumerable<TP> GetProperties(BaseOccurrence occ);

				protected abstract TV GetPropVal(BaseOccurrence occ, TP property);

				protected abstract TV Transform(TV val, Matrix4 transformation);

				protected abstract ChangedItem CreateChangedItem(BaseOccurrence occ, TP prop, TV val);

				public OccurrencePropertyDict()
				{
					_dict = new Dictionary<BaseOccurrence, Dictionary<TP, TV>>();
					_snapShot = new Dictionary<BaseOccurrence, Dictionary<TP, TV>>();
					_dictChi = new Dictionary<BaseOccurrence, Dictionary<TP, ChangedItem>>();
				}

				public void AddOccurrence(BaseOccurrence occ)
				{
					// Duplicates are ignored, so two pins of one assembly add its objects once.
					if (_dict.ContainsKey(occ))
						return;
					_dict.Add(occ, new Dictionary<TP, TV>());
					_snapShot.Add(occ, new Dictionary<TP, TV>());
					foreach (var item in GetProperties(occ))
					{
						var val = GetPropVal(occ, item);
						_dict[occ].Add(item, val);
						_snapShot[occ].Add(item, val);
					}
				}

				/// <summary>
				/// Each value is rebuilt from the snapshot: moving by +5 and then by +8 yields +8,
				/// not +13.
				/// </summary>
				public void Transform(Matrix4 transformation)
				{
					foreach (var occ in _dict.Keys)
					{
						// The keys are copied because assigning into the dictionary while
						// enumerating its Keys would throw.
						foreach (var property in _dict[occ].Keys.ToList())
						{
							_dict[occ][property] = Transform(_snapShot[occ][property], transformation);
						}
					}

				}
				public void ResetChangedItems()
				{
					_dictChi = new Dictionary<BaseOccurrence, Dictionary<TP, ChangedItem>>();
				}
				/// <summary>
				/// The first call creates an item per property; later calls only update NewValue on
				/// the same item.
				/// </summary>
				public void UpdateChangedItems()
				{
					foreach (var occ in _dict.Keys)
					{
						if (!_dictChi.ContainsKey(occ))
							_dictChi.Add(occ, new Dictionary<TP, ChangedItem>());
						foreach (var property in _dict[occ].Keys)
						{
							if (_dictChi[occ].ContainsKey(property))
							{
								_dictChi[occ][property].NewValue = _dict[occ][property];
							}
							else
							{
								_dictChi[occ].Add(property, CreateChangedItem(occ, property, _dict[occ][property]));
							}
						}
					}
				}

				public IEnumerable<Pair<BaseOccurrence, List<ChangedItem>>> GetChangedItems()
				{
					foreach (var item in _dictChi.Keys)
					{
						// Clones are returned so later updates to NewValue do not change lists
						// already handed out.
						yield return new Pair<BaseOccurrence, List<ChangedItem>>(item, _dictChi[item].Values.Select(ci => ci.Clone()).ToList());
					}
				}
				public IEnumerable<BaseOccurrence> GetAllOccurrences()
				{
					return _dict.Keys;
				}
			}
		}

		public MoveHarnessSegment(FlexDesigner designer)
		{
			_designer = designer;
			_cmds = null;
		}

		public CmdOccMultiCmdHandler AppliedTransforms { get { return _cmds; } }

		public void InitPositions(List<OccControlPoint> points)
		{
			_posHolder = new MoveHarnessSegmentChangedItems();
			_posHolder.InitByPoints(points);

			// Each point may have several control-path owners; Distinct keeps one entry per owner
			// before filtering to BaseGraphOcc.
			_parents = points.SelectMany(cp => _designer.GetMasterOccsIs<IControlPath>(cp)).Distinct().OfType<BaseGraphOcc>().ToList();
		}

		public CmdOccMultiCmdHandler PrepareTransformCommands(Point3 anchorPoint, Point3 refPos, Point3 newPos, TransformStatus ts)
		{
			Matrix4 transformMatrix = ComputeMatrix(anchorPoint, refPos, newPos);

			_posHolder.TransformBy(transformMatrix);
			_cmds = TransformOccs(_posHolder.GetChangedItems(), ts);

			// Live steps are executed here, inside the parents' edit bracket, and are not kept as
			// a command.
			if (ts == TransformStatus.Transforming)
			{
				BeginEdit();
				_cmds.Execute(); //aplica prg stanje transformisanih tacaka
				_cmds.Dispose();
				EndEdit();
				_cmds = null;
			}
			// Null for Begin and Transforming; for End the caller must execute the command.
			return _cmds;
		}

		public void Dispose()
		{
			_posHolder = null;
			if (_parents != null)
			{
				_parents.Clear();
			}
			_parents = null;
		}

		/// <summary>
		/// BeginEdit runs over the parents in parallel, while EndEdit below runs in order.
		/// </summary>
		public void BeginEdit()
		{
			_parents.AsParallel().ForEach(go => go.BeginEditSpecialRenderables());
		}

		public void EndEdit()
		{
			_parents.ForEach(go => go.EndEditSpecialRenderables());
			// Active dimensions of the parents are recomputed after their renderables are done,
			// then the view is redrawn.
			_parents.OfType<IActiveDimensionable>().SelectMany(cp => cp.GetActiveDimensions()).ForEach(adim => adim.UpdateDimension());

			if (_designer != null && _designer.CurrentView != null)
				_designer.CurrentView.Render();
		}

		private CmdOccMultiCmdHandler TransformOccs(IEnumerable<Pair<BaseOccurrence, List<ChangedItem>>> occurrenceChItems, TransformStatus ts)
		{
			CmdOccMultiCmdHandler cmd = null;
			CmdOccMultiCmdHandler cmdUs = null;
			CmdOccMultiCmdHandler cmdCs = null;

			// Collects every changed item of every occurrence, whatever the status.
			CmdPropertyChange cmdPch = new CmdPropertyChange(_designer.CurrentView, false, false);

			// For Begin no command is built and null is returned; only the designer's snapshots
			// are prepared.
			if (ts != TransformStatus.Begin)
			{
				// The root holds two children: cmdUs for property changes and cmdCs for all other
				// dynamic commands.
				cmd = new CmdOccMultiCmdHandler(_designer, ts != TransformStatus.Begin, false, false);
				cmdUs = new CmdOccMultiCmdHandler(_designer, false, false, false);
				cmdCs = new CmdOccMultiCmdHandler(_designer, false, true, false);
				cmd.AddCommand(cmdUs, true);
				cmd.AddCommand(cmdCs, true);
			}

			List<DynamicCommandItem> dynCmds = new List<DynamicCommandItem>();

			foreach (var item in occurrenceChItems)
			{
				switch (ts)
				{
					case TransformStatus.Begin:
						_designer.ForceInternalSnapshotBuilding(item.First, item.First.ID, RelationAction.PropertyChanged, item.Second);
						break;
					// Related-object commands are gathered without the snapshot during the drag
					// and with it at End.
					case TransformStatus.Transforming:
						dynCmds.AddRange(GetDynamicCommands(item.First, item.Second, false));
						break;
					case TransformStatus.End:
						dynCmds.AddRange(GetDynamicCommands(item.First, item.Second, true));
						break;
				}
				cmdPch.AddChangedItems(item.Second);
			}

			// Commands on moved occurrences themselves are dropped, except UpdateOccurrence. Duplicate
			// updates for dimensions and ties are removed with the list reversed, so the last one
			// for each kind is kept, and the original order is then restored before sorting.
			dynCmds = CmdOccMultiCmdHandler.SortDynCommands(
				FilterUpdateCommands<OccTie>(
				FilterUpdateCommands<OccActiveDimensionControlPath>(
				FilterDynamicCmds(dynCmds, _posHolder.GetAllOccurrences()).Reverse())).Reverse());

			if (cmd != null && cmdUs != null && cmdCs != null)
			{
				cmdUs.AddCommand(cmdPch, true);
				// Dynamic commands that are themselves property changes join cmdUs; all others go
				// to cmdCs.
				var tmpCmds = dynCmds.ToLookup(dc => dc.Command == DynamicCommands.CmdPropertyChange);
				cmdUs.CreateCommandsFromRelActionItem(tmpCmds[true]);
				cmdCs.CreateCommandsFromRelActionItem(tmpCmds[false]);
			}

			return cmd;
		}

		private List<DynamicCommandItem> GetDynamicCommands(BaseOccurrence fromOcc, List<ChangedItem> chi, bool useSnaphot)
		{
			return _designer.InvokeRelatedObjectsOcc(fromOcc, fromOcc.ID, RelationAction.PropertyChanged, chi, useSnaphot);
		}

		private static Matrix4 ComputeMatrix(Point3 center, Point3 oldPos, Point3 newPos)
		{
			// Z is zeroed on all three points, so the move stays in the XY plane.
			center.z = oldPos.z = newPos.z = 0;
			Vector3 origin = new Vector3(center, oldPos);
			Vector3 target = new Vector3(center, newPos);
			// Change of distance from the anchor: old point 3 away and new point 5 away gives 2,
			// and a negative value moves points toward the anchor.
			float length = target.Length - origin.Length;
			// Read right to left: shift the anchor to the origin, rotate using the two anchor
			// vectors, push along the new direction by length, then shift back.
			return Matrix4.FromTranslation(center.ToVector3()) *
				   Matrix4.FromTranslation(target.ToNormalized() * length) *
				   Matrix4.FromRotation(origin, target) *
				   Matrix4.FromTranslation(-center.ToVector3());
		}

		/// <summary>
		/// Uklanja komande koje se izvrsavaju nad objektom koji je izvor partMove, osim UpdateParam komandi
		/// </summary>
		static IEnumerable<DynamicCommandItem> FilterDynamicCmds(List<DynamicCommandItem> dcis, IEnumerable<BaseOccurrence> occs)
		{
			// Every dci.Item is cast to BaseGraphOccWsp before the lookup in the moved set.
			return dcis.Where(dci => (!occs.Contains((BaseGraphOccWsp)dci.Item)) || dci.Command == DynamicCommands.UpdateOccurrence);
		}

		/// <summary>
		/// Filtrira DynamicCommand tipa UpdateParam tako da za svaki objekat tipa T (ako se ponavlja u komandama) treba zadrzati samo jednu komandu
		/// takoda ako postoje i Update i UpdateDelay za taj objekat zadrzati Update jer on obezbedjuje i da se Update komanda takodje izvrsi
		/// </summary>
		static IEnumerable<DynamicCommandItem> FilterUpdateCommands<T>(IEnumerable<DynamicCommandItem> dcis)
			where T : BaseOccurrence
		{
			Dictionary<DoUpdateOn, HashSet<T>> servedOccs = new Dictionary<DoUpdateOn, HashSet<T>>();
			// There is one set per DoUpdateOn value, so the same object may keep one UpdateOccurrence
			// for each kind of update.
			foreach (var item in Enum.GetValues(typeof(DoUpdateOn)))
			{
				servedOccs.Add((DoUpdateOn)item, new HashSet<T>());
			}
			foreach (var dci in dcis)
			{
				if (dci.Command == DynamicCommands.UpdateOccurrence && dci.Item.ObjectIs<T>())
				{
					// dci.Data holds the DoUpdateOn kind of the update command.
					if (servedOccs[(DoUpdateOn)dci.Data].Contains((T)dci.Item))
					{
						continue;
					}
					else
					{
						servedOccs[(DoUpdateOn)dci.Data].Add((T)dci.Item);
					}
				}
				yield return dci;
			}
		}
	}

}
