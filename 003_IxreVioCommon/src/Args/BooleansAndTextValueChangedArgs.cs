/*
 * Event data with two booleans and a message; the constructor sets only Value, and Value1 and
 * CreationExceptionMessage are assigned afterwards.
 */
namespace IxreVio.Common.Args
{
    using System;

    public class BooleansAndTextValueChangedArgs : EventArgs
    {
        public BooleansAndTextValueChangedArgs(bool value)
        {
            Value = value;
        }

        public bool Value { get; set; }
        public bool Value1 { get; set; }
        public string CreationExceptionMessage { get; set; }
    }
}
