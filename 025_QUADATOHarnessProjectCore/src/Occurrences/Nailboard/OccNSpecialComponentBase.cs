/*
 * Abstract base for a special component placed on a nailboard, built from a designer special
 * component. The conversion constructor copies library identity and connecting points, the initial
 * radius, color and splice view, a table of pin rows with matching report entries, the pin count,
 * and rapid prototype values. Create2DRenderable later builds the renderable from those initial
 * values through the abstract CreateMyRenderable. The splice view flag then lives only on that
 * renderable, and ShowProperty uses it to switch between two sets of visible properties. The
 * GetContentRow overloads turn the stored rows into cell text per visible table column. Links to
 * pins, paths, tables, symbols and shrink tube overlaps are looked up through the organizer's
 * master and slaved relations.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;

using Lib = QUADATO.Harness.Core.LibEntities.Entities;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	[ApiClass(
		ApiName = "BaseNbSpecialComponent",
		DocumentSelection = ApiAttribute.DocumentSelectionFlags.Library)]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new [] { "Width_VH", "AvoidApplyDisplayConfiguration" })]
	public abstract partial class OccNSpecialComponentBase : OccNControlPointConfigurable, ISpecialComponentTableSource, ILibraryPart, IDrawingSpliceOccurrence, IOccSpecialComponent, IDrawingLibraryPart
	{
		#region Serialized

		// Searched by View in GetConnectingPointInfo; taken from the library entity in the
		// conversion constructor.
		[Serialized("pts2")]
		protected Core.LibEntities.ConnectingPointInfoInfoList _connectingPoints;

		#region Serialized Rapid Prototype

		// Filled together with _spliceReport by StoreSpliceTable, one item each per Pin entry, so
		// equal indexes refer to the same pin.
		[Serialized("splicetbl")]
		protected SpliceRowList _spliceTable;

		[Serialized("splicereport")]
		protected ReportEntryLightList _spliceReport;

		// Used by PinCount in rapid prototype mode; -1 means no designer occurrence was given.
		[Serialized("pinCountNr")]
		protected int _pinCountNr;

		// This field and the ValueHolder fields below are cloned from the designer occurrence by
		// the conversion constructor.
		[Serialized("cost_item")]
		protected ValueHolder _CostPerItem;

		[Serialized("lead_time")]
		protected ValueHolder _LeadTime;

		[Serialized("manufact_color")]
		protected ValueHolder _ManufacturingColor;

		[Serialized("min_order_quant")]
		protected ValueHolder _MinimumOrderQuantity;

		[Serialized("temperature")]
		protected ValueHolder _Temperature;


		[Serialized("wght_item")]
		protected ValueHolder _WeightPerItem;

		#endregion Serialized Rapid Prototype
		#region NonSerialized

		// Set only by the conversion constructor and read by Create2DRenderable to give the new
		// renderable its first look.
		[NonSerializedAttribute]
		protected bool _initSpliceView;

		[NonSerializedAttribute]
		protected FlexColor _initColor;


		#endregion NonSerialized

		#endregion Serialized

		#region ctors
		// Sets only the common flags; the lists and the initial values stay at their defaults.
		public OccNSpecialComponentBase()
		{
			Initialize();
		}

		// Copies only the library ID and version, so SpliceTable and SpliceReport stay null unless
		// StoreSpliceTable is called later.
		public OccNSpecialComponentBase(FlexNailboard nailboard, Designer.OccSpecialComponentBase middlePoint)
			: base(nailboard, middlePoint)
		{
			Initialize();
			_libID = middlePoint.LibID;
			_libVersion = middlePoint.LibVersion;
		}

		// fuseEntries must not be null, because StoreSpliceTable loops over it.
		public OccNSpecialComponentBase(FlexNailboard nailboard, Flex2DDrawingInputs inputs, Designer.OccSpecialComponentBase occFuse, List<BaseReportEntry> fuseEntries)
			: base(nailboard, occFuse)
		{
			Initialize();

			_libID = occFuse.LibID;
			_libVersion = occFuse.LibVersion;
			_elOptions = new List<string>(occFuse.ElOptions.ElOptionsIds);
			_supplierID = occFuse.SupplierID;

			// Connecting points come from the library entity; an empty list makes the library pool
			// run CorrectCNInfo on that entity, and the list is then read again.
			if (occFuse.GetLibEntity() is Lib.SpecialComponentBase spliceLib)
			{
				_supplierID = occFuse.SupplierID;
				_connectingPoints = spliceLib.ConnectingPoints;
				if (_connectingPoints.Count == 0)
				{
					_organizer.LibraryPool.CorrectCNInfo(_organizer, spliceLib);
					_connectingPoints = spliceLib.ConnectingPoints;
				}
			}
			// These three values are used later, when Create2DRenderable builds the renderable;
			// the splice view follows the nailboard's current display configuration.
			_initRadius = (float)occFuse.Size_VH.NumVal;
			_initColor = occFuse.Color;
			_initSpliceView = nailboard.CurrentDisplayConfiguration.Splice.Place;

			// Only Pin entries are kept, each as a SpliceRow and as a ReportEntryLight.
			StoreSpliceTable(fuseEntries);

			_pinCountNr = GetRapidPinCountNr(occFuse);

			_LeadTime = occFuse.LeadTime.Clone();
			_CostPerItem = occFuse.CostPerItem.Clone();
			_ManufacturingColor = occFuse.ManufacturingColor.Clone();
			_MinimumOrderQuantity = occFuse.MinimumOrderQuantity.Clone();
			_Temperature = occFuse.Temperature.Clone();
			_WeightPerItem = occFuse.WeightPerItem.Clone();
		}

		// Runs in every constructor, after the base constructor, to mark the occurrence as
		// independent, visible in the tree and of type nSPECIAL_COMPONENTS.
		private void Initialize()
		{
			_independent = true;
			_treeNodeVisible = true;
			_type = OCC_TYPE.nSPECIAL_COMPONENTS;
		}

		#endregion ctors

		// Slaved OccNPinSplice occurrences, with nulls and dummy pins removed.
		public IEnumerable<IDrawingPin> GetConnectedPins()
		{
			return ParentOrganizer.GetSlavedOccs<OccNPinSplice, OccNPinSplice>(this).WhereNotNull().WhereNot(pin => pin.IsDummyPin);
		}

		#region INailboardOccurrence

		// Linear search by View; the first match wins, and null is returned when no list is stored
		// or nothing matches.
		public virtual ConnectingPointInfo GetConnectingPointInfo(string prevId)
		{
			if (_connectingPoints == null)
				return null;
			foreach (ConnectingPointInfo connPointInfo in _connectingPoints)
			{
				if (connPointInfo.View == prevId)
					return connPointInfo;
			}
			return null;
		}

		#endregion INailboardOccurrence

		// Gives an angle in radians from the first and the last master control path. With a single
		// path both are the same, so both neighbour points coincide and the Center-based branch is
		// taken. Example: neighbours (2,0) and (0,0) give Atan2(0,2) = 0; if both are (0,0) and
		// Center is (0,1), the result is Atan2(1,0) = π/2.
		protected float ComputeRotation()
		{
			OccNControlPath attachedPath = _organizer.GetMasterOccs(this).OfType<OccNControlPath>().FirstOrDefault();
			OccNControlPath detachedPath = _organizer.GetMasterOccs(this).OfType<OccNControlPath>().LastOrDefault();

			// No master path, or neither path ends at this occurrence, gives a rotation of 0.
			if (attachedPath == null || detachedPath == null)
			{ return 0; }

			Point3 otherPoint = GetClosestControlPointFromPath(attachedPath);
			Point3 thisPoint = GetClosestControlPointFromPath(detachedPath);

			if (!thisPoint.IsValid() || !otherPoint.IsValid())
			{
				return 0;
			}

			// Points closer than 1e-05 count as the same point, so the direction is taken from
			// that point toward Center instead of between the two points.
			if (Math2D.GetPointPointDistance(thisPoint, otherPoint) < 1e-05f)
			{
				return (float)(Math.Atan2(Center.y - thisPoint.y, Center.x - thisPoint.x));
			}
			else
			{
				return (float)(Math.Atan2(thisPoint.y - otherPoint.y, thisPoint.x - otherPoint.x));
			}
		}

		// Finds the control point next to this occurrence on the path. It needs at least two
		// points, and the path must start or end exactly at Center: a start at Center gives the
		// second point, an end at Center gives the second-to-last. Otherwise it returns
		// Point3.Invalid.
		private Point3 GetClosestControlPointFromPath(OccNControlPath path)
		{
			var controlPointList = path.GetPathControlPoints().OfType<OccNControlPoint>().ToList();

			if (controlPointList.Count > 1)
			{
				if (controlPointList[0] == null || controlPointList[1] == null)
					return Point3.Invalid;

				if (controlPointList[0].Center == Center)
					return controlPointList[1]?.Center ?? Point3.Invalid;
				else if (controlPointList[controlPointList.Count - 1].Center == Center)
					return controlPointList[controlPointList.Count - 2]?.Center ?? Point3.Invalid;
			}

			return Point3.Invalid;
		}

		public override Point3 GetHookUpDefaultPosition()
		{
			return Center;
		}

		// The checks run in order and the first match decides: Supplier and Manufacturer are
		// always shown, Name is never shown, and library properties are shown. Color and Size_VH
		// appear only outside splice view, and their Splice twins only in splice view. All other
		// properties are left to the base class.
		public override bool ShowProperty(string propertyName)
		{
			if (propertyName == nameof(Supplier))
			{
				return true;
			}

			if (propertyName == nameof(Manufacturer))
			{
				return true;
			}

			if (propertyName == nameof(Name))
			{
				return false;
			}

			if (IsMyLibraryProperty(propertyName, true, true))
			{
				return true;
			}

			if (propertyName == nameof(Color) || propertyName == nameof(Size_VH))
			{
				return !ShowSplices;
			}

			if (propertyName == nameof(SpliceColor) || propertyName == nameof(SpliceSize_VH))
			{
				return ShowSplices;
			}

			return base.ShowProperty(propertyName);
		}

		public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
		{
			// Built from the _init values set by the conversion constructor, so an occurrence made
			// by another constructor gets their defaults.
			R2DNSpecialComponentPoint fuseRndr = CreateMyRenderable(_initCenter, GetControlPointSize(null), _initSpliceView, _initRadius, _initColor, true);
			parentRndr.Add(fuseRndr);
			AddRenderable(fuseRndr);
			AssignLayer(zorderMan);
		}

		protected abstract R2DNSpecialComponentPoint CreateMyRenderable(Point3 center, float size, bool spliceView, float componentSize, FlexColor Color, bool register);

		public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
		{
			return this;
		}

		public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
		{
			// The cast throws if occ is not an OccNSpecialComponentBase. Splice view is turned off
			// while the base update runs, then set to the source's value rather than this
			// occurrence's earlier value.
			bool showSplices = ((OccNSpecialComponentBase)occ).ShowSplices;
			ShowSplices = false;
			base.UpdateMeByOcc(occ, data);
			ShowSplices = showSplices;
		}

		// Kept only on the renderable: without one, the getter gives false and the setter does
		// nothing.
		public override bool DisplayAsNativePoint
		{
			get
			{
				return GetRenderable() is R2DNSpecialComponentPoint rndr && rndr.SpliceView;
			}

			set
			{
				if (GetRenderable() is R2DNSpecialComponentPoint rndr)
				{
					rndr.SpliceView = value;
				}
			}
		}

		public override void AfterFullLoaded(bool graphicsLoaded)
		{
			base.AfterFullLoaded(graphicsLoaded);

			// Report entries from documents with a compatibility version below 10.5 are upgraded
			// after the base loading is done.
			if (_organizer.CompatibilityVersion < new Version(10, 5))
			{
				ReportColumnService.UpgradeReportEntryLightList(_spliceReport);
			}
		}

		public abstract SpecialComponentTypeOcc SpecialComponentType { get; }

		// Slots are filled in column order for visible columns only. If ColsCount is larger than
		// the visible count, the last slots stay null: 5 columns with 3 visible give [a, b, c,
		// null, null].
		public string[] GetContentRow(SpliceRow spliceRow, TableColumns cols)
		{
			int index = 0;
			string[] content = new string[cols.ColsCount()];

			foreach (TableColumnSetting col in cols)
			{
				if (col.Visible)
				{
					content[index++] = GetValueForColumn(col.Name, spliceRow);
				}
			}

			return content;
		}

		// A standard property is formatted by OccNTable.GetCellContent, then a user-defined
		// property by FormatPropertyForUI; a column in neither gives an empty string. The array is
		// sized the same way as in the SpliceRow overload.
		public string[] GetContentRow(ReportEntryLight entry, TableColumns cols)
		{
			int index = 0;
			string[] content = new string[cols.ColsCount()];

			foreach (TableColumnSetting col in cols)
			{
				if (col.Visible == false)
					continue;

				string ret = string.Empty;
				if (entry.Properties.ContainsKey(col.Name))
				{
					ret = OccNTable.GetCellContent(entry, col.Name);
				}
				else if (entry.UserDefinedProperties.ContainsKey(col.Name))
				{
					ret = OccNTable.FormatPropertyForUI(entry.UserDefinedProperties[col.Name]);
				}

				ret = QUADATO.Harness.Core.Utils.Utils.RemoveNewLineFromString(ret);

				content[index++] = ret;
			}

			return content;
		}

		// Maps a column name to a SpliceRow field; unknown names give an empty string. Seal, Plug
		// and Terminal read the same fields as SealInternalNr, PlugInternalNr and
		// TerminatorInternalNr.
		private string GetValueForColumn(string columnName, SpliceRow spliceRow)
		{
			string content = string.Empty;
			LRS lrs = Singleton<LRS>.Instance;

			switch (columnName)
			{
				case "PinFrom":
					content = spliceRow.PinName;
					break;

				case "WireName":
					content = spliceRow.WireName;
					break;

				case "Length":
					content = spliceRow.WireLengthStr;
					break;

				case "StripLength":
					content = spliceRow.WireStripLengthStr;
					break;

				case "CoatingLength":
					content = spliceRow.WireCoatingLengthStr;
					break;

				case "CoatingMaterial":
					// A user translation for the enum key takes priority; otherwise the LRS enum
					// text is used.
					string crmId = lrs.GetEnum<CoatingMaterial>("PropGrid", spliceRow.WireCoatingMaterial);
					if (Singleton<UserTranslation>.Instance.ContainsString("PropGrid", lrs.GetEnumLRSKey(spliceRow.WireCoatingMaterial)))
					{
						content = Singleton<UserTranslation>.Instance["PropGrid", lrs.GetEnumLRSKey(spliceRow.WireCoatingMaterial)];
					}
					else
					{
						content = lrs.GetEnum("PropGrid", typeof(CoatingMaterial), spliceRow.WireCoatingMaterial);
					}
					break;

				case "ColorCode":
					content = spliceRow.WireColorCode;
					break;

				case "MaterialCode":
					content = spliceRow.WireMaterial;
					break;

				case "Imprint":
					content = spliceRow.WireImprint;
					break;

				case "CableName":
					content = spliceRow.WireCableName;
					break;

				case "WireElOption":
					content = spliceRow.WireElOption;
					break;

				case "TerminatorInternalNr":
					content = spliceRow.TermPartNumber;
					break;

				case "TerminatorVariant":
					content = spliceRow.TermVariant;
					break;

				case "TerminatorSupplier":
					content = spliceRow.TermSupplier;
					break;

				case "TerminatorManufacturer":
					content = spliceRow.TermManufacturer;
					break;

				case "TerminatorMaterial":
					content = spliceRow.TermMaterial;
					break;

				case "SealInternalNr":
					content = spliceRow.SealPartNumber;
					break;

				case "SealVariant":
					content = spliceRow.SealVariant;
					break;

				case "SealSupplier":
					content = spliceRow.SealSupplier;
					break;

				case "SealManufacturer":
					content = spliceRow.SealManufacturer;
					break;

				case "PlugInternalNr":
					content = spliceRow.PlugPartNumber;
					break;

				case "PlugVariant":
					content = spliceRow.PlugVariant;
					break;

				case "PlugSupplier":
					content = spliceRow.PlugSupplier;
					break;

				case "PlugManufacturer":
					content = spliceRow.PlugManufacturer;
					break;

				case "Applicator":
					content = spliceRow.ApplicatorName;
					break;

				case "ApplicatorVariant":
					content = spliceRow.ApplicatorVariant;
					break;

				case "ApplicatorID":
					content = spliceRow.ApplicatorID;
					break;

				case "ApplicatorCrimpForce":
					content = spliceRow.ApplicatorCrimpForce;
					break;

				case "ApplicatorToolOptions":
					content = spliceRow.ApplicatorToolsOptions;
					break;

				case "PinTo":
					content = spliceRow.DestPinName;
					break;

				case "ConnectorTo":
					content = spliceRow.DestPartName;
					break;

				case "Seal":
					content = spliceRow.SealPartNumber;
					break;

				case "Plug":
					content = spliceRow.PlugPartNumber;
					break;
				case "Terminal":
					content = spliceRow.TermPartNumber;
					break;
				case "ERPNr":
					content = spliceRow.ErpNumber;
					break;
			}

			// Line breaks are removed so each value stays on one table line.
			content = QUADATO.Harness.Core.Utils.Utils.RemoveNewLineFromString(content);
			return content;
		}

		// Replaces both lists, dropping earlier content, and skips every entry that is not of type
		// Pin. Keys missing from an entry leave the row's defaults. Some report keys differ from
		// the table column names, such as ParentCable, Option and WireTerminalManufacturer.
		protected void StoreSpliceTable(List<BaseReportEntry> spliceEntries)
		{
			_spliceTable = new SpliceRowList();
			_spliceReport = new ReportEntryLightList();

			foreach (var reportEntry in spliceEntries)
			{
				if (reportEntry.Type == ReportType.Pin)
				{
					SpliceRow row = new SpliceRow();
					// No OccName gives NotConnectedPin; OccName with OccID gives Connected;
					// OccName without OccID gives NotConnectedWire.
					if (!reportEntry.Properties.ContainsKey("OccName"))
					{
						row.Connected = PinWireConnection.NotConnectedPin;
					}
					else
					{
						row.Connected = reportEntry.Properties.ContainsKey("OccID") ? PinWireConnection.Connected : PinWireConnection.NotConnectedWire;
					}
					if (reportEntry.Properties.ContainsKey("PinFrom"))
					{
						row.PinName = reportEntry.Properties["PinFrom"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("WireName"))
					{
						row.WireName = reportEntry.Properties["WireName"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("Length"))
					{
						// Only the number is kept, as a float, while the strip and coating lengths
						// keep cloned ValueHolders.
						row.WireLength = (float)reportEntry.Properties["Length"].ValueHolder.NumVal;
					}
					if (reportEntry.Properties.ContainsKey("StripLength"))
					{
						row.WireStripLength = reportEntry.Properties["StripLength"].ValueHolder.Clone();
					}
					if (reportEntry.Properties.ContainsKey("CoatingLength"))
					{
						row.WireCoatingLength = reportEntry.Properties["CoatingLength"].ValueHolder.Clone();
					}
					if (reportEntry.Properties.ContainsKey("CoatingMaterial"))
					{
						// The material comes from a persistent tag on the property, not from its
						// value; a missing tag or a failed parse leaves the row's default.
						if (reportEntry.Properties["CoatingMaterial"].PersistentTags.ContainsKey("CoatingMaterial"))
						{
							if (Enum.TryParse(reportEntry.Properties["CoatingMaterial"].PersistentTags["CoatingMaterial"].ToString(), out CoatingMaterial enumVal))
							{
								row.WireCoatingMaterial = enumVal;
							}
						}
					}
					if (reportEntry.Properties.ContainsKey("ColorCode"))
					{
						row.WireColorCode = reportEntry.Properties["ColorCode"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("MaterialCode"))
					{
						row.WireMaterial = reportEntry.Properties["MaterialCode"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("Imprint"))
					{
						row.WireImprint = reportEntry.Properties["Imprint"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("ParentCable"))
					{
						row.WireCableName = reportEntry.Properties["ParentCable"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("Option"))
					{
						row.WireElOption = reportEntry.Properties["Option"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("TerminatorVariant"))
					{
						row.TermVariant = reportEntry.Properties["TerminatorVariant"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("TerminatorSupplier"))
					{
						row.TermSupplier = reportEntry.Properties["TerminatorSupplier"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("WireTerminalManufacturer"))
					{
						row.TermManufacturer = reportEntry.Properties["WireTerminalManufacturer"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("TerminatorMaterial"))
					{
						row.TermMaterial = reportEntry.Properties["TerminatorMaterial"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("PlugVariant"))
					{
						row.PlugVariant = reportEntry.Properties["PlugVariant"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("SealVariant"))
					{
						row.SealVariant = reportEntry.Properties["SealVariant"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("PlugSupplier"))
					{
						row.PlugSupplier = reportEntry.Properties["PlugSupplier"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("SealSupplier"))
					{
						row.SealSupplier = reportEntry.Properties["SealSupplier"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("PlugManufacturer"))
					{
						row.PlugManufacturer = reportEntry.Properties["PlugManufacturer"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("SealManufacturer"))
					{
						row.SealManufacturer = reportEntry.Properties["SealManufacturer"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("Applicator"))
					{
						row.ApplicatorName = reportEntry.Properties["Applicator"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("ApplicatorVariant"))
					{
						row.ApplicatorVariant = reportEntry.Properties["ApplicatorVariant"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("ApplicatorID"))
					{
						row.ApplicatorID = reportEntry.Properties["ApplicatorID"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("ApplicatorCrimpForce"))
					{
						row.ApplicatorCrimpForce = reportEntry.Properties["ApplicatorCrimpForce"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("ApplicatorToolOptions"))
					{
						row.ApplicatorToolsOptions = reportEntry.Properties["ApplicatorToolOptions"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("PinTo"))
					{
						row.DestPinName = reportEntry.Properties["PinTo"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("ConnectorTo"))
					{
						row.DestPartName = reportEntry.Properties["ConnectorTo"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("Seal"))
					{
						row.SealPartNumber = reportEntry.Properties["Seal"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("Plug"))
					{
						row.PlugPartNumber = reportEntry.Properties["Plug"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("Terminator"))
					{
						row.TermPartNumber = reportEntry.Properties["Terminator"].ValueString();
					}
					if (reportEntry.Properties.ContainsKey("ERPNr"))
					{
						row.ErpNumber = reportEntry.Properties["ERPNr"].ValueString();
					}
					// Both lists are added to in the same step, which keeps their indexes aligned.
					_spliceTable.Add(row);
					_spliceReport.Add(new ReportEntryLight(reportEntry));
				}
			}
		}

		// Returns -1 for a null occurrence, otherwise the number of its pins.
		protected int GetRapidPinCountNr(Designer.OccSpecialComponentBase splice)
		{
			int count = -1;

			if (splice != null)
			{
				count = splice.Pins.Count();
			}

			return count;
		}

		#region ISpecialComponentTableSource

		public virtual SpliceRowList SpliceTable => _spliceTable;

		public virtual ReportEntryLightList SpliceReport => _spliceReport;

		// The first slaved shrink tube overlap, or null when there is none or it is not an
		// IUVPShrinkOverlap; HasShrinkOverlap tests this.
		public IUVPShrinkOverlap ShrinkTubingOverlap => ParentOrganizer.GetSlavedOccsFirstIs<OccNShrinkTubeOverlap>(this) as IUVPShrinkOverlap;

		#endregion ISpecialComponentTableSource
		#region IDrawingSplice

		// Lists the slaved component symbols first and this occurrence last.
		public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
		{
			var retList = new List<IDrawingGraphicalOccurrence>();

			foreach (var symbol in Nailboard.GetSlavedOccsIs<OccNBaseComponentSymbol, OccNBaseComponentSymbol>(this))
			{
				retList.Add(symbol);
			}

			retList.Add(this);

			return retList;
		}

		public IEnumerable<OccNBaseComponentTable> GetTables()
		{
			return Nailboard.GetSlavedOccs<OccNBaseComponentTable, OccNBaseComponentTable>(this);
		}

		public IEnumerable<OccNBaseComponentSymbol> GetSymbols()
		{
			return Nailboard.GetSlavedOccs<OccNBaseComponentSymbol, OccNBaseComponentSymbol>(this);
		}

		public bool HasShrinkOverlap => ShrinkTubingOverlap != null;

		// Null when there is no SpecialComponentBase library entity or it has no AddOnLen;
		// StripLength below behaves the same way.
		public ValueHolder AddOnLength => (GetLibEntity() as SpecialComponentBase)?.AddOnLen?.ValueHolder;

		public ValueHolder StripLength => (GetLibEntity() as SpecialComponentBase)?.StripLen?.ValueHolder;

		#endregion

		#region ILibraryPart

		// Joins library ID, version and supplier ID with '#', so ID "X", version 3 and supplier
		// "Y" give "X#3#Y".
		public string GetLibKey()
		{
			return _libID + "#" + _libVersion + "#" + _supplierID;
		}

		#endregion
	}
}
