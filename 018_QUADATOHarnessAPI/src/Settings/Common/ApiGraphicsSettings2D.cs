/*
 * Exposes the 2D display settings with change notification: display driver, antialiasing mode and
 * text greeking limit. It converts from and to the core GraphicsSettings2D. Both directions map
 * between the API and core enums by cast, which maps by number. The two enum pairs must therefore
 * keep matching numeric values, and an unmatched value passes through as an unnamed number.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core.DataStructures;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Encapsulate Graphics settings in 2D
    /// </summary>
    public class ApiGraphicsSettings2D
    {
        private ApiDriverType _displayDriver;
        private ApiAntialiasingType _antialiasing;
        private int _textGreekingLimit;

        /// <summary>
        /// Display driver
        /// </summary>
        public ApiDriverType DisplayDriver
        {
            get { return _displayDriver; }
            set
            {
                if (value == _displayDriver)
                    return;
                _displayDriver = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Antialiasing
        /// </summary>
        public ApiAntialiasingType Antialiasing
        {
            get { return _antialiasing; }
            set
            {
                if (value == _antialiasing)
                    return;
                _antialiasing = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Text greeking limit
        /// </summary>
        public IntegerProperty TextGreekingLimit
        {
            // The limit is kept as a plain int. Reads wrap it in an IntegerProperty, and writes
            // keep only value.Value cast to int.
            get { return _textGreekingLimit; }
            set
            {
                if (value == _textGreekingLimit)
                    return;
                _textGreekingLimit = (int)value.Value;
                OnPropertyChanged();
            }
        }

        internal ApiGraphicsSettings2D(GraphicsSettings2D value)
        {
            // Setting through the properties raises PropertyChanged during construction, but no
            // handler can be attached yet.
            Antialiasing = (QUADATO.Harness.API.Common.Enums.ApiAntialiasingType)value.Antialiasing;
            DisplayDriver = (QUADATO.Harness.API.Common.Enums.ApiDriverType)value.DisplayDriver;
            TextGreekingLimit = value.TextGreekingLimit;
        }

        internal GraphicsSettings2D ToHpd()
        {
            // A new core object is built on each call, so later edits here do not reach an object
            // returned earlier.
            return new GraphicsSettings2D
            {
                Antialiasing = (QUADATO.Harness.Core.Graphicals.AntialiasingType)Antialiasing,
                DisplayDriver = (QUADATO.Harness.Core.Graphicals.DriverType)DisplayDriver,
                TextGreekingLimit = (int) TextGreekingLimit.Value
            };
        }

        internal event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
