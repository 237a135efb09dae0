/*
 * Models a cable occurrence whose physical data (color, outside diameter, bend radius, voltage and
 * offered lengths) is read from its library Cable entity, while only the separation code and
 * electrical class are serialized on the occurrence. Structure queries walk the organizer's slave
 * relations: wires and cable subparts are collected depth-first, while super pins, insulator and
 * twist are looked up among direct slaves. Sub-entity lookups use a dictionary built on first use
 * from the library cable's flattened children. Setting the harness or the electrical options
 * passes the change down to subparts or wires before the base setter runs.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;
using QUADATO.Harness.ProjectCore.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    using ProjectCore.Organization.Support;

    /// <summary>
    /// Specifies the cable occurrence base.
    /// </summary>
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "RawLength_VH", "CoreDiameter" })]
    [SerializedClass("o3_cable")]
    public abstract class OccCable :
        OccWireBase,
        IOccCable
    {
        #region Private Fields

        /// <summary>
        /// The subentities of this cable
        /// </summary>
        [NonSerialized] private Dictionary<string, CableEntity> _libSubEntities;
        /// <summary>
        /// The separation code
        /// </summary>
        [Serialized("val")]
        protected string _separationCode = string.Empty;
        // Backs ElClass and is serialized next to the separation code; the physical properties are
        // not stored here but read from the library entity each time.
        [Serialized("elclass")]
        protected string _elClass = string.Empty;
       

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OccCable"/> class.
        /// </summary>
        public OccCable()
        {
            // Both constructors tag the occurrence type as a cable; the workspace overload also
            // hands the organizer to the base constructor.
            Type = OCC_TYPE.wCABLE;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccCable"/> class.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        public OccCable( FlexBaseOrganizer workspace ) : base( workspace )
        {
            Type = OCC_TYPE.wCABLE;
        }

        #endregion Public Constructors
        #region Public Properties

      

        /// <summary>
        /// Gets or sets the electrical class.
        /// </summary>
        /// <value>
        /// The electrical class.
        /// </value>
        [ApiProperty( ApiName			= "ElClass",
                      DocumentationFile	= "../../Documentation/docsOccProperties.xml",
                      DocumentationPath	= "docs/members[@name='Properties']/ElClass/*",
                      PropertyType		= "TextProperty",
                      DataRequest = ApiDataReaderRequest.Read )]
        [Editable( Name = "pgnClass", Description = "pgdClass", Category = "pgcAdvanced" )]
        public string ElClass
        {
            get
            {
                return _elClass;
            }
            set
            {
                // Every assignment, even of an unchanged value, marks the document dirty and
                // resets the tree view name.
                _elClass = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        /// <summary>
        /// Gets or sets the separation code.
        /// </summary>
        /// <value>
        /// The separation code.
        /// </value>
        [ApiProperty( ApiName = "SeparationCode",
                      DocumentationFile = "../../Documentation/docsOccProperties.xml",
                      DocumentationPath = "docs/members[@name='Properties']/SeparationCode/*",
                      PropertyType = "TextProperty",
                      DataRequest = ApiDataReaderRequest.Read )]
        [Editable( Name = "pgnSeparationCode", Description = "pgdSeparationCode", Category = "pgcAdvanced" )]
        public string SeparationCode
        {
            get
            {
                return _separationCode;
            }
            set
            {
                // Same pattern as ElClass: store, mark the document dirty, then reset the tree
                // view name.
                _separationCode = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        // Returns true here, so ShowProperty offers PG_Color_RO instead of PG_Color when a top
        // insulator exists, and Color_Major supplies the library color.
        protected override bool ColorIsReadOnly
        {
            get { return true; }
        }

        protected override FlexColor Color_Major
        {
            get { return LibEntityCable.Color; }
        }

        [Editable( Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer",
					Name = "pgnHarness",
					Description = "pgdHarness",
					Category = "pgcGeneral" )]
        public override BaseOccurrence PG_Harness
        {
            get
            {
                return base.PG_Harness;
            }
            // The harness relation is first created for every CableSubpart descendant, gathered
            // parent before child, with the value cast to OccHarness, which gives null for any
            // other occurrence type; only then does the base setter store the value.
            set
            {
                // Refresh variants
                RelationsContructor.CreateHarnessRelation( GetAllSlavedPartsWithWireRelation( this ),
                                                           value as OccHarness );

                base.PG_Harness = value;
            }
        }

        [Editable( Name = "pgnOutsideDiameter",
					Description = "pgdOutsideDiameter",
					Category = "pgcGeneral",
					UnitClass = UNIT_CLASS.LENGTH )]
        public override ValueHolder OutsideDiameter
        {
            // Each read builds a new ValueHolder that pairs the library's raw number with the
            // current default length unit; the number itself is not converted here.
            get { return new ValueHolder( LibEntityCable.OutsideDiameter.ValueHolder.NumVal, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit( UNIT_CLASS.LENGTH ) ); }
        }

        [ApiProperty( ApiName			= "ManufacturedLength", 
                      DocumentationFile = "../../Documentation/docsOccProperties.xml", 
                      DocumentationPath	= "docs/members[@name='Properties']/ManufacturedLength/*", 
                      PropertyType		= "LengthProperty",
                      IsReadOnly		= true,
                      DataRequest = ApiDataReaderRequest.Read )]
        public ValueHolder ProducedLength
        {
            get
            {
                // For fixed-length cables this gives the shortest library length above the current
                // length; otherwise it gives the current length itself.
                var a_valueHolderOrganizer = LibEntityCable.FixedLengths ? FindNearestFixedLength() : Length_VH;
                return a_valueHolderOrganizer;
            }
        }
        [ApiProperty( ApiName           = "MaxVoltage", 
                      DocumentationFile = "../../Documentation/docsOccProperties.xml", 
                      DocumentationPath = "docs/members[@name='Properties']/MaxVoltage/*", 
                      PropertyType      = "VoltageProperty", 
                      IsReadOnly        = true,
                      DataRequest = ApiDataReaderRequest.Read )]
        [Editable(Name = "pgnMaxVoltage", Description = "pgdMaxVoltage", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.VOLTAGE)]
        public ValueHolder MaxVoltage {
            get {
                var a_libEntity = GetLibEntity();
                // Falls back to an empty ValueHolder when no library entity is attached.
                return a_libEntity != null ? ( a_libEntity as Cable ).Voltage.ValueHolder : new ValueHolder();
            }
        }
        public override float Radius
        {
            get
            {
				// Half the library outside diameter; for example, 8.0 gives 4.0. The setter
				// discards its value, so the radius only changes through the library entity.
				return (float) ( LibEntityCable.OutsideDiameter.ValueHolder.NumVal * 0.5 );
            }

            // ReSharper disable once ValueParameterNotUsed
            set { }
        }

        public override float MinBendCoeficient
        {
            // Taken directly from the library minimum bend radius and narrowed from double to
            // float.
            get { return (float) LibEntityCable.MinBendRadius.ValueHolder.NumVal; }
        }

        public override ValueHolder CoreDiameter
        {
            // Returns null; CoreDiameter is also listed among the ignored properties in the
            // ApiIgnoreProperties attribute on the class.
            get { return null; }
        }

        public override Property OutsideDiameterProperty
        {
            get { return LibEntityCable.OutsideDiameter; }
        }

        /// <summary>
        /// Gets the lib entity cable.
        /// </summary>
        /// <value>
        /// The lib entity cable.
        /// </value>
        public Cable LibEntityCable
        {
            // Resolved through GetLibEntity on every access rather than cached; the result is null
            // if the library entity is not a Cable.
            get { return GetLibEntity() as Cable; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Gets all wires of the cable.
        /// </summary>
        /// <returns></returns>
        public List <IOccWire> GetWires()
        {
            // Follows all slave relations, not only CableSubpart ones, and the shared filter drops
            // encapsulated occurrences and shield wires.
            return RecurseSlaves <IOccWire>( this, false );
        }

        /// <summary>
        /// Gets all subordinate entities (items) of the cable.
        /// </summary>
        /// <param name="includeShieldWires">if set to <c>true</c> includes shielding wires.</param>
        /// <returns></returns>
        public List <IOccCablesSubpart> GetAllSubEntities( bool includeShieldWires = false )
        {
            // Shield wires are dropped unless includeShieldWires is true; encapsulated occurrences
            // are always dropped.
            return RecurseSlaves <IOccCablesSubpart>( this, includeShieldWires );
        }

        /// <summary>
        /// Gets the occurrence's library sub entity by its identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public CableEntity GetLibEntitySubEntity( string id )
        {
            // The dictionary is built once, on the first lookup, and then reused by every later
            // call.
            if( _libSubEntities == null )
                LoadLibSubEntities();

            // An unknown id leaves the out variable at its default, so the method returns null
            // instead of throwing.
            _libSubEntities.TryGetValue( id, out var a_libEntity );

            return a_libEntity;
        }

        /// <summary>
        /// Gets the strip length for super pin.
        /// </summary>
        /// <param name="superPinId">The super pin identifier.</param>
        /// <returns></returns>
        public float GetStripLength( string superPinId )
        {
            // Returns 0 when the id does not resolve to an OccSuperPin.
            if( FindInstance( superPinId ) is OccSuperPin a_sPin )
            {
                return GetStripLength( a_sPin );
            }

            return 0;
        }
        
        public float GetStripLength( OccSuperPin sPin )
        {
            // Only the first CableSubpart slave is consulted. The result is 0 when there is no
            // such subpart, when it is a twist, when it has no node for the pin, or when the
            // node's strip length is null.
            var a_occ = _organizer.GetSlavedOccsFirst( this, RelationType.CableSubpart ) as OccCablesSubpart;
            var a_node = a_occ?.GetNode( sPin );

            if( a_occ is OccCablesTwist || a_node == null || a_node.StripLength == null )
                return 0;

            return (float)a_node.StripLength.NumVal;
        }

        public List<OccSuperPin> GetSuperPins()
        {
            // Only direct slaves of type OccSuperPin are returned; deeper descendants are not
            // searched.
            return _organizer.GetSlavedOccsIs <OccSuperPin, OccSuperPin>( this );
        }

        public BaseOccurrence GetTopCableEntity()
        {
            // An insulator takes priority; a twist is used only when no insulator is a direct
            // slave, and the result is null when neither exists.
            return GetTopInsulator() ?? GetTopCableTwist();
        }

        public virtual BaseOccurrence GetTopInsulator()
        {
            return _organizer.GetSlavedOccsFirstIs <OccCablesInsulator>( this ) as OccCablesInsulator;
        }

        public virtual BaseOccurrence GetTopCableTwist()
        {
            return _organizer.GetSlavedOccsFirstIs <OccCablesTwist>( this ) as OccCablesTwist;
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Finds the nearest length for cables which are fixed.
        /// </summary>
        /// <returns></returns>
        private ValueHolder FindNearestFixedLength()
        {
            // Picks the library length with the smallest positive excess over the current length.
            // For example, a current length of 2.3 with offered lengths 1, 2.5 and 5 gives 2.5,
            // because a remainder of 0.2 beats 2.7. If no offered length exceeds the current one,
            // a clone of the current length is returned.
            var a_providedLengths = LibEntityCable.Lengths;
            var a_driverLength = Length_VH.NumVal;

            var a_minRemainderValue = Double.MaxValue;
            var a_resultEntry = Length_VH.Clone();

            foreach (var a_savedLengthValue in a_providedLengths)
            {
                // The comparison is strict, so an offered length equal to the current length is
                // never chosen.
                if( a_driverLength < a_savedLengthValue.NumVal )
                {
                    var a_remainder = a_savedLengthValue.NumVal - a_driverLength;

                    if( a_remainder < a_minRemainderValue )
                    {
                        a_minRemainderValue = a_remainder;
                        a_resultEntry = a_savedLengthValue.Clone();
                    }
                }
            }

            return a_resultEntry;
        }

        /// <summary>
        /// Recurses the slaves of the occurrencc.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent">The parent.</param>
        /// <param name="includeShieldWires">if set to <c>true</c> [include shield wires].</param>
        /// <returns></returns>
        private List <T> RecurseSlaves <T>( BaseOccurrence parent, bool includeShieldWires = false ) where T : class
        {
            // Depth-first: each matching slave is added before its own descendants. The filter at
            // the end runs at every recursion level, so an encapsulated occurrence is removed
            // while its matching descendants, collected before the removal, stay in the list.
            var a_instances = new List <T>();

            var a_slaves = _organizer.GetSlavedOccs( parent );
            foreach( var a_occ in a_slaves )
            {
                // A slave need not match T for its own slaves to be visited.
                if( a_occ is T )
                    a_instances.Add( a_occ as T );

                a_instances.AddRange( RecurseSlaves <T>( a_occ, includeShieldWires ) );
            }

            a_instances.RemoveAll( oc => ( ( oc is BaseEncapsulatedOcc ) 
																|| ( !includeShieldWires && ( ( oc is OccShieldWire ) ) ) ) );

            return a_instances;
        }
        #endregion Private Methods

        /// <summary>
        /// Loads the library sub entities of this cable occurrence.
        /// </summary>
        private void LoadLibSubEntities()
        {
            // Keys are the IDs of the flattened child entities; a repeated ID would make
            // Dictionary.Add throw an ArgumentException.
            var l_cable = GetLibEntity() as Cable;

            _libSubEntities = new Dictionary <string, CableEntity>();
            foreach( var l_se in l_cable.ChildrenEntitiesFlattened() )
            {
                _libSubEntities.Add( l_se.ID, l_se );
            }
        }

        
        // Depth-first collection along CableSubpart relations only. A parent is listed before its
        // descendants.
        private List<BaseOccurrence> GetAllSlavedPartsWithWireRelation( BaseOccurrence occ )
        {
            var l_ret = new List <BaseOccurrence>();
            // Unlike RecurseSlaves, this collects every CableSubpart slave without any type filter
            // or exclusion.
            foreach( var l_slave in _organizer.GetSlavedOccs( occ, RelationType.CableSubpart ) )
            {
                l_ret.Add( l_slave );
                l_ret.AddRange( GetAllSlavedPartsWithWireRelation( l_slave ) );
            }
            return l_ret;
        }

        public override bool IsPartofCable
        {
            get{ return false; }
        }

        public override IEnumerable<BaseGraphOccWsp> GetExportableChildren()
        {
            List<BaseGraphOccWsp> a_exportableChildren = new List<BaseGraphOccWsp>();
            // Shield wires are included. Each graphical sub-entity is followed by its non-null
            // outer points, so the list order runs subpart, point 1, point 2.
            var a_children = GetAllSubEntities( true );
            foreach( var a_subEnt in a_children )
            {
                var a_child = a_subEnt as BaseGraphOccWsp;

                // Ignore non-graphical occurrences
                if( a_child is null )
                    continue;

                a_exportableChildren.Add( a_child );

                var a_cp1 = a_subEnt.OuterPoint1;
                var a_cp2 = a_subEnt.OuterPoint2;

                if (a_cp1 != null) {
                    a_exportableChildren.Add((BaseGraphOccWsp)a_cp1);
                }
                if(a_cp2 != null) {
                    a_exportableChildren.Add((BaseGraphOccWsp)a_cp2);
                }
            }
            return a_exportableChildren;
        }

        [Editable( Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced" )]
        public override ExchElOptions ElOptions
        {
            get { return base.ElOptions; }
            set
            {
                // Wires are collected and propagated to only when IsTypeof<OccCable> holds for
                // this instance, and this happens before the cable's own value is stored through
                // the base setter.
                List<BaseOccurrence> a_wiresToPropagate = new List<BaseOccurrence>();
                if( Utils.IsTypeof<OccCable>( this ) )
                {
                    foreach( OccVirtualWire l_wire in GetWires() )
                    {
                        a_wiresToPropagate.Add( l_wire );
                    }
                    PropagateElOptions( a_wiresToPropagate, value );
                }
                base.ElOptions = value;
            }
        }

        public override List<DynamicCommandItem> SendSignal( object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot )
        {
            // Passes this in place of the incoming forcedInvoker, so the base processing always
            // sees the cable itself as the forced invoker.
            var ret = base.SendSignal( origInvoker, this, prevInvoker, action, relHolder, data, out outForcedInvoker,
                out outContinue, out outAction, out outData, useSnapshot );

            return ret;
        }

        public override bool ShowProperty(string name)
        {
            // Per-item cost and weight entries and their _RP variants are always hidden for
            // cables.
            if ("CostPerItem" == name)
            {
                return false;
            }
            if ("WeightPerItem" == name)
            {
                return false;
            }
            if( "CostPerItem_RP" == name )
            {
                return false;
            }
            if( "WeightPerItem_RP" == name )
            {
                return false;
            }
            // The read-only and editable color rows exclude each other through ColorIsReadOnly,
            // and both are hidden when no insulator is a direct slave.
            if( "PG_Color_RO" == name )
            {
                return ColorIsReadOnly && GetTopInsulator() != null;
            }
            if( "PG_Color" == name )
            {
                return !ColorIsReadOnly && GetTopInsulator() != null;
            }
            // Exportable3D is forced visible only when the cable is exportable, the organizer is a
            // FlexDesigner and its settings export cables; in every other case the base decides.
            if (name == "Exportable3D" && IsExportable)
            {
                var a_settings = _organizer as FlexDesigner;
                if (a_settings?.Settings.ExportCables ?? false)
                    return true;
            }
            // This tail returns exactly what base.ShowProperty returns.
            if( !base.ShowProperty( name ) )
                return false;
            return true;
        }

        public override SortedOccurrences GetStructure()
        {
            // Subordered comes from GetAllSubEntities without shield wires, and each entry builds
            // its own structure, so the tree is built recursively.
            return new SortedOccsCable() {
                Occurrence = this,
                ControlPoints = GetControlPointsStructure(),
                Subordered = GetAllSubEntities().Cast<BaseOccurrence>().Select( se => se.GetStructure() ).ToList(),
                Linked = GetLinkedStructure()
            };
        }
        #region NoDoc

        protected override void AddRelationInternal( BaseOccurrence cp )
        {
            // Subclasses fall back to the base behavior. Only an exact OccCable sends a pin to
            // AddControlPathPins and any other occurrence to AddControlPoints, in both cases
            // passing the result of its Enumerate().
            if( GetType() != typeof ( OccCable ) )
            {
                base.AddRelationInternal( cp );
                return;
            }

            if( cp is OccPin p )
            {
                RelationsContructor.AddControlPathPins( _organizer, this, p.Enumerate() );
            }
            else
            {
                RelationsContructor.AddControlPoints( _organizer, this, cp.Enumerate() );
            }
        }
        #endregion

        /// <inheritdoc />
        public override IEnumerable<ControlPathEndingInfo> GetEndingInfos()
        {
            // The super pins are fetched when the method is called, but Select is lazy, so each
            // ControlPathEndingInfo is created only when the sequence is enumerated.
            RedPillMod.Assert( GetType() == typeof( OccCable ), "dev.user", "GetEndingInfos() called on wrong occurrence '{0}'".FormatMe( NameWithParent ) );
            return GetSuperPins().Select(sp => new ControlPathEndingInfo(this, sp) );
        }
    }
}
