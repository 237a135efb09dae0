/*
 * Holds one library part: its standard properties as separate Property fields, a general
 * PropertyCollection, part names, views with preview images, attached documents and used
 * materials. ExportGenericPart copies all of this into a GenericPart. ImportGenericPart reads it
 * back and replaces each dedicated field only when the GenericPart carries that property, so
 * missing ones keep the defaults set in InitClass. Storage is reached through a file id opened for
 * the entity's GuidVer. The parameterless Load, LoadViews, LoadUsedMaterials and the two-argument
 * OpenAttachedDocument open and close that id themselves; the overloads that take a fid expect the
 * caller to have opened it already. Loaded, PreviewLoaded and a non-null _materials stop repeated
 * loads, and subclasses adjust behaviour through InitClass, CanHaveBOMInfo, IsNotCountable,
 * CategoryType and the virtual Save and Load.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Common;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Interfaces;
using System.Drawing.Imaging;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence.Serialization;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Library.Exceptions;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Utils;

using QUADATO.Harness.Core.Serialization.Managers;

namespace QUADATO.Harness.Core.LibEntities {
  /// <summary>
  /// Represents an entity, that can be managed in the Library
  /// </summary>
  public class LibEntity : LibEntLinkHolder, ILibEntity 
  {
    /// <summary>
    /// Sentinel for "no storage file open". Storage calls fall back to it when StorageRead is null,
    /// and callers test for it in different ways: Load requires a value above 0, LoadViews rejects
    /// values of 0 or less, and LoadUsedMaterials compares with -1 only.
    /// </summary>
    public const int InvalidFid = -1;

    protected ViewList _views;
    protected PropertyCollection _properties;
    protected PartNameList _partnames;
    private string _guid;
    private Category _category;
    /// <summary>
    /// These dedicated properties are kept outside _properties. ExportGenericPart adds them to the
    /// exported property list, and ImportGenericPart picks them back out by PropID through
    /// SetUpProperty.
    /// </summary>
    private Props.Property _inBOM;
    private Props.Property _cost;
    private Props.Property _weight;
    private Props.Property _family;
    private Props.Property _status;
    private Props.Property _owner;
    private Props.Property _lastModifiedBy;
    private Props.Property _erp;
    private Props.Property _desc;
    private Props.Property _lastUpdate;
    private Props.Property _created;
    private Props.Property _leadTime;
    private Props.Property _temperatureRange;
    private Props.Property _manufacturingColor;
    private Props.Property _minOrderQuantity;
    private string _groupId;
    /// <summary>
    /// When true, SavePreviewImageAfterQuadatoImport returns at once and renders no preview.
    /// </summary>
    private bool _avoidSavingPreviewAfterQuadatoImport;

    public Props.Property Created {
      get { return _created; }
      set { _created = value; }
    }

    public Props.Property Cost {
      get { return _cost; }
      set { _cost = value; }
    }

    public Props.Property Weight {
      get { return _weight; }
      set { _weight = value; }
    }

    public Props.Property Owner {
      get { return _owner; }
      set { _owner = value; }
    }

    public Props.Property LastModifiedBy {
      get { return _lastModifiedBy; }
      set { _lastModifiedBy = value; }
    }

    public PartNameList PartNames {
      get { return _partnames; }
    }

    /// <summary>
    /// Part number is the Name of the first entry in PartNames, or an empty string when there are
    /// no entries.
    /// </summary>
    public string PartNumber {
      get {
        if (this.PartNames == null || this.PartNames.Count == 0) {
          return string.Empty;
        }
        return this.PartNames[0].Name;
      }
      set {
        // Null or empty values are ignored, so an existing part number cannot be cleared through
        // this setter.
        if (string.IsNullOrEmpty(value)) {
          return;
        }
        
        if (this.PartNames == null) {
          this._partnames = new PartNameList(){{
          value, PartnameType.Internal, "*"}};
          return;
        }

        if (_partnames.Count == 0) {
          _partnames.Add(value, PartnameType.Internal, "*");
        } else {
          // Entry 0 is replaced outright as an Internal name. If that entry was of another type,
          // for example Supplier, it is lost, and Manufacturer no longer finds its company.
          _partnames[0] = new PartnameValue(value, PartnameType.Internal, "*");
        }
      }
    }

    
    /// <summary>
    /// Initial Variant for every entity. ImportGenericPart overwrites it with the GenericPart's
    /// value.
    /// </summary>
    public const string DefaultVariantId = "1";
    string _variant = DefaultVariantId;
    public string Variant {
      get { return _variant; }
      set { _variant = value; }
    }

    public string PartNameWithVariant {
      get {
        // Formatting is delegated to GenericPart, which also receives IsVariant and so decides
        // whether the variant appears in the result.
        return GenericPart.FormatPartNumberWithVariant(this.PartNumber, this.Variant, this.IsVariant);
      }
    }

    bool _isVariant;

    public bool IsVariant {
      get { return _isVariant; }
      set { _isVariant = value; }
    }

    /// <summary>
    /// Unlike the other standard properties, Version lives inside the Properties collection. The
    /// getter asserts that the entry exists, so reading it before InitClass has run fails.
    /// </summary>
    public Props.Property Version {
      get { return this.Properties[FLEX_PROPERTY.VERSION].AssertNotNull("Object is unexpectedly NULL"); }
      set { this.Properties[FLEX_PROPERTY.VERSION] = value; }
    }

    public int VersionNum {
      // The numeric value is truncated to int. The setter swaps in a whole new ValueHolder built
      // by Utils.GetVersionVH rather than changing the current one.
      get { return (int)this.Version.ValueHolder.NumVal; }
      set { this.Version.ValueHolder = Utils.Utils.GetVersionVH(value); }
    }

    /// <summary>
    /// Gets or sets the GUID.
    /// </summary>
    public string GUID {
      get { return _guid; }
      set { _guid = value; }
    }

    public GUIDVer GuidVer {
      get { 
        // A new GUIDVer is built on every read, so changing the returned object does not change
        // the entity. The setter writes GUID first and then VersionNum, which needs the Version
        // property to exist.
        return new GUIDVer(this._guid, this.VersionNum);
      }
      set {
        this.GUID = value.GUID;
        this.VersionNum = value.Version;
      }
    }

    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    /// <value>The description.</value>
    public Props.Property Description {
      get { return _desc; }
      set { _desc = value; }
    }

    /// <summary>
    /// Gets or sets the category.
    /// </summary>
    /// <value>The category.</value>
    public Category Category {
      get { return this._category; }
      set { this._category = value; }
    }

    /// <summary>
    /// Gets the prop list
    /// </summary>
    /// <value>The props.</value>
    public PropertyCollection Properties {
      get { return _properties; }
    }

    public IEnumerable<Props.Property> PropertiesUserDefined {
      // Filtering of user-defined entries is left to PropertyCollection.GetUserDefinedProperties.
      get { return this.Properties.GetUserDefinedProperties(); }
    }

    /// <summary>
    /// Gets the is in BOM value.
    /// </summary>
    /// <value>The In_BOM.</value>
    public Props.Property InBOM {
      get {
        return this._inBOM;
      }
      set {
        this._inBOM = value;
      }
    }

    /// <summary>
    /// Gets the family.
    /// </summary>
    /// <value>The family.</value>
    public Props.Property Family {
      get { return this._family; }
      set { this._family = value; }
    }

    /// <summary>
    /// Specify the status of the current version.
    /// </summary>
    /// <value>The version status.</value>
    public Props.Property Status {
      get { 
        return this._status;
      }
      set { 
        this._status = value;
      }
    }

    /// <summary>
    /// Shows the last update (date and time) of this entity.
    /// </summary>
    /// <value>The last update.</value>
    public Props.Property LastUpdate {
      get { return this._lastUpdate; }
      set { _lastUpdate = value; }
    }

    public Props.Property Lead_Time {
      get { return _leadTime; }
      set { _leadTime = value; }
    }

    public Props.Property Manufacturing_Color {
      get { return _manufacturingColor; }
      set { _manufacturingColor = value; }
    }

    public Props.Property Min_Order_Quantity {
      get { return _minOrderQuantity; }
      set { _minOrderQuantity = value; }
    }

    public Props.Property Temperature {
      get { return _temperatureRange; }
      set { _temperatureRange = value; }
    }

    /// <summary>
    /// Gets the views.
    /// </summary>
    /// <value>The view list.</value>
    public ViewList Views {
      get { return this._views; }
    }

    public IEnumerable<GUIDVerLinkEntry> Alternative_Parts {
      get {
        // This iterator runs again on every enumeration and yields only link entries whose type is
        // AlternatePart.
        foreach (GUIDVerLinkEntry link in Links.GUIDVerLinkEntries) {
          if (link.Type == LinkType.AlternatePart) {
            yield return link;
          }
        }
      }
    }

    List<string> _tags;
    public List<string> Tags {
      // When _tags is null, a fresh empty list is returned and is not stored in _tags. InitClass
      // sets _tags to a list, so it is null only after null is assigned.
      get { if (_tags == null) { return new List<string>(); } return _tags; }
      set { _tags = value; }
    }

    public Props.Property ErpNumber {
      get { return _erp; }
      set { _erp = value; }
    }

    public bool Loaded {
      get; set;
    }

    public bool PreviewLoaded {
      get; set;
    }

    public string GroupId {
      get { return this._groupId; }
      set { this._groupId = value; }
    }

    public PartValidationState ValidationState { get; set; }
    public HashSet<PartValidationRule> FailedRules { get; private set; }

    /// <summary>
    /// Indicates whether the entity has heavy data stored with it (e.g. 
    /// big files).
    /// </summary>
    public virtual bool HasHeavyData {
      // Subclasses override this when they store large data; the base entity reports none.
      get {
        // Default implementation - there is no heavy data stored.
        return false;
      }
    }

    public virtual bool ImportP8Geometry {
      get { return false; }
    }

    public virtual CategoryType CategoryType { get { return CategoryType.None; } }

    public bool AvoidSavingPreviewAfterQuadatoImport {
      get { return _avoidSavingPreviewAfterQuadatoImport; }
      set { _avoidSavingPreviewAfterQuadatoImport = value; }
    }

    /// <summary>
    /// _views and _attachedDocuments are created here rather than in InitClass, so an override of
    /// InitClass that skips the base call still leaves them non-null.
    /// </summary>
    public LibEntity() {
      this._fid = InvalidFid;
      this._views = new ViewList();
      this._attachedDocuments = new AttachedDocInfoList();
      this.InitClass();
    }

    private int _fid = InvalidFid;

    /// <summary>
    /// The default constructor runs first, so every default from InitClass exists before the import
    /// replaces the values it finds.
    /// </summary>
    public LibEntity(GenericPart p) : this() {
      this.ImportGenericPart(p);
    }

    /// <summary>
    /// Runs from the base constructor, so overrides and the virtual calls inside it
    /// (CanHaveBOMInfo, IsNotCountable, CategoryType) execute before any derived constructor body.
    /// Version must be set before the GuidVer setter, because that setter writes VersionNum into
    /// the Version property.
    /// </summary>
    protected virtual void InitClass() {
      this._partnames = new PartNameList();
      this._properties = new PropertyCollection();
      // The BOM flag starts as the entity's own CanHaveBOMInfo result.
      this._inBOM = new Props.Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.BOM),
          new ValueHolder(CanHaveBOMInfo()));

      // Unit-based cost and weight definitions are used when the entity is not countable; per-item
      // ones are used otherwise. ImportGenericPart uses the same test when it picks imported
      // values.
      if (IsNotCountable()) {
        this._cost = new Props.Property(
          PropDefArray.Instance.GetProperty(FLEX_PROPERTY.COST_UNIT), true);
        this._weight = new Props.Property(
          PropDefArray.Instance.GetProperty(FLEX_PROPERTY.WEIGHT_UNIT), true);
      } else {
        this._cost = new Props.Property(
          PropDefArray.Instance.GetProperty(FLEX_PROPERTY.COST_ITEM), true);
        this._weight = new Props.Property(
          PropDefArray.Instance.GetProperty(FLEX_PROPERTY.WEIGHT_ITEM), true);
      }


      // A new entity is owned by and last modified by the current user.
      this._owner = new Props.Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.OWNER),
          new ValueHolder(IdentitySettings.CurrentUser));
      this._lastModifiedBy = new Props.Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.LAST_MODIFIED_BY),
          new ValueHolder(IdentitySettings.CurrentUser));

      this._erp = new Props.Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.ERP_NUMBER),
          new ValueHolder(""));

      this._family = new Props.Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.FAMILY),
          new ValueHolder(""));

      // Created and LastUpdate each call DateTime.Now separately, so the two timestamps can differ
      // slightly.
      this._created = new Props.Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.CREATED),
        new ValueHolder(DateTime.Now));

      this._lastUpdate = new Props.Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.LAST_MODIFIED),
          new ValueHolder(DateTime.Now));

      // The numeric value and the string value of the status are set separately. The string is the
      // localized InReview entry from the "Library" resources.
      this._status = new Props.Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.STATUS),
          new ValueHolder(4d));
      this._status.ValueHolder.StrVal = LRS.Instance.GetEnum<LibEntities.Enums.PartStatus>("Library", LibEntities.Enums.PartStatus.InReview);

      // Going through the Version setter stores this property inside _properties, not in a
      // dedicated field.
      this.Version = new Props.Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.VERSION));

      this._leadTime = new Props.Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.LEAD_TIME));
      this._leadTime.ValueHolder.StrVal = "";

      this._temperatureRange = new Props.Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.TEMPERATURE));
      // Temperature accepts only an upper bound. ImportGenericPart sets this again because an
      // imported property object replaces this one.
      this._temperatureRange.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.ONLY_UPPER;
      this._temperatureRange.ValueHolder.StrVal = "";

      this._manufacturingColor = new Props.Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.COLOR_CODE));
      this._manufacturingColor.ValueHolder.StrVal = "";

      // Minimum order quantity starts at numeric 1 with the matching text "1".
      this._minOrderQuantity = new Props.Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MIN_ORDER_QUANTITY),
          new ValueHolder(1d, "1"));

      this._groupId = string.Empty;
      this.ValidationState = PartValidationState.Valid;
      this.FailedRules = new HashSet<PartValidationRule>();

      this.Category = new Category(this.CategoryType);

      this.Description = PropDefArray.Instance.CreateProperty(FLEX_PROPERTY.DESCRIPTION, "");
      var g = default(Guid);
      // The GUID starts as the "N" format of default(Guid) paired with the version just set. It is
      // replaced when a GenericPart is imported or GUID is assigned.
      this.GuidVer = new GUIDVer(g.ToString("N"), this.VersionNum);

      this._tags = new List<string>();
      // These two counters are passed to exported GenericParts as PropsVersion and DataVersion and
      // are overwritten on import.
      _propsVersion = 9004;
      _dataVersion = 9007;
    }

    public virtual GenericPart ExportGenericPart() {
      // The GenericPart gets the general property collection, including Version and License, and
      // then each dedicated field is added on top.
      GenericPart p = new GenericPart(this.GUID, this.VersionNum);

      p.Category = this.Category;
      p.Properties.AddRange(this.Properties.Values);
      // Part names are cloned, and FailedRules and tags are copied into new collections, so
      // changing these on the GenericPart does not touch this entity.
      p.PartNames = this._partnames.Clone();
      p.Links = new Library.Collections.GUIDVerLinkEntryList(Links.GUIDVerLinkEntries);
      p.Variant = Variant;
      p.IsVariant = IsVariant;

      p.Properties.Add(this._family);
      p.Properties.Add(this._inBOM);
      p.Properties.Add(this._status);

      // Cost and weight are exported only when the entity carries BOM information. Whether the
      // unit or the item variant goes out follows IsNotCountable at construction time.
      if (CanHaveBOMInfo()) {
        p.Properties.Add(_cost);
        p.Properties.Add(_weight);
      }

      p.Properties.Add(this._created);
      p.Properties.Add(this._lastUpdate);
      p.Properties.Add(this._owner);
      p.Properties.Add(this._lastModifiedBy);
      p.Properties.Add(this._desc);
      p.Properties.Add(this._leadTime);
      p.Properties.Add(this._temperatureRange);
      p.Properties.Add(this._manufacturingColor);
      p.Properties.Add(this._minOrderQuantity);
      p.Tags = new Common.StringList(_tags);
      p.Properties.Add(_erp);
      p.GroupId = this.GroupId;
      p.ValidationState = ValidationState;
      p.FailedRules = new HashSet<PartValidationRule>(FailedRules);
      p.PropsVersion = _propsVersion;
      p.DataVersion = _dataVersion;

      return p;
    }

    public virtual void ImportGenericPart(GenericPart genericPart) {
      // GuidVer comes first and writes its version number into the current Version property. The
      // GenericPart's own VERSION property, when present, then replaces that property object
      // entirely.
      this.GuidVer = genericPart.GuidVer;
      this.Version = genericPart.Properties[FLEX_PROPERTY.VERSION] ?? this.Version;
      _propsVersion = genericPart.PropsVersion;
      _dataVersion = genericPart.DataVersion;

      // Family text always comes from the GenericPart. Its Tag is copied only when the GenericPart
      // has an actual FAMILY property.
      _family.ValueHolder.StrVal = genericPart.Family;
      if (genericPart.Properties[FLEX_PROPERTY.FAMILY] != null) {
        _family.Tag = genericPart.Properties[FLEX_PROPERTY.FAMILY].Tag;
      }

      this._category = genericPart.Category;

      // The existing BOM value holder is reset in place, not replaced, from the GenericPart's Bom
      // value.
      _inBOM.ValueHolder.SetUp(genericPart.Bom);

      //locals

      SetUpProperty(ref _status, FLEX_PROPERTY.STATUS, genericPart.Properties);
      // Each SetUpProperty call swaps the field to the GenericPart's property object when one
      // exists and otherwise keeps the InitClass default, so a GenericPart with no CREATED keeps
      // the construction time.
      SetUpProperty(ref _lastUpdate, FLEX_PROPERTY.LAST_MODIFIED, genericPart.Properties);
      SetUpProperty(ref _created, FLEX_PROPERTY.CREATED, genericPart.Properties);
      SetUpProperty(ref _owner, FLEX_PROPERTY.OWNER, genericPart.Properties);
      SetUpProperty(ref _lastModifiedBy, FLEX_PROPERTY.LAST_MODIFIED_BY, genericPart.Properties);
      SetUpProperty(ref _erp, FLEX_PROPERTY.ERP_NUMBER, genericPart.Properties);

      // When CanHaveBOMInfo is false, cost and weight keep their defaults. Otherwise
      // IsNotCountable decides whether the unit or the item properties are looked up.
      if (CanHaveBOMInfo()) {
        if (IsNotCountable()) {
          SetUpProperty(ref _weight, FLEX_PROPERTY.WEIGHT_UNIT, genericPart.Properties);
          SetUpProperty(ref _cost, FLEX_PROPERTY.COST_UNIT, genericPart.Properties);
        } else {
          SetUpProperty(ref _weight, FLEX_PROPERTY.WEIGHT_ITEM, genericPart.Properties);
          SetUpProperty(ref _cost, FLEX_PROPERTY.COST_ITEM, genericPart.Properties);
        }
      }

      SetUpProperty(ref _desc, FLEX_PROPERTY.DESCRIPTION, genericPart.Properties);
      SetUpProperty(ref _leadTime, FLEX_PROPERTY.LEAD_TIME, genericPart.Properties);
      SetUpProperty(ref _temperatureRange, FLEX_PROPERTY.TEMPERATURE, genericPart.Properties);
      SetUpProperty(ref _manufacturingColor, FLEX_PROPERTY.COLOR_CODE, genericPart.Properties);
      SetUpProperty(ref _minOrderQuantity, FLEX_PROPERTY.MIN_ORDER_QUANTITY, genericPart.Properties);

      // The collection is replaced with the imported properties, so any property not in the
      // generic part is dropped, except the version, which is kept.
      var version = this.Version;
      this.Properties.Clear();
      this.Properties.AddRange(genericPart.Properties.Values);
      if (genericPart.Properties[FLEX_PROPERTY.VERSION] == null) {
        this.Version = version;
      }

      // no view import from generic part.

      _partnames = genericPart.PartNames;
      // Part names, failed rules and links are taken by reference from the GenericPart, unlike the
      // copies made in ExportGenericPart.
      _variant = genericPart.Variant;
      _isVariant = genericPart.IsVariant;
      GroupId = genericPart.GroupId;
      ValidationState = genericPart.ValidationState;
      FailedRules = genericPart.FailedRules;
      Links.GUIDVerLinkEntries = genericPart.Links;

      // Imported temperature objects do not carry the upper-bound-only setting, so it is applied
      // again here.
      _temperatureRange.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.ONLY_UPPER;

      // A GenericPart without tags leaves the current tag list unchanged.
      if (genericPart.Tags != null) {
        _tags = new List<string>(genericPart.Tags);
      }
    }

    /// <summary>
    /// Resolves the enum to its PropID and replaces the referenced field only when the collection
    /// has that ID. An absent property leaves the caller's value untouched.
    /// </summary>
    protected void SetUpProperty(ref Props.Property P, FLEX_PROPERTY prop, PropertyCollection pc) {
      PropID pid = PropDefArray.Instance.GetPropID(prop);
      if (pc.ContainsKey(pid)) {
        P = pc[pid];
      }
    }

    /// <summary>
    /// With no LICENSE property or value holder, the decision falls back to Lamparna's global
    /// commercial check. Otherwise only the stored values "t" and "e" (trial and edu, as written by
    /// UpdateLicense) count as non-commercial. An empty string, which UpdateLicense writes for a
    /// commercial build, counts as commercial.
    /// </summary>
    private bool IsCommertial() {
      Props.Property licenceProp = this.Properties[FLEX_PROPERTY.LICENSE];
      if (licenceProp?.ValueHolder == null) {
        return Lamparna.Instance.IsCommercial();
      }
      string save = licenceProp.ValueHolder.StrVal;
      bool isCommertial = !(save == "t" || save == "e");
      return isCommertial;
    }

    public bool CanSaveInNonCommercial() {
      // Lamparna makes the decision from the commercial flag and the part number.
      return Lamparna.CanSaveInNonCommercial(IsCommertial(), this.PartNumber);
    }

    /// <summary>
    /// Update LICENSE (TRIAL, EDU, COMMERCIAL) property according to lampy type.
    /// </summary>
    public void UpdateLicense() {
      // The license text starts empty and becomes "t" for trial or "e" for edu. Edu is checked
      // second, so it wins when both report true.
      string save = string.Empty;

      bool isTrial = Lamparna.Instance.IsTrial();
      bool isEdu = Lamparna.Instance.IsEDU();

      // In a commercial build, the part must already read as commercial. A part marked "t" or "e"
      // fails this assertion before the license is overwritten.
      RedPillMod.Assert(!Lamparna.Instance.IsCommercial() || this.IsCommertial(), "dev.user", "Part was created in non-commertial version. Trying to save it in commertial version. This is forbidden", true);

      if (isTrial) {
        save = "t";
      }
      if (isEdu) {
        save = "e";
      }
      Props.Property Licence = PropDefArray.Instance.CreateProperty(FLEX_PROPERTY.LICENSE, save);

      // The LICENSE entry in Properties is replaced by a new property rather than updated.
      this.Properties[FLEX_PROPERTY.LICENSE] = Licence;
    }


    /// <summary>
    /// Fills the needed properties.
    /// </summary>
    /// <param name="list">The list.</param>
    public virtual void FillNeededProperties(List<FLEX_PROPERTY> list) {
    }

    /// <summary>
    /// Fills the supported properties.
    /// </summary>
    /// <param name="list">The list.</param>
    public virtual void FillSupportedProperties(List<FLEX_PROPERTY> list) {
      //adds the general properties
      list.AddRange(GetGeneralProperties(IsNotCountable(), false));
    }

    /// <summary>
    /// bomUnit chooses the unit or the per-item cost and weight, and bothBomProps adds both pairs.
    /// For example, (false, false) gives BOM, COST_ITEM and WEIGHT_ITEM followed by the 13 common
    /// properties, 16 in all; (x, true) gives 18.
    /// </summary>
    public static List<FLEX_PROPERTY> GetGeneralProperties(bool bomUnit, bool bothBomProps) {
      List<FLEX_PROPERTY> list = new List<FLEX_PROPERTY>();

      //the general properties
      list.Add(FLEX_PROPERTY.BOM);

      if (bomUnit || bothBomProps) {
        list.Add(FLEX_PROPERTY.COST_UNIT);
        list.Add(FLEX_PROPERTY.WEIGHT_UNIT);
      }

      if (!bomUnit || bothBomProps) {
        list.Add(FLEX_PROPERTY.COST_ITEM);
        list.Add(FLEX_PROPERTY.WEIGHT_ITEM);
      }
      list.Add(FLEX_PROPERTY.STATUS);
      list.Add(FLEX_PROPERTY.VERSION);
      list.Add(FLEX_PROPERTY.FAMILY);
      list.Add(FLEX_PROPERTY.DESCRIPTION);
      list.Add(FLEX_PROPERTY.OWNER);
      list.Add(FLEX_PROPERTY.CREATED);
      list.Add(FLEX_PROPERTY.LAST_MODIFIED);
      list.Add(FLEX_PROPERTY.LAST_MODIFIED_BY);
      list.Add(FLEX_PROPERTY.LEAD_TIME);
      list.Add(FLEX_PROPERTY.TEMPERATURE);
      list.Add(FLEX_PROPERTY.COLOR_CODE);
      list.Add(FLEX_PROPERTY.MIN_ORDER_QUANTITY);
      list.Add(FLEX_PROPERTY.ERP_NUMBER);
      return list;
    }

    /// <summary>
    /// Writes the attached-document list, calls the geometry-flag hook and writes the compatibility
    /// version. Previews and materials are saved by their own methods, not here.
    /// </summary>
    public virtual void Save(int fid, IStorage storageWrite) {
      SaveAttachedDocs(fid, storageWrite);
      SaveGeometryImportedFlag(fid, storageWrite);
      storageWrite.StorageSaveImmediately(fid, "version",
          ApplicationInfo.CompatibilityRndrVersion, true);
      
    }

    /// <summary>
    /// An entity already marked Loaded returns at once. Non-part category types are marked loaded
    /// without any storage access.
    /// </summary>
    public void Load(bool fullLoad = true) {
      if (this.Loaded) {
        return;
      }

      if (this.CategoryType.IsNonpartCategoryType()) {
        this.Loaded = true;
        return;
      }

      ILibraryProviderRead sprier = LibrarySystem.Provider;
      // The opened id is kept in _fid, so FileID still shows it after the file is closed below. If
      // opening fails, Loaded stays false and a later call tries again.
      _fid = sprier.StorageRead?.StorageOpenRead(this.GuidVer) ?? InvalidFid;
      if (_fid > 0) {
        if (fullLoad) {
          this.Load(_fid, sprier.StorageRead);
        } else {
          this.LoadAttachedDocs(_fid, sprier.StorageRead);
          this.Loaded = true;
        }
        // Previews are read in both branches before the file is closed.
        this.LoadPreview(_fid, sprier);
        sprier.StorageRead?.StorageClose(_fid, false);
      }
    }

    /// <summary>
    /// The base version reads attached documents and materials, ignores parameters and always
    /// reports success. Overrides can use the fid, which the caller keeps open.
    /// </summary>
    public virtual bool Load(int fid, IStorageRead storage,
      ILibEntityLoadParameters parameters = null) {

      if (this.Loaded) {
        return true;
      }
      LoadAttachedDocs(fid, storage);
      LoadUsedMaterials(fid, storage);
      this.Loaded = true;
      return true;
    }

    public virtual IEnumerable<string> Get2DUvpContexts() { return new List<string>(); }

    public virtual IEnumerable<string> Get3DUvpContexts() { return new List<string>(); }

    public virtual bool CanHavePartNumbers() {
      return true;
    }

    public virtual bool CanHaveERPNumber() {
      return true;
    }

    public virtual bool CanHaveBOMInfo() {
      return true;
    }

    /// <summary>
    /// Defaults to true, so base entities use unit-based cost and weight.
    /// </summary>
    public virtual bool IsNotCountable() {
      return true;
    }

    public bool IsCountable() {
      return !this.IsNotCountable();
    }

    public void LoadPreview(int fid, ILibraryProviderRead std) {
      // An invalid provider or fid returns before _views is cleared, so existing views survive.
      // Once past this check, the views are cleared even when no preview index exists.
      if ((std == null) || (fid <= 0)) {
        return;
      }

      byte[] buffer = std.StorageRead?.StorageGetDataBuffer(fid, "Preview", true);

      _views.Clear();
      // Without an index buffer, PreviewLoaded stays false, so LoadViews may try again later.
      if (buffer == null) {
        return;
      }
      List<ViewInfo> minfo;
      try {
        // A corrupt index is treated as having no views rather than raising an error.
        minfo = (List<ViewInfo>)FileManager.DeserializeObject(buffer);
      } catch (Exception) {
        minfo = new List<ViewInfo>();
      }

      View v;
      // All per-view image buffers are fetched in one call, keyed "Preview" plus the view ID, the
      // same keys SavePreview writes.
      var buffers = std.StorageRead?.StorageGetDataBuffers(fid, minfo.Select(p => "Preview" + p.ID).ToList(), true);
      foreach (ViewInfo vi in minfo) {
        // Each view from the index is added even when its image is missing or cannot be decoded;
        // such a view simply has no Preview.
        v = new View(vi);
        _views.Add(v);
        if (buffers.TryGetValue("Preview" + vi.ID, out var bitmapBuff) && bitmapBuff != null) {
          using (var ms = new FlexMemoryStream()) {
            ms.Write(bitmapBuff, 0, bitmapBuff.Length);
            ms.Position = 0;

            try {
              // GDI+ needs the source stream for the lifetime of an image made with
              // Image.FromStream. Copying it into a new Bitmap gives a preview that no longer
              // depends on the stream disposed at the end of the using block.
              v.Preview = new Bitmap(Image.FromStream(ms, false, false));
            } catch (Exception exc) {
              Log.WriteException(exc, true);
            }
          }
        }
      }

      PreviewLoaded = true;
    }

    /// <summary>
    /// Puts the image on the first 3D view, creating one through viewCreator when none exists, and
    /// then rewrites all previews. It returns false without saving when there is no image or no
    /// view can be found or created.
    /// </summary>
    public bool SavePreviewForP8ImportBatch(int fid, ILibraryProvider provider, 
      Image previewImage, Func<View> viewCreator = null) {

      if (previewImage == null) {
        return false;
      }

      View v3d = Views.FirstOrDefault(view => view.Is3D);

      if (v3d == null) {
        if (viewCreator != null) {
          v3d = viewCreator();
        }
        if (v3d == null) {
          return false;
        }
        Views.Add(v3d);
      }

      v3d.Preview = previewImage;
      this.SavePreview(fid, provider);
      return true;
    }

    /// <summary>
    /// One stream is reused for all views. The Position and SetLength reset after each write keep
    /// the next view's PNG from containing the previous bytes.
    /// </summary>
    public void SavePreview(int fid, ILibraryProvider std) {
      byte[] previewBits;

      using (var ms = new MemoryStream()) {
        var minfo = new ViewInfoList();

        foreach (View view in _views) {
          minfo.Add(new ViewInfo(view.ID, view.Name, view.Typ, view.DocumentType));

          if (view.Preview != null) {
            view.Preview.Save(ms, ImageFormat.Png);
            previewBits = ms.ToArray();
            std.GetStorageReadWrite()?.StorageSaveImmediately(fid, "Preview" + view.ID, previewBits, true);
            ms.Position = 0;
            ms.SetLength(0);
          }
        }
        // The index lists every view, including those without an image. It is what LoadPreview and
        // GetDefaultPreview read under the "Preview" key.
        previewBits = FileManager.SerializeObject(minfo);
        std.GetStorageReadWrite()?.StorageSaveImmediately(fid, "Preview", previewBits, true);
      }
    }

    /// <summary>
    /// Opens and closes its own file. It does nothing when previews were already loaded or there is
    /// no provider.
    /// </summary>
    public void LoadViews(ILibraryProvider provider) {
      if (this.PreviewLoaded || (provider == null)) {
        return;
      }

      int fid = provider.StorageRead?.StorageOpenRead(this.GuidVer) ?? InvalidFid;

      if (fid <= 0) {
        return;
      }

      this.LoadPreview(fid, provider);
      provider.StorageRead?.StorageClose(fid, false);
    }

    /// <summary>
    /// Removes the view in memory and clears its image stream. The "Preview" view index is
    /// rewritten only by SavePreview.
    /// </summary>
    public void RemoveView(int fid, ILibraryProvider provider, string viewID) {
      View view = _views.FindByID(viewID);

      if (view == null) {
        return;
      }

      _views.Remove(view);

      if (provider != null) {
        provider.GetStorageReadWrite()?.StorageSaveImmediately(fid, "Preview" + view.ID, null, false);
      }
    }

    /// <summary>
    /// Gets the preview image data of the default view of the given part,
    /// or of its first view when no view is marked as default.
    /// </summary>
    public static byte[] GetDefaultPreview(GenericPart part) {
      // Returns null when there is no provider, when the file cannot be opened, or when the index
      // is missing or empty. A connection exception also yields null, and the finally block closes
      // the file whenever an id other than -1 was obtained.
      if (!LibrarySystem.LibraryProviderExists) {
        return null;
      }

      ILibraryProviderRead provider = LibrarySystem.Provider;
      byte[] buffer;
      int fid = InvalidFid;
      try {
        fid = provider.StorageRead?.StorageOpenRead(part.GuidVer) ?? InvalidFid;
        if (fid <= 0) {
          return null;
        }

        buffer = provider.StorageRead?.StorageGetDataBuffer(fid, "Preview", true);
        if (buffer == null) {
          return null;
        }

        List<ViewInfo> minfo;
        try {
          minfo = (List<ViewInfo>)FileManager.DeserializeObject(buffer);
        } catch (Exception) {
          minfo = new List<ViewInfo>();
        }

        if (minfo.Count == 0) {
          return null;
        }

        // The default view is found by testing the DEFAULT bit of its type. For example, views [A
        // without the flag, B with it] give B; with no flagged view, A is used.
        ViewInfo defaultView = minfo.FirstOrDefault(v => (v.Typ & ViewType.DEFAULT) != 0);
        if (defaultView == null) {
          defaultView = minfo.FirstOrDefault();
        }
        if (defaultView == null) {
          return null;
        }

        buffer = provider.StorageRead?.StorageGetDataBuffer(fid, "Preview" + defaultView.ID, true);
        return buffer;
      } catch (LibraryProviderConnectionException) {
        return null;
      } finally {
        if (fid != InvalidFid) {
          provider.StorageRead?.StorageClose(fid, false);
        }
      }
    }

    /// <summary>
    /// Hook for subclasses that store a geometry-import flag; the base writes nothing.
    /// </summary>
    protected virtual void SaveGeometryImportedFlag(int fid, IStorage std) {
    }

    public string Manufacturer {
      get {
        return this.FindSupplier();
      }
    }

    /// <summary>
    /// Returns the company of the first Supplier-type part name, or an empty string when there is
    /// none.
    /// </summary>
    private string FindSupplier() {
      foreach (PartnameValue pn in this.PartNames) {
        if (pn.Type == PartnameType.Supplier) {
          return pn.Company;
        }
      }
      return string.Empty;
    }

    public virtual List<GUIDVer> GetAllLinkedParts() {
      // One entry per link, in link order, with no removal of duplicates.
      return this.Links.GUIDVerLinkEntries.Select(entry => entry.GuidVer).ToList();
    }

    /// <summary>
    /// Gets the localized name of the given property
    /// based on category type,
    /// e.g. COST_ITEM is "Cost" for Components, 
    /// but for Conduits, it's "Cost per metre"
    /// and thus we also get "Metre" as
    /// length unit in the result.
    /// </summary>
    public string GetLocalizedPropertyName(FLEX_PROPERTY fp) {
      return LibEntityFactory.GetLocalizedPropertyName(fp, this.Category.Type);
    }

    AttachedDocInfoList _attachedDocuments;

    public AttachedDocInfoList AttachedDocuments {
      get { return this._attachedDocuments; }
      set { this._attachedDocuments= value; }
    }

    public int FileID {
      get { return this._fid; }
      set { this._fid= value; }
    }

    /// <summary>
    /// True when the category path matches the reserved RapidCategory name below.
    /// </summary>
    public bool RapidEntity {
      get {
        return Category.Path.Match(RapidCategory, true);
      }
    }

    public bool ImportedEntity => Category.Path.Match(ImportCategory, true);

    public const string RapidCategory = "__rapidprototype__";

    public const string ImportCategory = "__import__";

    /// <summary>
    /// Loads the attached docs.
    /// </summary>
    public void LoadAttachedDocs(int fid, IStorageRead storageRead, 
      bool throwExc = false) {

      // The list is replaced by an empty one before reading, so a missing buffer or a failed read
      // leaves no attached documents. Errors are logged and rethrown only when throwExc is set.
      try {
        _attachedDocuments = new AttachedDocInfoList();
        var buffer = storageRead?.StorageGetDataBuffer(fid, "Attached_Doc", true);
        if (buffer != null) {
          using (FlexMemoryStream ms = new FlexMemoryStream()) {
            ms.Write(buffer, 0, buffer.Length);
            ms.Position = 0;
            _attachedDocuments.AddRange(Serializer.Deserialize<AttachedDocInfoList>(ms,
              SerializeFormat.Binary, false));
          }
        }
      } catch (Exception exc) {
        Log.WriteException(exc, true);
        if (throwExc) {
          throw;
        }
      }
    }

    /// <summary>
    /// Only the document list is serialized here under "Attached_Doc". The contents of each
    /// non-linked document are stored separately under "Attached_Doc" plus its Id by
    /// SaveAttachedDoc.
    /// </summary>
    public void SaveAttachedDocs(int fid, IStorage storageWrite,
      bool throwExc = false) {
      try {
        if (this._attachedDocuments == null) {
          return;
        }
        using (MemoryStream ms = new MemoryStream()) {
          Serializer.Serialize(ms,
            this._attachedDocuments, SerializeFormat.Binary);
          storageWrite?.StorageSaveImmediately(fid, "Attached_Doc",
              ms.ToArray(), false);
        }
      } catch (Exception exc) {
        Log.WriteException(exc, true);
        if (throwExc) {
          throw;
        }
      }
    }

    public string OpenAttachedDocument(AttachedDocInfo di, ILibraryProviderRead std) {
      
      // Opens and closes its own file around the three-argument overload and turns a null result
      // into an empty string.
      var fid = std.StorageRead?.StorageOpenRead(this.GuidVer) ?? InvalidFid;
      var path = this.OpenAttachedDocument(di, std, fid) ?? string.Empty;
      std.StorageRead?.StorageClose(fid, false);
      
      return path;
    }

    /// <summary>
    /// Writes the specified attached document to a temporary file and returns its path;
    /// linked documents return their absolute url.
    /// Note fid is required to speed it up, this method is called for each attached doc.
    /// </summary>
    public string OpenAttachedDocument(AttachedDocInfo di, ILibraryProviderRead std, int fid) {
      string url = string.Empty;

      // Linked documents return their absolute URL without touching storage. Otherwise the data
      // already held in memory is preferred over the stored stream.
      if (di.IsLinked) {
        url = di.UrlAbsolute;
      } else {
        // attached file is already loaded in memeory. 
        // it can be case after MassChangeSubmit action
        byte[] bufferData;
        if (di.Data != null) {
          bufferData = di.Data;
        } else {
          bufferData = std.StorageRead?.StorageGetDataBuffer(fid, $"Attached_Doc{di.Id}", false);
        }

        if (bufferData == null) {
          return null;
        }
        try {
          // The temp file name is derived from the document's URL. A write failure is logged and
          // returns null, like missing data.
          url = TempFileManager.GenerateTempFileName(di.UrlAbsolute);
          File.WriteAllBytes(url, bufferData);
        } catch (Exception exc) {
          Log.Error("Could not write file: " + url + ". Exception: " + exc.Message, Log.VerbosityLevel.Batch);
          return null;
        }
      }

      return url;
    }

    /// <summary>
    /// Same data lookup as OpenAttachedDocument, but it writes to a path chosen by the caller and
    /// reports success as a bool. Linked documents are refused.
    /// </summary>
    public bool SaveAttachedDocument(AttachedDocInfo di, ILibraryProviderRead std, 
      int fid, string file) {

      if (di.IsLinked) {
        Log.Warn("Attached doc. save: Save action is not supported for linked documents.");
        return false;
      }

      // attached file is already loaded in memeory. 
      // it can be case after MassChangeSubmit action
      byte[] bufferData;
      if (di.Data != null) {
        bufferData = di.Data;
      } else {
        bufferData = std.StorageRead?.StorageGetDataBuffer(fid, $"Attached_Doc{di.Id}", false);
      }

      if (bufferData == null) {
        Log.Error("Attached doc. save: An error has occured during reading attached file.", Log.VerbosityLevel.Batch);
        return false;
      }
      try {                
        File.WriteAllBytes(file, bufferData);
      } catch (Exception exc) {
        Log.Error("Could not write file: " + file + ". Exception: " + exc.Message, Log.VerbosityLevel.Batch);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Removes the document from the list, clears its stored stream and drops its in-memory data.
    /// The serialized list under "Attached_Doc" changes only on the next SaveAttachedDocs.
    /// </summary>
    public void DeleteAttachedDocument(AttachedDocInfo di, ILibraryProvider std, int fid) {
      _attachedDocuments.Remove(di);
      std?.GetStorageReadWrite()?.StorageSaveImmediately(fid, $"Attached_Doc{di.Id}", null, false);
      di.Data = null;
    }

    public void SaveAttachedDoc(AttachedDocInfo di, ILibraryProvider std, int fid) {
      // Writes di.Data under the document's own key. Without a provider or read-write storage,
      // nothing is written.
      std?.GetStorageReadWrite()?.StorageSaveImmediately(fid, $"Attached_Doc{di.Id}", di.Data, false);
    }

    public void LoadAttachedDoc(AttachedDocInfo di, ILibraryProvider std, int fid) {
      if (di.IsLinked) {
        return;
      }
      // Linked documents keep their current Data. For others, Data becomes null when there is no
      // provider or no stored stream.
      di.Data = std?.StorageRead?.StorageGetDataBuffer(fid, $"Attached_Doc{di.Id}", false);
    }

    private int _propsVersion;
    private int _dataVersion;

    protected AppearanceList _materials;

    /// <summary>
    /// The list is cached after writing, so a later LoadUsedMaterials sees _materials set and does
    /// not read storage.
    /// </summary>
    public void SaveUsedMaterials(AppearanceList materials, int fid, ILibraryProvider std) {
      using (MemoryStream ms = new MemoryStream()) {
        Serializer.Serialize(ms, materials,
          SerializeFormat.Binary);
        std?.GetStorageReadWrite()?.StorageSaveImmediately(fid, "Materials", ms.ToArray(), false);
      }
      this._materials = materials;
    }

    public void LoadUsedMaterials() {
      var provider = Library.LibrarySystem.Provider;
      var fid = provider.StorageRead?.StorageOpenRead(this.GuidVer) ?? InvalidFid;
      // Only the -1 sentinel stops the load here, and the file is closed afterwards.
      if (fid == InvalidFid) {
        return;
      }
      this.LoadUsedMaterials(fid, provider.StorageRead);
      provider.StorageRead?.StorageClose(fid, false);
    }

    public void LoadUsedMaterials(int fid, IStorageRead storage) {
      // A cached list, including an empty one stored after a missing stream, prevents any further
      // read.
      if (this._materials != null) {
        return; //don't load twice - Load may be called multiple times
      }
      // The first read only checks that a "Materials" stream exists. The second call streams the
      // same data into ms for deserialization.
      var buffer = storage?.StorageGetDataBuffer(fid, "Materials");
      if (buffer == null) {
        this._materials = new AppearanceList();
        return;
      }
      using (var ms = new FlexMemoryStream()) {
        storage?.StorageGetDataBuffer(fid, "Materials", ms);
        ms.Position = 0;
        this._materials = Serializer.Deserialize<AppearanceList>(ms, SerializeFormat.Binary, true);
      }
    }

    public virtual AppearanceList GetAllUsedMaterials() {
      // Returns an empty list until materials are loaded or saved.
      return this._materials ?? new AppearanceList();
    }

    protected void SavePreviewImageAfterQuadatoImport(IStorageRead storage, int fid) {
      if (AvoidSavingPreviewAfterQuadatoImport) {
        return;
      }

      
      // Runs only when the storage supports geometry import and this fid is open for writing.
      if (storage is IStorageWithGeometryImport apiStorageWrapper &&
          apiStorageWrapper.IsFidOpenForWrite(fid)) {
        
        GeometryImportStatus quadatoImportStatus = GeometryImportStatus.Unknown;

        // Entities that track their own import status are trusted only when that status was set;
        // otherwise it stays Unknown and no preview is made. Other entities ask the storage.
        if (this is ILibEntityWithQuadatoImport quadatoImport) {
          if (quadatoImport.GeometryImportStatusSet) {
            quadatoImportStatus = quadatoImport.GeometryImportStatus;
          }
        } else {
          quadatoImportStatus = this.GetGeometryImportStatus(storage);
        }

        // Only imported geometry or fallback geometry gets a rendered preview.
        if (quadatoImportStatus == GeometryImportStatus.GeometryImported || 
            quadatoImportStatus == GeometryImportStatus.FallbackGeometryCreated) {

          var renderer = SimpleIoCContainer.GetInstance<IPreviewImageCreator>();

          if (renderer != null) {
            var provider = LibrarySystem.Provider as ILibraryProvider;
            if (provider != null) {
              // disabled pins are hidden in the preview image
              if (this is PinBaseEnt pbe) {
                renderer.RenderablesToHide = pbe.Pins.Where(pin => !pin.Enabled).Select(pin => pin.ID);
              }

              var img = renderer.CreateImage(storage, fid);
              // A null render is passed on as null, so SavePreviewForP8ImportBatch returns false
              // without saving.
              this.SavePreviewForP8ImportBatch(fid, provider, img == null ? null : new Bitmap(img), 
                View.CreateEmpty3DView);
              // The image is disposed here once it has been written to storage. The view holds
              // its own copy, so it is not affected.
              img?.Dispose();
            }
            
          }
        }
      }
    }
    
    /// <summary>
    /// Returns false when the link has no change, or when a KeepBoth resolution applies to an
    /// existing part. Otherwise it rewrites the GUID and Version of the passed object in place. For
    /// example, a link to version 2 whose change points to version 3 becomes version 3 in whatever
    /// list holds it.
    /// </summary>
    protected bool TryUpdateLinkedEntity(ref GUIDVerClass guidVer, PartLinkChanges changes, bool isNewPart) {
      if (!changes.Contains(guidVer)) {
        return false;
      }
      var change = changes[guidVer];

      // A change with no NewLink means the linked entity is dropped: the caller gets null back,
      // and TryUpdateLinkedEntitiesList then removes the entry.
      if (change.NewLink == null) {
        guidVer = null;
        return true;
      }

      if (change.Resolution == ConflictResolution.KeepBoth && !isNewPart) {
        return false;
      }

      var updated = changes[guidVer].NewLink.GuidVer;
      guidVer.GUID = updated.GUID;
      guidVer.Version = updated.Version;
      return true;
    }

    protected bool TryUpdateLinkedEntitiesList(GUIDVerList guidVerList, PartLinkChanges changes, 
      bool isNewPart) {

      bool update = false;
      // Iterates over a snapshot array so that entries can be removed from guidVerList during the
      // loop. The foreach variable cannot be passed by ref, hence the tmpRef copy, whose nulling
      // marks the entry for removal.
      foreach (var guidVer in guidVerList.ToArray()) {
        var tmpRef = guidVer;
        // The flags are ORed, so the method reports true if any single entry was updated or
        // dropped.
        update |= this.TryUpdateLinkedEntity(ref tmpRef, changes, isNewPart);
        if (tmpRef == null) {
          guidVerList.Remove(guidVer);
        }
      }
      return update;
    }
  }
}
