/*
 * Presets of TimeTextControl that change the display unit, fallback value and lower-bound scale.
 */
using QUADATO.Harness.Common;

namespace QUADATO.Harness.AppCore.Settings
{
    public class TimeTextControlSeconds : TimeTextControl
    {
        public TimeTextControlSeconds():base()
        {
            _timeUnit = (int)trem_value.trem_seconds;
            _defaultValue = 1.5;
            _minValueOrder = 1000;
        }
    }

    public class TimeTextControlMinutes : TimeTextControl
    {
        public TimeTextControlMinutes()
            : base()
        {
            _timeUnit = (int)trem_value.trem_minutes;
            _defaultValue = 2;
            // NumVal must reach 60 to pass the lower-bound test: 30 gives 0.5, which truncates to
            // 0.
            _minValueOrder = 1/60.0;
        }
    }
}
