/*
 * Represents a pin in the cable drawing. It serializes only its library pin ID, its dummy and
 * connection flags and an assembly member ID. Its nodes, its parent and its related pins are
 * looked up through CableDrawingUtilities on each access. The parent is either a connectable
 * object or a special component, and RefDes, ToString and the relation overrides check them in
 * that order. A relation action that starts at the parent, at its symbol or point, or at one of
 * its pins is snapshotted and then sent to the cable-drawing translation handler; any other action
 * falls through to the base class.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using System;
using System.Collections.Generic;
using System.Linq;
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

[Serializable]
[SerializedClass("occcpin")]
[ApiClass(ApiName = "OccCdPin", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project)]
public class OccCPin : OccCControlPoint, IVirtualOccGroupMaster, IOccGroupMaster, IDrawingPin, IOccWithTransformMaster, Base.IOccWithCachedProperties
{
	#region Serialized

	/// <summary>
	/// Library pin identifier; Initialize and the LibPinID setter keep it non-null, with empty
	/// meaning none.
	/// </summary>
	[SerializedAttribute("pinid")]
	protected string _libPinID;

	[SerializedAttribute("isdummypin")]
	protected bool _isDummyPin;

	[SerializedAttribute("isconnpin")]
	protected bool _isConnectionPin;

	/// <summary>
	/// Assembly member ID of the source connector, set in CopyProperties and passed to the
	/// renderable in CreateRenderable.
	/// </summary>
	[SerializedAttribute("arid")]
	protected string _asmRendID;

	#endregion

	#region Constructor

	public OccCPin()
	{
		Initialize();
	}

	public OccCPin(Organization.FlexCableDrawing organizer)
		: base(organizer)
	{
		Initialize();
	}

	/// <summary>
	/// Defaults shared by both constructors, so a pin made either way starts visible and
	/// selectable, with empty pin ID and every pin flag cleared.
	/// </summary>
	private void Initialize()
	{
		_type = OCC_TYPE.cPIN;
		_libPinID = string.Empty;
		_selectable = true;
		_visible = true;
		_visibleByUser = true;
		_isDummyPin = false;
		_isConnectionPin = false;
		// IsSuperPin only reads this field, and no member in this class sets it to true.
		_isSuperPin = false;
	}

	#endregion

	#region Public methods

	#region Clone

	public override void CopyProperties(BaseOccurrence sourceOccurrence)
	{
		base.CopyProperties(sourceOccurrence);
		// Only a source pin whose connector is an OccConnector supplies an assembly member ID; for
		// any other source, _asmRendID keeps its current value.
		if (sourceOccurrence is IOccPin occPin && occPin.Connector is OccConnector occConnector)
		{
			_asmRendID = occConnector.AssemblyMemberID;
		}
	}

	#endregion

	#region Disabled actions

	public override OccurrenceActionType GetDefaultDisabledActions()
	{
		// Transform is added to the base defaults, so a pin never starts with free transformation
		// enabled.
		return base.GetDefaultDisabledActions() | OccurrenceActionType.Transform;
	}

	public override OccurrenceActionType DisabledActions
	{
		get
		{
			// The getter changes _disabledActions before returning the base value. A pin with no
			// parent, or a connection pin, may be translated; a non-connection pin under a
			// connectable object or special component is locked in place.
			if (ConnectableObject == null && SpecialComponent == null)
			{
				_disabledActions &= ~OccurrenceActionType.Translate;
			}
			else if (IsConnectionPin)
			{
				_disabledActions &= ~OccurrenceActionType.Translate;
			}
			else
			{
				_disabledActions |= OccurrenceActionType.Translate;
			}
			return base.DisabledActions;
		}
	}

	#endregion

	public override string ToString()
	{
		// Appends the parent's name, or "null" when there is no parent, and then the pin's own
		// name in parentheses.
		return $"{base.ToString()}.{((HasConnectableObject) ? ConnectableObject.Name : ((SpecialComponent != null) ? SpecialComponent.Name : "null"))} ({Name})";
	}

	public override OccCPoint GetPathControlPoint()
	{
		// Precedence is the end symbol's point, then the special component, then the pin itself.
		if (HasControlPathEndSymbol && ControlPathEndSymbol.Point != null)
			return ControlPathEndSymbol.Point;

		if (!(SpecialComponent is null))
			return SpecialComponent;

		return this;
	}

	protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfiguration)
	{
		base.ApplyDisplayConfiguration(displayConfiguration);
		if (displayConfiguration is DisplayConfigurations.CableDrawing.CableDrawingDisplayConfiguration commonDisplayConfiguration)
		{
			DisplayConfigurations.CableDrawing.SettingItems.PinSettingsItem item = commonDisplayConfiguration.Pin;
			Color = item.Color;
			Size_VH = item.Size;
			LineW_VH = item.LineWidth;
			LinePattern = item.Pattern;
		}
	}

	public override IRenderable CreateRenderable(IRenderable parent, ZOrderManager zorderMan)
	{
		// The renderable starts with a fixed tiny size and dark yellow. It is added to the parent
		// and attached before SyncTransformationToRnd copies the pin transform onto it, and it
		// gets its layer last.
		Graphics.Renderables.CableDrawing.R2DCPin rend = new Graphics.Renderables.CableDrawing.R2DCPin();
		rend.Register();
		rend.Size = 1E-3f;
		rend.Color = FlexColor.DarkYellow;
		rend.AssemblyMemberID = _asmRendID;
		AddRenderable(rend, parent);
		AttachGraphics(parent);
		SyncTransformationToRnd();
		AssignLayer(zorderMan);
		return rend;
	}

	public override bool ShowProperty(string propertyName)
	{
		// RefDes and Selectable are always shown for pins, whatever the base class decides.
		if (propertyName == "RefDes")
		{
			return true;
		}
		if (propertyName == "Selectable")
		{
			return true;
		}
		return base.ShowProperty(propertyName);
	}

	#endregion

	#region Protected methods

	public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
	{
		// The outputs default to passing data and action through unchanged with propagation
		// stopped; only the parent branches below turn continuation on.
		outData = data;
		outAction = action;
		outForcedInvoker = null;
		outContinue = false;
		// The invoker counts as the parent when it is the connectable object's symbol or point, or
		// one of that object's pins.
		if (ConnectableObject != null && (origInvoker == ConnectableObject.Symbol || origInvoker == ConnectableObject.Point || ConnectableObject.GetPins().Contains(origInvoker)))
		{
			// Stores translation, rotation, scale and the full matrix, so a later signal run with
			// useSnapshot can work from the pre-action state.
			_internalCustomStorage = new Core.Common.TransformSnapshot(Translation, Rotation, Scale, Transform.Matrix);
			outContinue = true;
		}
		else if (SpecialComponent != null && (origInvoker == SpecialComponent || SpecialComponent.GetPins(true).Contains(origInvoker)))
		{
			_internalCustomStorage = new Core.Common.TransformSnapshot(Translation, Rotation, Scale, Transform.Matrix);
			outContinue = true;
		}
		else
		{
			base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);
		}
	}

	public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
	{
		// This invoker test must stay identical to the one in InternalSnaphotCreate, so that the
		// actions that were snapshotted are the ones sent to the translation handler.
		if (ConnectableObject != null && (origInvoker == ConnectableObject.Symbol || origInvoker == ConnectableObject.Point || ConnectableObject.GetPins().Contains(origInvoker)))
		{
			return SendSignalTranslationHandlerCableDrawing(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
		}
		if (SpecialComponent != null && (origInvoker == SpecialComponent || SpecialComponent.GetPins(true).Contains(origInvoker)))
		{
			return SendSignalTranslationHandlerCableDrawing(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
		}
		return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
	}

	/// <summary>
	/// Returns only wire-type paths. When shield wires and shields are both connected, each shield
	/// whose ShieldWire is one of those shield wires is dropped, so it is not reported twice. For
	/// example, {SW1, S1 with SW1, S2 with SW9} gives {SW1, S2}.
	/// </summary>
	public IEnumerable<IDrawingWireOccurrence> GetConnectedWires()
	{
		// Lazy: Nodes is queried again each time this sequence is enumerated.
		IEnumerable<Base.IOccCWire> connectedPaths = ConnectedControlPaths.OfType<Base.IOccCWire>();
		if (connectedPaths.OfType<OccCCableShieldWire>().Any() && connectedPaths.OfType<OccCShield>().Any())
		{
			var connectedShieldWires = connectedPaths.OfType<OccCCableShieldWire>().ToList();
			var shieldsToRemove = connectedPaths.OfType<OccCShield>().
				Where(shield => shield.ShieldWire is OccCCableShieldWire shieldWire && connectedShieldWires.Contains(shieldWire)).ToList();
			connectedPaths = connectedPaths.WhereNot(item => shieldsToRemove.Contains(item));
		}
		return connectedPaths;
	}


	#endregion

	#region Properties

	public string AssemblyMemberID => _asmRendID;

	public override bool IsEndPoint
	{
		// The getter ignores whatever was stored through the setter and reports only the
		// connection-pin flag.
		get { return IsConnectionPin; }
		set { base.IsEndPoint = value; }
	}
	public override Vector3 Translation
	{
		get { return base.Translation; }
		set
		{
			// Every node follows the pin, so the ends of connected control paths move with it.
			base.Translation = value;
			foreach (OccCNode node in Nodes)
			{
				node.Translation = value;
			}
		}
	}

	/// <summary>
	/// Non-null only under a special component; a pin under a connectable object has no transform
	/// master.
	/// </summary>
	public BaseOccurrence TransformMaster
	{
		get
		{
			if (SpecialComponent != null)
			{
				return SpecialComponent;
			}
			return null;
		}
	}

	/// <summary>
	/// A new empty dictionary on each access: pins contribute no dimension points.
	/// </summary>
	public override Dictionary<Enums.DimensionPointType, Point3> DimensionPoints => new Dictionary<Enums.DimensionPointType, Point3>();

	public IEnumerable<OccCNode> Nodes => Tools.CableDrawing.CableDrawingUtilities.PinGetNodes(this);

	public bool IsVirtualPin => Tools.CableDrawing.CableDrawingUtilities.PinIsVirtual(this);

	/// <summary>
	/// Returns true if pin is connection pin
	/// </summary>
	public bool IsConnectionPin
	{
		get { return _isConnectionPin; }
		set { _isConnectionPin = value; }
	}

	/// <summary>
	/// Returns true if pin is dummy pin
	/// </summary>
	public bool IsDummyPin
	{
		get { return _isDummyPin; }
		set { _isDummyPin = value; }
	}
	public override bool IsSuperPin => _isSuperPin;

	public OccCPin SuperPin => Tools.CableDrawing.CableDrawingUtilities.PinGetSuperPin(this);

	public IEnumerable<OccCPin> VirtualPins => Tools.CableDrawing.CableDrawingUtilities.PinGetVirtualPins(this);
	public string LibPinID
	{
		get { return _libPinID; }
		// Null is stored as empty, keeping the field's non-null rule.
		set { _libPinID = value ?? string.Empty; }
	}
	/// <summary>
	/// One control path per node, in node order and computed lazily.
	/// </summary>
	public IEnumerable<OccCControlPath> ConnectedControlPaths => Nodes.Select(node => node.ControlPath);
	public override OccCConnectableObject ConnectableObject => Tools.CableDrawing.CableDrawingUtilities.PinGetConnectableObject(this);

	public override bool HasConnectableObject => ConnectableObject != null;

	public override bool HasControlPathEndSymbol => ControlPathEndSymbol != null;

	protected override OccCControlPathEndSymbol ComputeControlPathEndSymbol()
	{
		// The end symbol is the connectable object's symbol, or null when the pin has none.
		return ConnectableObject?.Symbol;
	}

	public bool HasSpecialComponent => SpecialComponent != null;

	public OccCSpecialComponentBase SpecialComponent => Tools.CableDrawing.CableDrawingUtilities.PinGetSpecialComponent(this);

	/// <summary>
	/// The translation is shown in the grid but is read-only there.
	/// </summary>
	[Editable(
		Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.cLabCtrlCDTranslate",
		Name = "pgnTranslation2",
		Description = "pgdTranslation2",
		Category = "pgcPosition",
		UnitClass = Common.UNIT_CLASS.NONE,
		ReadOnly = true)]
	public override ValueHolderList Translation_VH
	{
		get
		{
			return base.Translation_VH;
		}
		set
		{
			base.Translation_VH = value;
		}
	}

	[ApiProperty(ApiName = "RefDes",
		DataRequest = ApiDataReaderRequest.Cached,
		DocumentationFile = "../../Documentation/docsOccProperties.xml",
		DocumentationPath = "docs/members[@name='Properties']/RefDes/*",
		PropertyType = "TextProperty", IsReadOnly = true)]
	[Editable(Name = "pgnREFDES", Description = "pgdREFDES", Category = "pgcGeneral")]
	public string RefDes
	{
		get
		{
			// With no organizer the pin cannot resolve a parent, so it returns empty before any
			// lookup.
			if (_organizer == null)
				return string.Empty;

			// The connectable object's reference designator wins over the special component's;
			// empty when neither exists.
			OccCConnectableObject parentConnObj = ConnectableObject;
			if (parentConnObj != null)
				return parentConnObj.RefDes;

			OccCSpecialComponentBase parentSpecialComp = SpecialComponent;
			if (parentSpecialComp != null)
				return parentSpecialComp.RefDes;

			return string.Empty;
		}
	}

	public override string LibraryName => base.LibraryName;
	#endregion


}
