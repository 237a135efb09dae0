/*
 * Wraps a native shape pointer together with an optional color. The constructor builds a shape
 * through CopyShape into a block it allocates, and only the pointer CopyShape returns is destroyed
 * and freed by ReleaseShape on Dispose. The pointer passed to the constructor is never released
 * here.
 */
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Geometries;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace QUADATO.Harness.ImportExport
{
    public class ModellerShape : IDisposable
    {
        private unsafe TopoDS_Shape* _shape;

        /// <summary>
        /// Null until SetColor is called.
        /// </summary>
        private Color3? _color;

        public unsafe ModellerShape(TopoDS_Shape* shape)
        {
            // If CopyShape throws, constructed stays false and the finally block frees the block
            // before the exception continues. If New returns null, _shape stays null.
            TopoDS_Shape* memory = (TopoDS_Shape*)NativeMethods.New(24UL);
            bool constructed = false;
            TopoDS_Shape* copy;
            try
            {
                copy = memory != null ? NativeMethods.CopyShape(memory, shape) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.Delete(memory);
                }
            }
            this._shape = copy;
        }

        private void Destroy()
        {
            this.ReleaseShape();
        }

        private unsafe void ReleaseShape()
        {
            TopoDS_Shape* mShape = this._shape;
            if (mShape != null)
            {
                NativeMethods.DestroyShape(mShape);
                NativeMethods.Delete(mShape);
                this._shape = null;
            }
        }

        /// <summary>
        /// Component Color.
        /// </summary>
        public void SetColor(Color3 color)
        {
            this._color = new Color3?(color);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.ReleaseShape();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
