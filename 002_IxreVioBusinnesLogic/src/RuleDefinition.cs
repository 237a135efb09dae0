/*
 * Lists the calculation rules and builds the one matching a calculation type. Each rule kind
 * supplies its own definition, which holds a display name and parameter names. The parameter count
 * is read from the list of parameter names, so it always matches the names a definition fills in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxreVio.BusinnesLogic
{
    public class RuleDefinition
    {
        /// <summary>
        /// Each member has an explicit numeric value, so a stored rule type keeps its meaning if
        /// the members are reordered; None stands for no rule.
        /// </summary>
        public enum RuleCalculationType
        {
            Increment = 0,
            Decrement = 1,

            // Plc spezifische Regeln
            PlcAdressing8BitDigital = 2,
            PlcAdressing16BitDigital = 3,
            PlcAdressingAnalog = 4,

            NumberBlockwise = 5,

            None = 6,
        }

        #region members
        public RuleCalculationType CalcualtionType { get; set; }
        public List<String> ParameterNames = new List<String>();
        public String DisplayName = String.Empty;

        /// <summary>
        /// Computed on every read from ParameterNames; for example, two names give 2.
        /// </summary>
        public int CountOfParameters
        {
            get
            {
                return this.ParameterNames.Count();
            }
        }
        #endregion

        public RuleDefinition()
        {
        }

        /// <summary>
        /// Returns one definition for each of the six rule kinds; None has no definition, so it is
        /// not in the list.
        /// </summary>
        public static List<RuleDefinition> GetAllRuleDefinitions()
        {
            return new List<RuleDefinition>()
            {
                IncrementRule.GetRuleDefinition(),
                DecrementRule.GetRuleDefinition(),
                PlcAddressingEightBit.GetRuleDefinition(),
                PlcAddressingSixteenBit.GetRuleDefinition(),
                PlcAddressingAnalog.GetRuleDefinition(),
                NumberBlockwise.GetRuleDefinition()
            };
        }

        /// <summary>
        /// Returns null for None and for any value the switch does not handle, so callers must
        /// check the result.
        /// </summary>
        public static RuleDefinition Create(RuleCalculationType calculationType)
        {
            RuleDefinition result = null;

            switch(calculationType)
            {
                case RuleCalculationType.Increment:
                    result = IncrementRule.GetRuleDefinition();
                    break;
                case RuleCalculationType.Decrement:
                    result = DecrementRule.GetRuleDefinition();
                    break;
                case RuleCalculationType.PlcAdressing8BitDigital:
                    result = PlcAddressingEightBit.GetRuleDefinition();
                    break;
                case RuleCalculationType.PlcAdressing16BitDigital:
                    result = PlcAddressingSixteenBit.GetRuleDefinition();
                    break;
                case RuleCalculationType.PlcAdressingAnalog:
                    result = PlcAddressingAnalog.GetRuleDefinition();
                    break;
                case RuleCalculationType.NumberBlockwise:
                    result = NumberBlockwise.GetRuleDefinition();
                    break;
            }

            return result;
        }

    }
}
