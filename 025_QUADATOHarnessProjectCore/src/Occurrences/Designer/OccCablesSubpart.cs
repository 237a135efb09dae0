/*
 * Models the parts inside a cable (insulators, twists, shields) as occurrences tied into an
 * organizer's master/slave relations. Each subpart finds its cable by walking up master links. It
 * reads its library data from the sub-entity of that cable, or of a directly owning flat cable,
 * found by LibID. Its length starts from the top cable's raw length. That length is then scaled by
 * a twist factor, reduced by strip lengths at its own nodes, increased by an add-on, optionally
 * recomputed by the workspace, and cached under "Length". Derived classes change behaviour by
 * overriding the virtual length hooks and ShowProperty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Abstract base for every cable subpart: subparts start as not independent and with Delete
	/// disabled, and most placement-related questions are forwarded to the top cable.
	/// </summary>
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Exportable3D", "Supplier", "Manufacturer", "InBom"})]
	public abstract class OccCablesSubpart : BaseNonGraphOcc, IOccCablesSubpart
	{
		#region Public methods -----------------------------------------------------//
		public OccCablesSubpart() 
			: base()
		{
			// Both constructors set the same state; the disabled actions come from the virtual
			// GetDefaultDisabledActions further down.
			_independent = false;
			_disabledActions = GetDefaultDisabledActions();
		}

		public OccCablesSubpart(FlexBaseOrganizer organizer)
			: base(organizer)
		{
			_independent = false;
			_disabledActions = GetDefaultDisabledActions();
		}

        public IOccCable GetTopCable()
		{
			// Returns the result of the static lookup, passed through
			// RedPillMod.AssertNotNullRedPill with the subpart's type and name as context, so a
			// missing cable is reported here rather than returned silently as the static version
			// does.
			return RedPillMod.AssertNotNullRedPill(GetTopCable(this), "dev.user", $"Cable subpart can't find parent cable ({GetType()}:{Name})");
		}

		public static IOccCable GetTopCable(IOccCablesSubpart subpart)
		{
			// Walks up subpart masters until one of them has a cable master. For a shield under an
			// insulator under a cable, the shield has no cable master, so the insulator becomes
			// nextSubpart and its cable is returned. Returns null when there is no organizer or
			// the chain of subpart masters ends first.
			var currentSubpart = subpart as BaseOccurrence;
			if (currentSubpart == null || currentSubpart.ParentOrganizer == null)
			{
				return null;
			}
			var cable = currentSubpart.ParentOrganizer.GetMasterOccsFirstIs<IOccCable>(currentSubpart) as IOccCable;
			while (cable==null)
			{
				var nextSubpart = currentSubpart.ParentOrganizer.GetMasterOccsIs<IOccCablesSubpart>(currentSubpart).FirstOrDefault() as BaseOccurrence;
				if (nextSubpart == null)
				{
					return null;
				}
				if ((cable = currentSubpart.ParentOrganizer.GetMasterOccsFirstIs<IOccCable>(nextSubpart) as IOccCable) != null)
				{
					return cable;
				}
				currentSubpart = nextSubpart;
			}
			return cable;
		}

		// get Nodes belonging to this occurrence
		public virtual List<OccNode> GetNodes()
        {
            // Without an organizer there are no relations to query, so an empty list is returned,
            // letting callers such as GetStripLengthTotal and the P8Exportable setter iterate
            // without a null check.
            if( _organizer != null )
                return _organizer.GetSlavedOccsIs<OccNode>( this ).ToList<OccNode>();
            return new List<OccNode>();
        }

        public List<OccSuperPin> GetSuperPins()
        {
            // Super pins belong to the top cable, so all subparts of the same cable return that
            // cable's pins.
            return GetTopCable(this).GetSuperPins(); 
        }

        [Obsolete("Use OccNode.GetNode(OccControlPath, OccControlPoint) instead")]
		public virtual OccNode GetNode(IOccPin pin)
		{
			var superPin = pin as OccSuperPin;
			if( _organizer == null || superPin == null )
				return null;

			// A node qualifies only if it is both slaved to the super pin and owned by this
			// subpart; any other kind of pin, or a missing organizer, gives null.
			IEnumerable<OccNode> attached = _organizer.GetSlavedOccsIs<OccNode>( superPin );
			IEnumerable<OccNode> owned = this.GetNodes();
			return attached.Intersect( owned ).FirstOrDefault();
		}

		public IEnumerable<IOccCablesSubpart> GetSubparts(bool recusive)
        {
			return OccCablesSubpartGraph.GetSubparts(this, recusive);
        }

		public CableEntity GetLibSubEntity()
		{
			// A subpart directly under a flat cable takes its library data from that flat cable;
			// otherwise the top cable's library entity is searched by this subpart's LibID.
			if(IsInFlatCable)
				return ParentFlatCable.GetLibEntitySubEntity(LibID);

			return GetTopCable(this).GetLibEntitySubEntity(LibID);
        }

		public virtual float GetAddOnLength()
        {
			return 0;
		}

		protected virtual float GetStripLengthTotal()
        {
			// Adds the value of the virtual GetStripLengthAtNode over all owned nodes, so twists
			// sum untwisted lengths instead; e.g. node strips of 5 and 7 give 12.
			float totalLength = 0;
			var nodes = GetNodes();
			foreach (var node in nodes)
			{
				totalLength += GetStripLengthAtNode(node);
			}
			return totalLength;
		}

        // These defaults (factor 1, untwisted 0) make the twist step in NonRoundedLength_VH leave
        // the length unchanged: 1 * (L - 0) + 0 = L.
        public virtual float GetTwistFactor() { return 1; }
		public virtual float GetUntwistedLength() { return 0; }

		public IOccCablesSubpart GetParentEntity()
		{
			// The parent is the first subpart that is master of this one; null means no subpart is
			// above it, which IsTopEntity and RecurseLength treat as the top of the chain.
			return Workspace.GetMasterOccsFirstIs<IOccCablesSubpart>(this) as IOccCablesSubpart;
		}

		public bool IsTopEntity()
		{
			return GetParentEntity() == null;
        }

		public Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>> GetSubpartsStructure()
		{
			// Maps each subpart in this subtree to its direct children, leaves included with empty
			// lists; e.g. A with children B and C, and B with D, gives {A:[B,C], B:[D], D:[],
			// C:[]}. Dictionary.Add throws if one subpart is reached through two parents.
			var ret = new Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>>();
			ret.Add(this, new List<IOccCablesSubpart>());
			foreach (var sub in _organizer.GetSlavedOccsIs<IOccCablesSubpart>(this))
			{
				ret[this].Add(sub);
				foreach (var structPair in sub.GetSubpartsStructure())
				{
					ret.Add(structPair.Key, structPair.Value);
				}
			}
			return ret;
		}

		public IEnumerable<BaseOccurrence> GetEndingPins()
        {
			var topCable = GetTopCable(this) as BaseOccurrence;
			// Flat cables collect the pins that are masters of this subpart's own nodes; for other
			// cables the result is whatever the top cable owns through the ruleWCABLE_OWNER
			// relation.
			if (topCable is OccFlatCable)
            {
				List<BaseOccurrence> endingPins = new List<BaseOccurrence>();

				foreach (var node in GetNodes())
				{
					endingPins.AddRange(_organizer.GetMasterOccsIs<IOccPin, BaseOccurrence>(node));
				}

				//for fladcales, pins are not direct slaves, can be connected through VirtualPins
				var fromVirtualPin = new List<BaseOccurrence>();
				// A virtual pin stays in the list and its MetaPin is appended as well, so both
				// appear in the result.
				foreach (var endPin in endingPins)
				{
					if (endPin is OccVirtualPin)
						fromVirtualPin.Add((endPin as OccVirtualPin).MetaPin as BaseOccurrence);
				}
				endingPins.AddRange(fromVirtualPin);
				return endingPins;
            }
            return _organizer.GetSlavedOccs(topCable, RelationType.ruleWCABLE_OWNER);
        }

		public float GetStripLength(OccControlPoint atPoint) { return OccCablesSubpartGraph.GetStripLength(this, atPoint); }
		public float GetSideLength(OccControlPoint fromPoint) { return OccCablesSubpartGraph.GetSideLength(this, fromPoint); }
        #endregion ------------Public methods -------//

        #region Public instace properties ---------------------------------------------//

        public OccControlPoint OuterPoint1
		{
			get
			{
				// Each getter asks the top cable for both real end points and keeps one; the inner
				// points are always null for subparts.
				GetTopCable().GetRealEndPoints(out OccOrientedControlPoint op1, out OccOrientedControlPoint op2);
				return op1;
			}
		}
		public OccControlPoint OuterPoint2
		{
			get
			{
				GetTopCable().GetRealEndPoints(out OccOrientedControlPoint op1, out OccOrientedControlPoint op2);
				return op2;
			}
		}
		public OccControlPoint InnerPoint1 => null;
		public OccControlPoint InnerPoint2 => null;

		
		// Evaluated on every access and limited to a direct flat-cable master; IsInFlatCable and
		// GetLibSubEntity each run this query.
		private OccFlatCable ParentFlatCable => _organizer.GetMasterOccsFirstIs<OccFlatCable>(this) as OccFlatCable;

        private bool IsInFlatCable => ParentFlatCable != null;

        // LibraryName
        [Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
        public override string LibraryName
        {
            get
            {
                // Null when no library sub-entity is found; OccCablesInsulator overrides this to
                // return an empty string instead.
                var libEntity = GetLibSubEntity();
                return libEntity?.Name;
            }
        }


        // P8Exportable
        [Editable(Name = "pgnP8Exportable", Description = "pgdP8Exportable", Category = "pgcAdvanced")]
        public override bool P8Exportable
        {
            get { return base.P8Exportable; }
            set 
			{
                // The new value is pushed to every owned node before the subpart's own value is
                // stored.
                GetNodes().ForEach(delegate (OccNode node)
                {
					node.P8Exportable = value;
				});
				base.P8Exportable = value; 
			}
        }

		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			return OccurrenceActionType.Delete;
		}

		// A name hidden by the base stays hidden, and this list hides more. OccCablesTwist
		// overrides this without calling it, so for twists neither this list nor the base check
		// applies.
		public override bool ShowProperty(string name)
		{
			
			if(!base.ShowProperty(name))
			{
				return false;
			}

			if (name == "ElOptions")
			{
				return false;
			}
			if (name == "InBom")
			{
				return false;
			}
			if ("LeadTime" == name)
				return false;
			if ("ManufacturingColor" == name)
				return false;
			if ("Temperature" == name)
				return false;
			if ("MinimumOrderQuantity" == name)
				return false;

			if ("LeadTime_RP" == name)
				return false;
			if ("Temperature_RP" == name)
				return false;
			if ("MinimumOrderQuantity_RP" == name)
				return false;

			return true;
		}

		public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
		{
			outData = null;
			outAction = action;
			outContinue = true;
			outForcedInvoker = forcedInvoker;

			// The outputs pass the signal through unchanged. An AddRelation command is offered
			// only for a List action that comes from a cable or another subpart; in every other
			// case the list is empty.
			var dynamicCommandItems = new List<DynamicCommandItem>();

			if (RelationAction.List == action)
			{
				if (forcedInvoker is OccCable || prevInvoker is OccCable || prevInvoker is OccCablesSubpart)
				{
					dynamicCommandItems.Add(new DynamicCommandItem(this, DynamicCommands.AddRelation, null));
					outAction = RelationAction.List;
					outContinue = true;
				}
			}

			return dynamicCommandItems;
		}
		#endregion -------- Public instace properties ---------------------


		#region Public virtual members -----------------------------------------------//
		// Selecting a subpart moves the selection to its top cable.
		public override bool TransferSelection => true;
		public override List<BaseOccurrence> GetTransferSelectionTo() { return new List<BaseOccurrence>() { GetTopCable(this) as BaseOccurrence }; }

		public virtual float Radius => 0;
		#endregion Public virtual members --------- //

		#region Public members of IOccurrence ------------------//
		public override BaseOccurrence GetComplexEntityRepresentative()
		{
			// Complex-entity and assembly lookups resolve to the top cable; the cable-unit lookup
			// is forwarded to that cable's own answer.
			return GetTopCable() as BaseOccurrence;
		}

		public override BaseOccurrence GetCableUnitRepresentative()
		{
			return (GetTopCable() as BaseOccurrence).GetCableUnitRepresentative();
		}

		public override BaseOccurrence GetAssemblyRepresentative()
		{
			return GetTopCable() as BaseOccurrence;
		}

		// gets part structure holding sorted nodes, sorted subparts, linked nodes
		// and constraints on those structures
		public override SortedOccurrences GetStructure()
		{
			List<OccNode> nodes = GetNodes();

			var structure = new SortedOccsCableSubpart() {
				Occurrence = this,
				StartNode = nodes.OfType<OccNodeStart>().FirstOrDefault(),
				EndNode = nodes.OfType<OccNodeEnd>().FirstOrDefault(),
				Subordered = GetSubparts(false).OfType<BaseOccurrence>().Select(sp => sp.GetStructure()).ToList(),
				Linked = GetLinkedStructure(),
				Constraints = GetConstraints().ToList()
			};

			return structure;
		}


		public override List<GUIDVerClass> GetUsedLibObjects()
		{
			// With no top cable the result is an empty list rather than null.
			return ((IOccurrence)GetTopCable(this))?.GetUsedLibObjects() ?? new List<GUIDVerClass>(0);
		}

		public virtual ValueHolder RawLength_VH => GetTopCable().RawLength_VH.Clone();

		[ApiProperty(ApiName="Length", DocumentationFile="../../Documentation/docsOccProperties.xml", DocumentationPath="docs/members[@name='Properties']/Length/*", PropertyType="LengthProperty", IsReadOnly=true, DataRequest=ApiDataReaderRequest.Read)]
		[Editable(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
		public virtual ValueHolder Length_VH
		{
			get
			{
				// Rounds the unrounded length using the current project's settings, which are
				// passed as null when there is no current project.
				var roundLength = Core.Utils.Utils.RoundLengthProperty((float)NonRoundedLength_VH.NumVal,FlexProject.CurrentProject?.Settings);
				return roundLength.ValueHolder;
			}
		}

		public virtual ValueHolder NonRoundedLength_VH
		{
			get
			{
				Property prop = new Property(UNIT_CLASS.LENGTH, "Length", PROP_TYPE.DOUBLE);

				// Computed once and then served from the cache entry "Length". Worked example: raw
				// 1000, twist factor 1.05, untwisted 0 gives 1050. Strips of 10 at two nodes then
				// give 1030, and an add-on of 0 leaves 1030.
				if (!Cache_TryGetValueAs<float>("Length", out float length))
				{
					length = RecurseLength(null, new Dictionary<string, BaseOccurrence>());
					float untwistedLength = GetUntwistedLength();
					length = GetTwistFactor() * (length - untwistedLength) + untwistedLength;
					length -= GetStripLengthTotal();
					length += GetAddOnLength();

					// recompute conductor length - optional
					if (Workspace != null)
						length = Workspace.RecomputeLength(length, (float)RawLength_VH.NumVal);

					Cache_Put("Length", length);
				}

				prop.Set(length);
				return prop.ValueHolder;
			}
		}

		public float ComputePartialLength()
		{
			return 0;
		}

		public float RecurseLength(IFlexibleLength slave, Dictionary<string, BaseOccurrence> used)
		{
			// Climbs through GetParentEntity until a subpart has no parent, then returns the top
			// cable's raw length, so nested subparts of this class start from the same base
			// length.
			if (IsTopEntity())
			{
				return (float)GetTopCable().RawLength_VH.NumVal;
			}

			return GetParentEntity().RecurseLength(this, used);
		}
		public virtual float GetStripLengthAtNode(OccNode atNode)
		{
			// A missing node or missing strip value counts as 0, so nodes without strips do not
			// shorten the length.
			return atNode?.StripLength != null ? (float)atNode.StripLength.NumVal : 0;
		}

		public virtual IEnumerable<ControlPathEndingInfo> GetEndingInfos()
        {
			return OccSingleWireBase.GetEndingInfos(this);
		}

        #endregion Public members of IOccurrence ------------------//
    }

    /// <summary>
    /// Insulator subpart, persisted under "o3_cinsul"; its strip property is persisted under
    /// "strip".
    /// </summary>
    [Serializable]
	[SerializedClass("o3_cinsul")]
	public class OccCablesInsulator : OccCablesSubpart
	{
		[Serialized("strip")]
		protected Property _stripLengthInternal;

		#region Public methods --------------------------------------//
		public OccCablesInsulator()
			: base()
		{
			_type = OCC_TYPE.wCABLESUBPART;
		}

		public OccCablesInsulator(FlexBaseOrganizer organizer)
			: base(organizer)
		{
			_type = OCC_TYPE.wCABLESUBPART;
		}
		#endregion ------------Public methods --------------------------//

		#region Public instace properties ---------------------------------------------//
		//Product_code
		[Editable(Name = "pgnProductCode", Description = "pgdProductCode", Category = "pgcAdvanced", ReadOnly = true)]
		public string ColorCode
		{
			get
			{
				// Gives an empty string when the library sub-entity is missing or is not an
				// insulator.
				var code = GetLibSubEntity() as CableEntInsulator;
				return code?.ColorCode ?? "";
			}
		}

		//Imprint
		[Serialized("imprint")]
		protected string _imprint = string.Empty;

		[Editable(Name = "pgnImprint", Description = "pgdImprint", Category = "pgcAdvanced")]
		public string Imprint
		{
			get
			{
				// An empty string means "not set": the library imprint is stored at the first
				// read. If the library has none, the field stays empty and is looked up again on
				// every read, and assigning "" later restores the library default.
				if (_imprint == string.Empty)
				{
					_imprint = GetDefaultImprint();
				}
				return _imprint;
			}
			set
			{
				_imprint = value;
				// Marks the document dirty and resets the tree-view name so the new imprint is
				// saved and shown.
				SetDocumentDirty();

				ResetTreeViewName();
			}
		}


		// LibraryName
		[Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
		public override string LibraryName
		{
			get
			{
				var libEnttity = GetLibSubEntity();
				return libEnttity?.Name ?? "";
			}
		}

		//Thickness
		[Editable(Name = "pgnThickness", Description = "pgdThickness", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder Thickness
		{
			get
			{ 
				return (GetLibSubEntity() as CableEntInsulator).Thickness_VH; 
			}
		}

		//Color
		[Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
		public MathLib.Styling.FlexColor Color
		{
			get { return (GetLibSubEntity() as CableEntInsulator).Color; }
		}

		//MaterialCode
		[Editable(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
		public string MaterialCode
		{
			get { return (GetLibSubEntity() as CableEntInsulator).MaterialCode; }
		}

		#endregion -------- Public instace properties ---------------------
		#region Private methods --------------------------------------------//

		private string GetDefaultImprint()
		{
			return (GetLibSubEntity() as CableEntInsulator)?.Imprint ?? "" ;
		}
		#endregion ------------Private methods --------------------------//
	}

	/// <summary>
	/// Twist subpart; its twist factor comes from the library CableEntTwist. Because
	/// GetUntwistedLength returns 0, the length formula becomes factor times raw length.
	/// </summary>
	[Serializable]
	[SerializedClass("o3_ctwist")]
	public class OccCablesTwist : OccCablesSubpart, IOccTwist
	{
		#region Public methods -----------------------------------------------------//
		public OccCablesTwist()
			: base()
		{
			_type = OCC_TYPE.wCABLESUBPART;
		}

		public OccCablesTwist(FlexBaseOrganizer organizer)
			: base(organizer)
		{
			_type = OCC_TYPE.wCABLESUBPART;
		}
		#endregion Public methods

		
		#region Public members of IOccurrence ------------------//
		[Editable(Name = "pgnTwistFactor", Description = "pgdTwistFactor", Category = "pgcGeneral", UnitClass = UNIT_CLASS.RATIO)]
		public ValueHolder TwistFactor_VH => (GetLibSubEntity() as CableEntTwist).TwistFactor_VH;
		#endregion Public members of IOccurrence ------------------//

		public override float GetStripLengthAtNode(OccNode atNode)
		{
			// For twists, the amount subtracted per node is the node's untwisted length rather
			// than its strip length.
			return atNode?.UntwistedLength != null ? (float)atNode.UntwistedLength.NumVal : 0;
		}

		public override bool ShowProperty(string name)
		{
			// Replaces the base rule set completely: only these names are hidden and all others
			// are shown.
			if (name == "LibraryName")
				return false;

			if (name == "LibraryVariant")
			{
				return false;
			}

			if (name == "ERPNumber")
			{
				return false;
			}

			if ("PG_Color_RO" == name)
				return false;

			if ("PG_Color" == name)
				return false;
			return true;
		}

		public override float GetTwistFactor() 
		{ 
			return (float)TwistFactor_VH.NumVal; 
		}

		public override float GetUntwistedLength() 
		{ 
			return 0; 
		}
	}

	/// <summary>
	/// Shield subpart, persisted under "o3_cshield"; Color requires a shield sub-entity, while
	/// ColorCode and MaterialCode fall back to an empty string.
	/// </summary>
	[Serializable]
	[SerializedClass("o3_cshield")]
	public class OccCablesShield : OccCablesSubpart
	{
		#region Public methods --------------------------------------//
		public OccCablesShield()
			: base()
		{
			_type = OCC_TYPE.wCABLESUBPART;
		}

		public OccCablesShield(FlexBaseOrganizer organizer)
			: base(organizer)
		{
			_type = OCC_TYPE.wCABLESUBPART;
		}
		#endregion ------------Public methods --------------------------//

		#region Public instace properties ---------------------------------------------//

		//Color
		[Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
		public MathLib.Styling.FlexColor Color
		{
			get { return (GetLibSubEntity() as CableEntShield).Color; }
		}

		//Product_code
		[Editable(Name = "pgnProductCode", Description = "pgdProductCode", Category = "pgcAdvanced", ReadOnly = true)]
		public string ColorCode
		{
			get
			{
				var code = GetLibSubEntity() as CableEntShield;
				return code?.ColorCode ?? "";
			}
		}

		//MaterialCode
		[Editable(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
		public string MaterialCode
		{
			get
			{
				var shield = GetLibSubEntity() as CableEntShield;
				if(shield!=null)
					return shield.MaterialCode;
				return "";
			}
		}

		#endregion -------- Public instace properties ---------------------
		#region Public members of IOccurrence ------------------//
		[Serialized("strip")]
		protected Property _stripLengthInternal;
		#endregion Public members of IOccurrence ------------------//
	}
}
