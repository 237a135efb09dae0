/*
 * Provides the failure helpers and small types that EPIS commands use when a step fails and when
 * project properties are mapped. Each BreakCommand overload calls Break on the command first, then
 * shows an error message box built from localized LRS text, then logs an error naming the command.
 * Four exception types each return fixed Message text for program execution and pre/post
 * processing failures. Project properties are held per key in a dictionary that can deep-copy its
 * entries and find one by user property name. CommandContext only carries a set of graphics views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Graphics.Interfaces;
using Log = QUADATO.Harness.Common.Log;

namespace QUADATO.Harness.Actuator.Commands
{
    public static class EpisCommandExtensions
    {
        /// <summary>
        /// Break runs before the dialog is shown, so the command is already stopped whatever the
        /// dialog does. The dialog shows the localized error text, a space, then dialogMessage. The
        /// action text appears only in the log.
        /// </summary>
        public static void BreakCommand(this IEpisBreakable command, string dialogMessage, string action)
        {
            command.Break();
            FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, string.Format("{0} {1}", Singleton<LRS>.Instance["Commands", EPIS.Constants.ActionCompletedWithErrors],
                dialogMessage));
            Log.Error(string.Format("{0}: {1} - Break.", command, action));
        }

        /// <summary>
        /// Used when a step fails with an exception and no step message is known: break, the
        /// general error text, log.
        /// </summary>
        public static void BreakCommand(this IEpisBreakable command)
        {
            command.Break();
            FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, Singleton<LRS>.Instance["Commands", EPIS.Constants.ActionCompletedWithErrors]);
            Log.Error(string.Format("{0} - Break.", command));
        }

        /// <summary>
        /// The dialog always shows the general error text followed by the fixed PDM remote-execute
        /// step text. returnCode reaches only the log, where a null value prints as empty text.
        /// </summary>
        public static void BreakCommand(this IEpisBreakable command, int? returnCode)
        {
            command.Break();
            FlexMessageBox.ShowText(
                FlexMessageBox.Type.ERROR,
                    $"{Singleton<LRS>.Instance["Commands", EPIS.Constants.ActionCompletedWithErrors]} {Singleton<LRS>.Instance["Epis", EPIS.Constants.PdmRemoteExecuteStep]}");
            Log.Error($"{command}: cmdErpPdmProgramProject - Break (PDM return code: {returnCode})"
            );
        }
    }

    public class EpisSimulatorNotFoundException : Exception
    {
        public override string Message { get { return "ERP-PDM program execution is skipped, because exe file was not specified in Hpd_Config.xml."; } }
    }

    public class EpisPrePostProcessException : Exception
    {
        public override string Message { get { return "Preprocess/postprocess execution has failed."; } }
    }

    public class PrePostProcessNotDefined : Exception
    {
        public override string Message { get { return "Preprocess/postprocess not defined."; } }
    }

    public class PrePostProcessNotFound : Exception
    {
        public override string Message { get { return "Preprocess/postprocess file path not found."; } }
    }

    public class EpisProjectProperty
    {
        string _userPropertyName;
        EpisBOMPropertyType _propertyType;
        string _propertyValue;

        public EpisBOMPropertyType PropertyType { get { return _propertyType; } }

        public string UserPropertyName { get { return _userPropertyName; } }

        /// <summary>
        /// Reads never return null, because an unset or null value comes back as an empty string.
        /// Setting null still stores null.
        /// </summary>
        public string PropertyValue { get { return _propertyValue ?? string.Empty; } set { _propertyValue = value; } }

        public EpisProjectProperty(string userPropertyName, EpisBOMPropertyType propertyType, string propertyValue = null)
        {
            _propertyType = propertyType;
            _userPropertyName = userPropertyName;
            _propertyValue = propertyValue;
        }
    }

    public class EpisProjectPropertyMappingDict : System.Collections.Generic.Dictionary<string, EpisProjectProperty>, ICloneable
    {
        public object Clone()
        {
            EpisProjectPropertyMappingDict clone = new EpisProjectPropertyMappingDict();
            foreach (System.Collections.Generic.KeyValuePair<string, EpisProjectProperty> kvp in this)
            {
                // Each entry gets a new EpisProjectProperty, so changing PropertyValue on the
                // clone leaves the original untouched. A null value is copied as an empty string
                // because it is read through the getter.
                clone.Add(kvp.Key, new EpisProjectProperty(kvp.Value.UserPropertyName, kvp.Value.PropertyType, kvp.Value.PropertyValue));
            }
            return clone;
        }

        public EpisProjectProperty GetEpisProjectProperty(string userPropertyName)
        {
            // The search runs over values, not keys, using case-sensitive ordinal Equals. It
            // returns the first match in dictionary enumeration order, or null when no entry
            // matches. A null argument matches no entry.
            return this.Values.FirstOrDefault(p => p.UserPropertyName.Equals(userPropertyName));
        }
    }

    /// <inheritdoc />
    public class CommandContext : ICommandContext, IControlCollection
    {
        /// <summary>
        /// No default is assigned, so Views stays null until a caller sets it.
        /// </summary>
        public IEnumerable<IWithGraphicsControl> Views { get; set; }
    }
}
