/*
 * Writes an XML metafile that lists, for each requested property, a mapped name and the current
 * project's value, using the element names that CmdImportProjectPropertiesFromMetafile reads back.
 * Execute first takes a snapshot of the project's custom properties, keyed by name, and of its
 * shared properties. It then builds METADATA/PropertiesCollection with one Property element for
 * each key of the supplied dictionary. Each key pairs a property name with a lookup type, and the
 * dictionary value becomes the UserPropName text.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace QUADATO.Harness.Actuator.Commands.Project
{
    /// <summary>
    /// Command to export project properties to metafile.
    /// </summary>
    public class CmdProjectsExportPropertiesToMetafile : BaseProjectCmd
    {

        private string _metaFileName;
        /// <summary>
        /// The key is (property name, lookup type) and the value is the name written into
        /// UserPropName, so one property name can appear under several types.
        /// </summary>
        private Dictionary<(string propName, string propType), string> _propDictionary;


        /// <summary>
        /// The type is matched after ToLower: "common" searches only shared properties,
        /// "userdefined" only custom properties, and "none" tries shared first and then custom.
        /// </summary>
        public const string COMMON = "common";
        public const string USER_DEFINED = "userdefined";
        public const string NONE = "none";


        /// <summary>
        /// Constructor of the class <see cref="CmdProjectsExportPropertiesToMetafile"/>.
        /// </summary>
        /// <param name="metaFileName"> Path of the metafile to be written. </param>
        /// <param name="propDictionary"> The dictionary with custom project settings. </param>
        public CmdProjectsExportPropertiesToMetafile(string metaFileName, Dictionary<(string, string), string> propDictionary)
        {
            _metaFileName = metaFileName;
            _propDictionary = propDictionary;
        }

        /// <summary>
        /// Executes command Export project properties to metafile.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            try
            {
                Dictionary<string, Property> customProps = new Dictionary<string, Property>();
                // The indexer assignment makes a later custom property with a duplicate name
                // replace the earlier one instead of throwing.
                foreach (Property prop in FlexProject.CurrentProject.CommonProps.CustomProps)
                {
                    if (prop != null)
                        customProps[prop.PropDef.Name] = prop;
                }

                Dictionary<string, string> sharedProps = FlexProject.CurrentProject.GetSharedProperties();

                // Create document
                XmlDocument xmlDoc = new XmlDocument();

                //(Optional) add XML declaratio node
                XmlNode xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "utf-16", null);
                xmlDoc.AppendChild(xmlDeclaration);

                XmlNode xmlMetadata = xmlDoc.CreateElement(CmdImportProjectPropertiesFromMetafile.XML_METADATA_Tag);            //<METADATA>
                xmlDoc.AppendChild(xmlMetadata);

                XmlNode xmlPropertiesCollection = xmlDoc.CreateElement(CmdImportProjectPropertiesFromMetafile.XML_PropertiesCollection_Tag); //<PropertiesCollection>
                xmlMetadata.AppendChild(xmlPropertiesCollection);

                foreach ((string propName, string propType) item in _propDictionary.Keys)
                {
                    string propName = item.propName;
                    string propType = item.propType;

                    XmlNode xmlProperty = xmlDoc.CreateElement(CmdImportProjectPropertiesFromMetafile.XML_Property_Tag);     //<Property>
                    xmlPropertiesCollection.AppendChild(xmlProperty);

                    XmlNode xmlUserPropName = xmlDoc.CreateElement(CmdImportProjectPropertiesFromMetafile.XML_UserPropName_Tag);                   //<UserPropName>
                    xmlProperty.AppendChild(xmlUserPropName);

                    XmlNode xmlValue = xmlDoc.CreateElement(CmdImportProjectPropertiesFromMetafile.XML_Value_Tag);                       //<Value>
                    xmlProperty.AppendChild(xmlValue);


                    Property property = null;
                    string propValue = string.Empty;
                    bool foundSharedProp = false;
                    // The shared lookup lowercases the name, whereas the custom lookup below uses
                    // it exactly as given.
                    if (propType.ToLower().Equals(COMMON) || propType.ToLower().Equals(NONE))
                    {
                        // A failed TryGetValue resets propValue to null, so the empty-string start
                        // value survives only when this shared lookup is skipped. For example, an
                        // unknown name with type "userdefined" gives an empty string.
                        foundSharedProp = sharedProps.TryGetValue(propName.ToLower(), out propValue);  
                    }

                    // For example, ("Customer", "none") that is missing from the shared properties
                    // but present as a custom property takes its value from ValueString.
                    if (!foundSharedProp)
                    {
                        if (propType.ToLower().Equals(USER_DEFINED) || propType.ToLower().Equals(NONE))
                        {
                            if (customProps.TryGetValue(propName, out property))
                            {
                                propValue = property.ValueString();
                            }
                        }
                    }

                    // Indexing with the rebuilt tuple returns the mapped name for this exact key.
                    xmlUserPropName.AppendChild(xmlDoc.CreateTextNode(_propDictionary[(propName, propType)]));
                    xmlValue.AppendChild(xmlDoc.CreateTextNode(propValue));
                }
                // Save document
                xmlDoc.Save(_metaFileName);
            }
            catch (Exception ex)
            {
                // Any exception is logged and the command ends with Break instead of Finish. This
                // includes a null current project or a failed Save, and nothing is saved if the
                // failure comes before Save.
                Log.WriteException(ex);
                Break();
                return;
            }

            Finish();
        }

        /// <summary>
        /// <see cref="Clone"/>
        /// </summary>
        public override object Clone()
        {
            // Copies the dictionary so the clone's mapping is separate from this instance's; its
            // keys and values are immutable strings and tuples.
            Dictionary<(string, string), string> propDictionaryClone = _propDictionary.Select(x => x).ToDictionary( x => x.Key, x => x.Value);
            return new CmdProjectsExportPropertiesToMetafile(_metaFileName, propDictionaryClone);
        }
    }
}
