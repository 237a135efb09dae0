/*
 * Nailboard occurrences for an assembly, an attached part, a device and a print-frame text. The
 * assembly is built from a designer assembly occurrence and its library entity. It finds its
 * connector symbols, connector tables, shrink overlap and connectable occurrences through the
 * organizer's slaved-occurrence lookups, and merges their reports and pins. Connector table rows
 * are built from either report entries or ConnectorRow objects, with visible columns filling the
 * result array in column order. The print-frame text keeps a 2D offset from its parent print
 * frame: relation signals queue an update, and Update rebuilds its translation from the frame
 * position plus that offset.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Common.Interfaces;
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// Nailboard assembly symbol; most of its data comes from occurrences slaved to it in the
	/// organizer rather than from its own children.
	/// </summary>
	[QUADATO.Harness.CodeGenAttributes.ApiClass(DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "BaseNbAssembly")]
	[QUADATO.Harness.CodeGenAttributes.ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]
	{
		"AvoidApplyDisplayConfiguration",
		"Manufacturer",
		"Supplier"
	})]
	[QUADATO.Harness.Common.Persistence.SerializedClass("o2_ass")]
	public class OccNAssembly : OccBaseNailWorkBunchSymbol, ILib2DViewOccurrence, IOccurrence, QUADATO.Harness.Core.Relations.IRelationTarget, System.ICloneable, ISelectableHl<BaseOccurrence>, ISelectable<BaseOccurrence>, ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, QUADATO.Harness.Common.Interfaces.IIDentifiable, IParentOf<BaseOccurrence>, IChildOf<BaseOccurrence>, QUADATO.Harness.Common.Interfaces.INameable, IManagedByObjectLoader, IOccRapidPrototypeable, QUADATO.Harness.PlatformCore.Interfaces.IPlatformIdentifiable, QUADATO.Harness.PlatformCore.Interfaces.IIndentifiableByHarnessProDGuid, IDrawingLibraryPart, ILibraryPart, IParentDependent, IConnectorTableSource, IConnectableOccurrence2D, IAssemblyMemberOccurrence, IUVPNBConnector, IUVPNBConnectorBase, IUVPNBLibOccurrence, IUVPNBOccurrence, IUVPOccurrence, IUVPLibProperties, QUADATO.Harness.ProjectCore.IUVPPlatformIdentifiable, QUADATO.Harness.ProjectCore.IUVPPlatformFunctionProperties, QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.ICableDrawingLibEntity, QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.ICableDrawingOccurrence, IDrawingOccurrence, IAssembly2DOccurrence
	{
		// Taken from the library Assembly entity at construction; stays null when the designer
		// occurrence has no Assembly library entity, and GetConnectingPointInfo then returns null.
		[QUADATO.Harness.Common.Persistence.Serialized("pts2")]
		protected ConnectingPointInfoInfoList _connectingPoints = null;
		// Copied from the designer assembly's ExpandPartNr in the constructor.
		[QUADATO.Harness.Common.Persistence.Serialized("InBOM")]
		protected bool _breakUpInBom = false;
		// The setter ignores the assigned value, so this flag only comes from construction or
		// deserialization.
		public bool IsBreakUpINBOM
		{
			get
			{
				return this._breakUpInBom;
			}
			set
			{
			}
		}
		// A new empty list on every read; table rows are produced from ConnectorReport or
		// ConnectorRow objects instead.
		public ConnectorRowList ConnectorTable
		{
			get
			{
				return new ConnectorRowList();
			}
		}
		// Rebuilt on every read by appending, in the organizer's order, the reports of each slaved
		// occurrence that implements IConnectorTableSource; empty when none exist.
		public ReportEntryLightList ConnectorReport
		{
			get
			{
				ReportEntryLightList reportEntryLightList = new ReportEntryLightList();
				foreach (IConnectorTableSource source in this.ParentOrganizer.GetSlavedOccsIs<IConnectorTableSource, IConnectorTableSource>(this))
				{
					reportEntryLightList.AddRange(source.ConnectorReport);
				}
				return reportEntryLightList;
			}
		}
		public ConnectableObject2DType ConnectableObjectType
		{
			get
			{
				return this.GetConnectableObject2DType();
			}
		}
		public int PinCount
		{
			get
			{
				// Counts only direct children that implement IConnectableOccurrence2D, summing
				// their own PinCount values; zero when there are none.
				return this.Children.Where((BaseOccurrence occ) => occ is IConnectableOccurrence2D).Sum((BaseOccurrence item) => (item as IConnectableOccurrence2D).PinCount);
			}
		}
		public bool ExtendsLeft
		{
			get
			{
				return false;
			}
		}
		public bool ExtendsRight
		{
			get
			{
				return false;
			}
		}
		public string[] TerminalLevelDesignationsUvp
		{
			get
			{
				return new string[0];
			}
		}
		public string TerminalDevicePosition
		{
			get
			{
				return string.Empty;
			}
		}
		// Invalid when the nailboard or its AssemblyReport is null; otherwise GetTotalWeight works
		// over the report and falls back to Invalid.
		public ValueHolder TotalWeight
		{
			get
			{
				ReportEntryLightList reportEntryLightList = base.Nailboard?.AssemblyReport;
				ReportEntryLightList assemblyReport = reportEntryLightList;
				if (reportEntryLightList == null)
				{
					return QUADATO.Harness.Core.Props.ValueHolder.Invalid;
				}
				return this.GetTotalWeight(assemblyReport, QUADATO.Harness.Core.Props.ValueHolder.Invalid);
			}
		}
		public bool IsAssemblySymbol
		{
			get
			{
				return true;
			}
		}
		public ValueHolder CavitySize
		{
			get
			{
				return QUADATO.Harness.Core.Props.ValueHolder.Invalid;
			}
		}
		// The reference designator is the occurrence name itself.
		public string RefDes
		{
			get
			{
				return this.Name;
			}
		}
		// Runs the slaved-occurrence lookup of ShrinkTubingOverlap on every call.
		public bool HasShrinkOverlap
		{
			get
			{
				return this.ShrinkTubingOverlap != null;
			}
		}
		public IUVPShrinkOverlap ShrinkTubingOverlap
		{
			get
			{
				// First slaved OccNShrinkTubeOverlap; the 'as' cast gives null when there is none
				// or it does not implement IUVPShrinkOverlap.
				return this.ParentOrganizer.GetSlavedOccsFirstIs<OccNShrinkTubeOverlap>(this) as IUVPShrinkOverlap;
			}
		}
		// Recomputed on every read: starts from the base flags and also disables ZoomTo when the
		// assembly has neither slaved connector symbols nor slaved connector tables. The result is
		// also stored back in _disabledActions.
		public override OccurrenceActionType DisabledActions
		{
			get
			{
				this._disabledActions = base.DisabledActions;
				if (!this.GetConnectorSymbols().Any<OccNConnectorSymbol>() && !this.GetConnectorTables().Any<OccNConnectorTable>())
				{
					this._disabledActions |= OccurrenceActionType.ZoomTo;
				}
				return this._disabledActions;
			}
		}
		public string AssemblyMemberID
		{
			get
			{
				return null;
			}
		}
		public OccNAssembly()
		{
		}
		// Copies identity, properties and library data from the designer assembly. ElOptions ids
		// are copied into a new list, so later changes to the designer's list are not seen here.
		public OccNAssembly(FlexNailboard flexNailboard, QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseAssemblyOcc assembly) : base(flexNailboard, assembly.ID, assembly.Name, assembly.Properties, assembly.RapidPrototype)
		{
			this._libID = assembly.LibID;
			this._libVersion = assembly.LibVersion;
			this._elOptions = new List<string>(assembly.ElOptions.ElOptionsIds);
			this._supplierID = assembly.SupplierID;
			// Connecting points are read only when the library entity is an Assembly; otherwise
			// _connectingPoints keeps its null default.
			QUADATO.Harness.Core.LibEntities.Assembly assembly2 = assembly.GetLibEntity() as QUADATO.Harness.Core.LibEntities.Assembly;
			if (assembly2 != null)
			{
				this._supplierID = assembly.SupplierID;
				this._connectingPoints = assembly2.ConnectingPoints;
				// An empty list makes the library pool run CorrectCNInfo on the entity. The
				// property is then read again, so whatever list the entity holds after the call is
				// kept.
				if (this._connectingPoints.Count == 0)
				{
					this._organizer.LibraryPool.CorrectCNInfo(this._organizer, assembly2);
					this._connectingPoints = assembly2.ConnectingPoints;
				}
			}
			this._breakUpInBom = assembly.ExpandPartNr;
			// Set after the base constructor has run; OccNDevice overwrites it again in its own
			// constructor.
			this._type = OCC_TYPE.nASSEMBLY;
		}
		// Adds a root symbol renderable under the parent, registers it with this occurrence, then
		// places it on its z-order layer. The order matters because AssignLayer works on the
		// renderables already attached.
		public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
		{
			R2DRootSymbol r2DRootSymbol = new R2DRootSymbol(true);
			parentRndr.Add(r2DRootSymbol);
			this.AddRenderable(r2DRootSymbol);
			this.AssignLayer(zorderMan);
		}
		// Gathers the connector symbols slaved to this assembly through the Nailboard lookup, as
		// the parents for BOM annotations.
		public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
		{
			List<IDrawingGraphicalOccurrence> list = new List<IDrawingGraphicalOccurrence>();
			foreach (OccNConnectorSymbol symbol in this.Nailboard.GetSlavedOccs<OccNConnectorSymbol, OccNConnectorSymbol>(this))
			{
				list.Add(symbol);
			}
			return list;
		}
		// Flattens the connected pins of every slaved IConnectableOccurrence2D into one list.
		public IEnumerable<IDrawingPin> GetConnectedPins()
		{
			List<IConnectableOccurrence2D> slavedOccsIs = this.ParentOrganizer.GetSlavedOccsIs<IConnectableOccurrence2D, IConnectableOccurrence2D>(this);
			List<IDrawingPin> list = new List<IDrawingPin>();
			foreach (IConnectableOccurrence2D connectable in slavedOccsIs)
			{
				list.AddRange(connectable.GetConnectedPins());
			}
			return list;
		}
		// Returns the first connecting point whose View equals viewID by ordinal string equality;
		// null when there is no list or no match.
		public QUADATO.Harness.Core.LibEntities.ConnectingPointInfo GetConnectingPointInfo(string viewID)
		{
			ConnectingPointInfoInfoList connectingPoints = this._connectingPoints;
			if (connectingPoints == null)
			{
				return null;
			}
			return connectingPoints.FirstOrDefault((QUADATO.Harness.Core.LibEntities.ConnectingPointInfo CnInfo) => CnInfo.View == viewID);
		}
		// Before sizing the row, the column list is synced with the current ConnectorReport, so
		// cols may change here. Each visible column fills the next slot from index 0, and slots
		// past the number of visible columns stay null. A cell is looked up first in the entry's
		// standard Properties, then in its user-defined properties, and is empty if both miss.
		// Line breaks are removed so every cell stays on one line.
		public string[] GetContentRow(QUADATO.Harness.ProjectCore.Report.ReportEntryLight entry, ConnectorTableCols cols)
		{
			new ReportColumnService().UpdateColumnsListFromReport(cols, this.ConnectorReport);
			int slot = 0;
			string[] cells = new string[cols.ColsCount()];
			foreach (TableColumnSetting column in cols)
			{
				if (column.Visible)
				{
					string cellText = string.Empty;
					if (entry.Properties.ContainsKey(column.Name))
					{
						cellText = OccNTable.GetCellContent(entry, column.Name);
					}
					else
					{
						QUADATO.Harness.Core.Props.Property property;
						if (entry.UserDefinedProperties.TryGetValue(column.Name, out property))
						{
							cellText = OccNTable.FormatPropertyForUI(property);
						}
					}
					cellText = Utils.RemoveNewLineFromString(cellText);
					cells[slot++] = cellText;
				}
			}
			return cells;
		}
		// Unlike the report overload, this one does not sync columns with the report; each visible
		// column's text comes from GetValueForColumn.
		public string[] GetContentRow(ConnectorRow conRonw, ConnectorTableCols cols)
		{
			int slot = 0;
			string[] cells = new string[cols.ColsCount()];
			foreach (TableColumnSetting column in cols)
			{
				if (column.Visible)
				{
					cells[slot++] = this.GetValueForColumn(column.Name, conRonw);
				}
			}
			return cells;
		}
		// Joins library ID, version and supplier with '#'. For example, ID X, version 2 and
		// supplier Y give "X#2#Y", and a null part becomes an empty segment.
		public string GetLibKey()
		{
			return string.Concat(new object[]
			{
				this._libID,
				"#",
				this._libVersion,
				"#",
				this._supplierID
			});
		}
		public void UpdateAfterGraphicAttached(BaseGraphOcc parent)
		{
		}
		// Uses the organizer's slaved lookup; DisabledActions and GetAllGraphicalSuborderedObjects
		// depend on this result.
		public IEnumerable<OccNConnectorSymbol> GetConnectorSymbols()
		{
			return this._organizer.GetSlavedOccs<OccNConnectorSymbol, OccNConnectorSymbol>(this);
		}
		public IEnumerable<OccNConnectorTable> GetConnectorTables()
		{
			return this._organizer.GetSlavedOccs<OccNConnectorTable, OccNConnectorTable>(this);
		}
		// Connector tables come first, then connector symbols.
		public IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
		{
			List<BaseOccurrence> list = new List<BaseOccurrence>();
			list.AddRange(this.GetConnectorTables());
			list.AddRange(this.GetConnectorSymbols());
			return list;
		}
		// Maps a column name to a ConnectorRow field, and an unknown name yields an empty string.
		// The aliases Seal, Plug and Terminal read the same part numbers as SealInternalNr,
		// PlugInternalNr and TerminatorInternalNr.
		private string GetValueForColumn(string columnName, ConnectorRow conRow)
		{
			string value = string.Empty;
			switch (columnName)
			{
			case "PinFrom":
				value = conRow.PinName;
				break;
			case "WireName":
				value = conRow.WireName;
				break;
			case "Length":
				value = conRow.WireLengthStr;
				break;
			case "CoreDiameter":
				value = conRow.WireCoreDiameterStr;
				break;
			case "StripLength":
				value = conRow.WireStripLengthStr;
				break;
			case "ColorCode":
				value = conRow.WireColorCode;
				break;
			case "MaterialCode":
				value = conRow.WireMaterial;
				break;
			case "Imprint":
				value = conRow.WireImprint;
				break;
			case "CableName":
				value = conRow.WireCableName;
				break;
			case "WireElOption":
				value = conRow.WireElOption;
				break;
			case "TerminatorInternalNr":
				value = conRow.TermPartNumber;
				break;
			case "TerminatorVariant":
				value = conRow.TermVariant;
				break;
			case "TerminatorSupplier":
				value = conRow.TermSupplier;
				break;
			case "TerminatorManufacturer":
				value = conRow.TermManufacturer;
				break;
			case "TerminatorMaterial":
				value = conRow.TermMaterial;
				break;
			case "TerminatorOuterDiameter":
				value = conRow.TermOuterDiameterStr;
				break;
			case "TerminatorCoreSize":
				value = conRow.TermCoreSizeStr;
				break;
			case "SealInternalNr":
				value = conRow.SealPartNumber;
				break;
			case "SealVariant":
				value = conRow.SealVariant;
				break;
			case "SealSupplier":
				value = conRow.SealSupplier;
				break;
			case "SealManufacturer":
				value = conRow.SealManufacturer;
				break;
			case "SealDiameter":
				value = conRow.SealDiameterStr;
				break;
			case "PlugInternalNr":
				value = conRow.PlugPartNumber;
				break;
			case "PlugVariant":
				value = conRow.PlugVariant;
				break;
			case "PlugSupplier":
				value = conRow.PlugSupplier;
				break;
			case "PlugManufacturer":
				value = conRow.PlugManufacturer;
				break;
			case "Applicator":
				value = conRow.ApplicatorName;
				break;
			case "ApplicatorVariant":
				value = conRow.ApplicatorVariant;
				break;
			case "ApplicatorID":
				value = conRow.ApplicatorID;
				break;
			case "ApplicatorCrimpForce":
				value = conRow.ApplicatorCrimpForce;
				break;
			case "ApplicatorToolOptions":
				value = conRow.ApplicatorToolsOptions;
				break;
			case "PinTo":
				value = conRow.DestPinName;
				break;
			case "ConnectorTo":
				value = conRow.DestPartName;
				break;
			case "Seal":
				value = conRow.SealPartNumber;
				break;
			case "Plug":
				value = conRow.PlugPartNumber;
				break;
			case "Terminal":
				value = conRow.TermPartNumber;
				break;
			case "ERPNr":
				value = conRow.ErpNumber;
				break;
			}
			// Line breaks are stripped so a value stays on a single table row.
			value = Utils.RemoveNewLineFromString(value);
			return value;
		}
		// Follows the parent's user visibility; the old value is not used.
		public void VisibilityByUserChanged(BaseOccurrence parent, bool oldValue, bool newValue)
		{
			this.VisibleByUser = newValue;
		}
		// Follows the parent's visibility; the old value is not used.
		public void VisibilityChanged(BaseOccurrence parent, bool oldValue, bool newValue)
		{
			this.Visible = newValue;
		}
	}
	/// <summary>
	/// Accessory attached to a nailboard bunch; it takes identity, properties and library ID and
	/// version from any work occurrence.
	/// </summary>
	[QUADATO.Harness.CodeGenAttributes.ApiClass(DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbAccessory")]
	[QUADATO.Harness.CodeGenAttributes.ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]
	{
		"Selectable",
		"AvoidApplyDisplayConfiguration"
	})]
	[QUADATO.Harness.Common.Persistence.SerializedClass("occncstattpart")]
	public class OccNAttachedPart : OccBaseNailWorkBunchSymbol
	{
		// Turns off the show/hide "show all but me" command for attached parts.
		public override bool ShowHideShowAllButMeAvailable
		{
			get
			{
				return false;
			}
		}
		public OccNAttachedPart()
		{
			// Both constructors set the occurrence type, so a deserialized instance also reports
			// nATTACHED_PART.
			this._type = OCC_TYPE.nATTACHED_PART;
		}
		public OccNAttachedPart(FlexNailboard nailboard, BaseOccurrence workOcc) : base(nailboard, workOcc.ID, workOcc.Name, workOcc.Properties, workOcc.RapidPrototype)
		{
			this._type = OCC_TYPE.nATTACHED_PART;
			base.LibID = workOcc.LibID;
			base.LibVersion = workOcc.LibVersion;
		}
		public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
		{
			R2DRootSymbol r2DRootSymbol = new R2DRootSymbol(true);
			parentRndr.Add(r2DRootSymbol);
			base.AddRenderable(r2DRootSymbol);
			base.AssignLayer(zorderMan);
		}
	}
	/// <summary>
	/// Device symbol built exactly like an assembly from the designer device. Only the occurrence
	/// type differs.
	/// </summary>
	[QUADATO.Harness.Common.Persistence.SerializedClass("o2_device")]
	public class OccNDevice : OccNAssembly
	{
		public OccNDevice()
		{
		}
		public OccNDevice(FlexNailboard flexNailboard, QUADATO.Harness.ProjectCore.Occurrences.Designer.OccDevice device) : base(flexNailboard, device)
		{
			// Runs after the base constructor, replacing the nASSEMBLY type it set.
			this._type = OCC_TYPE.nDEVICE;
		}
	}
	[QUADATO.Harness.Common.Persistence.SerializedClass("occnpagenumber")]
	public class OccNPrintFrameText : OccNSimpleText, QUADATO.Harness.Core.Interfaces.IUpdatable
	{
		/// <summary>
		/// Offset of this text from the parent print frame's translation; Update adds it back to
		/// place the text.
		/// </summary>
		[QUADATO.Harness.Common.Persistence.Serialized("relpos")]
		protected QUADATO.Harness.MathLib.Point2 _relPos;
		/// <summary>
		/// Grid row given at construction.
		/// </summary>
		[QUADATO.Harness.Common.Persistence.Serialized("row")]
		protected int _row;
		/// <summary>
		/// Grid column given at construction.
		/// </summary>
		[QUADATO.Harness.Common.Persistence.Serialized("col")]
		protected int _column;
		[QUADATO.Harness.Common.Persistence.Serialized("pftt")]
		protected PrintFrameTextType _pftType;
		public PrintFrameTextType TextType
		{
			get
			{
				return this._pftType;
			}
		}
		public int Row
		{
			get
			{
				return this._row;
			}
			set
			{
				this._row = value;
			}
		}
		public int Column
		{
			get
			{
				return this._column;
			}
			set
			{
				this._column = value;
			}
		}
		public override bool TransferSelection
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// First parent that is an OccNPrintFrame; null when the text has no print frame parent.
		/// </summary>
		private OccNPrintFrame ParentPrintFrame
		{
			get
			{
				return this.Parents.OfType<OccNPrintFrame>().FirstOrDefault<OccNPrintFrame>();
			}
		}
		/// <summary>
		/// Invalid when there is no parent frame or its renderable is not an R2DPrintFrame; Update
		/// tests this before using it.
		/// </summary>
		private QUADATO.Harness.MathLib.Vector3 ParentPrintFrameTranslation
		{
			get
			{
				QUADATO.Harness.Graphics.NonInclude.BaseRenderable_NI renderable = this.ParentPrintFrame?.GetRenderable() as QUADATO.Harness.Graphics.Renderables.Lib2D.R2DPrintFrame;
				if (renderable != null)
				{
					return renderable.Translation;
				}
				return QUADATO.Harness.MathLib.Vector3.Invalid;
			}
		}
		private QUADATO.Harness.Graphics.Renderables.Lib2D.R2DPrintFrameText Renderable
		{
			get
			{
				return this.GetRenderable() as QUADATO.Harness.Graphics.Renderables.Lib2D.R2DPrintFrameText;
			}
		}
		public OccNPrintFrameText()
		{
			// Print frame texts cannot be deleted on their own; both constructors add this flag.
			this._disabledActions |= OccurrenceActionType.Delete;
			this._type = OCC_TYPE.nPRINT_FRAME_TEXT;
		}
		public OccNPrintFrameText(Flex2DDrawing parentOrganizer, int row, int column, PrintFrameTextType type) : base(parentOrganizer)
		{
			this._row = row;
			this._column = column;
			this._pftType = type;
			this._disabledActions |= OccurrenceActionType.Delete;
			this._type = OCC_TYPE.nPRINT_FRAME_TEXT;
		}
		/// <summary>
		/// Add, delete and transform actions all queue an UpdateOccurrence command, run once the
		/// add completes, and pass AfterAdd onward. TranformFinalize queues LINK_ASAP. Other
		/// actions go to the base class. Every path sets all out parameters.
		/// </summary>
		public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
		{
			List<DynamicCommandItem> list = new List<DynamicCommandItem>();
			switch (action)
			{
			case RelationAction.Add:
			case RelationAction.Deleted:
			case RelationAction.Transform:
			case RelationAction.AfterAdd:
			case RelationAction.BeforeTransform:
			case RelationAction.AfterTransform:
				outAction = RelationAction.AfterAdd;
				outContinue = true;
				outData = null;
				outForcedInvoker = null;
				list.Add(new DynamicCommandItem(this, DynamicCommands.UpdateOccurrence, DoUpdateOn.AfterAdd));
				break;
			case RelationAction.TranformFinalize:
				outAction = RelationAction.TranformFinalize;
				outContinue = true;
				outData = null;
				outForcedInvoker = null;
				list.Add(new DynamicCommandItem(this, DynamicCommands.LINK_ASAP, null));
				break;
			default:
				return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
			}
			return list;
		}
		/// <summary>
		/// Does nothing without a print-frame-text renderable or a valid parent translation. A
		/// valid LastPos means the text was dragged: the new offset becomes that position minus the
		/// frame position, and LastPos is reset so the drag is applied once. Example: frame at
		/// (100,50) and text dropped at (130,70) gives offset (30,20); after the frame moves to
		/// (200,50), the text goes to (230,70).
		/// </summary>
		public void Update()
		{
			QUADATO.Harness.Graphics.Renderables.Lib2D.R2DPrintFrameText renderable = this.Renderable;
			QUADATO.Harness.MathLib.Vector3 parentPrintFrameTranslation = this.ParentPrintFrameTranslation;
			if (renderable == null || !parentPrintFrameTranslation.IsValid())
			{
				return;
			}
			QUADATO.Harness.MathLib.Point2 lastPos = renderable.LastPos;
			bool notDragged = !lastPos.IsValid();
			if (!notDragged)
			{
				this._relPos = lastPos - parentPrintFrameTranslation.ToPoint2();
				renderable.ResetLastPosition();
			}
			this.Translation = parentPrintFrameTranslation + this._relPos.ToVector3();
		}
		/// <summary>
		/// Rebuilds the offset from the renderable's current translation and the given parent
		/// translation. The renderable must already be an R2DPrintFrameText, because its
		/// Translation is read without a null check.
		/// </summary>
		public void UpdateRelPos(QUADATO.Harness.MathLib.Vector3 parentTranslation)
		{
			QUADATO.Harness.Graphics.Renderables.Lib2D.R2DPrintFrameText r2DPrintFrameText = this.GetRenderable() as QUADATO.Harness.Graphics.Renderables.Lib2D.R2DPrintFrameText;
			this._relPos = r2DPrintFrameText.Translation.ToPoint2() - parentTranslation.ToPoint2();
		}
		/// <summary>
		/// Hides the text, scale, location, alignment and line spacing properties of the
		/// simple-text base from the property view. Any other name is decided by the base class.
		/// </summary>
		public override bool ShowProperty(string name)
		{
			if (name == "TextUI")
			{
				return false;
			}
			if (name == "Scale_VH")
			{
				return false;
			}
			if (name == "LocationUI")
			{
				return false;
			}
			if (name == "AlignmentUI")
			{
				return false;
			}
			if (name == "LineSpacingUI")
			{
				return false;
			}
			return base.ShowProperty(name);
		}
	}
}
