/*
 * Describes a typical block type that has no representation-type or variant columns. The user data
 * start column comes from a constant and the start row from the worksheet's typical settings. Any
 * display macro data whose first representation type and variant are not selected is rejected with
 * an exception.
 */
using IxreVio.BusinnesLogic.Commons;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic
{
  internal class ExtendedTypicalBlock : TypicalBlock
  {
    /// <summary>
    /// Both column getters return this -1, the value this block gives for a column it lacks.
    /// </summary>
    private const int RtColumn = -1;
    private const int VariantColumn = -1;

    public ExtendedTypicalBlock( TypicalWorksheet typicalWorksheet, int headerRow )
      : base( typicalWorksheet, headerRow )
    {
    }

    protected override int GetFirstUserDataColumnConst()
    {
      return 10;
    }

    protected override string GetFirstUserDataColumnAsString()
    {
      return this.TypicalWorksheet.TypicalSettings.FirstUserDataColumn;
    }

    protected override int GetFirstUserDataRow()
    {
      return this.TypicalWorksheet.TypicalSettings.FirstUserDataRow;
    }

    protected override void FillSpecialColumns(int row, DisplayMacroData displayMacroData)
    {
      // Only the first representation type and variant can be shown here, because no cell exists
      // to hold another choice.
      if (!displayMacroData.IsFirstRepresentationTypeAndVariantSelected())
      {
        throw new ExtendedTypicalDoesNotSupportVariantsException( Strings.TypicalDoesntSupportRTVariant );
      }
    }

    public override int GetRtColumn()
    {
      return RtColumn;
    }

    public override int GetVariantColumn()
    {
      return VariantColumn;
    }
  }
}
