/*
 * Declares the exception types used when a property value cannot be parsed or converted, each
 * deriving from MultiLangException. Most pass the given detail text straight to the base. The two
 * interval exceptions ignore it and use a format hint looked up through LRS with a fallback text.
 * The two mismatch exceptions build their own message from the offending value and the two units,
 * and keep those units in public fields for handlers.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Core.Props.Exceptions
{
    public class IntervalExpectedException : MultiLangException
    {
        /// <summary>
        /// The det argument is discarded; the message is always the localized interval format hint.
        /// </summary>
        public IntervalExpectedException(string det)
            : base(LRS.Instance["Core", "intervalInfo", "$N$Interval value should be in format like '1-15' or '1~15'"])
        {
        }
    }

    public class IntervalNotPossibleException : MultiLangException
    {
        public IntervalNotPossibleException(string det)
            : base(det)
        {
        }
    }

    public class InvalidBooleanException : MultiLangException
    {
        public InvalidBooleanException(string det)
            : base(det)
        {
        }
    }

    public class InvalidFractionException : MultiLangException
    {
        public InvalidFractionException(string det)
            : base(det)
        {
        }
    }

    public class InvalidIntervalException : MultiLangException
    {
        /// <summary>
        /// As in IntervalExpectedException, det is not used. The hint comes from the same LRS key,
        /// with a slightly different fallback wording.
        /// </summary>
        public InvalidIntervalException(string det)
            : base(LRS.Instance["Core", "intervalInfo", "$N$Interval value should be in format '1-15' or '1~15'"])
        {
        }
    }

    public class InvalidNoException : MultiLangException
    {
        public InvalidNoException(string det)
            : base(det)
        {
        }
    }

    public class NotNumericException : MultiLangException
    {
        public NotNumericException(string det)
            : base(det)
        {
        }
    }

    public class UnitClassMismatchException : MultiLangException
    {
        public UNIT_CLASS ucWant;
        public UNIT_CLASS ucWrong;
        /// <summary>
        /// The parameters take the wrong class before the wanted one, but the message lists the
        /// wanted class first. With wanted class A and found class B, it reads "val='...' ucf=A vs
        /// uct=B".
        /// </summary>
        public UnitClassMismatchException(string val,UNIT_CLASS ucWrong, UNIT_CLASS ucWant)
            : base("val='" + val + "' ucf=" + ucWant.ToString() + " vs uct=" + ucWrong.ToString())
        {
            this.ucWant = ucWant;
            this.ucWrong = ucWrong;
        }
    }

    public class UnitConversionException : MultiLangException
    {
        public UnitConversionException(string det)
            : base(det)
        {
        }
    }

    public class UnitMismatchException : MultiLangException
    {
        public UNIT uWant;
        public UNIT uWrong;
        /// <summary>
        /// Same layout as UnitClassMismatchException, but the units are written as their integer
        /// values through Convert.ToInt32 instead of as names.
        /// </summary>
        public UnitMismatchException(string val,UNIT uWrong, UNIT uWant)
            : base("val='" + val + "' ucf=" + Convert.ToInt32(uWant) + " vs uct=" + Convert.ToInt32(uWrong))
        {
            this.uWant = uWant;
            this.uWrong = uWrong;
        }
    }
    
    public class UnknownUnitClassException : MultiLangException
    {
        public UnknownUnitClassException(string det): base(det)
        {}
    }

    public class UnknownUnitException : MultiLangException
    {
        public UnknownUnitException(string det) : base(det)
        { }
    }

    public class InvalidColorException : MultiLangException
    {
        public InvalidColorException(string det) : base(det)
        { }
    }

    public class InvalidDateException : MultiLangException
    {
        public InvalidDateException(string det) : base(det)
        { }
    }
}
