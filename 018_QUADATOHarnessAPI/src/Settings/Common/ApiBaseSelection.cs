/*
 * Wraps three settings as fixed lists of integer steps on BaseSelection, each with a label
 * formatter and the initial value converted into step units. ToHpd turns the selected step back
 * into the stored form and returns zero when nothing is selected.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiLengthCoefficient : BaseSelection
    {
        /// <summary>
        /// The steps are the plain integers 1 to 10 and are labelled as themselves, so ToHpd
        /// returns the selected step unchanged.
        /// </summary>
        internal ApiLengthCoefficient(int value) : base(new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, a => a.ToString(), value)
        {
        }

        internal int ToHpd()
        {
            if (_selectedIndex == -1) return 0;
            return _values[_selectedIndex];
        }
    }
    public class ApiLocalGridDividing : BaseSelection
    {
        /// <summary>
        /// The steps are thousandths of the stored fraction, and the label uses integer division:
        /// 500 shows as "50 %" and 125 as "12 %".
        /// </summary>
        internal ApiLocalGridDividing(ValueHolder value) :
            base(new List<int>() { 500, 250, 200, 125, 100, 50, 20, 10 }, a => $"{a / 10} %", GetValue(value))
        {
        }

        private static int GetValue(ValueHolder value)
        {
            // Scales the stored fraction to thousandths and truncates it, so 0.25 becomes 250.
            return (int)(value.NumVal * 1000);
        }

        internal ValueHolder ToHpd()
        {
            if (_selectedIndex < 0 || _values.Count <= _selectedIndex)
                return new ValueHolder(0d, 1);
            // Dividing by 1000d returns 0.25 for a 250 step, where integer division would give 0.
            return new ValueHolder(_values[_selectedIndex] / 1000d, 1);
        }
    }
    public class ApiLocalGridSpacing : BaseSelection
    {
        internal ApiLocalGridSpacing(ValueHolder valueHolder) :
            base(new List<int>() { 90, 60, 45, 30, 20, 15, 10, 5, 4, 3, 2, 1 }, a => $"{a}°", GetValue(valueHolder))
        {
        }

        private static int GetValue(ValueHolder value)
        {
            // Converts the stored angle (radians, as ToHpd and the program's editor keep it) to degrees
            // and truncates, so 0.5236 rad (about 29.9998°) becomes 29 and matches no listed step.
            return (int)UNIT_CLASS.ANGLE.ToUnitClass().ValueToUnit(value.NumVal, (int)UNIT.DEGREE, true);
        }

        internal ValueHolder ToHpd()
        {
            if (_selectedIndex == -1)
                return new ValueHolder(0, UNIT.RADIAN);
            // A 90 step returns about 1.5708 radians.
            return new ValueHolder(
                (double)MathLib.Utils.AngleUtils.DegreesToRadians(_values[_selectedIndex]),
                UNIT.RADIAN);
        }
    }
}
