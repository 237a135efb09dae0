using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace QUADATO.Harness.Core.Controls
{
   /// <summary>
   /// Each toast owns one label added to the parent; Hide with destroy removes and disposes it, so
   /// a toast is shown at most once.
   /// </summary>
   public class FlexToast
   {
      private readonly Control _parent;
      private readonly Label _toastLabel;

      public FlexToast(Control parent, string message)
      {
         _parent = parent;
         _toastLabel = CreateToastLabel(_parent, message);
      }

      /// <summary>
      /// When hideTimeout values is &lt;= 0 the toast is shown indefinitely
      /// </summary>
      /// <param name="hideTimeout">When hideTimeout values is &lt;= 0 the toast is shown indefinitely</param>
      public void Show(int hideTimeout = 0)
      {
         //make sure the form didn't get closed already
         if (_toastLabel.IsDisposed)
         {
            // A label disposed earlier, for example with its parent form, must not be touched.
            return;
         }

         _toastLabel.Visible = true;
         _toastLabel.BringToFront();
         // Refresh paints at once, so the toast appears even when the UI thread stays busy after
         // this call.
         _toastLabel.Refresh();

         if (hideTimeout > 0)
         {
            // A timeout of 0 or less never hides the toast; the caller must call Hide or Destroy.
            InvokeDelayed(() => Hide(), hideTimeout);
         }
      }

      public void ShowDelayed(int showDelay, int hideTimeout = 0)
      {
         // The label is created now, but shown only after the delay.
         InvokeDelayed(() => Show(hideTimeout), showDelay);
      }

      public void Hide(bool destroy = true)
      {
         if (_toastLabel == null)
         {
            return;
         }

         _toastLabel.Visible = false;

         if (destroy)
         {
            Destroy();
         }
      }

      public void Destroy()
      {
         if (_parent == null || _toastLabel == null || _toastLabel.IsDisposed)
         {
            return;
         }

         // The label is removed before it is disposed so the parent no longer holds it.
         _parent.Controls.Remove(_toastLabel);
         _toastLabel.Dispose();
      }

      /// <summary>
      /// Show toast with label parent, if none exist toast will not be shown.
      /// </summary>
      /// <param name="message">Message text, preferably LRS</param>
      /// <param name="hideTimeout">When hideTimeout values is &lt;= 0 the toast is shown indefinitely</param>
      public static void ShowToast(string message, int hideTimeout = 5000)
      {
         //if we don't have an open app we can't find a parent
         if (Application.OpenForms.Count == 0)
         {
            // Without an open form there is no parent, and the message is dropped.
            return;
         }

         ShowToast(Application.OpenForms[0], message, hideTimeout);
      }

      public static void ShowToast(Control parent, string message, int hideTimeout = 5000)
      {
         var toast = new FlexToast(parent, message);
         toast.Show(hideTimeout);
      }

      private static Label CreateToastLabel(Control parent, string message)
      {
         var label = new Label
         {
            AutoSize = true,
            Text = message,
            Anchor = AnchorStyles.None,
            Padding = new Padding(5),
            BackColor = Control.DefaultBackColor,
            Font = new Font("Calibri", 14, FontStyle.Regular),
            BorderStyle = BorderStyle.FixedSingle,
            Visible = false
         };
         parent.Controls.Add(label);
         // Top sits at mid-height; Left centres horizontally, shifted by the padding. The width is
         // valid here because AutoSize sizes the label once its text is set and it is added.
         label.Top = parent.Height / 2;
         label.Left = parent.Width / 2 - label.Width / 2 - label.Padding.All;
         return label;
      }

      private static void InvokeDelayed(MethodInvoker method, int hideTimeout)
      {
         BarUtilities.InvokeDelayed(method, hideTimeout);
      }
   }
}
