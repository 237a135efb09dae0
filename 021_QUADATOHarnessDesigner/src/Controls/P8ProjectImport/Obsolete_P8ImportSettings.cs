/*
 * Declares a serialized class, under the name "p8imsett", that has no settings of its own and only
 * lists four removed fields by name and type: three bools and an import filter. The handler is
 * created before any AddRemovedField call and is exposed through RemovedFieldHandler.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.PlatformCore.ProjectImport;

namespace QUADATO.Harness.Designer.Controls.P8ProjectImport
{
    /// <summary>
    /// Obsolete P8 Import Settings
    /// </summary>
    [SerializedClass("p8imsett")]
    public class Obsolete_P8ImportSettings : IWithRemovedFieldsGhost
    {
        private readonly RemovedFieldHandler _removedFieldHandler;
        public IVersionDeserializer RemovedFieldHandler => _removedFieldHandler;

        public Obsolete_P8ImportSettings()
        {
            _removedFieldHandler = new RemovedFieldHandler();
            this.AddRemovedField("csens", typeof(bool));
            this.AddRemovedField("arw", typeof(bool));
            this.AddRemovedField("arap", typeof(bool));
            this.AddRemovedField("importFilter", typeof(ProjectImportFilter));
        }
    }
}
