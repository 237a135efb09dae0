using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

// ReSharper disable once CheckNamespace
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
  {
  /// <summary>
  /// This class represents an calnezo-mechanical Bundle in a cable drawing.
  /// </summary>
  [Serializable]
  [SerializedClass("occcbundle")]
  [ApiClass(ApiName = "OccCdBundle", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
  [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "LibraryName", "Manufacturer", "Supplier" })]
  public class OccCBundle : OccCStyleableControlPath, IControlPathWithContent, IUserBendableControlPath
    {
    /// <summary>
    /// A list of all class properties that belong to bundle protections (BundleProtections).
    /// </summary>   
    protected readonly string[] _bundleProtectionProperties = new[] {
                                                                 "WrapTypeThickness_VH",
                                                                 "WrapTypeWidth_VH",
                                                                 "OverlapLength_VH",
                                                                 "OverlapRatio_VH",
                                                                 "InnerDiameter_VH",
                                                                 "MinBendRadius_VH",
                                                                 "FillRatioMax_VH",
                                                                 "CurrentlyFillRatio_VH",
                                                                 "Diameter_UI",
                                                                 "ShrinkDiameter_UI",
                                                                 "LengthCorrection_UI",
                                                                 "Thickness_UI",
                                                                 "MaxDiameter_UI",
                                                                 "DiameterInterval_UI",
                                                                 "Density_UI",
                                                                 "Crossing_UI",
                                                                 };

    /// <summary>
    /// Dictionary that maps bundle protection types to a list of their corresponding property names.
    /// </summary>
    protected readonly Dictionary<OCC_TYPE, string[]> _bundleProtectionsProperties =
      new Dictionary<OCC_TYPE, string[]>
        {
        { OCC_TYPE.cWRAPTAPE, new[] { "WrapTypeThickness_VH", "WrapTypeWidth_VH", "OverlapLength_VH", "OverlapRatio_VH" } },
        { OCC_TYPE.cFLEXTUBING, new[] { "InnerDiameter_VH", "MinBendRadius_VH", "FillRatioMax_VH", "CurrentlyFillRatio_VH" } },
        { OCC_TYPE.cSHRINKTUBING, new[] { "Diameter_UI", "ShrinkDiameter_UI", "LengthCorrection_UI" } },
        { OCC_TYPE.cLOOM, new[] { "Thickness_UI", "MaxDiameter_UI" } },
        { OCC_TYPE.cBRAIDEDSLEEVE, new[] { "DiameterInterval_UI", "Density_UI", "Crossing_UI", "LengthCorrection_UI" } },
        {
        OCC_TYPE.cSURFACEPROTECTION, new string[]
            {
            }
        }
        };

    #region Constructors & Initialization

    /// <summary>
    /// Constructs a new OccCBundle instance.
    /// </summary>
    public OccCBundle()
      {
      Initialize();
      }

    /// <summary>
    /// Constructs a new OccCBundle instance using the specified <see cref="FlexCableDrawing"/> object.
    /// </summary>
    /// <param name="organizer">The <see cref="FlexCableDrawing"/> this occurrence is within.</param>
    public OccCBundle(FlexCableDrawing organizer) : base(organizer)
      {
      Initialize();
      }


    /// <summary>
    /// Initializes this object.
    /// </summary>
    private void Initialize()
      {
      _type = OCC_TYPE.cBUNDLE;
      _selectable = true;
      _applyColor = false;
      }
    #endregion

    /// <summary>
    /// Gets the BOM object describing the annotations (part numbers, costs, etc.) for this occurrence,
    /// i.e., the object involved in determining part numbers and cost estimates.
    /// </summary>
    /// <returns>Null if this particular kind of occurrence is not included in the BOM.</returns>
    public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
      {
      // A bundle with no protection has no BOM part. Only the protection counts for part numbers
      // and cost.
      if(HasSurfaceProtection)
        return SurfaceProtection;

      return null;
      }

    /// <summary>
    /// Gets whether or not this occurrence will be organized by a <see cref="OccCLayer"/> instance.
    /// <para>
    /// When this occurrence has a surface protection, the <see cref="LayerObj"/> has no effect on the
    /// <see cref="Color"/>. Instead, the color of the protection is uniformly applied.
    /// </para>
    /// </summary>
    public override bool IsOrganizedByLayers
      {
      get
        {
        // A protected bundle takes its color straight from the protection, so layers must not
        // recolor it.
        if(HasSurfaceProtection)
          return false;

        return base.IsOrganizedByLayers;
        }
      }

    /// <summary>
    /// Collects attribute values from the configuration and assigns them
    /// to this instance.
    /// </summary>
    /// <param name="displayConfiguration">The display configuration.</param>
    protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfiguration)
      {
      // The base pass runs first, so the bundle-specific values set below win over anything it
      // assigned.
      base.ApplyDisplayConfiguration(displayConfiguration);

      var configuration = displayConfiguration.AsCableDrawingDisplayConfiguration;
      if(configuration != null)
        {
        // The flag is read again on every apply, and a missing SurfaceProtections section counts
        // as false. When the configuration colors bundles, any user color is reset to Invalid so
        // the configured color shows.
        ApplyColor = configuration.SurfaceProtections?.ApplyColorForBundles ?? false;
        if(ApplyColor)
          CustomColor = FlexColor.Invalid;

        // A nailboard ChannelSettings override pattern on the protection replaces the fill. It is
        // only used when Override is set and a pattern is present; otherwise the existing
        // FillPattern stays.
        if(HasSurfaceProtection)
          {
          if(SurfaceProtection.GetDisplayConfiguration(displayConfiguration) is ChannelSettings nailboardSettings)
            {
            if(nailboardSettings.Override && nailboardSettings.OverridePattern != null)
              FillPattern = nailboardSettings.OverridePattern;
            }
          }
        }
      }

    /// <summary>
    /// Gets a reference to the LibEntity this occurrence was created from.
    /// <remarks>
    /// This could be null if the LibEntity does not exist in the projects LibraryPool object.
    /// This can be the case when a project attempt to load Occurrence data references a LibEntity
    /// which is not in the project's library pool.  This may als be due  to programmed accesses of
    /// LibEntity instances.
    /// </remarks>
    /// </summary>
    public override LibEntity GetLibEntity()
      {
      // The library entity comes from the protection's LibID and LibVersion. It is null when there
      // is no protection, no pool, or the pool lacks that entry.
      if(HasSurfaceProtection)
        {
        LibEntity entity = null;
        if(LibraryPool != null)
          entity = LibraryPool.GetEntity(SurfaceProtection.LibID, SurfaceProtection.LibVersion, true, false);

        return entity;
        }

      return null;
      }

    /// <summary>
    /// Gets an IEnumerable containing handles to all graphical objects related to this instance that also need to be suborder-edited.
    /// </summary>
    /// <returns>An IEnumerable of BaseOccurrence instances.</returns>
    public override IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
      {
      List<BaseOccurrence> objs = new List<BaseOccurrence>();
      objs.AddRange(_organizer.GetSlavedOccsIs<OccCControlPoint, OccCControlPoint>(this));

      return objs;
      }

    /// <summary>
    /// Gets a valid R2DCControlPathSegment instance for this occurrence.
    /// </summary>
    /// <returns>Null on errors.</returns>
    public override R2DCControlPathSegment GetCpathRenderable()
      {
      // The protection's pattern replaces the bundle's own. An empty pattern gives a plain bundle
      // segment; any other pattern gives a hatched one.
      Core.Appearance.Pattern pattern;
      if(HasSurfaceProtection)
        {
        pattern = SurfaceProtection.GetPattern();
        }
      else
        {
        pattern = GetPattern();
        }

      if(!CableDrawingUtilities.IsNullOrEmpty(pattern))
        return new R2DcHatchedControlPathSegment(pattern);

      return new R2DCBundle();
      }

    /// <summary>
    /// Gets a bool, which indicates whether the property with the given name should be visible in the PropertyGrid.
    /// </summary>
    /// <param name="propertyName">Is the name of the property.</param>
    /// <returns>True, if the class should be visible, otherwise false.</returns>
    public override bool ShowProperty(string propertyName)
      {
      // These properties are always hidden for bundles, protected or not.
      if(propertyName == nameof(FullDt) ||
          propertyName == nameof(P8Exportable))
        return false;

      if(propertyName == nameof(Color))
        return false;

      if(HasSurfaceProtection)
        {
        // These checks use string literals while the else branch uses nameof. A rename on the
        // property side breaks only this branch, and nothing flags it.
        if(propertyName == "Supplier")
          return true;

        if(propertyName == "Manufacturer")
          return true;

        // Per-item cost and weight are hidden. Only the per-unit values from the protection are
        // shown.
        if(propertyName == "CostPerItem")
          return false;

        if(propertyName == "WeightPerItem")
          return false;

        if(propertyName == "BundleName")
          return true;

        if(propertyName == "SurfaceProtectionName")
          return true;

        if(propertyName == "Name_RO")
          return false;

        // Only the names listed in _bundleProtectionProperties are looked up in
        // _bundleProtectionsProperties, so each protection type shows just its own detail fields.
        // The indexer throws KeyNotFoundException when SurfaceProtectionType is UNKNOWN, because
        // the map has no entry for it. A new protection subclass therefore needs both a case in
        // SurfaceProtectionType and a row in the map.
        if(_bundleProtectionProperties.Contains(propertyName))
          return _bundleProtectionsProperties[SurfaceProtectionType].Contains(propertyName);

        // Library properties are shown only while a protection supplies them. Without one they are
        // hidden further down.
        if(IsMyLibraryProperty(propertyName) != null)
          return true;
        }
      else
        {
        if(propertyName == nameof(Supplier))
          return false;

        if(propertyName == nameof(Manufacturer))
          return false;

        if(propertyName == nameof(BundleName))
          return false;

        if(propertyName == nameof(SurfaceProtectionName))
          return false;

        if(propertyName == nameof(Name_RO))
          return true;

        if(propertyName == nameof(SurfaceProtectionColor))
          return false;

        if(_bundleProtectionProperties.Contains(propertyName))
          return false;
        }

      // A direction override only makes sense on a single segment that is a main edge.
      if(propertyName == nameof(OverriddenDirection))
        return Segments.Count() == 1 && CableDrawingUtilities.IsControlPathMainEdge(this);

      if(IsMyLibraryProperty(propertyName) != null)
        return false;

      return base.ShowProperty(propertyName);
      }

    /// <summary>
    /// Copies properties from another BaseOccurrence instance to this one.
    /// </summary>
    /// <param name="sourceOccurrence">The source BaseOccurrence instance to copy properties from.</param>
    public override void CopyProperties(BaseOccurrence sourceOccurrence)
      {
      base.CopyProperties(sourceOccurrence);
      if(sourceOccurrence is OccBundle sourceBundle)
        {
        if(sourceBundle.HasMaterial)
          {
          // The material override takes priority over the original. The bundle color is copied
          // only when there is no protection, since a protection supplies the color itself.
          var material = sourceBundle?.Material_UI.Override as Core.Appearance.Material ?? sourceBundle?.Material_UI.Original as Core.Appearance.Material;
          if(material != null)
            {
            if(material.Diffuse.HasValue && HasSurfaceProtection == false)
              _multiColor = new FlexMultiColor(material.Diffuse.Value);
            }
          }

        ElClass = sourceBundle.ElClass;
        }
      }

    /// <summary>
    /// Gets the corresponding DisplayConfiguration element or null.
    /// </summary>
    /// <param name="displayConfig">The DisplayConfiguration instance.</param>
    public override DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig)
      {
      if(displayConfig == null)
        return null;

      // The cast result is not null-checked, so a configuration that is not a cable drawing one
      // throws here.
      return displayConfig.AsCableDrawingDisplayConfiguration.Bundle;
      }

    /// <summary>
    /// Indicates whether the occurrence is visible.
    /// </summary>
    public override bool Visible
      {
      get { return base.Visible; }
      set { base.Visible = value; }
      }

    /// <summary>
    /// Indicates whether the occurrence is visible (by User).
    /// </summary>
    public override bool VisibleByUser
      {
      get { return base.VisibleByUser; }
      set { base.VisibleByUser = value; }
      }

    /// <summary>
    /// Gets or sets the occurrence's layer id.
    /// </summary>
    public override string LayerId
      {
      get
        {
        // A protected bundle reads and writes its layer on the protection, which can be shared by
        // several bundles. Writing the layer here therefore moves all of them.
        if(HasSurfaceProtection)
          return SurfaceProtection.LayerId;

        return base.LayerId;
        }
      set
        {
        if(HasSurfaceProtection)
          SurfaceProtection.LayerId = value;
        else
          base.LayerId = value;
        }
      }

    /// <summary>
    /// Sets the visibility of the renderable of this occurrence.
    /// </summary>
    /// <param name="visible">True for visible, false for invisible.</param>
    protected override void SetVisibility(bool visible)
      {
      // The document is marked dirty before anything else, so the change is recorded even if there
      // is no renderable to update.
      SetDocumentDirty();

      var renderable = GetRenderable();
      if(renderable != null)
        SetRndrsVisibility(renderable, visible);

      _visible = visible;
      }

    bool IUserBendableControlPath.IsNotBundledBetween(BaseOccurrence point1, BaseOccurrence point2)
      {
      return CableDrawingUtilities.IsNotBundledBetween(this, point1, point2);
      }

    #region Functions & Methods

    /// <summary>
    /// Sets the layer id <see cref="string">string</see>.
    /// </summary>
    /// <param name="id">New occurrence <see cref="string">layer id</see>.</param>
    public void SetLayerId(string id)
      {
      // This writes the bundle's own field even when a protection exists. This differs from the
      // LayerId setter, which sends the value to the protection. It also moves the renderable to
      // the new layer.
      _layerId = id;
      CableDrawing.LayerMan.ChangeRndrLayer(id, this);
      }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the overriden direction of the control path occurrences. 
    /// This property only exists for single edge control paths and for full roundsections that consist of two pie section forming an edge.
    /// </summary>
    [ApiProperty(ApiName = "OverriddenDirection",
        DocumentationFile = "../../Documentation/docsOccProperties.xml",
        DocumentationPath = "docs/members[@name='Properties']/OverriddenDirection/*",
        PropertyType = "ApiBendEdgeDirection",
        Style = PropertyStyle.WriteOnly,
        NullCheckEnabled = false,
        DataRequest = ApiDataReaderRequest.None)]
    [Editable(Name = "pgnOutlineType",
        Description = "pgdOutlineType",
        Category = "pgcAppearance",
        Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.BendPicker")]
    public DirectionEnum OverriddenDirection
      {
      get
        {
        // With zero or several segments this gives Unset; only a single segment is read.
        return ControlPathSegments.SingleOrDefaultSafe()?.OverriddenDirection ?? DirectionEnum.Unset;
        }
      set
        {
        CableDrawingUtilities.ChangeOverridenDirection(this, value);
        }
      }

    /// <summary>
    /// Gets all bundles with the same surface protection as this bundle.
    /// </summary>
    public virtual IEnumerable<OccCBundle> BundlesWithSameSurfaceProtection
      {
      get
        {
        if(HasSurfaceProtection)
          {
          // Bundles are compared by ID, not by reference, to leave this one out. The result is
          // lazy, so it reflects ParentBundles at the time it is enumerated.
          string thisID = ID;
          var otherBundles = SurfaceProtection.ParentBundles.Where(otherBundle => otherBundle.ID != thisID);

          foreach(var bundle in otherBundles)
            yield return bundle;
          }
        }
      }

    /// <summary>
    /// Gets the bundles name as it should be displayed in the TreeView. When this bundle has a surface protection this is the
    /// presentable name of the protection, otherwise this is the name of the bundle.
    /// </summary>
    public override string TreeViewName
      {
      get
        {
        if(HasSurfaceProtection)
          return SurfaceProtection.TreeViewName;

        return base.TreeViewName;
        }
      }

    /// <summary>
    /// Gets the surface protections <see cref="FlexColor"/> or this bundle when it has no surface protection.
    /// </summary>
    public override FlexColor RenderColor
      {
      get
        {
        if(HasSurfaceProtection)
          return SurfaceProtection.RenderColor;

        return base.RenderColor;
        }
      }

    /// <summary>
    /// Gets the type of the surface protection.
    /// </summary>
    public OCC_TYPE SurfaceProtectionType
      {
      get
        {
        OccCBundleProtection protection = SurfaceProtection;
        switch(protection)
          {
          case OccCLoom loom:
            return OCC_TYPE.cLOOM;

          case OccCBraidedSleeve braidedSleeve:
            return OCC_TYPE.cBRAIDEDSLEEVE;

          case OccCFlexTubing flexTube:
            return OCC_TYPE.cFLEXTUBING;

          case OccCShrinkTubing shrinkTube:
            return OCC_TYPE.cSHRINKTUBING;

          // This case has to stay after the loom, sleeve and tubing cases. A pattern switch takes
          // the first match, so if any of those types derive from OccCSurfaceProtection, moving
          // this case up would report them all as cSURFACEPROTECTION.
          case OccCSurfaceProtection surfaceProtection:
            return OCC_TYPE.cSURFACEPROTECTION;

          case OccCWrapTape wrapTape:
            return OCC_TYPE.cWRAPTAPE;

          default:
            return OCC_TYPE.UNKNOWN;
          }
        }
      }

    /// <summary>
    /// Gets whether or not the the bundle has a protection.
    /// </summary>
    public bool HasSurfaceProtection
      {
      // HasSurfaceProtection and SurfaceProtection each call the lookup on their own, so code that
      // uses both does the lookup twice. The two results can also differ if the protection changes
      // in between.
      get { return CableDrawingUtilities.BundleGetBundleProtection(this) != null; }
      }

    /// <summary>
    /// If the bundle has a surface protection this will return the <see cref="OccCBundleProtection"/>. If the bundle has no surface
    /// protection this will return null.
    /// </summary>
    public OccCBundleProtection SurfaceProtection
      {
      get { return CableDrawingUtilities.BundleGetBundleProtection(this); }
      }

    /// <summary>
    /// Gets the bundles type as it should be displayed in the TreeView. When this bundle has a surface protection this is the
    /// presentable type of the protection, otherwise this is the type of the bundle.
    /// </summary>
    public override OCC_TYPE TreeViewType
      {
      get
        {
        if(HasSurfaceProtection)
          return SurfaceProtection.TreeViewType;

        // _type is returned directly rather than through the base class, so an unprotected bundle
        // always shows as cBUNDLE.
        return _type;
        }
      }

    /// <summary>
    /// Gets whether or not a control path occurrence is a content-holding control path.
    /// </summary>
    public override bool IsContentControlPath
      {
      get
        {
        return true;
        }
      }

    /// <summary>
    /// Gets this control path converted to a <see cref="IControlPathWithContent"/> interface.
    /// </summary>
    public override IControlPathWithContent AsControlPathWithContent
      {
      get
        {
        return this;
        }
      }

    /// <summary>
    /// Gets the control paths that are direct content of this control path.
    /// </summary>
    public virtual IEnumerable<OccCControlPath> DirectContent
      {
      get
        {
        return CableDrawingUtilities.CpathGetDirectContent(this);
        }
      }

    /// <summary>
    /// Gets the control paths that are direct- and indirect content of this control path.
    /// </summary>
    public virtual IEnumerable<OccCControlPath> AllContent
      {
      get
        {
        return CableDrawingUtilities.CpathGetAllContent(this);
        }
      }
    #endregion

    #region Properties used to reflect library properties

    /// <summary>Gets or sets the name of the occurrence.</summary>
    public override string Name
      {
      get { return base.Name; }
      set { base.Name = value; }
      }

    /// <summary>
    /// Gets or sets whether or not the display configuration should be avoided when applied.
    /// </summary>    
    [Editable(
       Name = "pgnAvoidApplyDisplayConfiguration",
       Description = "pgdAvoidApplyDisplayConfiguration",
       Category = "pgcAdvanced")]
    public override bool AvoidApplyDisplayConfiguration
      {
      get
        {
        return base.AvoidApplyDisplayConfiguration;
        }
      set
        {
        base.AvoidApplyDisplayConfiguration = value;
        // The flag is copied to the protection so that both are handled the same way when a
        // configuration is applied. It is written only when it differs, which avoids a needless
        // set.
        if(HasSurfaceProtection)
          {
          if(SurfaceProtection.AvoidApplyDisplayConfiguration != value)
            SurfaceProtection.AvoidApplyDisplayConfiguration = value;
          }
        }
      }

    /// <summary>
    /// Gets or sets the Layer of the occurrence.
    /// </summary>
    [Editable(
       Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.LayerEditor",
       Name = "pgnLayer",
       Description = "pgdLayer",
       Category = "pgcGeneral")]
    [ForceRefresh]
    public override LayerDataStorage Layer_UI
      {
      get
        {
        // A new wrapper is built on each read. Edits to the returned object have no effect until
        // it is assigned back.
        var layer = new LayerDataStorage(CableDrawing.LayerMan);
        if(HasSurfaceProtection)
          layer.LayerId = SurfaceProtection.LayerId;
        else
          layer.LayerId = _layerId;

        return layer;
        }
      set
        {
        // A null value or a null LayerId is ignored, so the layer cannot be cleared this way.
        // Unlike SetLayerId, this does not move the renderable.
        if(value != null && value.LayerId != null)
          {
          if(HasSurfaceProtection)
            SurfaceProtection.LayerId = value.LayerId;
          else
            _layerId = value.LayerId;
          }
        }
      }

    /// <summary>
    /// Gets the bundle protections name.
    /// </summary>
    [Editable(
       Name = "pgnName",
       Description = "pgdName",
       Category = "pgcGeneral")]
    public string SurfaceProtectionName
      {
      get
        {
        if(HasSurfaceProtection)
          return SurfaceProtection.Name;

        return string.Empty;
        }
      }    

    /// <summary>
    /// Gets the bundles name.
    /// </summary>
    [Editable(
       Name = "pgnNameBundle",
       Description = "pgdNameBundle",
       Category = "pgcGeneral")]
    public string BundleName
      {
      get { return base.Name_RO; }
      }

    /// <summary>
    /// Gets the bundles color.
    /// </summary>
    [Editable(
       Name = "pgnColor",
       Description = "pgdColor",
       Category = "pgcAppearance")]
    public override FlexColor ColorMajor
      {
      get
        {
        if(HasSurfaceProtection)
          {
          // When color is not applied, black is shown instead of the stored color. The
          // protection's flag decides this when a protection exists, otherwise the bundle's own
          // flag does.
          if(!SurfaceProtection.ApplyColor)
            return FlexColor.Black;

          return SurfaceProtection.ColorMajor;
          }

        if(!ApplyColor)
          return FlexColor.Black;

        return base.ColorMajor;
        }
      set
        {
        // Both the protection and the bundle are written, so the bundle keeps the color if the
        // protection is later removed.
        if(HasSurfaceProtection)
          SurfaceProtection.ColorMajor = value;

        base.ColorMajor = value;
        }
      }

    /// <summary>
    /// Gets the protections color or this bundles if no protection exists.
    /// </summary>
    [Editable(
       Name = "pgnSurfaceProtectionColor",
       Description = "pgdSurfaceProtectionColor",
       Category = "pgcGeneral",
       ReadOnly = true)]
    public FlexColor SurfaceProtectionColor
      {
      get
        {
        if(HasSurfaceProtection)
          return SurfaceProtection.SurfaceProtectionColor;

        // Without a protection this falls back to the bundle's own Color.
        return Color;
        }
      }

    /// <summary>
    /// Gets the supplier of this bundles protection.
    /// </summary>
    [Editable(
       Name = "pgnSupplierID",
       Description = "pgdSupplierID",
       Category = "pgcAdvanced",
       ReadOnly = true)]
    public override string Supplier
      {
      get
        {
        if(HasSurfaceProtection)
          {
          return SurfaceProtection.Supplier;
          }

        return string.Empty;
        }
      }

    /// <summary>
    /// Gets the manufacturer of this bundles protection.
    /// </summary>
    [Editable(
       Name = "pgnManufacturerID",
       Description = "pgdManufacturerID",
       Category = "pgcAdvanced",
       ReadOnly = true)]
    public override string Manufacturer
      {
      get
        {
        if(HasSurfaceProtection)
          {
          return SurfaceProtection.Manufacturer;
          }

        return string.Empty;
        }
      }

    /// <summary>
    /// Gets the weight of this bundles protection.
    /// </summary>
    [Editable(
       Name = "pgnWeightPerUnit",
       Description = "pgdWeightPerUnit",
       Category = "pgcAdvanced",
       UnitClass = UNIT_CLASS.MASS_PER_LENGTH)]
    public override ValueHolder WeightPerUnit
      {
      get
        {
        if(HasSurfaceProtection)
          {
          return SurfaceProtection.WeightPerUnit;
          }

        // Library-derived values are Invalid when there is no protection, because a bare bundle
        // has no library part of its own.
        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets the cost of this bundles protection.
    /// </summary>
    [Editable(
       Name = "pgnCostPerUnit",
       Description = "pgdCostPerUnit",
       Category = "pgcAdvanced",
       UnitClass = UNIT_CLASS.COST_PER_LENGTH)]
    public override ValueHolder CostPerUnit
      {
      get
        {
        if(HasSurfaceProtection)
          {
          return SurfaceProtection.CostPerUnit;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets the maximum temperature this bundle protection can resist.
    /// </summary>
    [Editable(
       Name = "pgnTemperature",
       Description = "pgdTemperature",
       Category = "pgcAdvanced",
       UnitClass = UNIT_CLASS.TEMPERATURE,
       ReadOnly = true)]
    public override ValueHolder Temperature
      {
      get
        {
        if(HasSurfaceProtection)
          {
          return SurfaceProtection.Temperature;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets the minimum order quantity.
    /// </summary>
    [Editable(
       Name = "pgnMinimumOrderQuantity",
       Description = "pgdMinimumOrderQuantity",
       Category = "pgcAdvanced")]
    public override ValueHolder MinimumOrderQuantity
      {
      get
        {
        if(HasSurfaceProtection)
          {
          return SurfaceProtection.MinimumOrderQuantity;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets or sets the description of the ManufacturingColor.
    /// </summary>
    [Editable(
       Name = "pgnManufacturingColor",
       Description = "pgdManufacturingColor",
       Category = "pgcAdvanced",
       UnitClass = UNIT_CLASS.NONE)]
    public override ValueHolder ManufacturingColor
      {
      get
        {
        if(HasSurfaceProtection)
          {
          return SurfaceProtection.ManufacturingColor;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets the occurrences lead time.
    /// </summary>
    [Editable(
       Name = "pgnLeadTime",
       Description = "pgdLeadTime",
       Category = "pgcAdvanced",
       UnitClass = UNIT_CLASS.TIME)]
    public override ValueHolder LeadTime
      {
      get
        {
        if(HasSurfaceProtection)
          {
          return SurfaceProtection.LeadTime;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets the bundle protections whole thickness.
    /// </summary>
    [Editable(
       Name = "pgnThickness",
       Description = "pgdThickness",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.LENGTH,
       ReadOnly = true)]
    public ValueHolder WrapTypeThickness_VH
      {
      get
        {
        // Testing the type first makes the as-cast below non-null.
        if(SurfaceProtectionType == OCC_TYPE.cWRAPTAPE)
          {
          return (SurfaceProtection as OccCWrapTape).WrapTypeThickness_VH;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets the bundle protections width.
    /// </summary>
    [Editable(
       Name = "pgnWidth",
       Description = "pgdWidth",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.LENGTH,
       ReadOnly = true)]
    public ValueHolder WrapTypeWidth_VH
      {
      get
        {
        if(SurfaceProtectionType == OCC_TYPE.cWRAPTAPE)
          {
          return (SurfaceProtection as OccCWrapTape).WrapTypeWidth_VH;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets the bundle protections OverLap width.
    /// </summary>
    [Editable(
       Name = "pgnOverlapLength",
       Description = "pgdOverlapLength",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.LENGTH,
       ReadOnly = true)]
    public ValueHolder OverlapLength_VH
      {
      get
        {
        if(SurfaceProtectionType == OCC_TYPE.cWRAPTAPE)
          {
          return (SurfaceProtection as OccCWrapTape).OverlapLength_VH;
          }

        return ValueHolder.Invalid;
        }
      // The setter does nothing, so edits from the property grid are dropped. The value always
      // comes from the protection.
      set
        {
        }
      }

    /// <summary>
    /// Gets the percentage of the OverLap.
    /// </summary>
    [Editable(
       Name = "pgnOverlapRatio",
       Description = "pgdOverlapRatio",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.PERCENT,
       ReadOnly = true)]
    public ValueHolder OverlapRatio_VH
      {
      get
        {
        if(SurfaceProtectionType == OCC_TYPE.cWRAPTAPE)
          {
          return (SurfaceProtection as OccCWrapTape).OverlapRatio_VH;
          }

        return ValueHolder.Invalid;
        }
      set
        {
        }
      }

    /// <summary>
    /// Gets the bundle protections inner diameter.
    /// </summary>
    [Editable(
       Name = "pgnInnerDiameter",
       Description = "pgdInnerDiameter",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.LENGTH,
       ReadOnly = true)]
    public ValueHolder InnerDiameter_VH
      {
      get
        {
        if(SurfaceProtectionType == OCC_TYPE.cFLEXTUBING)
          {
          return (SurfaceProtection as OccCFlexTubing).InnerDiameter_VH;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets the bundle protections bending radius.
    /// </summary>
    [Editable(
       Name = "pgnMaxBendRadius",
       Description = "pgdMaxBendRadius",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.LENGTH,
       ReadOnly = true)]
    public ValueHolder MinBendRadius_VH
      {
      get
        {
        if(SurfaceProtectionType == OCC_TYPE.cFLEXTUBING)
          {
          return (SurfaceProtection as OccCFlexTubing).MinBendRadius_VH;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets the maximum fill ratio allowed by the tubes library.
    /// </summary>
    [Editable(
       Name = "pgnFillRatioMax",
       Description = "pgdFillRatioMax",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.PERCENT,
       ReadOnly = true)]
    public ValueHolder FillRatioMax_VH
      {
      get
        {
        if(SurfaceProtectionType == OCC_TYPE.cFLEXTUBING)
          {
          return (SurfaceProtection as OccCFlexTubing).FillRatioMax_VH;
          }

        return ValueHolder.Invalid;
        }
      set
        {
        }
      }

    /// <summary>
    /// Gets the current fill ratio of the bundle.
    /// </summary>
    [Editable(
       Name = "pgnFillRatio",
       Description = "pgdFillRatio",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.PERCENT,
       ReadOnly = true)]
    public virtual ValueHolder CurrentlyFillRatio_VH
      {
      get
        {
        if(SurfaceProtectionType == OCC_TYPE.cFLEXTUBING)
          {
          return (SurfaceProtection as OccCFlexTubing).CurrentlyFillRatio_VH;
          }

        return ValueHolder.Invalid;
        }
      set
        {
        }
      }
    /// <summary>
    /// Gets the bundle protections diameter.
    /// </summary>
    [Editable(
       Name = "pgnDiameter",
       Description = "pgdDiameter",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.LENGTH,
       ReadOnly = true)]
    public ValueHolder Diameter_UI
      {
      get
        {
        // Here the type is tested with a cast instead of SurfaceProtectionType. A subclass of
        // OccCShrinkTubing still matches, even one that the switch sorts under another type.
        if((SurfaceProtection as OccCShrinkTubing) != null)
          {
          return (SurfaceProtection as OccCShrinkTubing).Diameter_UI;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets the shrink diameter of the bundle protection.
    /// </summary>
    [Editable(Name = "pgnShrinkDiameter",
       Description = "pgdShrinkDiameter",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.LENGTH,
       ReadOnly = true)]
    public ValueHolder ShrinkDiameter_UI
      {
      get
        {
        if((SurfaceProtection as OccCShrinkTubing) != null)
          {
          return (SurfaceProtection as OccCShrinkTubing).ShrinkDiameter_UI;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets the length correction of the shrink tube.
    /// </summary>
    [Editable(Name = "pgnLengthCorrection",
       Description = "pgdLengthCorrection",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.PERCENT,
       ReadOnly = true)]
    public ValueHolder LengthCorrection_UI
      {
      get
        {
        // Shrink tubing and braided sleeve both list LengthCorrection_UI in the map, so this
        // getter has to serve both types. Shrink tubing is checked first and wins if an object
        // matches both casts.
        if(HasSurfaceProtection)
          {
          if((SurfaceProtection as OccCShrinkTubing) != null)
            {
            return (SurfaceProtection as OccCShrinkTubing).LengthCorrection_UI;
            }
          else if((SurfaceProtection as OccCBraidedSleeve) != null)
            {
            return (SurfaceProtection as OccCBraidedSleeve).LengthCorrection_UI;
            }
          else
            {
            return ValueHolder.Invalid;
            }
          }

        return ValueHolder.Invalid;
        }
      set
        {
        }
      }
    /// <summary>
    /// Gets the Loom's Wall Thickness.
    /// </summary>
    [Editable(
       Name = "pgnThickness",
       Description = "pgdThickness",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.LENGTH,
       ReadOnly = true)]
    public ValueHolder Thickness_UI
      {
      get
        {
        if(SurfaceProtectionType == OCC_TYPE.cLOOM)
          {
          return (SurfaceProtection as OccCLoom).Thickness_UI;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets the max diameter of the loom.
    /// </summary>
    [Editable(
       Name = "pgnMaxDiameter",
       Description = "pgdMaxDiameter",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.LENGTH,
       ReadOnly = true)]
    public ValueHolder MaxDiameter_UI
      {
      get
        {
        if(SurfaceProtectionType == OCC_TYPE.cLOOM)
          {
          return (SurfaceProtection as OccCLoom).MaxDiameter_UI;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets the braided sleeve's diameter interval.
    /// </summary>
    [Editable(
       Name = "pgnDiameterInterval",
       Description = "pgdDiameterInterval",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.LENGTH,
       ReadOnly = true)]
    public ValueHolder DiameterInterval_UI
      {
      get
        {
        if(SurfaceProtectionType == OCC_TYPE.cBRAIDEDSLEEVE)
          {
          return (SurfaceProtection as OccCBraidedSleeve).DiameterInterval_UI;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets how dense the braidMesh is.
    /// </summary>
    [Editable(
       Name = "pgnDensity",
       Description = "pgdDensity",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.NONE,
       ReadOnly = true)]
    public ValueHolder Density_UI
      {
      get
        {
        if(SurfaceProtectionType == OCC_TYPE.cBRAIDEDSLEEVE)
          {
          return (SurfaceProtection as OccCBraidedSleeve).Density_UI;
          }

        return ValueHolder.Invalid;
        }
      }

    /// <summary>
    /// Gets information about the bundle protections crossing.
    /// </summary>
    [Editable(Name = "pgnCrossing",
       Description = "pgdCrossing",
       Category = "pgcGeneral",
       UnitClass = UNIT_CLASS.NONE,
       ReadOnly = true)]
    public ValueHolder Crossing_UI
      {
      get
        {
        if(SurfaceProtectionType == OCC_TYPE.cBRAIDEDSLEEVE)
          {
          return (SurfaceProtection as OccCBraidedSleeve).Crossing_UI;
          }

        return ValueHolder.Invalid;
        }
      }

    #endregion Properties used to reflect library properties
    }
  }
