/*
 * Event data carrying a DateTime fixed at construction; Value cannot be reassigned from outside.
 */
namespace IxreVio.Common.Args
{
    using System;

    public class DateTimeValueChangedArgs : EventArgs
    {        
        public DateTime Value { get; private set; }

        public DateTimeValueChangedArgs(DateTime dateTime)
        {
            Value = dateTime;
        }
    }
}
