/*
 * Generates a sequence of analog PLC address strings: the prefix followed by a byte number that
 * advances by two on each call. Parameters come from the GUI through ValidateParametersValues and
 * SetParameters, or from stored data through SetSerializationData. GetSerializationData writes
 * them back into the same Parameter1 and Parameter2 slots. GetNextValue keeps its position between
 * calls, and Reset makes the following call start again from StartByte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxreVio.Resources;
using System.Globalization;

namespace IxreVio.BusinnesLogic
{
    internal class PlcAddressingAnalog : Rule
    {
        /// <summary>
        /// Gets set from the GUI o the Rule object. It is the starting value.
        /// </summary>
        public int StartByte = 0; //number of bytes, used 1,2,3,4 etc

        public string Prefix = string.Empty;
        /// <summary>
        /// Holds the string last returned by GetNextValue.
        /// </summary>
        public string CurrentValue = string.Empty;

        /// <summary>
        /// True until the first GetNextValue after construction or Reset; that call copies
        /// StartByte instead of stepping.
        /// </summary>
        private bool _calledFirstTime = true;


        public PlcAddressingAnalog()
            : base(GetRuleDefinition())
        {
        }

        #region Rule Overrides

        public static RuleDefinition GetRuleDefinition()
        {
            return new RuleDefinition()
            {
                DisplayName = Strings.PlcAddressingAnalog,
                CalcualtionType = RuleDefinition.RuleCalculationType.PlcAdressingAnalog,
                ParameterNames =
                {
                    Strings.StartByte,
                    Strings.Prefix
                }
            };
        }

        public override void SetSerializationData(RuleSerializationData serializationData)
        {
            this.ApplyToAllWorksheets = serializationData.ApplyToAllWorksheets;
            // A missing or non-numeric Parameter1 leaves StartByte at 0, since TryParse outputs 0
            // on failure.
            int.TryParse(serializationData.Parameter1, out this.StartByte);
            this.Prefix = serializationData.Parameter2;
            this.Name = serializationData.Name;
        }

        public override string GetParamterValue(int parameterIndex)
        {
            switch (parameterIndex)
            {
                case 0:
                    return this.StartByte.ToString(CultureInfo.InvariantCulture);
                case 1:
                    return this.Prefix;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Example with StartByte 10 and Prefix "P": successive calls return P10, P12, P14. A
        /// StartByte changed partway through the sequence takes effect only after Reset.
        /// </summary>
        public override string GetNextValue()
        {
            if (_calledFirstTime)
            {
                this.CurrentStartByteValue = this.StartByte;

                _calledFirstTime = false;
            }
            else
            {
                this.CurrentStartByteValue += 2;
            }

            this.CurrentValue = $"{this.Prefix}{ this.CurrentStartByteValue}";
            return this.CurrentValue;
        }

        protected int CurrentStartByteValue { get; set; }

        /// <summary>
        /// Clears only the first-call flag; CurrentStartByteValue is overwritten from StartByte on
        /// the next GetNextValue.
        /// </summary>
        public override void Reset()
        {
            _calledFirstTime = true;
        }

        public override bool ValidateParameterValue(int parameterIndex, string userValue)
        {
            switch (parameterIndex)
            {
                case 1: //StartByte            
                    {
                        return Int32.TryParse(userValue, out int result);
                    }
                case 2: //Prefix
                    return true; //no constraints on Prefix           
                default:
                    return false;
            }
        }

        /// <summary>
        /// Requires exactly CountOfParameters values and a non-empty first value that passes
        /// IsInteger; the prefix may be anything, even empty.
        /// </summary>
        public override bool ValidateParametersValues(List<string> values)
        {
            if (values.Count != this.RuleDefinition.CountOfParameters)
                return false;

            if (String.IsNullOrEmpty(values[0])) 
                return false;

            return IsInteger(values[0]);
        }



        /// <summary>
        /// A list of the wrong length is ignored without any error, and an unparsable start byte
        /// becomes 0.
        /// </summary>
        public override void SetParameters(List<string> values)
        {
            if (values.Count == this.RuleDefinition.CountOfParameters)
            {
                int.TryParse(values[0], out this.StartByte);
                this.Prefix = values[1];
            }
        }

        /// <summary>
        /// Fills the same Parameter1 and Parameter2 slots that SetSerializationData reads, with
        /// StartByte in invariant-culture form.
        /// </summary>
        public override RuleSerializationData GetSerializationData()
        {
            return new RuleSerializationData()
            {
                CalculationType = this.RuleDefinition.CalcualtionType,
                Name = this.Name,
                ApplyToAllWorksheets = this.ApplyToAllWorksheets,
                Parameter1 = this.StartByte.ToString(CultureInfo.InvariantCulture),
                Parameter2 = this.Prefix
            };
        }

        #endregion
    }
}
