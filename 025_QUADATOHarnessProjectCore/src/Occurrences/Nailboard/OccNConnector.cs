/*
 * Represents a connector placed on a nailboard. At creation from a designer connector it copies
 * library, supplier, terminal, assembly and costing data, and turns the pin report entries into a
 * connector table plus a matching light report list. Connector tables and symbols read those lists
 * through GetContentRow. Weight, cost and similar values fall back to the inherited values unless
 * the occurrence is a rapid prototype holding its own copies. Symbols, tables, accessory tables,
 * connected pins and the shrink overlap are looked up through the organizer's slaved occurrences
 * each time rather than kept in fields. Serialization hooks tie the terminal fields to multilevel
 * terminal blocks and map retired field names onto the current connecting point list.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	using QUADATO.Harness.CodeGenAttributes;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using QUADATO.Harness.Common;
	using QUADATO.Harness.Core.LibEntities;
	using QUADATO.Harness.Core.LibEntities.Enums;
	using QUADATO.Harness.Core.Props;
	using QUADATO.Harness.Core.Props.Collections;
	using QUADATO.Harness.Core.Relations;
	using QUADATO.Harness.Core.Utils;
	using QUADATO.Harness.ProjectCore.Report;
	using Harness.Core.Properties;
	using Harness.ProjectCore.Reports;
	using Harness.Common.Extensions;
	using Harness.Common.LrsSystem;
	using Harness.Common.Persistence;
	using Harness.Common.Utils;
	using Harness.Core.Attributes;
	using Harness.Core.Interfaces;
	using Harness.Graphics.Renderables.Common;
	using Harness.Graphics.Renderables.Lib2D;
	using Harness.Graphics.Renderables.Nailboard;
	using Harness.Graphics.Operators;
	using Harness.Primitives;
	using PlatformCore;
	using PlatformCore.Interfaces;
	using ProjectCore.Occurrences.Common2D;
	using ProjectCore.Occurrences.Drawing;
	using ProjectCore.Occurrences.Designer;


	/// <summary>
	/// Occurrence class representing the connectors in the nailbard.
	/// </summary>
	[Serializable]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "BaseNbConnectableObject")]
	[SerializedClass("o2_conn")]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames =new[] {"Selectable", "AvoidApplyDisplayConfiguration"})]
	
	public  class OccNConnector : OccBaseNailWorkBunchSymbol, IDrawingLibraryPart, IUVPNBConnector, IConnectorTableSource, IConnectableOccurrence2D, IAssemblyMemberOccurrence, IParentDependent
	{
		#region members
		// The six ValueHolder fields below are set only by the designer-connector constructor,
		// always as clones. The overriding getters use them only when RapidPrototype is true and
		// the stored value is non-null.
		[SerializedAttribute("cost_item")]
		protected ValueHolder _CostPerItem = null;
		[SerializedAttribute("lead_time")]
		protected ValueHolder _LeadTime = null;
		[SerializedAttribute("manufact_color")]
		protected ValueHolder _ManufacturingColor = null;
		[SerializedAttribute("min_order_quant")]
		protected ValueHolder _MinimumOrderQuantity = null;
		[SerializedAttribute("temperature")]
		protected ValueHolder _Temperature = null;
		[SerializedAttribute("wght_item")]
		protected ValueHolder _WeightPerItem = null;
		// Connecting points from the library connector. They stay null when the occurrence is
		// built without a ConnectorBase library entity, unless loading or a retired-field handler
		// sets them.
		[SerializedAttribute("pts2")]
		protected ConnectingPointInfoInfoList _connectingPoints;
		// Built by StoreConnTable with one row per Pin report entry, in the same order as
		// _connReport, so index i in both lists refers to the same pin.
		[SerializedAttribute("conntbl")]
		protected ConnectorRowList _connTable;
		[SerializedAttribute("connReport")]
		protected ReportEntryLightList _connReport;
		// Pin count captured from the designer connector; PinCount returns it only in rapid
		// prototype mode.
		[SerializedAttribute("pinCountNr")]
		protected int _pinCountNr;
		// Copied from the designer connector; ShowProperty and ShouldSerialize consider it only
		// for multilevel terminal blocks.
		[SerializedAttribute("terminaldeviceposition", ShouldAskForSer = true)]
		protected string _terminalDevicePosition;
		[SerializedAttribute("terminalleveldesignation", ShouldAskForSer = true)]
		protected StringDict _terminalLevelDesignations;
		[SerializedAttribute("isInTerminalStrip", ShouldAskForSer = true)]
		protected bool _isInTerminalStrip;
		// Set only by the designer-connector constructor; the other constructors leave it null.
		[SerializedAttribute("assMemId")]
		string _assemblyMemberId;
		#endregion // members

		#region constructors

		// Registers the handlers for retired serialized fields. Every constructor ends with this
		// call, so each instance can map the old connecting point names.
		public OccNConnector()
		{
			InitializeRemovedFields();
		}

		/// <summary>
		/// Occurrence NConnector class constructor.
		/// </summary>
		/// <param name="nailboard">Nail board where this occurrence is created.</param>
		public OccNConnector(FlexNailboard nailboard)
			: base(nailboard, string.Empty, string.Empty, null, false)
		{
			InitializeRemovedFields();
		}

		/// <summary>
		/// Occurrence NConnector class constructor.
		/// Used in the rapid prototyping.
		/// </summary>
		/// <param name="nailboard">Nail board where this occurrence is created.</param>
		/// <param name="occConn">Designer connector occurrence.</param>
		/// <param name="connEntries">List with report entries for Pins.</param>
		public OccNConnector(FlexNailboard nailboard, OccConnector occConn,
			List<BaseReportEntry> connEntries)
			: base(nailboard, occConn.ID, occConn.Name,
			occConn.Properties, occConn.RapidPrototype)
		{
			// Library identity fields; GetLibKey later joins _libID, _libVersion and _supplierID
			// into a single key.
			_libID = occConn.LibID;
			_libVersion = occConn.LibVersion;
			// A null legacy preview id is stored as an empty string, so _2DChunkID is never null
			// after this constructor.
			_2DChunkID = occConn.LibPrevId != null ? occConn.LibPrevId : "";
			// A new list is built, so later changes to the designer's option list do not change
			// this occurrence's options.
			_elOptions = new List<string>(occConn.ElOptions.ElOptionsIds);
			_supplierID = occConn.SupplierID;
			_terminalDevicePosition = occConn.TerminalDevicePosition;
			// The designations object is assigned as is, unlike the element options, which get a
			// fresh list.
			_terminalLevelDesignations = occConn.TerminalLevelDesignations;
			// Records only whether a parent terminal strip exists at this moment; later changes in
			// the designer do not update the flag.
			_isInTerminalStrip = occConn.GetParentTerminalStrip() != null;
			_assemblyMemberId = occConn.AssemblyMemberID;
			// Connecting points are taken only when the library entity is a ConnectorBase;
			// otherwise _connectingPoints keeps its default.
			ConnectorBase connBase = occConn.GetLibEntity() as ConnectorBase;
			if (connBase != null)
			{
				_supplierID = occConn.SupplierID;
				_connectingPoints = connBase.ConnectingPoints;
				// An empty list triggers a correction pass on the library pool, then the points
				// are read again. If the pass adds nothing, the list stays empty.
				if (_connectingPoints.Count == 0)
				{
					_organizer.LibraryPool.CorrectCNInfo(_organizer, connBase);
					_connectingPoints = connBase.ConnectingPoints;
				}
			}

			// Fills _connTable and _connReport from the Pin entries; connEntries must not be null,
			// because it is enumerated directly.
			StoreConnTable(connEntries);
			// occConn has already been dereferenced above, so this returns the designer's actual
			// pin count.
			_pinCountNr = GetRapidPinCountNr(occConn);

			// Clones keep later edits of the designer's values from reaching this occurrence.
			// These become the values the overriding getters return in rapid prototype mode.
			_LeadTime = occConn.LeadTime.Clone();			
			_CostPerItem = occConn.CostPerItem.Clone();
			_ManufacturingColor = occConn.ManufacturingColor.Clone();
			_MinimumOrderQuantity = occConn.MinimumOrderQuantity.Clone();				
			_Temperature = occConn.Temperature.Clone();			
			_WeightPerItem = occConn.WeightPerItem.Clone();

			_type = OCC_TYPE.nCONNECTOR;

			InitializeRemovedFields();
		}

		/// <summary>
		/// Initialize field which are removed after DM-6089.
		/// </summary>
		private void InitializeRemovedFields()
		{
			// Both retired names, "pts" and "cninfolist", wrap the loaded
			// List<ConnectingPointInfo> in the current list type and assign it to the same field.
			this.AddRemovedField("pts", typeof(List<ConnectingPointInfo>), value =>
			{
				_connectingPoints = new ConnectingPointInfoInfoList((List<ConnectingPointInfo>)value);
			});
			this.AddRemovedField("cninfolist", typeof(List<ConnectingPointInfo>), value =>
			{
				_connectingPoints = new ConnectingPointInfoInfoList((List<ConnectingPointInfo>)value);
			});
		}
		#endregion // constructors

		#region public properties
		/// <summary>
		/// Gets assembly occurrence which contains this connector occurrence.
		/// </summary>
		public OccNAssembly Assembly
		{
			// Looks among the parents for an OccNAssembly; the result is null when there is none.
			get { return Parents.OfType<OccNAssembly>().SingleOrDefaultSafe(); }
		}

		/// <summary>
		/// Gets a list of control points which are connected to fans within this occurrences connector.
		/// </summary>
		public IEnumerable<IFanPoint> FanControlPoints
		{
			// Lazily yields, for each wire on each pin of this connector, the fan point at the
			// wire end that touches that pin. Every enumeration walks pins, wire nodes and wires
			// again.
			get
			{
				foreach (OccNPin pin in this.Children.OfType<OccNPin>()) // the connector pins
				{
					foreach (OccNWireNode node in pin.WireNodes)
					{
						foreach (OccNWireBase connectedWire in node.Wires)
						{
							// Picks the wire's own node whose parent pin has the current pin's ID,
							// so only the end of the wire that sits on this connector is used.
							OccNNode nodeOfPin = connectedWire.Children.OfType<OccNNode>().Where(localNode =>
								localNode.Parents.OfType<OccNPin>().FirstOrDefault(localPin => localPin.ID == pin.ID) != null).SingleOrDefaultSafe(); // get the node of the connected wire which is actually connected on the current pin
							if (nodeOfPin != null)
							{
								// The wire's path control points in order: the first belongs to
								// its start node and the last to its end node.
								List<OccNControlPoint> controlPointsOfWire = connectedWire.GetPathControlPoints().OfType<OccNControlPoint>().ToList(); // we wanna get the point where our pin, aka our connector, is connected
								// Example: a wire whose start node is on this pin yields the first
								// control point of its path, and only if that point implements
								// IFanPoint.
								if (nodeOfPin is OccNNodeStart)
								{
									IFanPoint fpStart = controlPointsOfWire.FirstOrDefault() as IFanPoint;
									if (fpStart != null)
									{
										yield return fpStart;
									}
								}

								// This check is separate from the start-node check, so a node that
								// is an OccNNodeEnd yields the last path point instead.
								if (nodeOfPin is OccNNodeEnd)
								{
									IFanPoint fpEnd = controlPointsOfWire.LastOrDefault() as IFanPoint;
									if (fpEnd != null)
									{
										yield return fpEnd;
									}
								}
							}
						}
					}
				}
			}
		}

		// Both extension flags are constant false for connectors.
		public bool ExtendsLeft
		{
			get { return false; }
		}

		public bool ExtendsRight
		{
			get { return false; }
		}

		public IUVPShrinkOverlap ShrinkTubingOverlap
		{
			// Takes the first slaved OccNShrinkTubeOverlap from the parent organizer; the result
			// is null when there is none.
			get { return ParentOrganizer.GetSlavedOccsFirstIs<OccNShrinkTubeOverlap>(this) as IUVPShrinkOverlap; }
		}

		public bool HasShrinkOverlap
		{
			// Runs the organizer lookup again on each call.
			get { return this.ShrinkTubingOverlap != null; }
		}

		public ConnectableObject2DType ConnectableObjectType
		{
			get { return this.GetConnectableObject2DType(); }
		}

		public ConnectorRowList ConnectorTable
		{
			get { return _connTable; }
		}

		public ReportEntryLightList ConnectorReport
		{
			get { return _connReport; }
		}

		public bool IsInTerminalStrip
		{
			get { return _isInTerminalStrip; }
		}

		/// <summary>
		/// Gets connector symbols for this occurrence.
		/// </summary>
		public IEnumerable<OccNConnectorSymbol> Symbols
		{
			get { return Children.OfType<OccNConnectorSymbol>(); }
		}

		/// <summary>
		/// Gets connector tables for this occurrence.
		/// </summary>
		public IEnumerable<OccNConnectorTable> Tables
		{
			get { return Children.OfType<OccNConnectorTable>(); }
		}

		/// <summary>
		/// Gets the weight per item value.
		/// </summary>
		[Editable(Name = "pgnWeightPerItem",
			Description = "pgdWeightPerItem", Category = "pgcAdvanced",
			UnitClass = UNIT_CLASS.MASS)]
		public override ValueHolder WeightPerItem
		{
			get
			{
				// Example: a rapid prototype with a stored weight returns that clone. A
				// non-prototype always returns the inherited value, even when a stored copy
				// exists. The five getters below follow the same rule.
				if (RapidPrototype && _WeightPerItem != null)
					return _WeightPerItem;
				return base.WeightPerItem;
			}
		}

		/// <summary>
		/// Gets the temperature attribute as UI row value string.
		/// </summary>
		[Editable(Name = "pgnTemperature",
			Description = "pgdTemperature",
			Category = "pgcAdvanced",
			UnitClass = UNIT_CLASS.TEMPERATURE)]
		public override ValueHolder Temperature
		{
			get
			{
				if (RapidPrototype && _Temperature != null)
					return _Temperature;
				return base.Temperature;
			}
		}

		/// <summary>
		/// Gets the minimum order quantity as UI row value string.
		/// </summary>
		[Editable(Name = "pgnMinimumOrderQuantity",
			Description = "pgdMinimumOrderQuantity",
			Category = "pgcAdvanced")]
		public override ValueHolder MinimumOrderQuantity
		{
			get
			{
				if (RapidPrototype && _MinimumOrderQuantity != null)
					return _MinimumOrderQuantity;
				return base.MinimumOrderQuantity;
			}
		}

		/// <summary>
		/// Gets the manufacturing color as UI row value string.
		/// </summary>
		[Editable(Name = "pgnManufacturingColor",
			Description = "pgdManufacturingColor",
			Category = "pgcAdvanced",
			UnitClass = UNIT_CLASS.STRING)]
		public override ValueHolder ManufacturingColor
		{
			get
			{
				if (RapidPrototype && _ManufacturingColor != null)
					return _ManufacturingColor;
				return base.ManufacturingColor;
			}
		}

		/// <summary>
		/// Gets the cost per item as UI row value string.
		/// </summary>
		[Editable(Name = "pgnCostPerItem",
			Description = "pgdCostPerItem", Category = "pgcAdvanced",
			UnitClass = UNIT_CLASS.MONEY)]
		public override ValueHolder CostPerItem
		{
			get
			{
				if (RapidPrototype && _CostPerItem != null)
					return _CostPerItem;
				return base.CostPerItem;
			}
		}

		/// <summary>
		/// Gets the lead time as UI row value string.
		/// </summary>
		[Editable(Name = "pgnLeadTime",
			Description = "pgdLeadTime",
			Category = "pgcAdvanced",
			UnitClass = UNIT_CLASS.TIME)]
		public override ValueHolder LeadTime
		{
			get
			{
				if (RapidPrototype && _LeadTime != null)
					return _LeadTime;
				return base.LeadTime;
			}
		}

		/// <summary>
		/// Gets DeviceTag attribute.
		/// </summary>
		[ApiProperty(ApiName = "RefDes",
			DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/RefDes/*",
			PropertyType = "TextProperty",
			DataRequest = ApiDataReaderRequest.ProjectData, IsReadOnly = true)]
		[Editable(Name = "pgnREFDES", Description = "pgdREFDES", Category = "pgcGeneral")]
		public string RefDes
		{
			// The reference designator is the occurrence Name; ShowProperty hides Name, so the
			// value appears under this entry.
			get { return Name; }
		}

		/// <summary>
		/// It returns number of pins.
		/// </summary>
		[ApiProperty(ApiName = "NumberOfPins",
			DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/NumberOfPins/*",
			PropertyType = "IntegerProperty",
			DataRequest = ApiDataReaderRequest.ProjectData, IsReadOnly = true)]
		[Editable(Name = "pgnPinCount", Description = "pgdPinCount", Category = "pgcGeneral", ReadOnly = true)]
		public int PinCount
		{
			get
			{
				// Outside rapid prototype mode the count comes from the library connector's
				// numeric PinCount, cast to int, so 12.0 gives 12. With no ConnectorBase the
				// result is 0. In rapid prototype mode the stored designer count is returned.
				if (!RapidPrototype)
				{
					ConnectorBase connBase = GetLibEntity() as ConnectorBase;
					if (connBase != null)
					{
						return (int)connBase.PinCount.ValueHolder.NumVal;
					}
					else return 0;
				}
				else
					return _pinCountNr;
			}
		}

		/// <summary>
		/// Gets the connector type as localized string.
		/// </summary>
		[Editable(
			Name = "pgnConnectorType",
			Description = "pgdConnectorType",
			Category = "pgcGeneral"
			)]
		public string ConnectableObjectType_PG
		{
			get
			{
				// Localizes the connector type enum through the "PropGrid" resource group.
				return LRS.Instance.GetEnum("PropGrid", this.ConnectableObjectType);
			}
		}

		/// <summary>
		/// Gets the terminal level designations.
		/// </summary>
		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.TerminalDesignationEditor",
			Name = "pgnTerminalDesignation", Description = "pgdTerminalDesignation", Category = "pgcGeneral", ReadOnly = true)]
		[ForceRefresh()]
		public StringDict TerminalLevelDesignations
		{
			get { return _terminalLevelDesignations; }
		}

		/// <summary>
		/// Gets the terminal level designations as array.
		/// </summary>		
		public string[] TerminalLevelDesignationsUvp
		{
			// A null dictionary yields a one-element array holding an empty string, so callers
			// always receive at least one entry.
			get { return _terminalLevelDesignations?.Values.ToArray() ?? new string[] { string.Empty }; }
		}

		/// <summary>
		/// Gets the terminal device position.
		/// </summary>
		[Editable(Name = "pgnTerminalDevicePosition",
			Description = "pgdTerminalDevicePosition", Category = "pgcGeneral", ReadOnly = true)]
		[ForceRefresh()]
		public string TerminalDevicePosition
		{
			get { return _terminalDevicePosition; }
		}

		public ValueHolder TotalWeight
		{
			// Equals WeightPerItem and follows the same rapid prototype rule; no quantity factor
			// is applied.
			get { return WeightPerItem; }
		}

		public bool IsAssemblySymbol
		{
			get { return false; }
		}

		[Editable(Name = "pgnCavitySize",
		   Description = "pgdCavitySize",
		   Category = "pgcAdvanced",
		   UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder CavitySize
		{
			get
			{
				// The cavity size is read from the library each time; when no ConnectorBase is
				// available, ValueHolder.Invalid is returned.
				ConnectorBase connBase = GetLibEntity() as ConnectorBase;
				if (connBase != null)
				{
					return connBase.CavitySize.ValueHolder;
				}
				return ValueHolder.Invalid;
			}
		}

		/// <summary>
		/// Gets or sets a value that determines if the occurrence is selecteble.
		/// </summary>
		public override bool Selectable
		{
			// Only forwards to the base implementation; the class attributes list this property
			// among those the API ignores.
			get { return base.Selectable; }
			set { base.Selectable = value; }
		}

		/// <summary>
		/// Specify whether the occurrence is organized by layers or not.
		/// </summary>
		public override bool IsOrganizedByLayers
		{
			get
			{
				// Connector occurrences never take part in layer organization.
				return false;
			}
		}

		public string AssemblyMemberID
		{
			get { return _assemblyMemberId; }
		}

		#endregion // public properties
		#region public methods
		/// <summary>
		/// Create 2D renderables for this instance.
		/// </summary>
		/// <param name="parentRndr">Use this renderable as a parent.</param>
		/// <param name="zorderMan">Z-order manager to assign depth values.</param>
		public override void Create2DRenderable(IRenderable parentRndr,
			ZOrderManager zorderMan)
		{
			// Creates a root symbol under the given parent, registers it as this occurrence's
			// renderable, then assigns a layer using the z-order manager.
			R2DRootSymbol r2DRootSymbol = new R2DRootSymbol(true);
			parentRndr.Add(r2DRootSymbol);
			AddRenderable(r2DRootSymbol);
			AssignLayer(zorderMan);
		}

		public override bool ShouldSerialize(string name)
		{
			// The three terminal-related properties are serialized only for multilevel terminal
			// blocks; every other name goes to the base decision.
			if (name == "TerminalLevelDesignations")
			{
				return ConnectableObjectType == ConnectableObject2DType.MultilevelTerminalBlock;
			}
			else if (name == "TerminalDevicePosition")
			{
				return ConnectableObjectType == ConnectableObject2DType.MultilevelTerminalBlock;
			}
			else if (name == "IsInTerminalStrip")
			{
				return ConnectableObjectType == ConnectableObject2DType.MultilevelTerminalBlock;
			}
			return base.ShouldSerialize(name);
		}

		/// <summary>
		/// Called after this object is deserialized.
		/// </summary>
		public override void AfterFullLoaded(bool graphicsLoaded)
		{
			// The base load runs first. Report entries from projects whose compatibility version
			// is below 10.5 are then upgraded in place.
			base.AfterFullLoaded(graphicsLoaded);
			if (_organizer.CompatibilityVersion < new Version(10, 5))
				ReportColumnService.UpgradeReportEntryLightList(_connReport);
		}

		/// <summary>
		/// Determinesif a property should be shown.
		/// </summary>
		/// <param name="name">Name of the property.</param>
		/// <returns>true if property should be shown.</returns>
		public override bool ShowProperty(string name)
		{
			// Library properties are checked first, so they are shown even where a later rule
			// would hide them.
			if (this.IsMyLibraryProperty(name, true, true))
				return true;
			if (name == "Name")
				return false;

			if (name == "Layer_UI")
				return false;

			// The device position also needs the connector to sit in a terminal strip, while the
			// level designations need only the multilevel block type.
			if (name == "TerminalDevicePosition")
				return ConnectableObjectType == ConnectableObject2DType.MultilevelTerminalBlock && IsInTerminalStrip;
			if (name == "TerminalLevelDesignations")
				return ConnectableObjectType == ConnectableObject2DType.MultilevelTerminalBlock;
			return base.ShowProperty(name);
		}


		/// <summary>
		/// Gets the disabled actions for the 'nail board explorers' popup menu.
		/// </summary>
		public override OccurrenceActionType DisabledActions
		{
			get
			{
				// Recomputed on every get from the base flags, then cached in _disabledActions.
				_disabledActions = base.DisabledActions;
				// ZoomTo is disabled when no connector symbol and no connector table is slaved to
				// this connector.
				if (!HasConnectorSymbols() && !HasConnectorTables()) // allow zoom into only if this connector has to be displayed either in a symbol or a table
					_disabledActions |= OccurrenceActionType.ZoomTo;
				return _disabledActions;
			}
		}
		#endregion // public methods

		#region IDrawingLibraryPart

		#region IDrawingGraphicalOccurrence

		public IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
		{
			// Tables are added before symbols, and the caller receives them in that order.
			List<BaseOccurrence> suborderedGraphicalOccurrences = new List<BaseOccurrence>();
			suborderedGraphicalOccurrences.AddRange(GetConnectorTables());
			suborderedGraphicalOccurrences.AddRange(GetConnectorSymbols());

			return suborderedGraphicalOccurrences;
		}

		#endregion

		private int GetRapidPinCountNr(OccConnector connector)
		{
			// -1 marks a null connector; otherwise the designer's pin list count is returned.
			int pinCount = -1;

			if (connector != null)
				pinCount = connector.Pins.Count;

			return pinCount;
		}

		/// <summary>
		/// Gets the connecting point info that corresponds to the specified legacy connecting point id.
		/// </summary>
		/// <param name="prevId">Legacy connecting point view id.</param>
		/// <returns>ConnectingPointInfo.</returns>
		public ConnectingPointInfo GetConnectingPointInfo(string prevId)
		{
			// Returns the first connecting point whose View equals prevId, or null when the list
			// is missing or no point matches.
			if (_connectingPoints == null)
				return null;
			foreach (ConnectingPointInfo pt in _connectingPoints)
			{
				if (pt.View == prevId)
					return pt;
			}
			return null;
		}

		public string[] GetContentRow(ConnectorRow conRonw, ConnectorTableCols cols)
		{
			// Visible columns fill the array from index 0 in column order, so hidden columns leave
			// no gaps. Slots beyond the number of visible columns stay null.
			int visibleCol = 0;
			string[] Content = new string[cols.ColsCount()];

			foreach (TableColumnSetting tabCol in cols)
			{
				if (tabCol.Visible)
				{
					Content[visibleCol++] = GetValueForColumn(tabCol.Name, conRonw);
				}
			}

			return Content;
		}

		public string[] GetContentRow(ReportEntryLight entry, ConnectorTableCols cols)
		{
			// Syncs the column list with this connector's report before it is read, so columns
			// that come from the report are included.
			ReportColumnService svc = new ReportColumnService();
			svc.UpdateColumnsListFromReport(cols, ConnectorReport);

			int visibleCol = 0;
			string[] Content = new string[cols.ColsCount()];

			foreach (TableColumnSetting tabCol in cols)
			{
				if (tabCol.Visible)
				{
					var value = string.Empty;
					// A standard property wins over a user-defined one with the same name. A
					// column found in neither set gives an empty cell.
					if (entry.Properties.ContainsKey(tabCol.Name))
					{
						value = OccNTable.GetCellContent(entry, tabCol.Name);
					}
					else if (entry.UserDefinedProperties.ContainsKey(tabCol.Name))
					{
						value = OccNTable.FormatPropertyForUI(entry.UserDefinedProperties[tabCol.Name]);
					}
					value = value.RemoveNewLineFromString();
					Content[visibleCol++] = value;
				}
			}

			return Content;
		}

		private string GetValueForColumn(string columnName, ConnectorRow conRow)
		{
			string retVal = string.Empty;
			// Maps a column name to a row field. Unknown names give an empty string. Seal, Plug
			// and Terminal return the same part numbers as SealInternalNr, PlugInternalNr and
			// TerminatorInternalNr.
			switch (columnName)
			{
				case "PinFrom":
					retVal = conRow.PinName;
					break;
				case "WireName":
					retVal = conRow.WireName;
					break;
				case "Length":
					retVal = conRow.WireLengthStr;
					break;
				case "CoreDiameter":
					retVal = conRow.WireCoreDiameterStr;
					break;
				case "StripLength":
					retVal = conRow.WireStripLengthStr;
					break;
				case "ColorCode":
					retVal = conRow.WireColorCode;
					break;
				case "MaterialCode":
					retVal = conRow.WireMaterial;
					break;
				case "Imprint":
					retVal = conRow.WireImprint;
					break;
				case "CableName":
					retVal = conRow.WireCableName;
					break;
				case "WireElOption":
					retVal = conRow.WireElOption;
					break;
				case "TerminatorInternalNr":
					retVal = conRow.TermPartNumber;
					break;
				case "TerminatorVariant":
					retVal = conRow.TermVariant;
					break;
				case "TerminatorSupplier":
					retVal = conRow.TermSupplier;
					break;
				case "TerminatorManufacturer":
					retVal = conRow.TermManufacturer;
					break;
				case "TerminatorMaterial":
					retVal = conRow.TermMaterial;
					break;
				case "TerminatorOuterDiameter":
					retVal = conRow.TermOuterDiameterStr;
					break;
				case "TerminatorCoreSize":
					retVal = conRow.TermCoreSizeStr;
					break;
				case "SealInternalNr":
					retVal = conRow.SealPartNumber;
					break;
				case "SealVariant":
					retVal = conRow.SealVariant;
					break;
				case "SealSupplier":
					retVal = conRow.SealSupplier;
					break;
				case "SealManufacturer":
					retVal = conRow.SealManufacturer;
					break;
				case "SealDiameter":
					retVal = conRow.SealDiameterStr;
					break;
				case "PlugInternalNr":
					retVal = conRow.PlugPartNumber;
					break;
				case "PlugVariant":
					retVal = conRow.PlugVariant;
					break;
				case "PlugSupplier":
					retVal = conRow.PlugSupplier;
					break;
				case "PlugManufacturer":
					retVal = conRow.PlugManufacturer;
					break;
				case "Applicator":
					retVal = conRow.ApplicatorName;
					break;
				case "ApplicatorVariant":
					retVal = conRow.ApplicatorVariant;
					break;
				case "ApplicatorID":
					retVal = conRow.ApplicatorID;
					break;
				case "ApplicatorCrimpForce":
					retVal = conRow.ApplicatorCrimpForce;
					break;
				case "ApplicatorToolOptions":
					retVal = conRow.ApplicatorToolsOptions;
					break;
				case "PinTo":
					retVal = conRow.DestPinName;
					break;
				case "ConnectorTo":
					retVal = conRow.DestPartName;
					break;
				case "Seal":
					retVal = conRow.SealPartNumber;
					break;
				case "Plug":
					retVal = conRow.PlugPartNumber;
					break;
				case "Terminal":
					retVal = conRow.TermPartNumber;
					break;
				case "ERPNr":
					retVal = conRow.ErpNumber;
					break;
			}

			// Cell text is kept to a single line, as in the report-based GetContentRow.
			retVal = retVal.RemoveNewLineFromString();
			return retVal;
		}

		#endregion //IDrawingLibraryPart

		#region Constructors2/ private methods

		/// <summary>
		/// Stores the connector table content.
		/// </summary>
		/// <param name="connEntries">Report entries with the connector Pins.</param>
		private void StoreConnTable(List<BaseReportEntry> connEntries)
		{
			// Both lists are replaced, not appended to. Entries that are not of type Pin are
			// skipped and leave no row.
			_connTable = new ConnectorRowList();
			_connReport = new ReportEntryLightList();

			foreach (BaseReportEntry tr in connEntries)
			{
				if (tr.Type == ReportType.Pin)
				{
					ConnectorRow conRow = new ConnectorRow();

					// Connection state: no OccName means a pin without a wire. OccName with OccID
					// means Connected. OccName without OccID means NotConnectedWire.
					if (!tr.Properties.ContainsKey("OccName"))
						conRow.Connected = PinWireConnection.NotConnectedPin;	// pin
					else
						conRow.Connected = tr.Properties.ContainsKey("OccID") ?
							PinWireConnection.Connected : PinWireConnection.NotConnectedWire;	// wire

					if (tr.Properties.ContainsKey("PinFrom"))
						conRow.PinName = tr.Properties["PinFrom"].ValueString();

					if (tr.Properties.ContainsKey("WireName"))
						conRow.WireName = tr.Properties["WireName"].ValueString();

					if (tr.Properties.ContainsKey("Length"))
						conRow.WireLength = (float)tr.Properties["Length"].ValueHolder.NumVal;

					if (tr.Properties.ContainsKey("CoreDiameter"))
						conRow.WireCoreDiameter = tr.Properties["CoreDiameter"].ValueHolder.Clone();

					if (tr.Properties.ContainsKey("StripLength"))
						conRow.WireStripLength = tr.Properties["StripLength"].ValueHolder.Clone();

					if (tr.Properties.ContainsKey("ColorCode"))
						conRow.WireColorCode = tr.Properties["ColorCode"].ValueString();

					if (tr.Properties.ContainsKey("MaterialCode"))
						conRow.WireMaterial = tr.Properties["MaterialCode"].ValueString();

					if (tr.Properties.ContainsKey("Imprint"))
						conRow.WireImprint = tr.Properties["Imprint"].ValueString();

					// Report keys do not always match row field names: ParentCable fills
					// WireCableName, Option fills WireElOption and WireTerminalManufacturer fills
					// TermManufacturer.
					if (tr.Properties.ContainsKey("ParentCable"))
						conRow.WireCableName = tr.Properties["ParentCable"].ValueString();

					if (tr.Properties.ContainsKey("Option"))
						conRow.WireElOption = tr.Properties["Option"].ValueString();

					if (tr.Properties.ContainsKey("TerminatorVariant"))
						conRow.TermVariant = tr.Properties["TerminatorVariant"].ValueString();

					if (tr.Properties.ContainsKey("TerminatorSupplier"))
						conRow.TermSupplier = tr.Properties["TerminatorSupplier"].ValueString();

					if (tr.Properties.ContainsKey("WireTerminalManufacturer"))
						conRow.TermManufacturer = tr.Properties["WireTerminalManufacturer"].ValueString();

					if (tr.Properties.ContainsKey("TerminatorMaterial"))
						conRow.TermMaterial = tr.Properties["TerminatorMaterial"].ValueString();

					if (tr.Properties.ContainsKey("TerminatorOuterDiameter"))
						conRow.TermOuterDiameter = tr.Properties["TerminatorOuterDiameter"].ValueHolder.Clone();

					if (tr.Properties.ContainsKey("TerminatorCoreSize"))
						conRow.TermCoreSize = tr.Properties["TerminatorCoreSize"].ValueHolder.Clone();

					if (tr.Properties.ContainsKey("PlugVariant"))
						conRow.PlugVariant = tr.Properties["PlugVariant"].ValueString();

					if (tr.Properties.ContainsKey("SealVariant"))
						conRow.SealVariant = tr.Properties["SealVariant"].ValueString();

					if (tr.Properties.ContainsKey("PlugSupplier"))
						conRow.PlugSupplier = tr.Properties["PlugSupplier"].ValueString();

					if (tr.Properties.ContainsKey("SealSupplier"))
						conRow.SealSupplier = tr.Properties["SealSupplier"].ValueString();

					if (tr.Properties.ContainsKey("PlugManufacturer"))
						conRow.PlugManufacturer = tr.Properties["PlugManufacturer"].ValueString();

					if (tr.Properties.ContainsKey("SealManufacturer"))
						conRow.SealManufacturer = tr.Properties["SealManufacturer"].ValueString();

					if (tr.Properties.ContainsKey("SealDiameter"))
						conRow.SealDiameter = tr.Properties["SealDiameter"].ValueHolder.Clone();

					if (tr.Properties.ContainsKey("Applicator"))
						conRow.ApplicatorName = tr.Properties["Applicator"].ValueString();

					if (tr.Properties.ContainsKey("ApplicatorVariant"))
						conRow.ApplicatorVariant = tr.Properties["ApplicatorVariant"].ValueString();

					if (tr.Properties.ContainsKey("ApplicatorID"))
						conRow.ApplicatorID = tr.Properties["ApplicatorID"].ValueString();

					if (tr.Properties.ContainsKey("ApplicatorCrimpForce"))
						conRow.ApplicatorCrimpForce = tr.Properties["ApplicatorCrimpForce"].ValueString();

					if (tr.Properties.ContainsKey("ApplicatorToolOptions"))
						conRow.ApplicatorToolsOptions = tr.Properties["ApplicatorToolOptions"].ValueString();

					if (tr.Properties.ContainsKey("PinTo"))
						conRow.DestPinName = tr.Properties["PinTo"].ValueString();

					if (tr.Properties.ContainsKey("ConnectorTo"))
						conRow.DestPartName = tr.Properties["ConnectorTo"].ValueString();

					if (tr.Properties.ContainsKey("Seal"))
						conRow.SealPartNumber = tr.Properties["Seal"].ValueString();

					if (tr.Properties.ContainsKey("Plug"))
						conRow.PlugPartNumber = tr.Properties["Plug"].ValueString();

					// Part numbers come from the Seal, Plug and Terminator keys; GetValueForColumn
					// reads them back under both the short and the InternalNr column names.
					if (tr.Properties.ContainsKey("Terminator"))
						conRow.TermPartNumber = tr.Properties["Terminator"].ValueString();

					if (tr.Properties.ContainsKey("ERPNr"))
						conRow.ErpNumber = tr.Properties["ERPNr"].ValueString();

					// Row and light entry are added together, which keeps the two lists the same
					// length and in the same order.
					_connTable.Add(conRow);
					_connReport.Add(new ReportEntryLight(tr));
				}
			}
		}

		#endregion


		#region subordered graphics interface methods
		#region ILibraryPart

		/// <summary>
		/// <see cref="IDrawingLibraryPart"/>
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="IDrawingLibraryPart"/>
		public bool HasConnectorTables()
		{
			// Count() runs the whole organizer query just to test for any table.
			return this.GetConnectorTables().Count() > 0;
		}

		/// <summary>
		/// <see cref="IDrawingLibraryPart"/>
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="IDrawingLibraryPart"/>
		public bool HasConnectorSymbols()
		{
			// Runs the full symbol query each time; DisabledActions calls this on every read.
			return this.GetConnectorSymbols().Count() > 0;
		}

		/// <summary>
		/// <see cref="IDrawingLibraryPart"/>
		/// </summary>
		/// <param name="fanPoint"></param>
		/// <returns></returns>
		/// <seealso cref="IDrawingLibraryPart"/>
		public bool HasConnectorSymbolForFan(IFanPoint fanPoint)
		{
			foreach (OccNConnectorSymbol connectorSymbol in this.GetConnectorSymbols())
			{
				// A symbol counts when its first master fan control point has the same ID as the
				// given fan point.
				OccNFanControlPoint fancp = Nailboard.GetMasterOccsFirst<OccNFanControlPoint>(connectorSymbol);
				if (fancp != null && fancp.ID == fanPoint.ID)
					return true;
			}

			return false;
		}

		/// <summary>
		/// <see cref="IDrawingLibraryPart"/>
		/// </summary>
		/// <param name="fanPoint"></param>
		/// <returns></returns>
		/// <seealso cref="IDrawingLibraryPart"/>
		public bool HasConnectorTableForFan(IFanPoint fanPoint)
		{
			foreach (OccNConnectorTable connectorTable in this.GetConnectorTables())
			{
				// Same ID match as for symbols, applied to the slaved connector tables.
				OccNFanControlPoint fancp = Nailboard.GetMasterOccsFirst<OccNFanControlPoint>(connectorTable);
				if (fancp != null && fancp.ID == fanPoint.ID)
					return true;
			}

			return false;
		}

		/// <summary>
		/// <see cref="IDrawingLibraryPart"/>
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="IDrawingLibraryPart"/>
		public IEnumerable<OccNConnectorSymbol> GetConnectorSymbols()
		{
			// Symbols are found through the organizer's slave relation, not through Children, so
			// they can differ from the Symbols property.
			return _organizer.GetSlavedOccs<OccNConnectorSymbol, OccNConnectorSymbol>(this);
		}

		/// <summary>
		/// <see cref="IDrawingLibraryPart"/>
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="IDrawingLibraryPart"/>
		public IEnumerable<OccNConnectorTable> GetConnectorTables()
		{
			return _organizer.GetSlavedOccs<OccNConnectorTable, OccNConnectorTable>(this);
		}

		/// <summary>
		/// <see cref="IDrawingLibraryPart"/>
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="IDrawingLibraryPart"/>
		public IEnumerable<OccNPartAccessoryTable> GetPartAccessoryTables()
		{
			return _organizer.GetSlavedOccs<OccNPartAccessoryTable, OccNPartAccessoryTable>(this);
		}

		/// <summary>
		/// <see cref="IDrawingLibraryPart"/>
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="IDrawingLibraryPart"/>
		public IEnumerable<IDrawingPin> GetConnectedPins()
		{
			// Uses ParentOrganizer rather than _organizer; null entries and super pins are dropped
			// from the slaved pins.
			return ParentOrganizer.GetSlavedOccsIs<OccNPin, OccNPin>(this).WhereNotNull().WhereNot(pin => pin.IsSuperPin);
		}

		/// <summary>
		/// <see cref="IDrawingLibraryPart"/>
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="IDrawingLibraryPart"/>
		public string GetLibKey()
		{
			// Example: library "L1", version 3 and supplier "S" give the key "L1#3#S".
			return this._libID + "#" + this._libVersion.ToString() + "#" + this._supplierID;
		}

		#endregion //ILibraryPart

		#region IBOMAnnotationParent

		public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
		{
			List<IDrawingGraphicalOccurrence> symbols = new List<IDrawingGraphicalOccurrence>();

			// When this connector has an OccNAssembly parent, that assembly's symbols are returned
			// instead of the connector's own.
			BaseOccurrence this_occ = this.Parents.SingleOrDefaultSafe<BaseOccurrence>(item => item is OccNAssembly) ?? this;

			foreach (OccNConnectorSymbol pocc in Nailboard.GetSlavedOccs<OccNConnectorSymbol, OccNConnectorSymbol>(this_occ))
			{
				symbols.Add(pocc);
			}
			return symbols;
		}

		#endregion //IBOMAnnotationParent
		#endregion Other Methods

		#region IGUID
		// Does nothing when a graphic is attached.
		public void UpdateAfterGraphicAttached(BaseGraphOcc parent)
		{
		}
		#endregion


		#region IUvpVisisble Members

		/// <summary>
		/// Called after Visible property of this occurrence has been changed.
		/// </summary>
		/// <param name="parent">Parent occurrence.</param>
		/// <param name="newValue">True if visible, else false.</param>
		public void VisibilityChanged(BaseOccurrence parent, bool oldValue, bool newValue)
		{
			// Copies the new value; the parent and the old value are not used.
			Visible = newValue;
		}

		/// <summary>
		/// Called after VisibleByUser property of this occurrence has been changed.
		/// </summary>
		/// <param name="parent">Parent occurrence.</param>
		/// <param name="newValue">True if visible, else false.</param>
		public void VisibilityByUserChanged(BaseOccurrence parent, bool oldValue, bool newValue)
		{
			// Copies the new user visibility in the same way; parent and oldValue are ignored.
			VisibleByUser = newValue;
		}

		#endregion
	}
}
