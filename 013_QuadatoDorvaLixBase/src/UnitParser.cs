/*
 * Holds a native EUnitParser pointer together with a ParserParameter wrapper. Both disposal paths
 * go through DisposeParser, and Dispose() also suppresses finalization.
 */
using Quadato.DorvaLix.Baseu;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.Base
{
	public partial class UnitParser : IDisposable
	{
		private unsafe EUnitParser* m_pParser;

		private ParserParameter m_pParseParameter;

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeParser();
				return;
			}
			this.DisposeParser();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
