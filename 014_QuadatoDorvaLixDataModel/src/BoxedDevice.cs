/*
 * Wraps a boxed device function on a page. An instance built from a handle is kept only if the
 * native category is one of the boxed categories; otherwise construction throws and the wrapper is
 * disposed. Create places a new object as a Blackbox function and refuses subclasses.
 * FunctionsInside filters the page's functions through IsFunctionInside, and the IsSetAsVisible
 * setter turns a visibility choice into either a layer-based or an explicit IsVisible setting.
 */
namespace Quadato.DorvaLix.DataModel
{
    using System.Collections;

    public partial class BoxedDevice : Function
    {
        /// <summary>
        /// If the handle's category is not one of the boxed categories, testCategory throws; the
        /// succeeded stays false and finally disposes the half-built wrapper so the handle does not
        /// leak, and the exception still reaches the caller.
        /// </summary>
        internal unsafe BoxedDevice(DMFunctionHandle* handle) : base(handle)
        {
            bool succeeded = false;
            try
            {
                base.testCategory(handle, NativeMethods.getBoxedFunctionCategories(), 130);
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    base.Dispose(true);
                }
            }
        }

        public BoxedDevice()
        {
        }

        public void Create(Page page)
        {
            // Comparing full type names rejects every subclass: a derived type has a different
            // FullName from BoxedDevice, so it throws before anything is created.
            if (this.GetType().FullName != typeof(BoxedDevice).FullName)
            {
                throw new IncorrectObjectTypeException(this.GetType().FullName, typeof(BoxedDevice).FullName);
            }
            // The category is always Blackbox, whatever the caller wants.
            base.Create(page, Function.Enums.Category.Blackbox);
        }

        internal static ushort getStaticTypeId()
        {
            return NativeMethods.GetBoxedDeviceTypeId();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Overridden only to return the base value unchanged.
        /// </summary>
        public override Function.Enums.Category Category
        {
            get
            {
                return base.Category;
            }
        }

        public Function[] FunctionsInside
        {
            get
            {
                int index;
                // Page.Functions is read once and its order kept; a page with no functions gives
                // an empty array, not null.
                Function[] functions = this.Page.Functions;
                ArrayList list = new ArrayList();
                for (index = 0; index < functions.Length; index++)
                {
                    if (this.IsFunctionInside(functions[index]))
                    {
                        list.Add(functions[index]);
                    }
                }
                // ToArray with typeof(Function) builds a typed Function[], which the cast needs; a
                // plain object array would fail it.
                return (Function[])list.ToArray(typeof(Function));
            }
        }

        public override Placement.Visibility IsSetAsVisible
        {
            set
            {
                // ByLayer delegates to the layer logic, Visible and Invisible set IsVisible
                // directly, and any other value leaves visibility untouched.
                if (value == Placement.Visibility.ByLayer)
                {
                    this.SetVisibilityDependingOnLayer();
                }
                else if (value == Placement.Visibility.Visible)
                {
                    this.IsVisible = true;
                }
                else if (value == Placement.Visibility.Invisible)
                {
                    this.IsVisible = false;
                }
            }
        }

        protected internal enum DMClassId
        {
            InternalTypeId = 0x11
        }
    }
}
