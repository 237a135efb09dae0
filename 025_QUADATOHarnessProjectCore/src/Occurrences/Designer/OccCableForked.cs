/*
 * Represents a designer cable whose geometry lives in a slaved top cable entity, and forwards most
 * path operations (polycylinders, control-point order, indexer, clip points) to that entity. In
 * rapid prototype mode, radius, colour, style, outside diameter and bend radius come from the top
 * insulator graph instead of the library cable. Setting the export flag, electrical options or
 * harness first pushes the value to every cable subpart and then stores it on the cable. Cable
 * length and raw length are built from the subpart graph and cached under "Length" and "RawLen".
 * ShowProperty picks which editable or read-only property variants the grid shows, based on rapid
 * prototype and fixed-length state. After loading, the snap and length annotation are corrected
 * and a stale fixed-length flag is cleared for older documents.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Kompletní implementace kabelu pro designer. Včetně podpory kabelů s vnějším prostředím.
	/// </summary>
	[Serializable]
	[SerializedClass("o3_forkpath")]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "PG_StripColor", "Algorithm", "PathInterpolationRadius_VH", "P8Exportable", "Manufacturer", "Supplier" })]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Exportable3D", "MinBendRadius_VH", "InBom", "Selectable", "Length_VH", "BendHighlighting", "OutsideDiameter", "HasFixedLength", "RequiredFixedLength", "HasSnap", "HasLengthAnnotation", "PG_Color", "ElClass", "SeparationCode", "ProducedLength", "MaxVoltage" }, IgnoreOnlyInClassApiNames = new string[] { "OccWsRapidCable", "OccWdRapidCable" })]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "BaseWsCable")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "BaseWdCable")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsRapidCable", GenerateAccessEnd = false)]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdRapidCable", GenerateAccessEnd = false)]
	public class OccCableForked : OccCable, IUVPDOccCable, IUVPDOccWireBaseWithProperty, IUVPDOccWireBase, IUVPOccurrence, IUVPLibProperties, IUVPPlatformIdentifiable, IUVPPlatformFunctionProperties, ICorrectSnapLength
	{
		// Persisted flag telling whether the fixed length was entered by the user rather than
		// taken from the library. ShowProperty uses it to choose between the editable and
		// read-only fixed-length properties, and FixZeroFixedLength leaves the flag alone when it
		// is true.
		[SerializedAttribute("FixedLengthByUser")]
		private bool _fixedLengthByUser = false;

		/// <summary>
		/// Gets the type of the cable point
		/// </summary>
		/// <param name="cp"></param>
		/// <returns></returns>
		public static CablePointType GetCurrentPointType(OccControlPoint cp)
		{
			// Multi-layer end points are caught here, so the predicate passed on below always
			// returns false and can never produce MultiLayer on this path.
			if (cp is OccMultiLayerEndPoint)
			{
				return CablePointType.MultiLayer;
			}
			return GetCablePointType(cp, (BaseOccurrence ocp) => false);
		}

		/// <summary>
		/// Gets the type of the cable point
		/// </summary>
		/// <param name="ocp"></param>
		/// <param name="checkHiddenLayers"></param>
		/// <returns></returns>
		public static CablePointType GetCablePointType(BaseOccurrence ocp, Func<BaseOccurrence, bool> checkHiddenLayers)
		{
			// The order of tests matters, and the first match wins. For example, an OccEndPoint
			// whose first top path is a bundle or virtual leading path gives Existing. An
			// OccEndPoint on any other path falls through to the hidden-layer predicate and then
			// to EndPoint.
			if (Utils.ObjectIs<IOccPin>(ocp) || Utils.ObjectIs<OccPointLeadingPart>(ocp) || Utils.ObjectIs<OccEndPointLeadingPart>(ocp))
			{
				return CablePointType.Existing;
			}
			if (Utils.ObjectIs<OccNonOrientedControlPoint>(ocp))
			{
				return CablePointType.MiddlePoint;
			}
			if (Utils.ObjectIs<OccSharedPoint>(ocp))
			{
				return CablePointType.Existing;
			}
			if (Utils.ObjectIs<OccEndPoint>(ocp) && IsBundlePoint(ocp))
			{
				return CablePointType.Existing;
			}
			// The caller's predicate is consulted only after every type test has failed, so it can
			// only turn a would-be EndPoint into MultiLayer.
			if (checkHiddenLayers(ocp))
			{
				return CablePointType.MultiLayer;
			}
			return CablePointType.EndPoint;
		}

		/// <summary>
		/// Determines whether [is bundle point] [the specified ocp]
		/// </summary>
		/// <param name="ocp">The ocp.</param>
		/// <returns></returns>
		private static bool IsBundlePoint(BaseOccurrence ocp)
		{
			// Only the first top path of the control point is examined. It counts as a bundle
			// point when that path is an OccBundle or an OccVirtualLeadingPath.
			if (!Utils.ObjectIs<OccControlPoint>(ocp))
			{
				return false;
			}
			IControlPath controlPath = ((OccControlPoint)ocp).GetTopPath_First();
			if (!Utils.ObjectIs<OccBundle>(controlPath))
			{
				return Utils.ObjectIs<OccVirtualLeadingPath>(controlPath);
			}
			return true;
		}

		/// <summary>
		/// new instance of OccCable object
		/// </summary>
		public OccCableForked()
		{
			// Init is empty; both constructors call it, so shared setup can be added there.
			Init();
		}

		/// <summary>
		/// new instance of OccCable object
		/// </summary>
		public OccCableForked(FlexBaseOrganizer workspace)
			: base(workspace)
		{
			Init();
		}

		/// <summary>
		/// common initialization for all constructors
		/// </summary>
		private void Init()
		{
		}

		[Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddRPLatentWire, QUADATO.Harness.Designer", Name = "pgnAddRPLatentWire", Description = "pgdAddRPLatentWire", Category = "pgcGeneral")]
		public OccCablesSubpartGraph AddRPLatentWire
		{
			get
			{
				// Returns null when the top cable entity is not a subpart graph. The setter
				// discards any assigned value.
				return GetTopCableEntity() as OccCablesSubpartGraph;
			}
			set
			{
			}
		}

		public override float Radius
		{
			get
			{
				// In rapid prototype mode the radius comes from the top cable entity.
				// GetLibEntityRadius still gives the base radius in every mode.
				if (RapidPrototype)
				{
					return ((OccControlPath)(object)GetTopCableEntity()).Radius;
				}
				return base.Radius;
			}
		}

		[Editable(Name = "pgnOutsideDiameter", Description = "pgnOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA)]
		public ValueHolder OutsideDiameter_Editable
		{
			get
			{
				// Falls back to a zero ValueHolder when no insulator graph is slaved to this
				// cable. In that case the setter does nothing.
				return (GetTopInsulator() as OccCablesInsulatorGraph)?.OutsideDiameter_Editable ?? new ValueHolder(0.0);
			}
			set
			{
				if (GetTopInsulator() is OccCablesInsulatorGraph topInsulator)
				{
					topInsulator.OutsideDiameter_Editable = value;
				}
			}
		}

		[Editable(Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
		public override ValueHolder MinBendRadius_VH => LibEntityCable.MinBendRadius.ValueHolder;

		[Editable(Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder MinBendRadius_RP
		{
			get
			{
				return (GetTopInsulator() as OccCablesInsulatorGraph)?.MinBendRadius_RP ?? new ValueHolder(0.0);
			}
			set
			{
				if (GetTopInsulator() is OccCablesInsulatorGraph topInsulator)
				{
					topInsulator.MinBendRadius_RP = value;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the OccCable has a fixed length in material.
		/// </summary>
		[Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.FixedLengthCheckBox, QUADATO.Harness.Designer", Name = "pgnHasFixedLength", Description = "pgdHasFixedLength", Category = "pgcGeneral")]
		[ForceLoad]
		public override bool HasFixedLength
		{
			get
			{
				// The getter has a side effect: once the library cable has a positive fixed
				// length, the backing field is latched to true. This getter never sets it back to
				// false.
				if (CheckForFixedLength())
				{
					_hasFixedLength = true;
				}
				return _hasFixedLength;
			}
			set
			{
				base.HasFixedLength = value;
			}
		}

		[Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.FixedLengthCheckBox, QUADATO.Harness.Designer", Name = "pgnHasFixedLength", Description = "pgdHasFixedLength", Category = "pgcGeneral", ReadOnly = true)]
		[ForceLoad]
		public override bool HasFixedLength_RO => HasFixedLength;

		/// <summary>
		/// Gets a value of fixed length required, overriden for definition with lib value from Cable instead of Wire
		/// </summary>
		[Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.FixedLengthTextField, QUADATO.Harness.Designer", Name = "pgnRequiredFixedLength", Description = "pgdRequiredFixedLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA)]
		[ForceRefresh]
		public override ValueHolder RequiredFixedLength
		{
			get
			{
				// The library fixed length overrides the stored value only when it is positive.
				// For example, a library value of 1500 replaces _requiredFixedLength, while a
				// value of 0 keeps whatever was stored before.
				if (CheckForFixedLength() && LibEntityCable.FixedLength.ValueHolder.NumVal > 0.0)
				{
					_requiredFixedLength = LibEntityCable.FixedLength.ValueHolder;
				}
				return _requiredFixedLength;
			}
			set
			{
				// A value that is negative and also has non-blank text is ignored. A negative
				// value with blank text is still stored. Every accepted value marks the document
				// dirty.
				if (value.NumVal < 0.0 && !string.IsNullOrWhiteSpace(value.StrVal))
				{
					return;
				}
				_requiredFixedLength = value;
				SetDocumentDirty();
			}
		}

		[Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.FixedLengthTextField, QUADATO.Harness.Designer", Name = "pgnRequiredFixedLength", Description = "pgdRequiredFixedLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA, ReadOnly = true)]
		[ForceRefresh]
		public ValueHolder RequiredFixedLength_RO => RequiredFixedLength;

		[Editable(Name = "pgnP8Exportable", Description = "pgdP8Exportable", Category = "pgcAdvanced")]
		public override bool P8Exportable
		{
			get
			{
				return base.P8Exportable;
			}
			set
			{
				(from o in GetAllCableSubparts()
					select o as IPlatformSynchronizable).WhereNotNull().ForEach(delegate (IPlatformSynchronizable o)
					{
						o.P8Exportable = value;
					});
				base.P8Exportable = value;
			}
		}

		// Re-resolved on every access. Among the delegating members, only
		// GetCylinderbyControlPoint and Indexer return null when it is missing.
		private OccControlPath TopEntity => GetTopCableEntity() as OccControlPath;

		/// <summary>
		/// Adds the polycylinder.
		/// </summary>
		/// <param name="pCyl">The p cyl.</param>
		public override void AddPolycylinder(R3DPolycylinderBendChecking pCyl)
		{
			// Polycylinders are stored on the top entity; this cable keeps none of its own.
			TopEntity.AddPolycylinder(pCyl);
		}

		/// <summary>
		/// Removes the polycylinder.
		/// </summary>
		/// <param name="pCyl">The p cyl.</param>
		public override void RemovePolycylinder(R3DPolycylinderBendChecking pCyl)
		{
			TopEntity.RemovePolycylinder(pCyl);
		}

		/// <summary>
		/// Gets the cylinderby control point.
		/// </summary>
		/// <param name="controlPointID">The control point ID.</param>
		/// <returns></returns>
		public override R3DPolycylinderBendChecking GetCylinderbyControlPoint(string controlPointID)
		{
			if (TopEntity == null)
			{
				return null;
			}
			return TopEntity.GetCylinderbyControlPoint(controlPointID);
		}

		public override Dictionary<string, int> GetCylinderPath(string polycylinderID, bool onlyValid)
		{
			return TopEntity.GetCylinderPath(polycylinderID, onlyValid);
		}


		/// <summary>
		/// Creates the polycylinder.
		/// </summary>
		/// <param name="radius">The radius.</param>
		/// <param name="minBendRadiusCoef">The min bend radius coef.</param>
		/// <param name="cpList">The cp list.</param>
		/// <param name="setEndVectors">if set to <c>true</c> [set end vectors].</param>
		/// <returns></returns>
		public override R3DPolycylinderBendChecking CreatePolycylinder(float radius, float minBendRadiusCoef, IEnumerable<OccControlPoint> cpList, bool setEndVectors)
		{
			return TopEntity.CreatePolycylinder(radius, minBendRadiusCoef, cpList, setEndVectors);
		}

		/// <summary>
		/// Sets the start end vectors.
		/// </summary>
		/// <param name="polycylinderID">The polycylinder ID.</param>
		public override void SetStartEndVectors(string polycylinderID)
		{
			TopEntity.SetStartEndVectors(polycylinderID);
		}

		/// <summary>
		/// Adds the relation to cylinder.
		/// </summary>
		/// <param name="cp">The cp.</param>
		/// <param name="pCyl">The p cyl.</param>
		public override void AddRelationToCylinder(OccControlPoint cp, R3DPolycylinderBendChecking pCyl)
		{
			TopEntity.AddRelationToCylinder(cp, pCyl);
		}

		/// <summary>
		/// Gets the control point IDs.
		/// </summary>
		/// <param name="polycylinderID">The polycylinder ID.</param>
		/// <returns></returns>
		public override List<string> GetControlPointIDs(string polycylinderID)
		{
			return TopEntity.GetControlPointIDs(polycylinderID);
		}

		/// <summary>
		/// Gets the order of the control point.
		/// </summary>
		/// <param name="controlPointID">The control point ID.</param>
		/// <returns></returns>
		public override int GetControlPointOrder(string controlPointID)
		{
			return TopEntity.GetControlPointOrder(controlPointID);
		}

		/// <summary>
		/// Gets the indexer of contol points on the path
		/// </summary>
		public override ICPIndexer Indexer
		{
			get
			{
				if (TopEntity == null)
				{
					return null;
				}
				return TopEntity.Indexer;
			}
		}

		/// <summary>
		/// Afters the renumber.
		/// </summary>
		/// <param name="oldNewIDs">The old new i ds.</param>
		public override void AfterRenumber(Dictionary<string, string> oldNewIDs)
		{
		}

		/// <summary>
		/// Check if path has control point with clip type
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [has clip point]; otherwise, <c>false</c>.
		/// </value>
		public override bool HasClipPoint => TopEntity.HasClipPoint;

		/// <summary>
		/// Gets or sets the color_ major.
		/// </summary>
		/// <value>
		/// The color_ major.
		/// </value>
		protected override FlexColor Color_Major
		{
			get
			{
				// In rapid prototype mode the property-grid colour of the top insulator is used;
				// otherwise the base colour is used.
				if (RapidPrototype && GetTopInsulator() is OccCablesInsulatorGraph topInsulator)
				{
					return topInsulator.PG_Color;
				}
				return base.Color_Major;
			}
		}

		/// <summary>
		/// Returns property Style, if occurence is RP, rerouting to insulator
		/// </summary>
		public override Style Style
		{
			get
			{
				if (RapidPrototype && GetTopInsulator() is OccCablesInsulatorGraph topInsulator)
				{
					return topInsulator.Style;
				}
				// Outside rapid prototype the style comes from the top control path when there is
				// one, with the base style as fallback. Color, by contrast, goes straight to the
				// base.
				return (GetTopCableEntity() as OccControlPath)?.Style ?? base.Style;
			}
		}

		/// <summary>
		/// Returns property Color, if occurence is RP, rerouting to insulator
		/// </summary>
		public override FlexMultiColor Color
		{
			get
			{
				if (RapidPrototype && GetTopInsulator() is OccCablesInsulatorGraph topInsulator)
				{
					return topInsulator.Color;
				}
				return base.Color;
			}
		}

		/// <summary>
		/// Gets the exportable children.
		/// </summary>
		public override IEnumerable<BaseGraphOccWsp> GetExportableChildren()
		{
			// Collects every sub-entity that is a BaseGraphOccWsp, shield wires included, each
			// followed by its outer points unless they are null or pins. The list is not
			// deduplicated, so an outer point shared by two sub-entities appears twice.
			List<BaseGraphOccWsp> occGs = new List<BaseGraphOccWsp>();
			foreach (IOccCablesSubpart entity in GetAllSubEntities(includeShieldWires: true))
			{
				if (entity is BaseGraphOccWsp)
				{
					occGs.Add(entity as BaseGraphOccWsp);
					OccControlPoint point = entity.OuterPoint1;
					OccControlPoint point2 = entity.OuterPoint2;
					if (point != null && !(point is OccPin))
					{
						occGs.Add(point);
					}
					if (point2 != null && !(point2 is OccPin))
					{
						occGs.Add(point2);
					}
				}
			}
			return occGs;
		}

		/// <summary>
		/// Gets & Sets the electrical options.
		/// </summary>
		/// <value>
		/// The electrical options.
		/// </value>
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced")]
		public override ExchElOptions ElOptions
		{
			get
			{
				return base.ElOptions;
			}
			set
			{
				// Every subpart, the top graph included, receives the options before the cable's
				// own value is set.
				List<BaseOccurrence> list = new List<BaseOccurrence>();
				foreach (BaseOccurrence allCableSubpart in GetAllCableSubparts())
				{
					list.Add(allCableSubpart);
				}
				PropagateElOptions(list, value);
				base.ElOptions = value;
			}
		}

		public List<IOccCablesSubpart> GetAllCableSubparts()
		{
			// The top graph comes first, then its subparts. An empty list is returned when the top
			// entity is not a subpart graph, so P8Exportable, ElOptions and GetEndingInfos then
			// change or return nothing.
			if (GetTopCableEntity() is OccCablesSubpartGraph occCablesCableGraph)
			{
				return occCablesCableGraph.GetSubparts(true).Prepend(occCablesCableGraph).ToList();
			}
			return new List<IOccCablesSubpart>(0);
		}

		/// <summary>
		/// Send signal of specific relation with parameters 
		/// </summary>
		/// <param name="origInvoker"></param>
		/// <param name="forcedInvoker"></param>
		/// <param name="prevInvoker"></param>
		/// <param name="action"></param>
		/// <param name="relHolder"></param>
		/// <param name="data"></param>
		/// <param name="outForcedInvoker"></param>
		/// <param name="outContinue"></param>
		/// <param name="outAction"></param>
		/// <param name="outData"></param>
		/// <returns></returns>
		public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
		{
			List<DynamicCommandItem> list = new List<DynamicCommandItem>();
			// A signal coming from this cable's own top subpart is answered with a Damages command
			// on this cable and continues as DeRequested with no data. Base handling is skipped in
			// that case; every other signal goes to the base.
			if (prevInvoker is IOccCablesSubpart subpart && subpart.IsTopEntity() && subpart.GetTopCable() == this)
			{
				outContinue = true;
				outAction = RelationAction.DeRequested;
				outForcedInvoker = null;
				outData = null;
				list.Add(new DynamicCommandItem(this, DynamicCommands.Damages, false));
				return list;
			}
			list.AddRange(base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot));
			return list;
		}

		public override OccControlPath CreateCopy()
		{
			// The copy carries only the library ID, library version, algorithm and rapid prototype
			// flag. Subparts and relations are not copied here.
			return new OccCableForked(_organizer)
			{
				_libID = LibID,
				_libVersion = LibVersion,
				Algorithm = Algorithm,
				RapidPrototype = RapidPrototype
			};
		}

		public override BaseOccurrence GetTopInsulator()
		{
			// Returns the first insulator graph slaved to this cable in the organizer, or null
			// when there is none; GetTopCableTwist does the same for twist graphs.
			return _organizer.GetSlavedOccsFirstIs<OccCablesInsulatorGraph>(this) as OccCablesInsulatorGraph;
		}

		public override BaseOccurrence GetTopCableTwist()
		{
			return _organizer.GetSlavedOccsFirstIs<OccCablesTwistGraph>(this) as OccCablesTwistGraph;
		}

		[Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer", Name = "pgnHarness", Description = "pgdHarness", Category = "pgcGeneral")]
		public override BaseOccurrence PG_Harness
		{
			get
			{
				return base.PG_Harness;
			}
			set
			{
				// The harness relation is created for every key of GetSubpartsStructure, before
				// the base setter stores the harness on the cable.
				List<BaseOccurrence> list = new List<BaseOccurrence>();
				foreach (IOccCablesSubpart key in GetSubpartsStructure().Keys)
				{
					list.Add((BaseOccurrence)key);
				}
				RelationsContructor.CreateHarnessRelation(list, value as OccHarness);
				base.PG_Harness = value;
			}
		}

		public override IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
		{
			List<BaseOccurrence> list = base.GetAllGraphicalSuborderedObjects().ToList();
			// Sub-entities fetched with the argument false are appended after the objects the base
			// returns.
			list.AddRange(GetAllSubEntities(false).ConvertAll(Utils.ConvertAs<BaseOccurrence>));
			return list;
		}

		public override ValueHolder NonRoundedLength_VH
		{
			get
			{
				// Length is the recursive length through the graph plus the slaved side length at
				// each outer point. For example, 2000 + 150 + 100 gives 2250. The result is cached
				// only when a subpart graph exists; otherwise the value stays 0 and the lookup
				// repeats on the next call.
				if (!Cache_TryGetValueAs<float>("Length", out var cachedValue))
				{
					if (Designer.GetSlavedOccsFirstIs<OccCablesSubpartGraph>(this) is OccCablesSubpartGraph cableGraph)
					{
						cachedValue = cableGraph.RecurseLength(this, new Dictionary<string, BaseOccurrence>());
						cachedValue += OccCablesSubpartGraph.GetSlavedSideLength(cableGraph, cableGraph.OuterPoint1);
						cachedValue += OccCablesSubpartGraph.GetSlavedSideLength(cableGraph, cableGraph.OuterPoint2);
						Cache_Put("Length", cachedValue);
					}
				}
				return new ValueHolder(cachedValue, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.AREA));
			}
		}

		/// <summary>
		/// Raw length of wire (not fittetd)
		/// </summary>
		public override ValueHolder RawLength_VH => new ValueHolder(ComputeRawLength(), Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.AREA));

		public bool FixedLengthByUser
		{
			get
			{
				return _fixedLengthByUser;
			}
			set
			{
				_fixedLengthByUser = value;
			}
		}


		public override bool ShowProperty(string name)
		{
			// The base can hide any property first. After that, each rapid-prototype pair shows
			// exactly one member. For fixed length, suppose the library gives 1500 and the user
			// set nothing: then HasFixedLength_RO and RequiredFixedLength_RO are shown, and the
			// editable variants are hidden.
			if (!base.ShowProperty(name))
			{
				return false;
			}
			if (name == "RawLength_VH")
			{
				return false;
			}
			if (name == "MinBendRadius_VH")
			{
				return !RapidPrototype;
			}
			if (name == "MinBendRadius_RP")
			{
				return RapidPrototype;
			}
			if (name == "PG_SupplierID")
			{
				return !RapidPrototype;
			}
			if (name == "PG_ManufacturerID")
			{
				return !RapidPrototype;
			}
			if (name == "AddRPLatentWire")
			{
				return RapidPrototype;
			}
			if (name == "OutsideDiameter_Editable")
			{
				return RapidPrototype;
			}
			if (name == "OutsideDiameter")
			{
				return !RapidPrototype;
			}
			if (name == "HasFixedLength")
			{
				// The editable checkbox is shown while there is no fixed length, or when the user
				// set it, so library-driven fixed lengths stay read-only.
				return !HasFixedLength || FixedLengthByUser;
			}
			if (name == "HasFixedLength_RO")
			{
				return HasFixedLength_RO && !FixedLengthByUser;
			}
			if (name == "RequiredFixedLength")
			{
				return HasFixedLength && FixedLengthByUser;
			}
			if (name == "RequiredFixedLength_RO")
			{
				return HasFixedLength && !FixedLengthByUser;
			}
			if (name == "Exportable3D" && IsExportable)
			{
				// Exportable3D is hidden only when designer settings turn cable export off. A
				// non-designer organizer keeps it visible through the ?? true.
				if (!((_organizer as FlexDesigner)?.Settings.ExportCables ?? true))
				{
					return false;
				}
			}
			// Debug properties are always hidden for this cable.
			if (name == "DBG_AllControlPoints" || name == "DBG_LenBetweenPts")
			{
				return false;
			}
			return true;
		}

		public override SortedOccurrences GetStructure()
		{
			return GetStructure<SortedOccsCable>();
		}

		public override IEnumerable<ControlPathEndingInfo> GetEndingInfos()
		{
			// Flattens the ending infos of every subpart, with the top graph first.
			return from subpath in GetAllCableSubparts()
				from info in subpath.GetEndingInfos()
				select info;
		}

		public override List<string> GetAllControlPoints()
		{
			// The cable itself reports no control points; they belong to its subparts.
			return new List<string>(0);
		}

		protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
		{
			// With nothing selected, the whole bundle content is highlighted. When the selection
			// is a child, or a loop of a child control path, base highlighting is used instead;
			// any other selection again gives the bundle content.
			BaseOccurrence selectedOccurrence = ParentOrganizer?.HighlightSet?.SelectedItem;
			if (selectedOccurrence == null)
			{
				return GetBundleContent();
			}
			if (GetAllChildrenOccurrences().Any((BaseOccurrence child) => child.ID == selectedOccurrence.ID || ((child as OccControlPath)?.GetLoops().Any((OccLoop l) => l.ID == selectedOccurrence.ID)).GetValueOrDefault()))
			{
				return base.GetOccurrencesForHighlight();
			}
			return GetBundleContent();
		}

		public override void AfterFullLoaded(bool graphicsLoaded)
		{
			// The base load runs first so the subparts are available. Then the snap and length
			// annotation are corrected, and finally the fixed-length flag is fixed for
			// compatibility.
			base.AfterFullLoaded(graphicsLoaded);
			this.CorrectSnapAndLengthAnnotation();
			FixZeroFixedLength();
		}

		public Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>> GetSubpartsStructure()
		{
			Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>> dictionary = new Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>>();
			// Merges the structure of each slaved subpart. Dictionary.Add throws if two slaved
			// subparts report the same key.
			foreach (IOccCablesSubpart slavedOcc in _organizer.GetSlavedOccsIs<IOccCablesSubpart>(this))
			{
				foreach (KeyValuePair<IOccCablesSubpart, List<IOccCablesSubpart>> item in slavedOcc.GetSubpartsStructure())
				{
					dictionary.Add(item.Key, item.Value);
				}
			}
			return dictionary;
		}

		public void ReloadWiresInTreeView(bool updateTreeview)
		{
			// Wires are taken from the child lists, not from the keys, and are reloaded only after
			// collection. A wire listed under several parents is reloaded once per listing.
			List<BaseOccurrence> wires = new List<BaseOccurrence>();
			foreach (KeyValuePair<IOccCablesSubpart, List<IOccCablesSubpart>> subpart in GetSubpartsStructure())
			{
				foreach (IOccCablesSubpart item in subpart.Value)
				{
					if (item is OccWire)
					{
						wires.Add(item as BaseOccurrence);
					}
				}
			}
			foreach (BaseOccurrence wire in wires)
			{
				_organizer.ReloadOccInTreeview(wire, updateTreeview);
			}
		}

		public OccLatentWire CreateLatentWireRP(string name)
		{
			// Outside rapid prototype this returns null. The new wire is neither registered nor
			// related here; AddLatentWireRelationRP does that. LibID is left unset when the
			// library tree has no wire entity.
			if (!RapidPrototype)
			{
				return null;
			}
			OccLatentWire obj = new OccLatentWire(_organizer)
			{
				Name = name
			};
			if (GetFirstWireEntRP() is CableEntWire firstWireEntRP)
			{
				obj.LibID = firstWireEntRP.ID;
			}
			return obj;
		}

		public OccLatentWire CreateLatentWireRP()
		{
			return CreateLatentWireRP(GetFirstWireNameAvailable());
		}

		public void AddLatentWireRelationRP(OccLatentWire lw)
		{
			// Does nothing outside rapid prototype. Otherwise the wire is registered if needed,
			// then linked in series from the top cable entity using CableLayers defaults.
			if (RapidPrototype)
			{
				if (!_organizer.IsOccRegistered(lw))
				{
					_organizer.AddOccurrence(lw);
				}
				_organizer.AddOccOccRelation(GetTopCableEntity(), lw, RelationType.Series, 0, RelationActionDefaults.CableLayers, true);
			}
		}

		public float GetLibEntityRadius()
		{
			return base.Radius;
		}

		public bool CheckForFixedLength()
		{
			// True only when the library fixed length has non-blank text and a positive number. A
			// missing FixedLength gives false through the null-conditional.
			if (!string.IsNullOrWhiteSpace(LibEntityCable.FixedLength?.ValueHolder.StrVal))
			{
				return LibEntityCable.FixedLength.ValueHolder.NumVal > 0.0;
			}
			return false;
		}

		private CableEntWire GetFirstWireEntRP()
		{
			// Breadth-first search of the library cable tree starting at Root. Children are
			// appended to the list being iterated, so it acts as a queue, and the first
			// CableEntWire found is returned.
			if (!_rapidPrototype)
			{
				return null;
			}
			Cable libEntityCable = LibEntityCable;
			if (libEntityCable == null)
			{
				return null;
			}
			List<CableEntity> list = new List<CableEntity>();
			list.Add(libEntityCable.Root);
			for (int i = 0; i < list.Count; i++)
			{
				if (Utils.ObjectIs<CableEntWire>(list[i]))
				{
					return (CableEntWire)(object)list[i];
				}
				list.AddRange(list[i].Children);
			}
			return null;
		}

		private string GetFirstWireNameAvailable()
		{
			string name = GetFirstWireEntRP()?.Name;
			// The prefix is the first wire entity's name plus the name separator, or empty when
			// there is none. Only wire and latent-wire subparts whose names start with the prefix
			// are considered.
			string namePref = (string.IsNullOrWhiteSpace(name) ? "" : (name + StudioSettings.Instance.NameSeparator));
			List<string> list = (from n in (from bo in GetAllCableSubparts().Where((IOccCablesSubpart cs) => Utils.ObjectIs<OccWire>(cs) || Utils.ObjectIs<OccLatentWire>(cs)).Cast<BaseOccurrence>()
					select bo.Name).Where((string n) => n.StartsWith(namePref))
				orderby n
				select n).ToList();
			// Returns the smallest positive number not yet used with the prefix. For example, with
			// prefix+"1" and prefix+"3" taken, it returns prefix+"2". The "##" suffix is reached
			// only if every number up to int.MaxValue − 1 is taken.
			for (int i = 1; i < int.MaxValue; i++)
			{
				if (!list.Contains($"{namePref}{i}"))
				{
					return $"{namePref}{i}";
				}
			}
			return namePref + "##";
		}

		private double ComputeRawLength()
		{
			// Unlike NonRoundedLength_VH, a zero result is cached here even when there is no
			// subpart graph.
			if (Cache_TryGetValueAs<double>("RawLen", out var cachedValue))
			{
				return cachedValue;
			}
			cachedValue = 0.0;
			if (GetTopCableEntity() is OccCablesSubpartGraph occCablesSubpartGraph)
			{
				cachedValue = occCablesSubpartGraph.RawLength_VH.NumVal;
				cachedValue += GetSideRawLen(occCablesSubpartGraph, occCablesSubpartGraph.OuterPoint1);
				cachedValue += GetSideRawLen(occCablesSubpartGraph, occCablesSubpartGraph.OuterPoint2);
			}
			Cache_Put("RawLen", cachedValue);
			return cachedValue;
		}

		private double GetSideRawLen(IOccCablesSubpart subpart, OccControlPoint fromPoint)
		{
			// For each control-path subpart, this adds the raw length from fromPoint to its
			// matching outer point to the recursive length beyond that point. It keeps the
			// maximum, so a side counts its longest branch, not the sum. For example, branches of
			// 300 and 450 + 100 give 550.
			double longest = 0.0;
			foreach (IOccCablesSubpart item in subpart.GetSubparts(false))
			{
				if (Utils.ObjectIs<OccControlPath>(item))
				{
					OccControlPoint matchingOuterPoint = OccCablesSubpartGraph.GetMatchingOuterPoint(item, fromPoint);
					longest = Math.Max(longest, ((OccControlPath)(object)item).GetLengthBetweenControlPointsRaw(fromPoint, matchingOuterPoint) + GetSideRawLen(item, matchingOuterPoint));
				}
			}
			return longest;
		}

		private void FixZeroFixedLength()
		{
			// Applies only to documents with compatibility version 10.12 or lower. When the user
			// did not set a fixed length and the library value is empty, the flag latched by
			// HasFixedLength is cleared. CheckForFixedLength then stays false, so the flag is not
			// latched again.
			if (ParentOrganizer.CompatibilityVersion <= new Version(10, 12) && !FixedLengthByUser && LibEntityCable?.FixedLength?.ValueHolder.IsValueEmpty() == true)
			{
				_hasFixedLength = false;
			}
		}

		public enum CablePointType
		{
			/// <summary>
			/// Result of GetCablePointType and GetCurrentPointType; those classifiers return
			/// MiddlePoint, EndPoint, MultiLayer or Existing.
			/// </summary>
			NotSet = 0,
			MiddlePoint = 1,
			EndPoint = 2,
			MultiLayer = 3,
			Existing = 4,
			/// <summary>A point on a label (017's forked-cable replace looks it up, makes no control point).</summary>
			Label = 5
		}
	}
}
