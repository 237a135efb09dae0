/*
 * Binds an ImagePicker's SelectedImage to a Bitmap model value through getter and setter
 * delegates. The picker's SelectedImageChanged event is routed to the inherited OnControlChanged
 * handler from construction until Dispose.
 */
using System;
using System.Drawing;

using QUADATO.Harness.AppCore.Appearance;

namespace QUADATO.Harness.AppCore.Bindings
{
    public class ImagePickerBinding : PropertyBindingBase
    {
        readonly ImagePicker _control;
        readonly Func<Bitmap> _getter;
        readonly Action<Bitmap> _setter;

        public ImagePickerBinding(ImagePicker control, Func<Bitmap> getter, Action<Bitmap> setter)
        {
            _setter = setter;
            _getter = getter;
            _control = control;
            _control.SelectedImageChanged += OnControlChanged;
        }

        /// <summary>
        /// The setter gets the SelectedImage reference as the control holds it; no image is created
        /// here.
        /// </summary>
        public override void ControlToModel()
        {
            _setter(_control.SelectedImage);
        }

        /// <summary>
        /// _ignore is true only around the write, so any SelectedImageChanged raised synchronously
        /// by it sees the flag set.
        /// </summary>
        public override void ModelToControl()
        {
            _ignore = true;
            _control.SelectedImage = _getter();
            _ignore = false;
        }

        public override void Dispose()
        {
            _control.SelectedImageChanged -= OnControlChanged;
        }
    }
}
