/*
 * Extends the studio document with data sources and an update cycle: an up-to-date check,
 * BeforeUpdate, Update and AfterUpdate, and data mutation with an undo flag.
 */
using System.Collections.Generic;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore {
    public interface IFlexStudioDocumentWithDataSource : IFlexStudioDocument {
        bool IsUpToDate();

        IDataSources DataSources { get; }
        Dictionary<string, string> MutateData(bool undo, Dictionary<string, string> mutatedDesignerData);

        bool UpdateClosedDocument();
        void BeforeUpdate();
        void AfterUpdate();
        bool Update();
    }
}
