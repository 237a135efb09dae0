/*
 * Models a forked cable on the nailboard as a root symbol whose library-backed values (class,
 * length, outside diameter, voltage) are read-only views. The constructor copies identity, length,
 * options and class from a designer OccCableForked. The symbol itself only adds an empty root
 * renderable, while the element, insulator and twist occurrences slaved to it through the
 * nailboard organizer supply its hook-up position, BOM annotation parents and visibility
 * propagation. Elements use a lazily built map of the library cable's flattened sub-entities to
 * look up their own library data by ID. DeleteObsoleteLinkOccs scores the fan control points under
 * the fork's elements and keeps connector symbols and tables only on the best-scored fan point per
 * connector.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.StdProviders;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable()]
    [SerializedClass("o2_cablef")]
    [ApiClass(ApiName = "OccNbCable", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Selectable", "AvoidApplyDisplayConfiguration" })]
    public class OccNCableFork : OccBaseNailWorkBunchSymbol, IDrawingLibraryPart, IParentDependent, IOccNControlPathTableItem, IUVPNBCable
    {
        // Set only by the constructor or by deserialization under "elclass", and exposed read-only
        // through ElClassUI and ElClass.
        [SerializedAttribute("elclass")]
        protected String _elClass;

        [ApiProperty(ApiName = "ElectricalClass", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.LibraryData, DocumentationPath = "docs/members[@name='Properties']/ElClass/*", DocumentationFile = "../../Documentation/docsOccProperties.xml", IsReadOnly = true)]
        [Editable(Name = "pgnClass", Description = "pgdClass", Category = "pgcAdvanced", ReadOnly = true)]
        public String ElClassUI
        {
            get
            {
                return _elClass;
            }
            // The empty setter discards any assigned value, so editing the property has no effect
            // on _elClass.
            set
            {
            }
        }

        // Holds the source's numeric length cast to float at construction, without its unit.
        [SerializedAttribute("lngthui")]
        protected Single _length;

        [ApiProperty(ApiName = "Length", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.LibraryData, DocumentationPath = "docs/members[@name='Properties']/Length/*", DocumentationFile = "../../Documentation/docsOccProperties.xml", IsReadOnly = true)]
        [Editable(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public virtual ValueHolder Length_VH
        {
            get
            {
                // The unit is read from the current settings on every get, so the displayed unit
                // follows the settings at read time.
                return ToValueHolder(_length, (UNIT)QUADATO.Harness.Core.Settings.Settings.GetUnits().Length);
            }
            set
            {
            }
        }

        // Not serialized, so it starts null on a loaded object and is filled on the first
        // GetLibEntitySubEntity call.
        [NonSerialized]
        private Dictionary<string, CableEntity> _libSubEntities;

        [ApiProperty(ApiName = "OutsideDiameter", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.LibraryData, DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*", DocumentationFile = "../../Documentation/docsOccProperties.xml", IsReadOnly = true)]
        [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder OutsideDiameter_VH
        {
            get
            {
                Cable lib = this.GetLibEntity() as Cable;
                if (lib != null)
                    return lib.OutsideDiameter.ValueHolder;
                // Used when the library entity is not a Cable. MaxVoltage returns a default
                // ValueHolder in the same case instead.
                return ValueHolder.Invalid;
            }
            set { }
        }

        [ApiProperty(ApiName = "MaximalVoltage", PropertyType = "VoltageProperty", DataRequest = ApiDataReaderRequest.LibraryData, DocumentationPath = "docs/members[@name='Properties']/MaxVoltage/*", DocumentationFile = "../../Documentation/docsOccProperties.xml", IsReadOnly = true)]
        [Editable(Name = "pgnMaxVoltage", Description = "pgdMaxVoltage", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.VOLTAGE, ReadOnly = true)]
        public ValueHolder MaxVoltage
        {
            get
            {
                Cable lib = this.GetLibEntity() as Cable;
                if (lib != null)
                    return lib.Voltage.ValueHolder;
                return new ValueHolder();
            }
        }

        public override bool Selectable
        {
            get { return base.Selectable; }
            set { base.Selectable = value; }
        }

        public OccNCableFork() { }

        // Takes over ID, name, properties and rapid-prototype flag through the base constructor,
        // then copies the library key parts, length, a new copy of the option ID list, and the
        // class.
        public OccNCableFork(FlexNailboard nailboard, OccCableForked occCableF)
            : base(nailboard, occCableF.ID, occCableF.Name, occCableF.Properties, occCableF.RapidPrototype)
        {
            this._libID = occCableF.LibID;
            this._libVersion = occCableF.LibVersion;
            this._length = (Single)occCableF.Length_VH.NumVal;
            this._elOptions = new List<string>(occCableF.ElOptions.ElOptionsIds);
            this._elClass = occCableF.ElClass;

            this._supplierID = occCableF.SupplierID;

            this._type = OCC_TYPE.nCABLEFORK;
        }

        public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
        {
            // Only a root symbol is created here. It is attached to the parent and registered
            // before the layer is assigned from the z-order manager.
            R2DRootSymbol rndrDrw = new R2DRootSymbol(true);
            parentRndr.Add(rndrDrw);

            AddRenderable(rndrDrw);
            AssignLayer(zorderMan);
        }

        public override Point3 GetHookUpDefaultPosition()
        {
            // Uses the first slaved element's own hook-up point, which comes from its channel
            // renderable, and falls back to the base position when the fork has no elements.
            OccNCableForkElement firstSlavedElement = this.Nailboard.GetSlavedOccsFirstIs<OccNCableForkElement>(this) as OccNCableForkElement;
            if (firstSlavedElement != null)
            {
                return firstSlavedElement.GetHookUpDefaultPosition();
            }
            else
            {
                return base.GetHookUpDefaultPosition();
            }
        }

        public override bool ShowProperty(string name)
        {
            if (IsMyLibraryProperty(name, true, false))
                return true;
            return base.ShowProperty(name);
        }

        public string ParentPathName
        {
            // The fork has no parent path of its own, while its elements report the fork's Name as
            // theirs.
            get { return String.Empty; }
        }

        public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
        {
            // Elements also return this fork as their BOM master via GetTopCableFork, so all parts
            // of one cable report the same library part.
            return this;
        }

        public string GetLibKey()
        {
            // Joins library ID, version and supplier with '#', for example "A", 2 and "S" give
            // "A#2#S". Two forks match only if all three parts match.
            string res = _libID + "#" + _libVersion + "#" + _supplierID;
            return res;
        }

        public override void SetVisibility(bool visible, object caller)
        {
            // Slaved occurrences are updated first, then the fork itself through the base call.
            var tmpSlavedOcc = _organizer.GetSlavedOccs(this);
            foreach (var slavedOcc in tmpSlavedOcc)
            {
                slavedOcc.SetVisibility(visible, caller);
            }

            base.SetVisibility(visible, caller);
        }

        public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
        {
            List<IDrawingGraphicalOccurrence> parentOccs = new List<IDrawingGraphicalOccurrence>();

            // Takes the last slaved element as the single annotation parent. The result is an
            // empty list when the fork has no elements.
            OccNCableForkElement innerSymbol = this.Nailboard.GetSlavedOccsIs<OccNCableForkElement>(this).LastOrDefault();
            if (innerSymbol != null)
            {
                parentOccs.Add(innerSymbol);
            }

            return parentOccs;
        }

        public void UpdateAfterGraphicAttached(BaseGraphOcc parent)
        {
            //nothing
        }

        public void VisibilityChanged(BaseOccurrence parent, bool oldValue, bool newValue)
        {
            // Mirrors the parent's new value. oldValue is not used, and the same holds for
            // VisibilityByUserChanged.
            Visible = newValue;
        }

        public void VisibilityByUserChanged(BaseOccurrence parent, bool oldValue, bool newValue)
        {
            VisibleByUser = newValue;
        }

        #region Display configuration : THVS039
        // Adds nothing to the base display configuration.
        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);
        }
        #endregion

        #region IOccNControlPathTableItem

        public FlexColor ColorMajor
        {
            get { return Color; }
        }

        public string ElClass
        {
            get { return ElClassUI; }
        }

        #endregion

        // An insulator slaved to the fork is preferred over a twist. The result is null when
        // neither exists.
        public BaseOccurrence GetTopCableEntity()
        {
            BaseOccurrence insulatorOccurrence = _organizer.GetSlavedOccsFirstIs<OccNCableForkInsulator>(this);
            if (insulatorOccurrence != null)
            {
                return insulatorOccurrence;
            }

            BaseOccurrence twistOccurrence = _organizer.GetSlavedOccsFirstIs<OccNCableForkTwist>(this);
            if (twistOccurrence != null)
            {
                return twistOccurrence;
            }

            return null;
        }

        // Builds the map on first use. The result is null when the library entity is not a Cable
        // or when libId is not in the map, because TryGetValue leaves result at its default.
        public CableEntity GetLibEntitySubEntity(String libId)
        {
            if (_libSubEntities == null)
            {
                LoadLibSubEntities();
            }
            if (_libSubEntities == null)
                return null;
            CableEntity result;
            _libSubEntities.TryGetValue(libId, out result);
            return result;
        }

        private void LoadLibSubEntities()
        {
            // Duplicate entity IDs in the flattened tree would make Add throw. A missing library
            // Cable leaves the map unset, so the next lookup tries to load it again.
            Cable lib = this.GetLibEntity() as Cable;
            if (lib == null)
                return;
            _libSubEntities = new Dictionary<string, CableEntity>();
            foreach (CableEntity item in lib.ChildrenEntitiesFlattened())
            {
                _libSubEntities.Add(item.ID, item);
            }
        }

        // Scores every fan control point slaved to the fork's elements and groups the points by
        // the connectors their fan supports report. Within each connector group only the
        // highest-scored point keeps its connector symbols and tables.
        public void DeleteObsoleteLinkOccs()
        {
            Dictionary<OccNConnector, List<Tuple<OccNFanControlPoint, int>>> connectorsFanPoints = new Dictionary<OccNConnector, List<Tuple<OccNFanControlPoint, int>>>();
            //search all fans
            IEnumerable<OccNCableForkElement> tmpSlavedOccTemp = this.Nailboard.GetSlavedOccsIs<OccNCableForkElement, OccNCableForkElement>(this);
            foreach (var cableForkElemOcc in tmpSlavedOccTemp)
            {
                IEnumerable<OccNFanControlPoint> tmpSlavedOccFan = this.Nailboard.GetSlavedOccs
                    <OccNFanControlPoint, OccNFanControlPoint>(cableForkElemOcc);
                foreach (var fanCtPt in tmpSlavedOccFan)
                {
                    IEnumerable<OccNCableForkElement> tmpMasterOccsCable = this.Nailboard.GetMasterOccsIs
                        <OccNCableForkElement, OccNCableForkElement>(fanCtPt);

                    // A point gets 1000 when CountIs(1) holds for its master cable elements, plus
                    // one for each master wire. For example, 1000 plus 3 wires gives 1003, and a
                    // point failing CountIs with 5 wires gives 5, so the first wins regardless of
                    // wire count.
                    int score = tmpMasterOccsCable.CountIs(1) ? 1000 : 0;
                    score += this.Nailboard.GetMasterOccsIs<OccNWireBase, OccNWireBase>(fanCtPt).Count();

                    // The same fan point can be reached through several elements, so the Any check
                    // records it only once per connector.
                    foreach (var con in fanCtPt.FanSupp.GetConnectors(Nailboard))
                    {
                        if (!connectorsFanPoints.ContainsKey(con))
                        {
                            connectorsFanPoints.Add(con, new List<Tuple<OccNFanControlPoint, int>>() { new Tuple<OccNFanControlPoint, int>(fanCtPt, score) });
                        }
                        else if (!connectorsFanPoints[con].Any(t => t.Item1 == fanCtPt))
                        {
                            connectorsFanPoints[con].Add(new Tuple<OccNFanControlPoint, int>(fanCtPt, score));
                        }
                    }
                }
            }
            //sort them by their rates
            foreach (var keyValuePair in connectorsFanPoints)
            {
                // Sorting is descending by score, so index 0 is kept and the loop removes from
                // index 1 on. Because List.Sort is not stable, which of two equally scored points
                // survives is not fixed.
                keyValuePair.Value.Sort(SortFanPointsByRate);
                for (int i = 1; i < keyValuePair.Value.Count; i++)
                {
                    // Each losing point loses all connector symbols slaved to it, not only those
                    // for this connector. The list is copied first so that removals do not change
                    // the sequence being iterated.
                    foreach (var connSymOcc in this.Nailboard.GetSlavedOccs
                        <OccNConnectorSymbol, OccNConnectorSymbol>(keyValuePair.Value[i].Item1).ToList())
                    {
                        // Graphics are detached before the occurrence is removed from the
                        // nailboard, and the same order is used for tables below.
                        connSymOcc.DetachGraphics();
                        this.Nailboard.RemoveOccurrence(connSymOcc);
                    }
                    foreach (var tableOcc in this.Nailboard.GetSlavedOccs
                        <OccNConnectorTable, OccNConnectorTable>(keyValuePair.Value[i].Item1).ToList())
                    {
                        tableOcc.DetachGraphics();
                        this.Nailboard.RemoveOccurrence(tableOcc);
                    }
                }
                //find the one which has the best rate and keep it alive
            }
        }

        // Reversed comparison: a higher Item2 sorts earlier, and equal scores compare as 0.
        private int SortFanPointsByRate(Tuple<OccNFanControlPoint, int> x, Tuple<OccNFanControlPoint, int> y)
        {
            if (x.Item2 < y.Item2)
            {
                return 1;
            }
            if (x.Item2 > y.Item2)
            {
                return -1;
            }
            return 0;
        }
    }
}
