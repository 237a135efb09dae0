using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using System;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
  /// <summary>
  /// Occurrence that represents cavity plug accessory
  /// </summary>
  [Serializable]
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsCavityPlugAccessory")]
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWdCavityPlugAccessory")]
  [SerializedClass("o3_plugEC")]
  public class OccCavityPlugEC : OccAttachedPartEC, IOccCavityPlug, IDesignerOccurrence, IUVPDOccCavityPlug
  {

    #region Constructors

    /// <summary>
    /// Initializes an instance of the OccCavityPlugEC class.
    /// </summary>
    public OccCavityPlugEC()
    {
      // The parameterless path sets the plug type directly.
      _type = OCC_TYPE.wCAVITY_PLUG;
    }

    /// <summary>
    /// Initializes an instance of the OccCavityPlugEC class.
    /// </summary>
    /// <param name="organizer">Serialization organizer</param>
    public OccCavityPlugEC(FlexBaseOrganizer organizer)
      : base( organizer )
    {
      // Set after the base constructor runs, overriding any type it chose.
      _type = OCC_TYPE.wCAVITY_PLUG;
    }

    /// <summary>
    /// Initializes an instance of the OccCavityPlugEC class.
    /// </summary>
    /// <param name="organizer">Serialization organizer</param>
    /// <param name="libID">Id of occurrence library entity</param>
    /// <param name="libVersion">Version of occurrence library entity</param>
    public OccCavityPlugEC(FlexBaseOrganizer organizer, string libID, int libVersion)
      : base( organizer, libID, libVersion )
    {
      _type = OCC_TYPE.wCAVITY_PLUG;
    }

    #endregion

    /// <summary>
    /// Cavity Size specific value.  Resolved from database
    /// </summary>
    [ApiProperty(ApiName = "CavitySize", DocumentationFile = "../../Documentation/docsOccProperties.xml",
       DocumentationPath = "docs/members[@name='Properties']/CavitySize/*", PropertyType = "LengthProperty", IsReadOnly = true,
        DataRequest = ApiDataReaderRequest.Read)]
    [Editable(Name = "pgnCavitySize", Description = "pgdCavitySize", Category = "pgcGeneral",
        UnitClass = UNIT_CLASS.LENGTH)]
    public ValueHolder CavitySize
    {
      // Read from the library entity on every access, read-only in the grid and the API.
      get
      {
        CavityPlug ent = GetLibEntity() as CavityPlug;
        if (ent != null)
        {
          return ent.Cavity_size.ValueHolder;
        }

        // With no cavity plug entity attached, a zero length in the user's current length unit is
        // returned.
        return new ValueHolder(0.0, Settings.GetUnits().Length);
      }
    }

    /// <summary>
    /// Helper function that returns the PureConnectorPin to which this accessory has been assigned
    /// </summary>
    /// <returns>The PureConnectorPin to which this accessory has been assigned</returns>
    public IOccPin GetPin()
    {
      // Without an organizer there is no master relation to search, so null is returned; otherwise
      // the first master occurrence that is an IOccPin is returned, or whatever the organizer
      // gives when none exists.
      if (_organizer != null)
        return _organizer.GetMasterOccsFirstIs<IOccPin>(this) as IOccPin;

      return null;
    }


  }
}
