using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Events;
using System.Xml;
using QUADATO.Harness.IO;
using System;
using QUADATO.Harness.Actuator.Commands.EPIS;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using System.Linq;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.Actuator.Commands.Project
{

    /// <summary>
    /// Command for importing project properties from metafile.
    /// </summary>
    public class CmdImportProjectPropertiesFromMetafile : BaseProjectCmd
    {

        /// <summary>
        /// The import reads exactly these element names, and the export command writes its file
        /// with the same constants, so a rename here changes both sides of the format.
        /// </summary>
        public const string XML_METADATA_Tag                                      = "METADATA";
        public const string XML_PropertiesCollection_Tag                          = "PropertiesCollection";
        public const string XML_Property_Tag                                      = "Property";
        public const string XML_UserPropName_Tag                                  = "UserPropName";
        public const string XML_Value_Tag                                         = "Value";


        private string _metaFileName;
        private bool   _importEmptyValues;
        private bool   _backup;
        private EpisProjectPropertyMappingDict _episProjectPropertyMappingDict;


        /// <summary>
        /// Constructor of the class <see cref="CmdImportProjectPropertiesFromMetafile"/>.
        /// </summary>
        /// <param name="metaFileName"> Input file with metadata in text format. </param>
        /// <param name="episProjectPropertyMappingDict"> Mapping of property names. </param>
        /// <param name="importEmptyValues"> Import properties with empty values. </param>
        /// <param name="backup"> Create copy of input file. </param>
        public CmdImportProjectPropertiesFromMetafile( string metaFileName, EpisProjectPropertyMappingDict episProjectPropertyMappingDict, bool importEmptyValues, bool backup)
        {
            _metaFileName = metaFileName;
            _episProjectPropertyMappingDict = episProjectPropertyMappingDict;
            _importEmptyValues = importEmptyValues;
            _backup = backup;
        }

        /// <summary>
        /// Executes command Import project properties from metafile.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // If we have no project, just break
            if (FlexProject.CurrentProject == null)
            {
                Break();
                return;
            }

            try
            {
                // Load xml file
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver set, the loader fetches no external DTDs or entities while it
                // reads the file.
                xmlDoc.XmlResolver = null;
                // A missing file ends the command with Break, so nothing in the project changes
                // and no events are raised.
                if (!FlexIOBase.FileExists(_metaFileName))
                {
                    Break();
                    return;
                }
                xmlDoc.Load(_metaFileName);

                // Read values from the metadata file
                foreach (XmlNode xmlMetaData in xmlDoc.GetElementsByTagName(XML_METADATA_Tag))
                {
                    // Iterate all properties
                    foreach (XmlNode xmlPropertiesCollection in xmlMetaData.ChildNodes)
                    {
                        if (xmlPropertiesCollection.Name != XML_PropertiesCollection_Tag) continue;
                        foreach (XmlNode xmlPropertyCollection in xmlPropertiesCollection.ChildNodes)
                        {
                            if (xmlPropertyCollection.Name != XML_Property_Tag) continue;
                            EpisProjectProperty episProp = null;

                            // Load property info
                            foreach (XmlNode xmlProperty in xmlPropertyCollection.ChildNodes)
                            {
                                // Get property name from metadata file
                                if (xmlProperty.Name == XML_UserPropName_Tag)
                                {
                                    // Only names that the mapping already knows give a property;
                                    // unknown names leave episProp null, so the Value after them
                                    // is skipped.
                                    episProp = _episProjectPropertyMappingDict.GetEpisProjectProperty(xmlProperty.FirstChild.Value);
                                }
                                // Get property value from metadata file
                                if (xmlProperty.Name == XML_Value_Tag && episProp != null)
                                {
                                    // An empty Value element sets the value to null, and
                                    // RemoveEmptyValueProperties later treats that as empty.
                                    episProp.PropertyValue = xmlProperty.FirstChild?.Value;
                                }
                            }
                        }
                    }
                }

                // This runs before the loop below, so with the option off, properties that are
                // empty or missing from the file never overwrite project values.
                if (!_importEmptyValues)
                {
                    RemoveEmptyValueProperties();
                }

                // Import project properties
                foreach (KeyValuePair<string, EpisProjectProperty> kvp in _episProjectPropertyMappingDict)
                {
                    // Types other than Common and CustomProperty fall through the loop and are
                    // never written to the project.
                    if (kvp.Value.PropertyType == EpisBOMPropertyType.Common)
                    {
                        // Common property, update
                        UpdateCommonProperty(kvp);
                        continue;
                    }
                    else if(kvp.Value.PropertyType == EpisBOMPropertyType.CustomProperty)
                    {
                        // Custom property, check whether exist
                        Property foundProp = FlexProject.CurrentProject.CommonProps.CustomProps.FirstOrDefault(p => p.PropDef.Name.Equals(kvp.Key));
                        // Names are compared with Equals, which is case sensitive, so a custom
                        // property that differs only in case is added again rather than updated.
                        if (foundProp == null)
                            AddCustomProperty(kvp); // Custom property doesnt exist, add it
                        else
                            UpdateCustomProperty(foundProp, kvp.Value); // Custom property exist, update it

                        continue;
                    }
                }

                xmlDoc = null;

                // Do backup of file
                if (_backup)
                {
                    // A failed backup is only reported through the assert; the metafile is still
                    // deleted afterwards.
                    try
                    {
                        BaseEpisCommand.BackupExportedFile(_metaFileName);
                    }
                    catch (Exception ex)
                    {
                        RedPillMod.Assert(false, "jane.doe", "Import properties from metafile. " + ex.ToString());
                    }
                }

                // Delete metafile
                FlexIOBase.DeleteFile(_metaFileName);

                // Both events fire only after every property has been written, so listeners see
                // the complete import.
                EventProvider.Instance.Invoke(NamedEvents.Project_Refresh, this, new object[] {FlexProject.CurrentProject});
                EventProvider.Instance.Invoke(NamedEvents.Project_SettingsModified, this, new object[] {FlexProject.CurrentProject});
            }
            catch (Exception)
            {
                // An exception after some properties were written leaves those changes in the
                // project; the command still ends with Break and no events fire.
                Break();
                return;
            }

            Finish();
        }


        private void UpdateCustomProperty(Property foundProp, EpisProjectProperty episProp)
        {
            foundProp.ValueHolder = new ValueHolder(episProp.PropertyValue);
        }


        private void UpdateCommonProperty(KeyValuePair<string, EpisProjectProperty> episProp)
        {
            //NOTE: Only Shared (common) properties could be used in metafile. HMQ properties could not be exported from EPIS, so thay could not be imported back.
            if (episProp.Value.PropertyType == EpisBOMPropertyType.Common)
            {
                //Sets or adds if not exist to Shared properties
                FlexProject.CurrentProject.SetSharedProperties(episProp.Key, episProp.Value.PropertyValue);
            }
        }


        private void AddCustomProperty(KeyValuePair<string, EpisProjectProperty> episProp)
        {
            // New custom properties are always created with the Enum unit class, whatever the
            // value holds.
            Property newProperty = new Property(UNIT_CLASS.ENUM, new ValueHolder(episProp.Value.PropertyValue));
            newProperty.PropDef.Name = episProp.Key;
            FlexProject.CurrentProject.CommonProps.CustomProps.Add(newProperty);
        }


        private void RemoveEmptyValueProperties()
        {
            // The keys are collected into a list first, because removing entries while enumerating
            // the dictionary itself would throw.
            List<string> emptyValuePropertyNames =  _episProjectPropertyMappingDict.Where(p => p.Value.PropertyValue.IsNullOrEmpty()).Select(p => p.Key).ToList<string>();
            foreach (string eEmptyValuePropertyName in emptyValuePropertyNames)
                _episProjectPropertyMappingDict.Remove(eEmptyValuePropertyName);
        }

        /// <summary>
        /// <see cref="Clone"/>
        /// </summary>
        public override object Clone()
        {
            return new CmdImportProjectPropertiesFromMetafile(_metaFileName, (EpisProjectPropertyMappingDict)_episProjectPropertyMappingDict.Clone(), _importEmptyValues, _backup);
        }
    }
}
