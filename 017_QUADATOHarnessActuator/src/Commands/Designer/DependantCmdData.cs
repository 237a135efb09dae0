/*
 * Base for the data carried by dependent command items, with a Target occurrence getter and a hash
 * helper that returns 0 for null.
 */
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  public abstract class DependantCmdData
  {
    public abstract bool IsValid();

    public virtual DeferredOccGetter Target { get; set; }

    protected int GetHash(object o)
    {
      return o == null ? 0 : o.GetHashCode();
    }
  }
}
