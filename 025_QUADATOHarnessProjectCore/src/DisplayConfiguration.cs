/*
 * Defines the abstract base for display configurations: a set of settings items stored in one
 * dictionary keyed by DisplayConfigurationSettingsName, exposed through typed properties and
 * through enumeration. SaveToFile and ImportFromFile move a configuration in and out of a zip
 * archive. The archive holds the serialized configuration at its root and, in a Lib folder, the
 * library part files that its decorations reference. The serializer drives the hooks.
 * BeforeSerialize stamps versions. AfterDeserialize rejects files newer than the application,
 * fills in missing default items through Init and SetDefaults, migrates older tables and re-links
 * every item to its owner. The base constructor leaves the dictionary null, so Init or
 * deserialization must run before any typed property is used.
 */
using QUADATO.Harness.Core.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Base for the Nailboard and CableDrawing configurations. Enumerating it yields the settings
    /// items held in _properties, which the library-item collection uses to find decorations.
    /// </summary>
    public abstract class DisplayConfiguration : ICloneable, IEnumerable<DisplayConfigurationSettingsItem>,
                                                 ICustomSerializable
    {
        /// <summary>
        /// Identity of the configuration, a Guid paired with a version number. The constructor and
        /// CreateNewID always create it with version 1, and Clone copies it unchanged.
        /// </summary>
        [Serialized("id")]
        protected GUIDVer _id;

        [Serialized("name")]
        protected string _name;

        /// <summary>
        /// Holds every settings item. It stays null until SetDefaults creates it or the serializer
        /// fills it, and each typed property below reads and writes through it by key.
        /// </summary>
        [Serialized("nbsettprops2")]
        protected DisplayConfigurationProperties _properties;

        /// <summary>
        /// Set in BeforeSerialize to the executing assembly's version, so each saved file records
        /// which build wrote it.
        /// </summary>
        [Serialized("ver")]
        protected Version _version;

        /// <summary>
        /// Compared with ApplicationInfo.CompatibilityVersion in AfterDeserialize and passed to
        /// every table's UpdateColumns. Thresholds below 8.1 and 10.4 trigger the BOM table
        /// conversion and the formula repair.
        /// </summary>
        [Serialized("cver")]
        protected Version _compatibilityVersion;

        public abstract DisplayConfigurationTypes DisplayConfigurationType { get; }

        public abstract UVPEnvironment UvpEnvironment { get; }

        /// <summary>
        /// Each subclass decides how it loads its own configuration from a file.
        /// </summary>
        public abstract DisplayConfiguration FromFile(string FileName);

        /// <summary>
        /// Unzips the archive into a fresh temp folder and deserializes the file whose extension
        /// matches the requested type. It copies bundled library files into the current project's
        /// library pool, then deletes the temp folder. It returns null for unsupported types, when
        /// no matching file is found, or when the second phase throws.
        /// </summary>
        public static DisplayConfiguration ImportFromFile(string fileName,
                                                           DisplayConfigurationTypes displayConfigurationType)
        {
            // Only the two known types are handled. Any other value returns null before the file
            // system is touched.
            if (displayConfigurationType != DisplayConfigurationTypes.CableDrawing &&
                displayConfigurationType != DisplayConfigurationTypes.Nailboard)
            {
                return null;
            }

            // A new Guid in "N" format (32 hex digits, no hyphens) gives each import its own
            // folder, so two imports never extract into the same place.
            var tempFolder = FlexIO.BuildPath(FlexIO.GetTempDir(), Guid.NewGuid().ToString("N"));
            // Matches the Lib subfolder that SaveToFile writes library items into.
            var libFolder = FlexIO.BuildPath(tempFolder, "Lib");

            DisplayConfiguration displayConfiguration = null;
            try
            {
                // FileShare.ReadWrite allows the archive to be opened even while another handle
                // has it open for writing.
                using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    Func<string, bool> partiallyZipSelector = path => false;
                    Zipper.DecompressToDirectory(fileStream, tempFolder, null, partiallyZipSelector);
                }
            }
            catch (Exception)
            {
            }

            // A failure during decompression is swallowed above. This phase then works with
            // whatever was extracted, and returns null if no matching file exists.
            try
            {
                if (FlexIO.DirExists(tempFolder))
                {
                    var files = FlexIO.GetFiles(tempFolder);

                    // Every file with a matching extension is deserialized. If several match, the
                    // last one processed wins.
                    foreach (var file in files)
                    {
                        var extension = FlexIO.GetExtension(file);

                        // A file with the "hxndc" extension only counts for Nailboard, and "hxcdc"
                        // only for CableDrawing. The as cast yields null when the bytes
                        // deserialize to a different type.
                        if (extension == "hxndc" && displayConfigurationType == DisplayConfigurationTypes.Nailboard)
                        {
                            displayConfiguration = FileManager.DeserializeObject(File.ReadAllBytes(file)) as
                                                       NailboardDisplayConfiguration;
                        }
                        else if (extension == "hxcdc" &&
                                 displayConfigurationType == DisplayConfigurationTypes.CableDrawing)
                        {
                            displayConfiguration = FileManager.DeserializeObject(File.ReadAllBytes(file)) as
                                                       CableDrawingDisplayConfiguration;
                        }
                    }

                    // Library files are copied into the project's library pool by their bare file
                    // name. Files already present are kept, because of both the FileExists check
                    // and NO_OVERWRITE.
                    if (FlexIO.DirExists(libFolder))
                    {
                        var libFiles = FlexIO.GetFiles(libFolder);

                        foreach (var file in libFiles)
                        {
                            // Needs FlexProject.CurrentProject to be set. If reading it throws,
                            // the catch below deletes the temp folder and returns null, even
                            // though a configuration was already deserialized.
                            var path = FlexProject.CurrentProject.LibraryPool.DataPath;
                            var newFile = FlexIO.BuildPath(path, FlexIO.GetFileName(file));

                            if (!FlexIO.FileExists(newFile))
                            {
                                FlexIO.CopyFile(file, newFile, OVER_MODE.NO_OVERWRITE, false, false);
                            }
                        }
                    }
                }

                // Cleanup after a successful import. The deserialized object no longer depends on
                // the extracted files.
                if (FlexIO.DirExists(tempFolder))
                {
                    FlexIO.DeleteDir(tempFolder, true, false);
                }
            }
            catch
            {
                // Any exception in this phase discards the result. The temp folder is removed
                // first, so nothing extracted is left behind.
                if (FlexIO.DirExists(tempFolder))
                {
                    FlexIO.DeleteDir(tempFolder, true, false);
                }

                return null;
            }

            return displayConfiguration;
        }

        /// <summary>
        /// Virtual, so a subclass can extend the list. The base version delegates to the static
        /// overload with this instance.
        /// </summary>
        public virtual GUIDVerList GetListOfUsedLibraryItems()
        {
            return GetListOfUsedLibraryItems(this);
        }

        /// <summary>
        /// Walks the settings items and keeps only those implementing IDecorationDefinition with a
        /// non-null DecorationSet and decoration list. It adds the LibPartID of each decoration
        /// whose LibrarySymbol is not empty. A null configuration yields an empty list, not null.
        /// </summary>
        public static GUIDVerList GetListOfUsedLibraryItems(DisplayConfiguration displayConfiguration)
        {
            var list = new GUIDVerList();

            if (displayConfiguration == null)
            {
                return list;
            }

            foreach (var settingsItem in displayConfiguration)
            {
                var dd = settingsItem as IDecorationDefinition;

                if (dd != null && dd.DecorationSet != null && dd.DecorationSet.Decorations != null)
                {
                    foreach (var decoration in dd.DecorationSet.Decorations)
                    {
                        if (!decoration.LibrarySymbol.IsEmpty())
                        {
                            // Add runs once per non-empty symbol. Two decorations using the same
                            // part reach SaveToFile's OVERWRITE copy twice, which still leaves one
                            // file with that name.
                            list.Add(new GUIDVerClass(decoration.LibrarySymbol.LibPartID));
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Builds a temp folder containing the serialized configuration plus a Lib folder of the
        /// referenced .hxlp library files, and zips it into fileName. Any exception makes it return
        /// false. Otherwise it returns true.
        /// </summary>
        public static bool SaveToFile(string fileName, DisplayConfiguration displayConfiguration)
        {
            try
            {
                var usedLibraryItems = GetListOfUsedLibraryItems(displayConfiguration);

                var tempFolder = FlexIO.BuildPath(FlexIO.GetTempDir(), Guid.NewGuid().ToString("N"));
                var libFolder = FlexIO.BuildPath(tempFolder, "Lib");

                FlexIO.CreateDir(libFolder);

                foreach (var libItem in usedLibraryItems)
                {
                    var item = libItem;
                    // The library file name is the item's string form plus ".hxlp". ImportFromFile
                    // copies Lib files back under the same bare names, so the round trip keeps
                    // them matched.
                    var libItemName = item + ".hxlp";
                    var libraryItemPath = FlexIO.BuildPath(FlexProject.CurrentProject.LibraryPool.DataPath,
                                                           libItemName);
                    var libraryItemPathInTempFolder = FlexIO.BuildPath(libFolder, libItemName);

                    // A referenced item missing from the library pool is skipped without error.
                    // The archive then simply lacks that file.
                    if (FlexIO.FileExists(libraryItemPath))
                    {
                        FlexIO.CopyFile(libraryItemPath, libraryItemPathInTempFolder, OVER_MODE.OVERWRITE, false, false);
                    }
                }

                // The serialized configuration is stored under the target's own file name. For
                // example, saving to "Style.hxndc" writes "Style.hxndc" at the archive root.
                // ImportFromFile finds it by that extension, so only a target with the matching
                // extension can be imported again.
                File.WriteAllBytes(FlexIO.BuildPath(tempFolder, FlexIO.GetFileName(fileName)),
                                   FileManager.SerializeObject(displayConfiguration));

                // Zips the whole temp folder, including Lib, into the target path.
                Zipper.ZipFolder(tempFolder, fileName);

                if (FlexIO.DirExists(tempFolder))
                {
                    FlexIO.DeleteDir(tempFolder, true, false);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets identity, compatibility version and default name, but does not create _properties.
        /// A subclass must run Init before the typed properties or Clone can use the dictionary.
        /// </summary>
        protected DisplayConfiguration()
        {
            _id = new GUIDVer(Guid.NewGuid(), 1);

            // A new configuration carries the running application's compatibility version, so it
            // passes the AfterDeserialize version check.
            _compatibilityVersion = ApplicationInfo.CompatibilityVersion;

            // The default name comes from the Singleton<LRS> instance, looked up by three keys.
            _name = Singleton<LRS>.Instance["Studio", "DefaultDisplayConfigurationName", "Name"];
        }

        /// <summary>
        /// These casts yield null when the instance is the other subclass.
        /// </summary>
        public NailboardDisplayConfiguration AsNailboardDisplayConfiguration => this as NailboardDisplayConfiguration;

        public CableDrawingDisplayConfiguration AsCableDrawingDisplayConfiguration =>
            this as CableDrawingDisplayConfiguration;

        public GUIDVer ID => _id;

        protected Version Version
        {
            get => _version;
            set => _version = value;
        }

        protected Version CompatibilityVersion
        {
            get => _compatibilityVersion;
            set => _compatibilityVersion = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        /// <summary>
        /// All typed accessors follow one pattern. The getter uses the Dictionary indexer, so a
        /// missing key throws KeyNotFoundException, and a stored item of another type gives null.
        /// The setter adds the key or replaces its value.
        /// </summary>
        public ConnectorSymbolSettings ConnectorSymbol
        {
            get => _properties[DisplayConfigurationSettingsName.ConnectorSymbol] as ConnectorSymbolSettings;

            set => _properties[DisplayConfigurationSettingsName.ConnectorSymbol] = value;
        }

        public AnnotationSettings Annotation
        {
            get => _properties[DisplayConfigurationSettingsName.Annotation] as AnnotationSettings;

            set => _properties[DisplayConfigurationSettingsName.Annotation] = value;
        }

        public SpliceSymbolSettings SpliceSymbol
        {
            get => _properties[DisplayConfigurationSettingsName.SpliceSymbol] as SpliceSymbolSettings;

            set => _properties[DisplayConfigurationSettingsName.SpliceSymbol] = value;
        }

        public FuseSymbolSettings FuseSymbol
        {
            get => _properties[DisplayConfigurationSettingsName.FuseSymbol] as FuseSymbolSettings;

            set => _properties[DisplayConfigurationSettingsName.FuseSymbol] = value;
        }

        public ResistorSymbolSettings ResistorSymbol
        {
            get => _properties[DisplayConfigurationSettingsName.ResistorSymbol] as ResistorSymbolSettings;

            set => _properties[DisplayConfigurationSettingsName.ResistorSymbol] = value;
        }

        public CapacitorSymbolSettings CapacitorSymbol
        {
            get => _properties[DisplayConfigurationSettingsName.CapacitorSymbol] as CapacitorSymbolSettings;

            set => _properties[DisplayConfigurationSettingsName.CapacitorSymbol] = value;
        }

        public LightSymbolSettings LightSymbol
        {
            get => _properties[DisplayConfigurationSettingsName.LightSymbol] as LightSymbolSettings;

            set => _properties[DisplayConfigurationSettingsName.LightSymbol] = value;
        }

        public SpiderDiagramSettings SpiderDiagram
        {
            get => _properties[DisplayConfigurationSettingsName.SpiderDiagram] as SpiderDiagramSettings;

            set => _properties[DisplayConfigurationSettingsName.SpiderDiagram] = value;
        }

        public BomAnnotationSettings BomAnnotation
        {
            get => _properties[DisplayConfigurationSettingsName.BOMAnotation] as BomAnnotationSettings;

            set => _properties[DisplayConfigurationSettingsName.BOMAnotation] = value;
        }

        public PartSymbolSettings PartSymbol
        {
            get => _properties[DisplayConfigurationSettingsName.PartSymbol] as PartSymbolSettings;

            set => _properties[DisplayConfigurationSettingsName.PartSymbol] = value;
        }

        public GenericSymbolSettings GenericSymbol
        {
            get => _properties[DisplayConfigurationSettingsName.GenericSymbol] as GenericSymbolSettings;

            set => _properties[DisplayConfigurationSettingsName.GenericSymbol] = value;
        }

        public CableTieSymbolSettings CableTieSymbol
        {
            get => _properties[DisplayConfigurationSettingsName.CableTieSymbol] as CableTieSymbolSettings;

            set => _properties[DisplayConfigurationSettingsName.CableTieSymbol] = value;
        }

        public WireSymbolSettings WireSymbol
        {
            get => _properties[DisplayConfigurationSettingsName.WireSymbol] as WireSymbolSettings;

            set => _properties[DisplayConfigurationSettingsName.WireSymbol] = value;
        }

        /// <summary>
        /// Several channel properties share the ChannelSettings type. Only their dictionary keys
        /// keep them apart.
        /// </summary>
        public ChannelSettings SurfaceProtection
        {
            get => _properties[DisplayConfigurationSettingsName.SurfaceProtection] as ChannelSettings;

            set => _properties[DisplayConfigurationSettingsName.SurfaceProtection] = value;
        }

        public ChannelSettings Loom
        {
            get => _properties[DisplayConfigurationSettingsName.Loom] as ChannelSettings;

            set => _properties[DisplayConfigurationSettingsName.Loom] = value;
        }

        public ChannelSettings WrapTape
        {
            get => _properties[DisplayConfigurationSettingsName.WrapTape] as ChannelSettings;

            set => _properties[DisplayConfigurationSettingsName.WrapTape] = value;
        }

        public ChannelSettings FlexTubing
        {
            get => _properties[DisplayConfigurationSettingsName.FlexTubing] as ChannelSettings;

            set => _properties[DisplayConfigurationSettingsName.FlexTubing] = value;
        }

        public ChannelSettings BraidedSleeve
        {
            get => _properties[DisplayConfigurationSettingsName.BraidedSleeve] as ChannelSettings;

            set => _properties[DisplayConfigurationSettingsName.BraidedSleeve] = value;
        }

        public ChannelSettings ShrinkTubing
        {
            get => _properties[DisplayConfigurationSettingsName.ShrinkTubing] as ChannelSettings;

            set => _properties[DisplayConfigurationSettingsName.ShrinkTubing] = value;
        }

        public ChannelSettings Bundle
        {
            get => _properties[DisplayConfigurationSettingsName.Bundle] as ChannelSettings;

            set => _properties[DisplayConfigurationSettingsName.Bundle] = value;
        }

        public ChannelSettings Twist
        {
            get => _properties[DisplayConfigurationSettingsName.Twist] as ChannelSettings;

            set => _properties[DisplayConfigurationSettingsName.Twist] = value;
        }

        public ChannelSettings Cable
        {
            get => _properties[DisplayConfigurationSettingsName.Cable] as ChannelSettings;

            set => _properties[DisplayConfigurationSettingsName.Cable] = value;
        }

        public LoopSettings Loop
        {
            get => _properties[DisplayConfigurationSettingsName.Loop] as LoopSettings;

            set => _properties[DisplayConfigurationSettingsName.Loop] = value;
        }

        /// <summary>
        /// Unlike the other accessors, a missing key does not throw here. A fresh DimensionSettings
        /// is returned without being stored, so edits to it are lost unless it is assigned back
        /// through the setter.
        /// </summary>
        public DimensionSettings Dimension
        {
            get
            {
                if (!_properties.ContainsKey(DisplayConfigurationSettingsName.Dimension))
                {
                    return new DimensionSettings();
                }

                return _properties[DisplayConfigurationSettingsName.Dimension] as DimensionSettings;
            }

            set => _properties[DisplayConfigurationSettingsName.Dimension] = value;
        }

        public LeadingPartSettings LeadingPart
        {
            get => _properties[DisplayConfigurationSettingsName.LeadingPart] as LeadingPartSettings;

            set => _properties[DisplayConfigurationSettingsName.LeadingPart] = value;
        }

        public LabelSymbolSettings LabelSymbol
        {
            get => _properties[DisplayConfigurationSettingsName.LabelSymbol] as LabelSymbolSettings;

            set => _properties[DisplayConfigurationSettingsName.LabelSymbol] = value;
        }

        public TableSettingsPlace ConnectorTable
        {
            get => _properties[DisplayConfigurationSettingsName.ConnectorTable] as TableSettingsPlace;

            set => _properties[DisplayConfigurationSettingsName.ConnectorTable] = value;
        }

        public TableSettingsPlace SpliceTable
        {
            get => _properties[DisplayConfigurationSettingsName.SpliceTable] as TableSettingsPlace;

            set => _properties[DisplayConfigurationSettingsName.SpliceTable] = value;
        }

        public TableSettingsPlace ResistorTable
        {
            get => _properties[DisplayConfigurationSettingsName.ResistorTable] as TableSettingsPlace;

            set => _properties[DisplayConfigurationSettingsName.ResistorTable] = value;
        }

        public TableSettingsPlace CapacitorTable
        {
            get => _properties[DisplayConfigurationSettingsName.CapacitorTable] as TableSettingsPlace;

            set => _properties[DisplayConfigurationSettingsName.CapacitorTable] = value;
        }

        public TableSettingsPlace FuseTable
        {
            get => _properties[DisplayConfigurationSettingsName.FuseTable] as TableSettingsPlace;

            set => _properties[DisplayConfigurationSettingsName.FuseTable] = value;
        }

        public TableSettingsPlace LightTable
        {
            get => _properties[DisplayConfigurationSettingsName.LightTable] as TableSettingsPlace;

            set => _properties[DisplayConfigurationSettingsName.LightTable] = value;
        }

        public TableDisplayConfigurationSettings ControlPathTable
        {
            get => _properties[DisplayConfigurationSettingsName.ControlPathTable] as TableDisplayConfigurationSettings;

            set => _properties[DisplayConfigurationSettingsName.ControlPathTable] = value;
        }

        public TableDisplayConfigurationSettings WireTable
        {
            get => _properties[DisplayConfigurationSettingsName.WireTable] as TableDisplayConfigurationSettings;

            set => _properties[DisplayConfigurationSettingsName.WireTable] = value;
        }

        public TableDisplayConfigurationSettings SurfaceProtectionTable
        {
            get => _properties[DisplayConfigurationSettingsName.SurfaceProtectionTable] as TableDisplayConfigurationSettings;

            set => _properties[DisplayConfigurationSettingsName.SurfaceProtectionTable] = value;
        }

        public TableDisplayConfigurationSettings SurfaceProtectionLegendTable
        {
            get => _properties[DisplayConfigurationSettingsName.SurfaceProtectionLegendTable] as
                       TableDisplayConfigurationSettings;

            set => _properties[DisplayConfigurationSettingsName.SurfaceProtectionLegendTable] = value;
        }

        /// <summary>
        /// Returns null if the stored item is a plain TableDisplayConfigurationSettings.
        /// AfterDeserialize converts that case for files older than 8.1.
        /// </summary>
        public TableDisplayConfigurationSettingsBOM BOMTable
        {
            get => _properties[DisplayConfigurationSettingsName.BOMTable] as TableDisplayConfigurationSettingsBOM;

            set => _properties[DisplayConfigurationSettingsName.BOMTable] = value;
        }

        public TableDisplayConfigurationSettings AccessoriesTable
        {
            get => _properties[DisplayConfigurationSettingsName.AccessoriesTable] as TableDisplayConfigurationSettings;

            set => _properties[DisplayConfigurationSettingsName.AccessoriesTable] = value;
        }

        public TableDisplayConfigurationSettings PartAccessoriesTable
        {
            get => _properties[DisplayConfigurationSettingsName.PartAccessoriesTable] as TableDisplayConfigurationSettings;

            set => _properties[DisplayConfigurationSettingsName.PartAccessoriesTable] = value;
        }

        public TableDisplayConfigurationSettings AssemblyTable
        {
            get => _properties[DisplayConfigurationSettingsName.AssemblyTable] as TableDisplayConfigurationSettings;

            set => _properties[DisplayConfigurationSettingsName.AssemblyTable] = value;
        }

        /// <summary>
        /// Virtual, so a subclass can supply notes settings differently.
        /// </summary>
        public virtual NotesTableSettings NotesTable
        {
            get => _properties[DisplayConfigurationSettingsName.NotesTable] as NotesTableSettings;

            set => _properties[DisplayConfigurationSettingsName.NotesTable] = value;
        }

        /// <summary>
        /// Creates a new instance of the same subclass and copies the name and id. It deep-copies
        /// every settings item through its own Clone. Defaults created by the new instance are
        /// replaced key by key, and any key missing from the source keeps the new instance's
        /// default.
        /// </summary>
        public virtual object Clone()
        {
            DisplayConfiguration clone = null;
            if (DisplayConfigurationType == DisplayConfigurationTypes.Nailboard)
            {
                clone = new NailboardDisplayConfiguration();
            }
            else if (DisplayConfigurationType == DisplayConfigurationTypes.CableDrawing)
            {
                clone = new CableDrawingDisplayConfiguration();
            }

            clone.Name = Name;
            // The clone shares this configuration's identity. Call CreateNewID on it to make it a
            // separate configuration.
            clone._id = _id;

            foreach (var item in _properties)
            {
                var settingsItem = item.Value.Clone() as DisplayConfigurationSettingsItem;
                clone._properties[item.Key] = settingsItem;
                // The cloned item must point back to the clone. Otherwise it would still reference
                // this original.
                clone._properties[item.Key].DisplayConfiguration = clone;
            }

            return clone;
        }

        /// <summary>
        /// Replaces the identity with a new Guid at version 1 and returns it, so the previous id is
        /// no longer tied to this object.
        /// </summary>
        public virtual GUIDVer CreateNewID()
        {
            _id = new GUIDVer(Guid.NewGuid(), 1);
            
            return _id;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Builds a complete default set of settings items and merges it through SetDefaults, which
        /// adds only the keys not already present. Items loaded from a file therefore survive, and
        /// keys introduced later get defaults. Subclasses can override it to add their own items.
        /// </summary>
        protected virtual void Init()
        {
            var styleProperties = new DisplayConfigurationProperties
            {
                {
                    DisplayConfigurationSettingsName.ConnectorTable,
                    new TableSettingsPlace(typeof(OccNConnectorTable), new ConnectorTableCols(true))
                },
                {
                    DisplayConfigurationSettingsName.ControlPathTable,
                    new TableDisplayConfigurationSettings(typeof(OccNControlPathTable), new ControlPathTableCols(true))
                },
                {
                    DisplayConfigurationSettingsName.WireTable,
                    new TableDisplayConfigurationSettings(typeof(OccNWireRunTable), new WireRunTableCols(true))
                },
                {
                    DisplayConfigurationSettingsName.SurfaceProtectionTable,
                    new TableDisplayConfigurationSettings(typeof(OccNSurfProtectionTable), new SurfProtTableCols(true))
                },
                {
                    DisplayConfigurationSettingsName.SurfaceProtectionLegendTable,
                    new TableDisplayConfigurationSettings(typeof(OccNPatternLegendTable),
                                                          new PatternLegendTableCols(true))
                },
                {
                    DisplayConfigurationSettingsName.BOMTable,
                    new TableDisplayConfigurationSettingsBOM(typeof(OccNBOMTable),
                                                             new BOMTableCols(true))
                },
                {
                    DisplayConfigurationSettingsName.NotesTable, new NotesTableSettings()
                },
                {
                    DisplayConfigurationSettingsName.AssemblyTable,
                    new TableDisplayConfigurationSettings(typeof(OccNAssemblyTable), new AssemblyTableCols(true))
                },
                {
                    DisplayConfigurationSettingsName.AccessoriesTable,
                    new TableDisplayConfigurationSettings(typeof(OccNAccessoryListTable),
                                                          new AccessoryListTableCols(true))
                },
                {
                    DisplayConfigurationSettingsName.PartAccessoriesTable,
                    new TableDisplayConfigurationSettings(typeof(OccNPartAccessoryTable), new PartAccessoryCols(true))
                },
                {
                    DisplayConfigurationSettingsName.SpliceTable,
                    new TableSettingsPlace(typeof(OccNSpliceTable), new SpecialComponentsTableCols(true))
                },
                {
                    DisplayConfigurationSettingsName.ResistorTable,
                    new TableSettingsPlace(typeof(OccNResistorTable), new SpecialComponentsTableCols(true))
                },
                {
                    DisplayConfigurationSettingsName.CapacitorTable,
                    new TableSettingsPlace(typeof(OccNCapacitorTable), new SpecialComponentsTableCols(true))
                },
                {
                    DisplayConfigurationSettingsName.FuseTable,
                    new TableSettingsPlace(typeof(OccNFuseTable), new SpecialComponentsTableCols(true))
                },
                {
                    DisplayConfigurationSettingsName.LightTable,
                    new TableSettingsPlace(typeof(OccNLightTable), new SpecialComponentsTableCols(true))
                },
                {
                    DisplayConfigurationSettingsName.SpiderDiagram, new SpiderDiagramSettings()
                },
                {
                    DisplayConfigurationSettingsName.ConnectorSymbol, new ConnectorSymbolSettings()
                },
                {
                    DisplayConfigurationSettingsName.LeadingPart, new LeadingPartSettings()
                },
                {
                    DisplayConfigurationSettingsName.BOMAnotation, new BomAnnotationSettings()
                },
                {
                    DisplayConfigurationSettingsName.Annotation, new AnnotationSettings()
                },
                {
                    DisplayConfigurationSettingsName.SurfaceProtection, new ChannelSettings()
                },
                {
                    DisplayConfigurationSettingsName.Loom, new ChannelSettings()
                },
                {
                    DisplayConfigurationSettingsName.WrapTape, new ChannelSettings()
                },
                {
                    DisplayConfigurationSettingsName.FlexTubing, new ChannelSettings()
                },
                {
                    DisplayConfigurationSettingsName.BraidedSleeve, new ChannelSettings()
                },
                {
                    DisplayConfigurationSettingsName.ShrinkTubing, new ChannelSettings()
                },
                {
                    DisplayConfigurationSettingsName.Bundle, new ChannelSettings()
                },
                {
                    DisplayConfigurationSettingsName.Twist, new ChannelSettings()
                },
                {
                    DisplayConfigurationSettingsName.Cable, new ChannelSettings()
                },
                {
                    DisplayConfigurationSettingsName.FlatCable, new FlatCableSettings()
                },
                {
                    DisplayConfigurationSettingsName.WireSymbol, new WireSymbolSettings()
                },
                {
                    DisplayConfigurationSettingsName.PartSymbol, new PartSymbolSettings()
                },
                {
                    DisplayConfigurationSettingsName.GenericSymbol, new GenericSymbolSettings()
                },
                {
                    DisplayConfigurationSettingsName.CableTieSymbol, new CableTieSymbolSettings()
                },
                {
                    DisplayConfigurationSettingsName.LabelSymbol, new LabelSymbolSettings()
                },
                {
                    DisplayConfigurationSettingsName.SpliceSymbol, new SpliceSymbolSettings()
                },
                {
                    DisplayConfigurationSettingsName.FuseSymbol, new FuseSymbolSettings()
                },
                {
                    DisplayConfigurationSettingsName.ResistorSymbol, new ResistorSymbolSettings()
                },
                {
                    DisplayConfigurationSettingsName.CapacitorSymbol, new CapacitorSymbolSettings()
                },
                {
                    DisplayConfigurationSettingsName.LightSymbol, new LightSymbolSettings()
                },
                {
                    DisplayConfigurationSettingsName.Dimension, new DimensionSettings()
                }
            };

            SetDefaults(styleProperties);
        }

        /// <summary>
        /// Repairs UVP formulas in decorations of configurations saved with compatibility version
        /// below 10.4. For example, 10.3 is repaired, while 10.4 or higher returns at once. Each
        /// non-empty formula is parsed and replaced by its corrected form.
        /// </summary>
        protected void CorrectUvPFormulas()
        {
            if (CompatibilityVersion >= new Version(10, 4))
            {
                return;
            }

            void RepairFormulas(DecorationSet.DecorationList decorations)
            {
                foreach (var dec in decorations)
                {
                    // Null or empty formulas are left as they are, since there is nothing to
                    // parse.
                    if (dec.UVPFormula.IsNotNullOrEmpty())
                    {
                        var uvp = Uvp.Deserialize(dec.UVPFormula, true);
                        dec.UVPFormula = uvp.CorrectUvpFormula();
                    }
                }
            }


            // Only items implementing IDecorationDefinition with at least one decoration are
            // visited.
            foreach (var settingsItem in _properties.Values)
            {
                var decorationDefinition = settingsItem as IDecorationDefinition;
                var dd = decorationDefinition;
                if (decorationDefinition != null && dd != null)
                {
                    if (dd.DecorationSet != null && dd.DecorationSet.Decorations?.Count > 0)
                    {
                        RepairFormulas(dd.DecorationSet.Decorations);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the dictionary if needed, then adds each default whose key is absent and runs
        /// the hook for it. For example, a loaded file lacking Dimension gets the default
        /// DimensionSettings and the hook is called with Dimension. A file already holding Loom
        /// keeps its own Loom untouched.
        /// </summary>
        protected void SetDefaults(IEnumerable<
                                       KeyValuePair<DisplayConfigurationSettingsName, DisplayConfigurationSettingsItem
                                       >> defaultStyleProperties)
        {
            if (_properties == null)
            {
                _properties = new DisplayConfigurationProperties();
            }

            foreach (var keyValuePair in defaultStyleProperties)
            {
                if (!_properties.ContainsKey(keyValuePair.Key))
                {
                    _properties[keyValuePair.Key] = keyValuePair.Value;
                    UpdateValuesForNewlyAddedSettingsItems(keyValuePair.Key);
                }
            }
        }

        /// <summary>
        /// Empty in the base. Subclasses can override it to adjust a default item that was just
        /// added to an existing configuration.
        /// </summary>
        protected virtual void UpdateValuesForNewlyAddedSettingsItems(DisplayConfigurationSettingsName name)
        {
        }

        /// <summary>
        /// Points every stored item back to this configuration. AfterDeserialize calls it last, so
        /// defaults and converted items added during loading are linked too.
        /// </summary>
        protected virtual void SetMeToChildren()
        {
            foreach (var settingsItem in _properties.Values)
            {
                settingsItem.DisplayConfiguration = this;
            }
        }

        /// <summary>
        /// Yields nothing when _properties is null. Otherwise it yields the dictionary's values in
        /// the dictionary's own order. Changing the dictionary during enumeration throws
        /// InvalidOperationException, as with any Dictionary enumerator.
        /// </summary>
        public IEnumerator<DisplayConfigurationSettingsItem> GetEnumerator()
        {
            if (_properties == null)
            {
                return Enumerable.Empty<DisplayConfigurationSettingsItem>().GetEnumerator();
            }

            var e = (IEnumerator<DisplayConfigurationSettingsItem>) _properties.Values.GetEnumerator();

            return e;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Records the writing assembly's version and the current compatibility version just before
        /// the serializer stores the fields.
        /// </summary>
        public virtual void BeforeSerialize()
        {
            _version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            _compatibilityVersion = ApplicationInfo.CompatibilityVersion;
        }

        public virtual void AfterSerialize()
        {
        }

        public virtual void BeforeDeserialize()
        {
        }

        /// <summary>
        /// Order matters. The version check comes first, so newer files are rejected before
        /// anything changes. Init then guarantees every table key exists, so the UpdateColumns
        /// calls below find their items. SetMeToChildren runs last to link everything added or
        /// converted.
        /// </summary>
        public virtual void AfterDeserialize()
        {
            if (_compatibilityVersion > ApplicationInfo.CompatibilityVersion)
            {
                // For example, a file stamped 11.0 read by an application at 10.4 throws
                // WrongVersionException carrying 11.0.
                throw new WrongVersionException(_compatibilityVersion);
            }

            Init();

            if (_compatibilityVersion < new Version(8, 1))
            {
                // For example, a file stamped 8.0 whose BOM table is a plain
                // TableDisplayConfigurationSettings gets it replaced by a converted
                // TableDisplayConfigurationSettingsBOM. Files at 8.1 or later skip this.
                if (!(_properties[DisplayConfigurationSettingsName.BOMTable] is TableDisplayConfigurationSettingsBOM))
                {
                    _properties[DisplayConfigurationSettingsName.BOMTable] =
                        TableDisplayConfigurationSettingsBOM.CloneFromTableDisplayConfigurationSettings(
                            _properties[DisplayConfigurationSettingsName.BOMTable] as
                                TableDisplayConfigurationSettings);
                }
            }

            // Each table's columns are reconciled against a fresh default column set, using the
            // file's compatibility version. NotesTable is not part of this sequence.
            ConnectorTable.UpdateColumns(new ConnectorTableCols(true), _compatibilityVersion);

            ControlPathTable.UpdateColumns(new ControlPathTableCols(true), _compatibilityVersion);

            WireTable.UpdateColumns(new WireRunTableCols(true), _compatibilityVersion);

            SurfaceProtectionTable.UpdateColumns(new SurfProtTableCols(true), _compatibilityVersion);

            SurfaceProtectionLegendTable.UpdateColumns(new PatternLegendTableCols(true), _compatibilityVersion);

            BOMTable.UpdateColumns(new BOMTableCols(true), _compatibilityVersion);

            SpliceTable.UpdateColumns(new SpecialComponentsTableCols(true), _compatibilityVersion);

            ResistorTable.UpdateColumns(new SpecialComponentsTableCols(true), _compatibilityVersion);

            CapacitorTable.UpdateColumns(new SpecialComponentsTableCols(true), _compatibilityVersion);

            FuseTable.UpdateColumns(new SpecialComponentsTableCols(true), _compatibilityVersion);

            LightTable.UpdateColumns(new SpecialComponentsTableCols(true), _compatibilityVersion);

            AccessoriesTable.UpdateColumns(new AccessoryListTableCols(true), _compatibilityVersion);

            PartAccessoriesTable.UpdateColumns(new PartAccessoryCols(true), _compatibilityVersion);

            AssemblyTable.UpdateColumns(new AssemblyTableCols(true), _compatibilityVersion);

            SetMeToChildren();
        }

        /// <summary>
        /// Returns true for every field name. A subclass can override it to leave fields out of
        /// serialization.
        /// </summary>
        public virtual bool ShouldSerialize(string fieldName)
        {
            return true;
        }

        /// <summary>
        /// A named dictionary subclass, so the serializer can tag it under "StylePropsEnum".
        /// </summary>
        [SerializedClass("StylePropsEnum")]
        public class DisplayConfigurationProperties :
            Dictionary<DisplayConfigurationSettingsName, DisplayConfigurationSettingsItem>
        {
        }
    }
}
