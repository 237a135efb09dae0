/*
 * Brings a library part's stored data up to a target data version by running version steps in
 * ascending order. Each step runs only when the part's DataVersion is below its threshold, and
 * each step sets DataVersion itself, so the checks chain from one step to the next. Most steps
 * load the part's entity from the provider's read storage, change it, and save it through
 * read-write storage; several steps apply only to certain providers or part types. The last step
 * splits a cable that stores several fixed lengths into one part per length. It uses a
 * LengthsCache that is built from the whole library on first use and cleared by PrepareForUpgrade.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.StdProviders.MasterData;
using QUADATO.Harness.StdProviders.SQL;
using QUADATO.Harness.StdProviders.Storage;
using QUADATO.Harness.StdProviders.XML;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.AppCore
{
  /// <summary>
  /// targetVersion is used only for the early return, so a part below it goes through every later
  /// step no matter how low the target is.
  /// </summary>
  public class DataUpgrade : IDataUpgrade
  {
    /// <summary>
    /// Library-wide index for the fixed-length split: it maps part GUIDs to their stored fixed
    /// lengths, variant groups and original names, so that new per-length names can be checked
    /// against every name that existed before the split.
    /// </summary>
    private class LengthsCache
    {
      /// <summary>
      /// Keyed by part GUID; the value is the list read from that part's "cable_lengths" chunk, or
      /// an empty list when the chunk is absent.
      /// </summary>
      private Dictionary<string, ValueHolderList> _partsToLengths = new Dictionary<string, ValueHolderList>();
      /// <summary>
      /// Keyed by part name; holds the union of the lengths of all parts sharing that name,
      /// de-duplicated by NumVal.
      /// </summary>
      private Dictionary<string, ValueHolderList> _originalNamesToLengths = new Dictionary<string, ValueHolderList>();
      /// <summary>
      /// Keyed by GUID; every member of one variant group points at the same VariantsData instance,
      /// so a name chosen for a length is shared across the group.
      /// </summary>
      private Dictionary<string, VariantsData> _variants = new Dictionary<string, VariantsData>();
      /// <summary>
      /// Holds each GUID's name as listed before any renaming, so lookups still return the base
      /// name after a part gets a length suffix.
      /// </summary>
      private Dictionary<string, string> _guidsToOriginalNames = new Dictionary<string, string>();
      /// <summary>
      /// Every listed name, used to detect clashes when a length suffix is appended.
      /// </summary>
      private HashSet<string> _originalNames = new HashSet<string>();
      /// <summary>
      /// Name and version of every listed part, passed to GetUniquePartName as the set of names to
      /// avoid.
      /// </summary>
      private List<PartNameMinorMajorVer> _originalPartNameMinorMajorVers = new List<PartNameMinorMajorVer>();

      /// <summary>
      /// Shared by one variant group: the group's parts and the names already chosen for each
      /// length text.
      /// </summary>
      private class VariantsData
      {
        public HashSet<GenericPart> Variants;

        /// <summary>
        /// Key is the formatted length text and value is the unique name generated for it; filled
        /// only when the plain "name + length" clashed.
        /// </summary>
        private Dictionary<string, string> _renamed = new Dictionary<string, string>();

        public bool ContainsLength(string length) => _renamed.ContainsKey(length);

        /// <summary>
        /// Returns null when no name was recorded for that length.
        /// </summary>
        public string GetName(string length)
        {
          if (!_renamed.TryGetValue(length, out var value))
            return null;
          return value;
        }

        public void SetName(string length, string name)
        {
          _renamed[length] = name;
        }
      }

      /// <summary>
      /// For a MemoryLibraryProvider the listing comes from the import item's UpgradedParts, and is
      /// empty if the item is not an ILibImportUpgradePartItem. Otherwise it comes from
      /// provider.GetAllPartNames. func resolves a listing entry to a part from the same source.
      /// All cables are resolved first, so that in memory mode the variant search can look among
      /// them.
      /// </summary>
      public void Initialize(ILibraryProvider provider, IUpgradePartItem partUpgradeData)
      {
        // GUIDVers of cables already handled as part of an earlier variant group, so each group is
        // processed once.
        HashSet<GUIDVer> hashSet = new HashSet<GUIDVer>();
        List<PartNameGuidVerCat> list;
        Func<PartNameGuidVerCat, GenericPart> func;
        if (provider is MemoryLibraryProvider)
        {
          list = new List<PartNameGuidVerCat>();
          if (partUpgradeData is ILibImportUpgradePartItem libUpgradeData)
          {
            foreach (GenericPart upgradedPart in libUpgradeData.UpgradedParts)
            {
              PartNameGuidVerCat item = new PartNameGuidVerCat(upgradedPart.Name, upgradedPart.Variant, upgradedPart.GuidVer, upgradedPart.Category.Type);
              list.Add(item);
            }
            // Matches by GuidVer equality against the import list; returns null when nothing
            // matches.
            func = (PartNameGuidVerCat param) => libUpgradeData.UpgradedParts.FirstOrDefault((GenericPart item) => item.GuidVer == new GUIDVer(param.Guid, param.Version));
          }
          else
          {
            // Without import data nothing resolves, so no cable reaches the variant path and each
            // entry is recorded by name only.
            func = (PartNameGuidVerCat param) => null;
          }
        }
        else
        {
          list = provider.GetAllPartNames();
          func = (PartNameGuidVerCat param) => provider.GetPart(new GUIDVer(param.Guid, param.Version));
        }
        // Cables resolved in advance; in memory mode AddPartAndVariants looks for variants in this
        // list.
        List<GenericPart> cableParts = new List<GenericPart>();
        foreach (PartNameGuidVerCat partDescription in list)
        {
          if (partDescription.CategoryType != CategoryType.Cable)
            continue;
          GenericPart genericPart = func(partDescription);
          if (genericPart != null)
            cableParts.Add(genericPart);
        }
        // The second pass records every entry's name and version. Resolved cables go through
        // AddPartAndVariants, which records their names; non-cables and unresolved cables fall
        // through to AddOriginalName.
        foreach (PartNameGuidVerCat partDescription in list)
        {
          // The packed version int is split into minor and major for the later uniqueness check.
          PartVersion partVersion = PartVersion.FromInt(partDescription.Version);
          PartNameMinorMajorVer originalName = new PartNameMinorMajorVer(partDescription.PartName, partVersion.Minor, partVersion.Major);
          _originalPartNameMinorMajorVers.Add(originalName);
          if (partDescription.CategoryType == CategoryType.Cable)
          {
            GenericPart cablePart;
            if ((cablePart = func(partDescription)) != null)
            {
              // Already added as a variant of an earlier cable.
              if (hashSet.Contains(cablePart.GuidVer))
                continue;
              HashSet<GenericPart> collection = AddPartAndVariants(provider, cablePart, cableParts);
              // WhereNotNull keeps null entries from the variant lookup out of the handled set.
              hashSet.AddRange(collection.WhereNotNull().Select((GenericPart item) => item.GuidVer));
              continue;
            }
          }
          AddOriginalName(partDescription);
        }
      }

      /// <summary>
      /// Groups a part with its variants, taken from the provider or, in memory mode, from
      /// allParts. It registers one shared VariantsData for every member and, for cable entities,
      /// reads the "cable_lengths" chunk into both length maps. If that read fails, the failure is
      /// logged and the member gets no lengths entry. Returns the group including the part itself.
      /// </summary>
      public HashSet<GenericPart> AddPartAndVariants(ILibraryProvider provider, GenericPart part, IEnumerable<GenericPart> allParts)
      {
        List<GenericPart> list = ((!(provider is MemoryLibraryProvider)) ? provider.GetVariants(part) : part.GetVariants(allParts, false));
        // Puts the part itself into the group; ToHashSet then collapses a duplicate if the variant
        // list already held it.
        list.Add(part);
        HashSet<GenericPart> hashSet = list.ToHashSet();
        VariantsData value = new VariantsData
        {
          Variants = hashSet
        };
        foreach (GenericPart item in list)
        {
          _variants[item.GuidVer.GUID] = value;
          AddOriginalName(item);
          if (item.ToLibEntity() is CableBase)
          {
            try
            {
              // A missing chunk yields null, which is replaced by an empty list so the part still
              // has an entry.
              ValueHolderList valueHolderList = provider.DeserializeChunk<ValueHolderList>(item.GuidVer, "cable_lengths") ?? new ValueHolderList();
              _partsToLengths[item.GuidVer.GUID] = valueHolderList;
              AddOriginalNameToLengthsEntry(item.Name, valueHolderList);
            }
            catch (Exception ex)
            {
              Log.Error($"Fixed lengths of {part.Name}({part.GuidVer}) failed because '{ex.Message}'.");
            }
          }
        }
        return hashSet;
      }

      /// <summary>
      /// Returns failValue for a GUID that was never listed.
      /// </summary>
      public string GetPartsOriginalName(string guid, string failValue)
      {
        if (!_guidsToOriginalNames.TryGetValue(guid, out var value))
          return failValue;
        return value;
      }

      /// <summary>
      /// True when some other member of the guid's variant group stores a length with exactly the
      /// same NumVal; units are not compared. A GUID without a group gives false. Example: with
      /// group {A: [2, 5], B: [5]}, (A, 5) is true through B and (A, 2) is false.
      /// </summary>
      public bool AnotherVariantExists(string guid, ValueHolder length)
      {
        if (_variants.TryGetValue(guid, out var variantsData))
        {
          foreach (GenericPart variant in variantsData.Variants)
          {
            if (variant.GuidVer.GUID != guid && _partsToLengths.TryGetValue(variant.GuidVer.GUID, out var lengths))
            {
              foreach (ValueHolder item in lengths)
              {
                if (item.NumVal == length.NumVal)
                  return true;
              }
            }
          }
        }
        return false;
      }

      /// <summary>
      /// Returns null, not an empty list, for a GUID with no recorded lengths; BreakFixedLengths
      /// treats both as having no fixed length.
      /// </summary>
      public ValueHolderList GetPartsFixedLengths(string guid)
      {
        if (_partsToLengths.TryGetValue(guid, out var lengths))
          return lengths;
        return null;
      }

      /// <summary>
      /// The candidate is oldName, a space, and the length formatted as a LENGTH property displays
      /// it; for example, oldName "Cable X" and length text T give "Cable X T". A name already
      /// recorded for that length text in the variant group is reused, so every variant of one
      /// length gets the same name. If the candidate equals an original name, an indexed unique
      /// name is generated against all original name/versions and stored in the group.
      /// </summary>
      public string CreateNewName(string oldName, string guid, PartVersion partVersion, ValueHolder fixedLength)
      {
        Property property = new Property(UNIT_CLASS.LENGTH, ValueHolder.Invalid)
        {
          ValueHolder = fixedLength
        };
        // Prepares the string form of the property before ValueString reads it.
        property.SetUpStrVal();
        string lengthText = property.ValueString();
        string name = oldName + " " + lengthText;
        if (_variants.TryGetValue(guid, out var variantsData) && variantsData.ContainsLength(lengthText))
          return variantsData.GetName(lengthText);
        if (!CanUseName(name))
        {
          string uniquePartName = Core.Library.PartNameHelperMethods.GetUniquePartName(new PartNameMinorMajorVer(name, partVersion.Minor, partVersion.Major), _originalPartNameMinorMajorVers, 255, UniquePartNameMethod.AppendIndex);
          // Only generated names are stored; a candidate that did not clash is rebuilt identically
          // on the next call.
          _variants[guid].SetName(lengthText, uniquePartName);
          return uniquePartName;
        }
        return name;
      }

      /// <summary>
      /// A name is usable only if no listed part had it originally; names produced during the split
      /// are never added to this set.
      /// </summary>
      private bool CanUseName(string name)
      {
        if (!_originalNames.Contains(name))
          return true;
        return false;
      }

      /// <summary>
      /// Parts without a GUID are not recorded; a later entry for the same GUID overwrites the
      /// earlier name.
      /// </summary>
      private void AddOriginalName(GenericPart part)
      {
        if (part.GuidVer.GUID != null)
        {
          _guidsToOriginalNames[part.GuidVer.GUID] = part.Name;
          _originalNames.Add(part.Name);
        }
      }

      private void AddOriginalName(PartNameGuidVerCat partDescription)
      {
        if (partDescription.Guid != null)
        {
          _guidsToOriginalNames[partDescription.Guid] = partDescription.PartName;
          _originalNames.Add(partDescription.PartName);
        }
      }

      /// <summary>
      /// Merges lengths into the per-name union, adding a length only when no entry with an equal
      /// NumVal is present; the first list stored for a name is copied.
      /// </summary>
      private void AddOriginalNameToLengthsEntry(string originalName, ValueHolderList lengths)
      {
        if (_originalNamesToLengths.TryGetValue(originalName, out var value))
        {
          foreach (ValueHolder length in lengths)
          {
            if (!value.Any((ValueHolder len) => len.NumVal == length.NumVal))
              value.Add(length);
          }
        }
        else
        {
          _originalNamesToLengths[originalName] = new ValueHolderList(lengths);
        }
      }
    }

    /// <summary>
    /// Built by the first fixed-length split after PrepareForUpgrade and reused for every later
    /// part, so it reflects the library as it was when first built in that run.
    /// </summary>
    private LengthsCache _lengthsCache;

    /// <summary>
    /// Parts already at or above targetVersion are returned unchanged as a single element. For
    /// example, a part at 9001 skips the first three steps and runs 9001To9002 onward.
    /// </summary>
    public IEnumerable<GenericPart> Upgrade(IUpgradePartItem upgradedPartData, int targetVersion, ILibraryProvider provider)
    {
      GenericPart part = upgradedPartData.Part;
      if (part.DataVersion >= targetVersion)
      {
        return Enumerable.Repeat(upgradedPartData.Part, 1);
      }
      Log.Write($"Data update for part {part.GuidVer}");
      try
      {
        // Only the 9005To9006 step adds parts; its result includes the upgraded part itself.
        HashSet<GenericPart> hashSet = new HashSet<GenericPart>();
        if (part.DataVersion < 6000)
        {
          UpgradeVersion_4001To6000(part, provider);
        }
        if (part.DataVersion < 9000)
        {
          UpgradeVersion_6000To9000(part, provider);
        }
        if (part.DataVersion < 9001)
        {
          UpgradeVersion_9000To9001(part, provider);
        }
        if (part.DataVersion < 9002)
        {
          UpgradeVersion_9001To9002(part, provider);
        }
        if (part.DataVersion < 9003)
        {
          UpgradeVersion_9002To9003(part, provider);
        }
        if (part.DataVersion < 9004)
        {
          UpgradeVersion_9003To9004(part, provider);
        }
        if (part.DataVersion < 9005)
        {
          UpgradeVersion_9004To9005(part, provider);
        }
        if (part.DataVersion < 9006)
        {
          hashSet.AddRange(UpgradeVersion_9005To9006(upgradedPartData, provider));
        }
        return hashSet;
      }
      catch (DataUpgradeException ex)
      {
        Log.Error(ex.Message);
      }
      return Enumerable.Repeat(upgradedPartData.Part, 1);
    }

    /// <summary>
    /// Drops the cache so the next fixed-length split rebuilds it from the current library; call
    /// this before each upgrade run.
    /// </summary>
    public void PrepareForUpgrade()
    {
      _lengthsCache = null;
    }

    /// <summary>
    /// Only for part types in the leading-part group: if the stored entity has no virtual path
    /// infos, its 3D graphics are loaded into a temporary empty renderable, path infos are derived
    /// from that renderable, and the entity is saved. Other parts only get DataVersion 6000.
    /// </summary>
    private void UpgradeVersion_4001To6000(GenericPart part, ILibraryProvider provider)
    {
      if (part.PartType.IsInLeadingPartGroup())
      {
        using (LoadingContext ctxLoad = new LoadingContext("DataUpgradeContext"))
        {
          if (LibEntityFactory.CreateInstance(part) is not LeadingPart leadingPart)
          {
            return;
          }
          // A null StorageRead yields -1, which leads to the PartNotFoundException.
          int handle = provider.StorageRead?.StorageOpenRead(part.GuidVer) ?? (-1);
          if (handle < 0)
          {
            throw new PartNotFoundException("Failed to get database read access, part " + part.Name + " seems to be invalid.");
          }
          leadingPart.Load(handle, provider.StorageRead);
          bool saved = false;
          if (leadingPart.VirtualPathInfos.IsNullOrEmpty())
          {
            R3DEmpty emptyRenderable = new R3DEmpty(false, new RenderableParams
            {
              LoadingContext = ctxLoad
            });
            // The name map returned through the out parameter is discarded.
            LibPartLoader.LoadEntityGraphics3D(null, ctxLoad, handle, provider.StorageRead, emptyRenderable, false, out Dictionary<string, string> _, part.GuidVer, true, SerializerLifetime.TEMPORARY, true);
            leadingPart.VirtualPathInfos.Clear();
            leadingPart.VirtualPathInfos.AddRange(LibPartLoader.GetLeadingPathInfos(emptyRenderable));
            emptyRenderable.Dispose();
            // The read handle is closed before a write handle is opened on the same part; handle
            // is reused for the write handle so the close below commits the save.
            provider.StorageRead?.StorageClose(handle, false);
            handle = provider.GetStorageReadWrite()?.StorageOpenWrite(part.GuidVer) ?? (-1);
            if (handle < 0)
            {
              throw new Exception("Failed to get database write access");
            }
            leadingPart.Save(handle, provider.GetStorageReadWrite());
            saved = true;
          }
          // Closes whichever handle is current and commits only when a save took place.
          provider.StorageRead?.StorageClose(handle, saved);
        }
      }
      part.DataVersion = 6000;
    }

    /// <summary>
    /// Applies only to cable types while the global write provider is a MasterDataProvider. The
    /// reference unit comes from the first plain wire or ActAsWire shield: its core size unit if
    /// the platform supports it, otherwise the default area unit, or millimeter when that default
    /// is unsupported. Every later wire with a different unit gets the default unit; NumVal is left
    /// unchanged. Example: with wire units A (supported), B, A, the reference is A and only the
    /// second wire is set to the default.
    /// </summary>
    private void UpgradeVersion_6000To9000(GenericPart part, ILibraryProvider provider)
    {
      if (part.PartType.IsInCableGroup() && LibrarySystem.ProviderWrite is MasterDataProvider)
      {
        if (LibEntityFactory.CreateInstance(part) is not CableBase cable)
        {
          return;
        }
        int handle = provider.StorageRead?.StorageOpenRead(part.GuidVer) ?? (-1);
        if (handle < 0)
        {
          throw new PartNotFoundException("Failed to get database read access, part " + part.Name + " seems to be invalid.");
        }
        cable.Load(handle, provider.StorageRead);
        UNIT referenceUnit = UNIT.NONE;
        Core.Props.UnitClass unitType = UNIT_CLASS.AREA.ToUnitClass();
        UNIT defaultUnit = Core.Settings.Settings.GetUnits().GetDefaultUnit(unitType).UnitID;
        int _;
        if (!FuncTemplateWireDimensionSolver.IsCrossSectionUnitSupportedInPlatform(defaultUnit, out _))
        {
          defaultUnit = UNIT.MILLIMETER;
        }
        foreach (CableEntWireBase wire in cable.ChildrenWiresFlattened())
        {
          // Skips everything except plain wires and shields flagged ActAsWire.
          if (wire is not CableEntWire && (!(wire is CableEntShield cableEntShield) || !cableEntShield.ActAsWire))
          {
            continue;
          }
          UNIT wireUnit = (UNIT)wire.CoreSize.ValueHolder.UNIT;
          if (referenceUnit == UNIT.NONE)
          {
            referenceUnit = ((!FuncTemplateWireDimensionSolver.IsCrossSectionUnitSupportedInPlatform(wireUnit, out _)) ? defaultUnit : wireUnit);
          }
          if (wireUnit != referenceUnit)
          {
            wire.CoreSize.ValueHolder.UNIT = (int)defaultUnit;
          }
        }
        provider.StorageRead?.StorageClose(handle, false);
        handle = provider.GetStorageReadWrite()?.StorageOpenWrite(part.GuidVer) ?? (-1);
        if (handle < 0)
        {
          throw new Exception("Failed to get database write access");
        }
        cable.Save(handle, provider.GetStorageReadWrite());
        provider.StorageRead?.StorageClose(handle, true);
      }
      part.DataVersion = 9000;
    }

    /// <summary>
    /// DataVersion is set first, so every early return still counts as upgraded. The step is
    /// skipped for in-memory imports into a master data library. For pin entities, the plug
    /// designation is moved into the name, or the name into the connection point designations, when
    /// the pin's type does not support that property. The entity is then saved and the part takes
    /// the entity's version.
    /// </summary>
    private void UpgradeVersion_9000To9001(GenericPart part, ILibraryProvider provider)
    {
      part.DataVersion = 9001;
      if (provider is MemoryLibraryProvider && LibrarySystem.Provider is MasterDataProvider)
      {
        return;
      }
      if (!(LibEntityFactory.CreateInstance(part) is PinBaseEnt pinEnt))
      {
        return;
      }
      int handle = provider.StorageRead?.StorageOpenRead(part.GuidVer) ?? (-1);
      if (handle < 0)
      {
        throw new PartNotFoundException("Failed to get database read access, part " + part.Name + " seems to be invalid.");
      }
      // Under a MasterDataProvider the entity is first loaded without connector synchronisation to
      // capture the stored pin infos. Loaded is then reset so the second load runs again with
      // synchronisation, and the first list becomes the source of names.
      IEnumerable<PinInfo> enumerable = null;
      if (provider is MasterDataProvider)
      {
        StorageLogicForConnector.DoNotSynchronizeWithCpm = true;
        pinEnt.Load(handle, provider.StorageRead);
        StorageLogicForConnector.DoNotSynchronizeWithCpm = false;
        enumerable = pinEnt.GetPinInfoList();
        pinEnt.Loaded = false;
      }
      pinEnt.Load(handle, provider.StorageRead);
      IEnumerable<PinInfo> pinInfoList = pinEnt.GetPinInfoList();
      provider.StorageRead?.StorageClose(handle, false);
      if (pinInfoList.IsNullOrEmpty())
      {
        return;
      }
      string separator = Core.Settings.Settings.Common.FullPinNameSeparator ?? ":";
      using IEnumerator<PinInfo> enumerator = pinInfoList.GetEnumerator();
      while (enumerator.MoveNext())
      {
        PinInfo pin = enumerator.Current;
        PinInfo pinInfo = pin;
        if (provider is MasterDataProvider && enumerable != null)
        {
          // A pin missing from the unsynchronised list keeps its own info and is disabled.
          pinInfo = enumerable?.FirstOrDefault((PinInfo pi) => pi.ID == pin.ID);
          if (pinInfo == null)
          {
            pinInfo = pin;
            pin.Enabled = false;
          }
        }
        // A pin bound to a function definition takes the naming pin type of its category; other
        // pins take the entity's pin type.
        PinType pinType = (pin.HasAssignedFunctionDefinition() ? FunctionDefinition.GetPinTypeForNamingFromCategory(pin.FunctionDefinitionCategory) : pinEnt.PinType);
        string connectionPointDesignationString = "";
        // Prefixes the plug designation onto the name: plug "X1", name "3" and separator ":" give
        // "X1:3", and an empty name becomes "X1". This writes to pinInfo, which may be the
        // unsynchronised copy.
        if (pinInfo.PlugDesignation != "" && !PinInfo.IsPropertySupportedWithPinType(pinType, PinProperty.PlugDesignation))
        {
          pinInfo.Name = (pinInfo.Name.IsNotNullOrEmpty() ? string.Join(separator, pinInfo.PlugDesignation, pinInfo.Name) : pinInfo.PlugDesignation);
        }
        else
        {
          pin.PlugDesignation = pinInfo.PlugDesignation;
        }
        // If the name is not supported for this pin type, it becomes the connection point prefix;
        // otherwise it is copied onto the pin.
        if (pinInfo.Name != "" && !PinInfo.IsPropertySupportedWithPinType(pinType, PinProperty.ConnectionPointDesignations))
        {
          connectionPointDesignationString = pinInfo.Name;
        }
        else
        {
          pin.Name = pinInfo.Name;
        }
        // Existing designations get the prefix, so prefix "X1:3" and designation "a" give
        // "X1:3:a"; a pin with no designations takes the prefix as its whole designation string.
        if (pin.ConnectionPointDesignationString.IsNotNullOrEmpty())
        {
          if (connectionPointDesignationString != "")
          {
            for (int i = 0; i < pin.ConnectionPointDesignations.Count; i++)
            {
              pin.ConnectionPointDesignations[i] = string.Join(separator, connectionPointDesignationString, pin.ConnectionPointDesignations[i]);
            }
          }
        }
        else
        {
          pin.ConnectionPointDesignationString = connectionPointDesignationString;
        }
        pin.PinType = pinType;
      }
      // Pins sharing an HpdLink take plug designation, name and level from the first enabled pin
      // in their group; a group with no enabled pin is left unchanged.
      if (provider is MasterDataProvider)
      {
        foreach (IGrouping<int, PinInfo> pinGroup in from p in pinInfoList
                                                 group p by p.HpdLink)
        {
          PinInfo firstEnabledPin = pinGroup.FirstOrDefault((PinInfo p) => p.Enabled);
          if (firstEnabledPin == null)
          {
            continue;
          }
          foreach (PinInfo groupPin in pinGroup)
          {
            if (groupPin != firstEnabledPin)
            {
              groupPin.PlugDesignation = firstEnabledPin.PlugDesignation;
              groupPin.Name = firstEnabledPin.Name;
              groupPin.Level = firstEnabledPin.Level;
            }
          }
        }
      }
      handle = provider.GetStorageReadWrite()?.StorageOpenWrite(part.GuidVer) ?? (-1);
      if (handle < 0)
      {
        throw new Exception("Failed to get database write access");
      }
      pinEnt.Save(handle, provider.GetStorageReadWrite());
      provider.StorageRead?.StorageClose(handle, true);
      // Saving can give the entity a new version, and the part record follows it.
      part.Version = pinEnt.GuidVer.Version;
    }

    /// <summary>
    /// Only for MasterDataProxyStorage: keeps the first linked attached document for each absolute
    /// URL and description pair, followed by all unlinked documents. Both handles are opened before
    /// anything is read, and the read handle is closed before the documents are saved.
    /// </summary>
    private void UpgradeVersion_9001To9002(GenericPart part, ILibraryProvider provider)
    {
      part.DataVersion = 9002;
      if (!(provider.GetStorageReadWrite() is MasterDataProxyStorage masterDataProxyStorage))
      {
        return;
      }
      int readHandle = masterDataProxyStorage.StorageOpenRead(part.GuidVer);
      int writeHandle = masterDataProxyStorage.StorageOpenWrite(part.GuidVer);
      if (readHandle < 0)
      {
        throw new PartNotFoundException("Failed to get database read access, part " + part.Name + " seems to be invalid.");
      }
      if (writeHandle < 0)
      {
        throw new Exception("Failed to get database write access");
      }
      LibEntity libEntity = new LibEntity(part);
      libEntity.LoadAttachedDocs(readHandle, masterDataProxyStorage, throwExc: true);
      // The key joins URL and description with a newline so the pair is compared as one string.
      IEnumerable<AttachedDocInfo> linkedDocs = from doc in libEntity.AttachedDocuments
                                                where doc.IsLinked
                                                select doc into x
                                                group x by x.UrlAbsolute + "\n" + x.Description into x
                                                select x.First();
      IEnumerable<AttachedDocInfo> unlinkedDocs = from doc in libEntity.AttachedDocuments
                                                 where !doc.IsLinked
                                                 select doc;
      libEntity.AttachedDocuments = new AttachedDocInfoList(linkedDocs.Concat(unlinkedDocs));
      masterDataProxyStorage.StorageClose(readHandle, false);
      libEntity.SaveAttachedDocs(writeHandle, masterDataProxyStorage, throwExc: true);
      masterDataProxyStorage.StorageClose(writeHandle, true);
    }

    /// <summary>
    /// No data change at this version; only the version stamp is set.
    /// </summary>
    private void UpgradeVersion_9002To9003(GenericPart part, ILibraryProvider _)
    {
      part.DataVersion = 9003;
    }

    /// <summary>
    /// Master data only. For pin entities where no pin is enabled, a pin is enabled if it has no
    /// function definition, if its definition is variable, or if the connection point at its pin
    /// order has connector type. A pin order past the end of the definition's connection points
    /// leaves the pin disabled. Parts that already have an enabled pin are left as stored.
    /// </summary>
    private void UpgradeVersion_9003To9004(GenericPart part, ILibraryProvider provider)
    {
      part.DataVersion = 9004;
      if (!(LibrarySystem.Provider is MasterDataProvider))
      {
        return;
      }
      if (!(LibEntityFactory.CreateInstance(part) is PinBaseEnt pinBaseEnt))
      {
        return;
      }
      int handle = provider.StorageRead?.StorageOpenRead(part.GuidVer) ?? (-1);
      if (handle < 0)
      {
        throw new PartNotFoundException("Failed to get database read access, part " + part.Name + " seems to be invalid.");
      }
      pinBaseEnt.Load(handle, provider.StorageRead);
      List<PinInfo> list = pinBaseEnt.GetPinInfoList().ToList();
      provider.StorageRead?.StorageClose(handle, false);
      if (list.IsNullOrEmpty())
      {
        return;
      }
      if (list.Any((PinInfo pi) => pi.Enabled))
      {
        return;
      }
      foreach (PinInfo item in list)
      {
        FunctionDefinition functionDefinition = FunctionDefinitionFactory.GetFunctionDefinition(item, true);
        bool enabled = functionDefinition == null || functionDefinition.IsVariable || (item.FunctionDefinitionPinOrder < functionDefinition.ConnectionPoints.Length && functionDefinition.ConnectionPoints[item.FunctionDefinitionPinOrder].Type == QUADATO.Harness.PlatformCore.FunctionDefinitions.Generated.Pin.ConnPointType.Connector);
        item.Enabled = enabled;
      }
      handle = provider.GetStorageReadWrite()?.StorageOpenWrite(part.GuidVer) ?? (-1);
      if (handle < 0)
      {
        throw new Exception("Failed to get database write access");
      }
      pinBaseEnt.Save(handle, provider.GetStorageReadWrite());
      provider.StorageRead?.StorageClose(handle, true);
      part.Version = pinBaseEnt.GuidVer.Version;
    }

    /// <summary>
    /// Reads and checks but saves nothing: for XML, SQL Server or memory libraries, a terminal
    /// whose pins on one level carry more than one distinct name is marked InvalidAdmonitional. For
    /// example, level "1" with names "A" and "B" marks the part, while "A" and "A" does not.
    /// </summary>
    private void UpgradeVersion_9004To9005(GenericPart part, ILibraryProvider provider)
    {
      part.DataVersion = 9005;
      if (!(LibrarySystem.Provider is XmlLibraryProvider) && !(LibrarySystem.Provider is SqlServerLibraryProvider) && !(LibrarySystem.Provider is MemoryLibraryProvider))
      {
        return;
      }
      if (!(LibEntityFactory.CreateInstance(part) is Terminal terminal))
      {
        return;
      }
      int handle = provider.StorageRead?.StorageOpenRead(terminal.GuidVer) ?? (-1);
      if (handle < 0)
      {
        throw new PartNotFoundException("Failed to get database read access, part " + part.Name + " seems to be invalid.");
      }
      terminal.Load(handle, provider.StorageRead);
      List<PinInfo> list = terminal.GetPinInfoList().ToList();
      provider.StorageRead?.StorageClose(handle, false);
      if (list.IsNullOrEmpty())
      {
        return;
      }
      foreach (IGrouping<string, PinInfo> item in from pin in list
                                                  group pin by pin.Level)
      {
        if (item.Distinct((PinInfo pinInfo) => pinInfo.Name).Count() > 1)
        {
          part.ValidationState = PartValidationState.InvalidAdmonitional;
        }
      }
    }

    /// <summary>
    /// Splits stored fixed lengths into separate parts; the returned list starts with the given
    /// part.
    /// </summary>
    private IEnumerable<GenericPart> UpgradeVersion_9005To9006(IUpgradePartItem part, ILibraryProvider provider)
    {
      return BreakFixedLengths(part, provider);
    }

    /// <summary>
    /// Stores fixedLength, cloned or replaced by Invalid, as the FIXED_LENGTH property on both the
    /// entity and the part record. It then clears the entity's "cable_lengths" chunk in read-write
    /// storage. Errors while clearing the chunk are swallowed, so the property is set even if the
    /// chunk remains.
    /// </summary>
    private static void SetCablesFixedLength(ILibraryProvider provider, GenericPart cable, CableBase cableEntity, ValueHolder fixedLength)
    {
      void RemoveFixedLengths(IStorage storage, LibEntity entity)
      {
        if (storage == null)
        {
          return;
        }
        int handle = -1;
        bool closeWithSave = false;
        try
        {
          handle = storage.StorageOpenWrite(entity.GuidVer);
          if (handle > 0)
          {
            storage.StorageSaveImmediately(handle, "cable_lengths", null, true);
            closeWithSave = true;
          }
        }
        catch (Exception)
        {
        }
        finally
        {
          if (handle > 0)
          {
            storage.StorageClose(handle, closeWithSave);
          }
        }
      }
      Property property = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.FIXED_LENGTH), true);
      property.ValueHolder = (fixedLength.IsValid ? fixedLength.Clone() : ValueHolder.Invalid);
      cableEntity.Properties.Add(property);
      cable.Properties[FLEX_PROPERTY.FIXED_LENGTH] = property;
      RemoveFixedLengths(provider.GetStorageReadWrite(), cableEntity);
    }

    /// <summary>
    /// For a cable, takes its cached lengths without duplicates or non-positive values. The first
    /// length stays on the part itself, and one further part is created per remaining length, each
    /// named from the original name plus its length and given that FIXED_LENGTH. With one length
    /// the name is kept; with none the property is set invalid. Example: [5, 5, 10] becomes [5,
    /// 10], the part is renamed for 5, and a new part is made for 10. New parts are returned after
    /// the original, unregistered and at DataVersion 9006.
    /// </summary>
    private List<GenericPart> BreakFixedLengths(IUpgradePartItem partUpgradeData, ILibraryProvider provider)
    {
      // The first call after PrepareForUpgrade builds the cache; partUpgradeData supplies the
      // import list only in memory mode.
      if (_lengthsCache == null)
      {
        _lengthsCache = new LengthsCache();
        _lengthsCache.Initialize(provider, partUpgradeData);
      }
      GenericPart part = partUpgradeData.Part;
      bool isMasterData = provider is MasterDataProvider;
      ValueHolderList partsFixedLengths = null;
      List<GenericPart> list = new List<GenericPart>(128);
      part.DataVersion = 9006;
      list.Add(part);
      if (part.PartType == CategoryType.Cable && part.ToLibEntity() is Cable cable)
      {
        partsFixedLengths = _lengthsCache.GetPartsFixedLengths(part.GuidVer.GUID);
        // Uses the original name so that a part already renamed is not given a second suffix;
        // falls back to the current name.
        string partsOriginalName = _lengthsCache.GetPartsOriginalName(part.GuidVer.GUID, part.Name);
        PartVersion partVersion = PartVersion.FromInt(part.Version);
        ValueHolderList valueHolderList = ((partsFixedLengths != null && partsFixedLengths.Any()) ? RemoveDuplicateLengths(partsFixedLengths) : partsFixedLengths);
        part.DataVersion = 9006;
        if (valueHolderList != null && valueHolderList.Count > 0)
        {
          if (valueHolderList.Count > 1)
          {
            part.Name = _lengthsCache.CreateNewName(partsOriginalName, part.GuidVer.GUID, partVersion, valueHolderList[0]);
          }
          SetCablesFixedLength(provider, part, cable, valueHolderList[0]);
          for (int i = 1; i < valueHolderList.Count; i++)
          {
            string newName = _lengthsCache.CreateNewName(partsOriginalName, part.GuidVer.GUID, partVersion, valueHolderList[i]);
            LibEntity OutNewPart = null;
            GenericPart oldPart = null;
            GenericPart newPart = null;
            // If a non-device part with the new name already exists, a new version of this part is
            // created under that name and flagged as a variant. Otherwise a copy is made with
            // variant "1", unless another member of the group already holds this length.
            if (isMasterData)
            {
              if (((MasterDataProvider)provider).GetPartsByName(newName, new Category(CategoryType.Cable)).WhereNotNull().Any((GenericPart pt) => pt.PartType != CategoryType.Device))
              {
                (_, OutNewPart, newPart) = provider.CreateNewVersion(part, part.Variant, newName);
                if (newPart != null)
                  newPart.IsVariant = true;
              }
              else
              {
                string newVariant = part.Variant;
                if (_lengthsCache != null && !_lengthsCache.AnotherVariantExists(part.GuidVer.GUID, valueHolderList[i]))
                {
                  newVariant = "1";
                }
                (OutNewPart, oldPart, newPart) = cable.CopyEntity(provider, newName, newVariant, 0);
                // When the copy reports an old part, the cable entity takes its version.
                if (oldPart != null)
                  cable.VersionNum = oldPart.Version;
              }
              if (newPart != null)
                newPart.Links = newPart.Links.Clone();
            }
            else
            {
              // Other providers default to variant "1", but keep the part's variant when another
              // group member holds this length or in memory mode; the copy carries the part's
              // version.
              string newVariant2 = "1";
              if (_lengthsCache.AnotherVariantExists(part.GuidVer.GUID, valueHolderList[i]) || provider is MemoryLibraryProvider)
              {
                newVariant2 = part.Variant;
              }
              (OutNewPart, oldPart, newPart) = cable.CopyEntity(provider, newName, newVariant2, part.Version);
            }
            // A failed copy is logged and skipped; the remaining lengths still get parts.
            if (OutNewPart == null)
            {
              Log.Error($"Failed to create new part for fixed length {valueHolderList[i]} of part {cable.PartNumber}({cable.GuidVer})");
              continue;
            }
            if (OutNewPart is CableBase cableEntity)
            {
              SetCablesFixedLength(provider, newPart, cableEntity, valueHolderList[i]);
            }
            newPart.DataVersion = 9006;
            list.Add(newPart);
            newPart.Registered = false;
          }
        }
        else
        {
          SetCablesFixedLength(provider, part, cable, new ValueHolder());
        }
      }
      return list;
    }

    /// <summary>
    /// Keeps lengths in order, dropping any within 1E-05 of an already kept length of the same unit
    /// and any with NumVal zero or below. Example in one unit: [2, 2.000001, 0, 3] becomes [2, 3].
    /// Null is returned as null.
    /// </summary>
    private ValueHolderList RemoveDuplicateLengths(ValueHolderList originalLengths)
    {
      if (originalLengths == null)
      {
        return originalLengths;
      }
      ValueHolderList valueHolderList = new ValueHolderList();
      foreach (ValueHolder originalLength in originalLengths)
      {
        if (!valueHolderList.Any((ValueHolder item) => Math.Abs(item.NumVal - originalLength.NumVal) < 1E-05f && originalLength.UNIT == item.UNIT) && !(originalLength.NumVal <= 0.0))
        {
          valueHolderList.Add(originalLength);
        }
      }
      return valueHolderList;
    }
  }
}
