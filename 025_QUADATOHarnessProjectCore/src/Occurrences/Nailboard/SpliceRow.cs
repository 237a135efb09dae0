/*
 * Holds one row of a splice table: a pin-to-wire connection plus text details of the wire,
 * terminal, seal, plug, applicator, destination and ERP number, each stored under a short
 * serialized key. Most values are plain get/set properties, but the three lengths are write-only
 * and are read back only as unit-formatted text through UnitClassToString, which wraps the value
 * in a Property. The constructor gives most strings an empty value and the lengths zero or null,
 * and registers a handler for the removed string field "wcmat" so its text is turned into the
 * coating material enum. SpliceRowList is a serializable list of these rows.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [SerializedClass("splicerow")]
    public class SpliceRow : IWithRemovedFields
    {
        #region Fields

        [Serialized("connected")]
        private PinWireConnection _connected;

        [Serialized("pinname")]
        private string _pinName;

        [Serialized("wname")]
        private string _wireName;

        /// <summary>
        /// Zero doubles as "no length": WireLengthStr returns an empty string for it instead of
        /// formatting 0.
        /// </summary>
        [Serialized("wlen")]
        // ReSharper disable once RedundantDefaultMemberInitializer
        private float _wireLength = 0;

        /// <summary>
        /// Null means no strip length, and WireStripLengthStr then yields an empty string; the same
        /// holds for the coating length below.
        /// </summary>
        [Serialized("wslen")]
        private ValueHolder _wireStripLength;

        [Serialized("wclen")]
        private ValueHolder _wireCoatingLength;

        /// <summary>
        /// The enum value is stored under "wcmat2"; text saved under the removed key "wcmat" is
        /// mapped into this field by the handler the constructor registers.
        /// </summary>
        [Serialized("wcmat2")]
        private CoatingMaterial _wireCoatingMaterial;

        [Serialized("wcolorcode")]
        private string _wireColorCode;

        [Serialized("wmat")]
        private string _wireMaterial;

        [Serialized("wimprint")]
        private string _wireImprint;

        [Serialized("wcablename")]
        private string _wireCableName;

        [Serialized("welopt")]
        private string _wireElOption;

        [Serialized("tpartnr")]
        private string _termPartNr;

        [Serialized("tvariant")]
        private string _termVariant;

        [Serialized("tsupplier")]
        private string _termSupplier;

        [Serialized("tmanufacturer")]
        private string _termManufacturer;
        [Serialized("tmat")]
        private string _termMaterial;

        [Serialized("spartnr")]
        private string _sealPartNr;

        [Serialized("svariant")]
        private string _sealVariant;

        [Serialized("ssupplier")]
        private string _sealSupplier;

        [Serialized("smanufacturer")]
        private string _sealManufacturer;

        [Serialized("plpartnr")]
        private string _plugPartNr;

        [Serialized("plvariant")]
        private string _plugVariant;

        [Serialized("plsupplier")]
        private string _plugSupplier;

        [Serialized("plmanufacturer")]
        private string _plugManufacturer;

        [Serialized("appname")]
        private string _appName;

        [Serialized("appvaraint")]
        private string _appVariant;

        [Serialized("appid")]
        private string _appId;

        [Serialized("appcrimp")]
        private string _appCrimpForce;

        [Serialized("appopts")]
        private string _appToolsOpts;

        [Serialized("destpinname")]
        private string _destPinName;

        [Serialized("destpartname")]
        private string _destPartName;

        [Serialized("erpbumber")]
        private string _erpNumber;

        /// <summary>
        /// Has no Serialized attribute, so it is not stored with the row; it is created in the
        /// constructor and exposed through the RemovedFieldHandler property.
        /// </summary>
        private readonly RemovedFieldHandler _removedFieldHandler;

        #endregion

        #region Properties

        public PinWireConnection Connected { get { return _connected; } set { _connected = value; } }
        public string PinName { get { return _pinName; } set { _pinName = value; } }
        public string WireName { get { return _wireName; } set { _wireName = value; } }
        /// <summary>
        /// Write-only; the value is read back only as formatted text through WireLengthStr.
        /// </summary>
        public float WireLength { set { _wireLength = value; } }
        public string WireLengthStr
        {
            get
            {
                if (_wireLength == 0)
                    return "";
                // The raw float carries no unit, so it is paired with the length unit the settings
                // report at the time of the call. The same stored number can therefore format
                // differently if that setting changes between reads.
                var length = UnitClassToString(UNIT_CLASS.LENGTH, new ValueHolder(_wireLength, Settings.GetUnits().Length));
                return length;
            }
        }

        public ValueHolder WireStripLength { set { _wireStripLength = value; } }

        /// <summary>
        /// Unlike WireLength, this ValueHolder carries its own unit, so no settings lookup is made
        /// here.
        /// </summary>
        public string WireStripLengthStr => UnitClassToString(UNIT_CLASS.LENGTH, _wireStripLength);

        public ValueHolder WireCoatingLength { set { _wireCoatingLength = value; } }

        public string WireCoatingLengthStr => UnitClassToString(UNIT_CLASS.LENGTH, _wireCoatingLength);


        public CoatingMaterial WireCoatingMaterial { get { return _wireCoatingMaterial; } set { _wireCoatingMaterial = value; } }
        public string WireColorCode { get { return _wireColorCode; } set { _wireColorCode = value; } }
        public string WireMaterial { get { return _wireMaterial; } set { _wireMaterial = value; } }
        public string WireImprint { get { return _wireImprint; } set { _wireImprint = value; } }
        public string WireCableName { get { return _wireCableName; } set { _wireCableName = value; } }
        public string WireElOption { get { return _wireElOption; } set { _wireElOption = value; } }
        public string TermPartNumber { get { return _termPartNr; } set { _termPartNr = value; } }
        public string TermVariant { get { return _termVariant; } set { _termVariant = value; } }
        public string TermSupplier { get { return _termSupplier; } set { _termSupplier = value; } }
        public string TermManufacturer { get { return _termManufacturer; } set { _termManufacturer = value; } }
        public string TermMaterial { get { return _termMaterial; } set { _termMaterial = value; } }
        public string SealPartNumber { get { return _sealPartNr; } set { _sealPartNr = value; } }
        public string SealVariant { get { return _sealVariant; } set { _sealVariant = value; } }
        public string SealSupplier { get { return _sealSupplier; } set { _sealSupplier = value; } }
        public string SealManufacturer { get { return _sealManufacturer; } set { _sealManufacturer = value; } }
        public string PlugPartNumber { get { return _plugPartNr; } set { _plugPartNr = value; } }
        public string PlugVariant { get { return _plugVariant; } set { _plugVariant = value; } }
        public string PlugSupplier { get { return _plugSupplier; } set { _plugSupplier = value; } }
        public string PlugManufacturer { get { return _plugManufacturer; } set { _plugManufacturer = value; } }
        public string ApplicatorName { get { return _appName; } set { _appName = value; } }
        public string ApplicatorVariant { get { return _appVariant; } set { _appVariant = value; } }
        public string ApplicatorID { get { return _appId; } set { _appId = value; } }
        public string ApplicatorCrimpForce { get { return _appCrimpForce; } set { _appCrimpForce = value; } }
        public string ApplicatorToolsOptions { get { return _appToolsOpts; } set { _appToolsOpts = value; } }
        public string DestPinName { get { return _destPinName; } set { _destPinName = value; } }
        public string DestPartName { get { return _destPartName; } set { _destPartName = value; } }
        public string ErpNumber { get { return _erpNumber; } set { _erpNumber = value; } }

        #endregion

        /// <summary>
        /// Builds an empty row and wires up the handling of the removed "wcmat" field.
        /// </summary>
        public SpliceRow()
        {
            _wireLength = 0;
            // Null here means "not set" and makes the matching string properties return an empty
            // string.
            _wireStripLength = _wireCoatingLength = null;

            // Strings start empty rather than null. _wireCableName, _wireElOption, _termMaterial
            // and _erpNumber are not in these assignments, so they keep their default null.
            _pinName = _wireName = _wireColorCode = _wireMaterial = _wireImprint = string.Empty;
            _destPinName = _destPartName = string.Empty;
            _appName = _appVariant = _appId = _appCrimpForce = _appToolsOpts = string.Empty;
            _plugPartNr = _plugVariant = _plugSupplier = _plugManufacturer = string.Empty;
            _sealPartNr = _sealVariant = _sealSupplier = _sealManufacturer = string.Empty;
            _termPartNr = _termVariant = _termSupplier = _termManufacturer = string.Empty;
            // NotSet stays in place unless a setter or the "wcmat" handler replaces it.
            _wireCoatingMaterial = CoatingMaterial.NotSet;
            // Created before AddRemovedField runs below, so the handler exists when the removed
            // field is registered.
            _removedFieldHandler = new RemovedFieldHandler();
            // A "wcmat" value is expected as a string. If Enum.TryParse succeeds, for example on
            // "NotSet", the enum field is set. A value that is not a string becomes null through
            // the as cast, and null or unparsable text makes TryParse return false, so the current
            // value is kept.
            this.AddRemovedField("wcmat", typeof(string), value =>
            {
                if (Enum.TryParse<CoatingMaterial>(value as string, out var coatingEnum))
                {
                    _wireCoatingMaterial = coatingEnum;
                }
            });
        }

        /// <summary>
        /// Formats a unit value as text
        /// </summary>
        /// <param name="unit">Unit group like length, mass...</param>
        /// <param name="valueVH">Value to format</param>
        /// <returns>Formatted string</returns>
        private string UnitClassToString(UNIT_CLASS unit, ValueHolder valueVH)
        {
            // A null value gives an empty string, so callers can pass an unset length without
            // checking it first.
            if (valueVH == null)
                return "";
            // A new Property is built on every call. SetUpStrVal runs before ValueString is read,
            // and the unit class chooses how the value is presented.
            var propVH = new Property(unit, valueVH);
            propVH.SetUpStrVal();
            return propVH.ValueString();
        }

        #region IWithRemovedFields Members

        /// <summary>
        /// Exposes the handler created in the constructor, along with the "wcmat" callback
        /// registered on it.
        /// </summary>
        public IVersionDeserializer RemovedFieldHandler => _removedFieldHandler;

        #endregion
    }

    /// <summary>
    /// Serializable list of splice rows, stored under its own key and adding nothing beyond List
    /// behaviour.
    /// </summary>
    [Serializable]
    [SerializedClass("splicerowlistlst")]
    public class SpliceRowList : List<SpliceRow>
    {
        public SpliceRowList()
        {

        }

        /// <summary>
        /// Copies the given rows into the new list. The SpliceRow objects themselves are shared,
        /// not cloned, so changing a row through either list is seen by both.
        /// </summary>
        public SpliceRowList(IEnumerable<SpliceRow> e) : base(e)
        {
        }
    }
}
