using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Abstract base shared by the start and end nodes. Deletion is always disabled, both through
    /// the stored flags and through the DisabledActions override.
    /// </summary>
    [Serializable]
    [ApiClass(ApiName = "BaseNbNodeEnd", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "LibraryName", "Selectable", "Supplier", "Manufacturer", "ERPNumber", "ManufacturingColor", "LeadTime", "Temperature",
        "MinimumOrderQuantity", "CostPerItem", "CostPerUnit", "WeightPerItem", "WeightPerUnit","Width_VH",
        "Color", "Rotation_VH", "Scale_VH", "AvoidApplyDisplayConfiguration" })]
    [SerializedClass("occnnode")]
    public abstract class OccNNode : OccBaseNailWork, IParentDependent
    {
    /// <summary>
    /// ValueHolder for custom coating length in nailboard
    /// </summary>
    [Serialized("length")]
        protected ValueHolder _coatingLength;
    /// <summary>
    /// Again the same but for stripping of conductors
    /// </summary>
    [Serialized("striplen")]
    protected ValueHolder _stripLength;

    /// <summary>
    /// Boolean indicating whether is necessary to perform the coating or not.
    /// </summary>
    [Serialized("coating")]
    protected bool _coating;

    /// <summary>
    /// The coating material to apply in the node occurrence
    /// </summary>
    [Serialized("mater")]
    protected CoatingMaterial _coatingMaterial = CoatingMaterial.NotSet;

    // The parameterless constructor only sets the shared flags. Coating fields stay at their
    // defaults until serialization fills them.
    public OccNNode()
		{
            SharedInitilization();
		}

    /// <summary>
    /// Initialize a new instance of the occurrence representing Node.
    /// </summary>
    /// <param name="nailboard">The nailboard of the occurrence.</param>
    /// <param name="node">NBC node occurrence</param>
      /// <param name="uidW">ID of this occurrence.</param>
      /// <param name="nameW">Name of this occurrence.</param>
      /// <param name="props">List of his properties.</param>
		public OccNNode(FlexNailboard nailboard, OccNode node, string uidW, string nameW, PropertyList props): 
            base(nailboard, uidW, nameW, props)
    {
      SharedInitilization();
      // Runs after the shared flags are set. A null node leaves the coating values unset, and the
      // length getters then return zero.
      Initialize(node);
    }

    /// <summary>
    /// Basic initialization
    /// </summary>
    /// <param name="node"></param>
    private void Initialize(OccNode node)
    {
        if (node != null)
        {
            _coating = node.Coating;
            _coatingMaterial = node.CoatingMaterial;
            // Cloned so the nailboard node doesn't share holders with the source node. Assumes the
            // source lengths are non-null.
            _coatingLength = node.CoatingLength.Clone();
            _stripLength = node.StripLength.Clone();
        }
    }

	/// <summary>
	/// Shared initilization routines.
	/// </summary>
    private void SharedInitilization()
    {
        // Instead of DisabledActions |= ... statements
        _disabledActions |= OccurrenceActionType.Delete;
    }

	/// <summary>
	/// Occurrence of wire node.
	/// </summary>
	public OccNWireNode WireNode
	{
		get
		{
		    // Returns a wire node only when the node has exactly one wire parent and one pin
		    // parent. That wire node must be a child of the wire that is also a child of the pin,
		    // matched by ID, not by reference.
		    var wire = Parents.OfType<OccNWireBase>().SingleOrDefaultSafe();
		    var pin = Parents.OfType<OccNPin>().SingleOrDefaultSafe();
			return (wire != null && pin != null) ? wire.Children.OfType<OccNWireNode>().Where(wireNodeParam => pin.Children.Contains(wireNodeParam, new OccurrenceIDComparer())).SingleOrDefaultSafe() : null;
		}
	}

	    /// <inheritdoc/>
	    public override bool ShowHideShowAllButMeAvailable => true;

	    /// <summary>
	/// Property that indicates what command could be executed to specific occurrence.
	/// </summary>
	/// <value>
	/// Flags associated with occurrence commands.
	/// </value>
	public override OccurrenceActionType DisabledActions
	{
		// Delete stays disabled even if the base flags have been cleared.
		get { return base.DisabledActions | OccurrenceActionType.Delete; }
	}

		    /// <summary>
    /// Is necessary to perform the coating?
    /// </summary>
    ///  <value> true if coating should be performed. Otherwise false</value>
	public bool Coating
	{
		get { return _coating; }
	}

	    /// <summary>
	/// Coating material to use in the process to be applied in the node occurrence
	/// </summary>
	[Editable(Name = "pgnCoatingMaterial", Description = "pgdCoatingMaterial", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, 
        ReadOnly = true)]
	[ApiProperty(ApiName = "CoatingMaterial", CodeSuffix = ".ToString()", 
       IsReadOnly = true, PropertyType = "TextProperty",
       DocumentationFile = "../../Documentation/docsOccProperties.xml", 
       DocumentationPath = "docs/members[@name='Properties']/CoatingMaterial/*")]
	public CoatingMaterial CoatingMaterial
	{
		get { return _coatingMaterial; }
	}

		    /// <summary>
    /// Coating material with it's number portion in string representation with translation support.
    /// </summary>
    ///  <value> Coating material with it's number portion in string representation with translation support.</value>
	public string CoatingMaterialStr
	{
		get { return Singleton<LRS>.Instance.GetEnum("PropGrid", CoatingMaterial); }
	}

		   /// <summary>
    /// Coating material with it's number portion and lenght in string naily representation.
    /// </summary>
    /// <value>Coating material with it's number portion and lenght in string naily representation.</value>
	public string CoatingMaterialAndLength
	{
		get
		{
			var coatingMaterialStr = CoatingMaterialStr; 
		    // A null length shows as empty parentheses, e.g. "Material ()".
		    var coatingLength = CoatingLength?.StrVal;
            return $"{coatingMaterialStr} ({coatingLength})";
		}
	}

        /// <summary>
        /// ValueHolder for coating length of the node in nailboard.
        /// </summary>
      /// <value>ValueHolder read-only.</value>
			[ApiProperty(ApiName = "CoatingLength",
     DocumentationFile = "../../Documentation/docsOccProperties.xml",
     DocumentationPath = "docs/members[@name='Properties']/CoatingLengthRO/*",
     PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.None)]
      [Editable(Name = "pgnCoatingLength", Description = "pgdCoatingLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, 
          ReadOnly = true)]
			public ValueHolder CoatingLength
        {
            get
            {
                // A missing value gives a new zero in the project's current length unit. It's
                // rebuilt on each read and never stored.
                return _coatingLength ?? new ValueHolder(0, FlexProject.CurrentProject.Settings.Units.Length);
            }
        }

      /// <summary>
      /// ValueHolder for stripping of conductors.
      /// </summary>
      /// <value>ValueHolder read-only.</value>
          [ApiProperty(ApiName = "StrippingLength",
     DocumentationFile = "../../Documentation/docsOccProperties.xml",
     DocumentationPath = "docs/members[@name='Properties']/StrippingLengthRO/*",
     PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.None)]
      [Editable(Name = "pgnStripLength", Description = "pgdStripLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH,
          ReadOnly = true)]
          public ValueHolder StripLength
        {
            get
            {
                return _stripLength ?? new ValueHolder(0, FlexProject.CurrentProject.Settings.Units.Length);
            }
        }

        /// <summary>
        /// Get connected wire occurrence as IUVPNBWireOccurrence implementation.
        /// </summary>
        /// <returns>IUVPNBWireOccurrence implementation.</returns>
		public IUVPNBWireOccurrence WireForUvp
		{
			get { return ConnectedWire as IUVPNBWireOccurrence; }
		}

        /// <summary>
        /// Get connected wire
        /// </summary>
      /// <returns>OccNWireBase connected with node.</returns>
		public OccNWireBase ConnectedWire
		{
			// Takes the first master occurrence of wire type; returns null when there is none.
			get { return _organizer.GetMasterOccsFirstIs<OccNWireBase>(this) as OccNWireBase; }
        }


	    /// <summary>
	/// Visibility of node occurrence set or get.
	/// </summary>
	/// <value>true - occurrence is visible, 
	/// false - occurrence is not visible.</value>
	public override bool Visible
	{
		get
		{
			// While linked to a wire node, visibility comes from that node and the node's own
			// stored value is ignored.
			var wireNode = WireNode;
			return wireNode != null ? wireNode.Visible : base.Visible;
		}
		set
		{
			// Updates the wire node first and then its own value, so both stay in step and the
			// node keeps its state if the link is lost.
			var wireNode = WireNode;
			if (wireNode != null)
				wireNode.Visible = value;
			base.Visible = value;
		}
    }

		public override string TreeViewName
		{
			// Without a connected wire the tree shows the plain name instead of the base label.
			get { return ConnectedWire != null ? base.TreeViewName : Name; }
        }

        /// <summary>
        /// Gets the name of the pin.
        /// </summary>
        /// <value>The name of the pin.</value>
        public string ConnectedPinName
        {
            // Returns an empty string instead of null when there is no pin parent.
            get { return Parents.OfType<OccNPin>().FirstOrDefault()?.Name ?? string.Empty; }
        }

        /// <summary>
		/// Check visibility for specific parent.
		/// </summary>
		/// <returns> Return visibility type for specific parent. </returns>
        public override VisibilityType CheckVisibilityComplex()
		{
			var wireNode = WireNode;
			// An unlinked node reports NotSpecified instead of a visibility of its own.
			return wireNode != null ? wireNode.CheckVisibilityComplex() : VisibilityType.NotSpecified;
		}

	    /// <summary>
	/// Check if the property should be shown in property grid.
	/// </summary>
	/// <param name="name">Property name to be teasted if should be show.</param>
	/// <returns>false - hide the property, 
	/// true - show the property.</returns>

	public override bool ShowProperty(string name)
	{
		switch (name)
		{
		case "Rotation_VH":
			return false;
		case "Translation_VH":
			return false;
		default:
			return base.ShowProperty(name);
		}
	}
        /// <summary>
        /// Creates the 2D renderable.
        /// </summary>
        /// <param name="parentRndr">The parent RNDR.</param>
        /// <param name="zorderMan">The zorder man.</param>
		public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
		{
        }

		// The default set is empty, but the DisabledActions override still adds Delete.
		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			return OccurrenceActionType.None;
		}

		public void UpdateAfterGraphicAttached(BaseGraphOcc parent)
		{ 
		}

		public void VisibilityChanged(BaseOccurrence parent, bool oldValue, bool newValue)
		{
			// Goes through the Visible setter, so the parent's change also reaches the linked wire
			// node.
			Visible = newValue;
		}

		public void VisibilityByUserChanged(BaseOccurrence parent, bool oldValue, bool newValue)
		{
			VisibleByUser = newValue;
		}
	}
}
