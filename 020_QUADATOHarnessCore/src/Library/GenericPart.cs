/*
 * Gathers everything known about a library part: its identifier, category, variant, names, links,
 * tags, validation state and a property collection. Version, BOM flag, family and license are not
 * fields; they live as entries in Properties and are read and written through it. The default
 * constructor fills the license property from the running installation unless TransferMode is on,
 * and registers removed serialized fields so older keys are routed into the current properties.
 * Name, Supplier and Manufacturer are views over PartNames, and the trial/edu/commercial flags are
 * recomputed from the license property whenever IsCommercial or CheckL runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Core.Library
{
    /// <summary>
    /// Razidlo shrneji veskere informace o dilu v knihovne
    /// </summary>
    [Serializable()]
    [SerializedClass("api_part")]
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class GenericPart : IWithRemovedFields, IDebuggerDisplayable
    {

        /// <summary>
        /// Static and shared by every instance, so switching it affects every part constructed
        /// afterwards.
        /// </summary>
        public static bool TransferMode = false; //licencovani pro lampu - mod pro import artiklu je bez licence

        /// <summary>
        /// Company recorded on the internal name entry that the Name setter creates.
        /// </summary>
        public const string INTERNALVENDOR = "*";
        
		/// <summary>
		/// Opens the part's storage for reading, loads only the preview into an entity built for
		/// the part, closes the storage, then looks the view up by ID. When StorageRead is null the
		/// handle is -1 and is still handed to LoadPreview. An unknown view ID yields an empty
		/// string.
		/// </summary>
		public static string GetViewName(GenericPart part, string viewId)
		{
			int sri = LibrarySystem.Provider.StorageRead?.StorageOpenRead(part.GuidVer) ?? -1;
			var entity = LibEntityFactory.CreateInstance(part);

			entity.LoadPreview(sri, LibrarySystem.Provider);
			LibrarySystem.Provider.StorageRead?.StorageClose(sri, false);

			var view = entity.Views.FindByID(viewId);
			return view == null ? string.Empty : view.Name;
		}

		[SerializedAttribute("cat")]
        Category _cat;

        [SerializedAttribute("id", true)]
        string _id;

        /// <summary>
        /// Version of Prop part
        /// </summary>
        [SerializedAttribute("prop_version", true)]
        int _propsVersion;

        /// <summary>
        /// Version of part Data 
        /// </summary>
        [SerializedAttribute("data_version", true)]
        int _dataVersion;

        [SerializedAttribute("props")]
        PropertyCollection _props;

        [SerializedAttribute("links")]
        GUIDVerLinkEntryList _links;

        [SerializedAttribute("names")]
        PartNameList _partnames;

		[SerializedAttribute("isVariant")]
		bool _isVariant;

        [SerializedAttribute("variant")]
        string _variant;

        //tohle mam tady proto aby nebyla serializovana [NonSerialized] ale diky public property ji lampa nebude chtit serializovat [NoProp]

        [NonSerialized]
        bool _registered;

        [SerializedAttribute("tags")]
        StringList _tags;

		[SerializedAttribute("groupid")]
		string _groupID;

		[SerializedAttribute("validst")]
		PartValidationState _validationState;
		/// <summary>
		/// Unlike _validationState, this set carries no serialized key.
		/// </summary>
		HashSet<PartValidationRule> _failedRules;

        [NonSerialized]
        bool _trial;

        [NonSerialized]
        bool _edu;

        [NonSerialized]
        bool _com;

        private readonly RemovedFieldHandler _removedFieldHandler = new RemovedFieldHandler();

        /// <summary>
        /// -1 means no tag has been assigned.
        /// </summary>
        [NonSerialized]
        int _tag = -1;

        #region Constructor

        /// <summary>
        /// Properties must exist before SetUpLic and the removed-field callbacks write into it.
        /// </summary>
        public GenericPart()
        {
            _props = new PropertyCollection();

            if (!TransferMode)
            {
                SetUpLic();
            }
            _links = new GUIDVerLinkEntryList();
            _partnames = new PartNameList();
            _validationState = PartValidationState.Valid;
            _failedRules = new HashSet<PartValidationRule>();

            // Removed Field:
            this.AddRemovedField("family", typeof(string), f => Family = (string)f);
            this.AddRemovedField("desc", typeof(string));
            this.AddRemovedField("bom", typeof(bool), f => Bom = (bool)f);
            this.AddRemovedField("ver", typeof(int), f => Version = (int)f);
        }

        public GenericPart(String id, int version)
            : this()
        {
            // Version is written into Properties, which the default constructor already created.
            _id = id;
            Version = version;
        }

		#endregion

        public bool Bom
        {
            get
            {
				// A part without a BOM property counts as being in the BOM.
				Property p = this.Properties[FLEX_PROPERTY.BOM];
				return p == null || p.ValueHolder.Boolean;
            }
            set
            {
                this.Properties[FLEX_PROPERTY.BOM] = new Property(FLEX_PROPERTY.BOM, new ValueHolder(value));
            }
        }

		public string Family
		{
			get
			{
				Property p = this.Properties[FLEX_PROPERTY.FAMILY];

				return p != null ? p.ValueHolder.StrVal : string.Empty;
			}

			set
			{
				// Null removes the property, while an empty string stores one with an empty value;
				// the getter returns empty in both cases.
				if (value == null)
				{
					this.Properties.Remove(FLEX_PROPERTY.FAMILY);
				}
				else
				{
					this.Properties[FLEX_PROPERTY.FAMILY] = new Property(FLEX_PROPERTY.FAMILY, true).Set(value);
				}
			}
		}

        public int PropsVersion
        {
            get { return _propsVersion; }
            set { _propsVersion = value; }
        }

        /// <summary>
        /// Verze datove sady
        /// </summary>
        public int DataVersion
        {
            get { return _dataVersion; }
            set { _dataVersion = value; }
        }

        public PartNameList PartNames
        {
            get { return _partnames; }
            set { _partnames = value; }
        }

        public string Variant
        {
            get { return _variant; }
            set { _variant = value; }
        }

        public bool IsVariant
        {
            get
            {
                return _isVariant;
            }
            set
            {
                _isVariant = value;
            }
        }

	    public string NameWithVariant => FormatPartNumberWithVariant(Name, Variant, IsVariant);

		public static string FormatPartNumberWithVariant(string partNumber, string partVariant, bool isVariant = true, bool includeEmptyBracesForEmptyPartName = true)
	    {
		    // A null part number is reported through RedPillMod.Fail and then handled as empty.
		    if (partNumber == null)
		    {
			    RedPillMod.Fail("dev.one", "Getting partname with variant with null partname", true);
			    partNumber = string.Empty;
			}

		    // 021's article view asks for the braces also when the name is empty (the default); without them an
		    // empty name stays empty.
		    if (!includeEmptyBracesForEmptyPartName && partNumber.Length == 0)
		    {
			    return partNumber;
		    }

		    // The variant is appended only for variant parts with a non-empty variant; for example
		    // ("A100", "B") gives "A100 (B)", with isVariant false it stays "A100", and an empty
		    // name with the default flag gives " (B)".
		    if (isVariant && partVariant.IsNotNullOrEmpty())
		    {
			    partNumber = partNumber + " (" + partVariant + ")";
		    }

		    return partNumber;
	    }

		/// <summary>
		/// Identifikator
		/// </summary>
		public string ID
        {
            get { return _id; }
            set { _id = value; }
        }


        /// <summary>
        /// Identifikator verze - nikoli property verze
        /// </summary>
        public int Version
        {
            get
            {
                // A missing version property triggers an assertion and falls back to the default
                // version from Utils.
                Property p = this.Properties[FLEX_PROPERTY.VERSION];
                RedPillMod.Assert(p != null, "dev.two", "GenericPart has no version !", true, false, false);
                return p != null ? (int) p.ValueHolder.NumVal : Utils.Utils.GetDefaultVersion();
            }
            set
            {
                this.Properties[FLEX_PROPERTY.VERSION] = new Property(FLEX_PROPERTY.VERSION, Utils.Utils.GetVersionVH(value));
            }
        }

        public GUIDVer GuidVer
        {
            get { return new GUIDVer(ID, Version); }
        }

        /// <summary>
        /// Nazev (kolecko v lampe)
        /// </summary>
        public String Name
        {
            get
            {
                // The name is the first entry of PartNames, whatever its type.
                if (PartNames.Count == 0)
                {
                    return "";
                }

                return PartNames[0].Name;
            }
            set
            {
                // Setting the name overwrites entry 0 with an internal-type entry whose company is
                // INTERNALVENDOR, replacing whatever entry stood there.
                PartnameValue pnv = new PartnameValue(value, PartnameType.Internal, INTERNALVENDOR);

                if (PartNames.Count > 0)
                {
                    PartNames[0] = pnv;
                }
                else
                {
                    PartNames.Add(pnv);
                }
            }
        }


        public String Supplier
        {
            get
            {
                foreach (PartnameValue pv in PartNames)
                {
                    if (pv.Type == PartnameType.Supplier)
                    {
                        return pv.Company;
                    }
                }

                return "";
            }
            set
            {
                // Only the first supplier entry is replaced; its part name is resynchronised to
                // the current Name and the value becomes its company. With no supplier entry one
                // is appended.
                int idx = -1;

                for (int i = 0; i < _partnames.Count; i++)
                {
                    if (_partnames[i].Type == PartnameType.Supplier)
                    {
                        idx = i;
                        break;
                    }
                }

                if (idx > -1)
                {
                    _partnames[idx] = new PartnameValue(Name, PartnameType.Supplier, value);
                }
                else
                {
                    _partnames.Add(new PartnameValue(Name, PartnameType.Supplier, value));
                }
            }
        }

        public String Manufacturer
        {
            get
            {
                foreach (PartnameValue pv in PartNames)
                {
                    if (pv.Type == PartnameType.Manufacturer)
                    {
                        return pv.Company;
                    }
                }

                return "";
            }
            set
            {
                // Same scheme as Supplier: the first manufacturer entry is replaced with the
                // current Name and the value as company, or a new entry is appended.
                int idx = -1;

                for (int i = 0; i < _partnames.Count; i++)
                {
                    if (_partnames[i].Type == PartnameType.Manufacturer)
                    {
                        idx = i;
                        break;
                    }
                }

                if (idx > -1)
                {
                    _partnames[idx] = new PartnameValue(Name, PartnameType.Manufacturer, value);
                }
                else
                {
                    _partnames.Add(new PartnameValue(Name, PartnameType.Manufacturer, value));
                }
            }
        }

        /// <summary>
        /// Kategorie, do ktere dil spada
        /// </summary>
        public Category Category
        {
            get { return _cat; }
            set { _cat = value; }
        }

        /// <summary>
        /// A part without a category reports CategoryType.None.
        /// </summary>
        public CategoryType PartType => Category == null ? CategoryType.None : Category.Type;

        /// <summary>
        /// Mnozina properties
        /// </summary>
        public PropertyCollection Properties
        {
            get { return _props; }
            set { _props = value; }
        }

        public IEnumerable<Property> PropertiesUserDefined => Properties.GetUserDefinedProperties();

        /// <summary>
        /// Used for querying by query engine
        /// </summary>
        public IEnumerable<Property> QueryProperties
        {
            get
            {
                // Stored properties come first, then synthesized ones; the synthesized ones are
                // rebuilt on each enumeration and are never added to _props.
                foreach (Property p in _props.Values)
                {
                    yield return p;
                }

                // All part names are collapsed into one value with the Aggregate('$') extension;
                // supplier, manufacturer and tag values are built the same way.
                yield return new Property(FLEX_PROPERTY.PART_NAME, PartNames.Select(pn => pn.Name).Aggregate('$'), 0);
                yield return new Property(FLEX_PROPERTY.PART_VARIANT, Variant, 0);
                yield return new Property(FLEX_PROPERTY.PART_GUID, ID, 0);
                yield return new Property(FLEX_PROPERTY.CATEGORY, Category.Path, 0);
                yield return new Property(FLEX_PROPERTY.SUPPLIER,
                    PartNames.Where(pn => pn.Type == PartnameType.Supplier).Select(pn => pn.Company).Aggregate('$'), 0);
                yield return new Property(FLEX_PROPERTY.MANUFACTURER,
                    PartNames.Where(pn => pn.Type == PartnameType.Manufacturer).Select(pn => pn.Company).Aggregate('$'),
                    0);
                yield return new Property(FLEX_PROPERTY.TAGS, Tags.Aggregate('$'), 0);
                yield return new Property(FLEX_PROPERTY.PART_TYPE, true).Set(PartType);

            }
        }

        /// <summary>
        /// Booleanovska promenna rikajici, zda bylo toto dilo zaregistrovano, nebo zda je to jen stinka a neznam se od lidi
        /// </summary>
        public bool Registered
        {
            get { return _registered; }
            set { _registered = value; }
        }

        /// <summary>
        /// Cislonesmyslna promenna, kterou nepouzivat :)
        /// </summary>
        public int iTag
        {
            get { return _tag; }
            set { _tag = value; }
        }


        public StringList Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }

        public GUIDVerLinkEntryList Links
        {
            get { return _links; }
            set { _links = value; }
        }

        public string GroupId
        {
            get { return _groupID; }
            set { _groupID = value; }
        }

		public PartValidationState ValidationState
		{
			get { return _validationState; }
			set { _validationState = value; }
		}

		public HashSet<PartValidationRule> FailedRules
		{
			get { return _failedRules; }
			set { _failedRules = value; }
		}

		/// <summary>
		/// Property, kter se zobrazuje v Debuggeru.
		/// </summary>
		public string DebuggerDisplay
		{
			get { return "GUIDVer = {0}_{1}, Category={2}, Name={3}".FormatMe(_id, Version, _cat, Name); }
		}

        public int PartNameMaxLength
        {
            get
            {
                // Accessory-list parts allow 40 characters, all others 255; this reads _cat
                // directly, so Category has to be set.
                if (_cat.Type == CategoryType.AccessoryList)
                {
                    return 40;
                }
                return 255;
            }
        }

        public string GetErp()
        {
            Property p = Properties[FLEX_PROPERTY.ERP_NUMBER];
            // A missing ERP property yields an empty string, not null.
            return p != null ? p.ValueHolder.StrVal : "";
        }
        
        /// <summary>
        /// Recomputes the three license flags from the LICENSE property and returns true unless the
        /// part is trial or edu. A missing property means commercial, "t" trial, "e" edu, and any
        /// other value, including the empty one SetUpLic writes for commercial installs,
        /// commercial. If _props is null the flags keep their previous values.
        /// </summary>
        public bool IsCommercial()
        {
            if (_props != null)
            {
                Property p = null;

                if (_props.Contains(FLEX_PROPERTY.LICENSE))
                {
                    p = _props[FLEX_PROPERTY.LICENSE];
                }

                if (p == null)
                {
                    _com = true;
                    _trial = _edu = false;
                }
                else
                {
                    _trial = _edu = _com = false;

                    switch (p.ValueHolder.StrVal)
                    {
                        case "t":
                            _trial = true;
                            break;

                        case "e":
                            _edu = true;
                            break;

                        default:
                            _com = true;
                            break;
                    }
                }
            }

            return !_trial && !_edu;
        }

        /// <summary>
        /// Vrati jestli je pocitac licencovany
        /// </summary>
        public bool CheckL()
        {
            // Refreshes the part's license flags the same way IsCommercial does before comparing
            // them with the installation.
            if (_props != null)
            {
                Property p = null;

                if (_props.Contains(FLEX_PROPERTY.LICENSE))
                {
                    p = _props[FLEX_PROPERTY.LICENSE];
                }

                if (p == null)
                {
                    _com = true;
                    _trial = _edu = false;
                }
                else
                {
                    _trial = _edu = _com = false;

                    switch (p.ValueHolder.StrVal)
                    {
                        case "t":
                            _trial = true;
                            break;

                        case "e":
                            _edu = true;
                            break;

                        default:
                            _com = true;
                            break;
                    }
                }
            }

            // Rejected pairs of installation and part: commercial with trial or edu parts, trial
            // with edu parts, edu with trial parts. Any other pair passes, so a commercial part is
            // accepted by every installation.
            var stat = true;
            if (Lamparna.Instance.IsCommercial() && _trial)
            {
                stat = false;
            }

            if (Lamparna.Instance.IsCommercial() && _edu)
            {
                stat = false;
            }

            if (Lamparna.Instance.IsTrial() && _edu)
            {
                stat = false;
            }

            if (Lamparna.Instance.IsEDU() && _trial)
            {
                stat = false;
            }

            return stat;
        }


        public GenericPart Clone()
        {
            // The constructor runs SetUpLic and writes Version, but _props is then replaced by a
            // clone of the source, so license and version come from the source part. Category must
            // not be null here, while Tags may be.
            return new GenericPart(this.ID, this.Version)
            {
                _cat = _cat.Clone(),
                _links = _links.Clone(),
                _partnames = _partnames.Clone(),
                _registered = _registered,
                _tag = _tag,
                _props = _props.Clone(),
                _tags = _tags != null ? _tags.Clone() : null,
                _propsVersion = _propsVersion,
                _dataVersion = _dataVersion,
                _trial = _trial,
                _edu = _edu,
                _com = _com,
                _validationState = _validationState,
                _failedRules = new HashSet<PartValidationRule>(_failedRules),
                _variant = _variant,
                _isVariant = _isVariant
            };
        }
        
        /// <summary>
        /// Builds an entity for the category type and asks it whether it is countable; requires
        /// Category to be set.
        /// </summary>
        public bool HasBomUnit => LibEntityFactory.CreateInstance(Category.Type).IsNotCountable();

        public bool ParseCustomProperty(string customProp, string value)
        {
            if (customProp == null)
            {
                RedPillMod.Fail("dev.three", "customprop cannot be null", false);
                return false;
            }

            // A null result means the value could not be parsed and nothing is changed.
            Property p = Singleton<UnitClassHolder>.Instance.ParseCustomProperty(value, customProp, PROP_TYPE.CUSTOM);
            if (p == null)
                return false;

            // An existing property only receives the new value holder; a new one has its
            // definition registered in the global PropDefArray before it is added.
            if (_props.Contains(p))
            {
                _props[p.PropDef].ValueHolder = p.ValueHolder;
                p.ValueHolder = null;
                p = null;
            }
            else
            {
                PropDefArray.Instance.Register(p.PropDef);
                _props.Add(p);
            }

            return true;
        }

        public bool ParseProperty(FLEX_PROPERTY fp, string value)
        {
            Property preExistingProp = this.Properties[fp];

            // A missing property is created and added before parsing, so it stays in the
            // collection even when Parse returns false.
            if (preExistingProp == null)
            {
                preExistingProp = new Property(fp, true);
                this.Properties.Add(preExistingProp);
            }

            return preExistingProp.Parse(value);
        }

        public void ChangeOrAddPartNameOfSupplier(PartnameType type, string supplier, string value)
        {
            int idx = -1;

            // An entry matches only when both its type and its company equal the arguments; the
            // first match is replaced, otherwise a new entry is appended.
            for (int i = 0; i < _partnames.Count; i++)
            {
                if (_partnames[i].Type == type && _partnames[i].Company == supplier)
                {
                    idx = i;
                    break;
                }
            }

            if (idx > -1)
            {
                _partnames[idx] = new PartnameValue(value, type, supplier);
            }
            else
            {
                _partnames.Add(new PartnameValue(value, type, supplier));
            }
        }

        public string GetCustoPropertyStr(string name)
        {
            // Returns the value of the first custom-typed property with this name, or null when
            // none exists.
            Property prop =
                _props.Values.FirstOrDefault(
                    p =>
                        (p.PropDef.Name == name) && p.PropDef.Type.HasFlag(PROP_TYPE.CUSTOM));
            if (prop != null)
            {
                return prop.ValueString();
            }
            return null;
        }

        public bool VariantCommonPropertyEquals(GenericPart otherPart)
        {
            // Category and the ERP properties are compared with ==, so the result follows how
            // those types define that operator.
            return Name == otherPart.Name
                   && Category == otherPart.Category
                   && Properties[FLEX_PROPERTY.ERP_NUMBER] == otherPart.Properties[FLEX_PROPERTY.ERP_NUMBER];
        }

        public string PartNameWithVariant => FormatPartNumberWithVariant(Name, Variant, IsVariant);

        public IVersionDeserializer RemovedFieldHandler
        {
            get { return _removedFieldHandler; }
        }

        #region Private methods

        /// <summary>
        /// Sets the flags from the running installation and writes the matching code into LICENSE,
        /// replacing any existing value: "t" for trial, "e" for edu (edu wins if both are set), and
        /// empty otherwise.
        /// </summary>
        private void SetUpLic()
        {
            string sLic = string.Empty;

            _trial = Lamparna.Instance.IsTrial();
            _edu = Lamparna.Instance.IsEDU();
            _com = Lamparna.Instance.IsCommercial();

            if (_trial)
            {
                sLic = "t";
            }
            if (_edu)
            {
                sLic = "e";
            }

            Property lic = PropDefArray.Instance.CreateProperty(FLEX_PROPERTY.LICENSE, sLic);
            _props[FLEX_PROPERTY.LICENSE] = lic;
        }

        #endregion
    }
}
