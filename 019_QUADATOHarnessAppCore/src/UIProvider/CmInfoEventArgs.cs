/*
 * Event arguments carrying two public flags, Enter and ItemChange.
 */
using System;

namespace QUADATO.Harness.AppCore.UIProvider
{
    public class CmInfoEventArgs : EventArgs
    {
        public bool Enter;
        public bool ItemChange;
    }
}
