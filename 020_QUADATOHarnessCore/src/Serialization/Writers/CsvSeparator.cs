/*
 * Separator choices for CSV writing: semicolon 0, comma 1, tab 2, space 3.
 */
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Serialization.Interfaces;

namespace QUADATO.Harness.Core.Serialization.Writers
{	
	#region Support types

	public enum CsvSeparator
	{
		Semicolon,
		Comma,
		Tab,
		Space
	}
	#endregion
}
