/*
 * Exports complex entities to a path fixed at construction by overriding the export command's path
 * step, so the target comes from the caller.
 */
using System.Collections.Generic;

using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities
{
    public class CmdD3DComplexEntityExportSilent : CmdD3DComplexEntityExport
    {
        public CmdD3DComplexEntityExportSilent(FlexDesigner organizer, IEnumerable<OccComplexEntity> entities, string path) : base(organizer, entities)
        {
            _path = path;
        }

        /// <summary>
        /// Succeeds only when the stored path is neither null nor empty.
        /// </summary>
        protected override bool BrowsePath(out string path)
        {
            path = _path;
            return path.IsNotNullOrEmpty();
        }

        #region fields

        private string _path;

        #endregion //fields
    }
}
