/*
 * Defines two cable shield occurrences that can be converted into each other: a plain shield whose
 * color, material, imprint and core size come from its library shield sub-entity, and a conductive
 * variant that behaves as a wire. ToConductive and ToNonConductive build or reuse the other type
 * with the same organizer. They copy library id, name, a cloned indexer, the act-as-wire flag,
 * color and forced parent, then detach this object's geometry handler, raise Occ_Removed, swap
 * IDs, reload the tree view and attach graphics on the new object. The conductive variant looks up
 * an optional slaved OccShieldWire through the organizer and passes length, interpolation radius,
 * highlighting, algorithm visibility, node lookup and disposal on to it when present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;
using QUADATO.Harness.ProjectCore.Organization.Support;
using Settings = QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// <para>Cable shield graph.</para>
    /// </summary>
    [ApiClass(ApiName = "BaseWsShield", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace)]
    [ApiClass(ApiName = "BaseWdShield", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
    [ApiPropertyRedefine(ApiName = "Length", HpdName = "Length_VH", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Length | ApiDataReaderRequest.Length | ApiDataReaderRequest.Length, DerivationCase = MemberDerivationCase.HarnessDb, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Length/*")]
	[ApiPropertyRedefine(ApiName = "Color", HpdName = "PG_Color", PropertyType = "ColorProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Color | ApiDataReaderRequest.Color | ApiDataReaderRequest.Color | ApiDataReaderRequest.Color | ApiDataReaderRequest.Color | ApiDataReaderRequest.Color | ApiDataReaderRequest.Color, DerivationCase = MemberDerivationCase.HarnessDb, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ColorRO/*")]
	[ApiPropertyRedefine(ApiName = "OutsideDiameter", HpdName = "OutsideDiameter", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Length, DerivationCase = MemberDerivationCase.HarnessDb, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*")]
	[SerializedClass("o3_cshieldG")]
    [System.Serializable]
    public class OccCablesShieldGraph : OccCablesSubpartGraph
	{
		#region Private

        // Unlike _imprint, this field has no SerializedAttribute; the conductive subclass sets it
        // to true in Init, and both conversion methods copy it to the new instance.
        protected bool _actAsWire = false; 
		// An empty value means no imprint has been set yet; the Imprint getter then fills it from
		// the library shield.
		[SerializedAttribute("imprint")]
		protected string _imprint = string.Empty;

		#endregion // Private

		#region ctors

		/// <summary>
		/// <para>Cables shield panel shape.</para>
		/// </summary>
		public OccCablesShieldGraph()
		{
		}

        // The conversion methods create their new instance through this constructor, passing along
        // the current _organizer.
        public OccCablesShieldGraph(FlexBaseOrganizer organizer) : base(organizer)
        {
        }

       
        #endregion // ctors

        #region UI Properties

        /// <summary>
        ///     <para>Product code for presentation in UI.</para>
        /// </summary>
        [Editable(Name = "pgnProductCode", Description = "pgdProductCode", Category = "pgcAdvanced",
            ReadOnly = true)]
		public string ColorCode
		{
			get
			{
				// Returns an empty string when the library sub-entity is missing or is not a
				// CableEntShield.
				if (GetLibSubEntity() is CableEntShield obj)
					return obj.ColorCode;
				return string.Empty;
			}
		}

		/// <summary>
        ///     <para>Gets material code.</para>
        /// </summary>
        [ApiProperty(ApiName = "MaterialCode", IsReadOnly = true, PropertyType = "TextProperty", DerivationCase = MemberDerivationCase.HarnessDb, DataRequest = ApiDataReaderRequest.LibraryData, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaterialCode/*")]
        [Editable(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
		public string MaterialCode
		{
			get
			{
				// Same fallback as ColorCode: an empty string unless the library sub-entity is a
				// CableEntShield.
				if (GetLibSubEntity() is CableEntShield obj)
					return obj.MaterialCode;
				return string.Empty;
			}
		}

        /// <summary>
        ///     <para>Gets or sets imprint.</para>
        /// </summary>
        [ApiProperty(ApiName = "Imprint", PropertyType = "TextProperty", DerivationCase = MemberDerivationCase.HarnessDb, DataRequest = ApiDataReaderRequest.LibraryData, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Imprint/*")]
        [Editable(Name = "pgnImprint", Description = "pgdImprint", Category = "pgcAdvanced")]
		public string Imprint
		{
			get
			{
                // The library default is copied into the field on first read, so later library
                // changes are not picked up once a non-empty value is cached; if the library
                // imprint is empty too, the lookup repeats on every read, and setting an empty
                // string brings the default back.
                if (_imprint == string.Empty)
					_imprint = GetDefaultImprint();
				return _imprint;
			}
			set
			{
				// Besides storing the value, the setter marks the document dirty and refreshes the
				// tree view name.
				_imprint = value;
				SetDocumentDirty();
				ResetTreeViewName();
			}
		}

        /// <summary>
        ///     <para>Gets core diameter.</para>
        /// </summary>
        [ApiProperty(ApiName = "CrossSection", IsReadOnly = true, PropertyType = "AreaProperty", DerivationCase = MemberDerivationCase.HarnessDb, DataRequest = ApiDataReaderRequest.Length, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CrossSection/*")]
        [Editable(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA)]
		public virtual ValueHolder CoreDiameter
		{
			get
			{
				// Despite the name, the value is an area (the editor uses UNIT_CLASS.AREA), and it
				// is zero unless the library shield acts as wire.
				return CoreDiameterProperty.ValueHolder;
			}
		}

        /// <summary>
        /// Core size of a shield acting as wire, zero area otherwise.
        /// </summary>
        public Property CoreDiameterProperty
		{
			get
			{
				// shield with fake conductor
				var shieldEnt = GetLibSubEntity() as CableEntShield;
				// Only the library entity's ActAsWire flag counts here, not the _actAsWire field;
				// in every other case a new zero-area property is built on each call.
				if(shieldEnt != null && shieldEnt.ActAsWire)
                    return shieldEnt.CoreSize;
				return new Property(UNIT_CLASS.AREA, new ValueHolder(0d, 1));
			}
		}

        // Plain accessor for _actAsWire; it is separate from the library flag that
        // CoreDiameterProperty, ShowProperty and CanTransformToConductive check.
        public bool ActAsWire
		{
			get
			{
				return _actAsWire;
			}
			set
			{
				_actAsWire = value;
			}
		}

		#endregion // UI Properties

		#region Overrides
		
		protected override void OnColorChanged()
		{
			var organizer = ParentOrganizer;
			// Without a parent organizer the method returns early, so neither the slaved shield
			// wires nor the base handler see the change.
			if (organizer == null)
				return;

			// Pushes this shield's color onto every slaved OccShieldWire before the base handling
			// runs.
			organizer.
			   GetSlavedOccsIs<OccShieldWire>(this).
				ForEach(shieldConnection => { shieldConnection.Color = Color; });

			base.OnColorChanged();
		}

        public override FlexColor GetColor()
		{
			// Returns FlexColor.Invalid when there is no library shield entity.
			if (GetLibSubEntity() is CableEntShield obj)
				return obj.Color;
			return FlexColor.Invalid;
		}
		
		protected override float GetRadius()
		{
            // The result is the radius of a circle whose area equals the core area plus the area
            // of a circle with the slaves' radius. Example: core 2, slave radius 1 gives 2 + π ≈
            // 5.14, divided by π ≈ 1.64, square root ≈ 1.28.
            float wiresSectionsSum = GetSlavesRad();
			double val = (float)CoreDiameter.NumVal + wiresSectionsSum * wiresSectionsSum * (float)Math.PI;
            return MathUtils.Sqrt((float)val / (float)Math.PI);
		}

		#endregion // Overrides

		#region Public (UI)

        /// <summary>Creates a copy of an occurrence object.</summary>
        public override OccControlPath CreateCopy() { return this.CreateCopy<OccCablesShieldGraph>(); }

        /// <summary>
        /// <para>Gets if property is visible in the grid.</para>
        /// </summary>
        /// <param name="name">unique property name, proxy to <see cref="Property.Name"/></param>
        /// <returns><see langword="true"/> if property should be visible, <see langword="false"/> otherwise</returns>
        public override bool ShowProperty(string name)
        {
            // The base class can hide a property first; this override only hides more.
            if (!base.ShowProperty(name))
                return false;

            // The core size row appears only when the library sub-entity is a CableEntShield
            // marked ActAsWire.
            if (name == nameof(CoreDiameter))
            {
                // A missing or non-shield library sub-entity hides the property.
                if ((this.GetLibSubEntity() as CableEntShield)?.ActAsWire ?? false)
                    return true;
            
                return false;
            }

            // The latent wire action is shown only when RapidPrototype is true.
            if (name == nameof(AddRPLatentWire))
            {
                return RapidPrototype;
            }

            return true;
        }

        /// <summary>
        /// Returns true, if transform to conductive shield is enabled from designer properties.
        /// </summary>
        /// <returns></returns>
        public bool CanTransformToConductive()
        {
            // Uses the same library flag test as the CoreDiameter visibility rule, so the
            // conversion is offered exactly when core size is shown.
            return (GetLibSubEntity() as CableEntShield)?.ActAsWire ?? false;
        }

        /// <summary>
        /// Transform to conductive shield (meant for synthetic twisted shield, which consists from wires only inside).
        /// </summary>
        /// <returns></returns>
        public OccCablesShieldGraphCond ToConductive(bool updateTreeview, OccCablesShieldGraphCond existingInstanceCond = null)
        {            
            // A caller-supplied instance is reused and overwritten; otherwise a new one is created
            // on the same organizer.
            var occConductiveShield = existingInstanceCond ?? new OccCablesShieldGraphCond(_organizer);

            occConductiveShield.LibID = LibID;
            occConductiveShield.Name = Name;
            // The indexer is cloned, so the two objects do not share control point data after the
            // swap.
            occConductiveShield.CloneIndexer((ControlPointIndexer)Indexer);
            occConductiveShield.ActAsWire = ActAsWire;
            occConductiveShield.Color = Color;
            occConductiveShield.__ForcedParentID = __ForcedParentID;

            // Order matters here: the geometry handler is detached and Occ_Removed is raised for
            // this object before SwapIDs, and only then is the new object reloaded in the tree
            // view.
            this.GeometryUpdatedHandlerDettach();
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Removed, this, this);
            this.SwapIDs(occConductiveShield.ID);            
            
            this.Designer.ReloadOccInTreeview(occConductiveShield, updateTreeview);
                        
            // Marking graphics as attached and loaded before attaching the geometry handler lets
            // the new object take over the existing graphics instead of reloading them.
            occConductiveShield._graphicsAttached = true;
            occConductiveShield.GraphicLoaded = true;
            occConductiveShield.GeometryUpdatedHandlerAttach();
            return occConductiveShield;
        }

		// Returns the first node of this shield whose control point lies on the given cylinder, or
		// null if none does.
		public virtual OccNode GetCorrespondingNode(R3DPolycylinderBendChecking cylinder)
        {
			List<OccNode> nodes = this.GetNodes();
			List<string> shieldPoints = this.Indexer.GetPointsOfCyl(cylinder.ID, true);
            foreach (OccNode n in nodes)
            {
                OccControlPoint point = OccNode.GetPoint(this, n);
                if (shieldPoints.Contains(point.ID))
                    return n;
            }
            return null;
        }

		#endregion // Public (UI)

		#region Private

        // Falls back to an empty string when the library sub-entity is not a CableEntShield.
        private string GetDefaultImprint()
        {
            if (GetLibSubEntity() is CableEntShield obj)
                return obj.Imprint;
            return string.Empty;
        }

		/// <summary>
		/// Clones indexer - for (not for scene) copying
		/// </summary>
		/// <param name="ind"></param>
		public void CloneIndexer(OccControlPath.ControlPointIndexer ind)
        {
            // Replaces __cpi with a clone of the given indexer, so later edits to either indexer
            // do not affect the other.
            this.__cpi = (OccControlPath.ControlPointIndexer)ind.Clone();
		}

		#endregion // Private
	}

	/// <summary>
	/// <para>Conductive cable shield graph.</para>
	/// </summary>
	[ApiClass(ApiName = "OccWsConductiveShield", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace)]
	[ApiClass(ApiName = "OccWdConductiveShield", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Selectable", "RawLength_VH", "Algorithm", "CableLength_VH", "PathInterpolationRadius_VH", "BendHighlighting"})]
	[SerializedClass("o3_cshieldGC")]
    [System.Serializable]
	public class OccCablesShieldGraphCond : OccCablesShieldGraph, IOccWire, IOccCablesSubpart
	{
		// Both constructors call Init, so every conductive shield starts with _actAsWire set to
		// true.
		public OccCablesShieldGraphCond()
        {
			Init();
		}

        public OccCablesShieldGraphCond(FlexBaseOrganizer organizer) : base(organizer)
        {
			Init();
        }

        private void Init()
        {
            _actAsWire = true;
            _fullObjectId = new FullObjectId(18, -1);
        }

        /// <summary>
        /// Transform to non conductive shield (meant for synthetic twisted shield, which consists from wires only inside).
        /// </summary>
        /// <returns></returns>
        public OccCablesShieldGraph ToNonConductive(bool updateTreeview, OccCablesShieldGraph existingInstanceNonCond = null)
        {
            // Mirrors ToConductive step for step. ActAsWire is copied from this object, which Init
            // set to true unless it was changed later.
            var occNonConductiveShield = existingInstanceNonCond ?? new OccCablesShieldGraph(_organizer);

            occNonConductiveShield.LibID = LibID;
            occNonConductiveShield.Name = Name;
            occNonConductiveShield.CloneIndexer((ControlPointIndexer)Indexer);
            occNonConductiveShield.ActAsWire = ActAsWire;
            occNonConductiveShield.Color = Color;
            occNonConductiveShield.__ForcedParentID = __ForcedParentID;

            this.GeometryUpdatedHandlerDettach();
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Removed, this, this);
            this.SwapIDs(occNonConductiveShield.ID);

            this.Designer.ReloadOccInTreeview(occNonConductiveShield, updateTreeview);

            occNonConductiveShield._graphicsAttached = true;
            occNonConductiveShield.GraphicLoaded = true;
            occNonConductiveShield.GeometryUpdatedHandlerAttach();
            return occNonConductiveShield;
        }

        public override OccNode GetCorrespondingNode(R3DPolycylinderBendChecking cylinder)
        {
            // Nodes of this shield are tried first; the shield wire is searched only as a
            // fallback.
            var result = base.GetCorrespondingNode(cylinder);
            if (result != null)
                return result;

			var shieldWire = this.ShieldWire;
            if (shieldWire == null)
                return null;

			// EmptyIfNull lets a null node list from the shield wire end in null instead of an
			// exception.
			var nodes = shieldWire.GetNodes().EmptyIfNull().ToList();
			List<string> shieldPoints = shieldWire.Indexer.GetPointsOfCyl(cylinder.ID, true);
            foreach (OccNode n in nodes)
            {
                OccControlPoint point = OccNode.GetPoint(shieldWire, n);
                if (point != null && shieldPoints.Contains(point.ID))
                    return n is OccNodeStart ? this.GetStartNode() : this.GetEndNode();
            }
            return null;
        }

        public SortedOccsCableSubpart AddShieldWire()
        {
            var shieldWire = this.ShieldWire;
            // Only one shield wire per shield: a second request reports a failure and returns null
            // instead of adding relations.
            if (shieldWire != null)
            {
                RedPillMod.Fail("dev.author", "Shield wire already exists!");
                return null;
            }

            return RelationsContructor.AddShieldWireAndRelations(_organizer, this);
        }

        /// <summary>
        ///     <para>Gets connected pins info, including pins connected through the attached shield wire.</para>
        /// </summary>
        [Editable(Name = "pgnConnectedPins", Description = "pgdConnectedPins", Category = "pgcGeneral")]
        public string ConnectedPinsUI
        {
            get
            {
                // need to refresh those "UI nodes"
                var uiStartNode = this.GetStartNode();
                var uiEndNode = this.GetEndNode();

                var startOnShield = this.ShieldWire?.GetCorrespondingNode(uiStartNode);
                var startTmp = startOnShield;
                if (startOnShield != null && startTmp.GetConnectedPin(false) != null)
					uiStartNode = (OccNodeStart)startTmp;

                var endOnShield = this.ShieldWire?.GetCorrespondingNode(uiEndNode);
				var endTmp = endOnShield;
                if (endOnShield != null && endTmp.GetConnectedPin(false) != null)
					uiEndNode = (OccNodeEnd)endTmp;

                return OccSingleWireBase.GetConnectedPinsInfo(this, uiStartNode, uiEndNode);
            }
        }

        /// <summary>
        /// Returns associated shield wire (manual or design type).
        /// </summary>
        public OccShieldWire ShieldWire => _organizer?.GetSlavedOccsFirst<OccShieldWire>(this) as OccShieldWire;

        /// <summary>
        ///     <para>Gets standard length of wire including length of shield wire.</para>
        /// </summary>
        [Editable(Name = "pgnRawLength", Description = "pgdRawLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder RawLengthWithShieldWire_VH
        {
            get
            {
                // When a shield wire exists, its raw length is shown instead of this shield's own
                // raw length.
                if (this.ShieldWire != null)
                    return this.ShieldWire.RawLength_VH;
                return base.RawLength_VH;
            }
        }

        // Passes the base value through unchanged; the shield-wire-aware value is
        // RawLengthWithShieldWire_VH.
        public override ValueHolder RawLength_VH
        {
            get { return base.RawLength_VH; }
        }

        /// <summary>
        ///     <para>Gets total length of wire.</para>
        /// </summary>
        [Editable(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder Length_VH
        {
            get 
            {
				// Prefers the shield wire's length and falls back to this shield's own length.
				return this.ShieldWire?.Length_VH ?? base.Length_VH;
			}
        }

		public override float InterpolationRadius
		{
			get 
			{ 
				return base.InterpolationRadius; 
			}
			set
			{
				// The setter also copies the radius to the shield wire, while the getter reports
				// only this shield's value.
				base.InterpolationRadius = value;
                if (this.ShieldWire != null)
                    this.ShieldWire.InterpolationRadius = value;
            }
		}

		public bool IsConductive()
		{
			// Conductive when either outer point is a pin, or when the attached shield wire itself
			// reports being conductive.
			return OuterPoint1 is IOccPin ||
					OuterPoint2 is IOccPin ||
					(ShieldWire != null && ShieldWire.IsConductive());
        }

        public bool IsTwisted()
        {
            return (GetParentEntity() is OccCablesTwistGraph);
        }

		public OccWireTerminal GetWireTerminal(IOccPin pin)
        {
            // Returns null when the pin is not a node of this shield.
            var node = OccNode.GetNode(this, pin as BaseOccurrence);
            if (node == null)
                return null;

            return node.GetWireTerminal();
        }

        public ValueHolder GetStripLength(IOccPin pin)
        {
            // Uses the node's strip length; otherwise it wraps the base value in the current
            // length unit.
            var node = OccNode.GetNode(this, pin as OccControlPoint);
            if (node != null)
                return node.StripLength;

            return new ValueHolder(base.GetStripLength(pin as OccControlPoint), QUADATO.Harness.Core.Settings.Settings.GetUnits().Length);
        }

        public ValueHolder GetConnectionLength(OccControlPoint point)
        {
            return new ValueHolder(GetConnectionLengthOnPoint(point));
        }

        public ValueHolder GetAddOnLength(IOccPin pin)
        {
            // Returns null rather than zero when the pin has no node on this shield.
            var node = OccNode.GetNode(this, pin as OccControlPoint);
            if (node != null)
                return new ValueHolder(node.GetAddOnLength());

            return null;
        }

        public ValueHolder GetTwistedLength()
        {
            // Twisted and untwisted lengths are always zero here, expressed in the current length
            // unit.
            return new ValueHolder(0.0d, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length);
        }

        public ValueHolder GetUntwistedLength(IOccPin pin)
        {
            return new ValueHolder(0.0d, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length);
        }

        public Property OutsideDiameterProperty
        {
            get
            {
                // Twice GetRadius, in the default length unit; for a radius of 1.28 this gives
                // 2.56.
                return new Property(UNIT_CLASS.LENGTH, new ValueHolder(GetRadius() * 2f, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));
            }
        }

        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            // The iterator is lazy: the shield wire is yielded first, and only while this shield
            // is the organizer's selected highlight item, followed by the base occurrences.
            var occs = base.GetOccurrencesForHighlight();
            var shield = this.ShieldWire;
            if (shield != null)
            {
                if (_organizer?.HighlightSet.SelectedItem == this)
                {
                    yield return shield;
                }
            }

            foreach (var occ in occs)
	            yield return occ;
        }

        internal override bool AlgorithmVisible()
        {
            // The algorithm counts as visible if either this shield or its shield wire reports it
            // as visible.
            return base.AlgorithmVisible() || (this.ShieldWire != null && this.ShieldWire.AlgorithmVisible());
        }

        internal override IEnumerable<R3DPolycylinderInterpolated> GetCylindersForInterpolationAlg()
        {
            // Adds the shield wire's cylinders after this shield's own; with no shield wire only
            // the shield's own cylinders are returned.
            return base.GetCylindersForInterpolationAlg().Concat(this.ShieldWire?.GetCylindersForInterpolationAlg() ?? Enumerable.Empty<R3DPolycylinderInterpolated>());
        }

        protected override void AddRelationInternal(BaseOccurrence cp)
        {
            // Pins get a wire-pin relation like a wire does; any other control point goes through
            // the base relation.
            if (cp is IOccPin pin)
            {
                OccWireBase.AddWirePinRelation(_organizer, this, pin);
                return;
            }
            
            base.AddRelationInternal(cp);
        }

		// Adds the raw distance to the add-on and connection lengths at each endpoint that is a
		// pin with a node on this shield; a pin used as both ends counts once. Example: raw 100,
		// first pin 5 + 3, second pin 2 + 0 gives 110, then the global add-on applies if there is
		// a Designer.
		public override float GetLengthBetweenControlPointsReal(string cp1ID, string cp2ID)
		{
			OccControlPoint p1 = FindInstance(cp1ID) as OccControlPoint;
			OccControlPoint p2 = FindInstance(cp2ID) as OccControlPoint;

			float retVal = default(float);
			float lengthBetweenPoints = GetLengthBetweenControlPointsRaw(p1, p2);

			OccNode n;
			if (p1 is IOccPin)
			{
				if ((n = OccNode.GetNode(this, p1)) != null)
				{
					retVal += n.GetAddOnLength();
					retVal += n.GetConnectionLength();
				}
			}
			if (p2 is IOccPin)
			{
				if ((n = OccNode.GetNode(this, p2)) != null)
				{
					if (p1 != p2)
					{
						retVal += n.GetAddOnLength();
						retVal += n.GetConnectionLength();
					}
				}
			}

			lengthBetweenPoints += retVal;

			if (this.Designer != null)
				lengthBetweenPoints = ComputeGlobalAddonLength(lengthBetweenPoints);

			return lengthBetweenPoints;
		}

        public override IEnumerable<ControlPathEndingInfo> GetEndingInfos()
        {
            // Ending infos come from the shared single-wire helper, typed for this class.
            return OccSingleWireBase.GetEndingInfos<OccCablesShieldGraphCond>(this);
        }

		public override void Dispose()
		{
			// Once _disposed is set, further calls do nothing; otherwise the shield wire is
			// disposed before this object.
			if (!_disposed)
			{
                this.ShieldWire?.Dispose();
                base.Dispose();
			}
		}
    }
}
