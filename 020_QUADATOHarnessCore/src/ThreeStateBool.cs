/*
 * False is fixed at 0, so default(ThreeStateBool) is False rather than NotSet; True is 1 and
 * NotSet is 2.
 */
namespace QUADATO.Harness.Core
{
  public enum ThreeStateBool { False = 0, True, NotSet }
}
