#pragma warning disable 436 //avoid warning conflicts

using System.ComponentModel;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Graphics;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Placement3DPropertyList : StorableObjectPropertyList
    {
                
/// <summary>
/// This list only writes. The property has a setter and no getter, so reading it will not compile.
/// The value goes to the property number cast to AnyPropertyId in the setter, and the name is only
/// a label for that number.
/// </summary>
public PropertyValue FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE_DESCRIPTION
{ 
 // The number here must match the one in the indexed method below. If either is changed alone, the
 // whole-value write and the indexed write go to different properties.
 set{setProp((AnyPropertyId) 20235, value);}
}

/// <summary>
/// Writes the value at one index of the same property number as the setter above. The index is
/// handed to setProp unchecked, so any range or negative-index rule comes from setProp.
/// </summary>
public void set_FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE_DESCRIPTION(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 20235, index, pv);
}
                
/// <summary>
/// This is the second installation-space entry, with a number of its own. A value written here does
/// not reach the description entry above.
/// </summary>
public PropertyValue FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE
{ 
 set{setProp((AnyPropertyId) 20261, value);}
}

public void set_FUNC_ARTICLEPLACEMENT_INSTALLATIONSPACE(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 20261, index, pv);
}

/// <summary>
/// Default Designation of Device
/// </summary>
public PropertyValue FUNCTION3D_DESIGNATION
{ 
 // Default designation. The full designation and the designation prefix are separate numbers
 // further down. Writing this one does not write those.
 set{setProp((AnyPropertyId) 36000, value);}
}

public void set_FUNCTION3D_DESIGNATION(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36000, index, pv);
}

/// <summary>
/// Name of Device Macro
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[System.Obsolete("This property is for internal use only.")]
public PropertyValue FUNCTION3D_MACRO
  { 
 // Marked obsolete and hidden from the editor, so callers get a compiler warning. The indexed
 // method below has neither attribute and writes the same number without a warning.
 set{setProp((AnyPropertyId) 36001, value);}
}

public void set_FUNCTION3D_MACRO(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36001, index, pv);
}

/// <summary>
/// Determines whether the structure identifier is determined automatically.
/// </summary>
public PropertyValue FUNCTION3D_DESIGNATIONPREFIX_AUTOMATIC
{ 
 // Automatic switch for the designation prefix. The prefix value itself is written under a
 // different number.
 set{setProp((AnyPropertyId) 36002, value);}
}

public void set_FUNCTION3D_DESIGNATIONPREFIX_AUTOMATIC(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36002, index, pv);
}

/// <summary>
/// Determines whether the mounting location is determined automatically.
/// </summary>
public PropertyValue FUNCTION3D_MOUNTINGLOCATION_AUTOMATIC
{ 
 // Automatic switch for the mounting location. No mounting-location value is set anywhere in this
 // list.
 set{setProp((AnyPropertyId) 36003, value);}
}

public void set_FUNCTION3D_MOUNTINGLOCATION_AUTOMATIC(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36003, index, pv);
}

/// <summary>
/// 3D-Module: Define the device as a mechanical processing
/// </summary>
public PropertyValue FUNCTION3D_ISFORMECHANICALPROCESSING
{ 
 set{setProp((AnyPropertyId) 36004, value);}
}

public void set_FUNCTION3D_ISFORMECHANICALPROCESSING(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36004, index, pv);
}

/// <summary>
/// Defines whether a placed terminal is a local part (that no BOM entry is created for it).
/// Use methods Placement3D.PlaceLocalPart and Placement3D.IsPlacedAsLocalPart to process the property.
/// </summary>
public PropertyValue FUNCTION3D_ARTICLETERMINAL_ISLOCAL
{ 
 // Per the summary, callers should go through Placement3D.PlaceLocalPart and
 // Placement3D.IsPlacedAsLocalPart rather than writing this number directly.
 set{setProp((AnyPropertyId) 36005, value);}
}

public void set_FUNCTION3D_ARTICLETERMINAL_ISLOCAL(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36005, index, pv);
}

/// <summary>
/// Diameter of the Opening
/// </summary>
public PropertyValue FUNCTION3D_OPENING_DIAMETER
{ 
 // Actual diameter. The nominal diameter is a separate number, and one is not derived from the
 // other here.
 set{setProp((AnyPropertyId) 36006, value);}
}

public void set_FUNCTION3D_OPENING_DIAMETER(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36006, index, pv);
}

/// <summary>
/// Nominal diameter of the opening
/// </summary>
public PropertyValue FUNCTION3D_OPENING_NOMINAL_DIAMETER
{ 
 set{setProp((AnyPropertyId) 36007, value);}
}

public void set_FUNCTION3D_OPENING_NOMINAL_DIAMETER(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36007, index, pv);
}

/// <summary>
/// Length of the element
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[System.Obsolete("This property is for internal use only.")]
public PropertyValue FUNCTION3D_ELEM_LENGTH
  { 
 // Obsolete and hidden from the editor like the macro entry, while its indexed method stays
 // visible.
 set{setProp((AnyPropertyId) 36008, value);}
}

public void set_FUNCTION3D_ELEM_LENGTH(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36008, index, pv);
}

/// <summary>
/// Value for internal use. Do not use!
/// </summary>
[System.Obsolete("This property is for internal use only.")]
[EditorBrowsable(EditorBrowsableState.Never)]
public PropertyValue FUNCTION3D_ELEM_USEFORROUTING
  { 
 // Internal-only per its summary. The indexed method below it is not marked and still writes the
 // same number.
 set{setProp((AnyPropertyId) 36009, value);}
}

public void set_FUNCTION3D_ELEM_USEFORROUTING(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36009, index, pv);
}

/// <summary>
/// Determines whether an element is automatically updated with geometric movements of the parent element.
/// </summary>
public PropertyValue FUNCTION3D_ELEM_ISFIXONPARENT
{ 
 set{setProp((AnyPropertyId) 36010, value);}
}

public void set_FUNCTION3D_ELEM_ISFIXONPARENT(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36010, index, pv);
}

/// <summary>
/// Is this a prefabricated part?
/// </summary>
public PropertyValue FUNCTION3D_ISPREFABRICATED
{ 
 set{setProp((AnyPropertyId) 36011, value);}
}

public void set_FUNCTION3D_ISPREFABRICATED(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36011, index, pv);
}

/// <summary>
/// You can overwrite the Structure Identifier determined automatically by default.
/// </summary>
public PropertyValue FUNCTION3D_DESIGNATIONPREFIX
{ 
 // Override for the prefix. Whether the automatic switch must also be set is not decided here.
 // This setter only writes the value.
 set{setProp((AnyPropertyId) 36012, value);}
}

public void set_FUNCTION3D_DESIGNATIONPREFIX(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36012, index, pv);
}

/// <summary>
/// The complete identification in 3D.
/// </summary>
public PropertyValue FUNCTION3D_FULLDESIGNATION
{ 
 // Complete designation, stored under its own number. This list does not combine prefix and
 // designation into it.
 set{setProp((AnyPropertyId) 36013, value);}
}

public void set_FUNCTION3D_FULLDESIGNATION(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36013, index, pv);
}

/// <summary>
/// Determines whether the opening from a 2D macro drilling is taken into account or not, that is the device get drilled.
/// </summary>
public PropertyValue FUNCTION3D_ELEM_NEEDSDRILL
{ 
 set{setProp((AnyPropertyId) 36014, value);}
}

public void set_FUNCTION3D_ELEM_NEEDSDRILL(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36014, index, pv);
}

/// <summary>
/// Determines whether an element is an installation material in backmounting
/// </summary>
public PropertyValue FUNCTION3D_ISINSTALLATIONMATERIAL
{ 
 set{setProp((AnyPropertyId) 36015, value);}
}

public void set_FUNCTION3D_ISINSTALLATIONMATERIAL(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36015, index, pv);
}

/// <summary>
/// Identifier for device in mechanical assembly
/// </summary>
public PropertyValue FUNCTION3D_IDENTNAME_IN_MECHANICAL_STRUCTURE
{ 
 set{setProp((AnyPropertyId) 36016, value);}
}

public void set_FUNCTION3D_IDENTNAME_IN_MECHANICAL_STRUCTURE(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36016, index, pv);
}

/// <summary>
/// Distance from tailor plate edge when using standard machine drilling
/// </summary>
public PropertyValue FUNCTION3D_MOUNTINGPLATEDISTANCE
{ 
 set{setProp((AnyPropertyId) 36017, value);}
}

public void set_FUNCTION3D_MOUNTINGPLATEDISTANCE(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36017, index, pv);
}

/// <summary>
/// Description of Device
/// </summary>
public PropertyValue FUNCTION3D_DESCRIPTION
{ 
 set{setProp((AnyPropertyId) 36018, value);}
}

public void set_FUNCTION3D_DESCRIPTION(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36018, index, pv);
}

/// <summary>
/// Device Width of the Opening
/// </summary>
public PropertyValue FUNCTION3D_OPENING_WIDTH
{ 
 // The opening width, height, length, chamfer-or-radius, side length and contour are each a
 // separate number. Setting one leaves the others untouched.
 set{setProp((AnyPropertyId) 36020, value);}
}

public void set_FUNCTION3D_OPENING_WIDTH(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36020, index, pv);
}

/// <summary>
/// Height of the opening
/// </summary>
public PropertyValue FUNCTION3D_OPENING_HEIGHT
{ 
 set{setProp((AnyPropertyId) 36021, value);}
}

public void set_FUNCTION3D_OPENING_HEIGHT(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36021, index, pv);
}

/// <summary>
/// Length of the opening
/// </summary>
public PropertyValue FUNCTION3D_OPENING_LENGTH
{ 
 set{setProp((AnyPropertyId) 36022, value);}
}

public void set_FUNCTION3D_OPENING_LENGTH(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36022, index, pv);
}

/// <summary>
/// Facet or radius of the opening
/// </summary>
public PropertyValue FUNCTION3D_OPENING_CHAMFER_OR_RADIUS
{ 
 set{setProp((AnyPropertyId) 36023, value);}
}

public void set_FUNCTION3D_OPENING_CHAMFER_OR_RADIUS(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36023, index, pv);
}

/// <summary>
/// Side length of the opening
/// </summary>
public PropertyValue FUNCTION3D_OPENING_EDGE_LENGTH
{ 
 set{setProp((AnyPropertyId) 36024, value);}
}

public void set_FUNCTION3D_OPENING_EDGE_LENGTH(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36024, index, pv);
}

/// <summary>
/// Outline of the opening
/// </summary>
public PropertyValue FUNCTION3D_OPENING_CONTOUR
{ 
 set{setProp((AnyPropertyId) 36025, value);}
}

public void set_FUNCTION3D_OPENING_CONTOUR(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36025, index, pv);
}

/// <summary>
/// Routing Connection Filter
/// </summary>
public PropertyValue FUNCTION3D_ROUTING_CONNECTIONFILTER
{ 
 set{setProp((AnyPropertyId) 36026, value);}
}

public void set_FUNCTION3D_ROUTING_CONNECTIONFILTER(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36026, index, pv);
}

/// <summary>
/// Length of the segment manual. 
/// This property has to be a multiple of the unit "SystemSettings.Catalog.ElementDescription.3DLentghDrawingUnit".
/// </summary>
public PropertyValue FUNCTION3D_ROUTING_SEGMENT_LENGTH_MANUAL
{ 
 // Per the summary, the value must be a multiple of the configured 3D length drawing unit. This
 // setter does not check that, so a caller must round before writing. For example, with a unit of
 // 5, a length of 12 would have to be written as 10 or 15.
 set{setProp((AnyPropertyId) 36027, value);}
}

public void set_FUNCTION3D_ROUTING_SEGMENT_LENGTH_MANUAL(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36027, index, pv);
}

/// <summary>
/// Length of the segment automatic. 
/// This property has to be a multiple of the unit "SystemSettings.Catalog.ElementDescription.3DLentghDrawingUnit".
/// </summary>
public PropertyValue FUNCTION3D_ROUTING_SEGMENT_LENGTH_AUTOMATIC
{ 
 // The same multiple-of-unit rule applies as for the manual length, and it is unchecked here too.
 set{setProp((AnyPropertyId) 36028, value);}
}

public void set_FUNCTION3D_ROUTING_SEGMENT_LENGTH_AUTOMATIC(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36028, index, pv);
}

/// <summary>
/// Routing Segment Crossection
/// </summary>
public PropertyValue FUNCTION3D_ROUTING_SEGMENT_CROSSSECTION
{ 
 set{setProp((AnyPropertyId) 36029, value);}
}

public void set_FUNCTION3D_ROUTING_SEGMENT_CROSSSECTION(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36029, index, pv);
}

/// <summary>
/// Routing Segment Created Automatically
/// </summary>
public PropertyValue FUNCTION3D_ROUTING_SEGMENT_CREATED_AUTOMATICALLY
{ 
 set{setProp((AnyPropertyId) 36030, value);}
}

public void set_FUNCTION3D_ROUTING_SEGMENT_CREATED_AUTOMATICALLY(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36030, index, pv);
}

/// <summary>
/// Routing Wiring Opening Extra Length
/// </summary>
public PropertyValue FUNCTION3D_ROUTING_WIRING_OPENING_EXTRALENGTH
{ 
 set{setProp((AnyPropertyId) 36031, value);}
}

public void set_FUNCTION3D_ROUTING_WIRING_OPENING_EXTRALENGTH(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36031, index, pv);
}

/// <summary>
/// Give Mounting List output for Devices
/// </summary>
public PropertyValue FUNCTION3D_CREATE_MOUNTINGLIST
{ 
 set{setProp((AnyPropertyId) 36032, value);}
}

public void set_FUNCTION3D_CREATE_MOUNTINGLIST(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36032, index, pv);
}

/// <summary>
/// Parent object ID. Serves to identify the 3D objects of a 2D object.
/// </summary>
public PropertyValue FUNCTION3D_PARENT_OBJECTID
{ 
 // The parent object ID links 3D objects back to their 2D object. The parent object itself is
 // written under a different number further down.
 set{setProp((AnyPropertyId) 36033, value);}
}

public void set_FUNCTION3D_PARENT_OBJECTID(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36033, index, pv);
}

/// <summary>
/// Attached frameworks carry a relative count for the 3D id.
/// </summary>
[System.Obsolete("This property is for internal use only.")]
[EditorBrowsable(EditorBrowsableState.Never)]
public PropertyValue FUNCTION3D_IDCOUNTER_RELATIVE
  { 
 // Obsolete and hidden from the editor. Per the summary, it holds a relative count for attached
 // frameworks.
 set{setProp((AnyPropertyId) 36034, value);}
}

public void set_FUNCTION3D_IDCOUNTER_RELATIVE(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36034, index, pv);
}

/// <summary>
/// Carries a 3D attached framework with a relative count (zero-based) 
/// of the configurator ID only. 
/// This number must be also be individually configuration during synchronization of external 
/// configurator and Quadato 3D objects. This is only relevant in combination with 
/// externally 3D objects (such as TiaGeneratedPart).
/// </summary>
public PropertyValue FUNCTION3D_ID_RELATIVE
{ 
 // Per the summary, the relative ID is zero-based, so the first attached framework is 0, not 1. It
 // only matters for externally generated 3D objects.
 set{setProp((AnyPropertyId) 36035, value);}
}

public void set_FUNCTION3D_ID_RELATIVE(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36035, index, pv);
}

/// <summary>
/// Can this placement object have multi openings.
/// </summary>
public PropertyValue FUNCTION3D_CANHAVE_MULTI_OPENING
{ 
 set{setProp((AnyPropertyId) 36036, value);}
}

public void set_FUNCTION3D_CANHAVE_MULTI_OPENING(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36036, index, pv);
}

/// <summary>
/// Opening depth of the copper cable
/// </summary>
public PropertyValue FUNCTION3D_OPENING_DEPTH_COPPER
{ 
 set{setProp((AnyPropertyId) 36037, value);}
}

public void set_FUNCTION3D_OPENING_DEPTH_COPPER(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36037, index, pv);
}

/// <summary>
/// Bit mask of which planes to drill (0..7)
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[System.Obsolete("This property is for internal use only.")]
public PropertyValue FUNCTION3D_DRILLED_PLANES
  { 
 // Per the summary, this is a bit mask with values 0..7, so three plane bits. For example, 5
 // selects the first and third planes. No range check is made here, so a value above 7 is passed
 // on as is.
 set{setProp((AnyPropertyId) 36038, value);}
}

public void set_FUNCTION3D_DRILLED_PLANES(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36038, index, pv);
}

/// <summary>
/// Parent Object
/// </summary>
public PropertyValue FUNCTION3D_PARENT_OBJECT
{ 
 set{setProp((AnyPropertyId) 36040, value);}
}

public void set_FUNCTION3D_PARENT_OBJECT(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36040, index, pv);
}

/// <summary>
/// First Id from the External Product Configurator
/// </summary>
public PropertyValue FUNCTION3D_ID_IXREVIO
{ 
 set{setProp((AnyPropertyId) 36041, value);}
}

public void set_FUNCTION3D_ID_IXREVIO(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36041, index, pv);
}

/// <summary>
/// Document name of the assigned 2D project file.
/// </summary>
public PropertyValue FUNCTION3D_DOCNAME
{ 
 set{setProp((AnyPropertyId) 36042, value);}
}

public void set_FUNCTION3D_DOCNAME(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36042, index, pv);
}

/// <summary>
/// Name of a physical object in the 2D project.
/// </summary>
[System.Obsolete("This property is for internal use only.")]
[EditorBrowsable(EditorBrowsableState.Never)]
public PropertyValue FUNCTION3D_OBJNAME
  { 
 set{setProp((AnyPropertyId) 36043, value);}
}

public void set_FUNCTION3D_OBJNAME(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36043, index, pv);
}

/// <summary>
/// You can overwrite the simultaneity factor determined automatically by default.
/// </summary>
public PropertyValue FUNCTION3D_POWERDISSIPATION_SIMULTANEITYFACTOR_AUTOMATIC
{ 
 // The automatic switch for the simultaneity factor. The factor value itself is the next number.
 set{setProp((AnyPropertyId) 36044, value);}
}

public void set_FUNCTION3D_POWERDISSIPATION_SIMULTANEITYFACTOR_AUTOMATIC(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36044, index, pv);
}

/// <summary>
/// Simultaneity factor of heat radiation
/// </summary>
public PropertyValue FUNCTION3D_POWERDISSIPATION_SIMULTANEITYFACTOR
{ 
 set{setProp((AnyPropertyId) 36045, value);}
}

public void set_FUNCTION3D_POWERDISSIPATION_SIMULTANEITYFACTOR(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36045, index, pv);
}

/// <summary>
/// Determines whether the zone relative to the heat radiation is determined automatically.
/// </summary>
public PropertyValue FUNCTION3D_POWERDISSIPATION_ZONE_AUTOMATIC
{ 
 // Zone switch and zone value come as a pair here as well, under consecutive numbers.
 set{setProp((AnyPropertyId) 36046, value);}
}

public void set_FUNCTION3D_POWERDISSIPATION_ZONE_AUTOMATIC(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36046, index, pv);
}

/// <summary>
/// Zone relative to heat radiation
/// </summary>
public PropertyValue FUNCTION3D_POWERDISSIPATION_ZONE
{ 
 set{setProp((AnyPropertyId) 36047, value);}
}

public void set_FUNCTION3D_POWERDISSIPATION_ZONE(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36047, index, pv);
}

/// <summary>
/// Determines whether the heat radiation i.e. the power dissipation of workpiece is determined automatically
/// </summary>
public PropertyValue FUNCTION3D_POWERDISSIPATION_AUTOMATIC
{ 
 set{setProp((AnyPropertyId) 36048, value);}
}

public void set_FUNCTION3D_POWERDISSIPATION_AUTOMATIC(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36048, index, pv);
}

/// <summary>
/// Designation of the cabinet area
/// </summary>
public PropertyValue FUNCTION3D_POWERDISSIPATION_CABINET_SITUATION
{ 
 set{setProp((AnyPropertyId) 36049, value);}
}

public void set_FUNCTION3D_POWERDISSIPATION_CABINET_SITUATION(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36049, index, pv);
}

/// <summary>
/// Min. ambient temperature of the cabinet
/// </summary>
public PropertyValue FUNCTION3D_POWERDISSIPATION_CABINET_MIN_OUT_TEMP
{ 
 // The four ambient and inside temperatures are independent writes. Nothing here enforces that the
 // minimum is at most the maximum.
 set{setProp((AnyPropertyId) 36050, value);}
}

public void set_FUNCTION3D_POWERDISSIPATION_CABINET_MIN_OUT_TEMP(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36050, index, pv);
}

/// <summary>
/// Max. ambient temperature of the cabinet
/// </summary>
public PropertyValue FUNCTION3D_POWERDISSIPATION_CABINET_MAX_OUT_TEMP
{ 
 set{setProp((AnyPropertyId) 36051, value);}
}

public void set_FUNCTION3D_POWERDISSIPATION_CABINET_MAX_OUT_TEMP(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36051, index, pv);
}

/// <summary>
/// Min.temperature inside the cabinet
/// </summary>
public PropertyValue FUNCTION3D_POWERDISSIPATION_CABINET_MIN_IN_TEMP
{ 
 set{setProp((AnyPropertyId) 36052, value);}
}

public void set_FUNCTION3D_POWERDISSIPATION_CABINET_MIN_IN_TEMP(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36052, index, pv);
}

/// <summary>
/// Max. temperature inside the cabinet
/// </summary>
public PropertyValue FUNCTION3D_POWERDISSIPATION_CABINET_MAX_IN_TEMP
{ 
 set{setProp((AnyPropertyId) 36053, value);}
}

public void set_FUNCTION3D_POWERDISSIPATION_CABINET_MAX_IN_TEMP(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36053, index, pv);
}

/// <summary>
/// Designation of the zone
/// </summary>
public PropertyValue FUNCTION3D_POWERDISSIPATION_CABINET_ZONE
{ 
 set{setProp((AnyPropertyId) 36054, value);}
}

public void set_FUNCTION3D_POWERDISSIPATION_CABINET_ZONE(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36054, index, pv);
}

/// <summary>
/// Nominal sinewave-current in averaged rms [A] with 50 Hz, 35 ° C, forced cooling, at max. temperature rise by 65 ° K; Nominal current by DIN 43671 / EN 605999-2
/// </summary>
public PropertyValue FUNCTION3D_POWERDISSIPATION_BUSBAR_CURRENT
{ 
 // Per the summary, this is the busbar nominal current in amperes. Its conditions are fixed in the
 // summary text, and no unit conversion is done here.
 set{setProp((AnyPropertyId) 36055, value);}
}

public void set_FUNCTION3D_POWERDISSIPATION_BUSBAR_CURRENT(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36055, index, pv);
}

/// <summary>
/// Horizontal terminal position overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_XPOS
{ 
 // The terminal-position entries from here on override the 3D values one field at a time. Each is
 // its own number, so an override of X does not set Y or Z.
 set{setProp((AnyPropertyId) 36056, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_XPOS(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36056, index, pv);
}

/// <summary>
/// Vertical terminal position overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_YPOS
{ 
 set{setProp((AnyPropertyId) 36057, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_YPOS(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36057, index, pv);
}

/// <summary>
/// Depth terminal position overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_ZPOS
{ 
 set{setProp((AnyPropertyId) 36058, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_ZPOS(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36058, index, pv);
}

/// <summary>
/// Terminal direction overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_DIRECTION
{ 
 set{setProp((AnyPropertyId) 36059, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_DIRECTION(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36059, index, pv);
}

/// <summary>
/// Terminal additional length overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_ADDITIONALLENGTH
{ 
 set{setProp((AnyPropertyId) 36060, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_ADDITIONALLENGTH(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36060, index, pv);
}

/// <summary>
/// Terminal contact type overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_CONTACTTYPE
{ 
 set{setProp((AnyPropertyId) 36061, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_CONTACTTYPE(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36061, index, pv);
}

/// <summary>
/// Minimum cross section of a terminal overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_MINCROSSSECTION
{ 
 set{setProp((AnyPropertyId) 36062, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_MINCROSSSECTION(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36062, index, pv);
}

/// <summary>
/// Maximum cross section of a terminal overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_MAXCROSSSECTION
{ 
 set{setProp((AnyPropertyId) 36063, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_MAXCROSSSECTION(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36063, index, pv);
}

/// <summary>
/// Maximum wire count for terminal overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_MAXWIRECOUNT
{ 
 set{setProp((AnyPropertyId) 36064, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_MAXWIRECOUNT(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36064, index, pv);
}

/// <summary>
/// Terminal with twin sleeve overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_TWINSLEEVE
{ 
 set{setProp((AnyPropertyId) 36065, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_TWINSLEEVE(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36065, index, pv);
}

/// <summary>
/// Terminal type overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_TYPEOFTERMINAL
{ 
 set{setProp((AnyPropertyId) 36066, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_TYPEOFTERMINAL(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36066, index, pv);
}

/// <summary>
/// Terminal size overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_TERMINALSIZE
{ 
 set{setProp((AnyPropertyId) 36067, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_TERMINALSIZE(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36067, index, pv);
}

/// <summary>
/// Device tag for a terminal overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_DEVICETAG
{ 
 set{setProp((AnyPropertyId) 36068, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_DEVICETAG(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36068, index, pv);
}

/// <summary>
/// Level overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_LEVEL
{ 
 set{setProp((AnyPropertyId) 36069, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_LEVEL(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36069, index, pv);
}

/// <summary>
/// Terminal target info overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_TARGETINFO
{ 
 set{setProp((AnyPropertyId) 36070, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_TARGETINFO(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36070, index, pv);
}

/// <summary>
/// Terminal number overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_TERMINALNUMBER
{ 
 set{setProp((AnyPropertyId) 36071, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_TERMINALNUMBER(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36071, index, pv);
}

/// <summary>
/// Flag to use the x axis of the article placement overriden for 3D.
/// This property is true, if the x axis should be used. False, if the defined x axis should not be used.
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_XDIR
{ 
 // Per the summary, true means the placement's X axis is used and false means it is not. The same
 // reading applies to the Y and Z flags below.
 set{setProp((AnyPropertyId) 36072, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_XDIR(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36072, index, pv);
}

/// <summary>
/// Flag to use the y axis of the article placement overiden for 3D.
/// This property is true, if the y axis should be used. False, if the defined y axis should not be used.
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_YDIR
{ 
 set{setProp((AnyPropertyId) 36073, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_YDIR(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36073, index, pv);
}

/// <summary>
/// Flag to use the z axis of the article placement overriden for 3D.
/// This property is true, if the z axis should be used. False, if the defined z axis should not be used.
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_ZDIR
{ 
 set{setProp((AnyPropertyId) 36074, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_ZDIR(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36074, index, pv);
}

/// <summary>
/// External Product Configurator ID
/// </summary>
[System.Obsolete("This property is for internal use only.")]
[EditorBrowsable(EditorBrowsableState.Never)]
public PropertyValue FUNCTION3D_ID_EXTERNALPRODUCTCONFIGURATOR
  { 
 // Obsolete and hidden from the editor. Its automatic switch, the next entry, is not marked
 // obsolete.
 set{setProp((AnyPropertyId) 36075, value);}
}

public void set_FUNCTION3D_ID_EXTERNALPRODUCTCONFIGURATOR(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36075, index, pv);
}

/// <summary>
/// Determines whether the external product configurator ID is determined automatically.
/// </summary>
public PropertyValue FUNCTION3D_ID_EXTERNALPRODUCTCONFIGURATOR_AUTOMATIC
{ 
 set{setProp((AnyPropertyId) 36076, value);}
}

public void set_FUNCTION3D_ID_EXTERNALPRODUCTCONFIGURATOR_AUTOMATIC(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36076, index, pv);
}

/// <summary>
/// Min Cross Section AWG for a terminal overriden for 3D
/// </summary>
public PropertyValue FUNCTION3D_TERMINALPOSITION_MINCROSSSECTION_AWG
{ 
 // AWG minimum cross section. It is stored apart from the metric minimum cross section, so writing
 // one does not update the other.
 set{setProp((AnyPropertyId) 36077, value);}
}

public void set_FUNCTION3D_TERMINALPOSITION_MINCROSSSECTION_AWG(int index, PropertyValue pv)
{
  setProp((AnyPropertyId) 36077, index, pv);
}

    }
}
