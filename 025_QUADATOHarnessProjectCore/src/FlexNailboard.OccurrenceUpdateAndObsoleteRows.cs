/*
 * Reconciles a freshly built set of nailboard occurrences with the previous set, and holds two
 * pairs of serializable row classes marked DONT USE. UpdateAllOccurrences runs in fixed passes: it
 * repositions fan points, updates each work bunch from its old counterpart and carries over
 * channel colours, prunes and re-adds old occurrences, calls UpdateMe on each entry in the list,
 * then disposes invalid inner dimensions. DeleteOldOccurrences disposes organizer occurrences
 * whose IDs are absent from the new set, and AvoidCollisionsWireConnSymbol hands layout to a
 * collision helper. The row classes store wire-run and BOM data under short serialized keys and
 * format measured values through Property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;


using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.NailBoard;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using DevComponents.DotNetBar;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.StdProviders;

namespace QUADATO.Harness.ProjectCore
{
    using QUADATO.Harness.PlatformCore;

    public partial class FlexNailboard : Flex2DDrawing, IFlexStudioDocumentWithDataSource
    {
        /// <summary>
        /// Mutates both arguments: oldOccs loses entries recorded in updateData.RemovedOldOccs, and
        /// newOccs gains old occurrences that have no harness. The passes depend on order: fan
        /// positions are set before bunches are updated, and removals are applied before old
        /// occurrences are re-added.
        /// </summary>
        private void UpdateAllOccurrences(List<OccBaseNailboard> newOccs, Dictionary<string, OccBaseNailboard> oldOccs, Dictionary<string, OccBaseNailWorkBunch> oldOccsW, Flex2DDrawingInputs nailInps)
        {
            // The loop runs over a copy of newOccs, so changes made to the list during the loop
            // leave its enumerator valid.
            foreach (OccBaseNailboard newOcc in new List<OccBaseNailboard>(newOccs))
            {
                if (newOcc is IFanPoint fanPoint)
                {
                    string fanIdw = fanPoint.IDW;
                    // Falls back to null when no old work bunch has this IDW or the match is not
                    // an IFanPoint. UpdateFanOccPositions receives that null.
                    IFanPoint oldFanPoint = oldOccsW.ContainsKey(fanIdw) ? oldOccsW[fanIdw] as IFanPoint : null;
                    fanPoint.FanSupp.UpdateFanOccPositions(fanPoint, oldFanPoint);
                }
            }

            // Every UpdateMeByOcc call below receives this one shared object. RemovedOldOccs
            // starts empty, and the update calls can fill it; it is read after the loop to prune
            // oldOccs.
            UpdateMeByOccData updateData = new UpdateMeByOccData();
            updateData.OldOccs = oldOccs;
            updateData.NailInps = nailInps;
            updateData.NewOccs = newOccs;
            updateData.WireNodes = GetWireNodes();
            updateData.RemovedOldOccs = new List<OccBaseNailboard>();

            // Second pass, again over a copy. Only work bunches are handled here; other
            // occurrences wait for the UpdateMe pass.
            foreach (OccBaseNailboard newOcc in new List<OccBaseNailboard>(newOccs))
            {
                if (newOcc is OccBaseNailWorkBunch workBunch)
                {
                    // A bunch whose IDW has no entry in oldOccsW is not updated from old data and
                    // keeps the state it was built with.
                    if (oldOccsW.ContainsKey(workBunch.IDW))
                    {
                        // The colour is captured before UpdateMeByOcc runs. A channel with no
                        // custom colour is later reset to this value, whatever the update did to
                        // Color.
                        FlexColor newColor = workBunch.Color;
                        // The oldOccsW entry is only the default candidate. The scan below
                        // replaces it with the first old bunch in oldOccs that is not a
                        // sub-harness and matches both the bunch IDW and the harness IDW.
                        OccBaseNailWorkBunch oldWorkBunch = oldOccsW[workBunch.IDW];
                        foreach (OccBaseNailboard oldOcc in oldOccs.Values)
                        {
                            if (!(oldOcc is OccNSubHarness) && oldOcc is OccBaseNailWorkBunch oldBunch && oldBunch.IDW == workBunch.IDW && oldOcc.GetHarness().IDW == workBunch.GetHarness().IDW)
                            {
                                oldWorkBunch = oldBunch;
                                break;
                            }
                        }

                        // AutoPropagateVisibility is read and set through the type name, so it is
                        // a static switch shared by all occurrences. It is off only for the
                        // duration of this one update.
                        BaseOccurrence.AutoPropagateVisibility = false;
                        workBunch.UpdateMeByOcc(oldWorkBunch, updateData);
                        BaseOccurrence.AutoPropagateVisibility = true;

                        // Only channels get colour carry-over; other work bunch types keep
                        // whatever UpdateMeByOcc produced.
                        if (workBunch is OccNChannel channel)
                        {
                            // This cast uses the harness-matched oldWorkBunch. If that old bunch
                            // is not a channel, oldChannel is null and no custom colour is carried over.
                            OccNChannel oldChannel = oldWorkBunch as OccNChannel;
                            // The pattern colour is copied only when the old channel had a custom
                            // one; otherwise it stays as UpdateMeByOcc left it.
                            if (oldChannel != null && oldChannel.IsCustomPatternColor)
                                channel.PatternColor = oldChannel.PatternColor;

                            // A custom colour survives the rebuild. Otherwise the pre-update
                            // colour is applied and IsCustomColor is cleared after SetColor, so
                            // the channel ends up marked not custom.
                            if (oldChannel != null && oldChannel.IsCustomColor)
                            {
                                channel.Color = oldChannel.Color;
                            }
                            else
                            {
                                channel.SetColor(newColor);
                                channel.IsCustomColor = false;
                            }
                        }
                    }
                }
            }

            // Dictionary.Remove ignores IDs that are absent. Pruning here keeps these occurrences
            // out of the re-add pass below.
            foreach (BaseOccurrence removedOcc in updateData.RemovedOldOccs)
                oldOccs.Remove(removedOcc.ID);

            // Old occurrences with no harness are carried into the new set, unless they are work
            // bunches; for example an unattached annotation stays, while a bunch with a null
            // harness is dropped.
            foreach (OccBaseNailboard oldOcc in oldOccs.Values)
            {
                if (oldOcc.GetHarness() == null && !(oldOcc is OccBaseNailWorkBunch))
                    newOccs.Add(oldOcc);
            }

            // Runs on each entry, including the old occurrences appended just above.
            foreach (OccBaseNailboard newOcc in newOccs)
                newOcc.UpdateMe();

            // The invalid dimensions are gathered into a list first, so each Dispose call runs
            // after the organizer query has been fully enumerated.
            List<OccNInnerDimension> dimsToRemove = new List<OccNInnerDimension>();
            this.GetOrganizerOccurrences<OccNInnerDimension, OccNInnerDimension>()
                .WhereNot(dim => dim.IsValid())
                .ForEach(dim => dimsToRemove.Add(dim));
            dimsToRemove.ForEach(dim => dim.Dispose());
        }

        /// <summary>
        /// Builds a SymbolTableCollisionsHelper over this drawing and the given occurrences, then
        /// passes dontAvoid on unchanged; null is the default.
        /// </summary>
        private void AvoidCollisionsWireConnSymbol(IEnumerable<BaseOccurrence> occs, IEnumerable<OccBaseNailboard> dontAvoid = null)
        {
            SymbolTableCollisionsHelper collisionsHelper = new SymbolTableCollisionsHelper(this, occs);
            collisionsHelper.AvoidCollisions(dontAvoid);
        }

        /// <summary>
        /// Also mutates the caller's list: the three grid occurrences are appended so that they
        /// count as new and are never disposed here.
        /// </summary>
        private void DeleteOldOccurrences(List<OccBaseNailboard> newOccs)
        {
            // Any of the grids may be null; nulls are skipped when the ID map is built.
            newOccs.Add(_occGlobalGrid);
            newOccs.Add(_occLocalRotGrid);
            newOccs.Add(_occLocalShrGrid);

            Dictionary<string, OccBaseNailboard> newOccsById = new Dictionary<string, OccBaseNailboard>();
            foreach (OccBaseNailboard newOcc in newOccs)
            {
                // If two entries share an ID, the first is kept. Only IDs matter for the check
                // below.
                if (newOcc != null && !newOccsById.ContainsKey(newOcc.ID))
                    newOccsById.Add(newOcc.ID, newOcc);
            }

            // BOM annotations are filtered out, so this method never disposes them. ToList takes a
            // snapshot, so disposing inside the loop does not change the sequence being walked.
            List<BaseOccurrence> organizerOccs = GetOrganizerOccurrences().WhereNot(organizerOcc => organizerOcc is OccNBOMAnnotation).ToList();
            for (int i = 0; i < organizerOccs.Count; i++)
            {
                if (!newOccsById.ContainsKey(organizerOccs[i].ID))
                    organizerOccs[i].Dispose();
            }
        }

        private void StartPostActions()
        {
        }

        #region Delete Wire Run (15FF2FBC)
        /// DONT USE
        [Serializable, SerializedClass("wirerunrowlist")]
        public class Obsolete_WireRunRowList : List<Obsolete_WireRunRow>, IWithRemovedFields
        {
            #region Fields
            /// <summary>
            /// Created in both constructors and exposed through RemovedFieldHandler.
            /// </summary>
            private readonly RemovedFieldHandler _removedFieldHandler;
            #endregion
            /// <summary>
            /// The handler is assigned before InitializeRemovedFields runs; the other constructor
            /// follows the same order.
            /// </summary>
            public Obsolete_WireRunRowList()
            {
                _removedFieldHandler = new RemovedFieldHandler();
                InitializeRemovedFields();
            }

            public Obsolete_WireRunRowList(IEnumerable<Obsolete_WireRunRow> e) : base(e)
            {
                _removedFieldHandler = new RemovedFieldHandler();
                InitializeRemovedFields();
            }

            private void InitializeRemovedFields()
            {
                // Registers the "wirerun" key with element type Obsolete_WireRunRow as a removed
                // field, passing null for both remaining arguments.
                this.AddRemovedField("wirerun", typeof(Obsolete_WireRunRow), null, null);
            }

            /// <summary>
            /// Exposes the handler typed as IVersionDeserializer rather than as its concrete class.
            /// </summary>
            public IVersionDeserializer RemovedFieldHandler => _removedFieldHandler;
        }

        /// DONT USE
        [Serializable, SerializedClass("wirerunRow")]
        public class Obsolete_WireRunRow
        {
            #region Fields
            /// <summary>
            /// Each Serialized attribute maps a field to a short key. The properties below read and
            /// write these fields directly, with no validation.
            /// </summary>
            [Serialized("hname")] private string _hrnsName;
            [Serialized("wname")] private string _wireName;
            [Serialized("libname")] private string _libName;
            [Serialized("libvariant")] private string _libVariant;
            [Serialized("ccode")] private string _colorCode;
            [Serialized("matros")] private string _material;
            [Serialized("impr")] private string _imprint;
            [Serialized("supplier")] private string _supplier;
            [Serialized("cname")] private string _cableName; 
            [Serialized("cnamef")] private string _connNameFrom;
            [Serialized("cnamet")] private string _connNameTo;
            [Serialized("pnf")] private string _pinNameFrom; 
            [Serialized("pnt")] private string _pinNameTo; 
            [Serialized("tnf")] private string _termNameFrom;
            [Serialized("tnt")] private string _termNameTo;
            [Serialized("sealnf")] private string _sealNameFrom;
            [Serialized("sealnt")] private string _sealNameTo;
            [Serialized("appnamef")] private string _appNameFrom; 
            [Serialized("appnamet")] private string _appNameTo; 
            [Serialized("tvariantf")] private string _termVariantFrom; 
            [Serialized("tvariantt")] private string _termVariantTo; 
            [Serialized("sealvariantf")] private string _sealVariantFrom; 
            [Serialized("sealvariantt")] private string _sealVariantTo; 
            [Serialized("appvariantf")] private string _appVariantFrom; 
            [Serialized("appvariantt")] private string _appVariantTo; 
            [Serialized("appidf")] private string _appIdFrom; 
            [Serialized("appidt")] private string _appIdTo; 
            [Serialized("appcrimpf")] private string _appCrimpForceFrom; 
            [Serialized("appcrimpt")] private string _appCrimpForceTo; 
            [Serialized("appoptsf")] private string _appToolsOptsFrom; 
            [Serialized("appoptst")] private string _appToolsOptsTo; 
            /// <summary>
            /// Stored as a raw float. Zero means no length, and LengthStr then returns an empty
            /// string.
            /// </summary>
            [Serialized("wlen")] private float _wireLength;
            /// <summary>
            /// These four ValueHolder fields may be null. They have setters only, so their values
            /// are read back as formatted strings through the *Str properties.
            /// </summary>
            [Serialized("odiam")] private ValueHolder _outsideDim;
            [Serialized("cdiam")] private ValueHolder _coreDim;
            [Serialized("striplf")] private ValueHolder _stripLengthFrom;
            [Serialized("strinplt")] private ValueHolder _stripLengthTo;
            [Serialized("widw")] private string _wIdW;
            [Serialized("erpnr")] private string _erpnr; 
            #endregion

            #region Properties
            public string HarnessName 
            { 
                get => _hrnsName;
                set => _hrnsName = value; 
            }
            public string WireName
            { 
                get => _wireName;
                set => _wireName = value; 
            }
            public string WireLibName
            { 
                get => _libName;
                set => _libName = value; 
            }
            public string WireLibVariant
            { 
                get => _libVariant;
                set => _libVariant = value; 
            }
            public string WireColorCode
            { 
                get => _colorCode;
                set => _colorCode = value; 
            }
            public string WireMaterial
            { 
                get => _material;
                set => _material = value; 
            }
            public string WireImprint
            { 
                get => _imprint;
                set => _imprint = value; 
            }
            public string WireSupplier
            {
                get => _supplier;
                set => _supplier = value;
            }
            public string CableName
            { 
                get => _cableName;
                set => _cableName = value; 
            }
            public string ConnNameFrom
            { 
                get => _connNameFrom;
                set => _connNameFrom = value; 
            }
            public string ConnNameTo
            { 
                get => _connNameTo;
                set => _connNameTo = value; 
            }
            public string PinNameFrom
            { 
                get => _pinNameFrom;
                set => _pinNameFrom = value; 
            }
            public string PinNameTo
            { 
                get => _pinNameTo;
                set => _pinNameTo = value; 
            }
            public string TermNameFrom
            { 
                get => _termNameFrom;
                set => _termNameFrom = value; 
            }
            public string TermVariantFrom
            { 
                get => _termVariantFrom;
                set => _termVariantFrom = value; 
            }
            public string TermNameTo
            { 
                get => _termNameTo;
                set => _termNameTo = value; 
            }
            public string TermVariantTo
            { 
                get => _termVariantTo;
                set => _termVariantTo = value; 
            }
            public string SealNameFrom
            { 
                get => _sealNameFrom;
                set => _sealNameFrom = value; 
            }
            public string SealVariantFrom
            { 
                get => _sealVariantFrom;
                set => _sealVariantFrom = value; 
            }
            public string SealNameTo
            { 
                get => _sealNameTo;
                set => _sealNameTo = value; 
            }
            public string SealVariantTo
            { 
                get => _sealVariantTo;
                set => _sealVariantTo = value; 
            }
            public string ApplicatorNameFrom
            {
                get => _appNameFrom;
                set => _appNameFrom = value;
            }
            public string ApplicatorVariantFrom
            {
                get => _appVariantFrom;
                set => _appVariantFrom = value;
            }
            public string ApplicatorNameTo
            { 
                get => _appNameTo;
                set => _appNameTo = value; 
            }
            public string ApplicatorVariantTo
            { 
                get => _appVariantTo;
                set => _appVariantTo = value; 
            }
            public string ApplicatorIDFrom
            { 
                get => _appIdFrom;
                set => _appIdFrom = value; 
            }
            public string ApplicatorIDTo
            { 
                get => _appIdTo;
                set => _appIdTo = value; 
            }
            public string ApplicatorCrimpForceFrom
            { 
                get => _appCrimpForceFrom;
                set => _appCrimpForceFrom = value; 
            }
            public string ApplicatorCrimpForceTo
            { 
                get => _appCrimpForceTo;
                set => _appCrimpForceTo = value; 
            }
            public string ApplicatorToolsOptionsFrom
            { 
                get => _appToolsOptsFrom;
                set => _appToolsOptsFrom = value; 
            }
            public string ApplicatorToolsOptionsTo
            { 
                get => _appToolsOptsTo;
                set => _appToolsOptsTo = value; 
            }
            /// <summary>
            /// Write-only; the value is read back only as text through LengthStr.
            /// </summary>
            public float Length
            {
                set => _wireLength = value;
            }
            public string LengthStr
            {
                get
                {
                    // For any non-zero value, the float is wrapped with the length unit from the
                    // current settings, so the unit in the text depends on the settings at read
                    // time, not when the value was stored.
                    if (_wireLength == 0)
                        return "";
                    return UnitClassToString(UNIT_CLASS.LENGTH, new ValueHolder(_wireLength, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length));
                }
            }
            public ValueHolder OutsideDiam
            {
                set => _outsideDim = value;
            }
            public string OutsideDiamStr
            {
                get
                {
                    return UnitClassToString(UNIT_CLASS.LENGTH, _outsideDim);
                }
            }
            public ValueHolder CoreDiameter
            {
                set => _coreDim = value;
            }
            public string CoreSizeStr
            {
                get
                {
                    return UnitClassToString(UNIT_CLASS.LENGTH, _coreDim);
                }
            }
            public ValueHolder StripLengthFrom
            {
                set => _stripLengthFrom = value;
            }
            public string StripLengthFromStr
            {
                get
                {
                    return UnitClassToString(UNIT_CLASS.LENGTH, _stripLengthFrom);
                }
            }
            public ValueHolder StripLengthTo
            {
                set => _stripLengthTo = value;
            }
            public string StripLengthToStr
            {
                get
                {
                    return UnitClassToString(UNIT_CLASS.LENGTH, _stripLengthTo);
                }
            }
            public string WIDW
            {
                get => _wIdW;
                set => _wIdW = value;
            }
            public string ErpNumber
            {
                get => _erpnr;
                set => _erpnr = value;
            }
            #endregion

            #region Constructors
            /// <summary>
            /// Strings start empty, ValueHolders start null and the length starts at 0. _erpnr is
            /// not assigned, so ErpNumber is null until set.
            /// </summary>
            public Obsolete_WireRunRow()
            {
                _hrnsName = string.Empty;
                _wireName = _libName = _libVariant = _colorCode = _material = _imprint = _supplier = _cableName = string.Empty;
                _connNameFrom = _connNameTo = _pinNameFrom = _pinNameTo = _termNameFrom = _termNameTo = _sealNameFrom = _sealNameTo = string.Empty;
                _appNameFrom = _appNameTo = _appIdFrom = _appIdTo = _appCrimpForceFrom = _appCrimpForceTo = _appToolsOptsFrom = _appToolsOptsTo = string.Empty;
                _appVariantFrom = _appVariantTo = _termVariantFrom = _termVariantTo = _sealVariantFrom = _sealVariantTo = string.Empty;
                _wireLength = 0f;
                _outsideDim = _coreDim = _stripLengthFrom = _stripLengthTo = null;
                _wIdW = string.Empty;
            }
            #endregion

            #region Methods
            /// <summary>
            /// Returns an empty string for a null or invalid holder. Otherwise SetUpStrVal must run
            /// on the Property before ValueString reads the text.
            /// </summary>
            private string UnitClassToString(UNIT_CLASS unit, ValueHolder valueVH)
            {
                if(valueVH == null || !valueVH.IsValid)
                {
                    return "";
                }
                
                Property prop = new Property(unit, valueVH);

                prop.SetUpStrVal();
                return prop.ValueString();
            }
            #endregion
        }
        #endregion

        #region Bom Rows (FCE6D4E6)
        /// DONT USE
        [Serializable, SerializedClass("bomrowlistlst")]
        public class Obsolete_BOMRowList : List<Obsolete_BOMRow>
        {
            public Obsolete_BOMRowList()
            {
            }

            public Obsolete_BOMRowList(IEnumerable<Obsolete_BOMRow> e)
                : base(e)
            {
            }
        }

        /// <summary>
        /// A BOM row: library identity and counts, with cost and weight held as ValueHolders and
        /// shown as formatted strings.
        /// </summary>
        [Serializable, SerializedClass("bomrow")]
        public class Obsolete_BOMRow
        {
            [Serialized("nr")] private string _nr;
            [Serialized("libid")] private string _lidId;
            [Serialized("libver")] private int _libVer;
            [Serialized("suppid")] private int _suppId;
            [Serialized("manid")] private int _manId;
            /// <summary>
            /// Only the constructor sets this key; no property setter exists, and the default
            /// constructor leaves it null.
            /// </summary>
            [Serialized("occkey")]
            private string _occKey;

            [Serialized("typ")] private string _type;
            [Serialized("lname")] private string _libName;
            [Serialized("prtof")] private string _partOf;

            [Serialized("supno")] private string _suppNumber;
            [Serialized("supco")] private string _suppCompany;
            [Serialized("costi")] private ValueHolder _costItem;
            [Serialized("costu")] private ValueHolder _costUnit;
            [Serialized("wi")] private ValueHolder _weightItem;
            [Serialized("wu")] private ValueHolder _weightUnit;

            [Serialized("len")] private float _length;
            [Serialized("cnt")] private int _count;
            [Serialized("erpnr")] private string _erpnr;

            /// <summary>
            /// The identity values here have getters only; they are set by the numeric constructor
            /// and by nothing else in this class.
            /// </summary>
            public string OccKey
            {
                get => _occKey;
            }
            public string BOMNumber { get => _nr;}
            public string LibID { get => _lidId; }
            public int LibVersion { get => _libVer; }
            public int SupplierID { get => _suppId; }
            public int ManufacturerID { get => _manId; }

            public string PartType { get => _type; set => _type = value; }
            public string LibName { get => _libName; set => _libName = value; }
            public string PartOf { get => _partOf; set => _partOf = value; }

            public int Count { get => _count; set => _count = value; }
            /// <summary>
            /// Count is rendered as plain digits, so zero shows as "0". LengthStr, by contrast,
            /// shows an empty string for zero.
            /// </summary>
            public string CountStr { get => _count.ToString(); }

            public float Length { set => _length = value; }
            public string LengthStr { 
                get {
                    // Same rule as the wire row: zero gives an empty string, and other values take
                    // the length unit from the settings at read time.
                    if (_length == 0)
                        return "";
                    return UnitClassToString(UNIT_CLASS.LENGTH, new ValueHolder(_length, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length));
                } 
            }

            public ValueHolder CostItem { set => _costItem = value; }
            /// <summary>
            /// Cost values are formatted as money and weights as mass; each setter is write-only
            /// and is paired with a string getter.
            /// </summary>
            public string CostItemStr { get => UnitClassToString(UNIT_CLASS.MONEY, _costItem); }
            public ValueHolder CostUnit { set => _costUnit = value; }
            public string CostUnitStr { get => UnitClassToString(UNIT_CLASS.MONEY, _costUnit); }
            public ValueHolder WeightItem { set => _weightItem = value; }
            public string WeightItemStr { get => UnitClassToString(UNIT_CLASS.MASS, _weightItem); }
            public ValueHolder WeightUnit { set => _weightUnit = value; }
            public string WeightUnitStr { get => UnitClassToString(UNIT_CLASS.MASS, _weightUnit); }

            public string SupplierNumber { get => _suppNumber; set => _suppNumber = value; }
            public string SupplierCompany { get => _suppCompany; set => _suppCompany = value; }
            public string ERPNumber { get => _erpnr; set => _erpnr = value; }


            /// <summary>
            /// BOMNumber starts as "-" and the IDs start at 0. _partOf and _erpnr are not assigned,
            /// so PartOf and ERPNumber stay null until set.
            /// </summary>
            public Obsolete_BOMRow()
            {
                _nr = "-";
                _lidId = string.Empty;
                _libVer = _suppId = _manId = 0;
                _type = _libName = string.Empty;
                _count = 0;
                _length = 0f;
                _costItem = _costUnit = _weightItem = _weightUnit = null;
                _suppNumber = _suppCompany = string.Empty;
                _occKey = null;
            }

            /// <summary>
            /// Runs the default constructor first, then overwrites the identity fields. The same
            /// suppId is stored as both supplier and manufacturer ID.
            /// </summary>
            public Obsolete_BOMRow(int bomNumber, string libId, int libVer, int suppId, string occKey) : this()
            {
                this._nr = bomNumber.ToString();
                this._lidId = libId;
                this._libVer = libVer;
                this._suppId = this._manId = suppId;
                this._occKey = occKey;
            }

            /// <summary>
            /// Joins the library ID, version and supplier ID with "#". For example, libId "L1",
            /// version 3 and supplier 7 give "L1#3#7".
            /// </summary>
            public string GetLibKey()
            {
                return _lidId + "#" + _libVer.ToString() + "#" + _suppId;
            }

            /// <summary>
            /// Unlike the wire-row helper, only null is checked here; a holder that is not null but
            /// invalid is still passed to Property for formatting.
            /// </summary>
            private string UnitClassToString(UNIT_CLASS unit, ValueHolder valueVH)
            {
                if (valueVH == null)
                {
                    return "";
                }

                Property prop = new Property(unit, valueVH);
                prop.SetUpStrVal();
                return prop.ValueString();
            }
        }
        #endregion
    }
}
