/*
 * Scans every type of an assembly and hands each one to the registries that apply: serialization
 * for SerializedClass types, the UVP class, UV processor and UVC class registries, lib entity
 * processors, and the IoC container. Types that implement IAssemblyInitializer are instantiated
 * during the scan but run only afterwards, so their parser and IoC registration happens after the
 * whole assembly has been registered. Each registry is shared state held elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Reflection;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.LibEntitiesProcessors;

namespace QUADATO.Harness.Core.Reflection
{
    public static class ReflectionUtils
    {
        internal static void LoadAssembly(Assembly asm, ClassSerializationInfoCollection serialization)
        {
            // Logged at the most verbose level, so it appears only when that level is enabled.
            Log.WriteSuperVerbose("Method LoadAssembly is about to process " + asm);
            List<IAssemblyInitializer> assemblyInitializerToRun = new List<IAssemblyInitializer>();
            foreach (Type t in asm.GetTypes())
            {
                // Inherited attributes count here, so subclasses of a SerializedClass type get
                // registered too.
                if (t.GetCustomAttributes(typeof(SerializedClassAttribute), true).Length > 0)
                    serialization.RegisterTypeIfNeeded(t);

                RegisterToUVPsystem(t);
                RegisterToLibEntProcessors(t);

                SimpleIoCContainer.TryRegisterType(t);

                if (t.ImplementsInterface<IAssemblyInitializer>())
                {
                    // Requires a public parameterless constructor. The instance is only collected
                    // here.
                    assemblyInitializerToRun.Add(Activator.CreateInstance(t) as IAssemblyInitializer);
                }
            }

            // Runs after the loop so each initializer sees every type of the assembly already
            // registered. For each one, parsers are registered before IoC.
            foreach (IAssemblyInitializer ai in assemblyInitializerToRun)
            {
                ai.RegisterParsers(serialization);
                ai.RegisterIoC();
            }
        }
        private static void RegisterToUVPsystem(Type t)
        {
            // Only attributes declared directly on the type count here, because inherit is false.
            UvpClassAttribute uvpClassAttribute = ReflectionUtilities.TypeGetCustomAttribute(t, SharedObjects.UvpClassAttributeType, false) as UvpClassAttribute;
            if (uvpClassAttribute != null)
                UvpClassInfo.AddUvpClass(t, uvpClassAttribute);

            object[] attributes = t.GetCustomAttributes(SharedObjects.UvpUvProcessorAttributeType, false);
            // The type is registered only when exactly one processor attribute is present.
            if (attributes != null && attributes.Length == 1)
                SharedObjects.AddUvProcessorType(t);

            object[] uvcClassAttributes = t.GetCustomAttributes(SharedObjects.UvcClassAttributeType, false);
            if (uvcClassAttributes != null && uvcClassAttributes.Length == 1)
                UvcClassAttribute.AddClass(t);
        }

        private static void RegisterToLibEntProcessors(Type t)
        {
            // The attribute's Name is the key under which the type is added to the shared
            // LibEntityProcessors singleton.
            LibEntityProcessorAttribute lepa = ReflectionUtilities.TypeGetCustomAttribute(t, typeof(LibEntityProcessorAttribute), false) as LibEntityProcessorAttribute;
            if (lepa != null)
                Singleton<LibEntityProcessors>.Instance.Add(lepa.Name, t, lepa);
        }
    }
}
