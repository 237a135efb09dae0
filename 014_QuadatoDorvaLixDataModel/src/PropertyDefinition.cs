/*
 * Disposable wrapper around a native property definition pointer. getPropertyDef copies that
 * definition into a buffer the caller supplies, and disposal releases the native definition on
 * both the managed and finalizer paths.
 */
using Quadato.DorvaLix.Base;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
	public partial class PropertyDefinition : IDisposable
	{
		/// <summary>
		/// Numeric values are fixed and not in declared order (Coord is 16 while String is 7), so
		/// conversions must use the values themselves.
		/// </summary>
		public enum PropertyType
		{
			Bool = 1,
			Long = 4,
			Double = 6,
			Coord = 16,
			String = 7,
			Point = 13,
			Time = 14,
			MultilangString = 15,
			[Obsolete("This enum value was deprecated")]
			Variable = 0x17,
			ValueWithUnit = 0x1A
		}

		private unsafe EPropertyDef* m_pDefinition;

		[Obsolete("This constructor has been deprecated. Please use AnyPropertyId.Definition and PropertyValue.Definition.")]
		public unsafe PropertyDefinition()
		{
			// A wrapper built this way starts with no native definition.
			m_pDefinition = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both the managed and the finalizer path end in ReleaseDefinition, so the native definition is
			// released either way.
			if (disposing)
			{
				disposeManaged();
			}
			else
			{
				ReleaseDefinition();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Managed disposal has already released the definition, so finalization for this
			// object is suppressed.
			GC.SuppressFinalize(this);
		}

		private void disposeManaged()
		{
			ReleaseDefinition();
		}

		private protected unsafe void getPropertyDef(EPropertyDef* definition)
		{
			// Copies from the held definition into the caller's buffer; the wrapper keeps its own
			// pointer.
			Module1.CopyPropertyDefinition(definition, m_pDefinition);
		}
	}
}
