/*
 * Writes successive values produced by one Rule into the sheet, one row per PerformStep until
 * CurrentRow passes MaxRow. In each non-empty data row it visits the block's columns bound to that
 * rule and fills only cells with a green interior, the color that marks a macro variable. A header
 * row met on the way replaces TypicalBlock through TypicalBlockFactory, so later rows use that
 * block's rule columns and comment check.
 */
using System;
using System.Windows.Forms;
using IxreVio.Common;
using IxreVio.Excel;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic
{
    public class TypicalRuleAnalyzer : TypicalAnalyzer, ITask
    {
        private readonly Rule _rule;
        private readonly IUserDecider _userDecider;

        public TypicalRuleAnalyzer(Rule rule, TypicalWorksheet typicalWorksheet, TypicalBlock typicalBlock, IUserDecider userDecider)
            : base(typicalWorksheet, typicalBlock)
        {
            _rule = rule;
            _userDecider = userDecider;
            Description = string.Empty;
            CurrentStepDescription = string.Format(Strings.ExecutingRuleForWorksheet, Worksheet.Name);
        }

        public int CountOfSteps
        {
            get
            {
                if (MaxRow > CurrentRow)
                    return MaxRow-CurrentRow;
                return 0;
            }
        }

        public bool Finished
        {
            get
            {
                return CurrentRow > MaxRow;
            }
        }

        public void PerformStep()
        {
            ExecuteRuleForCurrentRow();
            CurrentRow++;
        }

        private void ExecuteRuleForCurrentRow()
        {
            if (!TypicalWorksheet.RowIsEmpty(CurrentRow))
            {
                if (TypicalWorksheet.IsHeaderRow(CurrentRow))
                {
                    // The header row itself receives no values.
                    TypicalBlock = TypicalBlockFactory.BuildTypicalBlock(TypicalWorksheet, CurrentRow);
                    return;
                }

                if(TypicalWorksheet.IsModeRow(CurrentRow))
				    return;

                if(TypicalBlock.RowIsCommented(CurrentRow))
				    return;

                foreach (var infectedColumn in TypicalBlock.GetRuleColumns(_rule.Name))
                {
                    if (MacroContainsVariable(infectedColumn))
                    {
                        // A value is drawn from the rule only for a green cell. The sequence
                        // therefore advances once per filled cell, row by row and, within a row,
                        // in the order GetRuleColumns returns.
                        string nextValue = _rule.GetNextValue();
                        var range = Worksheet.Cells[CurrentRow, infectedColumn];

                        int ivalue;
                        // Whole numbers are stored as numbers with the text format "@". Anything
                        // that does not parse as Int32, such as "12a" or a value past Int32 range,
                        // is written as the string.
                        if(Int32.TryParse(nextValue, out ivalue))
                        {
                            range.NumberFormat = "@";
                            range.Value = ivalue;
                        }
                        else
                        {
                            range.Value = nextValue;
                        }
                    }
                }
            }
        }

        private bool MacroContainsVariable(int column)
        {
            return Worksheet.Cells[CurrentRow, column].Interior.ColorIndex == ExcelColorIndex.Green;
        }

        public string Description { get; set; }

        public string CurrentStepDescription { get; private set; }

        public event DescriptionChanged OnDescriptionChanged;

        public void OnOnDescriptionChanged(DescriptionChangedArgs args)
        {
            DescriptionChanged changedEvent = OnDescriptionChanged;

            if (changedEvent != null)
                changedEvent(this, args);

        }
    }
}
