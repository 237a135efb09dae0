/*
 * Reads named chunks whole, or in pieces: BeginReadBuffer returns an int, ReadBuffer fills a
 * caller buffer and reports its length, and EndReadBuffer ends the read.
 */
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Serialization.Interfaces;

namespace QUADATO.Harness.Core.Serialization.Interfaces
{
	public interface IFlexReader : IFlexFile
	{
		byte[] ReadChunk(string name);

		byte[] ReadChunk(string name, bool onlyNonzip);

		int BeginReadBuffer(string name);

		bool ReadBuffer(string name, byte[] buffer, out int len);

		void EndReadBuffer();
	}
}
