/*
 * Validates /SC:, the first user data column, given either as a 1-based number or as column
 * letters, against the range A to XFD (1 to 16384). A valid value is stored exactly as typed; "J"
 * is kept when the option is absent, empty or rejected.
 */
namespace IxreVio.Common.CommandLineParser
{
    using System;
    using IxreVio.Resources;

    public class FirstUserDataColumnCommandLineArgs : AbstractCommandLineArguments
    {
        private const string LowColumnName = "A";
        private const string HighColumnName = "XFD";
        private const int MaxColumnValue = 16384;        

        /// <summary>
        /// Letters are read as base-26 digits with A=1 and the last letter least significant. For
        /// example, "AB" reversed is "BA", giving 2*1 + 1*26 = 28, and "XFD" gives 4 + 6*26 +
        /// 24*676 = 16384. Any character outside A to Z after uppercasing, as in "A1", sets the
        /// index to -1 and fails the check. More than three characters fails without being read.
        /// </summary>
        public bool VerifyColumnName(string firstUserDataColumn)
        {
            var valid = false;            
            int columnIndex;
            if (int.TryParse(firstUserDataColumn, out columnIndex))
            {
                if (columnIndex <= MaxColumnValue && columnIndex >= 1)
                {
                    valid = true;
                }
            }
            else if (firstUserDataColumn.Length <= 3)
            {
                var reversedColumnName = "";
                for (int i = firstUserDataColumn.Length; i > 0; i--)
                {
                    reversedColumnName += firstUserDataColumn[i - 1].ToString();
                }
                reversedColumnName = reversedColumnName.ToUpper();
                columnIndex = 0;
                var positions = 0;
                var mulitplier = 1;
                foreach (char c in reversedColumnName)
                {
                    if (c < 'A' || c > 'Z')
                    {
                        columnIndex = -1;
                        break;
                    }
                    if (positions > 0)
                    {
                        mulitplier *= 26;
                    }
                    columnIndex += (c - 64) * mulitplier;
                    positions++;
                }
                if (columnIndex <= MaxColumnValue && columnIndex >= 1)
                {
                    valid = true;
                }
            }
            return valid;
        }

        public override String Init(String[] args)
        {
            String val = GetParameterValue(args);            
            if (String.IsNullOrEmpty(val))
            {
                return null;
            }

            if (!VerifyColumnName(val))
            {
                // The two column names and the maximum fill the placeholders of the resource
                // message.
                return String.Format(Strings.WrongColumnValue, LowColumnName, HighColumnName, MaxColumnValue);
            }

            return InternalInitAsString(args);
        }

        public FirstUserDataColumnCommandLineArgs()
        {
            Value = "J";
        }

        public override string CommandLineArgName { get; } = "/SC:";
        public override string CommandLineArgErrorMessage { get; } = "";        
    }
}
