/*
 * Converts an HdzProperty into a ValueHolder; the bool reports success, and output must be
 * assigned even on false.
 */
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.IO;


namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport.Conversion
{
	public delegate bool ValueHolderConverter(HdzProperty input, out ValueHolder output);
}
