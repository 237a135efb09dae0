/*
 * Links a placed wire in the harness designer to its library wire entity, which supplies its core
 * size, outside diameter, colours, radius and bend factor. The library entity is fetched lazily
 * and cached in a non-serialized field that ClearCachedItems resets, and both constructors call
 * it. Nodes slaved to the wire through the organizer drive electrical-option propagation, add-on
 * length and start/end lookup through SortNodes. Pins and special-component endpoints are
 * connected through AddWirePinRelation. SendSignal answers a pin-with-harness connection by
 * queuing bundle radius updates and then the deletion of this wire.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    public abstract class OccWireBase : OccControlPath, IPlatformSynchronizable, IIndentifiableByHarnessProDGuid, IUVPDOccWireBase
    {
        #region Attributes

        /// <summary>
        /// Cache for LibEntityWire. Being NonSerialized, it is null after deserialization, so the
        /// getter fetches the entity again on first access.
        /// </summary>
        [NonSerialized] protected Wire __wEnt;

        #endregion

        #region Constructors

        /// <summary>
        /// <see cref="BaseOccurrence"/>
        /// </summary>
        public OccWireBase()
        {
            // Starts with an empty cache so the first LibEntityWire read looks the entity up.
            ClearCachedItems();
        }

        /// <summary>
        /// <see cref="BaseOccurrence(FlexOrganizer)"/>
        /// </summary>
        public OccWireBase(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            ClearCachedItems();
        }

        #endregion

        #region Properties

        [EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced")]
        public override ExchElOptions ElOptions
        {
            get { return base.ElOptions; }
            set
            {
                // Options go up the bundle hierarchy only when auto-propagation is on and the
                // options object's ParentObject is this wire; options owned by another object are
                // not pushed upward.
                if (Designer.Settings.AutoPropagetElOptions && value.ParentObject == this)
                {
                    // propagate options for upper bundles
                    PropagateElOptionInBundlesHierarchy(value);
                }

                // propagate options for wire nodes, if needed
                List<BaseOccurrence> occ = new List<BaseOccurrence>();
                // Every node receives the options whatever the setting; a node's wire terminal is
                // added only when auto-propagation is enabled and the node has one.
                foreach (OccNode node in GetNodes())
                {
                    occ.Add(node);

                    // wire terminal
                    OccWireTerminal wt = node.GetWireTerminal();
                    if (Designer.Settings.AutoPropagetElOptions && wt != null)
                        occ.Add(wt);
                }
                
                PropagateElOptions(occ, value);

                // Nodes, terminals and bundles are updated before this wire's own value is stored
                // on the base.
                base.ElOptions = value;
            }
        }

        [ApiProperty(
            ApiName = "CrossSection",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CrossSection/*",
            Style = PropertyStyle.Calculated,
            PropertyType = "AreaProperty",
            IsReadOnly = true,
            IsRpEnabled = GenerateRpProperty.Generate,
            IsRpReadOnly = false,
            DataRequest = ApiDataReaderRequest.Ui)]
        [Editable(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA)]
        public virtual ValueHolder CoreDiameter
        {
            // The value is the library core size, an area (UnitClass AREA), not a length.
            get { return CoreDiameterProperty.ValueHolder; }
        }

        [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder OutsideDiameter
        {
            // Null when no library wire is resolved.
            get { return OutsideDiameterProperty?.ValueHolder; }
        }


        public virtual Property CoreDiameterProperty
        {
            get { return (LibEntityIWire != null) ? LibEntityIWire.CoreSize : null; }
        }

        public virtual Property OutsideDiameterProperty
        {
            get { return (LibEntityIWire != null) ? LibEntityIWire.OutsideDiameter : null; }
        }

        protected override FlexColor Color_Major
        {
            // The setter ignores assigned values; the colour comes from the library wire, or
            // FlexColor.Invalid without one.
            get { return (LibEntityIWire != null) ? LibEntityIWire.Color_FC : FlexColor.Invalid; }
            set { }
        }

        protected override FlexColor Color_Minor
        {
            // As with Color_Major, the setter discards values; the stripe colour is read from the
            // library wire.
            get { return (LibEntityIWire != null) ? LibEntityIWire.StripeColor_FC : FlexColor.Invalid; }
            set { }
        }

        /// <summary>
        /// Represents wire radius - half of diameter.
        /// </summary>
        public override float Radius
        {
            get
            {
                // Half the outside diameter, e.g. 2.4 gives 1.2; without a diameter the radius is
                // 0. The setter discards assigned values.
                return (OutsideDiameter != null) ? 0.5f * (float)(OutsideDiameter.NumVal) : 0f;
            }
            set
            {

            }
        }

        /// <summary>
        /// Reaches the base class's stored radius, which the Radius override bypasses.
        /// </summary>
        protected float baseRadius
        {
            get { return base.Radius; }
            set { base.Radius = value; }
        }

        public override float MinBendCoeficient
        {
            // Reads the library MaxBendRadius value as the coefficient; 0 when there is no library
            // wire.
            get { return (LibEntityIWire != null) ? (float)LibEntityIWire.MaxBendRadius.ValueHolder.NumVal : 0f; }
        }

        [ApiProperty(ApiName = "MinBendingRadiusFactor",
            DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MinBendingRadiusFactor/*",
            Style = PropertyStyle.Calculated,
            PropertyType = "DecimalProperty",
            IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.Ui)]
        public virtual ValueHolder MinBendRadius_VH
        {
            get
            {
                // Falls back to a unitless zero when no library wire is resolved.
                return (LibEntityIWire != null) ? LibEntityIWire.MaxBendRadius.ValueHolder : new ValueHolder(0.0, UNIT.NONE);
            }
        }

        public virtual ILibWire LibEntityIWire
        {
            get { return LibEntityWire; }
        }

        public Harness.Core.LibEntities.Wire LibEntityWire
        {
            get
            {
                // If GetLibEntity returns null or something that is not a Wire, the cast yields
                // null and the lookup runs again on the next access.
                if (__wEnt == null)
                    __wEnt = GetLibEntity() as Harness.Core.LibEntities.Wire;

                return __wEnt;
            }
        }

        protected OccNodeStart NodeStart
        {
            get
            {
                OccNodeEnd dummyEnd;
                OccNodeStart start;
                // Nodes are queried from the organizer on every access; nothing is cached here.
                SortNodes(GetNodes(), out start, out dummyEnd);
                return start;
            }
        }

        protected OccNodeEnd NodeEnd
        {
            get
            {
                OccNodeStart dummyStart;
                OccNodeEnd end;
                SortNodes(GetNodes(), out dummyStart, out end);
                return end;
            }
        }

        #endregion Properties

        #region Methods

        public R3DPolycylinderBendChecking CreatePolycylinder(float radius, float minBendRadiusCoef, bool setEndVectors, params OccControlPoint[] cpList)
        {
            // Reorders the arguments so the params array can come last in this public overload.
            return CreatePolycylinder(radius, minBendRadiusCoef, cpList, setEndVectors);
        }

        public override R3DPolycylinderBendChecking CreatePolycylinder()
        {
            // Builds the polycylinder from an empty control-point list.
            return CreatePolycylinder(new OccControlPoint[0]);
        }

        protected override void AddRelationInternal(BaseOccurrence cp)
        {
            bool connectWithPin = false;

            // For a special component that is already one of the wire's real end points, a
            // wire-pin relation is added only if none exists yet, and processing stops.
            if (cp.ObjectIs<OccSpecialComponentBase>())
            {
                OccOrientedControlPoint start_cp, end_cp;
                GetRealEndPoints(out start_cp, out end_cp);

                if (start_cp == cp || end_cp == cp)
                {
                    // check for relation
                    if (_organizer.GetRelations(this, cp, false).IsEmpty())
                        AddWirePinRelation(_organizer,
                            this as IOccWire, cp as IOccPin);
                    return;
                }
                // Otherwise it is connected as a pin only while an end is still open, e.g. start
                // bound and end null gives true.
                connectWithPin = (start_cp == null || end_cp == null);
            }
            else if (cp.ObjectIs<IOccPin>())
            {
                connectWithPin = true;
            }
            if(connectWithPin)
            {
                AddWirePinRelation(_organizer, this as IOccWire, cp as IOccPin);
                return;
            }
      

            // standard add relation
            base.AddRelationInternal(cp);
        }

        /// <summary>
        /// Empty override: no bend-radius update is done for wires here.
        /// </summary>
        public override void UpdateMinBendRadius()
        {

        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder,
            object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // The out values are set up front; the base branch overwrites them with its own
            // results.
            outData = null;
            outAction = RelationAction.NotValid;
            outContinue = false;
            outForcedInvoker = forcedInvoker;

            List<DynamicCommandItem> commands = new List<DynamicCommandItem>();

            // CORE-31044
            if (action == RelationAction.WireConnectPinWithHarness && prevInvoker is IOccPin)
            {
                foreach (OccBundle b in GetParentIBundles<IOccBundle>().Where(b => b.ObjectIs<OccBundle>()).Cast<OccBundle>())
                    commands.Add(new DynamicCommandItem(b, Core.DynamicCommands.CmdUpdateBundleRad, OccBundle.CommandSkipAction.OnRedo));

                commands.Add(new DynamicCommandItem(this, Core.DynamicCommands.CmdDeleteOcc, null));

                outAction = RelationAction.WireConnectPinWithHarness;
                outContinue = true;
            }
            //CORE-31045
            else if (action == RelationAction.WireConnectPinWithHarness && (prevInvoker is OccCablesSubpartGraph && !Independent))
            {
                foreach (OccBundle b in GetParentIBundles<IOccBundle>().Where(b => b.ObjectIs<OccBundle>()).Cast<OccBundle>())
                    commands.Add(new DynamicCommandItem(b, Core.DynamicCommands.CmdUpdateBundleRad, OccBundle.CommandSkipAction.OnRedo));

                commands.Add(new DynamicCommandItem(this, Core.DynamicCommands.CmdDeleteOcc, null));

                outAction = RelationAction.WireConnectPinWithHarness;
                outContinue = true;
            }
            else
            {
                return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
            }

            return commands;
        }

        /// <summary>
        /// Keeps only pins, excluding virtual pins. A pin whose connection pin is already kept is
        /// dropped.
        /// </summary>
        protected List<BaseOccurrence> FilterEndingPointsGraph(IEnumerable<BaseOccurrence> endingPoints)
        {
            List<BaseOccurrence> endingPointsFiltered = new List<BaseOccurrence>();

            // connection pin patern
            // urci kterou konc. kotu budeme pouzivat, priozuje se connpin pred pinem
            foreach (BaseOccurrence p in endingPoints.OrderByDescending(p => (p is OccConnectionPin)))
            {
                if (p is IOccPin && !(p is OccVirtualPin))
                {
                    IOccPin pin = (IOccPin)p;
                    if ((pin.ConnectionPin == null) || (pin.ConnectionPin != null && !endingPointsFiltered.Contains(pin.ConnectionPin)))
                        endingPointsFiltered.Add(p);
                }
            }

            return endingPointsFiltered;
        }

        protected virtual void ClearCachedItems()
        {
            __wEnt = null;
        }

        public virtual List<OccNode> GetNodes()
        {
            // Without an organizer an empty list is returned, so callers can iterate without a
            // null check.
            if (_organizer != null)
                return _organizer.GetSlavedOccsIs<OccNode, OccNode>(this);

            return new List<OccNode>();
        }

        public OccNode GetNode(IOccPin pin)
        {
            // A pin that is itself a control point is used directly.
            OccControlPoint cp = pin as OccControlPoint;

            if (cp == null)
            {
                // A virtual pin resolves through its PinHolder; any other pin resolves through the
                // first master control point in the organizer. OccNode.GetNode then finds this
                // wire's node there.
                if (pin is OccVirtualPin)
                    cp = ((OccVirtualPin)pin).PinHolder as OccControlPoint;
                else
                    cp = _organizer.GetMasterOccsFirstIs<OccControlPoint>(pin as BaseOccurrence) as OccControlPoint;
            }

            return OccNode.GetNode(this, cp);
        }

        public float GetAddOnLength()
        {
            float length = 0;
            // Sums each node's add-on length; 0 when the wire has no nodes.
            foreach (OccNode node in GetNodes())
                length += node.GetAddOnLength();

            return length;
        }

        public static void AddWirePinRelation(FlexBaseOrganizer org, IOccWire wire, IOccPin pin, OccNode node = null)
        {
            bool toShield = false;
            // For a shield wire whose parent shield has the pin as a slave, the connection is made
            // to the pin's MetaPin when one is set, else to the pin itself.
            if (wire is OccShieldWire oshld){
                toShield =oshld.ParentShield.GetSlaveOccs().Contains(pin  as BaseOccurrence);
            }
            if(toShield){
                pin = pin.MetaPin ?? pin;
            }

            RelationsContructor.ConnectWireToPin(org, wire, pin, node);

            // Zkotrolovat, zda ma pripojeny dily komponent seznam v harness
            OccSpecialComponentBase pinComp = pin as OccSpecialComponentBase;

            // A special-component pin not yet in a harness is given a harness relation to the
            // wire's harness.
            if (pinComp != null && pinComp.GetParentHarness() == null)
                RelationsContructor.CreateHarnessRelation(pinComp, wire.GetParentHarness());
        }

        public static void SortNodes(IEnumerable<OccNode> nodes, out OccNodeStart start, out OccNodeEnd end)
        {
            start = null;
            end = null;

            // If several nodes of one kind exist, the last one wins; a kind that is absent leaves
            // its out value null.
            foreach (OccNode node in nodes)
            {
                if (node is OccNodeStart)
                    start = (OccNodeStart)node;

                if (node is OccNodeEnd)
                    end = (OccNodeEnd)node;
            }
        }
        #endregion
    }
}
