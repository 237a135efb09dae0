/*
 * Gives pens value equality over five properties and a hash built from the same five. It holds a
 * native pen pointer, which both dispose paths release through ReleaseNative.
 */
using System;
using Quadato.DorvaLix.Base;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

#pragma warning disable CS0108, CS1591

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public partial class Pen : IDisposable
	{
		/// <summary>
		/// Pointer to the native DmgPen this wrapper represents.
		/// </summary>
		private unsafe DmgPen* m_pPen;

		private void DisposeManaged()
		{
			ReleaseNative();
		}

		public static bool operator ==(Pen left, Pen right)
		{
			if (left is null)
			{
				return right is null;
			}
			if (right is null)
			{
				return false;
			}
			// Pens are equal only when all five properties match.
			return left.ColorId == right.ColorId && left.LineEndType == right.LineEndType && left.StyleFactor == right.StyleFactor && left.StyleId == right.StyleId && left.Width == right.Width;
		}

		public static bool operator !=(Pen left, Pen right)
		{
			return !(left == right);
		}

		public override int GetHashCode()
		{
			// Uses the same five values as ==, so pens that compare equal hash equally.
			object[] args = new object[5]
			{
				ColorId,
				LineEndType,
				StyleFactor,
				StyleId,
				Width
			};
			return string.Format("{0}{1}{2}{3}{4}", args).GetHashCode();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Finalization is suppressed after the explicit release.
			GC.SuppressFinalize(this);
		}
	}
}
#pragma warning restore CS0108, CS1591
