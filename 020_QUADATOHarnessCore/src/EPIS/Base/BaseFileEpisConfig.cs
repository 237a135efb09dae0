/*
 * Loads a file-backed configuration by reflection. The subclass names an assembly, a class and a
 * file path. LoadConfig creates that class from the EPIS bin folder, then fills CfgObj by calling
 * a generic deserializer from a fixed helper assembly on the config file.
 */
using System;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.EPIS.Base {
    public abstract class BaseFileEpisConfig : BaseEpisConfig, IBaseFileEpisConfig {
        protected BaseFileEpisConfig(EPISInfo episInfo) : base(episInfo) {
        }

        protected abstract string ConfigAsmName { get; }
        protected abstract string ConfigClassName { get; }
        protected abstract string ConfigPathFileName { get; }

        /// <summary>
        /// Throws a localized error unless the install config is already loaded; if either the
        /// config class or the deserializer cannot be created, CfgObj is left as it was,
        /// IsInitialized stays false and no exception is raised.
        /// </summary>
        public virtual void LoadConfig() {
            if (!EpisInfo.InstalConfig.IsLoaded)
                throw new Exception(Singleton<LRS>.Instance["Epis", "ErrorLoadingInstallConfig"]);

            var asm = Assembly.LoadFile(FlexIOBase.CombinePath(EpisInfo.InstalConfig.EpisBinFolder, ConfigAsmName));
            object nfoLocal = asm.CreateInstance(ConfigClassName);
            if (nfoLocal != null) {
                var type = nfoLocal.GetType();
                string cfgSrc = FlexIOBase.CombinePath(EpisInfo.InstalConfig.ConfigPath, ConfigPathFileName);

                object deserializer = Assembly.LoadFile(FlexIOBase.CombinePath(EpisInfo.InstalConfig.EpisBinFolder, "Quadato.Communication.XML.dll")).CreateInstance("Quadato.Communication.XML.Tools.ConfigSerialization");
                if (deserializer != null) {
                    // GetConfigDeserialized is closed over the config class, so the result has
                    // that type and is read from ConfigPath joined with the subclass's file name.
                    MethodInfo method = deserializer.GetType().GetMethod("GetConfigDeserialized", new Type[] { typeof(string) }).MakeGenericMethod(type);
                    CfgObj = method.Invoke(nfoLocal, new object[] { cfgSrc });
                    IsInitialized = true;
                }
            }
        }
    }
}
