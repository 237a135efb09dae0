/*
 * Holds the serializable state of a flex designer: its coordinate system, the current electrical
 * configuration id, settings and platform data. On load, CorrectContentData runs a long chain of
 * repair passes over occurrences and their relations. Many of these passes are gated on the
 * organizer's compatibility version, so they only touch data from older files. The boolean results
 * are OR-ed together, so the caller learns whether anything was modified. BeforeSerialize splits
 * the live occurrences into the coordinate system and the list that gets serialized. The designer
 * itself re-links pasted occurrences, serializes scene data with styles, and intersects the view
 * ray with the scene's bounding sphere.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.PlatformData;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.ProjectCore.Organization.Designer;

namespace QUADATO.Harness.ProjectCore
{
	public abstract partial class FlexDesigner : FlexBaseDesigner
	{
		#region Nested Designer classes

		[Serializable]
		public abstract partial class FlexDesignerData : FlexBaseDesignerData
		{
			/// <summary>
			/// The coordinate-system occurrence is kept apart from _occurrences; BeforeSerialize
			/// fills it and leaves it out of the list.
			/// </summary>
			[Serialized("coord")]
			protected OccCenterPlanes _coordinateSystem = null;
			[Serialized("elconf")]
			protected string _currentElConfigurationID = null;
			[Serialized("settings2")]
			protected DesignerSettings _settings;

			[Serialized("pltfdata")]
			protected PlatformData _platformData;

			public string CurrentElConfigurationID
			{
				get { return _currentElConfigurationID; }
				set { _currentElConfigurationID = value; }
			}

			public OccCenterPlanes CoordinateSystem
			{
				get { return _coordinateSystem; }
				set { _coordinateSystem = value; }
			}

			public DesignerSettings Settings
			{
				get { return _settings; }
				set { _settings = value; }
			}

			public PlatformData PlatformData
			{
				get { return _platformData; }
				set { _platformData = value; }
			}

			public FlexDesignerData(FlexDesigner workspace) : base(workspace)
			{
				Init();
			}

			public FlexDesignerData()
			{
				Init();
			}

			/// <summary>
			/// Called by both constructors, so a freshly constructed instance always has a non-null
			/// PlatformData.
			/// </summary>
			public void Init()
			{
				_platformData = new PlatformData();
			}

			/// <summary>
			/// Rebuilds _occurrences from scratch, calling each occurrence's own BeforeSerialize
			/// first. OccCenterPlanes go into _coordinateSystem instead of the list; if several are
			/// present, the last one enumerated is kept.
			/// </summary>
			public override void BeforeSerialize()
			{
				_occurrences = new List<BaseOccurrence>();
				foreach (var occ in GetAllOccurrences())
				{
					occ.Value.BeforeSerialize();

					if (occ.Value is OccCenterPlanes)
						_coordinateSystem = (OccCenterPlanes) occ.Value;
					else
						_occurrences.Add(occ.Value);
				}
			}

			/// <summary>
			/// __fastDispose is set before the coordinate system is disposed, and the field is then
			/// cleared so a second Dispose skips it; base disposal runs last.
			/// </summary>
			public override void Dispose()
			{
				if (_coordinateSystem != null)
				{
					_coordinateSystem.__fastDispose = true;
					_coordinateSystem.Dispose();
					_coordinateSystem = null;
				}

				base.Dispose();
			}

			/// <summary>
			/// Uses |= rather than || so every pass runs even after an earlier one reports a
			/// change; the base correction runs first.
			/// </summary>
			protected override bool CorrectContentData()
			{
				var changed = false;

				changed |= base.CorrectContentData();
				changed |= CorrectNodesHEx1ToHex2();
				changed |= CorrectQualityHEx1ToHex2();
				changed |= CorrectSharePointVisibilityHEx1ToHEx2();

				// Checks the application's compatibility version, not the organizer's, unlike the
				// version gates in the passes below.
				if (ApplicationInfo.CompatibilityVersion < new System.Version("3.0"))
					changed |= CorrectLeadingPathLengthValue();

				changed |= CorrectBrokenBundles();

				FillFlatPathInfos();

				changed |= ReplaceEndPointRelationsToConnectorsForConstraints();
				// One 1x1 bitmap is shared by all converted views, and i numbers them 0, 1, 2 in
				// list order.
				var bmp = new Bitmap(1, 1);
				var i = 0;

				#region User views (of cameras)

				// Turns each obsolete user view into a CustomView with a cloned camera, visibility
				// filtering off and an empty visibility map; this conversion does not set changed.
				foreach (var cam in (List<CamBool>) _settings.Obsolete_UserViews)
				{
					var cw = new CustomView(cam.ViewName, cam.Camera.Clone() as Graphics.Camera, bmp, i++)
					{
						UseVisibility = false,
						Visibility = new Dictionary<string, bool>()
					};
					_customViews.Add(cw);
				}

				#endregion

				changed |= RemoveOrphanedLeadingPaths();
				changed |= CorrectBundlesWithoutPolycylinders(false);
				changed |= CorrectBundleMiddlePoints();

				// These control-path checks run only in this mode and never contribute to the
				// returned flag.
				if (RedPillMod.IsActive)
				{
					_organizer.GetOrganizerOccurrences().OfType<OccControlPath>().ForEach(
						delegate(OccControlPath cp)
						{
							cp.CheckControlPointPresence();
							cp.CheckAllCylindersAreInIndexer();
						});
				}

				changed |= CorrectMissingCableWireSpliceRelation();
				changed |= CorrectCableWireSpliceRelation();
				changed |= CorrectWireSpliceRelations();
				changed |= CorrectSuperfluousCableTopLayerSpliceRelation();
				changed |= CorrectSuperfluousCableWireSpliceRelation();
				changed |= CorrectRemoveShortPolycylinders();
				changed |= CorrectRemoveAloneCPs();
				changed |= CorrectRemoveNonUsedPoints();
				changed |= CorrectCreateMissingPolycylinders();
				changed |= CorrectRoutedCables(false);
				changed |= CorrectCableControlPoints();
				changed |= CorrectOrphanedSubparts();
				changed |= CorrectFunction3DReferences();
				changed |= CorrectLoops();
				changed |= CorrectNongraphicalAccessories();
				changed |= CorrectNgaCableUnitRelationAndHarness();
				changed |= CleanUpElectricalConfigurationIDList();
				changed |= CorrectP8ObjectId();

				return changed;
			}

			/// <summary>
			/// Runs only the wire splice pass and discards its result.
			/// </summary>
			public void CorrectContentDataOnDelete() => CorrectWireSpliceRelations();

			/// <summary>
			/// Constraints between the EndPoints of connectors and leadingParts, are apparently saved as RelationType.LeadingPart.
			/// </summary>
			private bool ReplaceEndPointRelationsToConnectorsForConstraints()
			{
				// The end points are copied with ToList before relations are rewired. For each
				// connector slaved through LeadingPart, every relation between the pair is removed
				// and replaced by a simple constraint.
				var changed = false;
				foreach (var occ in _organizer.GetOrganizerOccurrences<OccEndPoint, OccEndPoint>(true)
					.ToList())
				{
					foreach (BaseOccurrence slavedOcc in _organizer.GetSlavedOccs(occ, RelationType.LeadingPart))
					{
						if (slavedOcc is OccConnector)
						{
							var connector = (OccConnector) slavedOcc;
							_organizer.RemoveOccRelations(occ, connector);
							RelationsContructor.SetupConstraintSimple(_organizer, connector, occ, true);
							changed = true;
						}
					}
				}

				return changed;
			}

			/// <summary>
			/// Each virtual leading path of a leading part needs exactly two end points with
			/// end-point renderables. The length of their common leading-path renderable is copied
			/// in when it differs beyond epsilon and is not near zero; any other case is skipped.
			/// </summary>
			private bool CorrectLeadingPathLengthValue()
			{
				var changed = false;

				foreach (var obj in _occurrences)
				{
					if (obj is OccLeadingPart)
					{
						OccLeadingPart lp = obj as OccLeadingPart;

						foreach (OccVirtualLeadingPath leadingPath in _organizer
							.GetSlavedOccs<OccVirtualLeadingPath, OccVirtualLeadingPath>(lp))
						{
							List<OccEndPointLeadingPart>
								eps = leadingPath.GetEndPoints().ToList();
							if (eps.Count == 2)
							{
								R3DEndPointLib rEP1 = eps[0].GetSpecialRenderable() as R3DEndPointLib;
								R3DEndPointLib rEP2 = eps[1].GetSpecialRenderable() as R3DEndPointLib;

								if (rEP1 != null && rEP2 != null)
								{
									R3DLeadingPath rLeadingPath =
										Graphics.Renderables.Common.RenderableConfig.Find(
											R3DEndPointLib.FindCommonLeadingPath(rEP1, rEP2)) as R3DLeadingPath;

									if (rLeadingPath != null &&
									    !((double) leadingPath.Length).EqualsWithEps(rLeadingPath.Length) &&
									    !rLeadingPath.Length.IsCloseToZero())
									{
										leadingPath.Length = (float) rLeadingPath.Length;
										changed = true;
									}
								}
							}
						}
					}
				}

				return changed;
			}


			/// <summary>
			/// Targets virtual leading paths whose LeadingPart is null. Their names are reported
			/// through FailByPET before they are removed from the organizer.
			/// </summary>
			private bool RemoveOrphanedLeadingPaths()
			{
				var orphanedOccs = _occurrences
					.OfType<OccVirtualLeadingPath>()
					.Where(vlp => vlp.LeadingPart == null)
					.ToList();

				if (orphanedOccs.IsNullOrEmpty()) return false;

				RedPillMod.FailByPET("Removing Orphaned Virtual Leading Paths:\n{0}".FormatMe(
					orphanedOccs.Select(vlp => vlp.NameWithParent).Aggregate(", ")));

				orphanedOccs.ForEach(vlp => _organizer.RemoveOccurrence(vlp));

				return true;
			}

			/// <summary>
			/// A bundle is disposed when it has exactly one control point and its first slaved
			/// occurrence is not an end point.
			/// </summary>
			private bool CorrectBrokenBundles()
			{
				var bundlesToBreak = GetAllOccurrences().Values
					.OfType<OccBundle>()
					.Where(b => b.CPCount == 1)
					.ToList()
					.Where(b => !_organizer.GetSlavedOccsFirstIs<OccEndPoint>(b).IsTypeof<OccEndPoint>())
					.ToArray();


				if (bundlesToBreak.IsNullOrEmpty()) return false;

				foreach (var bundle in bundlesToBreak)
					bundle.Dispose();

				return true;
			}

			/// <summary>
			/// Runs only for compatibility major version 1, for super pins and splices. For each
			/// not-connected wire, the first node with no point on the wire's control path is
			/// connected to the pin, and the loop then moves on to the next wire.
			/// </summary>
			private bool CorrectNodesHEx1ToHex2()
			{
				if (_organizer.CompatibilityVersion.Major != 1)
					return false;
				bool changes = false;
				foreach (var pin in from BaseOccurrence o in _occurrences
					where o is OccSuperPin || o is OccSplice
					select o)
				{
					// If the organizer is not a FlexDesigner, the list stays empty and the pin
					// contributes nothing.
					List<IOccWire> wires = new();
					if (_organizer is FlexDesigner flexDesigner)
					{
						wires = flexDesigner.GetNotConnectedWireList(pin, false, true);
					}

					foreach (IOccWire wire in wires)
					{
						foreach (BaseOccurrence node in wire.GetNodes())
						{
							if (wire is OccVirtualWire)
							{
								// When the top insulator is not a cables subpart, the top cable
								// twist is used. A virtual wire node is considered only if its
								// type matches the node that subpart has for this pin.
								if (((wire as OccVirtualWire).GetTopCable() as OccCable)
								        .GetTopInsulator() as OccCablesSubpart
								    is not OccCablesSubpart subPart) // can return cable twist
								{
									subPart = ((wire as OccVirtualWire).GetTopCable() as OccCable).GetTopCableTwist() as OccCablesSubpart;
								}

								if (subPart.GetNode(pin as IOccPin).GetType() != node.GetType())
									continue;
							}

							OccNode n = node as OccNode;
							if (OccNode.GetPoint(wire as OccControlPath, n) == null)
							{
								OccNode.ConnectToPoint(_organizer as FlexWorkspace, n, pin);
								changes = true;
								break;
							}
						}
					}
				}

				return changes;
			}
			
			/// <summary>
			/// Below 10.7, every base-type field serialized as "p8objid2" on shield graph
			/// conductors is reset by reflection to a fixed object id.
			/// </summary>
			/// <summary>
			/// Removes loops that sit on no control path (a loop is carried by the path it is
			/// placed on). Returns true only when something was removed.
			/// </summary>
			private bool CorrectLoops()
			{
				// Sorted by name so the reported list is in name order; the loops are disposed
				// directly rather than through the organizer.
				var orphanedLoops = _organizer.GetOrganizerOccurrences().OfType<OccLoop>().Where(loop => loop.ParentControlPath == null).OrderBy(loop => loop.Name).ToArray();
				if (orphanedLoops.Length == 0)
					return false;
				RedPillMod.FailByPET("Removed loops without control path:\n{0}".FormatMe(orphanedLoops.Select(loop => loop.Name).Aggregate(", ")));
				orphanedLoops.ForEach(loop => loop.Dispose());
				return true;
			}

			/// <summary>
			/// For compatibility below 10.7. Reflection reads the non-public instance fields
			/// visible on the immediate base type; when there is no base type, the occurrence is
			/// skipped. Each field tagged "p8objid2" is overwritten.
			/// </summary>
			private bool CorrectP8ObjectId()
			{
				if (_organizer.CompatibilityVersion >= new System.Version(10, 7))
					return false;
				bool changes = false;
				foreach (var p in _occurrences.OfType<OccCablesShieldGraphCond>())
				{
					FieldInfo[] baseFields = p.GetType().BaseType
						?.GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

					if (baseFields == null)
						continue;
					
					foreach (FieldInfo field in baseFields)
					{
						SerializedAttribute attribute =
							Attribute.GetCustomAttribute(field, typeof(SerializedAttribute)) as
								SerializedAttribute;
						if (attribute is { Tag: "p8objid2" })
						{
							field.SetValue(p, new FullObjectId(18, -1));
							changes = true;
						}
					}
				}
				return changes;
			}

			private bool CorrectNgaCableUnitRelationAndHarness()
			{
				//correcta NGA relations for 10.2 and older
					if (_organizer.CompatibilityVersion >= new System.Version(10, 3))
						return false;
					bool changes = false;
					// For each cable unit, any attached part that has a parent harness is removed
					// from that harness. Parts whose first OccurrenceToGroup master is not this
					// cable unit get a new cable unit relation. The sets keep each part once.
					foreach (var cu in _organizer.GetOrganizerOccurrences().OfType<OccCableUnit>())
					{
						var masterOccsFalse = new HashSet<BaseOccurrence>();
						var harness = new HashSet<BaseOccurrence>();
						foreach (var slavedOcc in cu.GetAttachedParts())
						{
							if (slavedOcc.GetParentHarness() != null)
								harness.Add(slavedOcc);
							if (_organizer.GetMasterOccsFirst(slavedOcc, RelationType.OccurrenceToGroup) != cu)
								masterOccsFalse.Add(slavedOcc);
						}

						if (harness.Any())
						{
							harness.ForEach(acc => { acc.RemoveFromHarness(); });
							changes = true;
						}

						if (masterOccsFalse.Any())
						{
							RelationsContructor.CreateCableUnitRelation(cu,
								masterOccsFalse.ToArray());
							changes = true;
						}
					}

					return changes;
			}


			/// <summary>
			/// Below 10.0 this runs three passes that rewrite Location relations, and it reports
			/// true if any relation was moved or added.
			/// </summary>
			private bool CorrectNongraphicalAccessories()
			{
				if (_organizer.CompatibilityVersion >= new System.Version(10, 0)) return false;

				bool changes = false;

				foreach (var encOcc in _organizer.GetOrganizerOccurrences().OfType<BaseEncapsulatedOcc>())
				{
					BaseOccurrence master = encOcc.MasterOccurrence;

					// Walks up through encapsulated and attached-part masters until reaching
					// something else, or until the chain comes back to encOcc. Example: accessory
					// A on attached part P on part X ends with master X.
					do
					{
						if (master is BaseEncapsulatedOcc be)
						{
							master = be.MasterOccurrence;
							continue;
						}

						if (master is OccAttachedPart oap)
						{
							master = oap.MasterOccurrence;
							continue;
						}

						break;
					} while (master != encOcc);

					// The Location relation is moved only when the walk ended somewhere other than
					// the direct master.
					if (!ReferenceEquals(master, encOcc.MasterOccurrence))
					{
						_organizer.RemoveOccRelations(encOcc.MasterOccurrence, encOcc, RelationType.Location);
						_organizer.AddOccOccRelation(master, encOcc, RelationType.Location, 0,
							RelationActionDefaults.LinkedParts, true);
						changes = true;
					}
				}

				// Location relations of all accessories under a subpart are moved to the subpart's
				// parent part.
				foreach (var cp in _organizer.GetOrganizerOccurrences().OfType<OccSubPart>())
				{
					var prt = cp.GetParentPart();
					foreach (var acc in cp.GetAllAttachedPartsRecursively())
					{
						_organizer.RemoveOccRelations(cp, acc, RelationType.Location);
						_organizer.AddOccOccRelation(prt, acc, RelationType.Location, 0,
							RelationActionDefaults.LinkedParts, true);
						changes = true;
					}
				}

				// Encapsulated occurrences still lacking a Location master are attached to the
				// harness named in PG_Harness_ReadOnly, marked dependent and reloaded in the tree
				// view. Those with no matching harness are left as they are.
				foreach (var acc in _organizer.GetOrganizerOccurrences().OfType<BaseEncapsulatedOcc>()
					.Where(acc => _organizer.GetMasterOccsFirst(acc, RelationType.Location) == null))
				{
					var hrn = _organizer.GetOccurrenceByName(acc.PG_Harness_ReadOnly, typeof(OccHarness));

					if (hrn != null)
					{
						acc.Independent = false;
						_organizer.AddOccOccRelation(hrn, acc, RelationType.Location, 0,
							RelationActionDefaults.LinkedParts, true);
						_organizer.ReloadOccInTreeview(acc, true);
						changes = true;
					}
				}

				return changes;
			}


			private bool CorrectFunction3DReferences()
			{
				if (_organizer.CompatibilityVersion >= new System.Version(9, 4)) return false;

				// Below 9.4, the result comes entirely from the platform data's id-based reference
				// restore.
				return _platformData.SetFunction3DReferencesFromIds();
			}

			private bool CorrectQualityHEx1ToHex2()
			{
				// Gated on Version, not CompatibilityVersion. The default quality goes up one
				// step, capped at High; true is returned even when it was already High.
				if (_organizer.Version.Major == 1)
				{
					Settings.DefaultQuality = (Quality)((int)Settings.DefaultQuality < (int)Quality.High
						? (int)Settings.DefaultQuality + 1
						: (int)Quality.High);
					return true;
				}

				return false;
			}

			private bool CorrectSharePointVisibilityHEx1ToHEx2()
			{
				var superfluousCPVisibilityRelations = false;

				// For shared points and end points among the oriented control points, relation
				// visibility is switched off towards each master control path. The result is true
				// if any of those calls returns true.
				foreach (BaseOccurrence controlPoint in _occurrences.FindAll(obj => obj.ObjectIs<OccOrientedControlPoint>()))
				{
					if (controlPoint != null)
					{
						if (controlPoint.IsTypeof<OccSharedPoint>() || controlPoint.IsTypeof<OccEndPoint>())
						{
							if (controlPoint.ParentOrganizer != null)
								foreach (OccControlPath cp in controlPoint.ParentOrganizer
									.GetMasterOccsIs<OccControlPath, OccControlPath>(controlPoint))
								{
									superfluousCPVisibilityRelations |=
										controlPoint.ParentOrganizer.SetRelationsVisibility(cp, controlPoint, false,
											false);
								}
						}
					}
				}

				return superfluousCPVisibilityRelations;
			}

			/// <summary>
			/// Rebuilds branch info on every flat cable; it returns nothing, so it never sets
			/// changed.
			/// </summary>
			private void FillFlatPathInfos()
			{
				_organizer.GetOrganizerOccurrences().OfType<OccFlatCable>().ForEach(
					delegate(OccFlatCable fc) { fc.FillBranchInfo(); });
			}
		}

		/// <summary>
		/// Orders ascending. A NaN compared with anything yields 0, because both comparisons are
		/// false.
		/// </summary>
		private class FloatComparer : IComparer<float>
		{
			public int Compare(float x, float y)
			{
				if (x < y) return -1;
				else if (y < x) return 1;
				return 0;
			}
		}

		#endregion

		/// <summary>
		/// Renderables that are file entities or shells are pointed at this designer's library
		/// pool. End points get their style updated and platform properties are cleared, all before
		/// the base adjustment runs.
		/// </summary>
		public override void AdjustOccurrenceAfterPaste(BaseOccurrence occ)
		{
			var pool = LibraryPool;
			GetRenderables(occ).ForEach(t => t.ForEach(r =>
			{
				if (r.ObjectIs<R3DFileEntity>() || r.ObjectIs<R3DShell>())
					r.LibPool = pool;
			}));
			if (occ.IsTypeof<OccEndPoint>())
				(occ as OccEndPoint).UpdateStyle(false);

			PlatformProjectRemover.ClearAllPlatformProperties(occ);

			base.AdjustOccurrenceAfterPaste(occ);
		}

		protected override void SerializeSceneData(ISceneNodeSerializer ser, SceneNode sceneNode)
		{
			ser.SerializeWithStyles(sceneNode, false, true);
		}


		/// <summary>
		/// Ray-sphere test: with b = dir·omc and c = |omc|² - r², the discriminant is b² - c.
		/// Example: camera at (0,0,10) aimed at the origin, sphere at the origin with radius 2: b =
		/// -10, c = 96, discriminant 4, t1 = 10 - 2 = 8, giving (0,0,2).
		/// </summary>
		private bool TryGetViewRaySceneIntersection(out Vector3 intersection, ref eb sceneData)
		{
			intersection = Vector3.Invalid;
			Vector3 dir = Camera.Target - Camera.Position;
			dir.Normalize();
			Vector3 omc = Camera.Position - sceneData.sceneBounds.center;
			float angle = dir.DotProduct(omc);
			float c = omc.LengthSquared - (sceneData.sceneBounds.radius * sceneData.sceneBounds.radius);
			float nroot = (angle * angle) - c;
			// A negative discriminant means the ray misses the sphere, and intersection stays
			// Invalid.
			if (nroot < 0)
				return false;
			float sqrt = MathUtils.Sqrt(nroot);
			float t1 = -angle - sqrt;
			intersection = (Vector3)(Camera.Position + t1 * dir);
			return true;
		}
	}
}
