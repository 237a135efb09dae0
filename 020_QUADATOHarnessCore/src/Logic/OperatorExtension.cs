namespace QUADATO.Harness.Core.Logic
{
    /// <summary>
    /// Metoda rozširující výčet o převedení do opačného operátoru
    /// </summary>
    public static class OperatorExtension
    {
        public static Operator ToOpposite(this Operator op)
        {
            // Any operator other than AND maps to AND.
            return op == Operator.AND ? Operator.OR : Operator.AND;
        }
    }
}
