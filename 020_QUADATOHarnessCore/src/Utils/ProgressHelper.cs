using System;

namespace QUADATO.Harness.Core.Utils
{
    /// <summary>
    /// Maps the progress of one step (0..1) into the part of the whole job that the step takes
    /// (ChangeInterval), and reports the whole job's progress through the callback.
    /// </summary>
    public class ProgressHelper
    {
        private readonly Action<float> _report;
        private float _min;
        private float _max;

        public ProgressHelper(Action<float> report, float min, float max)
        {
            _report = report;
            ChangeInterval(min, max);
        }

        /// <summary>The part of the whole job that the following SetProgress calls cover.</summary>
        public void ChangeInterval(float min, float max)
        {
            _min = min;
            _max = max;
        }

        /// <summary>Reports min + progress * (max - min); progress is kept within 0..1.</summary>
        public void SetProgress(float progress)
        {
            progress = Math.Max(0f, Math.Min(1f, progress));
            _report?.Invoke(_min + progress * (_max - _min));
        }
    }
}
