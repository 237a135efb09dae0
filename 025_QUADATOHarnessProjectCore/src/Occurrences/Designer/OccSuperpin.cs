/*
 * Defines three pin occurrence kinds for the harness designer: a grouped pin that carries slaved
 * virtual pins, a stand-alone auxiliary pin, and a connection pin built on the grouped pin. The
 * grouped pin asks the organizer's relations for its virtual pins. It uses them to gather wires,
 * to find the largest add-on length along a path and to build its sorted structure. The auxiliary
 * pin stores its own add-on length, electrical options and minimum radius, and draws itself as an
 * oriented control point. The connection pin finds its pins through socket and physical relations,
 * and hands options, harness separation and representative lookups to its master assembly.
 */
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using QUADATO.Harness.Primitives;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Controls;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using Common=QUADATO.Harness.Core.Common;

using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.IO;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using DscSerializedAttribute = QUADATO.Harness.Common.Persistence.SerializedAttribute;

using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;

using IUVPDOccSuperPin = QUADATO.Harness.ProjectCore.IUVPDOccSuperPin;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Name: O3_SPIN
	/// HPD name: O3_SPIN
	/// </summary>
	[Serializable]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsGroupedPin")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Topology, ApiName = "OccWdGroupedPin")]
		[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "MultiWireTerminal", "PreferedPlating", "CavitySize", "StripLength", "FullPinName", "ConnectionPointDesignationsString", "FunctionDefinitionName", "Customized" })]
		[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Exportable3D" }, InheritThisAttribute = false)]
		[ApiPropertyRedefine(ApiName = "RefDes", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RefDes/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.None, HpdName = "ParentRefDes")]
		[ApiPropertyRedefine(ApiName = "FixedExtraLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FixedExtraLength/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.None, HpdName = "AddOnLength")]
	[SerializedClass("o3_spin")]
	public class OccSuperPin : OccPin, IVirtualPinCarrierRP, IUVPDOccSuperPin
	{
		// Gives the named property-grid editor the pin itself to work on; assignments are ignored.
		[Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlSuperPinEditor, QUADATO.Harness.Designer", Name = "pgnEditor", Description = "pgdEditor", Category = "pgcGeneral")]
		public OccSuperPin EditSuperpin { get { return this; } set { } }

		// Sets the type code so the occurrence is classified as a grouped pin.
		public OccSuperPin()
		{
			_type = OCC_TYPE.wSUPER_PIN;
		}

		public OccSuperPin(FlexBaseOrganizer organizer)
			: base(organizer)
		{
		    // Assigned after the base constructor has run, so this is the type the new instance
		    // ends up with.
		    _type = OCC_TYPE.wSUPER_PIN;
		}

		public override bool MultiWireTerminal 
		{
			get { return _multiWireTerminal; }
			set { _multiWireTerminal = value; }
		}

		public override BaseOccurrence PG_Harness
		{
			get { return base.PG_Harness; }
			set 
			{
			    // Before the new harness is stored on this pin, a harness relation is built to
			    // every slaved virtual pin; the as-cast passes a value that is not an OccHarness
			    // on as null.
			    RelationsContructor.CreateHarnessRelation( _organizer.GetSlavedOccs<OccVirtualPin, BaseOccurrence>(this), value as OccHarness );
                base.PG_Harness = value;
			}
		}

		[Obsolete("This method is not suitable for Connection Pin !")]
		public List<BaseOccurrence> Pins
		{
			get
			{
			    // Without an organizer there are no relations to query, so an empty list is
			    // returned.
			    if (_organizer != null)
			    {
			        var l = _organizer.GetSlavedOccs(this, typeof (OccVirtualPin));
			        // Virtual pins come first and dummy virtual pins follow, each group in the
			        // order the organizer returns it.
			        l.AddRange(_organizer.GetSlavedOccs(this, typeof (OccDummyPinVirtual)));
			        return l;
			    }
                return new List<BaseOccurrence>();
			}
		}

		public int PinCount
		{
			get
			{
			    // Counts only OccVirtualPin slaves through GetVirtualPins, so dummy virtual pins
			    // listed by Pins are not included; this needs a non-null organizer.
			    return GetVirtualPins().Count();
			}
		}

	    public override bool RapidPrototype
	    {
	        get
	        {
	            // The flag comes from the connector: it is true only when a connector exists and
	            // is itself rapid prototype; writes are ignored.
	            return Connector != null && Connector.RapidPrototype;
	        }
            set
            {
            }
	    }

        public override IOccPin MetaPin 
        {
            get {
                // A grouped pin serves as its own meta pin.
                return this;
            }
        }

		public override IEnumerable<IOccWire> GetConnectedWires()
		{
            // No wires are reported here; the wires reaching this pin are collected by GetAllWires
            // from organizer master relations.
            return Enumerable.Empty<IOccWire>();
		}

		//prevents the param to be shown in prop. grid
		public override bool ShowProperty(string name)
		{
			// The base check runs first, so anything it hides stays hidden, and the checks below
			// can only hide more.
			if (!base.ShowProperty(name))
				return false;
			if (name == "CavitySize")
				return false;
			if (name == "StripLength")
				return false;
			if (name == "PreferedPlating")
				return false;
			if ("CostPerUnit" == name || "CostPerItem" == name)
				return false;
			if ("CostPerUnit_RP" == name || "CostPerItem_RP" == name)
				return false;
			if ("WeightPerUnit" == name || "WeightPerItem" == name)
				return false;
			if ("WeightPerUnit_RP" == name || "WeightPerItem_RP" == name)
				return false;
			if (name == "ManufacturingColor_RP")
				return false;

			if (name == "LibraryName")
				return false;

			if (name == "LibraryVariant")
				return false;
			if (name == "ERPNumber")
				return false;
			if (name == "Options")
				return false;
            // The add-virtual-pin editor appears only for a rapid-prototype connector, which is
            // the same test the RapidPrototype getter uses.
            if (name == "AddRPVirtualPin")
                return Connector != null && Connector.RapidPrototype;
			return true;
		}

		//returns the library entity, based on whose props, the GUI call is built
		public override LibEntity GetLibEntity()
		{
			// With no connector there is no entity, and GetPinInfos then falls back to an empty
			// sequence.
			if (Connector == null)
				return null;
			return Connector.GetLibEntity();
		}

        public override PinInfo PinInfo
        {
            get
            {
                // The grouped pin holds no pin info of its own and ignores writes; library pin
                // data are read through GetPinInfos.
                return null;
            }
            set
            {
            }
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
            // On a rapid-prototype pin, a NameChanged signal from one of its own virtual pins ends
            // here: no commands are returned, the action becomes Nothing, and the base handler is
            // not called.
            if ( RapidPrototype && action == RelationAction.NameChanged && Core.Utils.Utils.ObjectIs<OccVirtualPin>( prevInvoker ) && ((OccVirtualPin)prevInvoker).SuperPin == this )
            {
                outContinue = true;
                outAction = RelationAction.Nothing;
                outForcedInvoker = null;
                outData = null;
                return new List<DynamicCommandItem>();
            }
            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }

	    public override SortedOccurrences GetStructure()
		{
			// Pins holds only OccVirtualPin children in suborder, while Linked and
			// CoordinateSystems come from the shared helpers.
			var structure = new SortedOccsSuperpin
			                	{
			                		Occurrence = this,
			                		Linked = GetLinkedStructure(),
			                		Pins = GetSuborderedStructure<OccVirtualPin, SortedOccsPin>().ToList(),
			                		CoordinateSystems = CoordinateSystems.OfType<OccCoordinateSystemBase>().ToList()
			                	};
			return structure;
		}

		protected override bool ShouldDisplayPinDesignationProps
		{
			// Pin designation properties are not shown for a grouped pin.
			get { return false; }
		}

        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            base.AfterFullLoaded(graphicsLoaded);
            // Set after the base load step, so the grouped-pin type code is the one that remains
            // once loading ends.
            _type = OCC_TYPE.wSUPER_PIN;
        }

        public virtual List<IOccWire> GetAllWires()
        {
			// Gathers the wires in three passes: direct wire masters, the wires of master cables,
			// and wire-typed members of master cable subparts.
			List<IOccWire> wires = _organizer.GetMasterOccsIs<OccWire, IOccWire>(this).ToList();
			foreach (OccCable uncompletedWire in _organizer.GetMasterOccs<OccCable, OccCable>(this))
			{
				wires.AddRange(uncompletedWire.GetWires());
			}
			foreach (IOccCablesSubpart uncompletedWire in _organizer.GetMasterOccsIs<IOccCablesSubpart, IOccCablesSubpart>(this))
			{
				// Each stream in the subpart structure is walked, and members that are wires and
				// not yet listed are added; the subpart itself is then added if it is a wire.
				foreach (List<IOccCablesSubpart> streamsplitwire in uncompletedWire.GetSubpartsStructure().Values)
				{
					foreach (IOccCablesSubpart wire in streamsplitwire)
					{
						if (wire.ObjectIs<IOccWire>() && !wires.Contains((IOccWire)wire))
							wires.Add((IOccWire)wire);
					}
				}
				if (uncompletedWire.ObjectIs<IOccWire>() && !wires.Contains((IOccWire)uncompletedWire))
					wires.Add((IOccWire)uncompletedWire);
			}
            return wires;
        }

        /// <returns>The wires that are not connected to the superpin.
        /// </returns>
        public virtual List<IOccWire> GetNotConnectedWireList()
        {
            // Without an organizer there is nothing to look up, so an empty list is returned.
            if (_organizer == null)
                return new List<IOccWire>();
            return (_organizer as FlexDesigner)?.GetNotConnectedWireList(this, true, true);
        }

        public float GetMaximalAddonLength(BaseOccurrence path)
        {
            // The search starts at 0, so a null path or a path with no matching nodes gives 0.
            // Example: nodes on the path with 5 and 12 and a node off the path with 20 give 12.
            float maxlenght = 0;
            if (path == null)
                return maxlenght;
            var pathSubparts = IOccCableExtension.GetCableSubparts(path);
			// Takes the nodes slaved to each virtual pin and keeps those whose cable subpart
			// belongs to the given path.
			foreach (OccNode node in GetVirtualPins().SelectMany<OccVirtualPin, OccNode>((OccVirtualPin vp) => { return _organizer.GetSlavedOccsIs<OccNode, OccNode>(vp); }).Where((OccNode n) => { return pathSubparts.Contains(n.GetCableSubpart() as BaseOccurrence); }))
			{
			    maxlenght = QUADATO.Harness.MathLib.Utils.MathUtils.Max(maxlenght, node.GetAddOnLength());
			}
			return maxlenght;
        }

        public IEnumerable<PinInfo> GetPinInfos()
        {
            // Returns an empty sequence if the library entity is not a ConnectorBase or has no
            // superpin definition.
            var entity = GetLibEntity() as ConnectorBase;
            return entity?.Superpin != null ? entity.Superpin.Pins : Enumerable.Empty<PinInfo>();
        }

		public List<OccVirtualPin> GetVirtualPins()
		{
			// Virtual pins are the OccVirtualPin slaves of this pin in the organizer; a non-null
			// organizer is required.
			return _organizer.GetSlavedOccsIs<OccVirtualPin, OccVirtualPin>(this);
		}

        public virtual List<BaseOccurrence> GetAssociatedPins()
		{
            // This version returns the virtual pins; OccConnectionPin overrides it to use socket
            // and physical relations.
            return GetVirtualPins().Cast<BaseOccurrence>().ToList();
		}

		#region IVirtualPinCarrierRP interface
		// Gives the add-virtual-pin editor the pin itself; assignments are ignored.
		[Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddRPVirtualPin, QUADATO.Harness.Designer", Name = "pgnAddVirtualPin", Description = "pgdAddVirtualPin", Category = "pgcGeneral")]
		public IVirtualPinCarrierRP AddRPVirtualPin { get { return this; } set { } }

        public string GetRPVirtualPinNamePrefix(bool useSeparator = true)
        {
            string srcName = "";
            var pinInfo = GetPinInfos().FirstOrDefault();
            // A connection-type pin supplies its name; any other pin type supplies its connection
            // point designation string.
            if (pinInfo != null)
                srcName = pinInfo.PinType == QUADATO.Harness.Core.LibEntities.Enums.PinType.Connection
                    ? pinInfo.Name
                    : pinInfo.ConnectionPointDesignationString;

            // Example: a source name "A" gives "A" plus the configured name separator, or just "A"
            // when useSeparator is false. A missing, empty or whitespace-only source gives "".
            if (!string.IsNullOrWhiteSpace(srcName))
                return srcName + (useSeparator ? StudioSettings.Instance.NameSeparator : "");

            return "";
        }
        #endregion
	}


	/// <summary>
	/// Interface: IOccDummyPin
	/// Name: O3_DPIN
	/// HPD name: O3_DPIN
	/// </summary>
		[Serializable]
		[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsAuxiliaryPin")]
		[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Topology, ApiName = "OccWdAuxiliaryPin")]
		[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "ParentRefDes", "MultiWireTerminal", "PreferedPlating", "CavitySize", "StripLength", "FunctionDefinitionName", "Customized" })]
		[ApiPropertyRedefine(ApiName = "FixedExtraLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FixedExtraLength/*", PropertyType = "LengthProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.None, HpdName = "AddOnLength")]
	[SerializedClass("o3_dpin")]
	public class OccDummyPin : OccPin
	{
		// The lower bound for the radius, set by the radius editor and by CreateRenderable from
		// the designer's dummy pin radius.
		[DscSerialized("minRad")]
	    protected float _minRad = 0;

		[ApiProperty(ApiName = "Radius", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Radius/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.None)]
		[Editable(Name = "pgnRadius", Description = "pgdRadius", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Radius_VH
		{
			// Reports the current Radius in the default length unit.
			get { return new ValueHolder{ UNIT = Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH), NumVal = Radius}; }
			set
            {
                // The entered value becomes the new minimum and the radius is recomputed, so the
                // result can be larger than the value entered when the path-based size is bigger.
                _minRad = (float)value.NumVal;
                UpdateRadius(true);
            }
		}

        // The pin's own add-on length; Init replaces this initial value with zero in the default
        // length unit.
        [DscSerialized("addOn")]
        private ValueHolder _addOnLength = new ValueHolder(0.0d);

        [Editable(Name = "pgnAddOnLength", Description = "pgdAddOnLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder AddOnLength
        {
            get
            {
                // Read through GetAddOnLength, which wraps the stored value in a length Property.
                return GetAddOnLength().ValueHolder;
            }
            set
            {
                // The stored value is replaced, then the document is marked dirty and the tree
                // view name is refreshed.
                _addOnLength = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        public OccDummyPin() : base()
        {
            Init();
        }

		public OccDummyPin(FlexBaseOrganizer organizer) : base(organizer)
		{
			Init();
		}

        protected void Init()
        {
            // Shared by both constructors: sets the dummy pin type, marks the pin independent,
            // disables rotation, resets the add-on length and seeds the designations from the
            // current name.
            _type = OCC_TYPE.wDUMMY_PIN;
            _independent = true;
            _disabledActions |= OccurrenceActionType.Rotate;
            _addOnLength = new ValueHolder();
            _addOnLength.UNIT = Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);
            _addOnLength.NumVal = 0.0;
            _connectionPointDesignations = new StringList(_name.Enumerate()); 
        }

        public override bool ShouldHaveCURelation
        {
            get
            {
                // A dummy pin never asks for a CU relation.
                return false;
            }
        }

        public override IEnumerable<IOccWire> GetConnectedWires()
        {
            // A dummy pin reports no connected wires.
            return Enumerable.Empty<IOccWire>();
        }

		public override bool ShowProperty(string name)
		{
		    if (name == "Exportable3D")
		    {
		        // Exportable3D is forced visible only when the designer's ExportCS setting is on;
		        // otherwise DisplayProperty returns null for it and the base decides.
		        if ((_organizer as FlexDesigner)?.Settings.ExportCS ?? false)
		            return true;
		    }
		    bool? show = DisplayProperty(name);
		    // DisplayProperty returns null for names it does not list, and those go to the base
		    // check.
		    return show == null ? base.ShowProperty(name) : show.GetValueOrDefault();
		}


        /// <summary>
        /// The method computes the radius of the dummy pin as 1% of the length
        /// of the longest path, if a paret is connected to, but pin at least to its minimal value.
        /// </summary>
        /// <returns>The radius for renderable primitive</returns>
        public override float UpdateRadius(bool setvalue)
        {
            // Example: a longest path value of 400 and a size ratio of 0.5 give 400 × 0.01 × 0.5 =
            // 2; with a minimum of 3 the result is 3. Radius is written only when setvalue is
            // true.
            var rad = GetMaxPathRad() * 0.01f * Designer.Settings.ControlPointSizeRatio;
            if (rad < _minRad)
                rad = _minRad;
            if (setvalue)
                Radius = rad;
            return rad;
        }

        public override float UpdateRadius2(bool setvalue)
        {
            // Uses the same calculation as UpdateRadius.
            return UpdateRadius(setvalue);
        }

		public override Vector3 GetOrientationForWire(OccControlPath wire)
		{
			// A dummy pin gives wires no preferred orientation, so the zero vector is returned.
			return Vector3.Zero;
		}

		public override List<string> ElOptionsIDs
		{
			get
			{
				// The option ids are kept on this pin itself rather than taken from an assembly.
				return _elOptions;
			}
			set
			{
				_elOptions = value;
			}
		}

		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced")]
		public override ExchElOptions ElOptions
		{
			get
			{
				return new ExchElOptions(ElOptionsIDs, this);
			}
			set
			{
                // The document is marked dirty, then the list is rebuilt from the new ids and
                // duplicates are dropped, so [a, b, a] is stored as [a, b].
                SetDocumentDirty();
				ElOptionsIDs.Clear();
				foreach (var id in value.ElOptionsIds)
					if (!ElOptionsIDs.Contains(id))
						ElOptionsIDs.Add(id);
				ResetTreeViewName();
			}
		}

		public override BaseOccurrence GetComplexEntityRepresentative()
		{
			// A dummy pin stands for itself as the complex entity.
			return this;
		}

		public override BaseOccurrence GetCableUnitRepresentative()
		{
			// A dummy pin also stands for itself as the cable unit.
			return this;
		}

		public override Property GetAddOnLength()
		{
			// Wraps the stored add-on length as a length-class Property.
			return new Property(UNIT_CLASS.LENGTH, _addOnLength);
		}

		public void CreateRenderable(Point3 pos, IRenderable parent)
		{
            // Returns at once when graphics are already loaded, so a second call adds no second
            // primitive.
            if (GraphicLoaded)
                return;

            R3DOrientedControlPoint prim = new R3DOrientedControlPoint(pos, (float)Designer.Settings.DummyPinRadius.NumVal, RndParams);
            // The designer's dummy pin radius is both the initial primitive size and the minimum
            // that UpdateRadius keeps.
            _minRad = (float)Designer.Settings.DummyPinRadius.NumVal;
            parent.Add(prim);
            prim.Translation = pos.ToVector3();
            AddRenderable(prim);
            GraphicLoaded = true;
            AttachGraphics(null);
            Color = Designer.Settings.DummyPinColor;
		}

	    public static bool? DisplayProperty(string name)
	    {
	        // Translation_VH is always shown and every listed name is hidden; any other name
	        // returns null so the caller decides.
	        switch (name)
	        {
	            case "Translation_VH": return true;
	            case "LibraryName":
	            case "LibraryVariant":
	            case "ERPNumber":
	            case "PG_Harness":
	            case "PreferedPlating":
	            case "Options":
	            case "ParentRefDes":
	            case "Rotation_VH":
	            case "MultiWireTerminal":
	            case "PlugRequired":
	            case "CavitySize":
	            case "StripLength":
	            case "StripLengthReadOnly": return false;
	            case "TerminalDesignation":
	            case "PinDesignation":
	            case "PlugDT":
	            case "Level":
	            case "ContactCoilIndex": return false;
	            default: return null;
	        }
	    }


		public static OccDummyPin CreateDummyPin(FlexDesigner wsp, Point3 position)
		{
		    // Creates the pin in the given designer and draws it in the scene of the current view
		    // at the given position.
		    var opin = new OccDummyPin(wsp);
            opin.CreateRenderable(position, wsp.CurrentView.Scene);
            return opin;
        }
	}

	/// <summary>
	/// Name: O3_CPNT
	/// HPD name: O3_CPNT
	/// </summary>
	[Serializable]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsConnectionPin")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Topology, ApiName = "OccWdConnectionPin")]
		[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "ParentRefDes", "AddOnLength", "Anchored" })]
	[SerializedClass("o3_cpnt")]
	public class OccConnectionPin : OccSuperPin, IUVPDOccSuperPin
	{
	    // Color and radius used for the sphere that LoadGraphics builds.
	    internal FlexColor __origColor = FlexColor.Red;
	    internal float __origRadius = 1f;

	    public OccConnectionPin() : base()
		{
			Init();    
		}

        public OccConnectionPin(FlexBaseOrganizer organizer) : base(organizer)
		{
			Init();
        }

        protected void Init()
        {
            // Runs after the grouped-pin constructor, so the connection pin type code replaces the
            // grouped-pin one and the pin is marked independent.
            _type = OCC_TYPE.wCONNECTIONPIN;
            _independent = true;
        }

        /// <summary>
        /// Gets a list of all wires connected to the connectionpin.
        /// </summary>
        /// <returns>A list of all wires connected to the connectionpin.</returns>
        public IEnumerable<IOccWire> ConnectedWires
        {
            get
            {
                // A wire counts as connected when any of its nodes is connected to one of this
                // pin's socket or physical slaves; a hash set keeps each lookup cheap.
                var own = GetAssociatedPins().ToHashSet();
                return GetAllWires().Where(wire =>
                   wire.GetNodes().Select(node =>
                                               node.GetConnectedPin(false)
                       ).WhereNotNull().OfType<BaseOccurrence>().Any(pin =>
                                              own.Contains(pin)));
            }
        }

        /// <summary>
        /// Gets a list of all unconnected wires of the connection point.
        /// </summary>
        /// <returns>A list of all unconnected wires of the connection point.</returns>
        public IEnumerable<IOccWire> UnconnectedWires
        {
            get
            {
                // The result is every wire from GetAllWires that ConnectedWires did not include.
                HashSet<IOccWire> connected = ConnectedWires.ToHashSet();
                return GetAllWires().Where(wire => !connected.Contains(wire));
            }
        }

        private BaseAssemblyOcc GetTopAssembly()
        {
            // The top assembly used here is the master assembly.
            return GetMasterAssembly();
        }


		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced")]
		public override ExchElOptions ElOptions
		{
			get
			{
			    // Options come from the top assembly; with none the result is null, and
			    // assignments are ignored.
			    var ass = this.GetTopAssembly();
				return ass?.ElOptions;
			}
			set
			{
			}
		}

		public override List<string> ElOptionsIDs
		{
			get
			{
                var ass = this.GetTopAssembly();
			    // With no top assembly a new empty list is returned on each call, so items added
			    // to it are not kept. The setter writes to the inherited property, which this
			    // getter does not read.
			    return ass != null ? ass.ElOptionsIDs : new List<string>();
			}
			set
			{
				base.ElOptionsIDs = value;
			}
		}

        public override List<IRenderable> LoadGraphics()
        {
            // Built only once: an empty container holding a sphere at the origin, facing Z, with
            // the stored radius and color. It is registered with the organizer, and the library id
            // is cleared. The base load step runs in either case.
            if (!_graphicLoaded)
            {
                var rende = new R3DEmpty(true, RndParams);

                var sphere = new R3DConnectionPin(Point3.Zero, this.__origRadius, Vector3.UnitZ, RndParams);
                rende.Add(sphere);

                _organizer.AddRenderable(this, rende);
                sphere.Color = __origColor;

                _libID = string.Empty;
                _graphicLoaded = true;
            }
            return base.LoadGraphics();
        }

        public override string LibraryName
        {
            get
            {
                // A connection pin reports no library name.
                return string.Empty;
            }
        }


	    public override bool ShowProperty(string name)
		{
			if (name == "PreferedPlating")
				return false;
		    if (name == "AddOnLength")
		        return false;
		    if (name == "REFDES")
		        return false;
		    if (name == "ParentRefDes")
		        return false;
		    // Exportable3D is forced visible only for a pin inside an assembly when the
		    // ExportConnectors setting is on; otherwise the grouped-pin rules apply.
		    if (name == "Exportable3D" && IsAssemblySubpart() && (((_organizer as FlexDesigner)?.Settings.ExportConnectors ?? false)))
		            return true;
		    return base.ShowProperty(name);
		}

		public override BaseOccurrence GetComplexEntityRepresentative()
		{
			// The master assembly stands for the pin as the complex entity.
			return this.GetMasterAssembly();
		}

		public override BaseOccurrence GetCableUnitRepresentative()
		{
			// The lookup goes on to the master assembly, so a master assembly must exist here.
			return this.GetMasterAssembly().GetCableUnitRepresentative();
		}

		public override BaseOccurrence GetAssemblyRepresentative()
		{
			return this;
		}

		public override SortedOccurrences GetStructure()
		{
			// Unlike the grouped pin, Pins here holds every OccPin child.
			var structure = new SortedOccsConnectionPin
			                	{
			                		Occurrence = this,
									Linked = GetLinkedStructure(),
			                		Pins = GetSuborderedStructure<OccPin, SortedOccsPin>().ToList(),
			                		CoordinateSystems = CoordinateSystems.OfType<OccCoordinateSystemBase>().ToList()
			                	};
                var ass = GetTopAssembly();
                if (ass == null)
                    return structure;
                // Only the first connection point of the assembly's composition supplies the
                // mapping; with no assembly or no connection point the structure is returned
                // without one.
                var mapping = ass.Composition.ConnPoints.FirstOrDefault();
                if (mapping == null)
                    return structure;
                structure.Mapping = mapping.PinMapping.Clone();
                
			return structure;
		}

	    public override List<BaseOccurrence> GetAssociatedPins()
	    {
            // Socket slaves come first and physical slaves follow; ConnectedWires tests wire nodes
            // against this list.
            var pins = _organizer.GetSlavedOccs(this, RelationType.cSKT);
            pins.AddRange(_organizer.GetSlavedOccs(this, RelationType.cPHYS));
	        return pins;
	    }

		public override bool HarnessIDSeparation
		{
			get
			{
                // The flag lives on the master assembly: it reads false when there is none, and
                // writes are dropped when there is none.
                var master = GetMasterAssembly();
				return master != null && master.HarnessIDSeparation;
			}
			set
			{
                var master = GetMasterAssembly();
                if (master != null)
				    master.HarnessIDSeparation = value;
			}
		}
	}
}
