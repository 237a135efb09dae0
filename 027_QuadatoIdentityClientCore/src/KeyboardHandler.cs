using System.Windows;

namespace Quadato.IdentityClient.Core
{
    using System;
    using CefSharp;
    using CefSharp.Wpf;
    using System.Windows.Forms;

    /// <summary>
    /// Keyboard handling for the embedded browser, see <see cref="IKeyboardHandler" />
    /// </summary>
    public class KeyboardHandler :
        IKeyboardHandler
    {
        /// <summary>
        /// Key whose RawKeyDown was handled; Keys.None means the last key down was not handled.
        /// </summary>
        private Keys m_LastHandledKey;

        /// <summary>
        /// See <see cref="IKeyboardHandler.OnKeyEvent"/> for more details!
        /// </summary>
        /// <param name="browserControl">The ChromiumWebBrowser control</param>
        /// <param name="browser">An instance of IBrowser</param>
        /// <param name="type">The type of keyboard event</param>
        /// <param name="windowsKeyCode">The Windows key code for the key event</param>
        /// <param name="nativeKeyCode">The native key code for the key event</param>
        /// <param name="modifiers">State of modifier keys during event</param>
        /// <param name="isSystemKey">Whether or not the event is for a system key</param>
        /// <returns>Return true if the <paramref name="windowsKeyCode" /> was handled otherwise false</returns>
        public virtual bool OnKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type,
        int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey)
        {
            var bResult = false;
            switch (type)
            {
                // Only RawKeyDown and KeyUp are acted on; character events pass through unhandled.
                case KeyType.RawKeyDown:
                case KeyType.KeyUp:
                    // Any exception from a browser command is swallowed, so the event is reported
                    // as not handled.
                    try
                    {
                        var oPressedKey = Keys.None;
                        switch (type)
                        {
                            case KeyType.RawKeyDown:
                                oPressedKey = (Keys)windowsKeyCode;
                                bResult = HandleKeyEvent(browserControl, browser, modifiers, oPressedKey);
                                // Records the handled key so the matching KeyUp is not handled a
                                // second time.
                                if (bResult)
                                    this.m_LastHandledKey = oPressedKey;
                                break;
                            case KeyType.KeyUp:
                                oPressedKey = (Keys)windowsKeyCode;
                                // A key whose down event was already handled is skipped on
                                // release; otherwise the release gets a chance. The flag is
                                // cleared on every KeyUp either way.
                                if (this.m_LastHandledKey == Keys.None)
                                    bResult = HandleKeyEvent(browserControl, browser, modifiers, oPressedKey);
                                this.m_LastHandledKey = Keys.None;
                                break;
                        }
                    }
                    catch (System.Exception)
                    { }
                    break;
            }
            return bResult;
        }

        /// <summary>
        /// See <see cref="IKeyboardHandler.OnPreKeyEvent"/> for more details!
        /// </summary>
        /// <param name="browserControl">The ChromiumWebBrowser control</param>
        /// <param name="browser">An instance of IBrowser</param>
        /// <param name="type">The type of keyboard event</param>
        /// <param name="windowsKeyCode">The Windows key code for the key event</param>
        /// <param name="nativeKeyCode">The native key code for the key event</param>
        /// <param name="modifiers">State of modifier keys during event</param>
        /// <param name="isSystemKey">Whether or not the event is for a system key</param>
        /// <param name="isKeyboardShortcut">Will be set to true if the keyevent is a builtin keyboard shortcut</param>
        /// <returns>
        /// Return true if the key event was handled and should not be passed to chromium, 
        /// or false to allow chromium to handle normal keyboard input
        /// </returns>
        public virtual bool OnPreKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type,
        int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut)
        {
            // Every key goes to Chromium first; shortcuts are handled only after it in OnKeyEvent.
            return false;
        }


        private bool HandleKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser,
        CefEventFlags modifiers, Keys oPressedKey)
        {
            // Modifiers must match exactly, so Ctrl+Shift or Ctrl+Alt combinations fall through to
            // the final return false.
            if (modifiers == CefEventFlags.ControlDown || modifiers == (CefEventFlags.ControlDown | CefEventFlags.IsKeyPad))
            {
                switch (oPressedKey)
                {
                    case Keys.NumPad0:
                    case Keys.D0:
                    // Keys.Control is listed as well, so the key code of the Control key itself
                    // also resets the zoom.
                    case Keys.Control:
                        (chromiumWebBrowser as ChromiumWebBrowser)?.ZoomResetCommand.Execute(null);
                        return true;

                    case Keys.OemMinus:
                    case Keys.Subtract:
                        (chromiumWebBrowser as ChromiumWebBrowser)?.ZoomOutCommand.Execute(null);
                        return true;

                    case Keys.Oemplus:
                    case Keys.Add:
                        (chromiumWebBrowser as ChromiumWebBrowser)?.ZoomInCommand.Execute(null);
                        return true;

                    case Keys.J:
                        {
                            browser.ShowDevTools();
                            return true;
                        }

                    case Keys.R:
                        {
                            browser.Reload();
                            return true;
                        }
                    case Keys.Z:
                        {
                            chromiumWebBrowser.Undo();
                            return true;
                        }
                }
            }
            else if (modifiers == CefEventFlags.AltDown)
            {
                switch (oPressedKey)
                {
                    case Keys.Left:
                        {
                            browser.GoBack();
                            return true;
                        }
                    case Keys.Right:
                        {
                            browser.GoForward();
                            return true;
                        }
                }
            }
            else
            {
                switch (oPressedKey)
                {
                    case Keys.F12:
                        {
                            browser.ShowDevTools();
                            return true;
                        }
                    case Keys.F5:
                        {
                            chromiumWebBrowser.Reload();
                            return true;
                        }
                }
            }

            return false;
        }
    }
}
