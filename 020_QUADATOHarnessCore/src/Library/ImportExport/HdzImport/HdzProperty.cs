/*
 * One named value from the import file, with numeric and text forms plus unit information.
 */
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport
{
  public class HdzProperty
  {
    public string Name { get; set; }

    public UNIT_CLASS UnitClass { get; set; }

    public double NumVal { get; set; }

    public string StrVal { get; set; }

    public UNIT Unit { get; set; }
  }
}
