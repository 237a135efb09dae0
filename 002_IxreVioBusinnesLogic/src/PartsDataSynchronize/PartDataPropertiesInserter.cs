/*
 * Decides whether a part cell in a typical block may be updated, and writes either part data or a
 * part number into it. CanWriteProperties refuses when the cell's part data block contains a
 * formula, and logs a warning at the block's address. The two WriteProperties overloads hand the
 * value to the TypicalBlock and do nothing when the data or the number is missing.
 */
using Connector;
using IxreVio.Excel.Interface;
using log4net;
using System.Reflection;

namespace IxreVio.BusinnesLogic.PartsDataSynchronize
{
    public class PartDataPropertiesInserter
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public bool CanWriteProperties(TypicalBlock typicalBlock, IExcelRange partCell)
        {
            var writeProperties = true;
            PartDataBlock partDataBlock = typicalBlock.ReadPartDataBlock(partCell);
            if(partDataBlock.HasFormula)
            {
                var message = $"Part data block at {partDataBlock.PartNumberVariable.Address} contains formula - part synchronization skipped";
                Log.Warn(message);
                writeProperties = false;
            }
            return writeProperties;
        }

        public void WriteProperties(PartData partData, TypicalBlock typicalBlock, IExcelRange partNumberCell)
        {
            // A null lookup result leaves the block unchanged.
            if (partData == null) return;
            typicalBlock.AddPartRow(partNumberCell, partData);
        }

        public void WriteProperties(PartInfo partInfo, TypicalBlock typicalBlock, IExcelRange partNumberCell)
        {
            if (string.IsNullOrEmpty(partInfo.Number)) return;
            typicalBlock.AddPartNumber(partNumberCell, partInfo.Number);
        }
    }
}
