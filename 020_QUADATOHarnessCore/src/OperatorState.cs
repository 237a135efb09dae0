namespace QUADATO.Harness.Core
{
    /// <summary>
    /// Running is 0, so default(OperatorState) is Running, not Ready. Detached: the operator has been
    /// taken off its view.
    /// </summary>
    public enum OperatorState { Running, Suspended, Ready, Detached,
        // Appended for 017 (Op2DBaseTransform.Detach): an operator that has qualified its pick keeps its events,
        // filters and manipulator when detached.
        Qualified }
}
