namespace QUADATO.Harness.Core
{
    /// <summary>
    /// Running is 0, so default(OperatorState) is Running, not Ready.
    /// </summary>
    public enum OperatorState { Running, Suspended, Ready }
}
