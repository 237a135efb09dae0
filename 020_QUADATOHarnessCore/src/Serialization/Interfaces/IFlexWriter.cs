/*
 * Writable flex file that also reads. Chunks are written whole or updated in a begin, update, end
 * sequence, and can be removed or flushed; two flags report closed and error states.
 */
using System;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.Serialization.Interfaces;

namespace QUADATO.Harness.Core.Serialization.Interfaces
{
	public interface IFlexWriter : IFlexReader
	{
		void BeginUpdateChunk(String name, int chunkLen);

		void UpdateChunk(string name, byte[] buffer, int validDataCount);

		void EndUpdateChunk(string name);

		void Write(String name, byte[] buffer, bool fastAccess = false);

		void RemoveChunk(String name);

		void Flush();

		void ActivateDefragmentOnFlush();

		bool IsFileClosed { get; }

		bool IsFileError { get; }
	}
}
