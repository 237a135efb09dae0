// The connector function definitions by gender (017 ConnectorConverter): a male
// housing is a plug, a female one a jack, one without gender has both sides.
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities.Enums;

namespace QUADATO.Harness.PlatformCore.FunctionDefinitions
{
    /// <summary>
    /// Ids of the connector function definitions (StandardFunctionDefinitions.ConnectorPlug ...).
    /// </summary>
    public enum FuncDefId
    {
        Plug = 1,
        Jack = 2,
        BothSides = 3
    }

    public static class GenderConversion
    {
        private static readonly KeyValuePair<Gender, FuncDefId>[] Pairs =
        {
            new KeyValuePair<Gender, FuncDefId>(Gender.Male, FuncDefId.Plug),
            new KeyValuePair<Gender, FuncDefId>(Gender.Female, FuncDefId.Jack),
            new KeyValuePair<Gender, FuncDefId>(Gender.None, FuncDefId.BothSides)
        };

        public static bool TryGetByFirst(Gender gender, out FuncDefId functionId)
        {
            var pair = Pairs.FirstOrDefault(p => p.Key == gender);
            functionId = pair.Value;
            return Pairs.Any(p => p.Key == gender);
        }

        public static bool TryGetBySecond(FuncDefId functionId, out Gender gender)
        {
            var pair = Pairs.FirstOrDefault(p => p.Value == functionId);
            gender = pair.Key;
            return Pairs.Any(p => p.Value == functionId);
        }
    }
}
