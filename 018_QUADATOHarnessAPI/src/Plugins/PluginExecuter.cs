// The program's IPluginExecuter, which 019's
// BarUIProvider.RegisterPlugins takes from the container for the plug-in buttons. Registered by the
// [IoCRegister] scan the program runs over its assemblies (AppInitialization.InitializeReflection).
using System;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Plugins.Attributes;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.API.Plugins.Enums;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Lampy;

namespace QUADATO.Harness.API.Plugins
{
    /// <summary>
    /// Runs a plug-in inside the program: the API licence is taken first (a refusal stops the run with
    /// LicensingErrorException), then the API is initialized for the program itself through the method that
    /// carries [HpdInitializer] (HpdApi.Init with ApiCaller.HarnessProD, which uses the program's open
    /// project instead of loading one), then the plug-in's Execute() does its work through the API.
    /// </summary>
    [IoCRegister(typeof(IPluginExecuter), LifeDefinition.Singleton)]
    public class PluginExecuter : IPluginExecuter
    {
        public void ExecutePlugin(IHpDPluginInfo plugin)
        {
            if (plugin == null)
                throw new System.ArgumentNullException(nameof(plugin));

            if (!Lamparna.Instance.IsApiLicUsed() && Lamparna.Instance.ZapalApi() != LAMPA_STATES.Ok)
                throw new LicensingErrorException("Licensing error.");

            InitializeApi();
            plugin.Execute();
        }

        /// <summary>
        /// Calls the API's [HpdInitializer] method on its singleton (taken from the type's static
        /// GetInstance()) with the program's folder and ApiCaller.HarnessProD.
        /// </summary>
        private static void InitializeApi()
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            MethodInfo init = typeof(PluginExecuter).Assembly.GetTypes()
                .SelectMany(t => t.GetMethods(all))
                .FirstOrDefault(m => m.GetCustomAttributes(typeof(HpdInitializerAttribute), false).Any());
            if (init == null)
                throw new InvalidOperationException("The API has no initializer.");

            object api = init.IsStatic ? null : init.DeclaringType.GetMethod("GetInstance", BindingFlags.Static | BindingFlags.Public)?.Invoke(null, null);
            try
            {
                init.Invoke(api, new object[] { AppDomain.CurrentDomain.BaseDirectory, ApiCaller.HarnessProD, null });
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw ex.InnerException;
            }
        }
    }
}
