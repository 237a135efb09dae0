/*
 * Reflection-based access to an untyped configuration object. Subclasses either receive that
 * object at construction, which marks them initialized, or load it later and assign CfgObj
 * themselves. Reads look up a public property by name and fall back to default values when the
 * object or property is missing; writes set the property and also a matching "Specified" flag when
 * one exists. String reads can substitute EPIS system variables through the path translator taken
 * from the IoC container.
 */
using System;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.MultiLanguage;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.EPIS.Base {
    /// <summary>
    ///     Base class for EPIS configurations abstraction.
    /// </summary>
    public abstract class BaseEpisConfig {
        /// <summary>
        /// Shared EPIS context; the file-based subclasses use its install and local settings to
        /// locate their files.
        /// </summary>
        protected EPISInfo EpisInfo;

        protected BaseEpisConfig(EPISInfo episInfo) {
            EpisInfo = episInfo;
            IsInitialized = false;
        }

        /// <summary>
        /// Used when the configuration object is already deserialized, so the instance is usable at
        /// once.
        /// </summary>
        protected BaseEpisConfig(EPISInfo episInfo, object cfgObject) {
            CfgObj = cfgObject;
            EpisInfo = episInfo;
            IsInitialized = true;
        }

        protected object CfgObj { get; set; }
        public bool IsInitialized { get; protected set; }

        protected void SetProperty<T>(string name, object value) {
            if (CfgObj != null || value.GetType() is T) {
                // An unknown property name is skipped by the null-conditional call, yet the
                // Specified flag is still looked up and set if it exists.
                var cfgType = CfgObj.GetType();
                cfgType.GetProperty(name)
                       ?.SetValue(CfgObj, value);

                //Some properties have additional property XXXSpecified, which is hold flag 
                //if property is configured in EPIS config or not. Also means that if property is
                //configured in config we need to set this XXXSpecified first.
                var temp = cfgType.GetProperty(name + "Specified");
                temp?.SetValue(CfgObj, true);
                return;
            }

            // Reports the failed write through RedPillMod.Assert instead of throwing.
            RedPillMod.Assert(false, "sam.jones", "Failed to set property " + name + ".", true, false, false);
        }

        protected void SetProperty(string name, string value) {
            SetProperty<string>(name, value);
        }

        protected void SetProperty(string name, bool value) {
            SetProperty<bool>(name, value);
        }

        /// <summary>
        /// Returns default(T) when CfgObj is null, the property does not exist, or its value is not
        /// a T; for example, reading an int property with T as string yields null, with no
        /// conversion.
        /// </summary>
        protected T GetProperty<T>(string name) {
            T result = default;

            if (CfgObj != null) {
                object temp = CfgObj.GetType()
                                    .GetProperty(name)
                                    ?.GetValue(CfgObj, null);
                if (temp is T)
                    result = (T)temp;
            }

            return result;
        }

        /// <summary>
        /// The raw value is read as object and turned into text with ToString, so a boolean
        /// property comes back as "True" or "False"; null stays null.
        /// </summary>
        protected string GetProperty(string name, bool replaceEpisVariables = true) {
            string value = GetProperty<object>(name)
                ?.ToString();
            if (!replaceEpisVariables) {
                return value;
            }

            // A translator failure is logged and swallowed, and the untranslated value is
            // returned.
            try {
                value = SimpleIoCContainer.GetInstance<IPathsTranslator>()
                                          .ReplaceEpisSystemVariables(value);
            }
            catch (Exception e) {
                Log.Error("EpisConfig-GetProperty Error:  {0} ", e.ToString());
            }

            return value;
        }

        /// <summary>
        /// Unlike GetProperty&lt;T&gt;, the property lookup has no null check: a missing property
        /// name throws, while a null CfgObj returns null.
        /// </summary>
        protected object GetObject(string name) {
            object result = null;

            if (CfgObj != null) {
                result = CfgObj.GetType()
                               .GetProperty(name)
                               .GetValue(CfgObj, null);
            }

            return result;
        }

        /// <summary>
        /// Picks the overload from the runtime types of the arguments, so a null argument throws
        /// while the type list is built.
        /// </summary>
        protected object GetMethodResult(string methodName, params object[] prms) {
            object result = null;

            Type[] parameterTypes = prms.Cast<object>()
                                        .Select(obj => obj.GetType())
                                        .ToArray();

            MethodInfo method = CfgObj.GetType()
                                      .GetMethod(methodName, parameterTypes);

            if (method != null) {
                result = method.Invoke(CfgObj, prms);
            }
            else {
                var tmp = Singleton<LRS>.Instance["Epis", "MethodNotFound"];
                // A missing method ends in a plain Exception that names the method.
                throw new Exception($"Could not found method {methodName}.");
            }

            return result;
        }

        /// <summary>
        /// Parses the text as a MultiLangString with ';' as separator and returns the entry for the
        /// current application language.
        /// </summary>
        protected string GetLocalizedString(string text) {
            var episText = new MultiLangString(text, ';');
            return episText[Lrs.Lrs.GetApplicationLanguage()];
        }


        public static string StripDomain(string username) {
            var indexOfSlash = username.IndexOf('\\');
            if (indexOfSlash == -1) {
                return username;
            }

            return username.Substring(indexOfSlash + 1);
        }
    }
}
