/*
 * Event data carrying one boolean, set by the constructor and changeable afterwards.
 */
namespace IxreVio.Common.Args
{
    using System;

    public class BooleanValueChangedArgs : EventArgs
    {
        public BooleanValueChangedArgs(bool value)
        {
            Value = value;
        }

        public bool Value { get; set; }
    }
}
