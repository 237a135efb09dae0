/*
 * Gives graphical layers value equality over seven of their properties, with == and GetHashCode
 * kept consistent with Equals. The layer holds a native layer pointer and an internal pen.
 * Dispose(true) disposes the pen and then releases native state, while the finalizer path releases
 * native state only.
 */
using System;
using Quadato.DorvaLix.Base;
using static Quadato.DorvaLix.DataModel.Properties;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

#pragma warning disable CS0108, CS1591

namespace Quadato.DorvaLix.DataModel.Graphics
{
	public partial class GraphicalLayer : IDisposable
	{
		private ushort m_dbID;

		/// <summary>
		/// Pointer to the native DmgLayer object behind this wrapper.
		/// </summary>
		private unsafe DmgLayer* m_pLayerObj;

		private Pen m_pen_internal;

		/// <summary>
		/// Numbering starts at 1, so 0 is not a valid alignment; the remaining members follow in
		/// order up to 18.
		/// </summary>
		public enum AlignmentType
		{
			TopLeft = 1,
			TopCenter,
			TopRight,
			MiddleLeft,
			MiddleCenter,
			MiddleRight,
			BottomLeft,
			BottomCenter,
			BottomRight,
			BaseLineLeft,
			BaseLineCenter,
			BaseLineRight,
			SpecialLeft,
			SpecialCenter,
			SpecialRight,
			JicSpecialLeft,
			JicSpecialCenter,
			JicSpecialRight
		}

		private void DisposeManaged()
		{
			// The pen may be null, hence the null-conditional call; native release follows it.
			m_pen_internal?.Dispose();
			ReleaseNative();
		}

		public override bool Equals(object @object)
		{
			// The as cast makes null or a non-layer argument return false.
			GraphicalLayer graphicalLayer = @object as GraphicalLayer;
			if (graphicalLayer is null)
			{
				return false;
			}
			// Description is compared by its string form on both sides, not by reference.
			return isVisible == graphicalLayer.isVisible && isPrinted == graphicalLayer.isPrinted && isLocked == graphicalLayer.isLocked && isCustom == graphicalLayer.isCustom && Name.Equals(graphicalLayer.Name) && TextHeight == graphicalLayer.TextHeight && Description.GetAsString().Equals(graphicalLayer.Description.GetAsString());
		}

		public static bool operator ==(GraphicalLayer left, GraphicalLayer right)
		{
			if (left is null)
			{
				// Two null references are equal; null against a layer is not.
				return right is null;
			}
			if (right is null)
			{
				return false;
			}
			return left.Equals(right);
		}

		public static bool operator !=(GraphicalLayer left, GraphicalLayer right)
		{
			return !(left == right);
		}

		public override int GetHashCode()
		{
			// Hashes the same seven values Equals compares, so equal layers hash equally; flags
			// become 1 or 0, e.g. visible, not printed, not locked, custom gives the prefix 1001.
			object[] args = new object[7]
			{
				isVisible ? 1 : 0,
				isPrinted ? 1 : 0,
				isLocked ? 1 : 0,
				isCustom ? 1 : 0,
				Name,
				TextHeight,
				Description.GetAsString()
			};
			// Values are joined without separators before hashing; different splits can give the
			// same string, which only affects hash distribution.
			return string.Format("{0}{1}{2}{3}{4}{5}{6}", args).GetHashCode();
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
				// On the finalizer path only native state is released, since managed objects such
				// as the pen may already be finalized.
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Cleanup is finished, so the GC is told not to finalize this object.
			GC.SuppressFinalize(this);
		}
	}
}
#pragma warning restore CS0108, CS1591
