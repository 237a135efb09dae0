/*
 * Builds cable report entries from cable occurrences. The constructor limits the report to six
 * cable kinds, and the dispatch routes each occurrence by its exact runtime type to a per-kind
 * CreateRepEntry overload. Each cable overload returns its own header entry first, then entries
 * for its wires, insulators and shields, each linked to the header through a containment relation
 * on the shared _report. The IOccWire overload fills one wire row with strip, pin, connector,
 * seal, terminal, applicator, twist and residual-length properties for each connected end.
 * Residual lengths are differences in strip length between a layer's end nodes and the end nodes
 * of the forked cable's top insulator.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace QUADATO.Harness.ProjectCore.Report
{
    /// <summary>
    /// The serialization key given to SerializedClass is the same string as TypeName, so the
    /// persisted key and ReporterTypeName agree; if one is changed, the other has to change with
    /// it.
    /// </summary>
    [Serializable]
    [SerializedClass("cablerep")]
    [ExposeReport(true)]
    public class CableReporter : BaseReporter
    {
        /// <summary>
        /// Returned by ReporterTypeName and repeated in the SerializedClass attribute above.
        /// </summary>
        static public readonly string TypeName = "cablerep";

        /// <summary>
        /// Builds a positive filter that lists exactly the six cable types handled by the
        /// CreateRepEntry(BaseOccurrence) dispatch. A type added to the filter without a matching
        /// branch there would pass the filter but yield an empty entry list.
        /// </summary>
        public CableReporter()
            : base()
        {
            _dataReaderRequest = DataReaderRequest.Full;
            _repFilter = new ReportFilter();
            _repFilter.PositivFilter = true;
            _repFilter.FilteredTypes.Add(typeof(OccFlatCable));
            _repFilter.FilteredTypes.Add(typeof(OccFlatCableEC));
            _repFilter.FilteredTypes.Add(typeof(OccCable));
            _repFilter.FilteredTypes.Add(typeof(OccCableAH));
            _repFilter.FilteredTypes.Add(typeof(OccCableForked));
            _repFilter.FilteredTypes.Add(typeof(OccCableForkedEC));
        }

        /// <summary>
        /// Exposes the static key, so every instance reports the same type name.
        /// </summary>
        public override string ReporterTypeName
        {
            get { return TypeName; }
        }

        /// <summary>
        /// Dispatches on the exact runtime type, using == on GetType() rather than is, so a
        /// subclass of any listed type matches no branch and gets an empty list. Each cast makes
        /// the compiler bind the call to the overload for that static type. Because the matches are
        /// exact, the order of the branches does not change the outcome.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(BaseOccurrence occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();
            if (occ.GetType() == typeof(OccCable))
            {
                ret.AddRange(CreateRepEntry((OccCable)occ));
            }
            else if (occ.GetType() == typeof(OccCableAH))
            {
                ret.AddRange(CreateRepEntry((OccCableAH)occ));
            }
            else if (occ.GetType() == typeof(OccCableForked))
            {
                ret.AddRange(CreateRepEntry((OccCableForked)occ));
            }
            else if(occ.GetType() == typeof(OccFlatCable))
            {
                ret.AddRange(CreateRepEntry((OccFlatCable)occ));
            }
            else if (occ.GetType() == typeof(OccFlatCableEC))
            {
                ret.AddRange(CreateRepEntry((OccFlatCableEC)occ));
            }
            else if (occ.GetType() == typeof(OccCableForkedEC))
            {
                ret.AddRange(CreateRepEntry((OccCableForkedEC)occ));
            }
            return ret;
        } 

        /// <summary>
        /// Expects the base builder to return at least one entry, because ret[0] is used as the
        /// cable header. After the wires are collected, the header gets one pair of end lengths:
        /// the largest NonCoveredWireFrom and the largest NonCoveredWireTo found on any wire. For
        /// example, wires with NonCoveredWireFrom 12 and 15 give the header 15. Both maxima start
        /// at 0, so a cable whose wires report only zero, negative or missing values gets 0.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccCableAH occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();
            ret.AddRange(base.CreateRepEntry(occ));

            List<BaseReportEntry> wireEntries = new List<BaseReportEntry>();
            BaseReportEntry h = ret[0];
            h.IsHeader = true;

            double strippingFrom = 0;
            double strippingTo = 0;
            foreach(OccWire wire in occ.GetWires())
            {
                // Every entry returned for the wire is kept for the containment relations, but
                // only the first one is read for the non-covered lengths.
                var repEnt = CreateRepEntry(wire);
                wireEntries.AddRange(repEnt);

                if(repEnt.Count > 0)
                {
                    var re = repEnt[0];
                    Property tmp = null;
                    // A missing key leaves tmp null, so the null check skips it. The same variable
                    // is reused for the To lookup, which overwrites whatever the From lookup left
                    // in it.
                    re.Properties.TryGetValue("NonCoveredWireFrom", out tmp);
                    if (tmp != null && tmp.ValueHolder.NumVal > strippingFrom)
                        strippingFrom = tmp.ValueHolder.NumVal;

                    re.Properties.TryGetValue("NonCoveredWireTo", out tmp);
                    if (tmp != null && tmp.ValueHolder.NumVal > strippingTo)
                        strippingTo = tmp.ValueHolder.NumVal;
                }
            }

            // The same two maxima are stored under UnTwisted keys for a twisted cable and under
            // StripLength keys otherwise. In both cases they are not rounded and use the current
            // length unit from the settings.
            if (occ.IsTwisted)
            {
                h.Properties.Add("UnTwistedFrom", new Property(UNIT_CLASS.LENGTH, new ValueHolder(strippingFrom, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length)));
                h.Properties.Add("UnTwistedTo", new Property(UNIT_CLASS.LENGTH, new ValueHolder(strippingTo, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length)));
            }
            else
            {
                h.Properties.Add("StripLengthFrom", new Property(UNIT_CLASS.LENGTH, new ValueHolder(strippingFrom, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length)));
                h.Properties.Add("StripLengthTo", new Property(UNIT_CLASS.LENGTH, new ValueHolder(strippingTo, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length)));
            }

            // Relations are added only after every wire has been processed, so all of the wire
            // entries, not only the first of each, end up contained by this header.
            foreach (var e in wireEntries)
                _report.AddRepRepRelation(h, e, Core.RelationType.REL_CONTAINS);

            // The returned order is the header (plus any further base entries) first, then the
            // wire entries in the order GetWires yields them.
            ret.AddRange(wireEntries);

            return ret;
        } 

        /// <summary>
        /// Only marks the first base entry as header. This variant adds no sub-entries and no
        /// relations, and needs at least one base entry.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccCableForkedEC occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();
            ret.AddRange(base.CreateRepEntry(occ));

            ret[0].IsHeader = true;

            return ret;
        }

        /// <summary>
        /// Same pattern as the forked EC variant: the first base entry becomes the header and
        /// nothing else is added.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccFlatCableEC occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();
            ret.AddRange(base.CreateRepEntry(occ));

            ret[0].IsHeader = true;

            return ret;
        }

        /// <summary>
        /// Walks every sub-entity of the forked cable and tests each one in order: IOccWire, then
        /// insulator graph, then shield graph, then conditional shield graph. The first match wins,
        /// and a sub-entity matching none of them contributes no entry. The header then gets the
        /// strip lengths of the top insulator, if there is one, and is related to every collected
        /// entry.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccCableForked occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();
            ret.AddRange(base.CreateRepEntry(occ));

            List<BaseReportEntry> subEntryEntries = new List<BaseReportEntry>();
            BaseReportEntry h = ret[0];
            h.IsHeader = true;

            foreach (var c in occ.GetAllSubEntities())
            {
                if (c is IOccWire)
                {
                    subEntryEntries.AddRange(CreateRepEntry(c as IOccWire));
                }
                else
                {
                    var insulator = c as OccCablesInsulatorGraph;
                    if (insulator != null)
                    {
                        subEntryEntries.AddRange(CreateRepEntry(insulator));
                    }
                    else
                    {
                        var shield = c as OccCablesShieldGraph;
                        if (shield != null)
                        {
                            subEntryEntries.AddRange(CreateRepEntry(shield));
                        }

                        else
                        {
                            var condShield = c as OccCablesShieldGraphCond;
                            if (condShield != null)
                            {
                                // Routed through the IOccWire overload, so the conditional shield
                                // gets the full wire row with pins, terminals and non-covered
                                // shield length.
                                var tmpCond = CreateRepEntry(condShield as IOccWire);
                                subEntryEntries.AddRange(tmpCond);
                            }
                        }
                    }
                }

            }

            // Uses node 0 for From and node 1 for To without checking which one is the start node,
            // and expects the top insulator to have at least two nodes. Values go through
            // GetRoundedLengthProperty, unlike the unrounded maxima of the twisted cable variant.
            OccCablesInsulatorGraph topInsulator = occ.GetTopInsulator() as OccCablesInsulatorGraph;
            if (topInsulator != null)
            {
                h.Properties.Add("StripLengthFrom", GetRoundedLengthProperty(topInsulator.GetNodes()[0].StripLength.Clone()));
                h.Properties.Add("StripLengthTo", GetRoundedLengthProperty(topInsulator.GetNodes()[1].StripLength.Clone()));
            }

            foreach (var e in subEntryEntries)
                _report.AddRepRepRelation(h, e, Core.RelationType.REL_CONTAINS);

            ret.AddRange(subEntryEntries);

            return ret;
        }

        /// <summary>
        /// Plain cable variant. It uses is-tests, so subclasses of OccVirtualWire,
        /// OccCablesInsulator or OccCablesShield also match. Sub-entities of any other type are
        /// ignored.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccCable occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();
            ret.AddRange(base.CreateRepEntry(occ));

            List<BaseReportEntry> subEntryEntries = new List<BaseReportEntry>();
            BaseReportEntry h = ret[0];
            h.IsHeader = true;

            foreach (var c in occ.GetAllSubEntities())
            {
                if (c is OccVirtualWire)
                {
                    subEntryEntries.AddRange(CreateRepEntry(c as OccVirtualWire));
                }
                else if(c is OccCablesInsulator)
                {
                    // Binds to the OccCablesInsulator override in this class, which adds
                    // StripLength and WireName to the layer's entry.
                    subEntryEntries.AddRange(this.CreateRepEntry(c as OccCablesInsulator));
                }
                else if (c is OccCablesShield)
                {
                    subEntryEntries.AddRange(this.CreateRepEntry(c as OccCablesShield));
                }
            }

            // The cast yields null when the cable has no top insulator or when it is of another
            // type; in that case the header gets no StripLength properties.
            OccCablesInsulator topInsulator = occ.GetTopInsulator() as OccCablesInsulator;
            if (topInsulator != null)
            {
                h.Properties.Add("StripLengthFrom", GetRoundedLengthProperty(topInsulator.GetNodes()[0].StripLength.Clone()));
                h.Properties.Add("StripLengthTo", GetRoundedLengthProperty(topInsulator.GetNodes()[1].StripLength.Clone()));
            }

            foreach (var e in subEntryEntries)
                _report.AddRepRepRelation(h, e, Core.RelationType.REL_CONTAINS);

            ret.AddRange(subEntryEntries);

            return ret;
        }

        /// <summary>
        /// Adds the layer's own strip lengths, ordered by node role rather than by index. Whichever
        /// of the two slaved nodes is an OccNodeStart supplies From. For example, nodes [End with
        /// 5, Start with 8] give StripLengthFrom 8 and StripLengthTo 5. An empty base list is
        /// returned untouched.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccCablesInsulator occ)
        {
            var list = base.CreateRepEntry(occ);
            if (list.Count > 0)
            {
                var rep = list[0];
                // Expects at least two slaved nodes, because both index 0 and index 1 are read
                // below.
                var nodes = occ.ParentOrganizer.GetSlavedOccsIs<OccNode, OccNode>(occ);
                if (nodes[0] is OccNodeStart)
                {
                    rep.Properties.Add("StripLengthFrom", GetRoundedLengthProperty(nodes[0].StripLength.Clone()));
                    rep.Properties.Add("StripLengthTo", GetRoundedLengthProperty(nodes[1].StripLength.Clone()));
                }
                else
                {
                    rep.Properties.Add("StripLengthFrom", GetRoundedLengthProperty(nodes[1].StripLength.Clone()));
                    rep.Properties.Add("StripLengthTo", GetRoundedLengthProperty(nodes[0].StripLength.Clone()));
                }

                // Every entry from the base builder, not only the first, gets the layer's own name
                // as WireName.
                foreach (BaseReportEntry rp in list)
                {
                    rp.Properties.Add("WireName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
                }
            }
            return list;
        }

        /// <summary>
        /// Same node-role ordering and WireName tagging as the insulator overload, applied to a
        /// shield layer.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccCablesShield occ)
        {
            List<BaseReportEntry> list = base.CreateRepEntry(occ);
            if (list.Count > 0)
            {
                var rep = list[0];
                var nodes = occ.ParentOrganizer.GetSlavedOccsIs<OccNode, OccNode>(occ);
                if (nodes[0] is OccNodeStart)
                {
                    rep.Properties.Add("StripLengthFrom", GetRoundedLengthProperty(nodes[0].StripLength.Clone()));
                    rep.Properties.Add("StripLengthTo", GetRoundedLengthProperty(nodes[1].StripLength.Clone()));
                }
                else
                {
                    rep.Properties.Add("StripLengthFrom", GetRoundedLengthProperty(nodes[1].StripLength.Clone()));
                    rep.Properties.Add("StripLengthTo", GetRoundedLengthProperty(nodes[0].StripLength.Clone()));
                }

                foreach (BaseReportEntry rp in list)
                {
                    rp.Properties.Add("WireName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
                }
            }

            return list;
        }

        /// <summary>
        /// Adds strip lengths as the plain insulator overload does. It then adds residual lengths
        /// against the top entity of the forked cable: for each node index, the top node's strip
        /// length minus this layer's. For example, top nodes [Start 40, End 30] and own nodes [25,
        /// 20] give ResidualLengthFrom 15 and ResidualLengthTo 10. When the top's node 0 is not the
        /// start, index 0 feeds To and index 1 feeds From.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccCablesInsulatorGraph occ)
        {
            var list =  base.CreateRepEntry(occ);
            if (list.Count > 0)
            {
                var rep = list[0];
                var nodes = occ.ParentOrganizer.GetSlavedOccsIs<OccNode, OccNode>(occ);
                if (nodes[0] is OccNodeStart)
                {
                    rep.Properties.Add("StripLengthFrom", GetRoundedLengthProperty(nodes[0].StripLength.Clone()));
                    rep.Properties.Add("StripLengthTo", GetRoundedLengthProperty(nodes[1].StripLength.Clone()));
                }
                else
                {
                    rep.Properties.Add("StripLengthFrom", GetRoundedLengthProperty(nodes[1].StripLength.Clone()));
                    rep.Properties.Add("StripLengthTo", GetRoundedLengthProperty(nodes[0].StripLength.Clone()));
                }

                // Expects the layer's top cable to be an OccCableForked, because the cast result
                // is dereferenced directly.
                BaseOccurrence occCable = (occ.GetTopCable() as OccCableForked).GetTopCableEntity();
                var topNodes = occ.ParentOrganizer.GetSlavedOccsIs<OccNode, OccNode>(occCable);

                // A layer that is itself the top entity gets no residual properties; its residual
                // against itself would be zero.
                if (occCable != occ)
                {
                    if (Utils.IsTypeof<OccCablesInsulatorGraph>(occCable))
                    {
                        if (topNodes[0] is OccNodeStart)
                        {
                            rep.Properties.Add("ResidualLengthFrom", GetRoundedLengthProperty(new ValueHolder(topNodes[0].StripLength.NumVal - nodes[0].StripLength.NumVal, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));
                            rep.Properties.Add("ResidualLengthTo", GetRoundedLengthProperty(new ValueHolder(topNodes[1].StripLength.NumVal - nodes[1].StripLength.NumVal, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));
                        }
                        else
                        {
                            rep.Properties.Add("ResidualLengthTo", GetRoundedLengthProperty(new ValueHolder(topNodes[0].StripLength.NumVal - nodes[0].StripLength.NumVal, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));
                            rep.Properties.Add("ResidualLengthFrom", GetRoundedLengthProperty(new ValueHolder(topNodes[1].StripLength.NumVal - nodes[1].StripLength.NumVal, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));
                        }
                    }
                }
                

                foreach (BaseReportEntry rp in list)
                {
                    rp.Properties.Add("WireName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
                }
            }
            return list;
        }

        /// <summary>
        /// Mirrors the insulator graph overload for a shield layer. The residual lengths are still
        /// taken against the top entity, and only when that top entity is an insulator graph.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccCablesShieldGraph occ)
        {
            List<BaseReportEntry> list = base.CreateRepEntry(occ);
            if (list.Count > 0)
            {
                var rep = list[0];
                var nodes = occ.ParentOrganizer.GetSlavedOccsIs<OccNode, OccNode>(occ);
                if (nodes[0] is OccNodeStart)
                {
                    rep.Properties.Add("StripLengthFrom", GetRoundedLengthProperty(nodes[0].StripLength.Clone()));
                    rep.Properties.Add("StripLengthTo", GetRoundedLengthProperty(nodes[1].StripLength.Clone()));
                }
                else
                {
                    rep.Properties.Add("StripLengthFrom", GetRoundedLengthProperty(nodes[1].StripLength.Clone()));
                    rep.Properties.Add("StripLengthTo", GetRoundedLengthProperty(nodes[0].StripLength.Clone()));
                }



                // Expects the shield to sit in an OccCableForked, because the cast result is
                // dereferenced directly.
                BaseOccurrence occCable = (occ.GetTopCable() as OccCableForked).GetTopCableEntity();
                var topNodes = occ.ParentOrganizer.GetSlavedOccsIs<OccNode, OccNode>(occCable);

                if (occCable != occ)
                {
                    if (Utils.IsTypeof<OccCablesInsulatorGraph>(occCable))
                    {
                        if (topNodes[0] is OccNodeStart)
                        {
                            rep.Properties.Add("ResidualLengthFrom", GetRoundedLengthProperty(new ValueHolder(topNodes[0].StripLength.NumVal - nodes[0].StripLength.NumVal, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));
                            rep.Properties.Add("ResidualLengthTo", GetRoundedLengthProperty(new ValueHolder(topNodes[1].StripLength.NumVal - nodes[1].StripLength.NumVal, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));
                        }
                        else
                        {
                            rep.Properties.Add("ResidualLengthTo", GetRoundedLengthProperty(new ValueHolder(topNodes[0].StripLength.NumVal - nodes[0].StripLength.NumVal, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));
                            rep.Properties.Add("ResidualLengthFrom", GetRoundedLengthProperty(new ValueHolder(topNodes[1].StripLength.NumVal - nodes[1].StripLength.NumVal, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));
                        }
                    }
                }

                foreach (BaseReportEntry rp in list)
                {
                    rp.Properties.Add("WireName", new Property(UNIT_CLASS.STRING, new ValueHolder(occ.Name)));
                }
            }
            return list;
        }

        /// <summary>
        /// Each wire is passed with static type IOccWire, so the call binds to the IOccWire
        /// overload in this class and gets the full per-end wire row. Each wire's entries are then
        /// related to the flat cable header.
        /// </summary>
        protected override List<BaseReportEntry> CreateRepEntry(OccFlatCable occ)
        {
            List<BaseReportEntry> ret = new List<BaseReportEntry>();
            ret.AddRange(base.CreateRepEntry(occ));

            List<BaseReportEntry> subEntryEntries = new List<BaseReportEntry>();
            BaseReportEntry h = ret[0];
            h.IsHeader = true;
            foreach (IOccWire wire in occ.Wires)
            {
                subEntryEntries.AddRange(CreateRepEntry(wire));
            }

            foreach (var e in subEntryEntries)
                _report.AddRepRepRelation(h, e, Core.RelationType.REL_CONTAINS);

            ret.AddRange(subEntryEntries);

            return ret;
        }

        /// <summary>
        /// Chooses the base builder by concrete type: OccWire first, then the conditional shield,
        /// and otherwise a cast to OccVirtualWire, which is null for any other type. The first
        /// resulting entry then gets the From and To blocks, each filled only when a pin is
        /// connected at that end.
        /// </summary>
        protected List<BaseReportEntry> CreateRepEntry(IOccWire occ)
        {
            List<BaseReportEntry> ret;
            var wire = occ as OccWire;
            if(wire != null)
            {
                ret = base.CreateRepEntry(wire);
            }
            else
            {
                var condShield = occ as OccCablesShieldGraphCond;
                if (condShield != null)
                {
                    ret = base.CreateRepEntry(condShield);
                }
                else
                {
                    ret = base.CreateRepEntry(occ as OccVirtualWire);
                }
            }

            // Expects the base builder to return at least one entry that already carries an
            // OccName property. Here that property is blanked, and the name goes into WireName
            // instead.
            var rep = ret[0];
            rep.Properties.Add("WireName", new Property(UNIT_CLASS.STRING, new ValueHolder(this.GetWireName(occ))));
            rep.Properties["OccName"].ValueHolder.StrVal = string.Empty;

            OccNodeStart start;
            OccNodeEnd end;

            // Either node may come back null. The null-conditional calls then give a null pin, and
            // that end's whole connection block below is skipped.
            GetWireStartEndNodes(occ, out start, out end);
            IOccPin pinFrom = start?.GetConnectedPin(false);
            IOccPin pinTo = end?.GetConnectedPin(false);
            
            

            if (start != null) 
            {
                // A raw clone of the node's strip length with no rounding, unlike the layer
                // overloads, which round through GetRoundedLengthProperty.
                rep.Properties.Add("StripLengthFrom", new Property(UNIT_CLASS.LENGTH, start.StripLength.Clone()));
                // The boolean selects the side: true for the start end here, false for the end
                // node below.
                AddCoatingProperties(rep, start, true);
            }
            if (end != null)
            {
                rep.Properties.Add("StripLengthTo", new Property(UNIT_CLASS.LENGTH, end.StripLength.Clone()));
                AddCoatingProperties(rep, end, false);
            }

            #region ConnectFrom
            // pinFrom can be non-null only when start is non-null, so the later calls on start
            // inside this block are reached only with a node present.
            if (pinFrom != null)
            {
                rep.Properties.Add("PinFrom", new Property(UNIT_CLASS.STRING, new ValueHolder(pinFrom.Name)));

                if (pinFrom is IOccPinDesignation)
                {
                    var pd = pinFrom as IOccPinDesignation;
                    // These use the indexer instead of Add, so a designation key that already
                    // exists is replaced rather than rejected as a duplicate.
                    rep.Properties["PinDesignationFrom"] = new Property(UNIT_CLASS.STRING, new ValueHolder(pd.PinDesignation));
                    rep.Properties["PinConnectionPointDesignationFrom"] = new Property(UNIT_CLASS.STRING, new ValueHolder(pd.ConnectionPointDesignationsString));
                    rep.Properties["PinPlugDTFrom"] = new Property(UNIT_CLASS.STRING, new ValueHolder(pd.PlugDT));
                    rep.Properties["ContactCoilIndexFrom"] = new Property(UNIT_CLASS.STRING, new ValueHolder(pd.ContactCoilIndex));
                    rep.Properties["PinLevelFrom"] = new Property(UNIT_CLASS.STRING, new ValueHolder(pd.Level));
                }
                // The connector block records name, name without structure, supplier,
                // manufacturer, internal and ERP numbers, and the composed full pin description.
                // It is skipped when the pin has no parent part.
                var connector = pinFrom.PinParentPart;
                if (connector != null)
                {
                    rep.Properties.Add("ConnectorFrom", new Property(UNIT_CLASS.STRING, new ValueHolder(connector.Name)));
                    rep.Properties.Add("ConnectorFromWithoutStructure", new Property(UNIT_CLASS.STRING, new ValueHolder(GetConnectableObjectNameWithoutStructure(connector))));
                    rep.Properties.Add("ConnectorFromSupplier", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(connector).Company)));
                    rep.Properties.Add("ConnectorFromSupplierNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(connector).Name)));
                    rep.Properties.Add("ConnectorFromManufacturer", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(connector).Company)));
                    rep.Properties.Add("ConnectorFromManufacturerNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(connector).Name)));
                    rep.Properties.Add("ConnectorFromInternalNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(connector).Name)));
                    rep.Properties.Add("ConnectorFromERPNr", new Property(UNIT_CLASS.STRING, new ValueHolder(connector.ERPNumber)));

                    rep.Properties.Add("PinFromFullDescription", new Property(UNIT_CLASS.STRING, new ValueHolder(ComposePinFullName(connector, pinFrom))));
                }

                // Seal properties appear only when the pin carries a cavity seal.
                var cavitySeal = pinFrom.GetCavitySeal();
                if (cavitySeal != null)
                {
                    rep.Properties.Add("SealFrom", new Property(UNIT_CLASS.STRING, new ValueHolder(cavitySeal.LibraryName)));
                    rep.Properties.Add("SealFromVariant", new Property(UNIT_CLASS.STRING, new ValueHolder(cavitySeal.LibraryVariant)));
                    rep.Properties.Add("SealFromSupplier", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(cavitySeal).Company)));
                    rep.Properties.Add("SealFromSupplierNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(cavitySeal).Name)));
                    rep.Properties.Add("SealFromManufacturer", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(cavitySeal).Company)));
                    rep.Properties.Add("SealFromManufacturerNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(cavitySeal).Name)));
                    rep.Properties.Add("SealFromInternalNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(cavitySeal).Name)));
                    rep.Properties.Add("SealFromERPNr", new Property(UNIT_CLASS.STRING, new ValueHolder(cavitySeal.ERPNumber)));
                }

                // Prefers the terminal attached to the wire end. When there is none, a connector
                // whose ConnectableObjectType is Terminal serves as the terminal instead.
                var terminal = start.GetWireTerminal() as IOccTerminal;
                if (terminal == null && connector is OccConnector && ((OccConnector)connector).ConnectableObjectType == ConnectableObjectType.Terminal)
                {
                    terminal = connector as IOccTerminal;
                }

                rep.Properties.Add("TerminalLevelDesignationFrom", new Property(UNIT_CLASS.STRING, new ValueHolder(GetTerminalLevelDesignation(pinFrom))));
                rep.Properties.Add("TerminalDevicePositionFrom", new Property(UNIT_CLASS.STRING, new ValueHolder(GetTerminalDevicePosition(pinFrom))));

                // Without a terminal, the pin's add-on length property is cloned as it is. With a
                // terminal, the terminal's add-on is summed in the current length unit; for
                // example, pin 3 and terminal 2 give 5.
                if (terminal == null)
                {
                    rep.Properties.Add("ConnectorAddOnLengthFrom", pinFrom.GetAddOnLength().Clone());
                }
                else
                {
                    rep.Properties.Add("ConnectorAddOnLengthFrom", new Property(UNIT_CLASS.LENGTH, new ValueHolder(pinFrom.GetAddOnLength().ValueHolder.NumVal + terminal.AddOnLength.NumVal, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length)));
                }

                if (terminal != null)
                {
                    rep.Properties.Add("TerminatorFrom", new Property(UNIT_CLASS.STRING, new ValueHolder(terminal.LibraryName)));
                    rep.Properties.Add("TerminatorFromVariant", new Property(UNIT_CLASS.STRING, new ValueHolder(terminal.LibraryVariant)));
                    rep.Properties.Add("TerminatorFromSupplier", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(terminal as BaseOccurrence).Company)));
                    rep.Properties.Add("TerminatorFromSupplierNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(terminal as BaseOccurrence).Name)));
                    rep.Properties.Add("WireTerminalFromManufacturer", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(terminal as BaseOccurrence).Company)));
                    rep.Properties.Add("WireTerminalFromManufacturerNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(terminal as BaseOccurrence).Name)));
                    rep.Properties.Add("TerminatorFromInternalNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(terminal as BaseOccurrence).Name)));
                    rep.Properties.Add("TerminatorFromERPNr", new Property(UNIT_CLASS.STRING, new ValueHolder((terminal as BaseOccurrence).ERPNumber)));

                    // Applicator details are added only when the terminal has a current
                    // applicator; the crimp force, ID and tool options are cloned from it.
                    var applicator = terminal.CurrectApplicator;
                    if(applicator != null)
                    {
                        rep.Properties.Add("ApplicatorFrom", new Property(UNIT_CLASS.STRING, new ValueHolder(applicator.PartNumber)));
                        rep.Properties.Add("ApplicatorFromVariant", new Property(UNIT_CLASS.STRING, new ValueHolder(applicator.Variant)));
                        rep.Properties.Add("ApplicatorCrimpForceFrom", applicator.CrimpForce.Clone());
                        rep.Properties.Add("ApplicatorIDFrom", new Property(UNIT_CLASS.STRING, applicator.ApplicatorId.ValueHolder.Clone()));
                        rep.Properties.Add("ApplicatorToolOptionsFrom", new Property(UNIT_CLASS.STRING, applicator.ToolOptions.ValueHolder.Clone()));
                    }
                }

                // Set only inside the From block, so an entry without a From pin gets no
                // WireTwisted property.
                rep.Properties["WireTwisted"] = new Property(UNIT_CLASS.BOOL, new ValueHolder(occ.IsTwisted()));

                if (occ.IsTwisted())
                {
                    rep.Properties.Add("UnTwistedFrom", GetRoundedLengthProperty(occ.GetUntwistedLength(pinFrom)));
                }


                // A conditional shield is measured as a shield toward the Left direction; any
                // other wire uses the plain non-covered wire length. The To block mirrors this
                // with Right.
                var ncWire = occ as OccCablesShieldGraphCond;
                float nonCovWireFrom = ncWire != null ? GetNonCoveredShieldLength(pinFrom, ncWire, false, DirectionEnum.Left) : GetNonCoveredWireLength(pinFrom, occ, false);
                rep.Properties.Add("NonCoveredWireFrom", GetRoundedLengthProperty(new ValueHolder(nonCovWireFrom, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length)));

                var zar = occ.GetParentEntity();
                // Both residuals stay 0 for a conditional shield. Otherwise they come from the
                // nearest ancestor that is not a twist graph, with the first out value being the
                // start-side residual.
                double residualLengthFrom = 0;
                double residualLengthTo = 0;
                if (! (occ is OccCablesShieldGraphCond))
                {
                    ComputeResidualLength(FindNearestNonTwistedParent(occ), out residualLengthFrom, out residualLengthTo);
                }

                // The From residual is the start-side layer residual plus the non-covered wire
                // length; for example, 4 and 6 give ResidualLengthFrom 10.
                var mmm = residualLengthFrom + nonCovWireFrom;
                rep.Properties.Add("ResidualLengthFrom", GetRoundedLengthProperty(new ValueHolder(mmm, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));

                // When the wire sits directly in a twist graph whose parent is a subpart graph,
                // the non-covered twisted length is the start-node strip length of the parent
                // minus the start-node strip length of the twist. For example, 30 and 18 give 12.
                // The residual twisted length adds the parent's own start-side residual to that
                // figure.
                if(zar is OccCablesTwistGraph)
                {
                    var grandPar = zar.GetParentEntity() as OccCablesSubpartGraph;
                    if(grandPar != null)
                    {
                        // GetSlavedOccsFirstIs results are dereferenced below without a null
                        // check, so both the twist and its parent are expected to have a start
                        // node.
                        var zarStart = ((zar as BaseOccurrence).ParentOrganizer.GetSlavedOccsFirstIs<OccNodeStart>(zar as BaseOccurrence)) as OccNodeStart;
                        var grandParEnd = ((grandPar.ParentOrganizer.GetSlavedOccsFirstIs<OccNodeStart>(grandPar)) as OccNodeStart);

                        var nonCovTwistedLengthFrom = grandParEnd.StripLength.NumVal - zarStart.StripLength.NumVal;
                        rep.Properties.Add("NonCoveredTwistedFrom", GetRoundedLengthProperty(new ValueHolder(nonCovTwistedLengthFrom, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));

                        ComputeResidualLength(grandPar, out residualLengthFrom, out residualLengthTo);
                        if (zar != null)
                        {
                            rep.Properties.Add("ResidualTwistedFrom", GetRoundedLengthProperty(new ValueHolder(residualLengthFrom + nonCovTwistedLengthFrom, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));
                        }
                    }
                }
            }
            #endregion

            #region ConnectTo
            // Mirrors the From block with the end node, pinTo and the second residual value. pinTo
            // is non-null only when end is non-null.
            if (pinTo != null)
            {
                rep.Properties.Add("PinTo", new Property(UNIT_CLASS.STRING, new ValueHolder(pinTo.Name)));

                if (pinTo is IOccPinDesignation)
                {
                    var pd = pinTo as IOccPinDesignation;
                    rep.Properties["PinDesignationTo"] = new Property(UNIT_CLASS.STRING, new ValueHolder(pd.PinDesignation));
                    rep.Properties["PinConnectionPointDesignationTo"] = new Property(UNIT_CLASS.STRING, new ValueHolder(pd.ConnectionPointDesignationsString));
                    rep.Properties["PinPlugDTTo"] = new Property(UNIT_CLASS.STRING, new ValueHolder(pd.PlugDT));
                    rep.Properties["ContactCoilIndexTo"] = new Property(UNIT_CLASS.STRING, new ValueHolder(pd.ContactCoilIndex));
                    rep.Properties["PinLevelTo"] = new Property(UNIT_CLASS.STRING, new ValueHolder(pd.Level));
                }

                var connector = pinTo.PinParentPart;
                if (connector != null)
                {
                    rep.Properties.Add("ConnectorTo", new Property(UNIT_CLASS.STRING, new ValueHolder(connector.Name)));
                    rep.Properties.Add("ConnectorToWithoutStructure", new Property(UNIT_CLASS.STRING, new ValueHolder(GetConnectableObjectNameWithoutStructure(connector))));
                    rep.Properties.Add("ConnectorToSupplier", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(connector).Company)));
                    rep.Properties.Add("ConnectorToSupplierNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(connector).Name)));
                    rep.Properties.Add("ConnectorToManufacturer", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(connector).Company)));
                    rep.Properties.Add("ConnectorToManufacturerNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(connector).Name)));
                    rep.Properties.Add("ConnectorToInternalNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(connector).Name)));
                    rep.Properties.Add("ConnectorToERPNr", new Property(UNIT_CLASS.STRING, new ValueHolder(connector.ERPNumber)));
                    rep.Properties.Add("PinToFullDescription", new Property(UNIT_CLASS.STRING, new ValueHolder(ComposePinFullName(connector, pinTo))));

                }

                var cavitySeal = pinTo.GetCavitySeal();
                if (cavitySeal != null)
                {
                    rep.Properties.Add("SealTo", new Property(UNIT_CLASS.STRING, new ValueHolder(cavitySeal.LibraryName)));
                    rep.Properties.Add("SealToVariant", new Property(UNIT_CLASS.STRING, new ValueHolder(cavitySeal.LibraryVariant)));
                    rep.Properties.Add("SealToSupplier", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(cavitySeal).Company)));
                    rep.Properties.Add("SealToSupplierNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(cavitySeal).Name)));
                    rep.Properties.Add("SealToManufacturer", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(cavitySeal).Company)));
                    rep.Properties.Add("SealToManufacturerNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(cavitySeal).Name)));
                    rep.Properties.Add("SealToInternalNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(cavitySeal).Name)));
                    rep.Properties.Add("SealToERPNr", new Property(UNIT_CLASS.STRING, new ValueHolder(cavitySeal.ERPNumber)));
                }

                // The same terminal fallback as the From side: the wire-end terminal first, then a
                // connector of Terminal type.
                var terminal = end.GetWireTerminal() as IOccTerminal;
                if (terminal == null && connector is OccConnector && ((OccConnector)connector).ConnectableObjectType == ConnectableObjectType.Terminal)
                {
                    terminal = connector as IOccTerminal;
                }

                rep.Properties.Add("TerminalLevelDesignationTo", new Property(UNIT_CLASS.STRING, new ValueHolder(GetTerminalLevelDesignation(pinTo))));
                rep.Properties.Add("TerminalDevicePositionTo", new Property(UNIT_CLASS.STRING, new ValueHolder(GetTerminalDevicePosition(pinTo))));

                // Same add-on rule as the From side: the pin's add-on alone, or the pin's add-on
                // plus the terminal's.
                if (terminal == null)
                {
                    rep.Properties.Add("ConnectorAddOnLengthTo", pinTo.GetAddOnLength().Clone());
                }
                else
                {
                    rep.Properties.Add("ConnectorAddOnLengthTo", new Property(UNIT_CLASS.LENGTH, new ValueHolder(pinTo.GetAddOnLength().ValueHolder.NumVal + terminal.AddOnLength.NumVal, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length)));
                }

                if (terminal != null)
                {
                    rep.Properties.Add("TerminatorTo", new Property(UNIT_CLASS.STRING, new ValueHolder(terminal.LibraryName)));
                    rep.Properties.Add("TerminatorToVariant", new Property(UNIT_CLASS.STRING, new ValueHolder(terminal.LibraryVariant)));
                    rep.Properties.Add("TerminatorToSupplier", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(terminal as BaseOccurrence).Company)));
                    rep.Properties.Add("TerminatorToSupplierNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetSupplier(terminal as BaseOccurrence).Name)));
                    rep.Properties.Add("WireTerminalToManufacturer", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(terminal as BaseOccurrence).Company)));
                    rep.Properties.Add("WireTerminalToManufacturerNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetManufacturer(terminal as BaseOccurrence).Name)));
                    rep.Properties.Add("TerminatorToInternalNr", new Property(UNIT_CLASS.STRING, new ValueHolder(GetInternalNr(terminal as BaseOccurrence).Name)));
                    rep.Properties.Add("TerminatorToERPNr", new Property(UNIT_CLASS.STRING, new ValueHolder((terminal as BaseOccurrence).ERPNumber)));

                    var applicator = terminal.CurrectApplicator;
                    if (applicator != null)
                    {
                        rep.Properties.Add("ApplicatorTo", new Property(UNIT_CLASS.STRING, new ValueHolder(applicator.PartNumber)));
                        rep.Properties.Add("ApplicatorToVariant", new Property(UNIT_CLASS.STRING, new ValueHolder(applicator.Variant)));
                        rep.Properties.Add("ApplicatorCrimpForceTo", applicator.CrimpForce.Clone());
                        rep.Properties.Add("ApplicatorIDTo", new Property(UNIT_CLASS.STRING, applicator.ApplicatorId.ValueHolder.Clone()));
                        rep.Properties.Add("ApplicatorToolOptionsTo", new Property(UNIT_CLASS.STRING, applicator.ToolOptions.ValueHolder.Clone()));
                    }

                }

                // TwistedLength is written only here, in the To block, so an entry with no To pin
                // has no twisted length even when the wire is twisted.
                if (occ.IsTwisted())
                {
                    rep.Properties.Add("UnTwistedTo", GetRoundedLengthProperty(occ.GetUntwistedLength(pinTo)));
                    rep.Properties.Add("TwistedLength", GetRoundedLengthProperty(occ.GetTwistedLength()));
                }

                var ncWire = occ as OccCablesShieldGraphCond;
                float nonCovWireTo = ncWire != null ? GetNonCoveredShieldLength(pinTo, ncWire, false, DirectionEnum.Right) : GetNonCoveredWireLength(pinTo, occ, false);
                rep.Properties.Add("NonCoveredWireTo", GetRoundedLengthProperty(new ValueHolder(nonCovWireTo, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length)));

                var zar = occ.GetParentEntity();

                double rLength0To = 0, rLength1To = 0;

                // Same skip for conditional shields as on the From side, leaving both values at 0.
                if (!(occ is OccCablesShieldGraphCond))
                {
                    ComputeResidualLength(FindNearestNonTwistedParent(occ), out rLength0To, out rLength1To);
                }

                // Uses the second out value, which is the end-side residual; for example, 3 plus a
                // non-covered length of 7 gives ResidualLengthTo 10.
                var mm = rLength1To + nonCovWireTo;
                rep.Properties.Add("ResidualLengthTo", GetRoundedLengthProperty(new ValueHolder(mm, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));


                // End-side counterpart of the twisted lengths, built from the end nodes of the
                // twist and of its subpart graph parent.
                if (zar is OccCablesTwistGraph)
                {
                    var grandPar = zar.GetParentEntity() as OccCablesSubpartGraph;
                    if (grandPar != null)
                    {
                        var zarEnd = ((zar as BaseOccurrence).ParentOrganizer.GetSlavedOccsFirstIs<OccNodeEnd>(zar as BaseOccurrence)) as OccNodeEnd;
                        var grandParEnd = ((grandPar.ParentOrganizer.GetSlavedOccsFirstIs<OccNodeEnd>(grandPar)) as OccNodeEnd);

                        var nonCovTwistedLengthTo = grandParEnd.StripLength.NumVal - zarEnd.StripLength.NumVal;
                        rep.Properties.Add("NonCoveredTwistedTo", GetRoundedLengthProperty(new ValueHolder(nonCovTwistedLengthTo, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));

                        ComputeResidualLength(grandPar, out rLength0To, out rLength1To);
                        if (zar != null)
                        {
                            rep.Properties.Add("ResidualTwistedTo", GetRoundedLengthProperty(new ValueHolder(rLength1To + nonCovTwistedLengthTo, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH))));
                        }
                    }
                }
            }
            #endregion

            return ret;
        }


        /// <summary>
        /// Returns a fixed image from the project resources, the same for every instance.
        /// </summary>
        public override Image GetReportPreview()
        {
            return Resources.ReportCable;
        }

        /// <summary>
        /// Climbs the parent chain recursively, past any number of twist graphs, and returns the
        /// first ancestor that is not one. For example, wire, twist, twist, subpart returns the
        /// subpart. Single wires are read through IOccWire.GetParentEntity; a null input returns
        /// null.
        /// </summary>
        private IOccCablesSubpart FindNearestNonTwistedParent(IOccCablesSubpart wire)
        {
            if (wire is OccSingleWireBase)
            {
                var par = (wire as IOccWire).GetParentEntity();
                if (par is OccCablesTwistGraph)
                    return FindNearestNonTwistedParent(par);
                else
                    return par;
            }
            else
            {
                if (wire != null)
                {
                    var par = wire.GetParentEntity();
                    if (par is OccCablesTwistGraph)
                        return FindNearestNonTwistedParent(par);
                    else
                        return par;
                }
            }
            return null;
        }
        /// <summary>
        /// Outputs the start-side (rLength0) and end-side (rLength1) differences between the top
        /// insulator's strip lengths and this layer's strip lengths. Nodes are paired by start or
        /// end role, not by index. Both outputs stay 0 when the layer is null, is not inside an
        /// OccCableForked, is itself the top entity, or when the top entity is not an insulator
        /// graph. For example, top [Start 40, End 30] and layer [End 20, Start 25] give rLength0 15
        /// and rLength1 10.
        /// </summary>
        private void ComputeResidualLength(IOccCablesSubpart occ, out double rLength0, out double rLength1)
        {
            rLength0 = rLength1 = 0;
            if (occ == null)
                return;

            var ar = occ.GetTopCable() as OccCableForked;
            if (ar == null)
                return;


            var par = ar.GetTopCableEntity();
            var nodes = occ.ParentOrganizer.GetSlavedOccsIs<OccNode, OccNode>(occ as BaseOccurrence);
            var topNodes = occ.ParentOrganizer.GetSlavedOccsIs<OccNode, OccNode>(par);
            if (par != null && par != occ)
            {
                if (Utils.IsTypeof<OccCablesInsulatorGraph>(par))
                {
                    // The outer check covers a top insulator stored start first, the outer else a
                    // reversed one; each inner branch handles the inner layer in either order.
                    if (topNodes[0] is OccNodeStart)
                    {
                        if (nodes[0] is OccNodeStart)
                        {
                            rLength0 = topNodes[0].StripLength.NumVal - nodes[0].StripLength.NumVal;
                            rLength1 = topNodes[1].StripLength.NumVal - nodes[1].StripLength.NumVal;
                        }
                        else
                        {
                            rLength0 = topNodes[0].StripLength.NumVal - nodes[1].StripLength.NumVal;
                            rLength1 = topNodes[1].StripLength.NumVal - nodes[0].StripLength.NumVal;
                        }
                    }
                    else
                    {
                        if (nodes[0] is OccNodeEnd)
                        {
                            rLength0 = topNodes[1].StripLength.NumVal - nodes[1].StripLength.NumVal;
                            rLength1 = topNodes[0].StripLength.NumVal - nodes[0].StripLength.NumVal;
                        }
                        else
                        {
                            rLength0 = topNodes[1].StripLength.NumVal - nodes[0].StripLength.NumVal;
                            rLength1 = topNodes[0].StripLength.NumVal - nodes[1].StripLength.NumVal;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Without a parent report, the formatter gets an empty entry list; otherwise it gets all
        /// entries of the parent report. Both cases use parent-grouped, separated sorting.
        /// </summary>
        public override ReportFormater GetDefaultFormater()
        {
            if (ParentReport == null)
                return new ReportFormaterCables(new List<BaseReportEntry>(), ReportFormater.SortingType.ParentGroupingSeparated);
            else
                return new ReportFormaterCables(ParentReport.GetAllReportEntries(), ReportFormater.SortingType.ParentGroupingSeparated);
        }
        /// <summary>
        /// Any missing link in the report, project or settings chain, or an unset cable stylesheet,
        /// yields an empty string rather than null.
        /// </summary>
        public override string XsltPath
        {
            get { return ParentReport?.Project?.Settings?.StylesheetCable ?? string.Empty; }
        }
    }
}
