/*
 * Describes a unit's symbols: one default plus any alternatives, all gathered in one list.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace QUADATO.Harness.API.ApiProperties
{
/// <summary>
/// Attribute for the unit symbols
/// </summary>
internal class UnitSymbolsAttribute : DescriptionAttribute
{
    public List<string> Symbols { get; }
    public string DefaultSymbol { get; }

    /// <inheritdoc />
    public UnitSymbolsAttribute(string defaultSymbol, params string[] alternativeSymbols)
    {
        DefaultSymbol = defaultSymbol;
        // The default symbol always comes first; for ("m", "x", "y") Symbols is [m, x, y], and
        // duplicates are not removed.
        Symbols = new List<string> { DefaultSymbol };
        Symbols.AddRange(alternativeSymbols);
    }
}
}
