/*
 * Reads and writes an EIS configuration file by reflection. Initialize creates the subclass's
 * config class from the EPIS bin folder, keeps it both as the private dialog instance and as
 * CfgObj, and creates a serializer object from a fixed helper assembly. LoadConfig and SaveConfig
 * call Initialize when needed, then find the serializer's GetEisWithoutValidation or
 * SaveEisSettings method by name and invoke it. LoadConfig replaces CfgObj with the loaded result,
 * while the dialog instance keeps the object Initialize created.
 */
using System;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.EPIS.Base {
    public abstract class BaseFileEpisEisConfig : BaseEpisConfig, IBaseFileEpisEisConfig {
        protected BaseFileEpisEisConfig(EPISInfo episInfo) : base(episInfo) {
        }

        protected abstract string ConfigAsmName { get; }
        protected abstract string ConfigClassName { get; }
        protected abstract string ConfigPathFileName { get; }


        /// <summary>
        /// Created by Initialize; serves as the generic type argument and the invocation target for
        /// serializer calls.
        /// </summary>
        private object _dialogClassInstanceInstance;
        /// <summary>
        /// Serializer object created by Initialize and searched by method name on every load and
        /// save.
        /// </summary>
        public object SerializationObject { get; set; }

        public void LoadConfig(string path, bool versionIndependent) {
            if (!EpisInfo.InstalConfig.IsLoaded)
                throw new Exception(Singleton<LRS>.Instance["Epis", "ErrorLoadingInstallConfig"]);

            // Initialize is attempted on each call until it succeeds, because a failed attempt
            // leaves IsInitialized false.
            if (!IsInitialized)
                Initialize();

            Type effectiveType = SerializationObject.GetType();

            //Find dynamic method
            MethodInfo method;
            // The version-independent path takes the generic overload and closes it over the
            // config class; the other path takes the non-generic overload, and FirstOrDefault
            // yields null if neither is found.
            if (versionIndependent) {
                method = effectiveType.GetMethods()
                                      .FirstOrDefault(p => p.IsGenericMethod &&
                                                           p.Name == "GetEisWithoutValidation");

                method = method.MakeGenericMethod(_dialogClassInstanceInstance.GetType());
            }
            else {
                method = effectiveType.GetMethods()
                                      .FirstOrDefault(p => !p.IsGenericMethod &&
                                                           p.Name == "GetEisWithoutValidation");
            }

            // The result replaces CfgObj, so later GetProperty calls read the loaded data.
            CfgObj = method.Invoke(_dialogClassInstanceInstance, new object[] {path});
        }

        public void SaveConfig(string path, bool versionIndependent) {
            if (!EpisInfo.InstalConfig.IsLoaded)
                throw new Exception(Singleton<LRS>.Instance["Epis", "ErrorLoadingInstallConfig"]);
            if (!IsInitialized)
                Initialize();

            MethodInfo method = SerializationObject.GetType()
                                                   .GetMethods()
                                                   .FirstOrDefault(p => p.IsGenericMethod &&
                                                                        p.Name == "SaveEisSettings");
            method = method.MakeGenericMethod(_dialogClassInstanceInstance.GetType());
            // Passes the dialog instance as the data to save, the target path, and the negation of
            // versionIndependent as the third argument.
            method.Invoke(_dialogClassInstanceInstance, new object[] {_dialogClassInstanceInstance, path, !versionIndependent});
        }

        /// <summary>
        /// Each call loads the assembly again and creates a fresh config instance, discarding any
        /// previously loaded CfgObj.
        /// </summary>
        public void Initialize() {
            if (!EpisInfo.InstalConfig.IsLoaded)
                throw new Exception(Singleton<LRS>.Instance["Epis", "ErrorLoadingInstallConfig"]);

            Assembly asm = Assembly.LoadFile(FlexIOBase.CombinePath(EpisInfo.InstalConfig.EpisBinFolder, ConfigAsmName));
            _dialogClassInstanceInstance = asm.CreateInstance(ConfigClassName);

            // CfgObj is assigned even when creation returned null, so a failed Initialize also
            // clears the previous config.
            CfgObj = _dialogClassInstanceInstance;

            if (_dialogClassInstanceInstance != null) {
                var eisAssemblyTmp = Assembly.LoadFile(FlexIOBase.CombinePath(EpisInfo.InstalConfig.EpisBinFolder, "Quadato.Communication.XML.dll"))
                                             .CreateInstance("Quadato.Communication.XML.Tools.EisSerialization");
                SerializationObject = eisAssemblyTmp;

                IsInitialized = true;
            }
        }
    }
}
