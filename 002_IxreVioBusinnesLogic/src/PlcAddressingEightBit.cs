/*
 * Generates consecutive 8-bit digital PLC addresses of the form prefix, byte, dot, bit, where the
 * bit runs to 7 and then carries into the next byte. The three parameters are start byte, start
 * bit and prefix. They come from the GUI through ValidateParametersValues and SetParameters, or
 * from stored data through SetSerializationData, and GetSerializationData writes them to
 * Parameter1 through Parameter3. GetNextValue remembers its byte and bit between calls, and Reset
 * makes the next call start over from StartByte and StartBit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxreVio.Resources;
using System.Globalization;

namespace IxreVio.BusinnesLogic
{
    internal class PlcAddressingEightBit : Rule
    {
        /// <summary>
        /// Gets set from the GUI o the Rule object. It is the starting value.
        /// </summary>
        public int StartByte = 0; //number of bytes, used 1,2,3,4 etc

        /// <summary>
        /// Gets set from the GUI o the Rule object. It is the starting value.
        /// </summary>
        public int StartBit = 0;

        public string Prefix = string.Empty;
        /// <summary>
        /// Holds the string last returned by GetNextValue.
        /// </summary>
        public string CurrentValue = string.Empty;

        /// <summary>
        /// Set until the first GetNextValue after construction or Reset, which then emits the start
        /// values without stepping.
        /// </summary>
        private bool _calledFirstTime = true;


        public PlcAddressingEightBit()
            : base(GetRuleDefinition())
        {
        }

        #region Rule Overrides

        public static RuleDefinition GetRuleDefinition()
        {
            return new RuleDefinition()
            {
                DisplayName = Strings.PlcAddressing8BitDigital,
                CalcualtionType = RuleDefinition.RuleCalculationType.PlcAdressing8BitDigital,
                ParameterNames =
                {
                    Strings.StartByte,
                    Strings.StartBit,
                    Strings.Prefix
                }
            };
        }

        public override void SetSerializationData(RuleSerializationData serializationData)
        {
            this.ApplyToAllWorksheets = serializationData.ApplyToAllWorksheets;
            // A failed parse leaves StartByte or StartBit at 0, since TryParse outputs 0 on
            // failure.
            int.TryParse(serializationData.Parameter1, out this.StartByte);
            int.TryParse(serializationData.Parameter2, out this.StartBit);
            this.Prefix = serializationData.Parameter3;
            this.Name = serializationData.Name;
        }

        public override string GetParamterValue(int parameterIndex)
        {
            switch (parameterIndex)
            {
                case 0:
                    return this.StartByte.ToString(CultureInfo.InvariantCulture);
                case 1:
                    return this.StartBit.ToString(CultureInfo.InvariantCulture);
                case 2:
                    return this.Prefix;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Example with Prefix "E", StartByte 3 and StartBit 6: successive calls return E3.6, E3.7,
        /// E4.0, E4.1, because a bit passing 7 resets to 0 and bumps the byte.
        /// </summary>
        public override string GetNextValue()
        {
            if (_calledFirstTime)
            {
                // Copies the start values into the counters so the configured parameters stay
                // unchanged while the sequence advances.
                this.CurrentStartBitValue = this.StartBit;
                this.CurrentStartByteValue = this.StartByte;

                _calledFirstTime = false;
            }
            else
            {
                this.CurrentStartBitValue++;
                if (this.CurrentStartBitValue > 7)
                {
                    this.CurrentStartBitValue = 0;
                    this.CurrentStartByteValue++;
                }
            }

            this.CurrentValue = $"{this.Prefix}{ this.CurrentStartByteValue}.{this.CurrentStartBitValue}";
            return this.CurrentValue;
        }

        protected int CurrentStartByteValue { get; set; }

        protected int CurrentStartBitValue { get; set; }

        /// <summary>
        /// Clears only the flag; the current byte and bit are replaced from the start values on the
        /// next call.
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
                case 2: //StartBit
                    {
                        return Int32.TryParse(userValue, out int result);
                    }
                case 3: //Prefix
                    return true; //no constraints on Prefix           
                default:
                    return false;
            }
        }

        /// <summary>
        /// The count must equal CountOfParameters, and both numeric values must be non-empty and
        /// pass IsInteger; the prefix is not checked.
        /// </summary>
        public override bool ValidateParametersValues(List<string> values)
        {
            if (values.Count != this.RuleDefinition.CountOfParameters)
                return false;

            if (String.IsNullOrEmpty(values[0])) 
                return false;

            if (String.IsNullOrEmpty(values[1])) 
                return false;

            return IsInteger(values[0]) && IsInteger(values[1]);
        }

        /// <summary>
        /// Does nothing if the list length differs from CountOfParameters, and unparsable numbers
        /// become 0.
        /// </summary>
        public override void SetParameters(List<string> values)
        {
            if (values.Count == this.RuleDefinition.CountOfParameters)
            {
                int.TryParse(values[0], out this.StartByte);
                int.TryParse(values[1], out this.StartBit);
                this.Prefix = values[2];
            }
        }

        /// <summary>
        /// Fills the same three slots that SetSerializationData reads, with the numbers in
        /// invariant-culture form.
        /// </summary>
        public override RuleSerializationData GetSerializationData()
        {
            return new RuleSerializationData()
            {
                CalculationType = this.RuleDefinition.CalcualtionType,
                Name = this.Name,
                ApplyToAllWorksheets = this.ApplyToAllWorksheets,
                Parameter1 = this.StartByte.ToString(CultureInfo.InvariantCulture),
                Parameter2 = this.StartBit.ToString(CultureInfo.InvariantCulture),
                Parameter3 = this.Prefix
            };
        }

        #endregion
    }
}
