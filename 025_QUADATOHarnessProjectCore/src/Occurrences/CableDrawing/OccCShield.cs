using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using CodeGenAttributes = QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    ///-------------------------------------------------
    /// <summary>
    /// En.: Shield is a cover on a conductor made of metal or a sheet of wires. Shields prevent interference. Grounded shields prevent the escape of interference into the surrounding environment.<br></br>
    /// Refer to QUADATO Help for more information on Shields.
    /// </summary>
    /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer</userGroup>
    /// <since>V2.7</since>
    /// <developmentTableRow>OccCdShield - </developmentTableRow>
    ///-------------------------------------------------
    [CodeGenAttributes.ApiClass(ApiName = "OccCdShield", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.ObjectAndVariant)]
    [CodeGenAttributes.ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]
    {
        "LineW_VH",
        "Temperature",
        "MinimumOrderQuantity",
        "LeadTime",
        "CostPerUnit",
        "WeightPerUnit"
    })]
    [SerializedClass("occcshield")]
    [Serializable]
    public class OccCShield : OccCCableElement, IControlPathWithContent, IOccCWire
    {

        #region Constructors
        //-------------------------------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //-------------------------------------------------------------------------------------------------
        public OccCShield()
        {
            // Both constructors call Initialize so an object built without an organizer, as when
            // it is loaded from storage, still carries the shield type.
            Initialize();
        }

        //-------------------------------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="organizer">Top level Organizer</param>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //-------------------------------------------------------------------------------------------------
        public OccCShield(FlexCableDrawing organizer)
            : base(organizer)
        {
            // The base constructor runs first, so any type it sets is overwritten here with the
            // shield type.
            Initialize();
        }

        //-------------------------------------------------------------------------------------------------
        /// <summary>
        /// Class member initialization.
        /// </summary>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //-------------------------------------------------------------------------------------------------
        void Initialize()
        {
            // The type is set on the field so every constructor path agrees with CableElementType,
            // which always reports cSHIELD.
            _type = OCC_TYPE.cSHIELD;
        }

        #endregion


        //--------------------------------------------------------------
        /// <summary>
        /// Returns all objects that should be highlighted when this objects is highlighted
        /// </summary>
        /// <returns>All objects that should be highlighted in addition to this one</returns>
        /// <userGroup>Advanced User</userGroup>
        /// <since>V2.9</since>
        //--------------------------------------------------------------
        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            // The base set comes first so the shield wire is added on top of whatever the base
            // class already highlights.
            foreach (BaseOccurrence occ in base.GetOccurrencesForHighlight())
            {
                yield return occ;
            }
            // ShieldWire is read once into a local so the lookup runs a single time per
            // enumeration.
            OccCCableShieldWire occShieldWire = ShieldWire;
            // A shield need not have a shield wire; when it has none, only the base occurrences
            // are yielded.
            if (occShieldWire != null)
            {
                yield return occShieldWire;
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// En.: Determines if the any selection state from this
        /// object should be transferred to another object.<br />
        /// </summary>
        /// <userGroup>Advanced User</userGroup>
        /// <since>V2.5 SP2</since>
        //---------------------------------------------------------------------
        public override bool TransferSelection
        {
            get
            {
                // Always true, so selecting a shield is always handed on to the objects from
                // GetTransferSelectionTo.
                return true;
            }
        }

        //--------------------------------------------------------------
        /// <summary>
        /// Returns the occurrences the selection state of this object is transferred to.
        /// </summary>
        /// <returns>
        /// En.: List of occurrences <br></br>
        ///      - Shield cable is included</returns>
        /// <userGroup>Advanced User</userGroup>
        /// <since>V2.5 SP2</since>
        //--------------------------------------------------------------
        public override List<BaseOccurrence> GetTransferSelectionTo()
        {
            // The base list is extended here rather than replaced, so base transfer targets are
            // kept.
            List<BaseOccurrence> ret = base.GetTransferSelectionTo();

            //add shield cable to the attched list
            ret.AddIfNotPresent(Children.FirstOrDefault(child => child is OccCCableShieldWire));
            // FirstOrDefault can give null when no child is a shield wire, so the list may hold a
            // null unless AddIfNotPresent skips it; only the first shield wire child is added.
            return ret;
        }

        //------------------------------------------------
        /// <summary>
        /// Transforms a point from the level of the Control Path to the segmented level of the same Control Path
        /// </summary>
        /// <param name="point">Input Point in Control Path, defining the location on the consecutive wire</param>
        /// <returns>Output Point in segmented Control Path, defining the location on between the segments</returns>
        /// <userGroup>Harness Designer</userGroup>
        /// <since>V2.9</since>
        /// <developmentTableRow>OccCdControlPath - </developmentTableRow>
        //------------------------------------------------
        public override OccCPoint TransformPointToSegmentPoint(OccCPoint point)
        {
            // Shields use the same wire mapping from control path point to segment point as
            // ordinary wires.
            return CableDrawingUtilities.WireTransformPointToSegmentPoint(this, point);
        }

        //-------------------------------------------------
        /// <summary>
        /// Functionality is not implemented in the base class
        /// </summary>
        /// <returns>New Flex Drawable Renderable</returns>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //-------------------------------------------------
        public override R2DCControlPathSegment GetCpathRenderable()
        {
            // A shield is drawn with the insulator renderable, not a shield-specific one.
            return new R2DCInsulator();
        }

        //-------------------------------------------------
        /// <summary>
        /// Returns display configuration for this occurrence
        /// </summary>
        /// <param name="displayConfig">Display configuration used to access settings</param>
        /// <returns>Display configuration</returns>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        /// <developmentTableRow>OccCdShield - </developmentTableRow>
        //-------------------------------------------------
        public override DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            // Without a display configuration there are no settings to look up, so null is
            // returned instead of dereferencing it.
            if (displayConfig == null)
            {
                return null;
            }
            // Shields read the CableShield settings of the cable drawing display configuration.
            return displayConfig.AsCableDrawingDisplayConfiguration.CableShield;
        }

        #region Public Properties
        //---------------------------------------------------------------------------
        /// <summary>
        /// Returns the shield cable
        /// </summary>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //---------------------------------------------------------------------------
        public OccCCableShieldWire ShieldWire
        {
            get
            {
                // The shield wire is looked up again on every read and not cached, so it reflects
                // the current children.
                return CableDrawingUtilities.ShieldGetCableShieldWire(this);
            }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Returns this element's type
        /// </summary>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //---------------------------------------------------------------------------
        public override OCC_TYPE CableElementType
        {
            get
            {
                // Kept equal to the type set in Initialize; change both together.
                return OCC_TYPE.cSHIELD;
            }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// returns whether this Content contains other Contents
        /// </summary>
        /// <userGroup>Elec.Schematic Engineer, Cable planner, API/SDK User, Fiber Optic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //---------------------------------------------------------------------------
        public override bool IsContentControlPath
        {
            get
            {
                // A shield is a control path that holds other control paths, which are reached
                // through DirectContent and AllContent.
                return true;
            }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Returns this as a Control path with content, or null if not possible
        /// </summary>
        /// <userGroup>Elec.Schematic Engineer, Cable planner, API/SDK User, Fiber Optic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //---------------------------------------------------------------------------
        public override IControlPathWithContent AsControlPathWithContent
        {
            get
            {
                // Returns this, matching IsContentControlPath being true, so callers never get
                // null from a shield.
                return this;
            }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Returns all the contents for the specified hierarchy level
        /// </summary>
        /// <userGroup>Elec.Schematic Engineer, Cable planner, API/SDK User, Fiber Optic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //---------------------------------------------------------------------------
        public virtual IEnumerable<OccCControlPath> DirectContent
        {
            get
            {
                // Only contents on the next hierarchy level; AllContent includes nested ones.
                return CableDrawingUtilities.CpathGetDirectContent(this);
            }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Returns all the contents directly assigned and contained in sub control paths
        /// </summary>
        /// <userGroup>Elec.Schematic Engineer, Cable planner, API/SDK User, Fiber Optic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //---------------------------------------------------------------------------
        public virtual IEnumerable<OccCControlPath> AllContent
        {
            get
            {
                // Includes contents of sub control paths as well as directly assigned ones.
                return CableDrawingUtilities.CpathGetAllContent(this);
            }
        }

        #endregion

        #region Editable Properties
        #region General

        //---------------------------------------------------------------------------
        /// <summary>
        /// Returns the cross section of the cable core.
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //---------------------------------------------------------------------------
        [CodeGenAttributes.ApiProperty(ApiName = "CrossSection", PropertyType = "AreaProperty", IsReadOnly = true, DataRequest = CodeGenAttributes.ApiDataReaderRequest.LibraryData, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CrossSection/*")]
        [Editable(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.AREA, ReadOnly = true)]
        public ValueHolder CoreSize_VH
        {
            get
            {
                // The value comes from the catalogue entity; a missing or non-shield entity gives
                // no core size.
                var shieldEntity = GetMyLibEntity() as CableEntShield;

                if (shieldEntity != null)
                {
                    return shieldEntity.CoreSize_VH;
                }

                // Invalid, not zero, so the grid can tell that there is no catalogue value.
                return ValueHolder.Invalid;
            }
        }
        #endregion
        #region Advanced
        //---------------------------------------------------------------------------
        /// <summary>
        /// Material Code
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //---------------------------------------------------------------------------
        [CodeGenAttributes.ApiProperty(ApiName = "MaterialCode", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = CodeGenAttributes.ApiDataReaderRequest.LibraryData, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaterialCode/*")]
        [Editable(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
        public string MaterialCode
        {
            get
            {
                // The material code is read from the catalogue shield entity and is not stored on
                // the occurrence.
                var shieldEntity = GetMyLibEntity() as CableEntShield;

                if (shieldEntity != null)
                {
                    return shieldEntity.MaterialCode;
                }

                // Empty instead of null when no shield entity is found, so callers can use the
                // string directly.
                return string.Empty;
            }
        }
        #endregion
        #endregion

        #region IOccCWire Members

        //-------------------------------------------------------------------------
        /// <summary>
        /// En.: Determines the actually used start and end points of a wire.<br />
        /// </summary>
        /// <param name="pt1">Start point</param>
        /// <param name="pt2">Endpoint</param>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //-------------------------------------------------------------------------
        public void GetEndPositions(out Point3 pt1, out Point3 pt2)
        {
            // Shields share the end point logic of ordinary wires.
            CableDrawingUtilities.WireGetEndPositions(this, out pt1, out pt2);
        }

        //------------------------------------------------
        /// <summary>
        /// Returns the resistivity
        /// </summary>
        /// <returns>ValueHolder with resistivity</returns>
        /// <userGroup>Advanced User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        public ValueHolder Resistivity
        {
            get
            {
                // A new empty holder on every read; shields expose no resistivity here.
                return new ValueHolder();
            }
        }

        //------------------------------------------------
        /// <summary>
        /// Returns the minimum bend radius
        /// </summary>
        /// <returns>ValueHolder with min bend radius</returns>
        /// <userGroup>Advanced User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        public ValueHolder MinBendRadius
        {
            get
            {
                // A new empty holder on every read; shields expose no bend radius here.
                return new ValueHolder();
            }
        }

        //------------------------------------------------
        /// <summary>
        /// start pin
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        public OccCPin StartPin
        {
            get
            {
                // The start pin is found by the shared wire utilities and is not stored on the
                // shield.
                return CableDrawingUtilities.WireGetStartPin(this);
            }
        }

        //------------------------------------------------
        /// <summary>
        /// end pin
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        public OccCPin EndPin
        {
            get
            {
                // The end pin is found by the shared wire utilities and is not stored on the
                // shield.
                return CableDrawingUtilities.WireGetEndPin(this);
            }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Returns this as a Control path, or null if not possible
        /// </summary>
        /// <userGroup>Fiber Optic Engineer, Cable Planner, API/SDK User, Advanced User</userGroup>
        /// <since>V2.7</since>
        //---------------------------------------------------------------------------
        public OccCControlPath AsControlPath
        {
            get
            {
                // Always this, so callers of IOccCWire never get null for a shield.
                return this;
            }
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// En.: Determines if this is a control path occurrence.<br />
        /// De.: Bestimmt, ob es sich hierbei um eine Steuerpfad-Vorkommnis handelt.<br />
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //-------------------------------------------------------------------------
        public bool IsControlPath
        {
            get
            {
                // Always true for shields, matching AsControlPath.
                return true;
            }
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// Returns hookup points in the wire where a Bill of Material (BOM) annotation can be placed. 
        /// Point are ordered from the start node to the end node.
        /// </summary>
        /// <param name="segment">The segment where the points are located</param>
        /// <returns>Set of hook up points for the annotation, null when no annotation points available</returns>
        /// <userGroup>Harness Designer</userGroup>
        /// <since>V2.9</since>
        //-------------------------------------------------------------------------
        public Point3[] GetBOMAnnotationHookupPoints(out OccCControlPathSegment segment)
        {
            // The returned segment is the one the points lie on; per the contract the array is
            // null when there are no points.
            return CableDrawingUtilities.WireGetBOMAnnotationHookUpPoints(this, out segment);
        }

        //------------------------------------------------
        /// <summary>
        /// Start node
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        public OccCNodeStart StartNode
        {
            get
            {
                // The start node comes from the shared wire utilities.
                return CableDrawingUtilities.WireGetStartNode(this);
            }
        }
        
        //------------------------------------------------
        /// <summary>
        /// End node
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        public OccCNodeEnd EndNode
        {
            get
            {
                // The end node comes from the shared wire utilities.
                return CableDrawingUtilities.WireGetEndNode(this);
            }
        }

        //------------------------------------------------
        /// <summary>
        /// Determines the length in a segment
        /// </summary>
        /// <param name="segment">The segment to be measured</param>
        /// <returns>the length in the segment</returns>
        /// <userGroup>Advanced User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        public float GetLengthInSegment(OccCSegment segment)
        {
            // The length is measured with the general wire utilities, like any wire.
            return WireUtilities.GetLengthInSegment(this, segment);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Determines if this is a jumper or not
        /// </summary>
        /// <since>V2.9</since>
        //---------------------------------------------------------------------
        public bool IsJumper
        {
            get
            {
                // A shield counts as a jumper exactly when the shared interconnector test says so.
                return CableDrawingUtilities.WireIsInterconnector(this);
            }
        }

        //------------------------------------------------
        /// <summary>
        /// does nsee interface check for wire insulation, no material for shield cables defined in db yet
        /// </summary>
        //------------------------------------------------
        public string ImprintUI
        {
            // Fixed value; the shield has no catalogue imprint.
            get { return string.Empty; }
        }

        //------------------------------------------------
        /// <summary>
        /// does nsee interface check for wire insulation, no material for shield cables defined in db yet
        /// </summary>
        //------------------------------------------------
        public bool Insulation
        {
            // Always reported as insulated so insulation checks pass for shields.
            get { return true; }
        }

        //------------------------------------------------
        /// <summary>
        /// does nsee interface check for wire insulation, no material for shield cables defined in db yet
        /// </summary>
        //------------------------------------------------
        public string Strands
        {
            // Fixed empty value for shields.
            get { return string.Empty; }
        }

        //------------------------------------------------
        /// <summary>
        /// does nsee interface check for wire insulation, no material for shield cables defined in db yet
        /// </summary>
        //------------------------------------------------
        public string SeparationCode
        {
            // Fixed empty value for shields.
            get { return string.Empty; }
        }

        //------------------------------------------------
        /// <summary>
        /// does nsee interface check for wire insulation, no material for shield cables defined in db yet
        /// </summary>
        //------------------------------------------------
        public bool LibMulticolor
        {
            // Shields are never treated as multicolour.
            get { return false; }
        }

        //------------------------------------------------
        /// <summary>
        /// MC: MultiColor, InsulationColor, InsulationStripeColor
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        public FlexColor WireInsulationColor
        {
            get
            {
                // The colour comes from the cable's sub-entity with this LibID; if there is no
                // cable, no sub-entity, a non-shield entity or no colour, Invalid is returned.
                return ((Cable?.GetLibSubEntity(LibID) as CableEntShield)?.Color) ?? FlexColor.Invalid;
            }
        }

        //------------------------------------------------
        /// <summary>
        /// MC: MultiColor, InsulationColor, InsulationStripeColor
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        public FlexColor WireInsulationStripeColor
        {
            // Shields have no stripe colour.
            get { return FlexColor.Invalid; }
        }

        //------------------------------------------------
        /// <summary>
        /// Returns the maximum voltage
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        public ValueHolder MaxVoltage
        {
            // Shields report no voltage rating.
            get { return ValueHolder.Invalid; }
        }

        //------------------------------------------------
        /// <summary>
        /// Returns the maximum current
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        public ValueHolder MaxCurrent
        {
            // Shields report no current rating.
            get { return ValueHolder.Invalid; }
        }

        #endregion
    }
}
