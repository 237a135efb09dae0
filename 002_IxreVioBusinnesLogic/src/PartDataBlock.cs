/*
 * Groups the worksheet columns that form one part's data block under a macro placement, seeded
 * with the part-number item. Callers add items with AddVariable and then read From and To; both
 * getters sort the item list in place and throw unless the part-number column comes first and the
 * columns run without gaps. ToString and Dump render the items, and GetMessage builds exception
 * text from them plus the placement's worksheet, row and macro name.
 */
using System.Collections.Generic;
using System.Linq;
using log4net;
using IxreVio.Resources;
using IxreVio.BusinnesLogic.Exceptions;
using System.Globalization;

namespace IxreVio.BusinnesLogic
{
    public class PartDataBlock
    {
        /// <summary>
        /// Never empty, because the constructor adds the part-number item, so index 0 in From and
        /// in validation always exists.
        /// </summary>
        public List<PartDataBlockItem> PartDataBlockItems { get; private set; }
        /// <summary>
        /// Captured once from the current culture at construction and placed between items in
        /// ToString.
        /// </summary>
        protected string OsListSeparator { get; private set; }
        private string MacroName;
        public PartNumberDataBlockItem PartNumberVariable;

        public PartDataBlock(MacroPlacement macroPlacement, PartNumberDataBlockItem partNumberVariable)
        {
            MacroPlacement = macroPlacement;
            this.MacroName = macroPlacement.MacroName;
            this.PartNumberVariable = partNumberVariable;

            this.PartDataBlockItems = new List<PartDataBlockItem>();
            this.PartDataBlockItems.Add(partNumberVariable);

            this.OsListSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
        }

        public MacroPlacement MacroPlacement { get; private set; }

        public void AddVariable(PartDataBlockItem partBlockItem)
        {
            this.PartDataBlockItems.Add(partBlockItem);
        }

        public void AddVariable(string variableName, int columnNumber, string address, bool hasFormula)
        {
            this.PartDataBlockItems.Add(new PartDataBlockItem(variableName, columnNumber, address, hasFormula));
        }

        /// <summary>
        /// True as soon as any item, the part-number item included, has a formula; the loop stops
        /// at the first hit.
        /// </summary>
        public bool HasFormula
        {
            get
            {
                bool hasFormula = false;
                foreach (PartDataBlockItem partBlock in this.PartDataBlockItems)
                {
                    if (partBlock.HasFormula)
                    {
                        hasFormula = true;
                        break;
                    }
                }
                return hasFormula;
            }
        }

        public int From
        {
            get
            {
                ValidateRangeContinuity();
                // Index 0 is read only after the in-place sort, so this is the lowest column,
                // which validation has proved to be the part-number column.
                return this.PartDataBlockItems[0].Column;
            }
        }

        public int To
        {
            get
            {
                ValidateRangeContinuity();
                // The last item after sorting; for example, columns 4, 5 and 6 give From 4 and To
                // 6.
                return this.PartDataBlockItems[this.PartDataBlockItems.Count - 1].Column;
            }
        }

        public override string ToString()
        {
            string text = string.Empty;
            for (int i = 0; i < this.PartDataBlockItems.Count; i++)
            {
                PartDataBlockItem item = this.PartDataBlockItems[i];
                text = text + string.Format("{0} {1} {2}", item.Name, Strings.Column, item.Address);
                // Appends the separator and a space after every item except the last, so the text
                // has no trailing separator.
                if (item != this.PartDataBlockItems.Last<PartDataBlockItem>())
                    text = text + string.Format("{0} ", OsListSeparator);
            }
            return text;
        }

        public void Dump(ILog logger)
        {
            logger.Info(string.Format("Part block variables: {0}", ToString()));
        }

        /// <summary>
        /// Reorders the list itself, so after any From or To read the items stay in column order
        /// for ToString and later callers. Example: columns 5, 3, 4 with the part number at 3 pass,
        /// while 3, 5 or a duplicate 3, 3 throw.
        /// </summary>
        private void ValidateRangeContinuity()
        {
            //sort variables by column
            this.PartDataBlockItems.Sort(delegate (PartDataBlockItem x, PartDataBlockItem y)
            {
                return x.Column.CompareTo(y.Column);
            });

            //1. validate that first variable in the list is queal to the PartNumberCode column
            if (this.PartDataBlockItems[0].Column != this.PartNumberVariable.Column)
            {
                throw new InvalidPartNumberPositionException(GetMessage(Strings.PartDataBlockDoesNotStartWithPartNrVariable));
            }

            //2. validate that are block variables are continuous
            int prevColumn = this.PartDataBlockItems[0].Column;
            for (int i = 1; i < this.PartDataBlockItems.Count; i++)
            {
                PartDataBlockItem partBlockVariable = this.PartDataBlockItems[i];
                int column = partBlockVariable.Column;
                // A difference of zero (two items on one column) and a difference of more than one
                // (a gap) both throw.
                if (column - prevColumn != 1)
                {
                    throw new InvalidContinuityInPartBlockException(GetMessage(Strings.PartDataBlockIsNotContinuous));
                }
                prevColumn = column;
            }
        }

        private string GetMessage(string message)
        {
            // The resource text receives worksheet name, row and macro name as placeholders 0, 1
            // and 2; the appended hint lists the items through ToString, already sorted at this
            // point.
            var msg1 = string.Format(message, this.MacroPlacement.TypicalWorksheetName, this.MacroPlacement.Row, this.MacroName);
            var msg2 = string.Format(Strings.PleaseOrderPartDataBlockVariables, this.ToString());
            message = string.Format("{0} {1}", msg1, msg2);
            return message;
        }
    }
}
