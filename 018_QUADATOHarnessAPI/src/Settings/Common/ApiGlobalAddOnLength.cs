/*
 * Holds one pair of DecimalProperty values with change notification: an up-to length and the
 * add-on length that goes with it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API.ApiProperties;
using static QUADATO.Harness.Core.Settings.DesignerSettings;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Encapsulation of the global add on length.
    /// </summary>
    public class ApiGlobalAddOnLength
    {
        private DecimalProperty _upToLength;
        private DecimalProperty _addOnLength;

        /// <summary>
        /// Length for the AddOnLength
        /// </summary>
        public DecimalProperty UpToLength
        {
            get { return _upToLength; }
            set
            {
                // The setter compares with ==, so whether an equal value in another property
                // object counts as a change depends on DecimalProperty's equality.
                if (value == _upToLength)
                    return;
                _upToLength = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Add on length
        /// </summary>
        public DecimalProperty AddOnLength
        {
            get { return _addOnLength; }
            set
            {
                if (value == _addOnLength)
                    return;
                _addOnLength = value;
                OnPropertyChanged();
            }
        }

        public ApiGlobalAddOnLength()
        {
            // The double literals go through DecimalProperty's implicit conversion, giving a zero
            // pair.
            UpToLength = 0.0;
            AddOnLength = 0.0;
        }

        public ApiGlobalAddOnLength(float upToLength, float addOnLength)
        {
            // Floats arrive through the same implicit conversion. ApiExchangeAddOnLength.ToHpd
            // narrows them back to float.
            UpToLength = upToLength;
            AddOnLength = addOnLength;
        }

        internal event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
