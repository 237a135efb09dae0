/*
 * Wraps the core dimension-visibility record as four BooleanProperty flags: bundles, wires, round
 * cables and flat cables. The internal constructor copies the core fields in, ToHpd builds a new
 * core record from the current values, and each setter raises the internal PropertyChanged event
 * with the property's name so an owner can react to edits.
 */
using System.ComponentModel;
using QUADATO.Harness.Common.Extensions;
using HPD = QUADATO.Harness.Core;
using QUADATO.Harness.API.ApiProperties;
using System.Runtime.CompilerServices;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Dimension visibility flags for entities.
    /// </summary>
    public class ApiDimVisibility
    {
        private BooleanProperty _bundles;
        private BooleanProperty _wires;
        private BooleanProperty _cables;
        private BooleanProperty _ribbonCables;

        /// <summary>
        /// Apply for bundle dimensioning.
        /// </summary>
        public BooleanProperty Bundles
        {
            get { return _bundles; }
            set
            {
                _bundles = value;
                // Raised on every assignment, even when the new value equals the old one, with the
                // name "Bundles" supplied by CallerMemberName.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Apply for wire dimensioning.
        /// </summary>
        public BooleanProperty Wires
        {
            get { return _wires; }
            set
            {
                _wires = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Apply for round cable dimensioning.
        /// </summary>
        public BooleanProperty Cables
        {
            get => _cables;
            set
            {
                _cables = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Apply for flat cable dimensioning.
        /// </summary>
        public BooleanProperty RibbonCables
        {
            get => _ribbonCables;
            set
            {
                _ribbonCables = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Assigns through the setters, but nothing can have subscribed to PropertyChanged inside
        /// the constructor, so those setter calls raise no event.
        /// </summary>
        internal ApiDimVisibility(HPD.DataStructures.ADimVisibility hpdVisibility)
        {
            Bundles = hpdVisibility.Bundle;
            Wires = hpdVisibility.Wires;
            // The core and API names differ here: CablesRounded maps to Cables and CablesFlat to
            // RibbonCables, and ToHpd maps them back the same way.
            Cables = hpdVisibility.CablesRounded;
            RibbonCables = hpdVisibility.CablesFlat;
        }

        /// <summary>
        /// Casts each Value to bool, so each of the four properties must be set and hold a boolean,
        /// or the cast throws.
        /// </summary>
        internal HPD.DataStructures.ADimVisibility ToHpd()
        {
            return new HPD.DataStructures.ADimVisibility()
            {
                Bundle = (bool)Bundles.Value,
                Wires = (bool)Wires.Value,
                CablesRounded = (bool)Cables.Value,
                CablesFlat = (bool)RibbonCables.Value
            };
        }

        internal event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
