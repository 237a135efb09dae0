/*
 * Fills and reads the representation-type and variant columns of a typical block. When a row is
 * filled, each of the two cells gets a dropdown validation list and its selected value is forced
 * into the cell. When fixed data is read, the base text is followed by the short
 * representation-type name, a tab and the variant. Either value is left out while its column is
 * hidden.
 */
using IxreVio.BusinnesLogic.Commons;
using IxreVio.Excel.Interface;
using IxreVio.Resources;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxreVio.BusinnesLogic
{
  public class LordemexTypicalBlock : TypicalBlock
  {
    public LordemexTypicalBlock( TypicalWorksheet typicalWorksheet, int headerRow )
      : base( typicalWorksheet, headerRow )
    {
    }

    protected override void FillSpecialColumns(int row, DisplayMacroData displayMacroData)
    {
      IExcelRange cell = this.Worksheet.Cells[ row, Consts.RepresentationTypeColumn ];
      List<string> rtListItems = displayMacroData.GetRepresentationTypesDisplayNames();
      string rt = displayMacroData.RepresentationType;
      // The variant list is built for the current representation type, so it matches the value
      // just written.
      this.AddValidationToCell( cell, rtListItems, rt );

      cell = this.Worksheet.Cells[ row, Consts.VariantColumn ];
      List<string> variantListItems = displayMacroData.GetVariantsAsShortNames(displayMacroData.RepresentationType);
      string variant = displayMacroData.GetSelectedVariant();
      this.AddValidationToCell( cell, variantListItems, variant );
    }

    private void AddValidationToCell(IExcelRange cell, List<string> validationListItems, string selectedValue)
    {
      CellWithValidation cellWithValidation = new CellWithValidation( cell, validationListItems );

      cellWithValidation.AddDataValidationList();
      // The value is forced, so it is written even when it is not in the list.
      cellWithValidation.ForceSetValue( selectedValue );
    }

    protected override string GetFixedData(int row)
    {
      // The representation type and variant come after whatever the base block returns for the
      // row.
      return base.GetFixedData( row ) + this.GetRtAndVariant( row );
    }

    private string GetRtAndVariant(int row)
    {
      string result = this.GetRepresentationType( row );

      // The tab is always appended, so the field count per row stays the same when either column
      // is hidden.
      result += "\t";

      if (!this.Worksheet.Columns[Consts.VariantColumn].Hidden)
      {
        result += GetValue( this.Worksheet.Cells, row, Consts.VariantColumn );
      }

      return result;
    }

    protected override int GetFirstUserDataColumnConst()
    {
      return Consts.FirstUserDataColumnForTypicalLordemex;
    }

    protected override string GetFirstUserDataColumnAsString()
    {
      return this.TypicalWorksheet.TypicalSettings.FirstUserDataColumn;
    }

    protected override int GetFirstUserDataRow()
    {
      return this.TypicalWorksheet.TypicalSettings.FirstUserDataRow;
    }
    
    /// <summary>
    /// Returns the text between '&lt;' and '&gt;' when exactly one of each appears. For example,
    /// "Main &lt;M&gt;" splits into "Main " and "M&gt;", then into "M" and "", giving "M". Any
    /// other text, such as "A&lt;B&gt;C&lt;D&gt;", is returned unchanged.
    /// </summary>
    private string GetShorRtName(string rt)
    {
      string result = rt;

      string[] rtNames = rt.Split( '<' );

      if (rtNames.Length == 2)
      {
        string[] shortRtName = rtNames[ 1 ].Split( '>' );
        if (shortRtName.Length == 2)
        {
          result = shortRtName[ 0 ];
        }
      }

      return result;
    }
    
    private string GetRepresentationType(int row)
    {
      string result = string.Empty;

      // A hidden column contributes an empty string.
      if (!this.Worksheet.Columns[Consts.RepresentationTypeColumn].Hidden)
      {
        result = GetValue( this.Worksheet.Cells, row, Consts.RepresentationTypeColumn );

        result = this.GetShorRtName( result );
      }

      return result;
    }

    public override int GetRtColumn()
    {
      return Consts.RepresentationTypeColumn;
    }

    public override int GetVariantColumn()
    {
      return Consts.VariantColumn;
    }

    public class Consts
    {
      public const int RepresentationTypeColumn = 10;
      public const int VariantColumn = 11;

      /// <summary>
      /// User data starts right after the representation-type and variant columns.
      /// </summary>
      public const int FirstUserDataColumnForTypicalLordemex = 12;
    }
  }
}
