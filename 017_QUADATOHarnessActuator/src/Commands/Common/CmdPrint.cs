/*
 * Prints the scene below a given renderable. OnExecute shows a print dialog bound to a
 * PrintDocument and starts printing on OK. OnPrintPage then fits the control's camera to the
 * page's aspect ratio and hands drawing to the graphics library resolved from the IoC container.
 * OnExecute returns false whether or not anything was printed.
 */
using System.Drawing;
using System.Drawing.Printing;

using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Commands.Common
{
  public class CmdPrint : BaseIOCommand
  {
    PrintDocument _doc;
    string _jobName;

    public CmdPrint(string jobName, IGraphicsControl graphicsControl, IRenderable parentNode) : base(graphicsControl)
    {
      _jobName = jobName;
      _repeatable = false;

      _parentNode = parentNode;

      _doc = new PrintDocument();
    }

    protected override bool OnExecute()
    {
      PrintDialog printDlg = new PrintDialog();

      printDlg.AllowSomePages = true;
      printDlg.Document = _doc;

      if (printDlg.ShowDialog() == DialogResult.OK)
      {
        // The graphics origin is the printable area's corner, not the margin corner.
        _doc.OriginAtMargins = false; //we do not want a border
        _doc.PrintPage += new PrintPageEventHandler(OnPrintPage);
        _doc.Print();
      }

      return false;
    }

    /// <summary>
    /// Implement the PrintPage event handler. Draw the content.
    /// </summary>
    public void OnPrintPage(object sender, PrintPageEventArgs e)
    {
      // Page bounds are in hundredths of an inch, and 0.01 inch is 0.000254 m; so a Letter width
      // of 850 becomes about 0.216.
      SizeF pageSizeMetric = new SizeF(e.PageSettings.Bounds.Width * 0.000254f, e.PageSettings.Bounds.Height * 0.000254f);

      MarginsF cropRegion = new MarginsF()
      {
        Left = 0,
        Right = 0,
        Top = 0,
        Bottom = 0
      };

      // The fit is applied to the object returned by Clone, not to the control's Camera property.
      CameraBase camNew = _graphicsControl.Camera.Clone();
      const bool keepAspectRatio = true;

      //scale profile camera so it fits into rectangle 
      double asp1 = pageSizeMetric.Width / pageSizeMetric.Height;
      double asp2 = camNew.Width / camNew.Height;

      float fixX = 1.0f, fixY = 1.0f;
      // One side is shrunk so the camera's aspect equals the page's: page 0.773 (Letter) with
      // camera 4x3 (1.333) gives fixX 0.58, so width 4 becomes 2.32, and 2.32/3 is 0.773.
      if (asp2 < asp1)
      {
        fixY *= (float)(asp2 / asp1);
      }
      else
      {
        fixX *= (float)(asp1 / asp2);
      }
      camNew.Width *= fixX;
      camNew.Height *= fixY;

      SimpleIoCContainer.GetInstance<IGraphicsLibrary>(null).Print(
          _parentNode,
          e.Graphics,
          _graphicsControl,
          camNew,
          cropRegion,
          pageSizeMetric,
          keepAspectRatio);
    }
  }
}
