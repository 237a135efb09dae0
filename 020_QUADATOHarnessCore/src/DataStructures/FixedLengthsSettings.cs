/*
 * Persisted fixed-length settings: a snap flag kept in a private serialized field behind a public
 * property, and a nested tolerance settings object.
 */
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.DataStructures
{
    [SerializedClass("FixedLengthsSettings")]
    public class FixedLengthsSettings
    {
        [SerializedAttribute("SnapLength")]
        private bool _snapLength;

        [SerializedAttribute("Tolerance")]
        public ToleranceSettings Tolerance;

        public bool SnapLength
        {
            get => _snapLength;
            set => _snapLength = value;
        }        

        /// <summary>
        /// Defaults are snapping on and a fresh ToleranceSettings instance.
        /// </summary>
        public FixedLengthsSettings ()
        {
            SnapLength = true;
            Tolerance = new ToleranceSettings();
        }

        public FixedLengthsSettings Clone()
        {
            // Clone calls Tolerance.Clone, so it throws if Tolerance has been set to null.
            return new FixedLengthsSettings()
            {
                Tolerance = Tolerance.Clone(),
                SnapLength = SnapLength       
            };
        }
    }

}
