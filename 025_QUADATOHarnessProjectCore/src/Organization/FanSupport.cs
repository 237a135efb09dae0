/*
 * Keeps the fan layout of a drawing point: which pins and wire nodes spread out from it (fan-out)
 * or which per-connector fan-in pins gather into it (fan-in), and where each sits around the
 * point. AnalyzeFanOutPointRelations and AnalyzeFanInPointRelations build the relation lists, and
 * later steps resolve the stored IDs through SelfControler lookups, skipping any that no longer
 * resolve. FanIn and FanOut place one set of items, hide the other, and read per-wire or per-pin
 * angles from StringAngleDictionary fields. SaveFanInWirePos and SaveFanOutWirePos measure those
 * angles back from current positions, also just before serialization. Angles are taken against the
 * line from the previous drawing point to the fan centre, so moving that point turns the whole
 * fan.
 */
namespace QUADATO.Harness.ProjectCore.Organization
{
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Graphics.Renderables.Nailboard;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Lists;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.MathLib.Utils;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Arrangers;
    using QUADATO.Harness.ProjectCore.Organization.Support;
    using QUADATO.Harness.ProjectCore.Tools;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]
    [SerializedClass("fansuppoer")]
    public partial class FanSupport : IWithRemovedFields, ICustomSerializable, IFanSupport
    {
        #region Fields

        /// <summary>
        /// ID of the fan point. Most methods resolve it through SelfControler.FindInstance and
        /// return early or do nothing when it no longer resolves. RenumberAllIDs keeps it current.
        /// </summary>
        [Serialized("fanptid")]
        private string _fanPointId;
        /// <summary>
        /// ID of the point before the fan. When it is null, sender angles come from a leading
        /// point's rotation or are 0. Otherwise they come from the line from this point to the fan
        /// centre.
        /// </summary>
        [Serialized("prevptid")]
        private string _prevPointId;
        [Serialized("isfanin")]
        private bool _isFanIn;
        /// <summary>
        /// Total angular spread of the fan-out nodes in radians. It is kept even while only one
        /// wire exists, so it comes back into effect once a second wire is added.
        /// </summary>
        [Serialized("span")]
        private float _span;
        /// <summary>
        /// Kept relative to the sender angle, so the fan turns with its incoming wire.
        /// </summary>
        [Serialized("dir")]
        private float _direction;
        [Serialized("spanu")]
        private UNIT _spanU;
        [Serialized("spacu")]
        private UNIT _spacingU;
        [Serialized("diru")]
        private UNIT _directionU;
        [Serialized("notetype")]
        private FanOutPinNote _noteType;
        [Serialized("innernotetype")]
        private FanOutInnerPinNote _innerNoteType;
        [Serialized("innernoteprefix")]
        private string _innerNotePrefix;
        [Serialized("shunits")]
        private bool _showUnits;
        [Serialized("shnotes")]
        private bool _showNotes;
        [Serialized("shinners")]
        private bool _showInners;
        [Serialized("ntfnt")]
        private FlexFont _noteFont;
        [Serialized("txtalign")]
        private bool _alignText;
        /// <summary>
        /// Fan-out relations: the pin, the wire node on that pin (PinItId), the wire and the
        /// length. Their order matters for SetPinItPositions and for the slot order of
        /// DistributeNewPins.
        /// </summary>
        [Serialized("pinrels")]
        private PinRelationList _pinRels;
        /// <summary>
        /// Fan-in relations: the fan-in pin, the fan-in wire and the length, with PinItId left
        /// null.
        /// </summary>
        [Serialized("spinrels")]
        private PinRelationList _spinRels;

        /// <summary>
        /// Connector symbol and table placement flags from the constructor. They are NonSerialized,
        /// so they do not survive a serialization round trip, and Clone does not carry them over.
        /// </summary>
        [NonSerialized]
        private bool _initConnSymbol;
        [NonSerialized]
        private bool _initConnTable;

        /// <summary>
        /// Fan-out angle per wire IDW, in radians against the previous-point reference.
        /// SaveFanOutWirePos may store 6.2831855 minus the measured angle. DistributePins can step
        /// below the smallest value, into negative numbers.
        /// </summary>
        [Serialized("fanoutangls")]
        protected StringAngleDictionary _fanOutAngles;
        /// <summary>
        /// Fan-in angle per fan-in pin IDW, measured the same way as the fan-out angles.
        /// </summary>
        [Serialized("faninangls")]
        protected StringAngleDictionary _fanInAngles;
        /// <summary>
        /// Fan-out angles keyed by wire Name instead of IDW. CheckResetWirePosition uses them to
        /// recover an angle when a wire's IDW has no entry.
        /// </summary>
        [Serialized("fanoutpinangls")]
        protected StringAngleDictionary _fanOutPinAngles;
        [Serialized("valign")]
        protected VAlignEnum _valign;
        [Serialized("alignoffset")]
        protected ValueHolder _valignOffset;
        #endregion

        public bool FanInMode
        {
            get { return _isFanIn; }
            set { _isFanIn = value; }
        }

        public bool ShowNotes
        {
            get { return _showNotes; }
            set { _showNotes = value; }
        }

        public FlexFont NoteFont
        {
            get { return _noteFont; }
            set { _noteFont = value; }
        }

        public bool ShowInners
        {
            get { return _showInners; }
            set { _showInners = value; }
        }

        /// <summary>
        /// Pairs the span with its unit. The setter stores NumVal unchanged even when only one wire
        /// exists, and the getter hides it until there are two.
        /// </summary>
        public ValueHolder SpanVH
        {
            get
            {
                // if the number of wires is 1, span must be 0 in order to align the wire with the direction of the fan point
                return new ValueHolder(WireCnt > 1 ? _span : 0.0f, _spanU);
            }

            set { _span = (float)value.NumVal; _spanU = (UNIT)value.UNIT; }
        }

        public ValueHolder SpacingVH
        {
            get
            {
                // Spacing is derived, not stored: it is _span divided by the number of gaps
                // between wires. With _span 2.0943952 and 5 wires the spacing is 2.0943952 / 4 ≈
                // 0.5236. With one wire or none it is 0.
                return new ValueHolder(WireCnt > 1 ? _span / (WireCnt - 1) : 0.0f, _spacingU);
            }

            // Setting the spacing rewrites _span as spacing times the current gap count. A spacing
            // of 0.5 with 5 wires stores 2.0, and any value with a single wire stores 0. If the
            // wire set changes later, _span is kept, so the spacing changes.
            set { _span = (float)value.NumVal * (WireCnt - 1); _spacingU = (UNIT)value.UNIT; }
        }

        public ValueHolder DirectionVH
        {
            get
            {
                // differential angle value
                return new ValueHolder(_direction, _directionU);
            }

            // The input is an absolute angle, and the sender angle at the time of the call is
            // subtracted so that _direction stays relative. Setting 1.2 while the sender angle is
            // 0.5 stores 0.7, and DirectionVH then reports 0.7, not 1.2.
            set { _direction = (float)value.NumVal - GetSenderAngle(); _directionU = (UNIT)value.UNIT; }
        }

        public float Span
        {
            get
            {
                // if the number of wires is 1, span must be 0 in order to align the wire with the direction of the fan point
                return WireCnt > 1 ? _span : 0.0f;
            }
        }

        public float Spacing
        {
            get { return WireCnt > 1 ? _span / (WireCnt - 1) : 0.0f; }
        }

        /// <summary>
        /// Adds the live sender angle back to the stored value, so the result follows the incoming
        /// wire. With _direction 0.7, a sender angle of 0.5 gives 1.2, and a later sender angle of
        /// 0.8 gives 1.5.
        /// </summary>
        public float Direction
        {
            // absolute angel value
            get { return GetSenderAngle() + _direction; }
        }

        public FanOutPinNote NoteType
        {
            get { return _noteType; }
            set { _noteType = value; }
        }

        public FanOutInnerPinNote InnerNoteType
        {
            get { return _innerNoteType; }
            set { _innerNoteType = value; }
        }

        public string InnerNotePrefix
        {
            get { return _innerNotePrefix; }
            set { _innerNotePrefix = value; }
        }

        public bool ShowUnits
        {
            get { return _showUnits; }
            set { _showUnits = value; }
        }

        /// <summary>
        /// Counts fan-out relations only. _spinRels does not enter, so Span and Spacing depend on
        /// the fan-out wires even in fan-in mode.
        /// </summary>
        public int WireCnt
        {
            get { return _pinRels.Count; }
        }

        public bool AlignText
        {
            get { return _alignText; }
            set { _alignText = value; }
        }

        public StringAngleDictionary FanInAngles
        {
            get { return _fanInAngles; }
            set { _fanInAngles = value; }
        }

        public StringAngleDictionary FanOutAngles
        {
            get { return _fanOutAngles; }
            set { _fanOutAngles = value; }
        }

        /// <summary>
        /// Resolves the fan point from _fanPointId on every read. It gives that point's nailboard
        /// only when the point is an OccNFanControlPoint; any other type, or an ID that no longer
        /// resolves, gives null.
        /// </summary>
        protected FlexNailboard _Nailboard
        {
            get
            {
                OccNFanControlPoint occFanPt = SelfControler<BaseOccurrence>.FindInstance(_fanPointId) as OccNFanControlPoint;
                if (occFanPt != null)
                    return occFanPt.Nailboard;

                return null;
            }
        }

        public VAlignEnum VAlign
        {
            get { return _valign; }
            set { _valign = value; }
        }

        public ValueHolder VAlignOffset
        {
            get { return _valignOffset; }
            set { _valignOffset = value; }
        }

        /// <summary>
        /// Receives values stored under the field names registered in InitializeRemovedFields. It
        /// is handed out through RemovedFieldHandler.
        /// </summary>
        private readonly RemovedFieldHandler _removedFieldHandler = new RemovedFieldHandler();

        /// <summary>
        /// Leaves _pinRels, _spinRels and the angle maps null, so WireCnt and the layout methods
        /// need them filled first. Clone fills both relation lists right after calling this
        /// constructor.
        /// </summary>
        public FanSupport()
        {
            _showInners = false;
            _showUnits = true;
            _alignText = false;

            InitializeRemovedFields();
        }

        /// <summary>
        /// Starts a fan-out setup with no relations, a span of 2.0943952 radians, zero relative
        /// direction, notes shown and the project's default 2D text font. Reading that font needs
        /// FlexProject.CurrentProject to be set.
        /// </summary>
        public FanSupport(string fanPointId)
            : this(fanPointId, false, 2.0943952f, 0.0f, FanOutPinNote.fopPin, FanOutInnerPinNote.Length, "",
            true, FlexProject.CurrentProject.Settings.DefaultTextFont2D, false, true, false, false, false,
            new List<PinRelation>(), new List<PinRelation>())
        {
        }

        /// <summary>
        /// Uses the same defaults as the single-ID constructor, but lets the caller choose the
        /// mode, the note and inner visibility, and the two connector placement flags.
        /// </summary>
        public FanSupport(string fanPointId, bool fanInMode, bool showNotes, bool showInners, bool placeConnSmb, bool placeConnTbl)
            : this(fanPointId, fanInMode, 2.0943952f, 0.0f, FanOutPinNote.fopPin, FanOutInnerPinNote.Length, "",
            showNotes, FlexProject.CurrentProject.Settings.DefaultTextFont2D, showInners, true, false, placeConnSmb, placeConnTbl,
            new List<PinRelation>(), new List<PinRelation>())
        {
        }

        /// <summary>
        /// All three unit fields start as UNIT.MILLIMETER, whatever the caller passes. The
        /// placement flags go to the non-serialized fields, and the given lists are wrapped in new
        /// PinRelationList objects.
        /// </summary>
        public FanSupport(string fanPointId, bool fanInMode, float span, float direction, FanOutPinNote noteType,
            FanOutInnerPinNote innerNoteType, string innerNotePrefix, bool showNotes, FlexFont noteFont,
            bool showInners, bool showUnits, bool alignText, bool placeConnSmb, bool placeConnTbl,
            List<PinRelation> pinRels, List<PinRelation> spinRels)
        {
            _fanPointId = fanPointId;
            _isFanIn = fanInMode;
            _span = span;
            _spanU = UNIT.MILLIMETER;
            _spacingU = UNIT.MILLIMETER;
            _direction = direction;
            _directionU = UNIT.MILLIMETER;
            _noteType = noteType;
            _innerNoteType = innerNoteType;
            _innerNotePrefix = innerNotePrefix;
            _showNotes = showNotes;
            _noteFont = noteFont;
            _showInners = showInners;
            _showUnits = showUnits;
            _alignText = alignText;

            _initConnSymbol = placeConnSmb;
            _initConnTable = placeConnTbl;

            _pinRels = new PinRelationList(pinRels);
            _spinRels = new PinRelationList(spinRels);

            InitializeRemovedFields();
        }

        /// <summary>
        /// Routes serialized data found under the keys foangls and fiangls into FanOutAngles and
        /// FanInAngles. The value is cast with as, so data of another type sets the property to
        /// null. Every constructor calls this method, so each instance can read such data.
        /// </summary>
        private void InitializeRemovedFields()
        {
            this.AddRemovedField("foangls", typeof(StringAngleDictionary), (value) => FanOutAngles = (value as StringAngleDictionary));
            this.AddRemovedField("fiangls", typeof(StringAngleDictionary), (value) => FanInAngles = (value as StringAngleDictionary));
        }

        /// <summary>
        /// Returns the largest straight-line distance from the fan centre to any pin of the chosen
        /// set, or 0 when there are none. The mode comes from fanPoint.FanSupp, while the fan-in
        /// pins come from this instance's _spinRels.
        /// </summary>
        public float GetMaxWireDistance(IFanPoint fanPoint)
        {
            float max = 0.0f;
            List<Point3> pinCenters = new List<Point3>();
            // In fan-in mode the distance is measured to the fan-in pins' transform translations.
            // IDs that do not resolve drop out through WhereNotNull, and Cast expects each
            // occurrence found to be an OccNFanInPin.
            if (fanPoint.FanSupp.FanInMode)
            {
                // get distance from finpins
                pinCenters.AddRange(_spinRels.Select(spinRel => spinRel.PinId.FindInstance<BaseOccurrence>()).Cast<OccNFanInPin>().WhereNotNull().Select(occFinPin => occFinPin.Transform.Translation).Select(vect3 => vect3.ToPoint3()));
            }

            // Falls back to the fan-out pin items when the point fans out, or when no fan-in pin
            // was found. A fan-in point without generated pins therefore still gets a distance.
            if (!fanPoint.FanSupp.FanInMode || (pinCenters.Count == 0))
            {
                // get distance from outpins
                pinCenters.AddRange(fanPoint.FanSupp.GetPinItems().Select(pin => pin.Center));
            }

            foreach (Point3 pinCenter in pinCenters)
            {
                float dist = Math3D.Distance(fanPoint.Center, pinCenter);
                if (dist > max)
                {
                    max = dist;
                }
            }

            return max;
        }

        /// <summary>
        /// arrange connector tables to their optimal positions
        /// </summary> 
        public void ArrangeFanConnectorTables(IFanPointBase controllingOcc, FlexNailboard nailboard)
        {
            // Needs a controlling occurrence that is an IFanPoint and a non-null nailboard;
            // otherwise it returns without changes. WireEndArranger.ArrangeFanPoint computes the
            // positions.
            if (!(controllingOcc is IFanPoint occFanPt) || nailboard == null)
            {
                return;
            }

            WireEndArranger conTblArranger = new WireEndArranger(nailboard);
            conTblArranger.ArrangeFanPoint(occFanPt, false);
        }

        /// <summary>
        /// arrange symbols tables to their optimal positions
        /// </summary>
        public void ArrangeFanConnectorSymbols(IFanPointBase controllingOcc, FlexNailboard nailboard)
        {
            // Only IFanPoint controllers are handled. The nailboard is passed on without a null
            // check.
            if (!(controllingOcc is IFanPoint occFanPt))
            {
                return;
            }

            ArrangeFanConnectorSymbols(occFanPt, nailboard);
        }

        /// <summary>
        /// Puts each connector symbol of the fan point on its centre, turned so its connecting
        /// point faces back toward the sender, as the flat fan places its symbol.
        /// </summary>
        private void ArrangeFanConnectorSymbols(IFanPoint occFanPt, FlexNailboard nailboard)
        {
            // Reads the sender angle once for the fan centre and shares it among all symbols that
            // GetConnectorSymbols finds for the fan point.
            var start = GetSenderAngle(occFanPt.Center);
            foreach (var connSmb in GetConnectorSymbols(nailboard))
            {
                // Skips a symbol, leaving its placement unchanged, when its connector is not an
                // ILib2DViewOccurrence or has no connecting point info for LibPrevId.
                var cpInfo = (connSmb.GetConnector() as ILib2DViewOccurrence)?.GetConnectingPointInfo(connSmb.LibPrevId);
                if (cpInfo == null)
                    continue;
                connSmb.TranslationP3 = occFanPt.Center;
                // The turn is the sender angle plus π minus the connecting point's own rotation.
                // With a sender angle of 0.5 and a connecting-point rotation of 1.5708, the symbol
                // gets 0.5 + 3.1416 − 1.5708 ≈ 2.0708.
                connSmb.RotationZ = start + (float)Math.PI - cpInfo.Rotation;
            }
        }

        /// <summary>
        /// upadte Note/Inners informations
        /// </summary>
        public void PropageteFanSettings(Point3 fanCenter)
        {
            // Pushes the current display settings to each fan-out wire node and each fan-in pin
            // that still resolves, with fanCenter as their reference. The settings are notes,
            // inners, font, text alignment, vertical alignment and offset. Positions are not
            // changed.
            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode occWireNode)
                {
                    occWireNode.PropagateFanProps(fanCenter, _showNotes, _showInners, _noteFont,
                    _alignText, _valign, _valignOffset);
                }
            }

            foreach (PinRelation spinRel in _spinRels)
            {
                if (spinRel.PinId.FindInstance<BaseOccurrence>() is OccNFanInPin occFinPin)
                {
                    occFinPin.PropagateFanProps(fanCenter, _showNotes, _showInners, _noteFont,
                    _alignText, _valign, _valignOffset);
                }
            }
        }

        /// <summary>
        /// Refreshes note and inner texts. Fan-out nodes are rewritten only while their Default
        /// flag is set, so nodes whose Default is false keep their text. Fan-in pins that resolve
        /// always get their length text again.
        /// </summary>
        public void SetNewVersionProps()
        {
            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode occWireNode)
                {
                    if (occWireNode.Default)
                    {
                        string occWireName = GetWireName(pinRel);
                        occWireNode.SetNoteInnerText(_noteType, _innerNoteType, _innerNotePrefix, pinRel.Length, _showUnits, occWireName);
                    }
                }
            }

            foreach (PinRelation spinRel in _spinRels)
            {
                if (spinRel.PinId.FindInstance<BaseOccurrence>() is OccNFanInPin occFinPin)
                {
                    occFinPin.SetInnerText(spinRel.Length, _showUnits);
                }
            }
        }

        /// <summary>
        /// Rebuilds _pinRels from scratch out of the given wires, so relations of wires not passed
        /// in are dropped. A wire adds a relation for each end where a pin sits directly next to
        /// this fan point, the segment between them is flagged in MySegments, and a wire node for
        /// that pin exists on the wire.
        /// </summary>
        public void AnalyzeFanOutPointRelations(IEnumerable<OccNWireBase> occWires)
        {
            _pinRels = new PinRelationList();

            foreach (OccNWireBase occWire in occWires)
            {
                int sCnt = occWire.MyPoints.Count;

                if (sCnt > 1)
                {
                    if (occWire.MyPoints[0].FindInstance<BaseOccurrence>() is OccNPin occPin)
                    {
                        // Start of the wire: point 0 is a pin and point 1 is this fan point. The
                        // relation length is that of segment 0.
                        if (_fanPointId == occWire.MyPoints[1] && occWire.MySegments[0])
                        {
                            string myPinItemId = GetPinItemId(occWire, occWire.MyPoints[0]);
                            if (myPinItemId != null)
                            {
                                _pinRels.Add(new PinRelation(occWire.MyPoints[0], myPinItemId, occWire.ID, occWire.MyLengths[0]));
                            }
                        }
                    }

                    if (occWire.MyPoints[sCnt - 1].FindInstance<BaseOccurrence>() is OccNPin occPinEnd)
                    {
                        // End of the wire: the last point is a pin and the one before it is the
                        // fan point. For MyPoints [pinA, fan, pinB] both checks look at index 1,
                        // so one wire yields two relations, with lengths MyLengths[0] and
                        // MyLengths[1].
                        if (_fanPointId == occWire.MyPoints[sCnt - 2] && occWire.MySegments[sCnt - 2])
                        {
                            string myPinItemId = GetPinItemId(occWire, occWire.MyPoints[sCnt - 1]);
                            if (myPinItemId != null)
                            {
                                _pinRels.Add(new PinRelation(occWire.MyPoints[sCnt - 1], myPinItemId, occWire.ID, occWire.MyLengths[sCnt - 2]));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches the wire nodes slaved to the wire for one whose first OccNPin master has pinId,
        /// and returns that node's ID. It returns null when none matches, and the caller then adds
        /// no relation.
        /// </summary>
        private string GetPinItemId(OccNWireBase occWire, string pinId)
        {
            foreach (OccNWireNode occPinIt in occWire.ParentOrganizer.GetSlavedOccs<OccNWireNode, OccNWireNode>(occWire))
            {
                if (occPinIt.ParentOrganizer.GetMasterOccsFirstIs<OccNPin>(occPinIt) is OccNPin occPin)
                {
                    if (occPin.ID == pinId)
                    {
                        return occPinIt.ID;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds _spinRels with one relation per fan-in wire that has a slaved fan-in pin.
        /// PinItId stays null here, so fan-in relations are looked up only through PinId everywhere
        /// else.
        /// </summary>
        public void AnalyzeFanInPointRelations(IEnumerable<OccNFanInWire> occFanInWires)
        {
            _spinRels = new PinRelationList();

            foreach (OccNFanInWire occFanInWire in occFanInWires)
            {
                if (occFanInWire.ParentOrganizer.GetSlavedOccsFirstIs<OccNFanInPin>(occFanInWire) is OccNFanInPin occFanInPin)
                {
                    _spinRels.Add(new PinRelation(occFanInPin.ID, null, occFanInWire.ID, occFanInWire.Length));
                }
            }
        }

        /// <summary>
        /// Sets visibility by mode without moving anything. Fan-in pins and wires show only in
        /// fan-in mode; fan-out nodes and their fan segments show only in fan-out mode. Inner texts
        /// are rebuilt from the relation lengths, and the display settings are pushed again.
        /// </summary>
        public void ArrangePinSymbolsTables(Point3 fanCenter, float defaultSenderAngle)
        {
            GetDefaultDirection(fanCenter, defaultSenderAngle);
            GetSenderAngle(fanCenter);

            foreach (PinRelation spinRel in _spinRels)
            {
                if (spinRel.PinId.FindInstance<BaseOccurrence>() is OccNFanInPin occFanInPin)
                {
                    occFanInPin.Visible = _isFanIn;
                    occFanInPin.InnerText = occFanInPin.GetLengthStr(spinRel.Length, true);
                    occFanInPin.PropagateFanProps(fanCenter, _showNotes, _showInners, _noteFont, _alignText, _valign, _valignOffset);

                    if (spinRel.WireId.FindInstance<BaseOccurrence>() is OccNFanInWire occFanInWire)
                    {
                        occFanInWire.Visible = _isFanIn;
                    }
                }
            }

            GetDefaultDirection(fanCenter, defaultSenderAngle);
            GetSenderAngle(fanCenter);

            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode occPinIt)
                {
                    occPinIt.Visible = !_isFanIn;
                    occPinIt.InnerText = occPinIt.GetLengthStr(pinRel.Length, true);
                    occPinIt.PropagateFanProps(fanCenter, _showNotes, _showInners, _noteFont,
                    _alignText, _valign, _valignOffset);

                    if (pinRel.WireId.FindInstance<BaseOccurrence>() is OccNWireBase occWire)
                    {
                        occWire.SetSegmentVisibility(_fanPointId, pinRel.PinId, !_isFanIn);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the stored angles of the active mode before laying out, so every item is placed
        /// afresh. In fan-out mode the empty map sends FanOut into DistributeNewPins; in fan-in
        /// mode the pins fall to the evenly spaced slots. With a null point the angles are still
        /// cleared, but nothing moves.
        /// </summary>
        public void FanPinsRearrange(IFanPoint occFanPt)
        {
            float hrnsRatio = GetHarnessScale(occFanPt);

            if (_isFanIn)
            {
                _fanInAngles = new StringAngleDictionary();
                if (occFanPt != null)
                {
                    FanIn(occFanPt.Center, hrnsRatio, false);
                }
            }
            else
            {
                _fanOutAngles = new StringAngleDictionary();
                if (occFanPt != null)
                {
                    FanOut(occFanPt.Center, hrnsRatio, false);
                }
            }
        }

        /// <summary>
        /// Re-applies the active mode using the stored angles and the harness scale. Nothing is
        /// saved, and a null point does nothing.
        /// </summary>
        public void FanPinsUpdate(IFanPoint occFanPt)
        {
            if (occFanPt == null)
            {
                return;
            }

            float hrnsRatio = GetHarnessScale(occFanPt);
            ApplyCurrentFanState(occFanPt, hrnsRatio, false);
        }

        /// <summary>
        /// Runs both layouts to capture angles for both modes: FanIn places the fan-in pins and
        /// SaveFanInWirePos records them, then FanOut and SaveFanOutWirePos do the same for the
        /// fan-out nodes. Each layout switches visibility, so the visibility saved first is put
        /// back at the end.
        /// </summary>
        public void FanPinsInitPosition(IFanPoint fanPoint)
        {
            if (fanPoint == null)
            {
                return;
            }

            SaveVisibilityInfo();

            float hrnsRatio = GetHarnessScale(fanPoint);
            FanIn(fanPoint.Center, hrnsRatio, false);
            SaveFanInWirePos();
            FanOut(fanPoint.Center, hrnsRatio, false);
            SaveFanOutWirePos();

            LoadVisibilityInfo();
        }

        /// <summary>
        /// Works like FanPinsUpdate, but savePinPos lets it first record the other mode's angles. A
        /// null point leads to no layout, because ApplyCurrentFanState then gets an invalid centre.
        /// </summary>
        public void FanPins(IFanPoint occFanPt, bool savePinPos)
        {
            float hrnsRatio = GetHarnessScale(occFanPt);
            ApplyCurrentFanState(occFanPt, hrnsRatio, savePinPos);
        }

        /// <summary>
        /// Chooses FanIn or FanOut by _isFanIn. An absent fan point yields Point3.Invalid, which
        /// ends the call.
        /// </summary>
        private void ApplyCurrentFanState(IFanPoint fanPoint, float scale, bool savePinPositions)
        {
            Point3 fanCenter = fanPoint != null ? fanPoint.Center : Point3.Invalid;
            if (!fanCenter.IsValid())
            {
                return;
            }

            if (_isFanIn)
            {
                FanIn(fanCenter, scale, savePinPositions);
            }
            else
            {
                FanOut(fanCenter, scale, savePinPositions);
            }
        }

        /// <summary>
        /// Returns the harness's scale rate, or 1 when there is no fan point or no harness. Pin
        /// distances are the relation length times this value, so a rate of 0.5 puts a node of
        /// length 200 at 100 from the centre.
        /// </summary>
        private float GetHarnessScale(IFanPoint fanPoint)
        {
            float scale = 1.0f;
            if (fanPoint != null)
            {
                OccNHarness occHarness = fanPoint.GetHarness();
                if (occHarness != null)
                {
                    scale = occHarness.HarnessScale.GetScaleRate();
                }
            }

            return scale;
        }

        /// <summary>
        /// Finds the point that sets the fan's reference direction. A previous point that differs
        /// from the fan point gives its own centre. Otherwise a point one unit behind the fan along
        /// the sender angle is derived, and a plain control point with no previous point returns
        /// its own centre.
        /// </summary>
        private Point3 GetPrevPointPosition(OccNControlPoint fanPoint)
        {
            bool hasPrevPoint = false;

            // start dir (PenDown / new reel)
            IDrawingPoint prevPointObj = fanPoint.GetPrevPointFromEnd();
            if (prevPointObj != null)
            {
                if (prevPointObj != fanPoint) // only on drop down from menu strip
                {
                    hasPrevPoint = true;
                }
            }

            if (!hasPrevPoint)
            {
                if (fanPoint is OccNFanLeadingPoint) // LeadingPoint is initial point for other direction, no previous point
                {
                    OccNFanLeadingPoint leadingPoint = fanPoint as OccNFanLeadingPoint;
                    Point3 prevPointCenter = fanPoint.Center;
                    // For a leading point with no previous point, the no-argument sender angle of
                    // its FanSupp is used. When the previous point is the fan point itself, the
                    // angle for the current centre is used instead.
                    if (prevPointObj != fanPoint) // only on drop down from menu strip
                    {
                        prevPointCenter = Math2D.GetRelativePoint(leadingPoint.Center, -1.0, leadingPoint.FanSupp.GetSenderAngle());
                    }
                    else
                    {
                        prevPointCenter = Math2D.GetRelativePoint(fanPoint.Center, -1.0, GetSenderAngle(fanPoint.Center));
                    }
                    return prevPointCenter;
                }
                else if (prevPointObj == fanPoint) // only on drop down from menu strip
                {
                    return Math2D.GetRelativePoint(fanPoint.Center, -1.0, GetSenderAngle(fanPoint.Center));
                }

                // The returned centre equals the fan centre here, so the callers' reference
                // vectors come out as zero and they fall back to the unit X axis.
                return fanPoint.Center;
            }

            return prevPointObj.Center;
        }
        /// <summary>
        /// Puts fan-out wire nodes back at their stored angles around occFanPt, at relation length
        /// times the harness scale. Every resolved node is made visible and gets its default texts
        /// refreshed. Nodes whose wire has no entry in _fanOutAngles become visible but keep their
        /// position. A missing or hidden fan point leaves everything as it is.
        /// </summary>
        private void RestoreWireNodesPositions(IFanPoint occFanPt)
        {
            float hrnsRatio = GetHarnessScale(occFanPt);

            OccNControlPoint fanPoint = SelfControler<BaseOccurrence>.FindInstance(_fanPointId) as OccNControlPoint;
            if (fanPoint == null || !fanPoint.Visible)
                return;

            Point3 prevPointCenter = GetPrevPointPosition(fanPoint);

            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode occPinIt)
                {
                    occPinIt.FanCenter = fanPoint.Center;
                    occPinIt.Visible = true;

                    if (occPinIt.Default)
                    {
                        string occWireName = GetWireName(pinRel);
                        occPinIt.SetNoteInnerText(_noteType, _innerNoteType, _innerNotePrefix, pinRel.Length, _showUnits, occWireName);
                        occPinIt.AlignText = _alignText;
                    }

                    if (pinRel.WireId.FindInstance<BaseOccurrence>() is OccNWireBase occWire)
                    {
                        if (_fanOutAngles != null)
                        {
                            if (_fanOutAngles.ContainsKey(occWire.IDW))
                            {
                                float angle = 0.0f;
                                angle = _fanOutAngles[occWire.IDW];

                                // The reference vector is built from the fan centre and the
                                // previous point, then turned by the stored angle. If the two
                                // points coincide the vector is zero, so the unit X axis turned by
                                // angle + π is used instead, as if the reference vector pointed
                                // along −X.
                                Vector3 dir = new Vector3(fanPoint.Center, prevPointCenter).Rotate2D(angle);
                                if (dir.AllCloseToZero())
                                {
                                    dir = Vector3.UnitX.Rotate2D(angle + Math.PI);
                                }
                                // Placement is around occFanPt.Center, while the reference vector
                                // uses the point found by _fanPointId. The distance is scaled by
                                // the harness rate read at the top.
                                occPinIt.Center = occFanPt.Center.GetRelativePoint(dir, pinRel.Length * hrnsRatio);
                            }
                        }
                    }
                }
            }
        }

        public void FanPins(IFanPoint occFanPt)
        {
            FanPins(occFanPt, false);
        }

        /// <summary>
        /// Looks up the fan point and its previous point from the end, and returns the angle of the
        /// line between them from the X axis. Returns 0 when the fan point does not resolve or has
        /// no previous point.
        /// </summary>
        public float GetDirection()
        {
            float direction = 0.0f;

            OccNControlPoint fanPoint = SelfControler<BaseOccurrence>.FindInstance(_fanPointId) as OccNControlPoint;
            if (fanPoint != null)
            {
                IDrawingPoint prevPoint = fanPoint.GetPrevPointFromEnd();
                direction = GetDirection(fanPoint, prevPoint);
            }

            return direction;
        }

        /// <summary>
        /// Angle from the X axis of the line from prevPoint to fanPoint; 0 when either one is null.
        /// </summary>
        public float GetDirection(OccNControlPoint fanPoint, IDrawingPoint prevPoint)
        {
            Point3 basePoint;
            float direction = 0.0f;

            if (fanPoint != null && prevPoint != null)
            {
                basePoint = prevPoint.Center;

                // get wanted direction, from the handel to the wire Point prolonged
                direction = Math2D.GetAngleFromXAxis(basePoint, fanPoint.Center);
            }

            return direction;
        }

        /// <summary>
        /// Same as the overload above, but takes a bare position, so only fanPoint is checked for
        /// null.
        /// </summary>
        public float GetDirection(OccNControlPoint fanPoint, Point3 prevPointCenter)
        {
            Point3 basePoint;
            float direction = 0.0f;

            if (fanPoint != null)
            {
                basePoint = prevPointCenter;

                // get wanted direction, from the handel to the wire Point prolonged
                direction = Math2D.GetAngleFromXAxis(basePoint, fanPoint.Center);
            }

            return direction;
        }

        /// <summary>
        /// Lays out fan-in mode. Each resolvable fan-in pin is shown according to its user
        /// visibility, gets its inner text, and is placed at its stored angle when one exists, or
        /// else at the next evenly spaced slot. All fan-out nodes and their fan segments are then
        /// hidden. A missing or hidden fan point ends the call before anything changes.
        /// </summary>
        private void FanIn(Point3 center, float hrnsRatio, bool savePositon)
        {
            OccNControlPoint fanPoint = SelfControler<BaseOccurrence>.FindInstance(_fanPointId) as OccNControlPoint;
            if (fanPoint == null || !fanPoint.Visible)
                return;

            Point3 prevPointCenter = GetPrevPointPosition(fanPoint);

            int cnt = 0;
            // Slots start a quarter turn (1.5707964) past the fan direction and step down by
            // π/(n+1) for n fan-in relations. With 3 relations, direction 0 and a base angle of 0,
            // the step is 0.7854 and the slots are 0.7854, 0 and −0.7854, spread evenly across a
            // half turn.
            float angle = _direction + GetDirection() + 1.5707964f;
            float pinSpacing = 3.1415927f / (_spinRels.Count + 1);

            // Runs first so that fan-in pins added since the last save get angles next to the
            // stored ones, and fan-out wires missing from _fanOutAngles can pick up a saved angle
            // by name.
            CheckResetWirePosition();

            foreach (PinRelation spinRel in _spinRels)
            {
                if (spinRel.PinId.FindInstance<BaseOccurrence>() is OccNFanInPin occPin)
                {
                    occPin.Visible = occPin.VisibleByUser;
                    occPin.SetInnerText(spinRel.Length, _showUnits);
                    occPin.AlignText = _alignText;
                    occPin.FanCenter = fanPoint.Center;

                    // A stored angle is turned against the previous-point reference and placed at
                    // length times scale from the passed centre.
                    if (_fanInAngles != null && _fanInAngles.ContainsKey(occPin.IDW))
                    {
                        float angleFromMap = _fanInAngles[occPin.IDW];
                        Vector3 dir = new Vector3(fanPoint.Center, prevPointCenter).Rotate2D(angleFromMap);
                        if (dir.AllCloseToZero())
                        {
                            dir = Vector3.UnitX.Rotate2D(angleFromMap + Math.PI);
                        }
                        occPin.Center = center.GetRelativePoint(dir, spinRel.Length * hrnsRatio);
                        ++cnt;
                    }
                    else
                    {
                        // cnt also rises for pins that have stored angles. A slot number is
                        // therefore the pin's position among resolved relations, and a stored pin
                        // leaves its slot empty.
                        ++cnt;
                        occPin.Center = center.GetRelativePoint(spinRel.Length * hrnsRatio, angle - (cnt * pinSpacing));
                    }

                    if (spinRel.WireId.FindInstance<BaseOccurrence>() is OccNFanInWire occWire)
                    {
                        // after fan in/out swith
                        occWire.Update2DRenderable();
                        occWire.Visible = occWire.VisibleByUser;
                    }
                }
            }

            if (_fanOutAngles == null)
            {
                _fanOutAngles = new StringAngleDictionary();
            }
            // Records the fan-out angles before the loop below hides the fan-out nodes, so
            // switching back to fan-out can restore them.
            if (savePositon)
            {
                SaveFanOutWirePos();
            }

            // Hides every fan-out node and the wire segment between this fan point and its pin.
            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode occPinIt)
                {
                    occPinIt.Visible = false;
                }

                if (pinRel.WireId.FindInstance<BaseOccurrence>() is OccNWireBase occWire)
                {
                    occWire.SetSegmentVisibility(_fanPointId, pinRel.PinId, false);
                }
            }
        }

        /// <summary>
        /// Lays out fan-out mode. Nodes whose wire has a stored angle go straight back to it, the
        /// rest go to DistributePins, and afterwards all fan-in pins and wires are hidden and wire
        /// terminal symbols are shown. Each node's visibility follows its wire, or is true when the
        /// wire does not resolve.
        /// </summary>
        private void FanOut(Point3 center, float hrnsRatio, bool savePositon)
        {
            if (_fanOutAngles == null)
            {
                _fanOutAngles = new StringAngleDictionary();
            }
            // Built with Clone from all stored angles. Each angle used by a current wire is
            // removed below, so what remains are stored angles that no current wire claims.
            // DistributePins offers these first to wires that have no angle.
            StringAngleDictionary _residualAngles = _fanOutAngles.Clone() as StringAngleDictionary;

            OccNControlPoint fanPoint = SelfControler<BaseOccurrence>.FindInstance(_fanPointId) as OccNControlPoint;
            if (fanPoint == null || !fanPoint.Visible)
                return;

            Point3 prevPointCenter = GetPrevPointPosition(fanPoint);

            CheckResetWirePosition();

            List<PinRelation> freeRels = new List<PinRelation>();
            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode occPinIt)
                {
                    occPinIt.FanCenter = fanPoint.Center;
                    if (pinRel.WireId.FindInstance<BaseOccurrence>() is OccNWireBase occWire)
                    {
                        occPinIt.Visible = occWire.Visible;
                    }
                    else
                    {
                        occPinIt.Visible = true;
                    }

                    if (occPinIt.Default)
                    {
                        string occWireName = GetWireName(pinRel);
                        occPinIt.SetNoteInnerText(_noteType, _innerNoteType, _innerNotePrefix, pinRel.Length, _showUnits, occWireName);
                        occPinIt.AlignText = _alignText;
                    }

                    OccNWireBase occWire1 = pinRel.WireId.FindInstance<BaseOccurrence>() as OccNWireBase;
                    if (occWire1 != null && _fanOutAngles != null && _fanOutAngles.ContainsKey(occWire1.IDW))
                    {
                        float angle = 0.0f;
                        angle = _fanOutAngles[occWire1.IDW];

                        Vector3 dir = new Vector3(fanPoint.Center, prevPointCenter).Rotate2D(angle);
                        if (dir.AllCloseToZero())
                        {
                            dir = Vector3.UnitX.Rotate2D(angle + Math.PI);
                        }
                        occPinIt.Center = center.GetRelativePoint(dir, pinRel.Length * hrnsRatio);

                        OccNWireBase occWire2 = pinRel.WireId.FindInstance<BaseOccurrence>() as OccNWireBase;
                        if (occWire2 != null)
                        {
                            occWire2.ResetUpdates();
                            occWire2.SetUpdate(_fanPointId, pinRel.PinId);
                            occWire2.SetSegmentVisibility(_fanPointId, pinRel.PinId, true);
                            occWire2.Update2DRenderable();
                        }

                        // Removes every residual entry with the same value, not just this wire's
                        // key, so two wires stored at one angle both drop out of the pool. The
                        // match is an exact float comparison.
                        List<string> removeKeys = new List<string>();
                        _residualAngles.Where(sad => sad.Value == angle).ForEach(sad => removeKeys.Add(sad.Key));
                        removeKeys.ForEach(key => _residualAngles.Remove(key));
                    }
                    else
                    {
                        freeRels.Add(pinRel);
                    }
                }
            }

            // freeRels holds the nodes that have no stored angle, in _pinRels order.
            DistributePins(prevPointCenter, fanPoint, freeRels, hrnsRatio, _residualAngles);

            if (_fanInAngles == null)
            {
                _fanInAngles = new StringAngleDictionary();
            }
            // Records the fan-in pin angles before they are hidden below, mirroring FanIn.
            if (savePositon)
            {
                SaveFanInWirePos();
            }

            foreach (PinRelation spinRel in _spinRels)
            {
                OccNFanInPin occPinIt = spinRel.PinId.FindInstance<BaseOccurrence>() as OccNFanInPin;
                OccNFanInWire occWire = spinRel.WireId.FindInstance<BaseOccurrence>() as OccNFanInWire;

                if (occPinIt != null)
                {
                    occPinIt.Visible = false;
                }

                if (occWire != null)
                {
                    occWire.Visible = false;
                }
            }

            ShowWireTerminals();
        }

        /// <summary>
        /// Places wires that had no stored angle. An empty angle map hands the whole layout to
        /// DistributeNewPins. Otherwise each free node takes an unclaimed residual angle, or else a
        /// new angle stepping alternately below the smallest and above the largest stored angle.
        /// New angles are added to _fanOutAngles under the wire IDW, and each wire's fan segment is
        /// shown and redrawn.
        /// </summary>
        private void DistributePins(Point3 prevPointCenter, OccNControlPoint fanPoint, IEnumerable<PinRelation> pinRelations, float hrnsRatio, StringAngleDictionary residualAngles)
        {
            bool instFlag = false;
            float angle = 0.0f;

            float maxAngle = GetMaxAngle(_fanOutAngles);
            float minAngle = GetMinAngle(_fanOutAngles);
            // The step is the fan spacing capped at 0.2617994. When the spacing is 0, as with one
            // wire or none, the cap itself is used. With span 2.0943952 over 3 wires the spacing
            // is 1.0472, so the step is 0.2617994.
            float optSpacing = Spacing < 0.2617994f ? Spacing : 0.2617994f;
            if (optSpacing == 0.0f)
            {
                optSpacing = 0.2617994f;
            }

            // GetMinAngle never returns more than 6.2831855, so the second test always holds and
            // the branch rests on the first: no stored angle above 1e-05. An empty map qualifies
            // because its maximum is 0, and so does a map whose angles are all zero or negative.
            if (maxAngle < 1e-05f && (minAngle - 6.2831855f) < 1e-05f)
            {
                DistributeNewPins(prevPointCenter, fanPoint, pinRelations, hrnsRatio);
            }
            else
            {
                foreach (PinRelation pinRel in pinRelations)
                {
                    if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode occPinIt)
                    {
                        OccNWireBase occWire = pinRel.WireId.FindInstance<BaseOccurrence>() as OccNWireBase;

                        // Residual angles are consumed in the dictionary's enumeration order, one
                        // per free node.
                        if (residualAngles.Count > 0)
                        {
                            KeyValuePair<string, float> kvSetAngle = residualAngles.First();
                            angle = kvSetAngle.Value;
                            residualAngles.Remove(kvSetAngle.Key);
                        }
                        else
                        {
                            // Alternates sides, starting below the minimum. With stored angles
                            // {1.0, 1.3} and a step of 0.2618, the free nodes get 0.7382, then
                            // 1.5618, then 0.4764, and so on. The loop steps again if the angle
                            // already exists as a value. The side flag and the moving bounds carry
                            // over from one node to the next.
                            do
                            {
                                if (instFlag)
                                {
                                    maxAngle += optSpacing;
                                    angle = maxAngle;
                                }
                                else
                                {
                                    minAngle -= optSpacing;
                                    angle = minAngle;
                                }
                                instFlag = !instFlag;
                            } while (_fanOutAngles.ContainsValue(angle));
                        }

                        Vector3 dir = new Vector3(fanPoint.Center, prevPointCenter).Rotate2D(angle);
                        if (dir.AllCloseToZero())
                        {
                            dir = Vector3.UnitX.Rotate2D(angle + Math.PI);
                        }
                        occPinIt.Center = fanPoint.Center.GetRelativePoint(dir, pinRel.Length * hrnsRatio);
                        if (occWire != null)
                        {
                            // Only the first angle per wire is added, so a wire met twice keeps
                            // its first entry, though the new angle is still applied to this node.
                            if (!_fanOutAngles.ContainsKey(occWire.IDW))
                            {
                                _fanOutAngles.Add(occWire.IDW, angle);
                            }

                            occWire.ResetUpdates();
                            occWire.SetUpdate(_fanPointId, pinRel.PinId);
                            occWire.SetSegmentVisibility(_fanPointId, pinRel.PinId, true);
                            occWire.Update2DRenderable();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Spreads nodes evenly across the span, centred on the fan direction: the first at
        /// direction + base angle + Span/2, each next one Spacing lower. With _direction 0, base
        /// angle 0, span 2.0944 and 3 wires the nodes sit at 1.0472, 0 and −1.0472. It walks all of
        /// _pinRels, not just pinRelations, and records no angles.
        /// </summary>
        private void DistributeNewPins(Point3 prevPointCenter, OccNControlPoint fanPoint, IEnumerable<PinRelation> pinRelations, float hrnsRatio)
        {
            int cnt = 0;
            float angle = _direction + GetDirection(fanPoint, prevPointCenter) + Span / 2;
            float spacing = Spacing;

            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode occPinIt)
                {
                    OccNWireBase occWire = pinRel.WireId.FindInstance<BaseOccurrence>() as OccNWireBase;

                    occPinIt.FanCenter = fanPoint.Center;
                    if (occWire != null)
                    {
                        occPinIt.Visible = occWire.Visible;
                    }
                    else
                    {
                        occPinIt.Visible = true;
                    }

                    if (occPinIt.Default)
                    {
                        string occWireName = GetWireName(pinRel);
                        occPinIt.SetNoteInnerText(_noteType, _innerNoteType, _innerNotePrefix, pinRel.Length, _showUnits, occWireName);
                        occPinIt.AlignText = _alignText;
                    }

                    // The counter advances only for resolved nodes, so a missing node leaves no
                    // gap in the spread.
                    occPinIt.Center = fanPoint.Center.GetRelativePoint(pinRel.Length * hrnsRatio, angle - (cnt++ * spacing));
                }

                // Wires are reset and redrawn even when their node did not resolve.
                OccNWireBase occWire2 = pinRel.WireId.FindInstance<BaseOccurrence>() as OccNWireBase;
                if (occWire2 != null)
                {
                    occWire2.ResetUpdates();
                    occWire2.SetUpdate(_fanPointId, pinRel.PinId);
                    occWire2.SetSegmentVisibility(_fanPointId, pinRel.PinId, true);
                    occWire2.Update2DRenderable();
                }
            }
        }

        /// <summary>
        /// Measures each fan-in pin's current angle around the fan centre against the previous
        /// point and stores it under the pin's IDW. The map is replaced first, so an unresolved fan
        /// point leaves it empty.
        /// </summary>
        public void SaveFanInWirePos()
        {
            _fanInAngles = new StringAngleDictionary();

            OccNControlPoint fanPoint = SelfControler<BaseOccurrence>.FindInstance(_fanPointId) as OccNControlPoint;
            if (fanPoint == null)
                return;

            Point3 fanCenter = fanPoint.Center;
            Point3 prevPointCenter = GetPrevPointPosition(fanPoint);
            foreach (PinRelation spinRel in _spinRels)
            {
                OccNFanInPin occPinIt = spinRel.PinId.FindInstance<BaseOccurrence>() as OccNFanInPin;
                if (occPinIt == null)
                {
                    continue;
                }

                // When Orientation reports 1, the measured angle is mirrored to 6.2831855 minus
                // itself, so pins on the two sides of the reference line get different values, for
                // example 0.5 and 5.7832.
                int w = Math2D.Orientation(prevPointCenter, fanCenter, occPinIt.Center);
                float angle = Math2D.GetAngleFrom3Points(fanCenter, occPinIt.Center, prevPointCenter);
                if (w == 1)
                {
                    angle = 6.2831855f - angle;
                }
                _fanInAngles.Add(occPinIt.IDW, angle);
            }
        }

        /// <summary>
        /// Only resolved fan-out nodes are touched; ShowWireTerminals is the counterpart and FanOut
        /// calls it at the end.
        /// </summary>
        public void HideWireTerminals()
        {
            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode occPinIt)
                {
                    occPinIt.HideWireTerminalSymbol();
                }
            }
        }

        public void ShowWireTerminals()
        {
            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode occPinIt)
                {
                    occPinIt.ShowTerminalSymbol();
                }
            }
        }

        /// <summary>
        /// Works like SaveFanInWirePos for fan-out nodes, but stores each angle twice: under the
        /// wire IDW in _fanOutAngles and under the wire Name in _fanOutPinAngles. Nodes whose wire
        /// does not resolve are measured but not stored.
        /// </summary>
        public void SaveFanOutWirePos()
        {
            _fanOutAngles = new StringAngleDictionary();
            _fanOutPinAngles = new StringAngleDictionary();

            OccNControlPoint fanPoint = SelfControler<BaseOccurrence>.FindInstance(_fanPointId) as OccNControlPoint;
            if (fanPoint == null)
                return;

            Point3 fanCenter = fanPoint.Center;
            Point3 prevPointCenter = GetPrevPointPosition(fanPoint);
            foreach (PinRelation pinRel in _pinRels)
            {
                OccNWireNode occPinIt = pinRel.PinItId.FindInstance<BaseOccurrence>() as OccNWireNode;
                if (occPinIt == null)
                {
                    continue;
                }

                int w = Math2D.Orientation(prevPointCenter, fanCenter, occPinIt.Center);
                float angle = Math2D.GetAngleFrom3Points(fanCenter, occPinIt.Center, prevPointCenter);
                if (w == 1)
                {
                    angle = 6.2831855f - angle;
                }

                OccNWireBase occWire = pinRel.WireId.FindInstance<BaseOccurrence>() as OccNWireBase;
                if (occWire != null)
                {
                    // A wire with relations at both ends keeps the angle of its first relation in
                    // _pinRels.
                    if (!_fanOutAngles.ContainsKey(occWire.IDW))
                    {
                        _fanOutAngles.Add(occWire.IDW, angle);
                    }
                    if (!_fanOutPinAngles.ContainsKey(occWire.Name))
                    {
                        _fanOutPinAngles.Add(occWire.Name, angle);
                    }
                }
            }
        }

        /// <summary>
        /// Fills gaps in the stored angles before a layout. Fan-in pins without an angle get new
        /// ones, stepping alternately below the minimum and above the maximum of those present.
        /// Fan-out wires without an IDW entry take the angle saved under their Name. Nothing
        /// happens for a map that is null or empty.
        /// </summary>
        private void CheckResetWirePosition()
        {
            if (_fanInAngles != null)
            {
                if (_fanInAngles.Count > 0)
                {
                    float maxAngle, minAngle, optSpacing;
                    bool instFlag = false;

                    maxAngle = GetMaxAngle(_fanInAngles);
                    minAngle = GetMinAngle(_fanInAngles);

                    // Unlike DistributePins there is no fallback when Spacing is 0, so in that
                    // case each added pin takes exactly the current minimum or maximum.
                    optSpacing = Spacing < 0.2617994f ? Spacing : 0.2617994f;

                    foreach (PinRelation spinRel in _spinRels)
                    {
                        OccNFanInPin occPinIt = spinRel.PinId.FindInstance<BaseOccurrence>() as OccNFanInPin;
                        if (occPinIt != null)
                        {
                            if (!_fanInAngles.ContainsKey(occPinIt.IDW))
                            {
                                // Example: stored angles {0.5, 1.0} and a step of 0.2618 give two
                                // new pins 0.2382, then 1.2618.
                                if (instFlag)
                                {
                                    maxAngle += optSpacing;
                                    _fanInAngles.Add(occPinIt.IDW, maxAngle);
                                }
                                else
                                {
                                    minAngle -= optSpacing;
                                    _fanInAngles.Add(occPinIt.IDW, minAngle);
                                }
                                instFlag = !instFlag;
                            }
                        }
                    }
                }
            }

            // The fan-out part runs only when some IDW angles exist. A null _fanOutPinAngles is
            // replaced by an empty map, so the name lookups below find nothing.
            if (_fanOutAngles != null)
            {
                if (_fanOutAngles.Count > 0)
                {
                    // if wire symbol angle saving not exists, former insert _fanOutPinAngles from _fanOutAngles
                    if (_fanOutPinAngles == null)
                    {
                        _fanOutPinAngles = new StringAngleDictionary();
                    }

                    foreach (PinRelation pinRel in _pinRels)
                    {
                        if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode)
                        {
                            OccNWireBase occWire = pinRel.WireId.FindInstance<BaseOccurrence>() as OccNWireBase;
                            if (occWire != null)
                            {
                                if (!_fanOutAngles.ContainsKey(occWire.IDW))
                                {
                                    if (_fanOutPinAngles.ContainsKey(occWire.Name))
                                        _fanOutAngles.Add(occWire.IDW, _fanOutPinAngles[occWire.Name]);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Largest value in the map, but never below 0: an empty map, or one with only negative
        /// angles, returns 0.
        /// </summary>
        private float GetMaxAngle(StringAngleDictionary angles)
        {
            float result = 0.0f;
            angles.ForEach(angle =>
            {
                if (angle.Value > result)
                {
                    result = angle.Value;
                }
            });

            return result;
        }

        /// <summary>
        /// Smallest value in the map, never above 6.2831855: an empty map returns 6.2831855.
        /// </summary>
        private float GetMinAngle(StringAngleDictionary angles)
        {
            float result = 6.2831855f;
            angles.ForEach(angle =>
            {
                if (angle.Value < result)
                {
                    result = angle.Value;
                }
            });

            return result;
        }

        /// <summary>
        /// Name of the relation's wire, or an empty string when the wire no longer resolves or its
        /// Name is null.
        /// </summary>
        private string GetWireName(PinRelation pinRel)
        {
            return pinRel.WireId.FindInstance<BaseOccurrence>()?.Name ?? string.Empty;
        }


        /// <summary>
        /// Creates one fan-in pin and one fan-in wire per connector reached by the fan-out
        /// relations, registers both on the nailboard under the harness, and links each fan-out
        /// wire to its connector's fan-in wire. The fan-in wire takes the longest length and the
        /// largest Obesity of the wires it gathers. Nothing is created when the fan point has no
        /// harness, and relations whose pin or wire does not resolve are skipped.
        /// </summary>
        public void GenerateFanInOccs(FlexNailboard nailboard, IFanPoint occFan)
        {
            Dictionary<string, OccNFanInWire> connFinWires = new Dictionary<string, OccNFanInWire>();

            OccNHarness occHns = occFan.GetHarness();
            if (occHns != null)
            {
                OccNConnector newConn = null;

                foreach (PinRelation pinRel in _pinRels)
                {
                    OccNPin occPin = pinRel.PinId.FindInstance<BaseOccurrence>() as OccNPin;
                    OccNWireBase occWire = pinRel.WireId.FindInstance<BaseOccurrence>() as OccNWireBase;

                    if (occPin != null && occWire != null)
                    {
                        float wireDiameter = occWire.Obesity;

                        // Pins with no connector master all share one connector created on first
                        // need, so they gather into a single fan-in pin and wire. That connector
                        // is disposed at the end.
                        OccNConnector occConn = nailboard.GetMasterOccsFirst<OccNConnector>(occPin);
                        if (occConn == null)
                        {
                            // create new connector if not exists
                            if (newConn == null)
                            {
                                newConn = new OccNConnector(nailboard);
                            }

                            occConn = newConn;
                        }

                        if (!connFinWires.ContainsKey(occConn.ID))
                        {
                            OccNFanInPin occFinPin = new OccNFanInPin(nailboard, occConn, occFan);
                            OccNFanInWire occFinWire = new OccNFanInWire(nailboard, occConn, occFan, pinRel.Length, wireDiameter);

                            nailboard.AddDrawingDerivationRootRelation(occHns, occFinPin);
                            nailboard.AddDrawingDerivationRootRelation(occHns, occFinWire);

                            nailboard.AddOccurrence(occFinPin);
                            nailboard.AddOccOccRelation(occFinWire, occFinPin, RelationType.Opposed, 0, nailboard.GetRelActs(RelationType.NotVisible));

                            nailboard.AddOccOccRelation(occConn, occFinPin, RelationType.NotVisible, 0, new List<RelationAction>());

                            connFinWires.Add(occConn.ID, occFinWire);

                            nailboard.AddOccurrence(occFinWire);
                            nailboard.AddOccOccRelation(occFinWire, occFan as BaseOccurrence, RelationType.Opposed, 0, new List<RelationAction>());

                            nailboard.AddOccOccRelation(occWire, occFinWire, RelationType.Continuous, 0, new List<RelationAction>());
                        }
                        else
                        {
                            // if this connector already exists set max obesity and max length for corresponding FanInWire
                            OccNFanInWire existFinWire = connFinWires[occConn.ID];

                            // Example: wires of length 100 and 150 with Obesity 1.2 and 0.8 on one
                            // connector give a fan-in wire of length 150 and Obesity 1.2. The
                            // first wire set the starting values when the fan-in wire was created.
                            if (pinRel.Length > existFinWire.Length)
                            {
                                existFinWire.Length = pinRel.Length;
                            }
                            if (wireDiameter > existFinWire.Obesity)
                            {
                                existFinWire.Obesity = wireDiameter;
                            }

                            nailboard.AddOccOccRelation(occWire, existFinWire, RelationType.Continuous, 0, new List<RelationAction>());
                        }
                    }
                }

                if (newConn != null)
                {
                    newConn.Dispose();
                }
            }
        }

        /// <summary>
        /// Collects what the fan connects to, one entry per ID. A pin contributes the assembly that
        /// parents its connector when there is one, or else the connector itself. Pins without a
        /// connector add nothing.
        /// </summary>
        public List<OccBaseNailWork> GetPreferredConnectableObjects(FlexNailboard nailboard)
        {
            Dictionary<string, OccBaseNailWork> conns = new Dictionary<string, OccBaseNailWork>();
            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinId.FindInstance<BaseOccurrence>() is OccNPin occPin)
                {
                    OccNConnector occConn = nailboard.GetMasterOccsFirst<OccNConnector>(occPin);
                    OccNAssembly occAssm = occConn?.Parents.SingleOrDefaultSafe(parent => parent is OccNAssembly) as OccNAssembly;

                    if (occAssm != null)
                    {
                        if (!conns.ContainsKey(occAssm.ID))
                        {
                            conns.Add(occAssm.ID, occAssm);
                        }
                    }
                    else
                    {
                        if (occConn != null && !conns.ContainsKey(occConn.ID))
                        {
                            conns.Add(occConn.ID, occConn);
                        }
                    }
                }
            }

            return new List<OccBaseNailWork>(conns.Values);
        }

        /// <summary>
        /// Distinct connectors, by ID, that are masters of the fan-out pins. The output follows the
        /// dictionary's value order.
        /// </summary>
        public List<OccNConnector> GetConnectors(FlexNailboard nailboard)
        {
            Dictionary<string, OccNConnector> conns = new Dictionary<string, OccNConnector>();
            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinId.FindInstance<BaseOccurrence>() is OccNPin occPin)
                {
                    OccNConnector occConn = nailboard.GetMasterOccsFirst<OccNConnector>(occPin);

                    if (occConn != null && !conns.ContainsKey(occConn.ID))
                    {
                        conns.Add(occConn.ID, occConn);
                    }
                }
            }

            return new List<OccNConnector>(conns.Values);
        }

        /// <summary>
        /// Resolves each fan-out relation's pin when the result is enumerated. IDs that fail to
        /// resolve, or resolve to another type, are skipped.
        /// </summary>
        public IEnumerable<OccNPin> GetPins()
        {
            return _pinRels.Select(pinRel => pinRel.PinId.FindInstance<BaseOccurrence>()).OfType<OccNPin>();
        }

        public HashSet<OccNConnectorTable> GetConnectorTables(FlexNailboard nailboard)
        {
            // The three getters collect occurrences slaved to the fan point and remove duplicates
            // using OccurrenceIDComparer. An unresolved fan point gives an empty set.
            return GetSlavedOccs<OccNConnectorTable>(nailboard).ToHashSet<OccNConnectorTable>(new OccurrenceIDComparer());
        }

        public HashSet<OccNPartAccessoryTable> GetPartAccessoryTables(FlexNailboard nailboard)
        {
            return GetSlavedOccs<OccNPartAccessoryTable>(nailboard).ToHashSet<OccNPartAccessoryTable>(new OccurrenceIDComparer());
        }

        public HashSet<OccNConnectorSymbol> GetConnectorSymbols(FlexNailboard nailboard)
        {
            return GetSlavedOccs<OccNConnectorSymbol>(nailboard).ToHashSet<OccNConnectorSymbol>(new OccurrenceIDComparer());
        }

        /// <summary>
        /// An iterator, so the fan point lookup happens only when the sequence is enumerated. It
        /// yields nothing when _fanPointId does not resolve to an IFanPoint.
        /// </summary>
        private IEnumerable<T> GetSlavedOccs<T>(FlexNailboard nailboard) where T : BaseOccurrence
        {
            if (SelfControler<BaseOccurrence>.FindInstance(_fanPointId) is IFanPoint occFanPoint)
            {
                foreach (T slaveOcc in nailboard.GetSlavedOccsIs<T>((BaseOccurrence)occFanPoint))
                {
                    yield return slaveOcc;
                }
            }
        }

        /// <summary>
        /// Copies all settings into a new instance and builds new relation lists holding the same
        /// relation entries. The three angle maps, the font and the alignment offset are assigned
        /// directly rather than through Clone, unlike in UpdateFanOccPositions. The visibility
        /// snapshot and the connector placement flags are not carried over.
        /// </summary>
        public FanSupport Clone()
        {
            FanSupport fanSupp = new FanSupport();

            fanSupp._fanPointId = _fanPointId;
            fanSupp._prevPointId = _prevPointId;
            fanSupp._isFanIn = _isFanIn;
            fanSupp._span = _span;
            fanSupp._spanU = _spanU;
            fanSupp._spacingU = _spacingU;
            fanSupp._direction = _direction;
            fanSupp._directionU = _directionU;
            fanSupp._noteType = _noteType;
            fanSupp._innerNoteType = _innerNoteType;
            fanSupp._innerNotePrefix = _innerNotePrefix;
            fanSupp._showNotes = _showNotes;
            fanSupp._noteFont = _noteFont;
            fanSupp._showInners = _showInners;
            fanSupp._showUnits = _showUnits;
            fanSupp._alignText = _alignText;

            fanSupp._pinRels = new PinRelationList();
            foreach (PinRelation pinRel in _pinRels)
            {
                fanSupp._pinRels.Add(pinRel);
            }

            fanSupp._spinRels = new PinRelationList();
            foreach (PinRelation spinRel in _spinRels)
            {
                fanSupp._spinRels.Add(spinRel);
            }

            fanSupp._fanOutAngles = _fanOutAngles;
            fanSupp._fanInAngles = _fanInAngles;
            fanSupp._fanOutPinAngles = _fanOutPinAngles;

            fanSupp._valign = _valign;
            fanSupp._valignOffset = _valignOffset;

            return fanSupp;
        }

        /// <summary>
        /// Moves the fan setup from oldFanPt to newFanPt. The old support's settings are copied
        /// into this instance, and the old angles are re-measured from current positions and cloned
        /// into newFanPt.FanSupp. Then nodes are restored, the active layout is applied and the
        /// display settings are pushed. Those later steps read this instance's fields, so they see
        /// the copied angles when this is newFanPt.FanSupp. A null oldFanPt skips the copying.
        /// </summary>
        public void UpdateFanOccPositions(IFanPoint newFanPt, IFanPoint oldFanPt)
        {
            if (oldFanPt != null)
            {
                UpdateFansByOcc(oldFanPt);

                oldFanPt.FanSupp.SaveFanInWirePos();
                oldFanPt.FanSupp.SaveFanOutWirePos();

                if (oldFanPt.FanSupp._fanInAngles != null)
                {
                    newFanPt.FanSupp._fanInAngles = oldFanPt.FanSupp._fanInAngles.Clone() as StringAngleDictionary;
                }

                if (oldFanPt.FanSupp._fanOutAngles != null)
                {
                    newFanPt.FanSupp._fanOutAngles = oldFanPt.FanSupp._fanOutAngles.Clone() as StringAngleDictionary;
                }

                if (oldFanPt.FanSupp._fanOutPinAngles != null)
                {
                    newFanPt.FanSupp._fanOutPinAngles = oldFanPt.FanSupp._fanOutPinAngles.Clone() as StringAngleDictionary;
                }
            }

            RestoreWireNodesPositions(newFanPt);

            FanPins(newFanPt);

            PropageteFanSettings(newFanPt.Center);
        }

        /// <summary>
        /// Copies every display and geometry setting from the old support, but leaves the IDs,
        /// relations and angle maps alone.
        /// </summary>
        private void UpdateFansByOcc(IFanPoint oldFanPt)
        {
            _isFanIn = oldFanPt.FanSupp._isFanIn;
            _span = oldFanPt.FanSupp._span;
            _spanU = oldFanPt.FanSupp._spanU;
            _spacingU = oldFanPt.FanSupp._spacingU;
            _direction = oldFanPt.FanSupp._direction;
            _directionU = oldFanPt.FanSupp._directionU;
            _noteType = oldFanPt.FanSupp._noteType;
            _innerNoteType = oldFanPt.FanSupp._innerNoteType;
            _innerNotePrefix = oldFanPt.FanSupp._innerNotePrefix;
            _showNotes = oldFanPt.FanSupp._showNotes;
            _noteFont = oldFanPt.FanSupp._noteFont;
            _showInners = oldFanPt.FanSupp._showInners;
            _showUnits = oldFanPt.FanSupp._showUnits;
            _alignText = oldFanPt.FanSupp._alignText;
            _valign = oldFanPt.FanSupp._valign;
            _valignOffset = oldFanPt.FanSupp._valignOffset;
        }

        /// <summary>
        /// Re-places pins around a new centre, keeping each pin's angle relative to its sender
        /// angle and its note ratios. An old angle is its angle from the X axis minus the old
        /// sender angle. Example: an old sender angle of 0.3 and a pin at 1.0 give 0.7; with a new
        /// sender angle of 0.5 the pin goes to 1.2, at its unscaled relation length.
        /// </summary>
        private void UpdatePinRelativePositions(IFanPoint newFanPt, IFanPoint oldFanPt)
        {
            Dictionary<string, Tuple<float, float, float>> relPositions = new Dictionary<string, Tuple<float, float, float>>();
            if (oldFanPt != null)
            {
                Point3 oldCenter = oldFanPt.Center;
                float senderAngle = oldFanPt.FanSupp.GetSenderAngle(oldCenter);
                if (!oldFanPt.FanSupp._isFanIn)
                {
                    // getting out pins
                    foreach (OccNWireNode pinIt in oldFanPt.FanSupp.GetPinItems())
                    {
                        if (pinIt != null)
                        {
                            // Dictionary.Add throws ArgumentException if two items share an IDW.
                            relPositions.Add(pinIt.IDW, new Tuple<float, float, float>(
                                Math2D.GetAngleFromXAxis(oldCenter, pinIt.Center) - senderAngle,
                                pinIt.NoteRatio,
                                pinIt.InnerNoteRatio));
                        }
                    }
                }
                else
                {
                    // getting in pins
                    foreach (OccNFanInPin pinIt in oldFanPt.FanSupp.GetFPinItems())
                    {
                        if (pinIt != null)
                        {
                            relPositions.Add(pinIt.IDW, new Tuple<float, float, float>(
                                Math2D.GetAngleFromXAxis(oldCenter, pinIt.Center) - senderAngle,
                                pinIt.NoteRatio,
                                pinIt.InnerNoteRatio));
                        }
                    }
                }
            }

            // nsc becomes true at the first current pin that is missing or has no recorded
            // position, and then no pin is moved at all.
            bool nsc = false;
            if (!_isFanIn)
            {
                foreach (PinRelation pinRel in _pinRels)
                {
                    OccNWireNode pinIt1 = pinRel.PinItId.FindInstance<BaseOccurrence>() as OccNWireNode;
                    if (pinIt1 == null || !relPositions.ContainsKey(pinIt1.IDW))
                    {
                        nsc = true;
                        break;
                    }
                }
            }
            else
            {
                foreach (PinRelation spinRel in _spinRels)
                {
                    OccNFanInPin pinIt1 = spinRel.PinId.FindInstance<BaseOccurrence>() as OccNFanInPin;
                    if (pinIt1 == null || !relPositions.ContainsKey(pinIt1.IDW))
                    {
                        nsc = true;
                        break;
                    }
                }
            }

            if (!nsc)
            {
                Point3 newCenter = newFanPt.Center;
                float senderAngle = GetSenderAngle(newCenter);
                if (!_isFanIn)
                {
                    foreach (PinRelation pinRel in _pinRels)
                    {
                        if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode pinIt1)
                        {
                            if (relPositions.ContainsKey(pinIt1.IDW))
                            {
                                pinIt1.PropagatePinPositions(
                                newCenter.GetRelativePoint(pinRel.Length, relPositions[pinIt1.IDW].Item1 + senderAngle),
                                relPositions[pinIt1.IDW].Item2,
                                relPositions[pinIt1.IDW].Item3
                                );
                                OccNWireBase occWire = pinRel.WireId.FindInstance<BaseOccurrence>() as OccNWireBase;
                                if (occWire != null)
                                {
                                    occWire.ResetUpdates();
                                    occWire.SetUpdate(_fanPointId, pinRel.PinId);
                                    occWire.Update2DRenderable();
                                }
                            }
                        }
                    }
                }
                else
                {
                    foreach (PinRelation spinRel in _spinRels)
                    {
                        if (spinRel.PinId.FindInstance<BaseOccurrence>() is OccNFanInPin pinIt1)
                        {
                            if (relPositions.ContainsKey(pinIt1.IDW))
                            {
                                pinIt1.PropagatePinPositions(
                                newCenter.GetRelativePoint(spinRel.Length, relPositions[pinIt1.IDW].Item1 + senderAngle),
                                relPositions[pinIt1.IDW].Item2,
                                relPositions[pinIt1.IDW].Item3
                                );
                                OccNFanInWire occWire = spinRel.WireId.FindInstance<BaseOccurrence>() as OccNFanInWire;
                                if (occWire != null)
                                {
                                    occWire.Update2DRenderable();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computes the same relative angles that UpdatePinRelativePositions records, but for this
        /// instance's own pins of the active mode, keyed by IDW.
        /// </summary>
        private Dictionary<string, float> GetRelativePinAnglesByUIDW(IFanPoint fanPt)
        {
            Dictionary<string, float> relPositions = new Dictionary<string, float>();
            if (fanPt != null)
            {
                Point3 oldCenter = fanPt.Center;
                float senderAngle = GetSenderAngle(oldCenter);
                if (!_isFanIn)
                {
                    // getting out pins
                    foreach (OccNWireNode pinIt in GetPinItems())
                    {
                        if (pinIt != null)
                        {
                            relPositions.Add(pinIt.IDW,
                                Math2D.GetAngleFromXAxis(oldCenter, pinIt.Center) - senderAngle);
                        }
                    }
                }
                else
                {
                    // getting in pins
                    foreach (OccNFanInPin pinIt in GetFPinItems())
                    {
                        if (pinIt != null)
                        {
                            relPositions.Add(pinIt.IDW,
                                Math2D.GetAngleFromXAxis(oldCenter, pinIt.Center) - senderAngle);
                        }
                    }
                }
            }

            return relPositions;
        }

        /// <summary>
        /// Returns defaultAngle only when the previous point resolves and lies within 1e-05 of
        /// fanCenter; otherwise 0. A null _prevPointId also gives 0.
        /// </summary>
        private float GetDefaultDirection(Point3 fanCenter, float defaultAngle)
        {
            // start dir (PenDown / new reel)
            if (_prevPointId != null)
            {
                if (SelfControler<BaseOccurrence>.FindInstance(_prevPointId) is OccNControlPoint fanPt)
                {
                    if ((fanCenter - fanPt.Center).ToVector3().Length < 1e-05f)
                    {
                        return defaultAngle;
                    }
                }
            }
            return 0;
        }

        // +x axis is 0 deg angle
        private float GetSenderAngle(Point3 fanCenter)
        {
            // Angle of the line from the previous point to fanCenter. Without a previous point ID,
            // a leading point reports its own rotation and any other point gives 0. An ID that no
            // longer resolves also gives 0.
            float angle = 0.0f;

            if (_prevPointId == null)
            {
                if (_fanPointId != null)
                {
                    if (SelfControler<BaseOccurrence>.FindInstance(_fanPointId) is OccNFanLeadingPoint fanPt)
                    {
                        return fanPt.GetLeadingPointRotation(_fanPointId, true);
                    }
                }

                return 0.0f;
            }

            if (SelfControler<BaseOccurrence>.FindInstance(_prevPointId) is OccNControlPoint prevPt)
            {
                angle = Math2D.GetAngleFromXAxis(prevPt.Center, fanCenter);
            }
            return angle;
        }

        /// <summary>
        /// This variant takes the previous point from GetPrevPointFromEnd and the centre from the
        /// fan point itself. _prevPointId still decides the leading-point and zero cases, so with
        /// no ID the previous point found here is not used. An unresolved fan point, or one with no
        /// previous point, gives 0.
        /// </summary>
        private float GetSenderAngle()
        {
            float angle = 0.0f;
            IDrawingPoint prevPt = null;

            OccNControlPoint fanPt = SelfControler<BaseOccurrence>.FindInstance(_fanPointId) as OccNControlPoint;
            if (fanPt != null)
            {
                prevPt = fanPt.GetPrevPointFromEnd();

                if (_prevPointId == null)
                {
                    if (_fanPointId != null)
                    {
                        OccNFanLeadingPoint leadingPt = fanPt as OccNFanLeadingPoint;
                        if (leadingPt != null)
                            return leadingPt.GetLeadingPointRotation(_fanPointId, true);
                    }

                    return 0.0f;
                }
            }

            if (prevPt != null && fanPt != null)
            {
                angle = GetDirection(fanPt, prevPt);
            }
            return angle;
        }

        /// <summary>
        /// Gathers, by ID, the fan-out wires into occPaths, and the wire nodes and fan-in pins into
        /// occParts. A wire's update and moved-segment marks are reset only when it is first added;
        /// then this fan point's segment is marked. Marks from several fan points sharing the same
        /// dictionaries therefore accumulate on one wire.
        /// </summary>
        public void FindAllBunchObjects(Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts)
        {
            foreach (PinRelation pinRel in _pinRels)
            {
                OccNWireBase occWire = pinRel.WireId.FindInstance<BaseOccurrence>() as OccNWireBase;
                OccNWireNode occPinIt = pinRel.PinItId.FindInstance<BaseOccurrence>() as OccNWireNode;
                if (occWire != null && occPinIt != null)
                {
                    if (!occPaths.ContainsKey(occWire.ID))
                    {
                        occWire.ResetUpdates();
                        occWire.ResetMovedSegment();
                        occPaths.Add(occWire.ID, occWire);
                    }

                    occWire.SetUpdate(_fanPointId, pinRel.PinId);
                    occWire.SetMovedSegment(_fanPointId, pinRel.PinId);
                }
                if (occPinIt != null && !occParts.ContainsKey(occPinIt.ID))
                {
                    occParts.Add(occPinIt.ID, occPinIt);
                }
            }

            foreach (PinRelation spinRel in _spinRels)
            {
                OccNFanInPin occPin = spinRel.PinId.FindInstance<BaseOccurrence>() as OccNFanInPin;
                if (occPin != null)
                {
                    if (!occParts.ContainsKey(occPin.ID))
                    {
                        occParts.Add(occPin.ID, occPin);
                    }
                }
            }
        }

        /// <summary>
        /// Returns centres in _pinRels order, but GetPinItems drops unresolved nodes. The list
        /// therefore lines up with _pinRels, as SetPinItPositions needs, only when every node
        /// resolves.
        /// </summary>
        public Point3List GetPinItPositions()
        {
            Point3List result = new Point3List();
            foreach (OccNWireNode pinIt in GetPinItems())
            {
                if (pinIt != null)
                {
                    result.Add(pinIt.Center);
                }
                else
                {
                    result.Add(Point3.Invalid);
                }
            }

            return result;
        }

        /// <summary>
        /// Fan-in counterpart in _spinRels order, with the same alignment condition for
        /// SetFPinPosition.
        /// </summary>
        public Point3List GetFPinPositions()
        {
            Point3List result = new Point3List();
            foreach (OccNFanInPin pinIt in GetFPinItems())
            {
                if (pinIt != null)
                {
                    result.Add(pinIt.Center);
                }
                else
                {
                    result.Add(Point3.Invalid);
                }
            }

            return result;
        }

        /// <summary>
        /// Centre of the first fan-in pin whose first connector master has connId, or
        /// Point3.Invalid when none matches.
        /// </summary>
        public Point3 GetFPinPosition(string connId)
        {
            foreach (OccNFanInPin pinIt in GetFPinItems())
            {
                if (pinIt != null)
                {
                    if (pinIt.ParentOrganizer.GetMasterOccsFirstIs<OccNConnector>(pinIt) is OccNConnector connIt)
                    {
                        if (connIt.ID == connId)
                        {
                            return pinIt.Center;
                        }
                    }
                }
            }

            return Point3.Invalid;
        }

        /// <summary>
        /// Length of the first relation with that wire node ID, or 0 when none matches. A stored
        /// zero length looks the same.
        /// </summary>
        public float GetPinLength(string occPinItemId)
        {
            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinItId == occPinItemId)
                {
                    return pinRel.Length;
                }
            }

            return 0.0f;
        }

        /// <summary>
        /// Resolved fan-out wire nodes in relation order. Unresolved IDs are dropped, so the count
        /// can be lower than WireCnt.
        /// </summary>
        public List<OccNWireNode> GetPinItems()
        {
            List<OccNWireNode> pinItems = new List<OccNWireNode>();
            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode occPinIt)
                {
                    pinItems.Add(occPinIt);
                }
            }

            return pinItems;
        }

        public List<OccNFanInPin> GetFPinItems()
        {
            List<OccNFanInPin> pinItems = new List<OccNFanInPin>();
            foreach (PinRelation spinRel in _spinRels)
            {
                if (spinRel.PinId.FindInstance<BaseOccurrence>() is OccNFanInPin occPinIt)
                {
                    pinItems.Add(occPinIt);
                }
            }

            return pinItems;
        }

        /// <summary>
        /// Compares the stored ID only, without resolving the occurrence.
        /// </summary>
        public bool ContainsPinItem(string pinItId)
        {
            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinItId == pinItId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Applies positions by index against _pinRels and does nothing unless the counts match.
        /// Each moved node's wire is marked for this fan point's segment and redrawn. Entries whose
        /// node or wire fails to resolve are skipped.
        /// </summary>
        public void SetPinItPositions(Point3List pts)
        {
            if (pts.Count == _pinRels.Count)
            {
                for (int i = 0; i < pts.Count; i++)
                {
                    OccNWireNode pinIt = _pinRels[i].PinItId.FindInstance<BaseOccurrence>() as OccNWireNode;
                    OccNWireBase nailWire = _pinRels[i].WireId.FindInstance<BaseOccurrence>() as OccNWireBase;
                    if (pinIt != null && nailWire != null)
                    {
                        pinIt.Center = pts[i];
                        nailWire.ResetUpdates();
                        nailWire.SetUpdate(_fanPointId, _pinRels[i].PinId);
                        nailWire.Update2DRenderable();
                    }
                }
            }
        }

        /// <summary>
        /// Fan-in counterpart, indexed against _spinRels. Only the fan-in wire is redrawn, without
        /// update marks.
        /// </summary>
        public void SetFPinPosition(Point3List pts)
        {
            if (pts.Count == _spinRels.Count)
            {
                for (int i = 0; i < pts.Count; i++)
                {
                    OccNFanInPin pinIt = _spinRels[i].PinId.FindInstance<BaseOccurrence>() as OccNFanInPin;
                    OccNFanInWire nailWire = _spinRels[i].WireId.FindInstance<BaseOccurrence>() as OccNFanInWire;
                    if (pinIt != null && nailWire != null)
                    {
                        pinIt.Center = pts[i];
                        nailWire.Update2DRenderable();
                    }
                }
            }
        }

        /// <summary>
        /// Shifts every derived item of the fan by the same correction vector: the nodes and fan-in
        /// pins with their fan centres, plus the connector tables and symbols slaved to occPt. A
        /// correction of (5, 0, 0) moves all of them 5 along X. The fan point itself is not moved
        /// here.
        /// </summary>
        public void CorrectAllDerivedObjects(FlexNailboard nailboard, IFanPoint occPt, Point3 correction)
        {
            foreach (PinRelation pinRel in _pinRels)
            {
                OccNWireNode pinIt = pinRel.PinItId.FindInstance<BaseOccurrence>() as OccNWireNode;
                if (pinIt != null)
                {
                    pinIt.Center = pinIt.Center + correction;
                    pinIt.FanCenter = pinIt.FanCenter + correction;
                }
            }

            foreach (PinRelation spinRel in _spinRels)
            {
                OccNFanInPin pinIt = spinRel.PinId.FindInstance<BaseOccurrence>() as OccNFanInPin;
                if (pinIt != null)
                {
                    pinIt.Center = pinIt.Center + correction;
                    pinIt.FanCenter = pinIt.FanCenter + correction;
                }
            }

            foreach (OccNConnectorTable connTbl in nailboard.GetSlavedOccsIs<OccNConnectorTable, OccNConnectorTable>((BaseOccurrence)occPt))
            {
                connTbl.TranslationP3 = connTbl.TranslationP3 + correction;
            }
            foreach (OccNConnectorSymbol connSmb in nailboard.GetSlavedOccs<OccNConnectorSymbol, OccNConnectorSymbol>((BaseOccurrence)occPt))
            {
                connSmb.TranslationP3 = connSmb.TranslationP3 + correction;
            }
        }

        /// <summary>
        /// Maps stored IDs through oldNewIDs; an ID that is null or absent from the map is kept.
        /// Both relation lists are rebuilt in their original order, so indices stay aligned with
        /// position lists. The angle maps are keyed by IDW and Name and are not remapped.
        /// </summary>
        public void RenumberAllIDs(Dictionary<string, string> oldNewIDs)
        {
            if (_fanPointId != null && oldNewIDs.ContainsKey(_fanPointId))
            {
                _fanPointId = oldNewIDs[_fanPointId];
            }

            if (_prevPointId != null && oldNewIDs.ContainsKey(_prevPointId))
            {
                _prevPointId = oldNewIDs[_prevPointId];
            }

            PinRelationList newPinRels = new PinRelationList();
            foreach (PinRelation pinRel in _pinRels)
            {
                PinRelation newPinRel = pinRel;

                if (pinRel.PinId != null && oldNewIDs.ContainsKey(pinRel.PinId))
                {
                    newPinRel.PinId = oldNewIDs[pinRel.PinId];
                }

                if (pinRel.PinItId != null && oldNewIDs.ContainsKey(pinRel.PinItId))
                {
                    newPinRel.PinItId = oldNewIDs[pinRel.PinItId];
                }

                if (pinRel.WireId != null && oldNewIDs.ContainsKey(pinRel.WireId))
                {
                    newPinRel.WireId = oldNewIDs[pinRel.WireId];
                }

                newPinRels.Add(newPinRel);
            }
            _pinRels = newPinRels;

            PinRelationList newSPinRels = new PinRelationList();
            foreach (PinRelation spinRel in _spinRels)
            {
                PinRelation newPinRel = spinRel;

                if (spinRel.PinId != null && oldNewIDs.ContainsKey(spinRel.PinId))
                {
                    newPinRel.PinId = oldNewIDs[spinRel.PinId];
                }

                if (spinRel.PinItId != null && oldNewIDs.ContainsKey(spinRel.PinItId))
                {
                    newPinRel.PinItId = oldNewIDs[spinRel.PinItId];
                }

                if (spinRel.WireId != null && oldNewIDs.ContainsKey(spinRel.WireId))
                {
                    newPinRel.WireId = oldNewIDs[spinRel.WireId];
                }

                newSPinRels.Add(newPinRel);
            }

            _spinRels = newSPinRels;
        }

        /// <summary>
        /// Empties both angle maps, so the next FanOut goes to DistributeNewPins and the next FanIn
        /// to even slots. _fanOutPinAngles is kept, but CheckResetWirePosition reads it only once
        /// _fanOutAngles has entries again.
        /// </summary>
        public void ResetPositions()
        {
            _fanInAngles = new StringAngleDictionary();
            _fanOutAngles = new StringAngleDictionary();
        }

        /// <summary>
        /// Captures the angles of both layouts; see FanPinsInitPosition.
        /// </summary>
        public void SaveInfoForUpdate(IFanPoint fanPoint)
        {
            FanPinsInitPosition(fanPoint);
        }

        /// <summary>
        /// Visibility snapshot keyed by occurrence ID. It is null until SaveVisibilityInfo runs
        /// and, unlike the fields above, carries no Serialized attribute.
        /// </summary>
        private Dictionary<string, bool?> _fanVisibility;
        /// <summary>
        /// Records the current Visible state of each resolved fan-in pin, fan-out node and their
        /// wires. A wire is recorded only when its pin or node resolved.
        /// </summary>
        public void SaveVisibilityInfo()
        {
            _fanVisibility = new Dictionary<string, bool?>();

            foreach (PinRelation spinRel in _spinRels)
            {
                if (spinRel.PinId.FindInstance<BaseOccurrence>() is OccNFanInPin pinIt1)
                {
                    _fanVisibility[spinRel.PinId] = pinIt1.Visible;

                    if (spinRel.WireId.FindInstance<BaseOccurrence>() is OccNFanInWire wireIt1)
                    {
                        _fanVisibility[spinRel.WireId] = wireIt1.Visible;
                    }
                }
            }

            foreach (PinRelation pinRel in _pinRels)
            {
                if (pinRel.PinItId.FindInstance<BaseOccurrence>() is OccNWireNode pinIt2)
                {
                    _fanVisibility[pinRel.PinItId] = pinIt2.Visible;

                    if (pinRel.WireId.FindInstance<BaseOccurrence>() is OccNWireBase wireIt2)
                    {
                        _fanVisibility[pinRel.WireId] = wireIt2.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Restores what SaveVisibilityInfo recorded; with no snapshot, nothing happens. The
        /// lookups use the indexer, so every pin or wire that resolves now must have been recorded.
        /// One that resolves only after the snapshot makes the indexer throw KeyNotFoundException.
        /// </summary>
        public void LoadVisibilityInfo()
        {
            if (_fanVisibility != null)
            {
                foreach (PinRelation spinRel in _spinRels)
                {
                    OccNFanInPin pinIt1 = spinRel.PinId.FindInstance<BaseOccurrence>() as OccNFanInPin;

                    if (pinIt1 != null)
                    {
                        pinIt1.Visible = _fanVisibility[spinRel.PinId] ?? pinIt1.Visible;

                        OccNFanInWire wireIt1 = spinRel.WireId.FindInstance<BaseOccurrence>() as OccNFanInWire;
                        if (wireIt1 != null)
                        {
                            wireIt1.Visible = _fanVisibility[spinRel.WireId] ?? wireIt1.Visible;
                        }
                    }
                }

                foreach (PinRelation pinRel in _pinRels)
                {
                    OccNWireNode occPinIt = pinRel.PinItId.FindInstance<BaseOccurrence>() as OccNWireNode;

                    if (occPinIt != null)
                    {
                        OccNWireBase wireIt2 = pinRel.WireId.FindInstance<BaseOccurrence>() as OccNWireBase;

                        if (wireIt2 != null)
                        {
                            // Takes a snapshot of the other wire nodes on the same wire before the
                            // wire's Visible is set, and puts their states back afterwards. Only
                            // this node's visibility follows the saved value; its siblings keep
                            // theirs.
                            var wireNodes = wireIt2.Pins.SelectMany(pin => pin.WireNodes).Where(wn => wn != occPinIt).Select(wn => (wn, wn.Visible)).ToList();
                            wireIt2.Visible = _fanVisibility[pinRel.WireId] ?? wireIt2.Visible;
                            foreach ((OccNWireNode wn, bool wv) in wireNodes)
                            {
                                wn.Visible = wv;
                            }
                        }

                        occPinIt.Visible = _fanVisibility[pinRel.PinItId] ?? occPinIt.Visible;
                    }
                }
            }
        }

        #region ICustomSerializable

        /// <summary>
        /// Handler of removed field values.
        /// </summary>
        public IVersionDeserializer RemovedFieldHandler
        {
            get { return _removedFieldHandler; }
        }

        /// <summary>
        /// Called directly before this object gets serialized. 
        /// Can be used to prepare the serialization.
        /// </summary>
        public void BeforeSerialize()
        {
            // Re-measures both angle maps from current positions, so the serialized angles match
            // the drawing. With an unresolved fan point, both maps are written empty.
            SaveFanInWirePos();
            SaveFanOutWirePos();
        }

        /// <summary>
        /// Called directly after this object got serialized.
        /// </summary>
        public void AfterSerialize()
        {
        }

        /// <summary>
        /// Called directly before this object gets deserialized directly before the assignment of the serialized values to the fields of the instance.
        /// </summary>
        public void BeforeDeserialize()
        {
        }

        /// <summary>
        /// Called directly after this object was deserialized.
        /// </summary>
        public void AfterDeserialize()
        {
        }

        /// <summary>
        /// Gets a value indicating whether a given field should be serialized.</summary>
        /// <param name="fieldName">The name of the field to test.</param>
        /// <returns>True if the field should be serialized, false if not.</returns>
        public bool ShouldSerialize(string fieldName)
        {
            // Every field is serialized; no name is excluded.
            return true;
        }
        #endregion

    }
}
