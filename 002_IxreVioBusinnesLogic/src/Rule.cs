/*
 * Base for the calculation rules. It holds a definition, a name and the address of the cell where
 * the rule is stored. The rule persists itself as XML of RuleSerializationData in one cell of a
 * defined-rules worksheet and can blank that cell again. CreateRule maps a definition's
 * calculation type to a subclass and returns null for any type not listed. Subclasses supply
 * parameter validation, value generation, reset and the serialization data.
 */
using IxreVio.Excel.Interface;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace IxreVio.BusinnesLogic
{
    public abstract class Rule : IRule
    {
        public RuleDefinition RuleDefinition;

        public string Name;

        /// <summary>
        /// Empty until the first successful save. After that, later saves overwrite this same cell.
        /// </summary>
        public string CellAddress;

        public bool ApplyToAllWorksheets { get; set; }

        protected Rule(RuleDefinition ruleDefinition)
        {
            RuleDefinition = ruleDefinition;
        }

        /// <summary>
        /// Returns without writing when the sheet or the serialization data is null. Without a
        /// stored address, the first empty cell found by FindFirstEmtpyCellInRow is used. Errors
        /// are logged and not rethrown, and CellAddress is updated only after the XML has been
        /// written.
        /// </summary>
        public void SaveToWorksheet(IWorksheet definedRulesWorksheet)
        {
            if (definedRulesWorksheet == null)
            {
                return;
            }

            var serializationData = GetSerializationData();
            if (serializationData == null)
            {
                return;
            }

            var cellAddress = CellAddress;

            if (string.IsNullOrEmpty(CellAddress))
            {
                cellAddress = TypicalWorkbook.FindFirstEmtpyCellInRow(definedRulesWorksheet, 1, 1);
            }

            if (!string.IsNullOrEmpty(cellAddress))
            {
                try
                {
                    using (var stream = new MemoryStream())
                    {
                        var xmlSerializer = new XmlSerializer(typeof(RuleSerializationData));
                        xmlSerializer.Serialize(stream, serializationData);

                        // Serialize leaves the stream at its end, so without rewinding the reader
                        // would return an empty string and nothing would be saved.
                        stream.Position = 0;
                        string xml = new StreamReader(stream).ReadToEnd();
                        if (!string.IsNullOrEmpty(xml))
                        {
                            definedRulesWorksheet.Range[cellAddress].Value = xml;
                            CellAddress = cellAddress;
                        }
                    }
                }
                catch (Exception e)
                {
                    _log.Info(MethodBase.GetCurrentMethod().Name, e);
                }
            }
        }

        /// <summary>
        /// Passes null, so this overload returns at once without touching any worksheet.
        /// </summary>
        public void DeleteFromToWorksheet()
        {
            DeleteFromToWorksheet(null);
        }

        /// <summary>
        /// Blanks the cell but keeps CellAddress, so a later save writes to the same cell again.
        /// </summary>
        public void DeleteFromToWorksheet(IWorksheet definedRulesWorksheet)
        {
            if (definedRulesWorksheet == null)
            {
                return;
            }

            var cellAddress = CellAddress;

            if (!string.IsNullOrEmpty(cellAddress))
            {
                try
                {
                    definedRulesWorksheet.Range[cellAddress].Value = string.Empty;
                }
                catch (Exception e)
                {
                    _log.Info(MethodBase.GetCurrentMethod().Name, e);
                }
            }
        }

        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The ruleDefinition argument is used only to pick the type. Unlisted calculation types
        /// return null, so callers must check the result.
        /// </summary>
        public static Rule CreateRule(RuleDefinition ruleDefinition)
        {
            Rule rule = null;
            switch (ruleDefinition.CalcualtionType)
            {
                case RuleDefinition.RuleCalculationType.Increment:
                    rule = new IncrementRule();
                    break;

                case RuleDefinition.RuleCalculationType.Decrement:
                    rule = new DecrementRule();
                    break;

                case RuleDefinition.RuleCalculationType.PlcAdressing8BitDigital:
                    rule = new PlcAddressingEightBit();
                    break;

                case RuleDefinition.RuleCalculationType.PlcAdressing16BitDigital:
                    rule = new PlcAddressingSixteenBit();
                    break;

                case RuleDefinition.RuleCalculationType.PlcAdressingAnalog:
                    rule = new PlcAddressingAnalog();
                    break;

                case RuleDefinition.RuleCalculationType.NumberBlockwise:
                    rule = new NumberBlockwise();
                    break;
            }

            return rule;
        }

        /// <summary>
        /// Convert.ToInt32 throws FormatException or OverflowException, both of which are
        /// SystemException, so those cases return false. For example, "42" gives true, while "4.2"
        /// and "3000000000" give false.
        /// </summary>
        protected static bool IsInteger(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            try
            {
                Convert.ToInt32(value);
                return true;
            }
            catch (SystemException)
            {
                return false;
            }
        }

        public abstract bool ValidateParameterValue(int parameterIndex, string userValue);

        public abstract bool ValidateParametersValues(List<string> values);

        public abstract void SetParameters(List<string> values);

        public abstract string GetParamterValue(int i);

        public abstract string GetNextValue();

        public abstract void Reset();

        /// <summary>
        /// Used by SaveToWorksheet; returning null skips the save.
        /// </summary>
        public abstract RuleSerializationData GetSerializationData();

        public abstract void SetSerializationData(RuleSerializationData serializationData);
    }
}
