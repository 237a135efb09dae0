/*
 * Reverses a simple constraint by running a designer command on the graphic document that owns it.
 * Core access is opened first and ended in a finally block, so it closes even when a check or the
 * command throws. Every error is then mapped by the exception resolver.
 */
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Actuator.Commands.Designer.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using System.Linq.Expressions;
using ApiExcepts = QUADATO.Harness.API.Exceptions;
using ApiEnums = QUADATO.Harness.API.Common.Enums;
using ApiObjectFactory = QUADATO.Harness.API.Internal.ApiObjectFactory;
using QUADATO.Harness.API.Projects.Documents;

namespace QUADATO.Harness.API.Common
{
  internal static class OccConstraintExtension
  {
    internal static void ToggleConstraint(this IOccConstraintSimple occ)
    {
      try
      {
        // A null constraint is rejected before any core access is opened.
        Validations.ValidateNonNullArguments(() => new object[] { occ });

        // If occ is not a BaseOccurrence, occurrence is null, which leads to the "Parent organizer
        // is null" error below.
        var occurrence = (occ as BaseOccurrence)?.HpdAccessBegin(ApiEnums.ApiDataReaderRequest.Common);
        try
        {
        var parentOrg = occurrence?.ParentOrganizer;

        if (parentOrg == null)
        {
          throw new ApiExcepts.InternalErrorException("Parent organizer is null.");
        }
        // A designer opened read-only cannot take the reverse command.
        if (parentOrg.IsOpenAsReadOnly)
        {
          throw new ApiExcepts.FileOpenedAsReadOnlyException("Designer is open as read-only.");
        }

        // The as-cast passes null when the core object is not an OccConstraintSimple. If the
        // owning API document is not a GraphicDocument, the command is skipped without an error.
        var command = new CmdD3DReverseConstraint(parentOrg, occurrence as OccConstraintSimple);

        (ApiObjectFactory.GetApiDocument(parentOrg) as GraphicDocument)?.RunCommand(command);
        }
        finally
        {
          (occ as BaseOccurrence)?.HpdAccessEnd(occurrence);
        }
      }
      catch (System.Exception ex)
      {
        throw ApiExcepts.ExceptionResolver.ResolveAllExceptions(ex);
      }
    }
  }
}
