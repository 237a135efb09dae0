/*
 * Registers three serialization mappings for this assembly: a string-to-DateTime dictionary, a
 * string list and a data source list. Each pairs a runtime type with a fixed type-name string and
 * a serialize kind. The IoC hook registers nothing.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence.Reflection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Reflection;

namespace QUADATO.Harness.AppCore;

public class AppCoreInitializer : IAssemblyInitializer
{
    public AppCoreInitializer()
    {
    }

    public void RegisterParsers(ClassSerializationInfoCollection serialization)
    {
        serialization.RegisterSimpleType(typeof(Dictionary<string, DateTime>),
            "System.Collections.Generic.Dictionary`2[[System.String, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.DateTime, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]",
            SerializeType.Dictionary);
        serialization.RegisterSimpleType(typeof(List<string>),
            "System.Collections.Generic.List`1[[System.String, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]",
            SerializeType.Generic);
        // The data source list uses the same generic kind as the string list, under its own name
        // string.
        serialization.RegisterSimpleType(typeof(List<IDataSource>), "AlleVia.Flexis.ProjectCore.ReportSourceList",
            SerializeType.Generic);
    }

    /// <summary>
    /// Intentionally empty, and the class carries no IoC registration attribute of its own.
    /// </summary>
    public void RegisterIoC()
    {
    }
}
