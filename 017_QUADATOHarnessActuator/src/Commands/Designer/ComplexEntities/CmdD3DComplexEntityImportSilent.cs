/*
 * Imports complex entities from a file path given at construction and exposes the occurrences
 * created. The import command builds its exchange step through the overridden factory, which here
 * yields the silent dynamic variant. After Execute, that sub-command is looked up and its
 * collected entities are copied.
 */
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Serialization.Interfaces;
using System.IO;

namespace QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities
{
    public class CmdD3DComplexEntityImportSilent : CmdD3DComplexEntityImport
    {
        public IEnumerable<BaseOccurrence> CreatedOccurrences
        {
            get { return _entities; }
        }

        public CmdD3DComplexEntityImportSilent(FlexDesigner organizer, string path) : base(organizer)
        {
            _path = path;
        }

        public override void Execute()
        {
            // The created entities are found through the dynamic sub-command.
            base.Execute();

            // Only the first silent dynamic sub-command is used; if none exists or it created
            // nothing, _entities keeps its earlier value.
            var dynRecorder = _subCommands == null ? null : _subCommands.OfType<CmdD3DComplexEntityImportDynamicSilent>().FirstOrDefault();
            if (dynRecorder != null && dynRecorder.CreatedOccurrences.IsNotNullOrEmpty())
            {
                _entities = dynRecorder.CreatedOccurrences.ToList();
            }
        }

        protected override CmdD3DComplexEntityExchangeDynamicBase CreateExchangeSubcomand(IFlexReader file)
        {
            return new CmdD3DComplexEntityImportDynamicSilent(Designer, file);
        }

        protected override bool BrowsePath(out string path)
        {
            path = _path;
            // Also requires the file to exist, unlike the export counterpart, which checks only
            // the string.
            return !path.IsNullOrEmpty() && File.Exists(path);
        }

        #region fields

        private readonly string _path;

        #endregion //fields
    }
}
