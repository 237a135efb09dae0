/*
 * Answers per-document questions about an export action: whether to output, whether the document
 * is mandatory or visible, which pre- and post-process commands apply, and the schema name and
 * language. Each method maps the OutputDocumentTypes value to an XML group and item. If the type
 * has a schema, it looks up the matching schema entry in that group's list through GetSchema.
 * Otherwise it reads the group's single action property through GetActionProperty. Any exception
 * during the lookup is reported through RedPillMod.Assert with the group and item, and becomes a
 * fallback: false for flags, an empty string for names and actions, null for the language.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.EPIS.Base;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.EPIS.Config
{
    [IoCRegister(typeof(IHpDExportAction), LifeDefinition.Transient)]
    public class HpDExportAction : HpdExportActionBase, IHpDExportAction
    {
        public IEnumerable Type
        {
            get; set;
        }

        public HpDExportAction(EPISInfo episInfo, object cfgObject)
               : base(episInfo, cfgObject)
        {
        }

        #region Public Methods

        /// <summary>
        /// Output is true only when the entry marks Output as specified and also sets it to true.
        /// An entry without OutputSpecified yields false even if Output itself is set.
        /// </summary>
        public bool Output(OutputDocumentTypes type)
        {
            var group = type.GetXmlConfigGroup();
            var item = type.GetXmlConfigItem();

            try
            {
                if (type.HasSchema())
                {
                    // GetSchema returns null when no entry in the group has a SchemaName equal to
                    // item, and the property access then throws into the catch below. For example,
                    // a group holding schemas A and B, asked for item C, ends in the catch and
                    // returns false.
                    var schema = GetSchema(group, item);
                    if (schema.OutputSpecified)
                    {
                        return schema.Output;
                    }

                    return false;
                }
                else
                {
                    var actionProperty = GetActionProperty(group);
                    if (actionProperty.OutputSpecified)
                    {
                        return actionProperty.Output;
                    }

                    return false;
                }
            }
            catch (Exception)
            {
                // With a constant false condition, Assert always signals the failure with the
                // group and item in its message, and the method then still returns false.
                RedPillMod.Assert(false, "jane.doe", group + "/" + item + " configuration (Output) not present in HpD_Config.xml / HpDExportActions");
                return false;
            }
        }

        /// <summary>
        /// Returns the stored Mandatory flag without checking MandatorySpecified, so an unset flag
        /// reads as whatever GetProperty&lt;bool&gt; gives for it.
        /// </summary>
        public bool Mandatory(OutputDocumentTypes type)
        {
            var group = type.GetXmlConfigGroup();
            var item = type.GetXmlConfigItem();

            try
            {
                if (type.HasSchema())
                {
                    var schema = GetSchema(group, item);
                    return schema.Mandatory;
                }
                else
                {
                    var actionProperty = GetActionProperty(group);
                    return actionProperty.Mandatory;
                }
            }
            catch (Exception)
            {
                RedPillMod.Assert(false, "jane.doe", group + "/" + item + " configuration (Output) not present in HpD_Config.xml / HpDExportActions");
                return false;
            }
        }

        /// <summary>
        /// For types without a schema, HpdExportActionProperty.Visible yields true when
        /// VisibleSpecified is false. Schema entries return their stored Visible flag as is.
        /// </summary>
        public bool Visible(OutputDocumentTypes type)
        {
            var group = type.GetXmlConfigGroup();
            var item = type.GetXmlConfigItem();

            try
            {
                if (type.HasSchema())
                {
                    var schema = GetSchema(group, item);
                    return schema.Visible;
                }
                else
                {
                    var actionProperty = GetActionProperty(group);
                    return actionProperty.Visible;
                }
            }
            catch (Exception)
            {
                RedPillMod.Assert(false, "jane.doe", group + "/" + item + " configuration (Output) not present in HpD_Config.xml / HpDExportActions");
                return false;
            }
        }

        /// <summary>
        /// Returns the configured command text. A failed lookup gives an empty string instead of
        /// null.
        /// </summary>
        public string PreProcessAction(OutputDocumentTypes type)
        {
            var group = type.GetXmlConfigGroup();
            var item = type.GetXmlConfigItem();

            try
            {
                if (type.HasSchema())
                {
                    var schema = GetSchema(group, item);
                    return schema.PreProcessAction;
                }
                else
                {
                    var actionProperty = GetActionProperty(group);
                    return actionProperty.PreProcessAction;
                }
            }
            catch (Exception)
            {
                RedPillMod.Assert(false, "jane.doe", group + "/" + item + " configuration (PreProcessAction) not present in HpD_Config.xml / HpDExportActions");
                return string.Empty;
            }
        }

        public string PostProcessAction(OutputDocumentTypes type)
        {
            var group = type.GetXmlConfigGroup();
            var item = type.GetXmlConfigItem();

            try
            {
                if (type.HasSchema())
                {
                    var schema = GetSchema(group, item);
                    return schema.PostProcessAction;
                }
                else
                {
                    var actionProperty = GetActionProperty(group);
                    return actionProperty.PostProcessAction;
                }
            }
            catch (Exception)
            {
                RedPillMod.Assert(false, "jane.doe", group + "/" + item + " configuration (PostProcessAction) not present in HpD_Config.xml / HpDExportActions");
                return string.Empty;
            }
        }

        /// <summary>
        /// Types without a schema have no schema name, so the empty string is returned without
        /// reading the configuration.
        /// </summary>
        public string SchemaName(OutputDocumentTypes type)
        {
            var group = type.GetXmlConfigGroup();
            var item = type.GetXmlConfigItem();

            try
            {
                if (type.HasSchema())
                {
                    var schema = GetSchema(group, item);
                    return schema.SchemaName;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception)
            {
                RedPillMod.Assert(false, "jane.doe", group + "/" + item + " configuration (PostProcessAction) not present in HpD_Config.xml / HpDExportActions");
                return string.Empty;
            }
        }

        /// <summary>
        /// Language is null both for types without a schema and when the lookup fails, so callers
        /// must handle null.
        /// </summary>
        public string Language(OutputDocumentTypes type)
        {
            var group = type.GetXmlConfigGroup();
            var item = type.GetXmlConfigItem();

            try
            {
                if (type.HasSchema())
                {
                    var schema = GetSchema(group, item);
                    return schema.Language;
                }
                return null;
            }
            catch (Exception)
            {
                RedPillMod.Assert(false, "jane.doe", group + "/" + item + " configuration (Language) not present in HpD_Config.xml / HpDExportActions");
                return null;
            }
        }

        #endregion
    }
}
