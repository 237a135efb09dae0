/*
 * Steps across the header row of a typical block one column at a time, from the block's first
 * user-data column up to MaxColumn, turning each named header cell into a TypicalVariable. A
 * header that names a rule is bound to the workbook's defined rule of that name, or to null if
 * none matches. The defined rules are fetched from the workbook at the first named header and kept
 * until Reset. Reset also empties Variables and returns to the first column, so the scan can run
 * again.
 */
using System;
using System.Collections.Generic;
using log4net;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic
{
    public class TypicalHeaderAnalyzer : TypicalAnalyzer, ITask
    {
        private int _currentColumn;
        private bool _definedRulesLoaded;

        private static readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public TypicalHeaderAnalyzer(TypicalWorkbook typicalWorkbook, TypicalWorksheet typicalWorksheet,
            TypicalBlock typicalBlock)
            : base(typicalWorksheet, typicalBlock)
        {
            TypicalWorkbook = typicalWorkbook;
            _currentColumn = TypicalBlock.FirstUserDataColumn;
            Description = String.Format(Strings.AnalyzeTypicalHeader, Worksheet.Name);
            CurrentStepDescription = Strings.Analyzing;
            Variables = new List<TypicalVariable>();
            DefinedRules = new List<Rule>();
        }

        public TypicalWorkbook TypicalWorkbook { get; private set; }

        protected List<Rule> DefinedRules { get; private set; }

        public int CountOfSteps
        {
            get 
            {
                var countOfSteps = 0;
                // Counts the remaining columns inclusively: current column 3 and MaxColumn 10 give
                // 8. Once the scan has passed the end it is 0.
                if (_currentColumn <= MaxColumn)
                {
                    countOfSteps = MaxColumn - _currentColumn + 1;
                }
                return countOfSteps;
            }
        }


        public bool Finished
        {
            get
            {
                return _currentColumn > MaxColumn;
            }
        }

        public void PerformStep()
        {
            try
            {
                AnalyzeColumn();
            }
            finally
            {
                // The column advances in finally, so a column that throws is still passed over and
                // the task cannot stall on it.
                _currentColumn++;
            }
        }

        private void AnalyzeColumn()
        {
            var nameInHeader = TypicalBlock.GetValue(Worksheet.Cells, TypicalBlock.HeaderRow, _currentColumn);
            // Empty cells and cells holding only "!" produce no variable.
            if (!string.IsNullOrEmpty(nameInHeader) && !nameInHeader.Equals("!"))
            {
                var ruleName = TypicalVariable.GetRuleName(nameInHeader);

                if (!_definedRulesLoaded)
                {
                    DefinedRules = TypicalWorkbook.GetDefinedRules();
                    _definedRulesLoaded = true;
                }
                Rule rule = null;
                if (!string.IsNullOrEmpty(ruleName))
                {
                    rule = GetDefinedRuleByName(ruleName);
                }
                Variables.Add(new TypicalVariable(nameInHeader) {Rule = rule});
            }
        }

        public Rule GetDefinedRuleByName(string ruleName)
        {
            foreach (var rule in DefinedRules)
            {
                // The first case-sensitive match wins; rules without a name are skipped.
                if (rule.Name != null && rule.Name.Equals(ruleName))
                {
                    return rule;
                }
            }
            return null;
        }

        public string Description { get; set; }

        public string CurrentStepDescription { get; set; }

        public event DescriptionChanged OnDescriptionChanged;

        public void OnOnDescriptionChanged(DescriptionChangedArgs args)
        {
            DescriptionChanged changedEvent = OnDescriptionChanged;

            if (changedEvent != null)
                changedEvent(this, args);

        }

        public List<TypicalVariable> Variables { get; set; }

        public override void Reset()
        {
            base.Reset();
            Variables.Clear();
            _currentColumn = TypicalBlock.FirstUserDataColumn;
            DefinedRules.Clear();
            _definedRulesLoaded = false;
        }
    }
}
