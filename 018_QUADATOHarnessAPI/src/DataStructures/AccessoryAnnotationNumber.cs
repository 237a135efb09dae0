/*
 * Wraps a BomNoLibName record by copying its library key, library name and BOM number, and lets
 * callers change only the BOM number afterwards. Each real change raises an internal
 * PropertyChanged notification, so an owner can react to the edit.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.Core.DataStructures;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Ordering number for BOM report of parts in nonproduct assembly accessory annotation.
    /// </summary>
    public class AccessoryAnnotationNumber
    {
        private string _bomNumber;

        /// <summary>
        /// Assigns the backing field directly, so the initial BOM number skips validation and
        /// raises no change event.
        /// </summary>
        internal AccessoryAnnotationNumber(BomNoLibName bomNoLibName)
        {
            ReportKey = bomNoLibName.LibKey;
            PartNumber = bomNoLibName.LibraryName;
            _bomNumber = bomNoLibName.BomNo;
        }

        internal string ReportKey { get; }

        /// <summary>
        /// Part number value.
        /// </summary>
        public string PartNumber { get; }

        /// <summary>
        /// Ordering number for BOM report.
        /// </summary>
        public string BomNumber
        {
            // Runs ValidateNonNullOrEmptyArguments before the equality test, so the check applies
            // even when the value is unchanged.
            get => _bomNumber;

            set
            {
                Validations.ValidateNonNullOrEmptyArguments(() => new[] { value });

                // String == compares by value, so assigning the same text again returns early and
                // raises no event.
                if (_bomNumber == value)
                {
                    return;
                }

                _bomNumber = value;
                OnPropertyChanged(nameof(BomNumber));
            }
        }

        internal event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
