/*
 * Runs assembly setup for this project library. Constructing it registers the orphaned sub-part
 * autocheck. RegisterParsers registers a list of report data sources as an enumerable type under a
 * fixed type name, and RegisterIoC registers nothing.
 */
using System.Collections.Generic;

using QUADATO.Harness.Core.Reflection;
using QUADATO.Harness.Common.Persistence.Reflection;
using QUADATO.Harness.ProjectCore.Organization.Autochecks;
using static QUADATO.Harness.ProjectCore.ReportSource;

namespace QUADATO.Harness.ProjectCore
{
    [
        QUADATO.Harness.CodeGenAttributes.IncludeInProject(".NET"),
    ]
    class ProjectCoreInitializer : IAssemblyInitializer
    {
        public ProjectCoreInitializer()
        {
            OrphanedSubPart.RegisterAutocheck();
        }

        public void RegisterParsers(ClassSerializationInfoCollection serialization)
        {
            // Registers on the shared Instance; the serialization argument itself is not used.
            ClassSerializationInfoCollection.Instance.RegisterSimpleType(typeof(List<IDataSource>), "AlleVia.Flexis.ProjectCore.ReportSourceList", SerializeType.Enumerable);
        }

        public void RegisterIoC()
        {
        }
    }
}
