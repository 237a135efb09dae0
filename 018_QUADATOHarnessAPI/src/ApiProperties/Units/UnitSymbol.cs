namespace QUADATO.Harness.API.ApiProperties.Units
{
    /// <summary>
    /// Represents a unit and a symbol which can be used to write values of that unit.
    /// </summary>
    public class UnitSymbol
    {
        public string Symbol { get; }
        public Unit Unit { get; }

        /// <summary>
        /// Both values are set once here; the properties have no setters, so a pair never changes
        /// after construction.
        /// </summary>
        internal UnitSymbol(string symbol, Unit unit)
        {
            Symbol = symbol;
            Unit = unit;
        }
    }
}
