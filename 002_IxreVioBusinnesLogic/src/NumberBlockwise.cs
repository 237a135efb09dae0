using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Repeats each number Modula times: with StartValue 2 and Modula 3 the values are 2, 2, 2, 3,
    /// 3, 3.
    /// </summary>
    internal class NumberBlockwise : Rule
    {
        public int StartValue;
        public int Modula;
        public int CurrentValue;

        private bool _calledFirstTime = true;

        public NumberBlockwise() : base(GetRuleDefinition())
        {
        }

        /// <summary>
        /// Erzeugt die Regel System.Z anhand von Typik.Dat-Regel 60
        /// </summary>
        /// <returns></returns>
        public static RuleDefinition GetRuleDefinition()
        {
            RuleDefinition tempRule = new RuleDefinition()
            {
                DisplayName = Strings.NumberBlockwise,
                CalcualtionType = RuleDefinition.RuleCalculationType.NumberBlockwise,
                ParameterNames = { Strings.StartValue, Strings.Number }
            };

            return tempRule;
        }

        /// <summary>
        /// Setzt die Regel-Anhand nach dem laden
        /// </summary>
        /// <param name="serializationData"></param>
        public override void SetSerializationData(RuleSerializationData serializationData)
        {
            ApplyToAllWorksheets = serializationData.ApplyToAllWorksheets;
            int.TryParse(serializationData.Parameter1, out StartValue);
            // The second parameter is the block size; a failed parse leaves it at 0.
            int.TryParse(serializationData.Parameter2, out Modula);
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
                    return Modula.ToString(CultureInfo.InvariantCulture);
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
            if (_calledFirstTime)
            {
                // Starts the counter at the first position of block StartValue; 2 and 3 give
                // 2*3-3+1 = 4.
                CurrentModulaValue = StartValue * Modula - Modula + 1;
                _calledFirstTime = false;
            }

            // With Modula 0 the division is skipped and CurrentValue keeps its last value.
            if (Modula != 0)
            {
                // Adding 0.999999 before truncating rounds up for positive counters: 4/3 = 1.33
                // gives 2 and 6/3 gives 2.
                CurrentValue = (int)(((double)CurrentModulaValue / Modula) + 0.999999);
            }

            CurrentModulaValue++;

            return CurrentValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Literatur-Modulo-Wert
        /// </summary>
        protected int CurrentModulaValue { get; set; }

        /// <summary>
        /// Suche neu anfangen
        /// </summary>
        public override void Reset()
        {
            _calledFirstTime = true;
        }

        /// <summary>
        /// Prüft, ob der Parameter korrekt ein Integer darstellt.
        /// </summary>
        /// <param name="parameterIndex">0-Startwert; 1-Distanz</param>
        /// <param name="userValue">Wert des Parameters im entsprechenden Controle</param>
        /// <returns>True wenn Parameter korrekt ist.</returns>
        public override bool ValidateParameterValue(int parameterIndex, string userValue)
        {
            switch (parameterIndex)
            {
                // Indexes 1 and 2 are checked here while GetParamterValue uses 0 and 1, so index 0
                // always returns false.
                case 1:
                case 2:
                    return int.TryParse(userValue, out var result);                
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

            if (values.Any(string.IsNullOrEmpty))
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
                int.TryParse(values[1], out Modula);
            }
        }

        /// <summary>
        /// Definiert einen Serializationskopf
        /// </summary>
        public override RuleSerializationData GetSerializationData()
        {
            var result = new RuleSerializationData
            {
                CalculationType = RuleDefinition.CalcualtionType,
                Name = Name,
                ApplyToAllWorksheets = ApplyToAllWorksheets,
                Parameter1 = StartValue.ToString(CultureInfo.InvariantCulture),
                Parameter2 = Modula.ToString(CultureInfo.InvariantCulture)
            };

            return result;
        }
    }
}
