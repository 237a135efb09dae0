/*
 * Runs the dynamic complex-entity import and, after a successful exchange, keeps the complex
 * entities it produced so a caller can read them back through CreatedOccurrences. Failures are not
 * shown to a user here: the error handler turns every failure into a FileLoadException whose
 * message depends on the cause.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;

namespace QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities
{
    public class CmdD3DComplexEntityImportDynamicSilent : CmdD3DComplexEntityImportDynamic
    {
        public CmdD3DComplexEntityImportDynamicSilent(FlexDesigner organizer, IFlexReader file) : base(organizer, file)
        {}

        protected override bool DoExchange(FlexContainer cont)
        {
            // Entities are only collected when the base exchange succeeded and its diff holds
            // occurrences; other occurrence types in the diff are filtered out.
            var cmp = base.DoExchange(cont);
            if (cmp && _diff.Occurrences.IsNotNullOrEmpty())
            {
                _entities = new List<OccComplexEntity>(_diff.Occurrences.OfType<OccComplexEntity>());
            }
            return cmp;
        }

        /// <summary>
        /// Always throws. The message says the entity cannot be pasted when the environment is
        /// wrong; otherwise it is chosen from the pending project load exception.
        /// </summary>
        protected override void HandleExchangeErrors(bool wrongEnv)
        {
            string err = "";
            if (wrongEnv)
            {
                err = "Cannot paste complex entity.";
            }
            else
            {
                var ex = FlexProject.LoadException;
                if (ex is WrongVersionException)
                {
                    err = "This complex entity was saved with a newer version of QUADATO Harness proD. [" + ((FlexProject.LoadException as WrongVersionException).Version) + "]";
                    // The stored load exception is reset to null for version and open errors; in
                    // the generic corrupted-file case it stays set.
                    FlexProject.LoadException = null;
                }
                else if(ex is OpenErrorExceptionL)
                {
                    err = FlexProject.LoadException.Message;
                    FlexProject.LoadException = null;
                }
                else
                {
                    err = "Selected complex entity cannot be opened. The file may be corrupted.";
                }
            }

            throw new System.IO.FileLoadException(err);
        }

        public IEnumerable<OccComplexEntity> CreatedOccurrences
        {
            get { return _entities; }
        }
    }
}
