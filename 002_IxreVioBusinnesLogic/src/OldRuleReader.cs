/*
 * Builds a Rule from a cell-based layout. The rule's name sits in the given cell, a numeric
 * identifier in the cell one row below, and the parameters in the same column at row offsets
 * derived from that identifier. GetDefinedRule maps the identifier to a calculation type, collects
 * the parameter texts into a RuleSerializationData, then creates the rule through
 * RuleDefinition.Create and Rule.CreateRule and applies the data. Every failure is reported as a
 * false return value.
 */
using IxreVio.Excel.Interface;

namespace IxreVio.BusinnesLogic
{
    internal class OldRuleReader
    {
        private readonly IExcelRange _cell;

        public OldRuleReader(IExcelRange cell)
        {
            _cell = cell;
        }

        public bool GetDefinedRule(out Rule rule)
        {
            rule = null;
            var name = TypicalBlock.GetValue(_cell);

            // A missing or non-integer identifier ends the read before any rule is created.
            if (!int.TryParse(TypicalBlock.GetValue(_cell.Offset[1, 0]), out int oldRuleIdentifier))
            {
                return false;
            }

            RuleDefinition.RuleCalculationType ruleType = GetCalcualtionType(oldRuleIdentifier);

            // Identifiers outside the known set map to None and are rejected here.
            if (ruleType == RuleDefinition.RuleCalculationType.None)
            {
                return false;
            }

            // Any exception during creation or data transfer is swallowed and reported only as
            // false. The out parameter may already hold a rule at that point.
            try
            {
                RuleSerializationData data = GetRuleData(ruleType);
                RuleDefinition rd = RuleDefinition.Create(ruleType);
                rule = Rule.CreateRule(rd);
                rule.CellAddress = _cell.Address;
                // GetRuleData never fills Name, so the text of the name cell is set here before
                // the data is applied.
                data.Name = name;
                rule.SetSerializationData(data);
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parameter cells start at a row offset equal to the identifier. For example, a name in A5
        /// with 20 in A6 means Decrement, read from A25 and A26. Both digital PLC types read three
        /// parameters; the other types read two.
        /// </summary>
        private RuleSerializationData GetRuleData(RuleDefinition.RuleCalculationType calculationType)
        {
            var result = new RuleSerializationData();
            switch(calculationType)
            {
                case RuleDefinition.RuleCalculationType.Increment:
                    result.Parameter1 = TypicalBlock.GetValue(_cell.Offset[10, 0]);
                    result.Parameter2 = TypicalBlock.GetValue(_cell.Offset[11, 0]);
                    break;
                case RuleDefinition.RuleCalculationType.Decrement:
                    result.Parameter1 = TypicalBlock.GetValue(_cell.Offset[20, 0]);
                    result.Parameter2 = TypicalBlock.GetValue(_cell.Offset[21, 0]);
                    break;
                case RuleDefinition.RuleCalculationType.PlcAdressing8BitDigital:
                    result.Parameter1 = TypicalBlock.GetValue(_cell.Offset[30, 0]);
                    result.Parameter2 = TypicalBlock.GetValue(_cell.Offset[31, 0]);
                    result.Parameter3 = TypicalBlock.GetValue(_cell.Offset[32, 0]);
                    break;
                case RuleDefinition.RuleCalculationType.PlcAdressing16BitDigital:
                    result.Parameter1 = TypicalBlock.GetValue(_cell.Offset[40, 0]);
                    result.Parameter2 = TypicalBlock.GetValue(_cell.Offset[41, 0]);
                    result.Parameter3 = TypicalBlock.GetValue(_cell.Offset[42, 0]);
                    break;
                case RuleDefinition.RuleCalculationType.PlcAdressingAnalog:
                    result.Parameter1 = TypicalBlock.GetValue(_cell.Offset[50, 0]);
                    result.Parameter2 = TypicalBlock.GetValue(_cell.Offset[51, 0]);
                    break;
                case RuleDefinition.RuleCalculationType.NumberBlockwise:
                    result.Parameter1 = TypicalBlock.GetValue(_cell.Offset[60, 0]);
                    result.Parameter2 = TypicalBlock.GetValue(_cell.Offset[61, 0]);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Identifiers are multiples of ten and match the row offsets used in GetRuleData; any
        /// other number yields None.
        /// </summary>
        private RuleDefinition.RuleCalculationType GetCalcualtionType(int ruleIdentifier)
        {
            switch (ruleIdentifier)
            {
                case 10:
                    return RuleDefinition.RuleCalculationType.Increment;
                case 20:
                    return RuleDefinition.RuleCalculationType.Decrement;
                case 30:
                    return RuleDefinition.RuleCalculationType.PlcAdressing8BitDigital;
                case 40:
                    return RuleDefinition.RuleCalculationType.PlcAdressing16BitDigital;
                case 50:
                    return RuleDefinition.RuleCalculationType.PlcAdressingAnalog;
                case 60:
                    return RuleDefinition.RuleCalculationType.NumberBlockwise;
                default:
                    return RuleDefinition.RuleCalculationType.None;
            }
        }
    }
}
