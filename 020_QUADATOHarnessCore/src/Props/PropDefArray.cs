/*
 * Keeps one sorted registry of property definitions, keyed by PropID, that joins a fixed table of
 * built-in properties with the properties reported by the library provider. The built-in table's
 * array order defines the FLEX_PROPERTY numbering. Two maps, rebuilt on every load, translate
 * between enum values and registry entries. A single lazily created instance builds the
 * display-name table once, loads the registry, and reloads it before each library change.
 * Subscribers to DataChanged learn when a load that reached the provider has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.Core.Props
{
	/// <summary>
	/// Entries are ordered by PropID, so enumerating the registry or Iterator follows PropID
	/// ordering rather than insertion order.
	/// </summary>
	public class PropDefArray : SortedDictionary<PropID, PropDef>, IReportable<PropDef>
	{
		/// <summary>
		/// Maps each FLEX_PROPERTY value to the key of its built-in entry. It is replaced on every
		/// Load, and GetPropID and GetProperty read it.
		/// </summary>
		private Dictionary<FLEX_PROPERTY, PropID> _flexisProps;
		/// <summary>
		/// Reverse of _flexisProps, keyed by the PropDef objects from the built-in table. Lookups
		/// only succeed for those objects, or for ones the PropDef type treats as equal.
		/// </summary>
		private Dictionary<PropDef, FLEX_PROPERTY> _propToEnum;

		//Display text to hold human readable names in given Language
		private readonly Dictionary<string, string> _lang;

		/// <summary>
		/// Pairs a built-in PropDef with the text used as its display name. The PropDef is created
		/// once, so the same object is reused on every reload.
		/// </summary>
		private class PropDefNamed
		{
			public readonly PropDef propDef;
			public readonly string humanName;

			/// <summary>
			/// The hash argument becomes the definition's Name. That Name is the key into _lang,
			/// and it is the value that GetNamesGuids returns.
			/// </summary>
			public PropDefNamed(string humanName, string hash, UNIT_CLASS unitClass, PROP_TYPE type)
			{
				propDef = new PropDef {Name = hash, Unit_Class = unitClass, Type = type};
				this.humanName = humanName;
			}	
		}

		/// <summary>
		/// Backing field for Instance. It is null until first access.
		/// </summary>
		private static PropDefArray _instance;
		/// <summary>
		/// The position of each entry is its FLEX_PROPERTY value: entry i is registered as
		/// (FLEX_PROPERTY)i. New entries therefore go at the end, because inserting or reordering
		/// would renumber every later enum value.
		/// </summary>
		private readonly PropDefNamed[] _flexPropretyDefinitions = new []
		{
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Core_size", "Core_size"], "25690e", UNIT_CLASS.AREA, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Diameter", "Diameter"], "3a80de", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Outside_Diameter", "Outside_Diameter"], "7fb35a", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Height", "Height"], "12ddb1", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Width", "Width"], "8fcac0", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Bend_Radius", "Bend_Radius"], "d62eac", UNIT_CLASS.COUNT, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Add_on_Length", "Add_on_Length"], "2485bc", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Strip_Length", "Strip_Length"], "d2561c", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Thickness", "Thickness"], "6c37b5", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Overlap", "Overlap"], "342e75", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Embeded_Length", "Embeded_Length"], "bdeb4b", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "In_BOM", "In_BOM"], "941426", UNIT_CLASS.BOOL, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Cost/item", "Cost/item"], "cdd704", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Cost/unit", "Cost/unit"], "b2e589", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Weight/item", "Weight/item"], "4ffd1f", UNIT_CLASS.MASS, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Weight/unit", "Weight/unit"], "070cf3", UNIT_CLASS.MASS_PER_LENGTH, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Max_Voltage", "Max_Voltage"], "057105", UNIT_CLASS.VOLTAGE, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Max_Current", "Max_Current"], "83c896", UNIT_CLASS.CURRENT, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Max_Resistance", "Max_Resistance"], "36c0f1", UNIT_CLASS.RESISTANCE, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Max_Temperature", "Max_Temperature"], "45d07f", UNIT_CLASS.TEMPERATURE, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Material", "Material"], "a0aca1", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Finishing", "Finishing"], "605f52", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Material_Code", "Material_Code"], "f5e9a7", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Label", "Label"], "6447df", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Color", "Color"], "f99e96", UNIT_CLASS.COLOR, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Color_code", "Color_code"], "815a51", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Splice_Type", "Splice_Type"], "c9d337", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Gender", "Gender"], "3e88d1", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Connector_options", "Connector_options"], "6232c8", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Fill_Ratio", "Fill_Ratio"], "47f18c", UNIT_CLASS.PERCENT, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Pin_Count", "Pin_Count"], "1c6f2d", UNIT_CLASS.COUNT, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Last_modified", "Last_modified"], "82ddef", UNIT_CLASS.DATETIME, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Created", "Created"], "480e29", UNIT_CLASS.DATETIME, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Description", "Description"], "af5e68", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			// The VERSION class is a number shown by its own text (no unit): NUMBER; EXTENSION lets the
			// registered VersionPropGenerator set a new version up (1.00), as PropGeneratorManager intends.
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Version", "Version"], "c512d5", UNIT_CLASS.NUMBER, PROP_TYPE.DATA | PROP_TYPE.STRING | PROP_TYPE.EXTENSION),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Status", "Status"], "6ca211", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Owner", "Owner"], "cdcb26", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Family", "Family"], "573afd", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "With_protection", "With_protection"], "ce0dad", UNIT_CLASS.BOOL, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Cable_type", "Cable_type"], "24b0ab", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Wire_count", "Wire_count"], "1d8711", UNIT_CLASS.COUNT, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Imprint", "Imprint"], "3af31e", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Fixed_Lengths", "Fixed_Lengths"], "d9eb6f", UNIT_CLASS.BOOL, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Shrink_diameter", "Shrink_diameter"], "333aef", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Knitted_density", "Knitted_density"], "333aee", UNIT_CLASS.PERCENT, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Crossing", "Crossing"], "333aed", UNIT_CLASS.COUNT, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Lead_time", "Lead_time"], "444aef", UNIT_CLASS.TIME, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Min_order_quantity", "Min_order_quantity"], "444ae3", UNIT_CLASS.COUNT, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "El_Class", "Electrical class"], "44aae2", UNIT_CLASS.STRING, PROP_TYPE.DATA),

			new PropDefNamed(Singleton<LRS>.Instance["Core", "Applicator_id", "Applicator Id"], "555aef", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Crimp_force", "Crimp force"], "555aee", UNIT_CLASS.FORCE, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Tool_settings", "Tool settings"], "555aed", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Pulloff_Force", "Pull-off force"], "555aec", UNIT_CLASS.FORCE, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Cavity_size", "Cavity size"], "555aeb", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
      
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Conn_type", "Connector type"], "555aea", UNIT_CLASS.STRING, PROP_TYPE.DATA_CACHED),

			new PropDefNamed(Singleton<LRS>.Instance["Core", "Length_correction", "Length correction"], "555aeG", UNIT_CLASS.PERCENT, PROP_TYPE.DATA),

			new PropDefNamed(Singleton<LRS>.Instance["Core", "Schematic_symbol", "Schematic symbol"], "666aef", UNIT_CLASS.STRING, PROP_TYPE.DATA_CACHED),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Wire_strands", "Strands"], "666aff", UNIT_CLASS.STRING, PROP_TYPE.DATA),

			new PropDefNamed(Singleton<LRS>.Instance["Core", "Wire_Insulation", "Wire_Insulation"], "661bff", UNIT_CLASS.BOOL, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Terminal_InsulationCrimp", "Terminal_InsulationCrimp"], "661cff", UNIT_CLASS.BOOL, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Strip_color", "Stripe color"], "661d10", UNIT_CLASS.COLOR, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Erp_Number", "ERP Number"], "661d11", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Material_3D", "Material_3D"], "661d12", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Pattern", "Pattern"], "661d13", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Last_changed_by", "Last_changed_by"], "6c98ab", UNIT_CLASS.STRING, PROP_TYPE.DATA),

			new PropDefNamed("L", "2569ff", UNIT_CLASS.STRING, PROP_TYPE.PR_CABLE),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Resistance", "Resistance"], "36c0f2", UNIT_CLASS.RESISTIVITY, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Max_power_dissipation", "Max_power_dissipation"], "36c0f3", UNIT_CLASS.POWER, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Capacity", "Capacity"], "36c0f4", UNIT_CLASS.CAPACITY, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Time_to_respond", "Time_to_respond"], "36c0f5", UNIT_CLASS.TIME, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Consumption", "Consumption"], "36c0f6", UNIT_CLASS.POWER, PROP_TYPE.DATA),

			new PropDefNamed(Singleton<LRS>.Instance["PartName", "PartName"], "dbaf17", UNIT_CLASS.STRING, PROP_TYPE.DATA_LIST),
			new PropDefNamed(Singleton<LRS>.Instance["Category", "Category"], "1883e5", UNIT_CLASS.STRING, PROP_TYPE.DATA_LIST),
			new PropDefNamed(Singleton<LRS>.Instance["SupplierCompany", "SupplierCompany"], "c716cf", UNIT_CLASS.STRING, PROP_TYPE.DATA_LIST),
			new PropDefNamed("PartGUID", "4effb1", UNIT_CLASS.STRING, PROP_TYPE.PR_CABLE),
			new PropDefNamed(Singleton<LRS>.Instance["Tag", "Tag"], "fb14ef", UNIT_CLASS.STRING, PROP_TYPE.DATA_LIST),
			new PropDefNamed(Singleton<LRS>.Instance["Type", "Type"], "45a9be", UNIT_CLASS.STRING, PROP_TYPE.PR_CABLE),
			new PropDefNamed(Singleton<LRS>.Instance["ManufacturerCompany", "ManufacturerCompany"], "aaaaaa", UNIT_CLASS.STRING, PROP_TYPE.DATA_LIST),
			new PropDefNamed(Singleton<LRS>.Instance["PartVariant", "PartVariant"], "c39f56", UNIT_CLASS.STRING, PROP_TYPE.DATA_LIST),
			new PropDefNamed(Singleton<LRS>.Instance["FixedLength", "Fixed length"], "c39f57", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
			// GEN_DATA and PART_TYPE_DATA_ID (019 PropsUpgrade): their stored
			// names continue the series above.
			new PropDefNamed(Singleton<LRS>.Instance["GenData", "Generated data"], "c39f58", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["PartTypeDataId", "Part type data id"], "c39f59", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			// LENGTH and OFFSET (025) continue the series too.
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Length", "Length"], "c39f5a", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "Offset", "Offset"], "c39f5b", UNIT_CLASS.LENGTH, PROP_TYPE.DATA),
			// GUID_REFER, EMD_ARTICLE_NAME, EMD_PARTNAME, TEMPLATE_WIRE_DIMENSION (019 PropsUpgrade).
			new PropDefNamed(Singleton<LRS>.Instance["Core", "GuidRefer", "Referred part GUID"], "c39f5c", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "EmdArticleName", "Article name (master data)"], "c39f5d", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "EmdPartName", "Part name (master data)"], "c39f5e", UNIT_CLASS.STRING, PROP_TYPE.DATA),
			new PropDefNamed(Singleton<LRS>.Instance["Core", "TemplateWireDimension", "Wire cross section"], "c39f5f", UNIT_CLASS.AREA, PROP_TYPE.DATA),
		};

		/// <summary>
		/// Private, so instances come only through Instance. Building the instance also loads the
		/// registry and subscribes to library changes.
		/// </summary>
		private PropDefArray()
		{
			// LoadFlexisProps casts each array index to FLEX_PROPERTY, so the table length must
			// equal the largest enum value plus one. For example, if the enum's highest value is
			// 90, the array needs 91 entries.
			RedPillMod.Assert(_flexPropretyDefinitions.Length == Enum.GetValues(typeof(FLEX_PROPERTY)).Cast<int>().Max() + 1,
				"dev.maintainer", 
				" OOps. FLEX_PROPERTY Enum has different length than PropDefArray -> have to correspond to each other. ");

			// The table is sized to the built-in count because it holds only built-in names, keyed
			// by stored Name. If two entries share a Name, the later one's display text wins.
			_lang = new Dictionary<string, string>(_flexPropretyDefinitions.Length);
			foreach (var prop in _flexPropretyDefinitions)
			{
				_lang[prop.propDef.Name] = prop.humanName;
			}

			// Load runs before the event subscription. The registry is therefore filled before any
			// library change can trigger a reload.
			Load();
			Log.WriteVerbose($"PropDefArray.Singleton.ctor - PropDefArray(Singleton) started correctly");
			// Subscribing here happens once, because the constructor runs only once per process
			// through Instance.
			Singleton<EventProvider>.Instance.RegisterBefore(NamedEvents.Library_Changed, BeforeLibChanged);
		}

		public static PropDefArray Instance => _instance ?? (_instance = new PropDefArray());

		/// <summary>
		/// Runs before the Library_Changed event is delivered. It rebuilds the registry so that it
		/// reflects the library provider. The event argument is not inspected.
		/// </summary>
		private void BeforeLibChanged(object sender, EPCancelEventArg e)
		{
			Load();
		}

		/// <summary>
		/// Rebuilds the registry from scratch. Built-ins are added first, so any library property
		/// whose PropID matches a built-in is skipped by the Contains check below, and the built-in
		/// definition stays.
		/// </summary>
		public void Load()
		{
			Clear();
			LoadFlexisProps();

			// Without a provider, the method returns with only the built-ins loaded and
			// DataChanged is not raised.
			if (!LibrarySystem.LibraryProviderExists)
				return;

			// A failure while reading provider properties is logged and swallowed. Properties
			// added before the failure stay in the registry, and DataChanged is still raised.
			try
			{
				foreach (PropDef propDef in LibrarySystem.Provider.GetAllProperties())
				{
					if (!Contains(propDef))
					{
						Add(propDef);
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteException(ex);
			}
			OnDataChange();
		}

		/// <summary>
		/// Both maps are replaced rather than cleared, so the entries always match the current
		/// table. base.Add throws if two built-in definitions produce the same PropID.
		/// </summary>
		private void LoadFlexisProps()
		{
			_flexisProps = new Dictionary<FLEX_PROPERTY, PropID>();
			_propToEnum = new Dictionary<PropDef, FLEX_PROPERTY>();
			for (int i=0; i < _flexPropretyDefinitions.Length; i++)
			{
				PropDef propDef = _flexPropretyDefinitions[i].propDef;
				PropID propId = new PropID(propDef);
				base.Add(propId, propDef);
				_flexisProps.Add((FLEX_PROPERTY)i, propId);
				_propToEnum[propDef] = (FLEX_PROPERTY)i;
			}
		}

		/// <summary>
		/// Resolves each FLEX_PROPERTY value through the indexer, so the sequence is in enum order.
		/// It yields null for any value with no registered key.
		/// </summary>
		public IEnumerable<PropDef> GetSystemPropDefs()
		{
			return QUADATO.Harness.Common.Utils.Enum<FLEX_PROPERTY>.GetValues().Select(fp => this[fp]);
		}

		/// <summary>
		/// Definitions flagged DATA_OP always keep their raw Name. Other definitions get their
		/// display text when the Name matches a built-in entry, and fall back to Name otherwise.
		/// For example, the Diameter entry's PropDef returns the localized Diameter text, while a
		/// library property with an unknown Name returns that Name unchanged.
		/// </summary>
		internal string GetLocalizedName(PropDef pd)
		{
			if (!pd.Type.HasFlag(PROP_TYPE.DATA_OP) && _lang.TryGetValue(pd.Name, out string val)) 
				return val;
			return pd.Name;
		}

		/// <summary>
		/// Builds a Property for a built-in definition, with its value holder initialized and set
		/// to the given text. Instance is the same object as this, because only the singleton
		/// exists.
		/// </summary>
		public Property CreateProperty(FLEX_PROPERTY fp, string strval)
		{
			return new Property(Instance[fp], initVH: true) {ValueHolder = {StrVal = strval}};
		}

		/// <summary>
		/// Adds by deriving the key from the definition. Like SortedDictionary.Add, it throws when
		/// the key already exists, so callers check Contains first, as Load does.
		/// </summary>
		public void Add(PropDef pd)
		{
			base.Add(new PropID(pd), pd);
		}

		/// <summary>
		/// Checks presence by the PropID derived from the definition, not by object identity.
		/// </summary>
		public bool Contains(PropDef pd)
		{
			return ContainsKey(new PropID(pd));
		}

		/// <summary>
		/// Get-or-add: it returns the registered definition for the key, or creates one from the
		/// key and stores it. Repeated calls for the same key therefore return the same object.
		/// </summary>
		public PropDef Register(PropID pid)
		{
			if (!TryGetValue(pid, out PropDef retval))
			{
				retval = new PropDef(pid);
				base.Add(pid, retval);
			}
			return retval;
		}

		/// <summary>
		/// Unlike Register, a miss returns a fresh PropDef that is not stored. Each call for an
		/// unknown key yields a separate object, and the registry is left unchanged.
		/// </summary>
		public PropDef this[PROP_TYPE t, string name, UNIT_CLASS uc]
		{
			get
			{
				var pid = new PropID(t, name, uc);
				if (!TryGetValue(pid, out PropDef retval))
				{
					retval = new PropDef(pid);
				}
				return retval;
			}
		}

		/// <summary>
		/// Same as GetProperty, so an unmapped or unregistered value gives null.
		/// </summary>
		public PropDef this[FLEX_PROPERTY fp] => GetProperty(fp);

		/// <summary>
		/// Maps each built-in display text to its stored Name, covering built-ins only. Entries
		/// that share display text collapse to the one that comes later in the table.
		/// </summary>
		public Dictionary<string, string> GetNamesGuids()
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			foreach (var item in _flexPropretyDefinitions)
			{
				result[item.humanName] = item.propDef.Name;
			}
			return result;
		}

		/// <summary>
		/// Exposes the registry values live, in PropID order, so a reload during enumeration
		/// affects the caller.
		/// </summary>
		public IEnumerable<PropDef> Iterator => Values;

		public event EventHandler DataChanged;

		/// <summary>
		/// Raised at the end of a Load that got past the provider check. Callers may also raise it
		/// directly after changing entries.
		/// </summary>
		public void OnDataChange()
		{
			DataChanged?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Two lookups run in sequence. The enum is mapped to a key, which yields PropID.Empty if
		/// it is not built in, and the result is rejected by IsValid. The key is then looked up in
		/// the registry, and a miss gives null.
		/// </summary>
		public PropDef GetProperty(FLEX_PROPERTY fp)
		{
			var propId = GetPropID(fp);
			if (!propId.IsValid())
				return null;

			return TryGetValue(propId, out var retval) ? retval : null;
		}

		/// <summary>
		/// PropID.Empty stands for a value that has no built-in entry in the current maps.
		/// </summary>
		public PropID GetPropID(FLEX_PROPERTY fp)
		{
			return _flexisProps.TryGetValue(fp, out var value) ? value : PropID.Empty;
		}

		/// <summary>
		/// Returns the enum value for a built-in definition, or (FLEX_PROPERTY)(-1) for any
		/// definition outside the built-in table, such as library or registered properties.
		/// </summary>
		public FLEX_PROPERTY GetFlexProperty(PropDef pd)
		{
			return _propToEnum.TryGetValue(pd, out var value) ? value : (FLEX_PROPERTY) (-1);
		}
	}
}
