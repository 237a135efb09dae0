/*
 * Base contract of a flex file: header entries looked up by name or enumerated, temp and file
 * paths, and read-only access. Close defaults save to true, so a plain Close() saves.
 */
using QUADATO.Harness.Core.Serialization.FlexStream;
using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Serialization.Interfaces;

namespace QUADATO.Harness.Core.Serialization.Interfaces
{
	public interface IFlexFile : IDisposable
	{
		FlexStreamHeaderEntry GetHeaderEntry(String name);

		void Close(bool save = true);		

		string TempPath { get; }

		string FilePath { get; }

		int GetHeaderCount(bool forceDecompress);

		bool ReadOnlyAccess { get; }

		IEnumerable<KeyValuePair<string, FlexStreamHeaderEntry>> GetFlexHeaderEntries(bool fastAccess);
	}
}
