/*
 * Event data carrying one string value, settable after construction.
 */
namespace IxreVio.Common.Args
{
    using System;

    public class TextValueChangedArgs : EventArgs
    {
        public string Value { get; set; }

        public TextValueChangedArgs(string value)
        {
            Value = value;
        }        
    }
}
