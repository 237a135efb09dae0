/*
 * Defines the serializable row types for the surface protection and harness tables, and the
 * persisted data object of the nailboard. The row classes are plain holders. Measurements in
 * Obsolete_SurfProtRow are kept as ValueHolder or float and turned into display text on demand
 * through UnitClassToString. FlexNailboardData.Init sets grid and report defaults and registers
 * removed field keys whose callbacks place legacy values into fields that have no Serialized
 * attribute. AfterFullLoaded then runs once loading is complete: it sets the translation language,
 * calls the base class and applies a fixed sequence of correction steps.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore
{
	public partial class FlexNailboard :	Flex2DDrawing,
									IFlexStudioDocumentWithDataSource
	{
		#region Local classes

		/// <summary>
		///  Obsolete classes
		/// </summary>

		[SerializedClass("surfprotrow")]
		[Serializable]
		public class Obsolete_SurfProtRow
		{
			/// <summary>
			/// Most string fields start empty and every ValueHolder field starts null, so each Str
			/// property returns an empty string until a value is assigned. RasterPosition, Pattern
			/// and ErpNr are not assigned here and keep the default null.
			/// </summary>
			public Obsolete_SurfProtRow()
			{
				_name = _harnessName =
				_type = _libraryName = _libraryVariant = _libraryVersion =
				_suppliersCompany = _supplierNr =
				_manufacturersCompany = _manufacturerNr = _internalNr = string.Empty;

				_toOrder = _lengthCorrection = _maxFillRatio = _thickness = string.Empty;
				_width = 0;

				_overlapRatio = string.Empty;

				_length = _overlapLength = 0;

				_shrinkDiameter = _costUnit = _weightItem = _weightUnit =
				_maxDiameter = _diameter = null;

				_diameterRange = _knittedDensity = _crossingsPI = string.Empty;

				_leadTime = _color = _manufacturingColor = _minimumOrderQuality =
				_temperature = _alternativeParts = _options = string.Empty;

				_length = 0;

				_sIdW = string.Empty;
			}


			#region Properties

			public string SIDW { get => _sIdW; set => _sIdW = value; }

			public string Name { get => _name; set => _name = value; }
			public string HarnessName { get => _harnessName; set => _harnessName = value; }
			public string Type { get => _type; set => _type = value; }

			public string LibraryName { get => _libraryName; set => _libraryName = value; }
			public string LibraryVariant { get => _libraryVariant; set => _libraryVariant = value; }
			public string LibraryVersion { get => _libraryVersion; set => _libraryVersion = value; }

			public string SuppliersCompany { get => _suppliersCompany; set => _suppliersCompany = value; }
			public string ManufacturersCompany { get => _manufacturersCompany; set => _manufacturersCompany = value; }
			public string SupplierNr { get => _supplierNr; set => _supplierNr = value; }
			public string ManufacturerNr { get => _manufacturerNr; set => _manufacturerNr = value; }
			public string InternalNr { get => _internalNr; set => _internalNr = value; }

			public float Length
			{
				get => _length;
				set => _length = value;
			}
			/// <summary>
			/// Formats with the length unit taken from the current settings, so the same stored
			/// number can read differently after those settings change. A length of exactly 0 is
			/// treated as unset and gives an empty string rather than a zero with a unit.
			/// </summary>
			public string LengthStr
			{
				get
				{
					if (_length == 0)
						return "";

					// The float is wrapped in a new ValueHolder with the configured unit, so it
					// can go through the same UnitClassToString path as the ValueHolder-backed
					// properties.
					return UnitClassToString(UNIT_CLASS.LENGTH, new ValueHolder(_length, (UNIT)QUADATO.Harness.Core.Settings.Settings.GetUnits().Length));
				}
			}
			public string LengthCorrection { get => _lengthCorrection; set => _lengthCorrection = value; }

			public string ToOrder { get => _toOrder; set => _toOrder = value; }
			public string MaxFillRatio { get => _maxFillRatio; set => _maxFillRatio = value; }

			public string Thickness { get => _thickness; set => _thickness = value; }
			public float Width { get => _width; set => _width = value; }

			public ValueHolder MaxDiameter
			{
				get => _maxDiameter;
				set => _maxDiameter = value;
			}
			/// <summary>
			/// A null or invalid holder yields an empty string, which is the state after
			/// construction.
			/// </summary>
			public string MaxDiameterStr
			{
				get
				{
					return UnitClassToString(UNIT_CLASS.LENGTH, _maxDiameter);
				}
			}


			public string OverlapRatio { get => _overlapRatio; set => _overlapRatio = value; }
			public float OverlapLength { get => _overlapLength; set => _overlapLength = value; }

			public ValueHolder Diameter
			{
				get => _diameter;
				set => _diameter = value;
			}
			/// <summary>
			/// Same formatting path as MaxDiameterStr, so an unset diameter shows as an empty
			/// string.
			/// </summary>
			public string DiameterStr
			{
				get
				{
					return UnitClassToString(UNIT_CLASS.LENGTH, _diameter);
				}
			}

			public ValueHolder ShrinkDiameter
			{
				get => _shrinkDiameter;
				set => _shrinkDiameter = value;
			}
			public string ShrinkDiameterStr
			{
				get
				{
					return UnitClassToString(UNIT_CLASS.LENGTH, _shrinkDiameter);
				}
			}

			public string DiameterRange { get => _diameterRange; set => _diameterRange = value; }
			public string KnittedDensity { get => _knittedDensity; set => _knittedDensity = value; }
			public string CrossingsPI { get => _crossingsPI; set => _crossingsPI = value; }

			/// <summary>
			/// Stored as a ValueHolder like the diameters, so an unset cost keeps a null reference
			/// rather than a number.
			/// </summary>
			public ValueHolder CostUnit
			{
				get => _costUnit;
				set => _costUnit = value;
			}
			public string CostUnitStr
			{
				get
				{
					return UnitClassToString(UNIT_CLASS.LENGTH, _costUnit);
				}
			}

			public ValueHolder WeightItem
			{
				get => _weightItem;
				set => _weightItem = value;
			}
			public string WeightItemStr
			{
				get
				{
					return UnitClassToString(UNIT_CLASS.LENGTH, _weightItem);
				}
			}

			public ValueHolder WeightUnit
			{
				get => _weightUnit;
				set => _weightUnit = value;
			}
			public string WeightUnitStr
			{
				get
				{
					return UnitClassToString(UNIT_CLASS.LENGTH, _weightUnit);
				}
			}

			public string LeadTime { get => _leadTime; set => _leadTime = value; }

			public string Color { get => _color; set => _color = value; }
			public string ManufacturingColor { get => _manufacturingColor; set => _manufacturingColor = value; }
			public string MinimumOrderQuality { get => _minimumOrderQuality; set => _minimumOrderQuality = value; }
			public string Temperature { get => _temperature; set => _temperature = value; }
			public string AlternativeParts { get => _alternativeParts; set => _alternativeParts = value; }
			public string Options { get => _options; set => _options = value; }
			public string RasterPosition { get => _rasterPosition; set => _rasterPosition = value; }
			public string Pattern { get => _pattern; set => _pattern = value; }
			public string ErpNr { get => _erpnr; set => _erpnr = value; }
			#endregion

			#region Fields

			/// <summary>
			/// The keys in the Serialized attributes name the entries in saved data. Changing a key
			/// would stop existing files from filling that field.
			/// </summary>
			[Serialized("sidw")]
			string _sIdW;

			[Serialized("name")]
			string _name;
			[Serialized("hname")]
			string _harnessName;
			[Serialized("type")]
			string _type;

			[Serialized("libname")]
			string _libraryName;
			[Serialized("libvariant")]
			string _libraryVariant;
			[Serialized("libver")]
			string _libraryVersion;

			[Serialized("supcomp")]
			string _suppliersCompany;
			[Serialized("supnr")]
			string _supplierNr;
			[Serialized("mancomp")]
			string _manufacturersCompany;
			[Serialized("mannr")]
			string _manufacturerNr;
			[Serialized("intnr")]
			string _internalNr;

			/// <summary>
			/// Plain float with no unit attached, so LengthStr supplies the unit when formatting,
			/// unlike the ValueHolder fields that carry their own.
			/// </summary>
			[Serialized("ln")]
			float _length;
			[Serialized("lnc")]
			string _lengthCorrection;

			[Serialized("toorder")]
			string _toOrder;
			[Serialized("maxfillr")]
			string _maxFillRatio;
			[Serialized("thick")]
			string _thickness;
			[Serialized("width")]
			float _width;
			[Serialized("maxdiam")]
			ValueHolder _maxDiameter;

			[Serialized("overlapr")]
			string _overlapRatio;
			[Serialized("overlapl")]
			float _overlapLength;

			[Serialized("diam")]
			ValueHolder _diameter;
			[Serialized("shrinkdiam")]
			ValueHolder _shrinkDiameter;
			[Serialized("diamrng")]
			string _diameterRange;
			[Serialized("kndens")]
			string _knittedDensity;
			[Serialized("crosspi")]
			string _crossingsPI;

			[Serialized("cosunit")]
			ValueHolder _costUnit;
			[Serialized("witem")]
			ValueHolder _weightItem;
			[Serialized("wunit")]
			ValueHolder _weightUnit;

			[Serialized("leadtm")]
			string _leadTime;

			[Serialized("color")]
			string _color;
			[Serialized("mcolor")]
			string _manufacturingColor;
			[Serialized("minordq")]
			string _minimumOrderQuality;
			[Serialized("temp")]
			string _temperature;
			[Serialized("altpart")]
			string _alternativeParts;
			[Serialized("opt")]
			string _options;
			[Serialized("rasterpos")]
			string _rasterPosition;
			[Serialized("pattern")]
			string _pattern;
			[Serialized("erpnr")]
			string _erpnr;
			#endregion

			#region Methods

			/// <summary>
			/// Returns an empty string for a null holder or one whose IsValid is false. Otherwise
			/// it builds a Property of the given unit class around the holder, calls SetUpStrVal
			/// and returns ValueString.
			/// </summary>
			private string UnitClassToString(UNIT_CLASS unit, ValueHolder valueVH)
			{
				if (valueVH == null || !valueVH.IsValid)
					return "";

				Property prop = new Property(unit, valueVH);
				prop.SetUpStrVal();

				return prop.ValueString();
			}
			#endregion
		}

		/// <summary>
		/// The IEnumerable constructor of List&lt;T&gt; copies the items into a new list. The
		/// Obsolete_SurfProtTable setter relies on it, and passing null to it throws
		/// ArgumentNullException.
		/// </summary>
		[SerializedClass("surfprotrowlist")]
		[Serializable]
		public class Obsolete_SurfProtRowList : List<Obsolete_SurfProtRow>
		{
			public Obsolete_SurfProtRowList() { }
			public Obsolete_SurfProtRowList(IEnumerable<Obsolete_SurfProtRow> e) : base(e) { }
		}

		/// <summary>
		/// Marked Obsolete, so any use outside these declarations produces a compiler warning. The
		/// serialized class name still lets old data be read into it.
		/// </summary>
		[SerializedClass("harnessrow")]
		[Serializable]
		[Obsolete]
		public class HarnessRow
		{
			#region Construction / Destruction

			/// <summary>
			/// All four fields start as empty strings, so readers of a fresh row never see null.
			/// </summary>
			public HarnessRow()
			{
				_name = string.Empty;
				_description = string.Empty;
				_erpNumber = string.Empty;
				_partNumber = string.Empty;
			}
			#endregion

			#region Properties

			public string Name { get => _name; set => _name = value; }
			public string Description { get => _description; set => _description = value; }
			public string ErpNumber { get => _erpNumber; set => _erpNumber = value; }
			public string PartNumber { get => _partNumber; set => _partNumber = value; }

			#endregion

			#region Fields

			/// <summary>
			/// The fields are protected, so a derived row type can read and write them directly,
			/// bypassing the properties.
			/// </summary>
			[Serialized("name")]
			protected string _name;
			[Serialized("description")]
			protected string _description;
			[Serialized("erpnum")]
			protected string _erpNumber;
			[Serialized("partnum")]
			protected string _partNumber;

			#endregion
		};

		/// <summary>
		/// The copying constructor builds a new list from any sequence of HarnessRow, leaving the
		/// source sequence untouched.
		/// </summary>
		[SerializedClass("harnessesrowlist")]
		[Serializable]
		[Obsolete]
		public class HarnessesRowList : List<HarnessRow>
		{
			public HarnessesRowList() { }
			public HarnessesRowList(IEnumerable<HarnessRow> e) : base(e) { }
		}
		#endregion

		#region class FlexNailboardData
		/// <summary>
		/// FlexNailboard data, which is serialized
		/// </summary>
		[SerializedClass("nailboardd")]
		[Serializable]
		public partial class FlexNailboardData : Flex2DDrawingData
		{
			#region Construction / Destruction
			/// <summary>
			/// Both constructors run Init, so defaults are the same whether the object is created
			/// for a nailboard or empty for loading.
			/// </summary>
			public FlexNailboardData(FlexNailboard nailboard) : base(nailboard)
			{
				Init();
			}
			public FlexNailboardData() { Init(); }

			/// <summary>
			/// The base defaults are applied first, then the nailboard ones. For example, the small
			/// grid starts with multiplier 1 and divider 4, solid pattern and the Gray25 colour,
			/// and grid angles and line widths are null. _surfProtTable and
			/// _nailboardDisplayConfiguration are not set here and stay null unless filled later.
			/// </summary>
			protected override void Init()
			{
				base.Init();

				_postDer = false;

				_nailSrc = null;
				_settings = new NailboardSettings();

				_bomTable = new Obsolete_BOMRowList();
				_wireRunTable = new Obsolete_WireRunRowList();

				_wireRunReport = new ReportEntryLightList();
				_harnessReport = new ReportEntryLightList();

				_lgridAngle = null;
				_lgridLineW = null;
				_lgridLineP = EPattern.Solid;
				_lgridLineC = FlexColor.Gray25;

				_sgridAngle = null;
				_sgridMulti = 1;
				_sgridDivid = 4;
				_sgridLineW = null;
				_sgridLineP = EPattern.Solid;
				_sgridLineC = FlexColor.Gray25;

				// Each callback stores the value it receives cast with as. A value of another type
				// therefore leaves the field null instead of throwing.
				this.AddRemovedField("nsrc", typeof(NailboardSourceList),
					value => { _nailSrc = value as NailboardSourceList; });
				this.AddRemovedField("bomtbl", typeof(Obsolete_BOMRowList),
					value => { _bomTable = value as Obsolete_BOMRowList; });
				this.AddRemovedField("wirerun", typeof(Obsolete_WireRunRowList),
					value => { _wireRunTable = value as Obsolete_WireRunRowList; });
				this.AddRemovedField("surfprottbl", typeof(Obsolete_SurfProtRowList),
					value => { _surfProtTable = value as Obsolete_SurfProtRowList; });
			}

			/// <summary>
			/// The nail source is the only member disposed here; the others are just released by
			/// nulling. base.Dispose runs last, after this class has cleared its own references.
			/// </summary>
			public override void Dispose()
			{
				if (_nailSrc != null)
					_nailSrc.Dispose();
				_nailSrc = null;

				_bomTable = null;
				_wireRunTable = null;

				_wireRunReport = null;
				_harnessReport = null;

				_lgridLineW = null;
				_sgridLineW = null;

				base.Dispose();
			}
			#endregion

			#region Fields

			/// <summary>
			/// Not persisted under its own key. It gets a value through the nsrc removed-field
			/// callback or through the NailSource setter.
			/// </summary>
			[NonSerialized]
			private NailboardSourceList _nailSrc;
			[Serialized("postder")]
			private bool _postDer;

			[Serialized("settings")]
			protected NailboardSettings _settings;

			[Serialized("nailboardStyle")]
			protected DisplayConfigurations.Nailboard.NailboardDisplayConfiguration _nailboardDisplayConfiguration;

			/// <summary>
			/// These three tables have no Serialized attribute. They receive values only through
			/// the removed-field callbacks registered in Init or through the property setters.
			/// </summary>
			protected Obsolete_BOMRowList _bomTable;
			protected Obsolete_WireRunRowList _wireRunTable;
			protected Obsolete_SurfProtRowList _surfProtTable;

			[Serialized("harnessReport")]
			protected ReportEntryLightList _harnessReport;

			[Serialized("lgridangle")]
			private ValueHolder _lgridAngle;
			[Serialized("lgridlinew")]
			private ValueHolder _lgridLineW;
			[Serialized("lgridlinep")]
			private EPattern _lgridLineP;
			[Serialized("lgridlinec")]
			private FlexColor _lgridLineC;

			[Serialized("sgridangle")]
			private ValueHolder _sgridAngle;
			[Serialized("sgridlinew")]
			private ValueHolder _sgridLineW;
			[Serialized("sgridlinep")]
			private EPattern _sgridLineP;
			[Serialized("sgridlinec")]
			private FlexColor _sgridLineC;
			[Serialized("sgriddivid")]
			private int _sgridDivid;
			[Serialized("sgridmulti")]
			private int _sgridMulti;
			#endregion

			#region Properties

			public NailboardSourceList NailSource { get => _nailSrc; set => _nailSrc = value; }
			public bool StartPostDerivation { get => _postDer; set => _postDer = value; }

			public NailboardSettings Settings { get => _settings; set => _settings = value; }

			public DisplayConfigurations.Nailboard.NailboardDisplayConfiguration NailboardDisplayConfiguration
			{
				get => _nailboardDisplayConfiguration;
				set => _nailboardDisplayConfiguration = value;
			}

			public ReportEntryLightList HarnessReport
			{
				get => _harnessReport;
				set => _harnessReport = value;
			}

			/// <summary>
			/// Read-only, and it returns the same list instance, so callers can change its contents
			/// in place.
			/// </summary>
			public List<Obsolete_BOMRow> Obsolete_BOMTable { get { return _bomTable; } }
			public List<Obsolete_WireRunRow> Obsolete_WireRunTable
			{
				get { return _wireRunTable; }
				// The setter wraps the given items in a new Obsolete_WireRunRowList. Later changes
				// to the caller's list do not reach the stored table, and passing null throws.
				set { _wireRunTable = new Obsolete_WireRunRowList(value); }
			}
			public List<Obsolete_SurfProtRow> Obsolete_SurfProtTable
			{
				// Can return null, because Init does not create this table.
				get { return _surfProtTable; }
				set { _surfProtTable = new Obsolete_SurfProtRowList(value); }
			}

			public ValueHolder LGridAngle
			{
				get => _lgridAngle;
				set => _lgridAngle = value;
			}
			public ValueHolder LGridLineW
			{
				get => _lgridLineW;
				set => _lgridLineW = value;
			}
			public EPattern LGridLineP
			{
				get => _lgridLineP;
				set => _lgridLineP = value;
			}
			public FlexColor LGridLineC
			{
				get => _lgridLineC;
				set => _lgridLineC = value;
			}
			public ValueHolder SGridAngle
			{
				get => _sgridAngle;
				set => _sgridAngle = value;
			}
			public ValueHolder SGridLineW
			{
				get => _sgridLineW;
				set => _sgridLineW = value;
			}
			public EPattern SGridLineP
			{
				get => _sgridLineP;
				set => _sgridLineP = value;
			}
			public FlexColor SGridLineC
			{
				get => _sgridLineC;
				set => _sgridLineC = value;
			}
			/// <summary>
			/// Defaults to 4 and the multiplier to 1. There is no range check, so a zero or
			/// negative value is stored as given.
			/// </summary>
			public int SGridDividing
			{
				get => _sgridDivid;
				set => _sgridDivid = value;
			}
			public int SGridMultipling
			{
				get => _sgridMulti;
				set => _sgridMulti = value;
			}
			#endregion

			#region Methods

			/// <summary>
			/// The organizer must be a FlexNailboard: the as cast gives null for any other type,
			/// and the call on it then throws. The translation language is set from Settings before
			/// the base class runs. The correction steps then follow in a fixed order, ending with
			/// the balloon relations, which use the organizer.
			/// </summary>
			internal override void AfterFullLoaded(FlexBaseOrganizer org, bool graphicsLoaded)
			{
				(org as FlexNailboard).SetTranslationLanguage(Settings);

				base.AfterFullLoaded(org, graphicsLoaded);

				CorrectRelActionsToHex2();
				CorrectIDWCondShieldPinsHex2();

				CorrectRelHarnessToHex3();

				CorrectViews(org);

				CorrectNBDispConfiguration();

				CorrectBomMasterRelationOnBalloons(org);
			}
			#endregion
		}
		#endregion
	}
}
