// Stand-in for CefSharp's WPF browser control (Chromium embedded browser), which no registry serves:
// a WPF control with the members the sign-in library's handlers call. It renders nothing; it keeps
// the zoom level, the popup flag and its handler, and counts reloads and undos. WPF does not run
// under Mono, so this only compiles there.
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        /// <summary>One zoom step, as Chromium's own zoom commands use.</summary>
        private const double ZoomStep = 0.5;

        public ChromiumWebBrowser()
        {
            ZoomInCommand = new ZoomCommand(() => ZoomLevel += ZoomStep);
            ZoomOutCommand = new ZoomCommand(() => ZoomLevel -= ZoomStep);
            ZoomResetCommand = new ZoomCommand(() => ZoomLevel = 0);
        }

        public double ZoomLevel { get; set; }
        public bool IsPopup { get; private set; }
        public bool IsDisposed { get; private set; }
        public int ReloadCount { get; private set; }
        public int UndoCount { get; private set; }
        public ILifeSpanHandler LifeSpanHandler { get; set; }

        public ICommand ZoomInCommand { get; }
        public ICommand ZoomOutCommand { get; }
        public ICommand ZoomResetCommand { get; }

        /// <summary>Marks the control as the host of a popup that the engine creates itself.</summary>
        public void SetAsPopup()
        {
            IsPopup = true;
        }

        public void Reload()
        {
            ReloadCount++;
        }

        public void Undo()
        {
            UndoCount++;
        }

        public void Dispose()
        {
            IsDisposed = true;
        }

        private sealed class ZoomCommand : ICommand
        {
            private readonly Action _execute;

            public ZoomCommand(Action execute)
            {
                _execute = execute;
            }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                _execute();
            }
        }
    }
}
