/*
 * Holds two integer settings, FoldCount (default 0) and ButtonMask (default 7), and Clone copies
 * both by value into a new instance.
 */
using System;
namespace QUADATO.Harness.Core.Common
{
    public class FlatPointSettings : ICloneable
    {
        public int FoldCount;

        public int ButtonMask = 7;

        public FlatPointSettings()
        {
        }

        public FlatPointSettings(int foldCount, int buttonMask)
        {
            FoldCount = foldCount;
            ButtonMask = buttonMask;
        }

        public object Clone()
        {
            return new FlatPointSettings(FoldCount, ButtonMask);
        }
    }
}
