/*
 * OccNPin is a pin as drawn on a nailboard, built from one of several designer pin kinds. Most of
 * its appearance and note properties have no storage of their own: getters read the first slaved
 * OccNWireNode and fall back to a fixed value, and setters write to every slaved wire node.
 * GenerateNailOccsFromNailOccs creates those wire nodes, one for each connected wire, and links
 * them to the pin by a control relation and to the wire by a derivation relation. SetNoteInnerText
 * turns the pin's or the fan point's note settings into each node's note text. It is called after
 * the renderable is created, after a display configuration is applied, after an update from
 * another pin, and after a full load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
  /// <summary>
  /// Serialized under the tag "o2_pin". The API exposes LineThickness and Color by redefining the
  /// inherited Width_VH and Color, and hides Manufacturer, Supplier and Selectable.
  /// </summary>
  [Serializable]
  [ApiClass(ApiName = "OccNbPin", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Interactive)]
  [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Manufacturer" , "Supplier" , "Selectable" })]
  [ApiPropertyRedefine(ApiName = "LineThickness", HpdName = "Width_VH", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LineThickness/*", PropertyType = "LengthProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read, DerivationCase = MemberDerivationCase.Direct | MemberDerivationCase.Direct)]
  [ApiPropertyRedefine(ApiName = "Color", HpdName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Color/*", PropertyType = "ColorProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read, DerivationCase = MemberDerivationCase.Direct | MemberDerivationCase.Direct)]
  [SerializedClass("o2_pin")]
  public class OccNPin : OccBaseNailWorkBunch, IParentDependent, IStyleableOccurrence, IGraphicalOccurrence, IOccurrence, IRelationTarget, ICloneable, ISelectableHl<BaseOccurrence>, ISelectable<BaseOccurrence>, ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, IIDentifiable, IParentOf<BaseOccurrence>, IChildOf<BaseOccurrence>, INameable, IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IDecorable, IDrawingPin, IDrawingPoint, IDrawingOccurrence
  {
    // Center captured at construction: taken from the source pin or end point, or Point3.Zero for
    // virtual and super pins. It is not serialized, so a loaded pin keeps the default value.
    [NonSerialized]
    private Point3 _initCenter;
    // Fallback note text, used when no R2DPinInfo renderable exists. It is also the first text
    // given to the renderable in Create2DRenderable.
    [NonSerialized]
    private string _initNoteText;
    // Unit used by Size_VH to convert between the wire node's plain float size and a ValueHolder.
    [Serialized("sizeu")]
    protected UNIT _Size_U;
    // Copied from the source pin's cavity size; ValueHolder.Invalid for dummy pins, shield pins
    // and the parameterless constructor.
    [Serialized("cavsize")]
    protected ValueHolder _cavitySize;
    // These note settings live on the pin itself and are used by SetNoteInnerText for wire nodes
    // that are not Default or have no fan point. ShouldSerialize drops _showUnits and _noteType
    // while Default is true.
    [Serialized("showunits", ShouldAskForSer = true)]
    protected bool _showUnits;
    [Serialized("notettype", ShouldAskForSer = true)]
    protected FanOutPinNote _noteType;
    [Serialized("innernotetype", ShouldAskForSer = true)]
    protected FanOutInnerPinNote _innerNoteType;
    [Serialized("innernoteprefix", ShouldAskForSer = true)]
    protected string _innerNotePrefix;
    // Readonly, so only a constructor can set it; only the OccSuperPin constructor sets it to
    // true.
    [Serialized("issuperpin")]
    protected readonly bool _isSuperPin;
    // Filled from PinInfo.ID by the OccPin and OccVirtualPin constructors; other constructors
    // leave it unset.
    [Serialized("pinid")]
    protected string _libPinID;
    [Serialized("showWT")]
    protected bool _showWireTerminal;
    // True only when the pin is built from an OccFlatSuperPin.
    [Serialized("fltpn")]
    protected bool _isFlatPin;
    // These hold the same field names that ShouldSerialize compares against.
    private const string SHOW_UNITS = "_showUnits";
    private const string NOTE_TYPE = "_noteType";
    
    // The name is read-only in the property grid, and the setter discards any value.
    [Editable(Name = "pgnName", Description = "pgdName", Category = "pgcGeneral", ReadOnly = true)]
    public override string Name
    {
      get
      {
        return base.Name;
      }
      set
      {
      }
    }
    
    // The getter converts the first slaved wire node's size using _Size_U, or returns Invalid when
    // there is no node. The setter writes the converted value to every node, and _Size_U is passed
    // by reference so the conversion can change the stored unit.
    [ApiProperty(ApiName = "Size", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Size/*", PropertyType = "LengthProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read)]
    [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
    public ValueHolder Size_VH
    {
      get
      {
        foreach (OccNWireNode occNwireNode in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          return ToValueHolder(occNwireNode.Size, _Size_U);
        return ValueHolder.Invalid;
      }
      set
      {
        foreach (OccNWireNode occNwireNode in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          occNwireNode.Size = FromValueHolder(value, ref _Size_U);
      }
    }
    
    // Without slaved nodes the getter builds storage from the pin's own _LayerId. The setter only
    // reaches slaved nodes, so with none it has no effect.
    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.LayerEditor", Name = "pgnLayer", Description = "pgdLayer", Category = "pgcGeneral")]
    [ForceRefresh]
    public override LayerDataStorage Layer_UI
    {
      get
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          return slaved.Layer_UI;
        return new LayerDataStorage(Nailboard.LayerMan)
        {
          LayerId = _LayerId
        };
      }
      set
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          slaved.Layer_UI = value;
      }
    }
    
    // Reads the first slaved node's width, or an empty ValueHolder when there is none. Writes go
    // to every slaved node.
    [Editable(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
    public override ValueHolder Width_VH
    {
      get
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          return slaved.Width_VH;
        return new ValueHolder();
      }
      set
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          slaved.Width_VH = value;
      }
    }
    
    // Falls back to LPattern.Solid when no wire node is slaved to the pin.
    [Editable(Name = "pgnLinePattern", Description = "pgdLinePattern", Category = "pgcAppearance")]
    public override LPattern LinePattern
    {
      get
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          return slaved.LinePattern;
        return LPattern.Solid;
      }
      set
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          slaved.LinePattern = value;
      }
    }
    
    // Falls back to FlexColor.Black when no wire node is slaved to the pin.
    [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance")]
    public override FlexColor Color
    {
      get
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          return slaved.Color;
        return FlexColor.Black;
      }
      set
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          slaved.Color = value;
      }
    }
    
    // Returns an empty string when the pin has no organizer or no master OccNConnector; otherwise
    // the connector's name.
    [ApiProperty(ApiName = "RefDes", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RefDes/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
    [Editable(Name = "pgnREFDES", Description = "pgdREFDES", Category = "pgcGeneral", ReadOnly = true)]
    public virtual string ConnectorName
    {
      get
      {
        if (_organizer == null)
          return string.Empty;
        OccNConnector occConnector = GetOccConnector();
        if (occConnector == null)
          return string.Empty;
        else
          return occConnector.Name;
      }
    }
    
    [ApiProperty(ApiName = "CavitySize", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CavitySize/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
    [Editable(Name = "pgnCavitySize", Description = "pgdCavitySize", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    public ValueHolder CavitySize
    {
      get
      {
        return _cavitySize;
      }
    }
    
    // Returns the pin itself, so PinNoteEditor edits the note settings through this object;
    // ForceRefresh redraws the grid afterwards and the setter does nothing.
    [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.PinNoteEditor", Name = "pgnPinNote", Description = "pgdPinNote", Category = "pgcAppearance")]
    [ForceRefresh]
    public OccNPin PinNote
    {
      get
      {
        return this;
      }
      set
      {
      }
    }
    
    // Stores the flag, then shows or hides the terminal symbol on each connected wire node.
    // ShowProperty offers this entry only when a WireTerminal exists.
    [Editable(Name = "pgnShowWireTerminal", Description = "pgdShowWireTerminal", Category = "pgcAppearance")]
    public bool ShowWireTerminal
    {
      get
      {
        return _showWireTerminal;
      }
      set
      {
        _showWireTerminal = value;
        foreach (OccNWireNode item in GetConnectedWireNodes())
        {
          if (value)
            item.ShowTerminalSymbol();
          else
            item.HideWireTerminalSymbol();
        }
      }
    }
    
    [Editable(Name = "pgnShowWireTerminal", Description = "pgdShowWireTerminal", Category = "pgcAppearance", ReadOnly = true)]
    public bool ShowWireTerminal_RO
    {
      get
      {
        return false;
      }
    }
    
    public override bool Selectable
    {
      get
      {
        return base.Selectable;
      }
      set
      {
        base.Selectable = value;
      }
    }
    
    [ApiProperty(ApiName = "IsFlat", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/IsFlat/*", PropertyType = "BooleanProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
    public bool IsFlatPin
    {
      get
      {
        return _isFlatPin;
      }
    }
    
    // Picks the shield wire parent if exactly one is found, otherwise the first wire parent. It
    // then finds the node that carries the terminal and returns that node's first slaved
    // OccNWireTerminal, or null when there is no node or no Nailboard.
    public OccNWireTerminal WireTerminal
    {
      get
      {
        OccNWireBase possibleWire = Parents.OfType<OccNShieldWire>().SingleOrDefaultSafe() ?? Parents.OfType<OccNWireBase>().FirstOrDefault();
        OccNNode nodeForWireTerminal = GetNodeForWireTerminal(possibleWire);
        if (nodeForWireTerminal != null)
          return Nailboard?.GetSlavedOccsFirstIs<OccNWireTerminal>(nodeForWireTerminal) as OccNWireTerminal;
        return null;
      }
    }
    
    // After the base change, the new value is copied to every slaved wire node so they show and
    // hide with the pin.
    public override bool Visible
    {
      get
      {
        return base.Visible;
      }
      set
      {
        base.Visible = value;
        PropagateVisibility(GetAllGraphicalSuborderedObjects(), value);
      }
    }
    
    // Like Visible, the user-level visibility is also pushed to every slaved wire node.
    public override bool VisibleByUser
    {
      get
      {
        return base.VisibleByUser;
      }
      set
      {
        base.VisibleByUser = value;
        PropagateVisibleByUser(GetAllGraphicalSuborderedObjects(), value);
      }
    }
    
    // Returns the construction-time center; nothing in this class updates it when the pin moves.
    public Point3 Center
    {
      get
      {
        return _initCenter;
      }
    }
    
    // The getter reads the R2DPinInfo renderable, or 0 without one, while the setter writes the
    // slaved wire nodes. A set value is therefore read back only once the renderable reflects the
    // nodes.
    public float Size
    {
      get
      {
        R2DPinInfo rendrForMe = GetRenderable() as R2DPinInfo;
        if (rendrForMe != null)
          return rendrForMe.Size;
        return 0.0f;
      }
      set
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode>(this))
          slaved.Size = value;
      }
    }
    
    // Adds the translated "NotConnected" suffix when no connector masters the pin; for example the
    // name "3" becomes "3 - " followed by the translation.
    public string PinName
    {
      get
      {
        if (Nailboard.GetMasterOccsFirstIs<OccNConnector>(this) is OccNConnector)
          return _name;
        else
          return _name + " - " + Singleton<UserTranslation>.Instance[null, "NotConnected"];
      }
    }
    
    // Treated as true when no wire node is slaved; otherwise it is the first node's flag. The
    // setter writes every node.
    public bool Default
    {
      get
      {
        OccNWireNode occNwireNode = Nailboard.GetSlavedOccsFirst<OccNWireNode> (this) as OccNWireNode;
        return occNwireNode == null || occNwireNode.Default;
      }
      set
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          slaved.Default = value;
      }
    }
    
    // Treated as true when no wire node is slaved; otherwise it is the first node's flag.
    public bool ShowNote
    {
      get
      {
        OccNWireNode occNwireNode = Nailboard.GetSlavedOccsFirst<OccNWireNode> (this) as OccNWireNode;
        return occNwireNode == null || occNwireNode.ShowNote;
      }
      set
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          slaved.ShowNote = value;
      }
    }
    
    // Treated as true when no wire node is slaved; otherwise it is the first node's flag.
    public bool ShowInnerNote
    {
      get
      {
        OccNWireNode occNwireNode = Nailboard.GetSlavedOccsFirst<OccNWireNode> (this) as OccNWireNode;
        if (occNwireNode != null)
          return occNwireNode.ShowInnerNote;
        else
          return true;
      }
      set
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          slaved.ShowInnerNote = value;
      }
    }
    
    // NoteType, InnerNoteType and InnerNotePrefix read and write the pin's own fields rather than
    // the wire nodes. The nodes see them only when SetNoteInnerText runs.
    public FanOutPinNote NoteType
    {
      get
      {
        return _noteType;
      }
      set
      {
        _noteType = value;
      }
    }
    
    public FanOutInnerPinNote InnerNoteType
    {
      get
      {
        return _innerNoteType;
      }
      set
      {
        _innerNoteType = value;
      }
    }
    
    public string InnerNotePrefix
    {
      get
      {
        return _innerNotePrefix;
      }
      set
      {
        _innerNotePrefix = value;
      }
    }
    
    // Falls back to FlexFont.Default when no wire node is slaved to the pin.
    public FlexFont NoteFont
    {
      get
      {
        OccNWireNode occNwireNode = Nailboard.GetSlavedOccsFirst<OccNWireNode> (this) as OccNWireNode;
        if (occNwireNode != null)
          return occNwireNode.NoteFont;
        else
          return FlexFont.Default;
      }
      set
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          slaved.NoteFont = value;
      }
    }
    
    public bool ShowUnits
    {
      get
      {
        return _showUnits;
      }
      set
      {
        _showUnits = value;
      }
    }
    
    // Treated as true when no wire node is slaved; otherwise it is the first node's flag.
    public bool AlignText
    {
      get
      {
        OccNWireNode occNwireNode = Nailboard.GetSlavedOccsFirst<OccNWireNode> (this) as OccNWireNode;
        return occNwireNode == null || occNwireNode.AlignText;
      }
      set
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          slaved.AlignText = value;
      }
    }
    
    // Reads the renderable's text when there is one, otherwise the cached text. The setter updates
    // both the wire nodes and the cache, so the fallback stays current.
    public string NoteText
    {
      get
      {
        R2DPinInfo rendrForMe = GetRenderable() as R2DPinInfo;
        if (rendrForMe != null)
          return rendrForMe.NoteText;
        else
          return _initNoteText;
      }
      set
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode>(this))
          slaved.NoteText = value;
        _initNoteText = value;
      }
    }
    
    // Exposed to the API as IsGrouped.
    [ApiProperty(ApiName = "IsGrouped", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/IsGrouped/*", PropertyType = "BooleanProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
    public bool IsSuperPin
    {
      get
      {
        return _isSuperPin;
      }
    }
    
    // The setter stores null as an empty string.
    public string LibPinID
    {
      get
      {
        return _libPinID;
      }
      set
      {
        _libPinID = value ?? string.Empty;
      }
    }
    
    // Falls back to VAlignEnum.Block when no wire node is slaved to the pin.
    public VAlignEnum VAlign
    {
      get
      {
        OccNWireNode occNwireNode = Nailboard.GetSlavedOccsFirst<OccNWireNode> (this) as OccNWireNode;
        if (occNwireNode != null)
          return occNwireNode.VAlign;
        else
          return VAlignEnum.Block;
      }
      set
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode> (this))
          slaved.VAlign = value;
      }
    }
    
    // Without a slaved node this is a zero offset in the project's default length unit.
    public ValueHolder VAlignOffset
    {
      get
      {
        OccNWireNode occNwireNode = Nailboard.GetSlavedOccsFirst<OccNWireNode> (this) as OccNWireNode;
        if (occNwireNode != null)
          return occNwireNode.VAlignOffset;
        else
          return new ValueHolderLight(0.0f, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
      }
      set
      {
        foreach (OccNWireNode slaved in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode>(this))
          slaved.VAlignOffset = value;
      }
    }

    // The same query as GetConnectedWireNodes, but it goes through _organizer instead of
    // Nailboard.
    public IEnumerable<OccNWireNode> WireNodes => _organizer.GetSlavedOccs<OccNWireNode, OccNWireNode>(this);

    // Parameterless constructor with an invalid cavity size and a non-flat pin; the serialized
    // fields are filled in later.
    public OccNPin()
    {
      Initialize();
      _cavitySize = ValueHolder.Invalid;
      _isFlatPin = false;
    }
    
    // Builds from a placed designer pin, taking its center, cavity size and library pin ID. The
    // note text starts as the pin name.
    public OccNPin(FlexNailboard nailboard, OccPin occPin) : base(nailboard, occPin.ID, occPin.Name, occPin.Properties, occPin.RapidPrototype)
    {
      Initialize();
      _cavitySize = occPin.CavitySize.Clone();
      _initCenter = occPin.Center;
      _initNoteText = occPin.Name;
      _Size_U = (UNIT)QUADATO.Harness.Core.Settings.Settings.GetUnits().Length;
      _type = OCC_TYPE.nPIN;
      _libPinID = occPin.PinInfo.ID;
      _isFlatPin = false;
    }
    
    // Virtual pins have no center to copy, so the center is Point3.Zero.
    public OccNPin(FlexNailboard nailboard, OccVirtualPin occVPin) : base(nailboard, occVPin.ID, occVPin.Name, occVPin.Properties, occVPin.RapidPrototype)
    {
      Initialize();
      _cavitySize = occVPin.CavitySize.Clone();
      _initCenter = Point3.Zero;
      _initNoteText = occVPin.Name;
      _Size_U = (UNIT)QUADATO.Harness.Core.Settings.Settings.GetUnits().Length;
      _type = OCC_TYPE.nPIN;
      _libPinID = occVPin.PinInfo.ID;
      _isFlatPin = false;
    }
    
    // A super pin is marked as grouped and as a tree view organizer, and is flat when the source
    // is an OccFlatSuperPin. No library pin ID is copied.
    public OccNPin(FlexNailboard nailboard, OccSuperPin occSPin) : base(nailboard, occSPin.ID, occSPin.Name, occSPin.Properties, occSPin.RapidPrototype)
    {
      Initialize();
      _cavitySize = occSPin.CavitySize.Clone();
      _initCenter = Point3.Zero;
      _initNoteText = occSPin.Name;
      _Size_U = (UNIT)QUADATO.Harness.Core.Settings.Settings.GetUnits().Length;
      _type = OCC_TYPE.nPIN;
      _isSuperPin = true;
      _isTreeViewOrganizer = true;
      _isFlatPin = occSPin is OccFlatSuperPin;
    }

    // Dummy pins start with the "NotConnected" suffix in their note text and have no cavity size.
    public OccNPin(FlexNailboard nailboard, OccDummyPin occDPin) : base(nailboard, occDPin.ID, occDPin.Name, occDPin.Properties, occDPin.RapidPrototype)
    {
      Initialize();
      _cavitySize = ValueHolder.Invalid;
      _initCenter = occDPin.Center;
      _initNoteText = occDPin.Name + " - " + Singleton<UserTranslation>.Instance[null, "NotConnected"];
      _Size_U = (UNIT)QUADATO.Harness.Core.Settings.Settings.GetUnits().Length;
      _type = OCC_TYPE.nPIN;
      _isFlatPin = false;
    }
    
    public OccNPin(FlexNailboard nailboard, OccDummyPinVirtual occVDPin) : base(nailboard, occVDPin.ID, occVDPin.Name, occVDPin.Properties, occVDPin.RapidPrototype)
    {
      Initialize();
      _cavitySize = ValueHolder.Invalid;
      _initCenter = Point3.Zero;
      _initNoteText = occVDPin.Name + " - " + Singleton<UserTranslation>.Instance[null, "NotConnected"];
      _Size_U = (UNIT)QUADATO.Harness.Core.Settings.Settings.GetUnits().Length;
      _type = OCC_TYPE.nPIN;
      _isFlatPin = false;
    }
    
    // The ID joins the conductor and end point IDs plus "N"; for example "C1" and "E2" give
    // "C1_E2N". There are no properties and no rapid prototype.
    public OccNPin(FlexNailboard nailboard, OccCablesShieldGraphCond occShieldCond, OccEndPoint occCPt) : base(nailboard, occShieldCond.ID + "_" + occCPt.ID + "N", occShieldCond.Name, new PropertyList(), false)
    {
      Initialize();
      _cavitySize = ValueHolder.Invalid;
      _initCenter = occCPt.Center;
      _initNoteText = occShieldCond.Name + " - " + Singleton<UserTranslation>.Instance[null, "NotConnected"];
      _Size_U = (UNIT)QUADATO.Harness.Core.Settings.Settings.GetUnits().Length;
      _type = OCC_TYPE.nPIN;
      _isFlatPin = false;
    }
    
    // Same ID scheme as the shield conductor constructor, based on the shield wire instead.
    public OccNPin(FlexNailboard nailboard, OccShieldWire occShieldWire, OccEndPoint occCPt) : base(nailboard, occShieldWire.ID + "_" + occCPt.ID + "N", occShieldWire.Name, new PropertyList(), false)
    {
      Initialize();
      _cavitySize = ValueHolder.Invalid;
      _initCenter = occCPt.Center;
      _initNoteText = occShieldWire.Name + " - " + Singleton<UserTranslation>.Instance[null, "NotConnected"];
      _Size_U = (UNIT)QUADATO.Harness.Core.Settings.Settings.GetUnits().Length;
      _type = OCC_TYPE.nPIN;
      _isFlatPin = false;
    }
    
    private void Initialize()
    {
      _treeNodeVisible = true;
    }
    
    // Exactly one of the two wire terminal entries is visible: the editable one when a
    // WireTerminal exists, the read-only one otherwise.
    public override bool ShowProperty(string name)
    {
      switch (name)
      {
        case nameof (ShowWireTerminal):
          return WireTerminal != null;
        case nameof (ShowWireTerminal_RO):
          return WireTerminal == null;
        default:
          return base.ShowProperty(name);
      }
    }
    
    // The initial size comes from the project's pin size setting. The renderable is added to the
    // parent and registered with the pin before the layer is assigned and the notes are filled.
    public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
    {
      R2DPinInfo objA = new R2DPinInfo(_initNoteText, (float) _organizer.Project.Settings.PinSize.NumVal, true);
      parentRndr.Add(objA);
      AddRenderable(objA);
      AssignLayer(zorderMan);
      SetNoteInnerText();
    }
    
    // Returns without changes when the pin belongs to no harness. Wires are collected from the
    // masters of the pin's slaved nodes and from the pin's own master wires. The set compares by
    // occurrence ID, so a wire reached both ways gets a single wire node.
    public override void GenerateNailOccsFromNailOccs(FlexDesigner designer, Flex2DDrawingInputs inps, ArrangeType arrangeType)
    {
      OccNHarness harness = GetHarness();
      if (harness == null)
        return;
      HashSet<OccNWireBase> occNwireBaseSet = new HashSet<OccNWireBase>(new OccurrenceIDComparer());
      occNwireBaseSet.AddRange(Nailboard.GetSlavedOccs(this).OfType<OccNNode>().SelectMany(node => Nailboard.GetMasterOccs(node).OfType<OccNWireBase>()));
      occNwireBaseSet.AddRange(Nailboard.GetMasterOccs(this).OfType<OccNWireBase>());
      foreach (OccNWireBase possibleWire in occNwireBaseSet)
      {
        if (!ShouldAvoidWireNode(possibleWire, designer))
        {
          OccNWireNode conStat = new OccNWireNode(Nailboard, this, possibleWire);
          // Strip and coating data are copied only when the designer has a pin with this IDW and a
          // single wire with the wire's IDW. Otherwise the new node keeps its own defaults.
          if (designer.GetOccurrenceByID(IDW) is IOccPin designerPin && designer.GetOccurrenceByID(possibleWire.IDW) is OccSingleWireBase designerWire)
          {
            OccNode nodeForStripLength = GetNodeForStripLength(designerWire, designerPin);
            conStat.IsCoatingEnabled = nodeForStripLength.Coating;
            conStat.CoatingMaterial = nodeForStripLength.CoatingMaterial;
            conStat.StrippingLength = nodeForStripLength.StripLength.Clone();
            conStat.CoatingLength = nodeForStripLength.CoatingLength.Clone();
          }
          // The pin controls the node, and the wire derives it with the control relation's
          // actions. The node is then added to the nailboard.
          Nailboard.AddDrawingDerivationRootRelation(harness, conStat);
          Nailboard.AddOccOccRelation(this, conStat, RelationType.Control, 0, new List<RelationAction>());
          Nailboard.AddOccOccRelation(possibleWire, conStat, RelationType.Derivation, 0, Nailboard.GetRelActs(RelationType.Control), false);
          Nailboard.AddOccurrence(conStat);
        }
      }
    }
    
    // The current width and size are saved first, because the base update or the copied size can
    // leave them invalid; invalid values are then restored. The casts require occ to be an
    // OccNPin. When the source is Default, only size and width are taken over; otherwise its note
    // settings are copied and the note text is rebuilt.
    public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
    {
      ValueHolder width = Width_VH;
      ValueHolder size = Size_VH;
      base.UpdateMeByOcc(occ, data);
      Size_VH = ((OccNPin) occ).Size_VH.Clone();
      if (!Width_VH.IsValid)
        Width_VH = width;
      if (!Size_VH.IsValid)
        Size_VH = size;
      if (((OccNPin) occ).Default)
        return;
      Default = false;
      ShowNote = ((OccNPin) occ).ShowNote;
      ShowInnerNote = ((OccNPin) occ).ShowInnerNote;
      NoteType = ((OccNPin) occ).NoteType;
      InnerNoteType = ((OccNPin) occ).InnerNoteType;
      InnerNotePrefix = ((OccNPin) occ).InnerNotePrefix;
      NoteFont = ((OccNPin) occ).NoteFont;
      ShowUnits = ((OccNPin) occ).ShowUnits;
      AlignText = ((OccNPin) occ).AlignText;
      SetNoteInnerText();
    }
    
    // Returns NotSpecified as soon as any slaved wire node differs from the pin. For example, a
    // visible pin with one hidden node gives NotSpecified, and a hidden pin whose nodes are all
    // hidden gives NotVisible.
    public override BaseOccurrence.VisibilityType CheckVisibilityComplex()
    {
      bool visible = Visible;
      foreach (BaseOccurrence slavedOccsIr in Nailboard.GetSlavedOccsIs<OccNWireNode, BaseOccurrence>(this))
      {
        if (slavedOccsIr.Visible != visible)
          return BaseOccurrence.VisibilityType.NotSpecified;
      }
      if (!visible)
        return BaseOccurrence.VisibilityType.NotVisible;
      else
        return BaseOccurrence.VisibilityType.Visible;
    }
    
    // OR-ing with None leaves the base flags unchanged.
    public override OccurrenceActionType GetDefaultDisabledActions()
    {
      return base.GetDefaultDisabledActions() | OccurrenceActionType.None;
    }
    
    // While Default is true, the pin's own show-units and note type are not written.
    public override bool ShouldSerialize(string fieldName)
    {
      if (fieldName == "_showUnits" || fieldName == "_noteType")
        return !Default;
      else
        return base.ShouldSerialize(fieldName);
    }
    
    public override void ScaleAroundCenter(Point3 center, float scale)
    {
      base.ScaleAroundCenter(center, scale);
    }
    
    // Line pattern, color, width and size always come from the fan-out pin settings. Note settings
    // come from the fan point section when Default is set, unless the fan control point opts out.
    // Otherwise they come from the fan-out pin section.
    protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
    {
      base.ApplyDisplayConfiguration(style);
      LinePattern = style.AsNailboardDisplayConfiguration.FanOutPin.Pattern;
      Color = style.AsNailboardDisplayConfiguration.FanOutPin.Color;
      Width_VH = style.AsNailboardDisplayConfiguration.FanOutPin.LineWidth.Clone();
      Default = style.AsNailboardDisplayConfiguration.FanOutPin.NoteUseDefault;
      if (Default)
      {
        OccNFanControlPoint fanControlPoint = GetFanControlPoint();
        if (fanControlPoint == null || !fanControlPoint.AvoidApplyDisplayConfiguration)
        {
          NoteType = style.AsNailboardDisplayConfiguration.FanPoint.NoteType;
          InnerNoteType = style.AsNailboardDisplayConfiguration.FanPoint.InnerNoteType;
          InnerNotePrefix = style.AsNailboardDisplayConfiguration.FanPoint.InnerNotePrefix;
          ShowUnits = style.AsNailboardDisplayConfiguration.FanPoint.ShowUnits;
        }
      }
      else
      {
        NoteType = style.AsNailboardDisplayConfiguration.FanOutPin.NoteType;
        InnerNoteType = style.AsNailboardDisplayConfiguration.FanOutPin.InnerNoteType;
        InnerNotePrefix = style.AsNailboardDisplayConfiguration.FanOutPin.InnerNotePrefix;
        ShowUnits = style.AsNailboardDisplayConfiguration.FanOutPin.NoteShowUnits;
        FlexFont f = style.AsNailboardDisplayConfiguration.FanOutPin.NoteFont;
        // Takes the family and style from the configuration but keeps the current note font size.
        FlexFont flexFont = new FlexFont(f.FamilyName, NoteFont.Size, f.Bold, f.Italic, f.Underlined);
        NoteFont = flexFont;
        AlignText = style.AsNailboardDisplayConfiguration.FanOutPin.NoteAlignText;
        ShowNote = style.AsNailboardDisplayConfiguration.FanOutPin.PinNotes;
        ShowInnerNote = style.AsNailboardDisplayConfiguration.FanOutPin.InnerPinNotes;
      }
      Size_VH = style.AsNailboardDisplayConfiguration.FanOutPin.Size;
      SetNoteInnerText();
    }
    
    // After deselection, the control point before this pin's end of the first master wire is
    // looked up. If it is a fan point, its fan-out wire positions are saved.
    public override void OnDeselect()
    {
      base.OnDeselect();
      if (!(Nailboard.GetMasterOccsFirstIs<OccNWireBase>(this) is OccNWireBase masterOccsFirstIs))
        return;
      string endFromEndPt = masterOccsFirstIs.GetPrevControlPointFromEnd(ID);
      if (!(Nailboard.GetOccurrenceByID(endFromEndPt) is IFanPoint occurrenceById))
        return;
      occurrenceById.FanSupp.SaveFanOutWirePos();
    }
    
    // Note text depends on wire names and fan points, so it is rebuilt once the whole project has
    // loaded.
    public override void AfterFullLoaded(bool graphicsLoaded)
    {
      base.AfterFullLoaded(graphicsLoaded);
      SetNoteInnerText();
    }
    
    // The wire nodes slaved to the pin, which receive its visibility changes.
    public IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
    {
      return Nailboard.GetSlavedOccsIs<OccNWireNode, BaseOccurrence>(this);
    }
    
    // Same lookup as OnDeselect, returning null unless the point found is an OccNFanControlPoint.
    protected OccNFanControlPoint GetFanControlPoint()
    {
      if (Nailboard.GetMasterOccsFirstIs<OccNWireBase>(this) is OccNWireBase masterOccsFirstIs)
      {
        string endFromEndPt = masterOccsFirstIs.GetPrevControlPointFromEnd(ID);
        return Nailboard.GetOccurrenceByID(endFromEndPt) as IFanPoint as OccNFanControlPoint;
      }
      return null;
    }
    
    // Joins master wires of type OccNWireBase with master OccNFlatWire occurrences, both taken
    // from ParentOrganizer.
    public IEnumerable<IDrawingWireOccurrence> GetConnectedWires()
    {
      return ParentOrganizer.GetMasterOccsIs<OccNWireBase, IDrawingWireOccurrence>(this).Concat(ParentOrganizer.GetMasterOccs<OccNFlatWire, IDrawingWireOccurrence>(this));
    }
    
    public IEnumerable<OccNWireNode> GetConnectedWireNodes()
    {
      return Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode>(this);
    }
    
    // Null when the pin has no organizer or no master connector.
    public OccNConnector GetOccConnector()
    {
      if (_organizer == null)
        return null;
      if (_organizer.GetMasterOccsFirstIs<OccNConnector>(this) is OccNConnector masterOccsFirstIs)
        return masterOccsFirstIs;
      else
        return null;
    }
    
    // Scans the wire's slaved nodes for the one whose first master pin has this pin's ID; null if
    // none matches.
    public OccNWireNode GetPinItem(OccNWireBase occWire)
    {
      foreach (OccNWireNode slaved in occWire.ParentOrganizer.GetSlavedOccs<OccNWireNode, OccNWireNode>(occWire))
      {
        if (slaved.ParentOrganizer.GetMasterOccsFirstIs<OccNPin>(slaved) is OccNPin masterOccsFirstIs && masterOccsFirstIs.ID == _ID)
          return slaved;
      }
      return null;
    }
    
    // Same search as GetPinItem, returning the node's center or Point3.Invalid.
    public Point3 GetPinItemCenter(OccNWireBase occWire)
    {
      foreach (OccNWireNode slaved in occWire.ParentOrganizer.GetSlavedOccs<OccNWireNode, OccNWireNode>(occWire))
      {
        if (slaved.ParentOrganizer.GetMasterOccsFirstIs<OccNPin>(slaved) is OccNPin masterOccsFirstIs && masterOccsFirstIs.ID == _ID)
          return slaved.Center;
      }
      return Point3.Invalid;
    }
    
    // Appends "N" on every call; for example "P1" becomes "P1N", and a second call gives "P1NN".
    public void CorrectDupliciteIDWs()
    {
      _IDW += "N";
    }
    
    // For each slaved node the pin length stays 0 unless a fan point supplies it. A Default node
    // with a fan point takes every note setting from the fan point. All other nodes use the pin's
    // own note fields.
    public void SetNoteInnerText()
    {
      foreach (OccNWireNode wireNode in Nailboard.GetSlavedOccs<OccNWireNode, OccNWireNode>(this))
      {
        float pinLength = 0.0f;
        string wireName = GetWireName(wireNode);
        IFanPoint fanPoint = wireNode.GetFanPoint();
        if (fanPoint != null)
        {
          pinLength = fanPoint.FanSupp.GetPinLength(wireNode.ID);
          if (wireNode.Default)
            wireNode.SetNoteInnerText(fanPoint.FanSupp.NoteType, fanPoint.FanSupp.InnerNoteType, fanPoint.FanSupp.InnerNotePrefix, pinLength, fanPoint.FanSupp.ShowUnits, wireName);
          else
            wireNode.SetNoteInnerText(_noteType, _innerNoteType, _innerNotePrefix, pinLength, _showUnits, wireName);
        }
        else
          wireNode.SetNoteInnerText(_noteType, _innerNoteType, _innerNotePrefix, pinLength, _showUnits, wireName);
      }
    }
    
    // Nothing to update when a graphic is attached.
    public void UpdateAfterGraphicAttached(BaseGraphOcc parent)
    {
    }
    
    // Sets the property, which also updates the slaved nodes, and then writes _visible directly.
    public void VisibilityChanged(BaseOccurrence parent, bool oldValue, bool newValue)
    {
      Visible = newValue;
      _visible = newValue;
    }
    
    public void VisibilityByUserChanged(BaseOccurrence parent, bool oldValue, bool newValue)
    {
      VisibleByUser = newValue;
    }
    
    // Skips a wire in two cases. The first is a super pin that is itself a parent of the wire's
    // start or end pin on the nailboard. The second is a designer occurrence for either end pin
    // whose parent has this pin's IDW. In both cases the wire belongs to a sub-pin, not to this
    // pin.
    private bool ShouldAvoidWireNode(OccNWireBase wire2D, FlexDesigner designer3D)
    {
      OccNPin pinAtStart = wire2D.PinAtStart;
      OccNPin pinAtEnd = wire2D.PinAtEnd;
      if (IsSuperPin && (pinAtStart != null && pinAtStart.Parents.Contains(this) || pinAtEnd != null && pinAtEnd.Parents.Contains(this)))
        return true;
      BaseOccurrence startOcc = pinAtStart != null ? designer3D.GetOccurrenceByID(pinAtStart.IDW) : null;
      BaseOccurrence endOcc = pinAtEnd != null ? designer3D.GetOccurrenceByID(pinAtEnd.IDW) : null;
      if (startOcc != null && startOcc.Parents.Any(parent => parent.ID == IDW) || endOcc != null && endOcc.Parents.Any(parent => parent.ID == IDW))
        return true;
      else
        return false;
    }
    
    // Uses the wire parent's name, then the cable fork shield's name, then an empty string.
    private string GetWireName(OccNWireNode wireNode)
    {
      OccNWireBase wire = wireNode.Parents.OfType<OccNWireBase>().SingleOrDefaultSafe();
      OccNCableForkShield shield = wireNode.Parents.OfType<OccNCableForkShield>().SingleOrDefaultSafe();
      return wire?.Name ?? shield?.Name ?? string.Empty;
    }
    
    // For a shield wire inside a cable shield conductor, the conductor's start node is used when
    // the wire's node at the pin is a start node, and its end node otherwise. The wire's own node
    // is the fallback when the conductor has none.
    private OccNode GetNodeForStripLength(OccSingleWireBase wire, IOccPin pin)
    {
      if (wire is OccShieldWire occShieldWire && occShieldWire.ParentShield is OccCablesShieldGraphCond parentShield)
      {
        OccNode node = wire.GetNode(pin);
        List<OccNode> nodes = parentShield.GetNodes();
        OccNode nodeForStripLength = !(node is OccNodeStart) ? nodes.OfType<OccNodeEnd>().SingleOrDefaultSafe<OccNodeEnd>() : nodes.OfType<OccNodeStart>().SingleOrDefaultSafe<OccNodeStart>();
        if (nodeForStripLength == null)
          nodeForStripLength = wire.GetNode(pin);
        return nodeForStripLength;
      }
      else
        return wire.GetNode(pin);
    }
    
    // For a shield wire under a cable fork shield, the fork's start or end child is chosen to
    // match which end of the wire the pin's node is on. Otherwise the pin's first slaved node is
    // used.
    private OccNNode GetNodeForWireTerminal(OccNWireBase wire)
    {
      if (wire is OccNShieldWire occNshieldWire && occNshieldWire.Parents.OfType<OccNCableForkShield>().SingleOrDefaultSafe<OccNCableForkShield>() is OccNCableForkShield colOcc)
      {
        OccNNode nodeForWire = GetNodeForWire(wire);
        if (nodeForWire != null)
        {
          if (!(nodeForWire is OccNNodeStart))
            return colOcc.Children.OfType<OccNNodeEnd>().SingleOrDefaultSafe<OccNNodeEnd>();
          return colOcc.Children.OfType<OccNNodeStart>().SingleOrDefaultSafe<OccNNodeStart>();
        }
      }
      return Nailboard?.GetSlavedOccsFirstIs<OccNNode>(this) as OccNNode;
    }
    
    // The wire child node that has this pin among its parents.
    private OccNNode GetNodeForWire(OccNWireBase wire)
    {
      return wire.Children.OfType<OccNNode>().SingleOrDefaultSafe(nd => nd.Parents.Contains(this));
    }
  }
}
