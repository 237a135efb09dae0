/*
 * Models a virtual leading path: a length-only link between end points of a leading part, with no
 * geometry of its own. Its end points are the OccEndPointLeadingPart occurrences the organizer
 * lists as its slaves; its leading part and any OccLoop are found among its masters. Full length
 * is its stored _length plus, recursively, the lengths of its master IFlexibleLength occurrences,
 * each counted once, while segment queries return only the stored length. Orientation vectors
 * keyed by relation order are flattened to lpORI entries before serialization and rebuilt after
 * it.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	using QUADATO.Harness.Core;
	using QUADATO.Harness.Core.Attributes;
	using QUADATO.Harness.Core.Props;
	using QUADATO.Harness.Core.Relations;
	using QUADATO.Harness.Graphics.Renderables;
	using QUADATO.Harness.Graphics.Renderables.Common;
	using QUADATO.Harness.MathLib;
	using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using QUADATO.Harness.Common.Persistence;
	using QUADATO.Harness.CodeGenAttributes;
	
	[SerializedClassAttribute("o3_lpath")]
	[Serializable]
	[ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames =
	                              new string[]
	                              {
	                              	"Supplier",
	                              	"Manufacturer",
	                              	"InBom",
	                              	"P8Exportable",
	                              })]
	[ApiClassAttribute(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsLeadingPath")]
	[ApiClassAttribute(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "OccWdLeadingPath")]
	public class OccVirtualLeadingPath : BaseNonGraphOcc,
	                                     IOccBundle,
	                                     IControlPath, IFlexibleLength, QUADATO.Harness.Core.Interfaces.IUpdatable
	{
		#region fields
		[SerializedAttribute("len")]
		protected float _length;
		// Keyed by relation Order (see GetOrientationVector); not written directly but copied to
		// and from _oriSER around serialization.
		[NonSerialized]
		private Dictionary<int, Vector3> _orientations;
		[SerializedAttribute("oris")]
		private List<lpORI> _oriSER;
		[SerializedAttribute("maxbr")]
		private float _maxBendRadius;
		
		[CodeGenAttributes.ApiPropertyAttribute(ApiName = "CurrentlyFilled", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CurrentlyFilledLP/*", PropertyType = "PercentProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnFillRatio", Description = "pgdFillRatio", Category = "pgcGeneral", UnitClass = Common.UNIT_CLASS.PERCENT)]
		public ValueHolder FillRatio
		{
			get
			{
				// Computed on each read against the Workspace document, while the clip point
				// passes its Designer instead.
				return new ValueHolder((double) FlexDesigner.GetFillRatio(this, Workspace));
			}
		}
		
		// Stored under the key maxd2; a stored maxd value is taken in by the handler set up in
		// InitializeRemovedFields.
		[SerializedAttribute("maxd2")]
		private ValueHolder _maxDiameter = new ValueHolder(0D);
		[SerializedAttribute("mind")]
		private ValueHolder _minDiameter = new ValueHolder(0D);
		#endregion
		
		#region constructors
		public OccVirtualLeadingPath()
		{
			_orientations = new Dictionary<int, Vector3>();
			_type = OCC_TYPE.wVIRTUAL_LEADING_PATH;
			// Both constructors build an empty orientation map and register the maxd handler, so
			// an instance made either way can read that value.
			InitializeRemovedFields();
		}
		
		public OccVirtualLeadingPath(FlexBaseOrganizer organizer) : base(organizer)
		{
			_orientations = new Dictionary<int, Vector3>();
			_type = OCC_TYPE.wVIRTUAL_LEADING_PATH;
			InitializeRemovedFields();
		}
		
		private void InitializeRemovedFields()
		{
			// Registers a callback for the serialized key maxd, which no field of this class
			// declares: the stored float is set into a length Property and that Property's
			// ValueHolder becomes _maxDiameter.
			this.AddRemovedField("maxd", typeof(float), value => {
				Property prop = new Property(Common.UNIT_CLASS.LENGTH, "Length",
				                             Common.PROP_TYPE.DOUBLE);
				prop.Set((float) value);
				_maxDiameter = prop.ValueHolder;
			}, null);
		}
		#endregion
		
		#region properties
		public Dictionary<int, Vector3> Orientations
		{
			get
			{
				return _orientations;
			}
			set
			{
				_orientations = value;
			}
		}
		
		public float Length
		{
			get
			{
				return _length;
			}
			set
			{
				_length = value;
			}
		}
		
		public float MaxBendRadius
		{
			get
			{
				return _maxBendRadius;
			}
			set
			{
				_maxBendRadius = value;
			}
		}

		public float MaxDiameter
		{
			get
			{
				// The float views read and write NumVal on the same ValueHolders the _VH
				// properties expose, so replacing a holder through a _VH setter changes what these
				// return.
				return (float) _maxDiameter.NumVal;
			}
			set
			{
				_maxDiameter.NumVal = value;
			}
		}
		
		public float MinDiameter
		{
			get
			{
				return (float) _minDiameter.NumVal;
			}
			set
			{
				_minDiameter.NumVal = value;
			}
		}
		
		[CodeGenAttributes.ApiPropertyAttribute(ApiName = "MinDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MinDiameterLP/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnMinDiameter", Description = "pgdMinDiameter", Category = "pgcGeneral", UnitClass = Common.UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder MinDiameter_VH
		{
			get
			{
				return _minDiameter;
			}
			set
			{
				_minDiameter = value;
			}
		}
		
		[CodeGenAttributes.ApiPropertyAttribute(ApiName = "MaxDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaxDiameterLP/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnMaxDiameter", Description = "pgdMaxDiameter", Category = "pgcGeneral", UnitClass = Common.UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder MaxDiameter_VH
		{
			get
			{
				return _maxDiameter;
			}
			set
			{
				_maxDiameter = value;
			}
		}

		// Returns null if it is not there
		public OccLoop MasterLoop {
			get {
				// Returns the first master that is an OccLoop, in the organizer's order.
				foreach (BaseOccurrence b in _organizer.GetMasterOccs(this)) {
					if (b is OccLoop)
						return b as OccLoop;
				}
				return null;
			}
		}
		
		public OccLeadingPart LeadingPart => _organizer.GetMasterOccsFirstIs<OccLeadingPart>(this) as OccLeadingPart;
		
		public IEnumerable<OccEndPointLeadingPart> GetEndPoints()
		{
			// Without an organizer there are no end points, so CPCount is zero and the end point
			// and control point lists are empty.
			if (_organizer != null)
				return _organizer.GetSlavedOccs<OccEndPointLeadingPart, OccEndPointLeadingPart>(this);
			return Enumerable.Empty<OccEndPointLeadingPart>();
		}
		
		public void GetRealEndPoints(out OccOrientedControlPoint ep1, out OccOrientedControlPoint ep2)
		{
			ep1 = ep2 = null;
			List<OccEndPointLeadingPart> lstEps = GetEndPoints().ToList();
			// Both outputs stay null unless at least two end points exist; with more than two,
			// only the first two in organizer order are used.
			if (lstEps.Count > 1) {
				ep1 = lstEps[0];
				ep2 = lstEps[1];
			}
		}
		
		public List<string> GetAllControlPoints()
		{
			return GetEndPoints().Select(endPoint => endPoint.ID).ToList();
		}
		
		public Vector3 GetOrientationVector(OccEndPointLeadingPart onPoint)
		{
			if (_organizer == null)
				return Vector3.Invalid;
			// With no master loop, the orientation is looked up by the Order of the slave relation
			// that leads to the given point, and Vector3.Invalid comes back if none matches; under
			// a loop a fixed vector is returned instead.
			if (MasterLoop == null) {
				foreach (IRelation rel in _organizer.GetSlaveRelationsOcc(this)) {
					if (_organizer.GetOccurrenceByRel(rel).Equals(onPoint))
						return _orientations[rel.Order];
				}
				return Vector3.Invalid;
			} else {
				return new Vector3(10, 0, 0);
			}
		}
		
		public Vector3 GetOrientation(OccControlPoint cp)
		{
			// Only OccEndPointLeadingPart points have an orientation here; any other control point
			// gets Vector3.Zero.
			if (cp is OccEndPointLeadingPart)
				return GetOrientationVector((OccEndPointLeadingPart) cp);
			return Vector3.Zero;
		}
		
		#endregion

		#region virtual methods
		public override bool ShowProperty(string name)
		{
			if (! base.ShowProperty(name))
				return false;
			if (name == "PG_SupplierID")
				return false;
			if (name == "PG_ManufacturerID")
				return false;
			if (name == "ERPNumber")
				return false;
			if (name == "ElOptions")
				return false;
			if (name == "PG_Harness")
				return false;
			if (name == "LibraryName")
				return false;
			if (name == "LibraryVariant")
				return false;
			if (name == "InBom")
				return false;
			// When the leading part is a loop, fill, diameter and length properties are hidden as
			// well.
			if (this.LeadingPart != null && this.LeadingPart is OccLoop) {
				if (name == "FillRatio")
					return false;
				if (name == "MinDiameter_VH")
					return false;
				if (name == "MaxDiameter_VH")
					return false;
				if (name == "Length_VH")
					return false;
			}
			return true;
		}
		
		public override List<DynamicCommandItem> SendSignal(object origInvoker,
		                                                    object forcedInvoker,
		                                                    object prevInvoker,
		                                                    RelationAction action,
		                                                    RelationHolder2 relHolder,
		                                                    object data,
		                                                    out object outForcedInvoker,
		                                                    out bool outContinue,
		                                                    out RelationAction outAction,
		                                                    out object outData,
		                                                    bool useSnapshot)
		{
			outData = null;
			outAction = RelationAction.Nothing;
			outContinue = false;
			outForcedInvoker = null;
			List<DynamicCommandItem> outList = new List<DynamicCommandItem>();
			// outContinue starts false, so an Update propagates only when it comes from a leading
			// part or end point, and any action other than Update, Transform or Translation stops
			// here with no commands.
			if (action == RelationAction.Update) {
				if (prevInvoker is OccControlPath) {
					// An update from a control path queues two occurrence updates, one for the
					// start and one for the end.
					outList.Add(new DynamicCommandItem(this, DynamicCommands.UpdateOccurrence, Core.DoUpdateOn.Start));
					outList.Add(new DynamicCommandItem(this, DynamicCommands.UpdateOccurrence, Core.DoUpdateOn.End));
				}
				if (prevInvoker is OccLeadingPart || prevInvoker is OccEndPointLeadingPart) {
					outList.Add(new DynamicCommandItem(this, DynamicCommands.CmdUpdateBundleRad, null));
					outAction = RelationAction.Update;
					outContinue = true;
				}
			} else if (action == RelationAction.Transform || action == RelationAction.Translation) {
				// Transform and Translation pass straight through with the incoming data and
				// forced invoker and add no commands.
				outAction = action;
				outData = data;
				outContinue = true;
				outForcedInvoker = forcedInvoker;
			}
			
			return outList;
		}
		
		public override void InternalSnaphotCreate(object origInvoker,
		                                           object forcedInvoker,
		                                           object prevInvoker,
		                                           RelationAction action,
		                                           RelationHolder2 relHolder,
		                                           object data,
		                                           out object outForcedInvoker,
		                                           out bool outContinue,
		                                           out RelationAction outAction,
		                                           out object outData)
		{
			// No snapshot is stored; every incoming value passes straight through.
			outContinue = true;
			outAction = action;
			outForcedInvoker = forcedInvoker;
			outData = data;
		}

		public override BaseOccurrence GetComplexEntityRepresentative()
		{
			return LeadingPart;
		}

		public override BaseOccurrence GetCableUnitRepresentative()
		{
			return LeadingPart.GetCableUnitRepresentative();
		}

		public override BaseOccurrence GetAssemblyRepresentative()
		{
			return LeadingPart;
		}

		protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
		{
            // Highlighting covers the occurrences slaved to this path through IC relations.
            return _organizer.GetSlavedOccs(this, RelationType.IC);
		}

		#endregion

		#region public methods
		// A fresh visited map is passed per call. RecurseLength adds each master's ID to it, so a
		// master reached twice is counted only once.
		public float ComputeFullLength()
		{
			return RecurseLength(this, new Dictionary<string, BaseOccurrence>());
		}

		public IEnumerable<BaseOccurrence> GetRoutedPaths()
		{
			if (_organizer != null)
				return _organizer.GetSlavedOccsIs<IControlPath, BaseOccurrence>(this);
			return new BaseOccurrence[] {};
		}

		public void UpdateControlPoints(bool radius)
		{
			
		}

		public void UpdatePositionFromCP(OccControlPoint cp, OrientedPoint op)
		{
		}

		public void SwapControlPoints(OccControlPoint oldPoint, OccControlPoint newPoint)
		{
		}

		public float GetSegmentLength(OccControlPoint cp1, OccControlPoint cp2)
		{
			// Ignores the points and returns the stored length, without the master contributions
			// ComputeFullLength adds.
			return Length;
		}

		public float GetSegmentLengthRaw(OccControlPoint cp1, OccControlPoint cp2)
		{
			return Length;
		}

		public virtual float GetLengthBetweenControlPointsReal(string cp1ID, string cp2ID)
		{
			return Length;
		}

		public IEnumerable<BaseOccurrence> GetAllRoutedPaths()
		{
			return this.IBundleGetAllRoutedPaths();
		}

		public int CPCount => GetEndPoints().Count();

		public ValueHolder RawLength_VH
		{
			get
			{
				// Only this path's own stored length, in the default length unit, with no master
				// lengths added.
				return new ValueHolder((double) ComputePartialLength(), Core.Settings.Settings.GetUnits().GetDefaultUnit(Common.UNIT_CLASS.LENGTH));
			}
		}
		
		[CodeGenAttributes.ApiPropertyAttribute(ApiName = "Length", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Length/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = Common.UNIT_CLASS.LENGTH)]
		public ValueHolder Length_VH
		{
			get {
				// The editable Length reports the full length, masters included.
				return NonRoundedLength_VH;
			}
		}
		
		public ValueHolder NonRoundedLength_VH
		{
			get
			{
				// A new Property is built from ComputeFullLength on each read, so the value is
				// never cached.
				Property prop = new Property(Common.UNIT_CLASS.LENGTH, "Length",
				                             Common.PROP_TYPE.DOUBLE);
				prop.Set(ComputeFullLength());
				return prop.ValueHolder;
			}
		}
		
		public float ComputePartialLength()
		{
			return _length;
		}
		
		// Sums each unvisited master's own RecurseLength, then adds this path's _length; slave
		// picks whose masters are walked. Example: path A (_length 2) has masters B (5, no
		// masters) and C (3, master B). Whichever of B and C is visited first, B is counted once:
		// 5 + 3 + 2 = 10.
		public virtual float RecurseLength(IFlexibleLength slave, Dictionary<string, BaseOccurrence> used)
		{
			float len = 0;
			foreach (IFlexibleLength cp in _organizer.GetMasterOccsIs<IFlexibleLength, IFlexibleLength>(slave as BaseOccurrence)) {
				if (used.ContainsKey((cp as BaseOccurrence).ID))
					continue;
				used.Add((cp as BaseOccurrence).ID, cp as BaseOccurrence);
				len += cp.RecurseLength(cp, used);
			}
			return len + ComputePartialLength();
		}
		
		public IEnumerable<Organization.EndingInfos.ControlPathEndingInfo> GetEndingInfos()
		{
			return GetEndPoints().Select(ep => new Organization.EndingInfos.ControlPathEndingInfo(this, ep));
		}
		
		public override void BeforeSerialize()
		{
			base.BeforeSerialize();
			// A fresh list is built each time so it matches the dictionary exactly at save time.
			_oriSER = new List<lpORI>();
			foreach (KeyValuePair<int, Vector3> pair in _orientations) {
				_oriSER.Add(new lpORI(pair.Key, pair.Value));
			}
		}
		
		public override void AfterDeserialize()
		{
			base.AfterDeserialize();
			// Rebuilt through the indexer, so a key that appears twice in _oriSER keeps its last
			// vector.
			_orientations = new Dictionary<int, Vector3>();
			foreach (lpORI pair in _oriSER) {
				_orientations[pair.K] = pair.V;
			}
		}
		
		public IEnumerable<OccActiveDimensionBase> CreateActiveDimensions()
		{
			// No active dimensions are created, kept or updated for this path.
			return Enumerable.Empty<OccActiveDimensionBase>();
		}
		
		public void DestroyActiveDimensions()
		{
            
		}
		
		public IEnumerable<OccActiveDimensionBase> GetActiveDimensions()
		{
			return Enumerable.Empty<OccActiveDimensionBase>();
		}

		public IEnumerable<OccActiveDimensionBase> UpdateCreateActiveDimensions()
		{
			return Enumerable.Empty<OccActiveDimensionBase>();
		}

		public void Update()
		{
			// Should update Radius and Color of the master OccLoop
			IEnumerable<OccLoop> masters = ParentOrganizer.GetMasterOccs(this).OfType<OccLoop>();
			// Only the first loop is updated; more than one triggers the assertion.
			if (masters.Count() > 0) {
				QUADATO.Harness.Common.RedPillMod.Assert(masters.Count() == 1, "dev.user", "Too many loops (>1) on the virtual leading path.", true, false, false);
				OccLoop currentLoop = masters.First();
				currentLoop.UpdateColor();
				currentLoop.UpdateRadius();
			}
		}
		#endregion
	}
}
