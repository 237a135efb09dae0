/*
 * Stands in for an occurrence that may exist only after another command has run. Occurrences
 * yields the source command's dependent occurrences once that command has finished successfully,
 * otherwise the stored occurrence, otherwise nothing. Occurrence and the implicit conversions work
 * on the first of these.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  public class DeferredOccGetter
  {
    public IDependantCommand SourceCmd;

    private BaseOccurrence _occ;
    public BaseOccurrence Occurrence
    {
      get { return Occurrences.FirstOrDefault(); }
      // The setter stores a fallback, but the getter returns the source command's result instead
      // once that command has succeeded.
      set { _occ = value; }
    }

    public IEnumerable<BaseOccurrence> Occurrences
    {
      get
      {
        if (SourceCmd != null && SourceCmd.Status == Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
        {
          return SourceCmd.GetDepOccurrences();
        }
        else if (_occ != null)
        {
          return new[] { _occ };
        }
        else
        {
          return Enumerable.Empty<BaseOccurrence>();
        }
      }
    }

    public static implicit operator BaseOccurrence(DeferredOccGetter dog)
    {
      return dog.Occurrence;
    }
    public static implicit operator DeferredOccGetter(BaseOccurrence occ)
    {
      return new DeferredOccGetter { Occurrence = occ };
    }
  }
}
