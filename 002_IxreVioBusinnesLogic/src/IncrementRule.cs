using System.Collections.Generic;
using System.Linq;
using IxreVio.Resources;
using System.Globalization;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Produces a rising number series: StartValue first, then each later value is Distance higher.
    /// </summary>
    internal class IncrementRule : Rule
    {
        public int StartValue;
        public int Distance;
        public int CurrentValue;
        private bool _calledFirstTime = true;

        public IncrementRule() : base(GetRuleDefinition())
        {
        }

        /// <summary>
        /// Erzeugt die Regel System.Z anhand von Typik.Dat-Regel 10
        /// </summary>
        /// <returns></returns>
        public static RuleDefinition GetRuleDefinition()
        {
            RuleDefinition tempRule = new RuleDefinition()
            {
                DisplayName = Strings.Increment,
                CalcualtionType = RuleDefinition.RuleCalculationType.Increment,
                ParameterNames = { Strings.StartValue, Strings.Distance }
            };

            return tempRule;
        }

        /// <summary>
        /// Prüft, ob der Parameter korrekt ein Integer darstellt.
        /// </summary>
        /// <param name="parameterIndex">0-Startwert; 1-Distanz</param>
        /// <param name="userValue">Wert des Parameters im entsprechenden Controle</param>
        /// <returns>True wenn Parameter korrekt ist.</returns>
        public override bool ValidateParameterValue(int parameterIndex, string userValue)
        {
            int result;
            switch(parameterIndex)
            {
                // Indexes 1 and 2 are checked here while GetParamterValue uses 0 and 1, so index 0
                // always returns false.
                case 1:
                case 2:
                    return int.TryParse(userValue, out result);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Prüft, ob die Parameter korrekt sind.
        /// Alle werden in Liste gegeben und die werden geprüft.
        /// </summary>
        /// <param name="values">Listen-Wert, die zu prüfen sind</param>
        /// <returns>True wenn alle Parameter korrekt sind</returns>
        public override bool ValidateParametersValues(List<string> values)
        {
            // The number of values must match the definition exactly, here two.
            if (values.Count != RuleDefinition.CountOfParameters)
            {
                return false;
            }

            if (values.Any(x => string.IsNullOrEmpty(x)))
            {
                return false;
            }

            var result = true;
            foreach (var value in values)
            {
                if (!IsInteger(value))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Setzt alle Parameter
        /// </summary>
        /// <param name="values">die Liste der Parameter</param>
        public override void SetParameters(List<string> values)
        {
            // A list of the wrong length leaves both parameters untouched, and a value that cannot
            // be parsed becomes 0.
            if (values.Count == RuleDefinition.CountOfParameters)
            {
                int.TryParse(values[0], out StartValue);
                int.TryParse(values[1], out Distance);
            }
        }

        /// <summary>
        /// Definiert einen Serializationskopf
        /// </summary>
        public override RuleSerializationData GetSerializationData()
        {
            // Parameters are written in the invariant culture so SetSerializationData can parse
            // them regardless of locale.
            var result = new RuleSerializationData
            {
                CalculationType = RuleDefinition.CalcualtionType,
                Name = Name,
                ApplyToAllWorksheets = ApplyToAllWorksheets,
                Parameter1 = StartValue.ToString(CultureInfo.InvariantCulture),
                Parameter2 = Distance.ToString(CultureInfo.InvariantCulture)
            };

            return result;
        }

        /// <summary>
        /// Setzt die Regel-Anhand nach dem laden
        /// </summary>
        /// <param name="serializationData"></param>
        public override void SetSerializationData(RuleSerializationData serializationData)
        {
            ApplyToAllWorksheets = serializationData.ApplyToAllWorksheets;
            // A failed parse leaves the parameter at 0.
            int.TryParse(serializationData.Parameter1, out StartValue);
            int.TryParse(serializationData.Parameter2, out Distance);
            Name = serializationData.Name;
        }

        /// <summary>
        /// Gibt Parameter -wert wieder
        /// </summary>
        /// <param name="parameterIndex">0-StartValue; 1-Distance </param>
        /// <returns></returns>
        public override string GetParamterValue(int parameterIndex)
        {
            switch (parameterIndex)
            {
                case 0:
                    return StartValue.ToString(CultureInfo.InvariantCulture);
                case 1:
                    return Distance.ToString(CultureInfo.InvariantCulture);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Frage den nachfolgender Wert an.
        /// </summary>
        /// <returns></returns>
        public override string GetNextValue()
        {
            // The first call after construction or Reset returns StartValue; with 1 and 2 the
            // values are 1, 3, 5.
            if (_calledFirstTime)
            {
                CurrentValue = StartValue;
                _calledFirstTime = false;
            }
            else
            {
                // The int addition wraps on overflow.
                CurrentValue += Distance;
            }

            return CurrentValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Suche neu anfangen
        /// </summary>
        public override void Reset()
        {
            // Only the flag is reset; the next call sets CurrentValue back to StartValue.
            _calledFirstTime = true;
        }
    }
}
