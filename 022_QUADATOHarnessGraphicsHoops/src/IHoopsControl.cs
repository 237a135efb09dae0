/*
 * Graphics control that is also a disposable window handle owner with clipboard support, exposing
 * its Hoops3d instance.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops
{
   internal interface IHoopsControl : IGraphicsControl, IDisposable, IWin32Window, IClipBoardSupport
   {
      Hoops3d GetHoops( );
   }
}
