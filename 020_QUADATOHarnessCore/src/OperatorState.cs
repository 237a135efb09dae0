namespace QUADATO.Harness.Core
{
    /// <summary>
    /// Running is 0, so default(OperatorState) is Running, not Ready. Detached: the operator has been
    /// taken off its view.
    /// </summary>
    public enum OperatorState { Running, Suspended, Ready, Detached }
}
