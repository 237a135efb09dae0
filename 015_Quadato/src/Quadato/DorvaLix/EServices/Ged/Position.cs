/*
 * Managed view of a native position that reads cursor, snap, ortho and final points through
 * Module1 and converts each with Module1.itc into a PointD3D. A flag word from Module1.jpf is
 * decoded bit by bit into the snapping and workplane properties. Implicit conversions let a
 * Position be used wherever a PointD or PointD3D is expected, always taking the final point. Both
 * dispose paths free the native data.
 */
using Quadato.DorvaLix.Base;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.EServices.Ged
{
  public partial class Position : IDisposable
  {
    public virtual unsafe PointD3D CursorPosition
    {
      get
      {
        return Module1.itc(Module1.jpo(this.m_pPos));
      }
    }

    public virtual unsafe PointD3D SnapPosition
    {
      get
      {
        return Module1.itc(Module1.jpn(this.m_pPos));
      }
    }

    public virtual unsafe PointD3D OrthoPosition
    {
      get
      {
        return Module1.itc(Module1.jpl(this.m_pPos));
      }
    }

    public virtual unsafe PointD3D FinalPosition
    {
      get
      {
        return Module1.itc(Module1.jpj(this.m_pPos));
      }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsShiftKeyPressed()
    {
      return Module1.jph(this.m_pPos);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsCtrlKeyPressed()
    {
      return Module1.jpg(this.m_pPos);
    }

    public virtual unsafe bool PointSnapped
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // Bit 0 of the flag word; for example flags 36 (binary 100100) gives 36 & 1 = 0, so this
        // is false.
        return ((int) Module1.jpf(this.m_pPos) & 1) != 0;
      }
    }

    public virtual unsafe bool GridSnapped
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // Bit 2; with flags 36, 36 >> 2 = 9 and 9 & 1 = 1, so this is true.
        return (unchecked ((int) Module1.jpf(this.m_pPos) >> 2) & 1) != 0;
      }
    }

    public virtual unsafe bool InsertionPointSnapped
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // Bit 3; with flags 36, 36 >> 3 = 4 and 4 & 1 = 0, so false.
        return (unchecked ((int) Module1.jpf(this.m_pPos) >> 3) & 1) != 0;
      }
    }

    public virtual unsafe bool MateSnapped
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // Bit 5; with flags 36, 36 >> 5 = 1, so true. Bits 1, 4 and 7 are not read by any property
        // here.
        return (unchecked ((int) Module1.jpf(this.m_pPos) >> 5) & 1) != 0;
      }
    }

    public virtual unsafe bool OnWorkplane
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // Bit 6 of the flag word.
        return (unchecked ((int) Module1.jpf(this.m_pPos) >> 6) & 1) != 0;
      }
    }

    public virtual unsafe bool BaseMateSnapped
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // Bit 9; note that the additional-mate flag below uses the lower bit 8.
        return (unchecked ((int) Module1.jpf(this.m_pPos) >> 9) & 1) != 0;
      }
    }

    public virtual unsafe bool AdditionalMateSnapped
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return (unchecked ((int) Module1.jpf(this.m_pPos) >> 8) & 1) != 0;
      }
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Unlike most wrappers in this namespace, both branches here free native data, so
      // finalization and explicit disposal clean up the same way.
      if (disposing)
        this.DisposeManaged();
      else
        this.DisposeUnmanaged();
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    public static implicit operator PointD(Position pos)
    {
      // The Z coordinate of the final point is dropped; a null Position throws on the
      // FinalPosition read.
      PointD3D finalPosition = pos.FinalPosition;
      return new PointD(finalPosition.X, finalPosition.Y);
    }

    public static implicit operator PointD3D(Position pos)
    {
      return pos.FinalPosition;
    }

    internal unsafe XGedPos* getNativePosition()
    {
      return this.m_pPos;
    }

    private void DisposeManaged()
    {
      this.freeNativeData();
    }

    private void DisposeUnmanaged()
    {
      this.freeNativeData();
    }

    internal unsafe Position(XGedPos* rPos)
    {
      // m_bConst is not assigned here and keeps its default of false.
      this.m_pPos = null;
      this.m_pPos = rPos;
      this.m_bDelete = false;
    }

    public unsafe Position(string @string)
    {
      // The pointer starts null so that SetFromString begins from an empty position before it
      // fills it from the text.
      this.m_pPos = null;
      this.m_bConst = false;
      this.m_bDelete = false;
      this.SetFromString(@string);
    }

    private unsafe XGedPos* m_pPos;
    private bool m_bConst;
    private bool m_bDelete;
  }
}
