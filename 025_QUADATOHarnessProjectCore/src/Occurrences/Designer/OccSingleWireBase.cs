/*
 * Models one conductor of a harness design. The conductor is either a free wire with its own
 * library entry or a wire inside a cable; in the cable case, the rapid-prototype flag, electrical
 * options, library objects and representatives come from the top cable that the organizer finds.
 * Each property ending in _RP holds a value typed in by the user, and its read-only twin returns
 * that value only while RapidPrototype is on; otherwise it returns the library value, taken from
 * the cable sub-entity first and the wire entity second. Length comes either from the wire's own
 * geometry, scaled for twist, or from the cable subpart graph, and add-on and connection lengths
 * at the outer points are added on top. Outer points, inner points, ending pins and the free-wire
 * control point list are cached per instance under string keys.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
  [Serializable]
  [SerializedClass("o3_wire")]
  public abstract class OccSingleWireBase : OccWireBase, IOccWire, IOccCablesSubpart, IFlexibleLength, IDesignerOccurrence, IOccurrence, IRelationTarget, ICloneable, ISelectableHl<BaseOccurrence>, ISelectable<BaseOccurrence>, ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, IIDentifiable, IParentOf<BaseOccurrence>, IChildOf<BaseOccurrence>, INameable, IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IExtendible, IControlPathBase, IElectricalSeparMember, IElectricalClassMember, ILibraryPart, ICorrectSnapLength
  {
    /// <summary>
    /// Rapid-prototype overrides, stored with the document under short keys. A null holder means no
    /// override has been entered, and several of the _RP getters below fill these fields lazily
    /// from the library entity on first read.
    /// </summary>
    [SerializedAttribute("cors")]
    protected ValueHolder _coreSize_RP;
    [SerializedAttribute("outd")]
    protected ValueHolder _outerDiameter_RP;
    [SerializedAttribute("brad")]
    protected ValueHolder _minBendRadius_RP;
    [SerializedAttribute("maxvolt")]
    protected ValueHolder _maxVoltage_RP;
    [SerializedAttribute("maxcur")]
    protected ValueHolder _maxCurrent_RP;
    [SerializedAttribute("res")]
    protected ValueHolder _resistivity_RP;
    /// <summary>
    /// Cable sub-entity taken from the top cable's library entity. It is not serialized, so
    /// LibEntityCableWire rebuilds it after load, and ClearCachedItems resets it.
    /// </summary>
    [NonSerialized]
    private CableEntWire __cew;
    /// <summary>
    /// Memo for GetTopCable. It is not serialized and ClearCachedItems resets it.
    /// </summary>
    [NonSerialized]
    private IOccCable _cable;

    /// <summary>
    /// Only the first two nodes of the wire are used, and any further node is ignored. With fewer
    /// than two nodes the result is an empty string rather than a partial text.
    /// </summary>
    public static string GetConnectedPinsInfo(IOccWire wire)
    {
      List<OccNode> nodes = wire.GetNodes();
      if (nodes.Count < 2)
        return string.Empty;
      OccNode n1 = nodes[0];
      OccNode n2 = nodes[1];
      return OccSingleWireBase.GetConnectedPinsInfo(wire, n1, n2);
    }

    /// <summary>
    /// The arrows show which ends are wired. With pin texts A and B the result is "A &lt;&gt; B";
    /// with only A it is "A &lt;"; with only B it is "&gt; B"; with neither it is empty. A null
    /// node short-circuits to empty before any pin lookup.
    /// </summary>
    public static string GetConnectedPinsInfo(IOccWire wire, OccNode n1, OccNode n2)
    {
      if (n1 == null || n2 == null)
        return string.Empty;
      string pinsInfo = string.Empty;
      string pinInfo1 = OccSingleWireBase.GetConnectedPinInfo(wire, n1);
      string pinInfo2 = OccSingleWireBase.GetConnectedPinInfo(wire, n2);
      if (pinInfo1 == string.Empty && pinInfo2 == string.Empty)
        pinsInfo = string.Empty;
      else if (pinInfo1 == string.Empty && pinInfo2 != string.Empty)
        pinsInfo = "> " + pinInfo2;
      else if (pinInfo1 != string.Empty && pinInfo2 == string.Empty)
        pinsInfo = pinInfo1 + " <";
      else
        pinsInfo = pinInfo1 + " <> " + pinInfo2;
      return pinsInfo;
    }

    /// <summary>
    /// Returns the first node that is not equal to nodeOn. If nodeOn is null or not on the wire,
    /// this is simply the first node. The result is null when the wire is null or every node equals
    /// nodeOn.
    /// </summary>
    public static OccNode GetOppositeNode(IOccWire wire, OccNode nodeOn)
    {
      if (wire == null)
        return null;
      foreach (OccNode node in wire.GetNodes())
      {
        if (node != nodeOn)
          return node;
      }
      return null;
    }

    public static string GetOppositePinInfo(IOccWire wire, OccNode nodeOn)
    {
      if (wire == null)
        return string.Empty;
      // The opposite node may be null, and GetConnectedPinInfo then returns an empty string
      // through its null-conditional access.
      OccNode oppositeNode = OccSingleWireBase.GetOppositeNode(wire, nodeOn);
      return OccSingleWireBase.GetConnectedPinInfo(wire, oppositeNode);
    }

    public static string GetConnectedPinInfo(IOccWire wire, OccNode nodeOn)
    {
      // A null node or a node with no connected pin gives an empty string.
      IOccPin connectedPin = nodeOn?.GetConnectedPin(false);
      if (connectedPin == null)
        return string.Empty;
      // The device is the first master occurrence of the pin in the pin's own organizer. If there
      // is none, the device part is blank but the separator is still emitted.
      string deviceName = connectedPin.ParentOrganizer.GetMasterOccsFirst(connectedPin as BaseOccurrence)?.Name ?? string.Empty;
      // A dummy virtual pin shows the localized "Not connected" text instead of its own name.
      string pinName = connectedPin is OccDummyPinVirtual ? LRS.Instance["NotConnected", "Not connected"] : connectedPin.Name;
      return string.Join(Settings.Common.SeparatorBetweenDeviceAndPin, deviceName, pinName);
    }

    /// <summary>
    /// Yields exactly two infos, the start end first and then the end. Because the method is an
    /// iterator, the start and end nodes are read only when enumeration begins, not when it is
    /// called.
    /// </summary>
    internal static IEnumerable<ControlPathEndingInfo> GetEndingInfos<T>(
      T orientedPath)
      where T : IControlPathBase
    {
      OccNode nodeStart = orientedPath.GetStartNode();
      OccNode nodeEnd = orientedPath.GetEndNode();
      yield return OccSingleWireBase.GetEndingInfo<T>(orientedPath, nodeStart);
      yield return OccSingleWireBase.GetEndingInfo<T>(orientedPath, nodeEnd);
    }

    /// <summary>
    /// Classifies one end of a path. With no pin at the node, it returns a plain oriented ending on
    /// the control point. With a pin that has no separate meta pin, it returns a conductive ending
    /// on that pin. A virtual pin without a connection pin uses its meta pin as the point.
    /// Otherwise it picks, from the point, the connection pin and the super pin, the first one that
    /// a control path of this path or its parent layers actually contains.
    /// </summary>
    private static OrientedPathEndingInfo GetEndingInfo<T>(T path, OccNode node) where T : IControlPathBase
    {
      FlexBaseOrganizer parentOrganizer = path.ParentOrganizer;
      // Pins are concatenated before control points, so FirstOrDefault prefers a pin when the node
      // has both. Both casts below act on that single occurrence, so cp can be set at the same
      // time as physicalPin when the pin is itself a control point.
      BaseOccurrence firstOrDefault = parentOrganizer.GetMasterOccsIs<IOccPin, BaseOccurrence>(node).Concat<BaseOccurrence>(parentOrganizer.GetMasterOccsIs<OccControlPoint>(node)).FirstOrDefault<BaseOccurrence>();
      IOccPin physicalPin = firstOrDefault as IOccPin;
      OccControlPoint cp = firstOrDefault as OccControlPoint;
      if (physicalPin == null)
      {
        // A missing control point is tolerated only for shield wires. Any other path reaching this
        // point without one trips the assertion, and the ending is still built with a null point.
        RedPillMod.Assert(cp != null || path is OccShieldWire, "jdoe", "Failed to construct EndingInfo for path '{0}' - missing Point".FormatMe(path.Name), true, false);
        return new OrientedPathEndingInfo(path, node, cp);
      }
      RedPillMod.Assert(path is IOccWire, "jdoe", "GetEndingInfo: path '{0}' should be conductive".FormatMe(path.Name), true, false);
      IOccPin metaPin = physicalPin.MetaPin;
      // The meta pin is either absent or the pin itself, so no indirection is needed and the
      // physical pin is the conductive end.
      if (metaPin == null || metaPin == physicalPin)
      {
        RedPillMod.Assert(cp != null || path is OccShieldWire, "jdoe", "Failed to construct EndingInfo for path '{0}' - missing Point".FormatMe(path.Name), true, false);
        return new ConductivePathEndingInfo(path, node, cp, physicalPin);
      }
      OccConnectionPin connectionPin = physicalPin.ConnectionPin;
      OccSuperPin superPin = physicalPin.SuperPin;
      // The meta pin must be an OccControlPoint here, because the explicit cast throws
      // InvalidCastException for any other pin type.
      if (physicalPin is OccVirtualPin && connectionPin == null)
        return new ConductivePathEndingInfo(path, node, (OccControlPoint)metaPin, physicalPin);
      // From this branch on, the path has to be a cables subpart so that its parent layers can be
      // walked.
      IOccCablesSubpart path1 = RedPillMod.AssertNotNullRedPill<IOccCablesSubpart>(path as IOccCablesSubpart, "jdoe");
      // The order sets the preference: the node's own control point comes first, then the
      // connection pin, then the super pin, with nulls dropped.
      OccControlPoint[] array = new OccControlPoint[3]
      {
        cp,
        connectionPin,
        superPin
      }.WhereNotNull<OccControlPoint>().ToArray<OccControlPoint>();
      // The path itself is prepended, so a candidate on the path's own control path wins over one
      // that only a parent layer contains.
      OccControlPath[] possiblePaths = path1.GetParentLayersRecursive().Prepend<IOccCablesSubpart>(path1).OfType<OccControlPath>().ToArray<OccControlPath>();
      // The search is by control point ID across all the collected paths, and the assertion
      // expects at least one candidate to be found.
      OccControlPoint cp1 = RedPillMod.AssertNotNullRedPill<OccControlPoint>(array.FirstOrDefault<OccControlPoint>(candidate => possiblePaths.Any<OccControlPath>(cPath => cPath.HasControlPoint(candidate.ID))), "jdoe");
      return new ConductivePathEndingInfo(path, node, cp1, physicalPin);
    }

    /// <summary>
    /// For these string fields an empty value means "not set". The Imprint, MaterialCode_RP and
    /// Strands_RP getters refill an empty value from the library on read.
    /// </summary>
    [SerializedAttribute("sepcode")]
    protected string _separationCode = string.Empty;
    [SerializedAttribute("eclass")]
    protected string _elClass = string.Empty;
    [SerializedAttribute("imprint")]
    protected string _imprint = string.Empty;
    /// <summary>
    /// FlexColor.Invalid marks a rapid-prototype color that has not been entered yet, and the color
    /// getters then fall back to the base or library color.
    /// </summary>
    [SerializedAttribute("clr")]
    protected FlexColor _color_RP = FlexColor.Invalid;
    [SerializedAttribute("clrcode")]
    protected string _colorCode_RP = string.Empty;
    [SerializedAttribute("mtrlcode")]
    protected string _materialCode_RP = string.Empty;
    [SerializedAttribute("strands")]
    protected string _strands_RP = string.Empty;

    protected OccSingleWireBase()
    {
    }

    protected OccSingleWireBase(FlexBaseOrganizer workspace)
      : base(workspace)
    {
    }

    [Editable(Name = "pgnConnectedPins", Description = "pgdConnectedPins", Category = "pgcGeneral")]
    [ApiProperty(ApiName = "ConnectedPins", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ConnectedPins/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui, DerivationCase = MemberDerivationCase.PLC)]
    public string ConnectedPinsUI => OccSingleWireBase.GetConnectedPinsInfo(this);

    [Editable(Name = "pgnClass", Description = "pgdClass", Category = "pgcAdvanced")]
    [ApiProperty(ApiName = "ElClass", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ElClass/*", PropertyType = "TextProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.Ui)]
    public string ElClass
    {
      get => this._elClass;
      // Like the other editable setters in this class, it marks the document dirty and resets the
      // tree view name, so the displayed name is rebuilt after the change.
      set
      {
        this._elClass = value;
        this.SetDocumentDirty();
        this.ResetTreeViewName();
      }
    }

    [Editable(Name = "pgnSeparationCode", Description = "pgdSeparationCode", Category = "pgcAdvanced")]
    [ApiProperty(ApiName = "SeparationCode", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/SeparationCode/*", PropertyType = "TextProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.Ui)]
    public string SeparationCode
    {
      get => this._separationCode;
      set
      {
        this._separationCode = value;
        this.SetDocumentDirty();
        this.ResetTreeViewName();
      }
    }

    [Editable(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced", ReadOnly = true)]
    [ApiProperty(ApiName = "MaterialCode", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaterialCode/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui, DerivationCase = MemberDerivationCase.PLC)]
    public string MaterialCode
    {
      get
      {
        // In rapid-prototype mode the user value is returned. Otherwise the library wire supplies
        // the code, and the result is empty when there is no library wire.
        if (this.RapidPrototype)
          return this.MaterialCode_RP;
        return (object) this.LibEntityIWire is ILibWire libEntityIwire ? libEntityIwire.MaterialCode_str : string.Empty;
      }
    }

    [Editable(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
    public string MaterialCode_RP
    {
      get
      {
        // Reading writes the field. An empty or null value is replaced by the library code at
        // once, so a user who clears this value sees the library code again on the next read.
        if (this._materialCode_RP.IsNullOrEmpty())
          this._materialCode_RP = this.LibEntityIWire?.MaterialCode_str ?? string.Empty;
        return this._materialCode_RP;
      }
      set
      {
        this._materialCode_RP = value;
        this.SetDocumentDirty();
        this.ResetTreeViewName();
      }
    }

    [Editable(Name = "pgnProductCode", Description = "pgdProductCode", Category = "pgcAdvanced", ReadOnly = true)]
    public virtual string ColorCode
    {
      get
      {
        // A free wire takes its code from ManufacturingColor. A cable wire uses the sub-entity's
        // color code, which is non-null here because IsFreeWire is false exactly when
        // LibEntityCableWire is not null.
        if (this.RapidPrototype)
          return this.ColorCode_RP;
        return this.IsFreeWire ? this.ManufacturingColor.StrVal : this.LibEntityCableWire.ColorCode;
      }
    }

    [Editable(Name = "pgnProductCode", Description = "pgdProductCode", Category = "pgcAdvanced", UnitClass = (UNIT_CLASS) 55)]
    public virtual string ColorCode_RP
    {
      // Unlike MaterialCode_RP, this value is never seeded from the library, so it stays empty
      // until it is set.
      get => this._colorCode_RP;
      set
      {
        this._colorCode_RP = value;
        this.SetDocumentDirty();
        this.ResetTreeViewName();
      }
    }

    /// <summary>
    /// A cable wire reports its sub-entity color code wrapped in a new holder. A free wire keeps
    /// the base behaviour.
    /// </summary>
    public override ValueHolder ManufacturingColor => !this.IsFreeWire ? new ValueHolder(this.LibEntityCableWire.ColorCode) : base.ManufacturingColor;

    [Editable(Name = "pgnImprint", Description = "pgdImprint", Category = "pgcAdvanced")]
    [ApiProperty(ApiName = "Imprint", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Imprint/*", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.Ui, DerivationCase = MemberDerivationCase.PLC)]
    public string Imprint
    {
      get
      {
        // Only an empty string triggers the default. The field is then filled from the library
        // imprint and kept, so later library changes do not reach an imprint that has already been
        // read.
        if (this._imprint == string.Empty)
          this._imprint = this.GetDefaultImprint();
        return this._imprint;
      }
      set
      {
        this._imprint = value;
        this.SetDocumentDirty();
        this.ResetTreeViewName();
      }
    }

    public override ValueHolder NonRoundedLength_VH
    {
      // Both branches end by adding the connection lengths at the two outer points, and the result
      // is given in the project's default length unit.
      get
      {
        float wireLength;
        if (this.Independent)
        {
          // An independent wire starts from its full geometric length. Only the part inside a
          // twisted parent cable is scaled by the twist factor, and the add-on length is added
          // afterwards.
          wireLength = this.ComputeFullLength();
          // Defaults leave the length unchanged: (wireLength - 0) * 1 + 0 = wireLength when there is no twisted
          // parent cable.
          float unscaledLength = 0.0f;
          float twistFactor = 1f;
          if (this._organizer.GetMasterOccsFirstIs<OccCableAH>(this) is OccCableAH masterOccsFirstIs && masterOccsFirstIs.IsTwisted)
          {
            // The unscaled part is everything outside the cable insulation. For example, a full
            // length of 1000 with an insulation length of 200 gives 800.
            unscaledLength = (float) ((double) wireLength - (double) masterOccsFirstIs.GetInsulationLength().NumVal);
            twistFactor = masterOccsFirstIs.TwistFactor;
          }
          // Continuing the example with a twist factor of 1.05: (1000 - 800) * 1.05 + 800 = 1010,
          // and then the add-on length is added.
          wireLength = (float) (((double) wireLength - (double) unscaledLength) * (double) twistFactor + (double) unscaledLength) + this.GetAddOnLength();
        }
        else
        {
          // A wire inside a cable takes its length from the cable subpart graph, and the add-on
          // lengths at each outer point are added separately.
          wireLength = OccCablesSubpartGraph.RecurseLength(this);
          wireLength += this.GetAddonLengthOnPoint(this.OuterPoint1);
          wireLength += this.GetAddonLengthOnPoint(this.OuterPoint2);
        }
        wireLength += this.GetConnectionLengthOnPoint(this.OuterPoint1);
        wireLength += this.GetConnectionLengthOnPoint(this.OuterPoint2);
        return new ValueHolder((double) wireLength, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
      }
    }

    [Editable(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
    public override ValueHolder Length_VH => Utils.RoundLengthProperty((float) this.NonRoundedLength_VH.NumVal, FlexProject.CurrentProject?.Settings).ValueHolder;

    [Editable(Name = "pgnResistivity", Description = "pgdResistivity", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.RESISTIVITY)]
    [ApiProperty(ApiName = "Resistivity", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Resistivity/*", PropertyType = "ResistivityProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui)]
    public ValueHolder Resistivity
    {
      // Outside rapid-prototype mode, a wire without a library entity reports an empty holder
      // rather than null.
      get => !this.RapidPrototype ? (this.LibEntityIWire != null ? this.LibEntityIWire.Resistivity.ValueHolder : new ValueHolder()) : this.Resistivity_RP;
    }

    [Editable(Name = "pgnResistivity", Description = "pgdResistivity", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.RESISTIVITY)]
    [ApiProperty(ApiName = "Resistivity", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Resistivity/*", PropertyType = "ResistivityProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.Ui, ApiClassNames = new string[] {"OccWdRapidWire", "OccWsRapidWire", "OccWdRapidCableWire", "OccWsRapidCableWire"})]
    public ValueHolder Resistivity_RP
    {
      get
      {
        // The field is seeded only when it is null, from the library resistivity or from an empty
        // holder. After the first read it is never null again. MaxVoltage_RP and MaxCurrent_RP
        // below follow the same pattern.
        if (this._resistivity_RP == null)
          this._resistivity_RP = this.LibEntityIWire?.Resistivity.ValueHolder ?? new ValueHolder();
        return this._resistivity_RP;
      }
      set
      {
        this._resistivity_RP = value;
        this.SetDocumentDirty();
        this.ResetTreeViewName();
      }
    }

    [Editable(Name = "pgnMaxVoltage", Description = "pgdMaxVoltage", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.VOLTAGE)]
    [ApiProperty(ApiName = "MaxVoltage", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaxVoltage/*", PropertyType = "VoltageProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui)]
    public ValueHolder MaxVoltage
    {
      get => !this.RapidPrototype ? (this.LibEntityIWire != null ? this.LibEntityIWire.Voltage.ValueHolder : new ValueHolder()) : this.MaxVoltage_RP;
    }

    [Editable(Name = "pgnMaxVoltage", Description = "pgdMaxVoltage", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.VOLTAGE)]
    [ApiProperty(ApiName = "MaxVoltage", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaxVoltage/*", PropertyType = "VoltageProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.Ui, ApiClassNames = new string[] {"OccWdRapidWire", "OccWsRapidWire", "OccWdRapidCableWire", "OccWsRapidCableWire"})]
    public ValueHolder MaxVoltage_RP
    {
      get
      {
        if (this._maxVoltage_RP == null)
          this._maxVoltage_RP = this.LibEntityIWire?.Voltage.ValueHolder ?? new ValueHolder();
        return this._maxVoltage_RP;
      }
      set
      {
        this._maxVoltage_RP = value;
        this.SetDocumentDirty();
        this.ResetTreeViewName();
      }
    }

    [Editable(Name = "pgnStrands", Description = "pgdStrands", Category = "pgcAdvanced")]
    [ApiProperty(ApiName = "Strands", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Strands/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui)]
    public string Strands
    {
      get
      {
        if (this.RapidPrototype)
          return this.Strands_RP;
        // Same choice as MaterialCode: the user value in rapid-prototype mode, otherwise the
        // library strands text, or an empty string without a library wire.
        return (object) this.LibEntityIWire is ILibWire libEntityIwire ? libEntityIwire.Strands_str : string.Empty;
      }
    }

    [Editable(Name = "pgnStrands", Description = "pgdStrands", Category = "pgcAdvanced")]
    [ApiProperty(ApiName = "Strands", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Strands/*", PropertyType = "TextProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.Ui, ApiClassNames = new string[] {"OccWdRapidWire", "OccWsRapidWire", "OccWdRapidCableWire", "OccWsRapidCableWire"})]
    public string Strands_RP
    {
      get
      {
        // Lazily seeded from the library like MaterialCode_RP, so an empty user value is replaced
        // on the next read.
        if (this._strands_RP.IsNullOrEmpty())
          this._strands_RP = this.LibEntityIWire?.Strands_str ?? string.Empty;
        return this._strands_RP;
      }
      set
      {
        this._strands_RP = value;
        this.SetDocumentDirty();
        this.ResetTreeViewName();
      }
    }

    [Editable(Name = "pgnInsulation", Description = "pgdInsulation", Category = "pgcGeneral")]
    [ApiProperty(ApiName = "Insulation", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Insulation/*", PropertyType = "BooleanProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui)]
    public virtual bool Insulation
    {
      // The numeric library value maps to true when it is non-zero. A wire without a library wire
      // entity counts as insulated.
      get => this.LibEntityIWire is ILibWire libEntityIwire ? Convert.ToBoolean(libEntityIwire.Insulation.ValueHolder.NumVal) : true;
    }

    [Editable(Name = "pgnMaxCurrent", Description = "pgdMaxCurrent", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.CURRENT)]
    [ApiProperty(ApiName = "MaxCurrent", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaxCurrent/*", PropertyType = "CurrentProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui)]
    public ValueHolder MaxCurrent
    {
      get => !this.RapidPrototype ? (this.LibEntityIWire != null ? this.LibEntityIWire.Current.ValueHolder : new ValueHolder()) : this.MaxCurrent_RP;
    }

    [Editable(Name = "pgnMaxCurrent", Description = "pgdMaxCurrent", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.CURRENT)]
    [ApiProperty(ApiName = "MaxCurrent", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaxCurrent/*", PropertyType = "CurrentProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.Ui, ApiClassNames = new string[] {"OccWdRapidWire", "OccWsRapidWire", "OccWdRapidCableWire", "OccWsRapidCableWire"})]
    public ValueHolder MaxCurrent_RP
    {
      get
      {
        if (this._maxCurrent_RP == null)
          this._maxCurrent_RP = this.LibEntityIWire?.Current.ValueHolder ?? new ValueHolder();
        return this._maxCurrent_RP;
      }
      set
      {
        this._maxCurrent_RP = value;
        this.SetDocumentDirty();
        this.ResetTreeViewName();
      }
    }

    [Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
    public override string LibraryName => this.Independent ? base.LibraryName : this.LibEntityCableWire?.Name;

    [Editable(Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.NUMBER)]
    public override ValueHolder MinBendRadius_VH => this.RapidPrototype && this._minBendRadius_RP != null ? this._minBendRadius_RP : base.MinBendRadius_VH;

    [Editable(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA)]
    public override ValueHolder CoreDiameter => this.RapidPrototype && this._coreSize_RP != null ? this._coreSize_RP : this.CoreDiameterProperty.ValueHolder;

    [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
    public override ValueHolder OutsideDiameter => this.RapidPrototype && this._outerDiameter_RP != null ? this._outerDiameter_RP : this.OutsideDiameterProperty.ValueHolder;

    [Editable(Name = "pgnP8Exportable", Description = "pgdP8Exportable", Category = "pgcAdvanced")]
    public override bool P8Exportable
    {
      get => base.P8Exportable;
      set
      {
        // Every node receives the new flag before the wire stores its own, so the ends and the
        // wire stay consistent.
        this.GetNodes().ForEach(node => node.P8Exportable = value);
        base.P8Exportable = value;
      }
    }

    [Editable(Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions")]
    public override ExchElOptions ElOptions
    {
      // A cable wire reads the top cable's options. The setter writes the wire's own value, which
      // the getter returns only for free wires or when no top cable is found.
      get => !this.IsFreeWire && this.GetTopCable() is BaseOccurrence topCable ? topCable.ElOptions : base.ElOptions;
      set => base.ElOptions = value;
    }

    /// <summary>
    /// Color can be edited only in rapid-prototype mode, and the library color applies otherwise.
    /// </summary>
    protected override bool ColorIsReadOnly => !this.RapidPrototype;

    protected override FlexColor Color_Major
    {
      // The setter does nothing outside rapid-prototype mode. When it does apply, it stores the
      // major color and rebuilds the full multicolor from it.
      get => this.RapidPrototype && this._color_RP.IsValid() ? this._color_RP : base.Color_Major;
      set
      {
        if (!this.RapidPrototype)
          return;
        this._color_RP = value;
        base.Color = this.GetMulticolor();
      }
    }

    /// <summary>
    /// Maps this wire to its direct slaved subparts and merges each child's own map into it
    /// recursively. Dictionary.Add throws ArgumentException when a subpart is reached twice, so
    /// every subpart must appear only once in the hierarchy.
    /// </summary>
    public Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>> GetSubpartsStructure()
    {
      Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>> subpartsStructure = new Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>>();
      subpartsStructure.Add(this, new List<IOccCablesSubpart>());
      foreach (IOccCablesSubpart masterOccsFirstIs in this._organizer.GetSlavedOccsIs<IOccCablesSubpart>(this))
      {
        subpartsStructure[this].Add(masterOccsFirstIs);
        foreach (KeyValuePair<IOccCablesSubpart, List<IOccCablesSubpart>> keyValuePair in masterOccsFirstIs.GetSubpartsStructure())
          subpartsStructure.Add(keyValuePair.Key, keyValuePair.Value);
      }
      return subpartsStructure;
    }

    public virtual CableEntWire LibEntityCableWire
    {
      get
      {
        // The lookup runs only while neither the cached cable entity nor the base wire entity is
        // set, and only when the top cable is an OccCable. A lookup that returns null is retried
        // on every read.
        if (this.__cew == null && this.__wEnt == null && OccCablesSubpart.GetTopCable(this) is OccCable topCable)
          this.__cew = topCable.GetLibEntitySubEntity(this.LibID) as CableEntWire;
        return this.__cew;
      }
    }

    /// <summary>
    /// The cable sub-entity has priority, and the plain wire entity is used only when no cable
    /// entity resolves.
    /// </summary>
    public override ILibWire LibEntityIWire => (ILibWire) this.LibEntityCableWire ?? this.LibEntityWire;

    public override float Radius
    {
      get => base.Radius;
      // The base radius field is written directly, and the master bundle is then updated so that
      // its radius reflects the new wire size.
      set
      {
        this.baseRadius = value;
        this.UpdateMasterBundleRadius();
      }
    }

    public override float MinBendCoeficient
    {
      get
      {
        // A stored rapid-prototype bend radius wins even outside rapid-prototype mode. Next comes
        // the base value for independent wires, then the cable entity's bend radius, and finally
        // 0.
        if (this._minBendRadius_RP != null)
          return (float) this._minBendRadius_RP.NumVal;
        return this.Independent ? base.MinBendCoeficient : (this.LibEntityCableWire is CableEntWire libEntityCableWire ? (float) libEntityCableWire.MaxBendRadius.ValueHolder.NumVal : 0.0f);
      }
    }

    [Editable(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA)]
    [ForceRefresh]
    public virtual ValueHolder CoreDiameter_RP
    {
      get
      {
        // Reading goes through CoreDiameterProperty and stores the result, so outside
        // rapid-prototype mode the field takes on the library core size.
        this._coreSize_RP = this.CoreDiameterProperty.ValueHolder;
        return this._coreSize_RP;
      }
      set
      {
        // With no outer diameter yet, one is derived from the requested core size so that the
        // compatibility check has something to compare against.
        if ((object) this._outerDiameter_RP == null)
        {
          this._outerDiameter_RP = new ValueHolder();
          this._outerDiameter_RP.NumVal = Wire.ConvertCoreSizeToDiameter(value.NumVal);
        }
        double maxOuterDiameter;
        // An accepted value is cloned, so later changes to the caller's holder do not reach the
        // stored size.
        if (Wire.CheckOuterDiameterVSCoreSize(value.NumVal, this._outerDiameter_RP.NumVal, out maxOuterDiameter))
        {
          this._coreSize_RP = value.Clone();
          this.SetDocumentDirty();
          this.ResetTreeViewName();
        }
        else
        {
          // For a rejected value the requested size is dropped. The stored size is only lowered to
          // the limit the check returned, and only when it is currently above that limit.
          if (this._coreSize_RP.NumVal <= maxOuterDiameter)
            return;
          this._coreSize_RP.NumVal = maxOuterDiameter;
          this.SetDocumentDirty();
          this.ResetTreeViewName();
        }
      }
    }

    [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
    [ForceRefresh]
    public virtual ValueHolder OutsideDiameter_RP
    {
      get
      {
        this._outerDiameter_RP = this.OutsideDiameterProperty.ValueHolder;
        return this._outerDiameter_RP;
      }
      set
      {
        // An empty core size is created when none exists, so the check runs against its default.
        if ((object) this._coreSize_RP == null)
          this._coreSize_RP = new ValueHolder();
        double maxValue;
        if (Wire.CheckOuterDiameterVSCoreSize(this._coreSize_RP.NumVal, value.NumVal, out maxValue))
        {
          this._outerDiameter_RP = value.Clone();
          // An accepted diameter also sets the radius to half of it. For example, 3.0 gives a
          // radius of 1.5, and the Radius setter then updates the master bundle.
          this.Radius = (float) value.NumVal / 2f;
          this.SetDocumentDirty();
          this.ResetTreeViewName();
        }
        else
        {
          // For a rejected diameter, the stored one is raised to the minimum derived from the core
          // size if it is currently below that minimum.
          double minValue = Wire.ConvertCoreSizeToDiameter(this._coreSize_RP.NumVal);
          if (this._outerDiameter_RP.NumVal < minValue)
          {
            this._outerDiameter_RP.NumVal = minValue;
            this.SetDocumentDirty();
            this.ResetTreeViewName();
          }
        }
        // Inside a cable, the top cable is expected to be an OccCableForked whose top insulator is
        // an OccCablesInsulatorGraph, because both casts feed straight into member accesses.
        if (this.GetTopCable() == null)
          return;
        OccCablesInsulatorGraph topInsulator = ((BaseOccurrence) this.GetTopCable() as OccCableForked).GetTopInsulator() as OccCablesInsulatorGraph;
        // The insulator grows when the wire would not fit inside it. For example, with an outer
        // diameter of 5 and a thickness of 0.5 the inner room is 4; asking for 4.5 sets the
        // insulator to 4.5 + 2 * 0.5 = 5.5.
        if (value.NumVal <= topInsulator.OutsideDiameter_Editable.NumVal - topInsulator.Thickness_RP.NumVal * 2.0)
          return;
        ValueHolder valueHolder = value.Clone();
        valueHolder.SetUp(valueHolder.NumVal + topInsulator.Thickness_RP.NumVal * 2.0, "");
        topInsulator.OutsideDiameter_Editable = valueHolder;
      }
    }

    [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
    [ApiProperty(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Color/*", Style = PropertyStyle.Default, PropertyType = "ColorProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui, DerivationCase = MemberDerivationCase.PLC)]
    public virtual FlexColor Color_RP
    {
      get
      {
        // The stored color applies only in rapid-prototype mode and when it is valid. Otherwise
        // the library color is used, or Invalid when there is no library wire.
        if (this.RapidPrototype && this._color_RP != FlexColor.Invalid)
          return this._color_RP;
        return this.LibEntityIWire is ILibWire libEntityIwire ? libEntityIwire.Color_FC : FlexColor.Invalid;
      }
      set
      {
        // Unlike Color_Major, this setter does not check the rapid-prototype flag. It replaces the
        // whole base color with this single color and refreshes the loops.
        this._color_RP = value;
        base.Color = (FlexMultiColor) value;
        this.UpdateLoops(true);
        this.SetDocumentDirty();
        this.ResetTreeViewName();
      }
    }

    [Editable(Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.NUMBER)]
    public virtual ValueHolder MinBendRadius_RP
    {
      get
      {
        // The first read clones the effective bend radius, so the override starts from the current
        // value rather than from an empty one.
        if (this._minBendRadius_RP == null)
          this._minBendRadius_RP = this.MinBendRadius_VH.Clone();
        return this._minBendRadius_RP;
      }
      set
      {
        this._minBendRadius_RP = value;
        // Before an organizer exists or graphics are loaded, the value is only stored. The
        // bend-checking cylinders, the dirty flag and the tree name are updated only once graphics
        // are present.
        if (this._organizer == null || !this._graphicLoaded)
          return;
        float rad = (float) value.NumVal;
        this.GetSpecialRenderables().OfType<R3DPolycylinderBendChecking>().ForEach<R3DPolycylinderBendChecking>(cyl => cyl.MinBendRadiusRequired = rad);
        this.SetDocumentDirty();
        this.ResetTreeViewName();
      }
    }

    public override Property CoreDiameterProperty
    {
      get
      {
        // The rapid-prototype override is wrapped in a new area-unit Property on every read.
        // Without a library wire, an empty Property is returned.
        if (this.RapidPrototype && this._coreSize_RP != null)
          return new Property(new PropDef(new UnitClass(UNIT_CLASS.AREA), (PROP_TYPE) 2), this._coreSize_RP);
        return (object) this.LibEntityIWire is ILibWire libEntityIwire ? libEntityIwire.CoreSize : new Property();
      }
    }

    public override Property OutsideDiameterProperty
    {
      get
      {
        if (this.RapidPrototype && this._outerDiameter_RP != null)
          return new Property(new PropDef(UNIT_CLASS.LENGTH.ToUnitClass(), (PROP_TYPE) 2), this._outerDiameter_RP);
        return (object) this.LibEntityIWire is ILibWire libEntityIwire ? libEntityIwire.OutsideDiameter : new Property();
      }
    }

    public OccControlPoint OuterPoint1
    {
      get
      {
        // A cached null is not trusted, so a missing outer point is looked up again on every read.
        // The parent subpart's matching outer point is passed down as a hint.
        if (this.Cache_TryGetValueAs<OccControlPoint>("outerPt1", out OccControlPoint cached) && cached != null)
          return cached;
        IOccCablesSubpart parentEntity = this.GetParentEntity();
        OccControlPoint outerPoint = this.GetOuterPoint<OccNodeStart>(parentEntity != null ? parentEntity.OuterPoint1 : null);
        this.Cache_Put("outerPt1", outerPoint);
        return outerPoint;
      }
    }

    public OccControlPoint OuterPoint2
    {
      get
      {
        if (this.Cache_TryGetValueAs<OccControlPoint>("outerPt2", out OccControlPoint cached) && cached != null)
          return cached;
        IOccCablesSubpart parentEntity = this.GetParentEntity();
        OccControlPoint outerPoint = this.GetOuterPoint<OccNodeEnd>(parentEntity != null ? parentEntity.OuterPoint2 : null);
        this.Cache_Put("outerPt2", outerPoint);
        return outerPoint;
      }
    }

    /// <summary>
    /// Scans the ending pins whose node on this wire is of type TNode and keeps the last connection
    /// pin and the last other pin found. The connection pin wins when this wire's indexer holds it
    /// or when it is the parent's outer point. Otherwise the plain pin is returned if it is a
    /// control point, else null.
    /// </summary>
    private OccControlPoint GetOuterPoint<TNode>(
      OccControlPoint parentPoint)
      where TNode : OccNode
    {
      IEnumerable<BaseOccurrence> source = this.GetEndingPinsGraph();
      OccConnectionPin occConnectionPin = null;
      IOccPin occPin = null;
      foreach (BaseOccurrence baseOccurrence in source.Where<BaseOccurrence>(bo => OccNode.GetNode(this, bo).IsTypeof<TNode>()))
      {
        if (baseOccurrence.ObjectIs<OccConnectionPin>())
          occConnectionPin = (OccConnectionPin) baseOccurrence;
        else if (baseOccurrence.ObjectIs<IOccPin>())
          occPin = (IOccPin) baseOccurrence;
      }
      if (occConnectionPin != null)
      {
        if (this.Indexer.ContainsPoint(occConnectionPin.ID))
          return occConnectionPin;
        if (parentPoint != null && parentPoint == occConnectionPin)
          return occConnectionPin;
      }
      return occPin as OccControlPoint;
    }

    public virtual OccControlPoint InnerPoint1
    {
      get
      {
        // Only points that were found get cached, so a missing inner point is looked up again on
        // each read.
        if (this.Cache_TryGetValueAs<OccControlPoint>("innerPt1", out OccControlPoint cached))
          return cached;
        OccControlPoint outerPoint1;
        OccControlPoint outerPoint2;
        if ((outerPoint1 = this.OuterPoint1) == null || (outerPoint2 = this.OuterPoint2) == null)
          return null;
        // The start inner point is searched from outer point 1 towards outer point 2. InnerPoint2
        // swaps the two arguments.
        OccControlPoint instance = SelfControler<BaseOccurrence>.FindInstance(this.GetInnerPointFromOuter_inner(outerPoint1.ID, outerPoint2.ID)) as OccControlPoint;
        if (instance != null)
          this.Cache_Put("innerPt1", instance);
        return instance;
      }
    }

    public virtual OccControlPoint InnerPoint2
    {
      get
      {
        if (this.Cache_TryGetValueAs<OccControlPoint>("innerPt2", out OccControlPoint cached))
          return cached;
        OccControlPoint outerPoint1;
        OccControlPoint outerPoint2;
        if ((outerPoint1 = this.OuterPoint1) == null || (outerPoint2 = this.OuterPoint2) == null)
          return null;
        OccControlPoint instance = SelfControler<BaseOccurrence>.FindInstance(this.GetInnerPointFromOuter_inner(outerPoint2.ID, outerPoint1.ID)) as OccControlPoint;
        if (instance != null)
          this.Cache_Put("innerPt2", instance);
        return instance;
      }
    }

    /// <summary>
    /// An independent wire uses the cylinder at the matching outer point and returns that
    /// cylinder's far end. A wire in a cable walks the route towards the other outer point and
    /// returns the entry where the wire's own route ends. An empty string means there is no inner
    /// point.
    /// </summary>
    private string GetInnerPointFromOuter_inner(
      string matchingOuterPointID,
      string otherOuterPointID)
    {
      if (this.Independent)
      {
        R3DPolycylinderBendChecking cylinderbyControlPoint = this.GetCylinderbyControlPoint(matchingOuterPointID);
        if (cylinderbyControlPoint == null)
          return string.Empty;
        List<string> pointsOfCyl = this.Indexer.GetPointsOfCyl(cylinderbyControlPoint.ID, true);
        // With a single cylinder whose points are [A, p, q, B], matching A and other B, the
        // cylinder covers the whole wire and there is no inner point. The same holds when the
        // cylinder starts at the other outer point.
        if (this.Indexer.GetCylinders().Count == 1)
        {
          if (pointsOfCyl[0] == matchingOuterPointID && pointsOfCyl[pointsOfCyl.Count - 1] == otherOuterPointID)
            return string.Empty;
          if (pointsOfCyl[0] == otherOuterPointID)
            return string.Empty;
        }
        // Returns the end of the cylinder opposite the matching outer point. For example, [A, p,
        // q] with matching A gives q, and [q, p, A] gives q as well.
        if (pointsOfCyl[0] == matchingOuterPointID)
          return pointsOfCyl[pointsOfCyl.Count - 1];
        return pointsOfCyl[0];
      }
      List<RouteManager.RouteSegment> controlPathRoute = OccControlPath.GetControlPathRoute(this, matchingOuterPointID, otherOuterPointID);
      string opositeEntry = matchingOuterPointID;
      if (controlPathRoute != null)
      {
        foreach (RouteManager.RouteSegment routeSegment in controlPathRoute)
        {
          // The walk goes through the wire's own cylinders and through bundles that are not cable
          // subparts, moving the entry point each time. The first segment of any other kind stops
          // the walk at the entry reached so far.
          if (this.HasCylinder(routeSegment.SegmentID) || SelfControler<BaseOccurrence>.FindInstance(routeSegment.SegmentID) is IOccBundle instance && !instance.ObjectIs<IOccCablesSubpart>())
          {
            opositeEntry = routeSegment.GetOpositeEntry(opositeEntry);
          }
          else
          {
            return opositeEntry;
          }
        }
      }
      return string.Empty;
    }

    [Editable(Name = "StripLen Start", Category = "DEBUG", LRSable = false, ReadOnly = true)]
    public float DBG_StripLenS => (float) this.NodeStart.StripLength.NumVal;

    [Editable(Name = "StripLen End", Category = "DEBUG", LRSable = false, ReadOnly = true)]
    public float DBG_StripLenE => (float) this.NodeEnd.StripLength.NumVal;

    /// <summary>
    /// The inner points used here may be null when no inner point resolves, and the value is then
    /// whatever GetSideLength returns for null.
    /// </summary>
    [Editable(Name = "SideLen Start", Category = "DEBUG", LRSable = false, ReadOnly = true)]
    public float DBG_SideLenS => this.GetSideLength(this.InnerPoint1);

    [Editable(Name = "SideLen End", Category = "DEBUG", LRSable = false, ReadOnly = true)]
    public float DBG_SideLenE => this.GetSideLength(this.InnerPoint2);

    [Editable(Name = "SideLen-Graph Start", Category = "DEBUG", LRSable = false, ReadOnly = true)]
    public bool DBG_SideLenGraph_start => OccSingleWireBase.IsSLG(this, true);

    [Editable(Name = "SideLen-Graph End", Category = "DEBUG", LRSable = false, ReadOnly = true)]
    public bool DBG_SideLenGraph_end => OccSingleWireBase.IsSLG(this, false);

    /// <summary>
    /// Uses the first slaved start or end node. If there is none, the member access on the null
    /// result throws NullReferenceException.
    /// </summary>
    public static bool IsSLG(BaseOccurrence oc, bool start)
    {
      return (start ? oc.ParentOrganizer.GetSlavedOccsFirstIs<OccNodeStart>(oc) as OccNodeStart : (OccNode) (oc.ParentOrganizer.GetSlavedOccsFirstIs<OccNodeEnd>(oc) as OccNodeEnd)).IsStripLenGraphical;
    }

    /// <summary>
    /// Shows 0 when the outer point is not a pin.
    /// </summary>
    [Editable(Name = "Add-on Length Start", Category = "DEBUG", LRSable = false, ReadOnly = true)]
    public float DBG_AddonLenS => !(this.OuterPoint1 is IOccPin occurrence) ? 0.0f : (float) this.GetAddOnLength(occurrence).NumVal;

    [Editable(Name = "Add-on Length End", Category = "DEBUG", LRSable = false, ReadOnly = true)]
    public float DBG_AddonLenE => !(this.OuterPoint2 is IOccPin occurrence) ? 0.0f : (float) this.GetAddOnLength(occurrence).NumVal;

    [Editable(Name = "GetEndingPins()", Category = "DEBUG", LRSable = false, ReadOnly = true)]
    public string DBG_GetPins
    {
      get
      {
        // Every entry is followed by "; ", including the last one.
        StringBuilder stringBuilder = new StringBuilder();
        foreach (BaseOccurrence endingPin in this.GetEndingPins())
        {
          stringBuilder.Append(endingPin.ToString());
          stringBuilder.Append("; ");
        }
        return stringBuilder.ToString();
      }
    }

    [Editable(Name = "OuterPoint Start", Category = "DEBUG", LRSable = false, ReadOnly = true)]
    public string DBG_OuterPointStart => this.OuterPoint1.ToStringEx("NULL");

    [Editable(Name = "OuterPoint End", Category = "DEBUG", LRSable = false, ReadOnly = true)]
    public string DBG_OuterPointEnd => this.OuterPoint2.ToStringEx("NULL");

    [Editable(Name = "InnerPoint Start", Category = "DEBUG", LRSable = false, ReadOnly = true)]
    public string DBG_InnerPointStart => this.InnerPoint1.ToStringEx("NULL");

    [Editable(Name = "InnerPoint End", Category = "DEBUG", LRSable = false, ReadOnly = true)]
    public string DBG_InnerPointEnd => this.InnerPoint2.ToStringEx("NULL");

    /// <summary>
    /// Used by Imprint when the stored imprint is empty. Without a library wire the default is an
    /// empty string.
    /// </summary>
    private string GetDefaultImprint()
    {
      return this.LibEntityIWire is ILibWire libEntityIwire ? libEntityIwire.Imprint_str : string.Empty;
    }

    /// <summary>
    /// A wire counts as part of a cable exactly when it is not independent. This test differs from
    /// IsFreeWire, which depends on whether a cable entity resolves.
    /// </summary>
    public override bool IsPartofCable => !this.Independent;

    public virtual bool IsFreeWire => this.LibEntityCableWire == null;

    public override float GetLengthBetweenControlPointsReal(string cp1ID, string cp2ID)
    {
      // Identical IDs give 0 without any assertion. The assertion fires only when an ID is null.
      if (cp1ID == null || cp2ID == null || cp1ID == cp2ID)
      {
        RedPillMod.Assert(cp1ID != null && cp2ID != null, "rroe", "One of control points is not defined");
        return 0.0f;
      }
      OccControlPoint point1 = SelfControler<BaseOccurrence>.FindInstance(cp1ID) as OccControlPoint;
      OccControlPoint point2 = SelfControler<BaseOccurrence>.FindInstance(cp2ID) as OccControlPoint;
      float endLengths = 0.0f;
      double cylindersLength = 0.0;
      double bundlesLength = 0.0;
      string key1 = OccControlPath.GetFirstPair(this.Indexer.GetCylsOfPoint(cp1ID, true)).Key;
      string key2 = OccControlPath.GetFirstPair(this.Indexer.GetCylsOfPoint(cp2ID, true)).Key;
      // When both points lie on the same first cylinder, the raw geometric length between them is
      // used and no route search is done.
      if (!string.IsNullOrEmpty(key1) && key1 == key2)
      {
        cylindersLength = this.GetLengthBetweenControlPointsRaw(point1, point2);
      }
      else
      {
        // Otherwise the route is walked: own cylinders add their polycylinder length, and bundles
        // that are not cable subparts add their full length. Cable-subpart channels add nothing.
        List<RouteManager.RouteSegment> controlPathRoute = OccControlPath.GetControlPathRoute(this, cp1ID, cp2ID);
        if (controlPathRoute != null)
        {
          foreach (RouteManager.RouteSegment routeSegment in controlPathRoute)
          {
            if (this.HasCylinder(routeSegment.SegmentID))
            {
              R3DPolycylinderBendChecking polycylinderBendChecking = QUADATO.Harness.Graphics.Renderables.Common.RenderableConfig.Find(routeSegment.SegmentID) as R3DPolycylinderBendChecking;
              cylindersLength += (double) polycylinderBendChecking.Length;
            }
            else
            {
              IOccBundle channelBundle = RouteManager.RouteChannel.FromRouteSegment(routeSegment).Channel;
              if (!channelBundle.ObjectIs<IOccCablesSubpart>())
                bundlesLength += (double) channelBundle.ComputeFullLength();
            }
          }
        }
      }
      // Add-on and connection lengths are added only at ends that are pins with a node on this
      // wire. The second end is skipped when it is the same point as the first.
      if (point1 is IOccPin pin1 && this.GetNode(pin1) is OccNode node1)
      {
        endLengths += node1.GetAddOnLength();
        endLengths += node1.GetConnectionLength();
      }
      if (point2 is IOccPin pin2 && this.GetNode(pin2) is OccNode node2 && point1 != point2)
      {
        endLengths += node2.GetAddOnLength();
        endLengths += node2.GetConnectionLength();
      }
      // The global add-on scales only the cylinder part. For example, cylinders 300, bundles 150
      // and ends 20 + 15 give adjusted(300) + 35 + 150.
      if (this.Designer != null)
        cylindersLength = (double) this.ComputeGlobalAddonLength((float) cylindersLength);
      return (float) (cylindersLength + (double) endLengths + bundlesLength);
    }

    public override float ComputeGlobalAddonLength(float computedPartialLen)
    {
      // A wire in a cable is rescaled by the designer against the top cable's raw length. This
      // requires a designer and a top cable.
      return this.Independent ? base.ComputeGlobalAddonLength(computedPartialLen) : this.Designer.RecomputeLength(computedPartialLen, (float)this.GetTopCable().RawLength_VH.NumVal);
    }

    public override OccControlPath CreateCopy()
    {
      // The copy is always a plain OccWire, whatever the runtime type of this wire. Its
      // RapidPrototype assignment keeps effect only if the copy is independent, because the setter
      // ignores it otherwise.
      OccWire copy = new OccWire(this._organizer)
      {
        _libID = this.LibID,
        _libVersion = this.LibVersion,
        Algorithm = this.Algorithm,
        RapidPrototype = this.RapidPrototype
      };
      copy.InitColor(false);
      return copy;
    }

    /// <summary>
    /// True when the two points share at least one master bundle other than this wire.
    /// </summary>
    private bool HaveCommonPath(BaseOccurrence cp1, BaseOccurrence cp2)
    {
      return this._organizer.GetMasterOccsIs<IOccBundle>(cp1).OfType<BaseOccurrence>().Intersect<BaseOccurrence>(this._organizer.GetMasterOccsIs<IOccBundle>(cp2).OfType<BaseOccurrence>()).Distinct<BaseOccurrence>().Except<BaseOccurrence>(Enumerable.Repeat<OccSingleWireBase>(this, 1)).Any<BaseOccurrence>();
    }

    /// <summary>
    /// The result is an insert index. It is 0 (prepend) when the list has fewer than two points or
    /// when a route links the first point to the missing one, the list count (append) when a route
    /// links the last point, and -1 when neither holds.
    /// </summary>
    private int GetIndexForOuterPoint(List<string> cps, BaseOccurrence missingPoint)
    {
      if (cps.Count < 2)
        return 0;
      if (this.PathExists(SelfControler<BaseOccurrence>.FindInstance(cps[0]), missingPoint))
        return 0;
      return this.PathExists(SelfControler<BaseOccurrence>.FindInstance(cps[cps.Count - 1]), missingPoint) ? cps.Count : -1;
    }

    private bool PathExists(BaseOccurrence cp1, BaseOccurrence cp2)
    {
      // The route search is limited to the bundles that are masters of this wire.
      List<RouteManager.RouteChannel> controlPathRoute = RouteManager.FindRoute(cp1, cp2, this._organizer.GetMasterOccsIs<IOccBundle, IOccBundle>(this));
      return controlPathRoute != null && controlPathRoute.Count > 0;
    }

    public override List<string> GetAllControlPoints()
    {
      // A wire in a cable takes its point list from the subpart graph. Only free wires build and
      // cache their own list.
      if (!this.IsFreeWire)
        return OccCablesSubpartGraph.GetAllControlPoints(this);
      // The cached list instance itself is returned, so a caller that changes it also changes the
      // cache. GetUntwistedLength copies it with ToList first.
      if (this.Cache_TryGetValueAs<List<string>>("AllCPS", out List<string> cached))
        return cached;
      List<string> allControlPointsInner = this.GetAllControlPointsInner();
      // Outer points that the inner list lacks are inserted at the end they can be routed to. A
      // point with no route from either end stays out.
      if (this.OuterPoint1 != null && !allControlPointsInner.Contains(this.OuterPoint1.ID))
      {
        int forOuterPoint = this.GetIndexForOuterPoint(allControlPointsInner, this.OuterPoint1);
        if (forOuterPoint >= 0)
          allControlPointsInner.Insert(forOuterPoint, this.OuterPoint1.ID);
      }
      if (this.OuterPoint2 != null && !allControlPointsInner.Contains(this.OuterPoint2.ID))
      {
        int forOuterPoint = this.GetIndexForOuterPoint(allControlPointsInner, this.OuterPoint2);
        if (forOuterPoint >= 0)
          allControlPointsInner.Insert(forOuterPoint, this.OuterPoint2.ID);
      }
      this.Cache_Put("AllCPS", allControlPointsInner);
      return allControlPointsInner;
    }

    [Obsolete]
    public override void GetRealEndPoints(out OccOrientedControlPoint e1, out OccOrientedControlPoint e2)
    {
      OccOrientedControlPoint orientedControlPoint1;
      OccOrientedControlPoint orientedControlPoint2 = orientedControlPoint1 = null;
      e1 = orientedControlPoint1;
      e2 = orientedControlPoint2;
      // The first two filtered ending pins become the ends, in list order. An end stays null when
      // it is missing or is not an oriented control point.
      List<BaseOccurrence> list = this.GetEndingPinsGraph().ToList<BaseOccurrence>();
      if (list.Count > 0)
        e1 = list[0] as OccOrientedControlPoint;
      if (list.Count <= 1)
        return;
      e2 = list[1] as OccOrientedControlPoint;
    }

    public void GetRealEndPointsExt(out OccOrientedControlPoint ep1, out OccOrientedControlPoint ep2)
    {
      this.GetRealEndPoints(out ep1, out ep2);
      // At each node the meta pin of the first connected pin is preferred, or the pin itself when
      // it has none. It replaces the older result only when it is an oriented control point.
      OccControlPoint occControlPoint1 = this._organizer.GetMasterOccsIs<IOccPin>(this.NodeStart).Select<IOccPin, IOccPin>(p => p.MetaPin ?? p).OfType<OccControlPoint>().FirstOrDefault<OccControlPoint>();
      OccControlPoint occControlPoint2 = this._organizer.GetMasterOccsIs<IOccPin>(this.NodeEnd).Select<IOccPin, IOccPin>(p => p.MetaPin ?? p).OfType<OccControlPoint>().FirstOrDefault<OccControlPoint>();
      ep1 = occControlPoint1 as OccOrientedControlPoint ?? ep1;
      ep2 = occControlPoint2 as OccOrientedControlPoint ?? ep2;
    }

    public override List<DynamicCommandItem> SendSignal(
      object origInvoker,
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
      outForcedInvoker = forcedInvoker;
      List<DynamicCommandItem> dynCmdItems = new List<DynamicCommandItem>();
      // A command raised from the cable subpart graph is answered by a wire in a cable with a
      // length annotation command, and propagation continues. Every other signal goes to the base
      // class.
      if (action == RelationAction.InvokeCommand && prevInvoker is OccCablesSubpartGraph && !this.IsFreeWire)
      {
        dynCmdItems.Add(new DynamicCommandItem(this, DynamicCommands.LengthAnnotation));
        outAction = RelationAction.InvokeCommand;
        outContinue = true;
        return dynCmdItems;
      }
      return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
    }

    public override bool ShowProperty(string name)
    {
      // When the designer exports wires, 3D export is offered only for free wires, and the base
      // rules are not consulted for this property.
      if (name == "Exportable3D" && (this._organizer as FlexDesigner)?.Settings.ExportWires == true)
        return this.IsFreeWire;
      // A property the base class hides stays hidden, and every rule below can only hide more.
      if (!base.ShowProperty(name))
        return false;
      // In rapid-prototype mode the library-driven read-only twins are hidden in favour of their
      // _RP versions. Outside that mode the _RP versions are hidden instead.
      if (this.RapidPrototype)
      {
        switch (name)
        {
          case "OutsideDiameter":
            return false;
          case "CoreDiameter":
            return false;
          case "Color":
            return false;
          case "ColorCode":
            return false;
          case "PG_Color":
            return false;
          case "ManufacturingColor_RP":
            return false;
          case "MaterialCode":
            return false;
          case "Strands":
            return false;
          case "MinBendRadius_VH":
            return false;
          case "PG_SupplierID":
            return false;
          case "PG_ManufacturerID":
            return false;
          case "MaxVoltage":
            return false;
          case "MaxCurrent":
            return false;
          case "Resistivity":
            return false;
          case "P8Exportable":
            return false;
          default:
            // For wires in a cable these rapid-prototype commercial fields are hidden as well.
            if (!this.IsFreeWire)
            {
              switch (name)
              {
                case "LeadTime_RP":
                  return false;
                case "Temperature_RP":
                  return false;
                case "MinimumOrderQuantity_RP":
                  return false;
                case "ManufacturingColor_RP":
                  return false;
              }
            }
            break;
        }
      }
      else
      {
        switch (name)
        {
          case "OutsideDiameter_RP":
            return false;
          case "CoreDiameter_RP":
            return false;
          case "Color_RP":
            return false;
          case "ColorCode_RP":
            return false;
          case "MinBendRadius_RP":
            return false;
          case "MaterialCode_RP":
            return false;
          case "Strands_RP":
            return false;
          case "MaxVoltage_RP":
            return false;
          case "MaxCurrent_RP":
            return false;
          case "Resistivity_RP":
            return false;
          case "P8Exportable":
            // Outside rapid-prototype mode this flag is shown only for free wires.
            return this.IsFreeWire;
        }
      }
      // For wires in a cable these commercial identifiers are hidden.
      if ("ERPNumber" == name && !this.IsFreeWire || "PG_SupplierID" == name && !this.IsFreeWire || "PG_ManufacturerID" == name && !this.IsFreeWire || "PG_Harness" == name && !this.IsFreeWire || "LeadTime" == name && !this.IsFreeWire || "ManufacturingColor" == name && !this.IsFreeWire || "Temperature" == name && !this.IsFreeWire || "MinimumOrderQuantity" == name && !this.IsFreeWire)
        return false;
      // Electrical grouping and fixed-length settings are hidden for wires in a cable. ElOptions
      // for such wires is read from the top cable.
      if (!this.IsFreeWire)
      {
        switch (name)
        {
          case "InBom":
            return false;
          case "ElClass":
            return false;
          case "SeparationCode":
            return false;
          case "ElOptions":
            return false;
          case "HasFixedLength":
            return false;
          case "RequiredFixedLength":
            return false;
          case "HasCustomFixedLengthTolerance":
            return false;
          case "FixedLengthTolerance":
            return false;
          case "HasLengthAnnotation":
            return false;
        }
      }
      // The per-item cost and weight fields and the read-only fixed-length flag are hidden for
      // every single wire, in every mode.
      switch (name)
      {
        case "HasFixedLength_RO":
          return false;
        case "CostPerItem":
          return false;
        case "WeightPerItem":
          return false;
        case "CostPerItem_RP":
          return false;
        case "WeightPerItem_RP":
          return false;
        default:
          return true;
      }
    }

    internal override List<T> GetParentBundlesFromPoint<T>(
      OccControlPoint cp,
      bool onlyValid)
    {
      // Free wires use the control-path lookup and wires in a cable use the cable graph lookup.
      // GetParentIBundlesFromPoint below splits the same way.
      return this.IsFreeWire ? OccControlPath.GetParentBundlesFromPoint<T>(this, cp, onlyValid) : OccCablesSubpartGraph.GetParentBundlesFromPoint<T>(this, cp, onlyValid);
    }

    public override IEnumerable<outT> GetParentIBundlesFromPoint<outT>(
      OccControlPoint cp,
      bool onlyValid = false)
    {
      return this.IsFreeWire ? OccControlPath.GetParentIBundlesFromPoint<outT>(this, cp, onlyValid) : OccCablesSubpartGraph.GetParentIBundlesFromPoint<outT>(this, cp, onlyValid);
    }

    public override IEnumerable<BaseOccurrence> GetAllCrossingBundles()
    {
      IEnumerable<BaseOccurrence> allCrossingBundles = base.GetAllCrossingBundles();
      if (this.IsFreeWire)
        return allCrossingBundles;
      // A wire in a cable also reports the top cable's crossing bundles, or only its own when
      // there is no top cable.
      return allCrossingBundles.Concat<BaseOccurrence>(((OccControlPath) this.GetTopCable())?.GetAllCrossingBundles() ?? Enumerable.Empty<BaseOccurrence>());
    }

    public override bool RapidPrototype
    {
      get
      {
        // A wire in a cable follows its top cable's flag and is false when no top cable is found.
        // Setting the flag on such a wire has no effect.
        if (this.Independent)
          return base.RapidPrototype;
        IOccCable topCable = this.GetTopCable();
        return topCable != null && topCable.RapidPrototype;
      }
      set
      {
        if (!this.Independent)
          return;
        base.RapidPrototype = value;
      }
    }

    protected override void ClearCachedItems()
    {
      // The base cache is cleared first, and then the cable entity and top cable memos, so both
      // are looked up again on next use.
      base.ClearCachedItems();
      this.__cew = null;
      this._cable = null;
    }

    public override List<string> ElOptionsIDs
    {
      // Same split as ElOptions: a wire in a cable reads the IDs from its top cable, while the
      // setter always writes this wire's own list.
      get => !this.IsFreeWire && this.GetTopCable() is BaseOccurrence topCable ? topCable.ElOptionsIDs : base.ElOptionsIDs;
      set => base.ElOptionsIDs = value;
    }

    public override SortedOccurrences GetStructure()
    {
      // Bundles the occurrence with its start and end nodes, control points, active dimensions and
      // linked items into one sorted structure.
      return new SortedOccsCableSubpart()
      {
        Occurrence = this,
        StartNode = (SortedOccurrences)this.NodeStart,
        EndNode = (SortedOccurrences)this.NodeEnd,
        ControlPoints = this.GetControlPointsStructure(),
        Dimensions = this.GetActiveDimensions().Select<OccActiveDimensionBase, SortedOccurrences>(ad => (SortedOccurrences)ad).ToList<SortedOccurrences>(),
        Linked = this.GetLinkedStructure()
      };
    }

    public override IEnumerable<ControlPathEndingInfo> GetEndingInfos()
    {
      // Uses the shared static builder, which yields the start end first and then the end.
      return OccSingleWireBase.GetEndingInfos<OccSingleWireBase>(this);
    }

    public override List<GUIDVerClass> GetUsedLibObjects()
    {
      // A wire in a cable reports its top cable's library objects. The result is an empty list
      // when the top cable is missing or is not an IOccurrence.
      return this.IsPartofCable ? (this.GetTopCable() as IOccurrence)?.GetUsedLibObjects() ?? new List<GUIDVerClass>(0) : base.GetUsedLibObjects();
    }

    public override BaseOccurrence GetComplexEntityRepresentative()
    {
      // A wire in a cable is represented by its top cable, which may be null. The assembly and
      // cable-unit representatives follow the same rule.
      return !this.IsPartofCable ? this : (BaseOccurrence) this.GetTopCable();
    }

    public override BaseOccurrence GetCableUnitRepresentative()
    {
      return !this.IsPartofCable ? this : (BaseOccurrence) this.GetTopCable();
    }

    public override BaseOccurrence GetAssemblyRepresentative()
    {
      return !this.IsPartofCable ? this : (BaseOccurrence) this.GetTopCable();
    }

    public override void AfterFullLoaded(bool graphicsLoaded)
    {
      base.AfterFullLoaded(graphicsLoaded);
      // Snap and length annotation are corrected only after the base load has finished, so that
      // nodes and geometry are available.
      this.CorrectSnapAndLengthAnnotation();
    }

    public bool IsTwisted()
    {
      // The wire counts as twisted if its first parent cable is twisted, if it has a twist master,
      // or if its parent entity is a twist graph.
      if (this._organizer.GetMasterOccsFirstIs<OccCableAH>(this) is OccCableAH masterOccsFirstIs && masterOccsFirstIs.IsTwisted || this._organizer.GetMasterOccsFirstIs<OccTwist>(this) is OccTwist || this.GetParentEntity() is OccCablesTwistGraph)
        return true;
      return false;
    }

    public virtual OccWireTerminal GetWireTerminal(IOccPin pin)
    {
      // Returns null when the pin is not at an end of this wire. The strip-length and add-on
      // getters below return null in the same case.
      OccNode node = this.GetNode(pin);
      return node == null ? null : node.GetWireTerminal();
    }

    public ValueHolder GetStripLength(IOccPin pin)
    {
      OccNode node = this.GetNode(pin);
      return node == null ? null : node.StripLength;
    }

    public ValueHolder GetAddOnLength(IOccPin pin)
    {
      OccNode node = this.GetNode(pin);
      return node == null ? null : new ValueHolder((double) node.GetAddOnLength());
    }

    public ValueHolder GetConnectionLength(OccControlPoint point)
    {
      // Wraps the connection length at the point in a new holder. No null check is done here.
      return new ValueHolder((double) this.GetConnectionLengthOnPoint(point));
    }

    public ValueHolder GetTwistedLength()
    {
      double length = 0.0;
      // Adds up the current lengths of the master occurrences that OfTypes keeps for these types.
      // The total is given in the project length unit.
      this._organizer.GetMasterOccs(this).OfTypes<OccControlPath, OccTwist, OccCablesTwistGraph>().ForEach(twist => length += (double)twist.Length_VH.NumVal);
      return new ValueHolder(length, Settings.GetUnits().Length);
    }

    public ValueHolder GetUntwistedLength(IOccPin pin)
    {
      float untwistedLength = 0.0f;
      // The list is copied because it may be reversed below, and the list GetAllControlPoints
      // returns can be its cache. It must hold at least one point, since index 0 is read directly.
      List<string> pointIDs = this.GetAllControlPoints().ToList<string>();
      OccControlPoint firstPoint = SelfControler<BaseOccurrence>.FindInstance(pointIDs[0]) as OccControlPoint;
      OccControlPoint lastPoint = SelfControler<BaseOccurrence>.FindInstance(pointIDs[pointIDs.Count - 1]) as OccControlPoint;
      // The pin is normalised to its special component and then to its super pin, so that it can
      // match an end point of the path.
      if (pin.SpecialComponent != null)
        pin = pin.SpecialComponent;
      if (pin.SuperPin != null)
        pin = pin.SuperPin;
      // The walk always starts at the pin's end: the list is reversed when the pin is the last
      // point. A pin at neither end gives 0.
      if (lastPoint.Equals(pin))
        pointIDs.Reverse();
      else if (!firstPoint.Equals(pin))
        return new ValueHolder((double) untwistedLength, Settings.GetUnits().Length);
      for (int index = 0; index < pointIDs.Count - 2; ++index)
      {
        // A pair with a real geometric length adds its full real length. A zero-length pair is
        // resolved through the designer path between the two points.
        if (!MathUtils.IsZero((double) this.GetLengthBetweenControlPointsRaw(pointIDs[index], pointIDs[index + 1])))
        {
          untwistedLength += this.GetLengthBetweenControlPointsReal(pointIDs[index], pointIDs[index + 1]);
        }
        else
        {
          OccControlPoint first = SelfControler<BaseOccurrence>.FindInstance(pointIDs[index]) as OccControlPoint;
          OccControlPoint target = SelfControler<BaseOccurrence>.FindInstance(pointIDs[index + 1]) as OccControlPoint;
          List<OccControlPoint> pathPoints = this.Designer.FindPath(this, first, Enumerable.Empty<OccControlPoint>(), new List<OccControlPoint>()
          {
            target
          }).ToList<OccControlPoint>();
          for (int pathIndex = 0; pathIndex < pathPoints.Count - 2; ++pathIndex)
          {
            IControlPath pathOfSegment = this.FindSegmentPath(pathPoints[pathIndex], pathPoints[pathIndex + 1]);
            // Along that path, the first twist stops the walk and returns the total so far. Bundle
            // and virtual leading path segments add their lengths, and other kinds add nothing.
            switch (pathOfSegment)
            {
              case OccTwist _:
              case OccCablesTwistGraph _:
                return new ValueHolder((double) untwistedLength, Settings.GetUnits().Length);
              case OccBundle occBundle:
                untwistedLength += occBundle.GetLengthBetweenControlPointsReal(pathPoints[pathIndex].ID, pathPoints[pathIndex + 1].ID);
                continue;
              case OccVirtualLeadingPath occVirtualLeadingPath:
                untwistedLength += (float) occVirtualLeadingPath.Length_VH.NumVal;
                continue;
              default:
                continue;
            }
          }
        }
      }
      return new ValueHolder((double) untwistedLength, Settings.GetUnits().Length);
    }

    /// <summary>
    /// Among the occurrences that are parents of both points, a virtual leading path is taken
    /// directly. Any other control path is taken only if this wire is one of its children or deeper
    /// descendants. When several match, the last one in iteration order is returned.
    /// </summary>
    private IControlPath FindSegmentPath(
      OccControlPoint firstPoint,
      OccControlPoint secondPoint)
    {
      IControlPath firstPath = null;
      foreach (BaseOccurrence intersect in firstPoint.Parents.Intersect<BaseOccurrence>(secondPoint.Parents))
      {
        switch (intersect)
        {
          case OccVirtualLeadingPath _:
            firstPath = intersect as OccVirtualLeadingPath;
            continue;
          case IControlPath _:
            foreach (BaseOccurrence child in (intersect as IControlPath).Children)
            {
              if (child.Equals(this))
                firstPath = intersect as IControlPath;
              foreach (BaseOccurrence childrenOccurrence in child.GetAllChildrenOccurrences())
              {
                if (childrenOccurrence.Equals(this))
                  firstPath = intersect as IControlPath;
              }
            }
            continue;
          default:
            continue;
        }
      }
      return firstPath;
    }

    public void UpdateLibEntity(
      GUIDVer newLibPartGuidVer,
      string newOccurrenceId,
      PropertyList forcedUserDefindProperties)
    {
      // Only free wires are re-linked. Wires in a cable keep their library link through the cable.
      if (!this.IsFreeWire)
        return;
      this._libID = newLibPartGuidVer.GUID;
      this._libVersion = newLibPartGuidVer.Version;
      // The caches are cleared right after the new ID is set, so later reads do not use the old
      // cable entity or top cable.
      this.ClearCachedItems();
      Style style = this.Style;
      float radius = this.Radius;
      // The current style and radius are applied again to every polycylinder, and then the control
      // point radius, bend radius and end vectors are updated.
      foreach (R3DPolycylinderBendChecking polycylinder in this.GetPolycylinders())
      {
        polycylinder.Style = style;
        polycylinder.Radius = radius;
      }
      this.UpdateCPRadius(true);
      this.UpdateMinBendRadius();
      this.SetStartEndVectors(true);
      LibEntity entity = LibraryPool.GetEntity(newLibPartGuidVer, true, false);
      if (entity != null)
      {
        // User-defined properties are replaced as a whole, by the forced list when one is given
        // and by the library's list otherwise. The entity must be a Wire for the cast to succeed.
        this.Properties.Clear();
        if (forcedUserDefindProperties == null)
          this.Properties.AddRange(entity.PropertiesUserDefined);
        else
          this.Properties.AddRange(forcedUserDefindProperties);
        this._elClass = ((Wire) entity).ElClass.GetDisplayValue();
        this._rapidPrototype = entity.RapidEntity;
      }
      // The occurrence is renumbered before the color and loops are rebuilt.
      this._organizer.RenumberOccurrence(this, newOccurrenceId);
      this.InitColor(true);
      this.UpdateLoops(true, true);
    }

    public IOccCablesSubpart GetParentEntity()
    {
      // The first master subpart found through the designer. It is null for a wire without a
      // parent subpart.
      return this.Designer.GetMasterOccsFirstIs<IOccCablesSubpart>(this) as IOccCablesSubpart;
    }

    /// <summary>
    /// A single wire is never the top of a subpart hierarchy.
    /// </summary>
    public bool IsTopEntity() => false;

    public IOccCable GetTopCable()
    {
      // A null result is not kept, because ?? looks the cable up again on the next call.
      return this._cable ?? (this._cable = OccCablesSubpart.GetTopCable(this));
    }

    public IEnumerable<BaseOccurrence> GetEndingPins()
    {
      // For a free wire the raw pin relations are returned unchanged.
      if (this.IsFreeWire)
        return this._organizer.GetSlavedOccs(this, RelationType.Pin);
      List<BaseOccurrence> occurrenceList = new List<BaseOccurrence>();
      foreach (BaseOccurrence slavedOcc in this._organizer.GetSlavedOccs(this, RelationType.Pin))
      {
        occurrenceList.Add(slavedOcc);
        // For a wire in a cable, the super pin and special component of each virtual pin are also
        // added, if not present already. Union then merges in the parent's ending pins without
        // duplicates.
        if (slavedOcc is OccVirtualPin occVirtualPin)
        {
          occurrenceList.AddIfNotPresent(occVirtualPin.SuperPin);
          occurrenceList.AddIfNotPresent(occVirtualPin.SpecialComponent);
        }
      }
      occurrenceList = occurrenceList.Union<BaseOccurrence>(this.GetParentEndingPins()).ToList<BaseOccurrence>();
      return occurrenceList;
    }

    public IEnumerable<BaseOccurrence> GetEndingPinsGraph()
    {
      if (this.Cache_TryGetValueAs<List<BaseOccurrence>>("endPins", out List<BaseOccurrence> cached))
        return cached;
      // The filtered ending pins are cached, and GetOuterPoint and GetRealEndPoints read from this
      // cached list.
      List<BaseOccurrence> list = this.FilterEndingPointsGraph(this.GetEndingPins());
      this.Cache_Put("endPins", list);
      return list;
    }

    public float GetSideLength(OccControlPoint fromPoint)
    {
      return OccCablesSubpartGraph.GetSideLength(this, fromPoint);
    }

    public IEnumerable<IOccCablesSubpart> GetSubparts(bool recusive)
    {
      // Always empty for a single wire, whatever value recusive has.
      return Enumerable.Empty<IOccCablesSubpart>();
    }

    public float GetStripLengthAtNode(OccNode atNode)
    {
      // Returns 0 for a null node or a node without a strip length.
      if (atNode?.StripLength == null)
        return 0.0f;
      return (float) atNode.StripLength.NumVal;
    }
  }
}
