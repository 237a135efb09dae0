using QUADATO.Harness.Core.DataStructures;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QUADATO.Harness.API
{
    /// <summary>
    /// Provides access to settings of the <see cref="Jobs.CreateIdentitiesJob"/> parameters
    /// </summary>
    public class ApiIdentitySettings
    {
        /// <summary>
        /// This event is internal, so only code inside this assembly can observe changes; it is
        /// raised on every set, even when the value is unchanged.
        /// </summary>
        internal event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged([CallerMemberName]
        string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        bool _override;

        /// <summary>
        /// Gets or sets if Identity is overridden
        /// </summary>
        public bool Override
        {
            get => _override;
            set
            {
                _override = value;
                OnPropertyChanged();
            }
        }

        string _identity;

        /// <summary>
        /// Gets or sets identity on name level
        /// </summary>
        public string Identity
        {
            get => _identity;
            set
            {
                _identity = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The settings are copied once; later edits to either object do not reach the other.
        /// </summary>
        internal ApiIdentitySettings(IdentitySettings settings)
        {
            Identity = settings.Identity;
            Override = settings.Override;
        }

        /// <summary>
        /// The backing fields are read directly; the result is equal to reading through the
        /// properties because the getters have no logic.
        /// </summary>
        internal IdentitySettings ToHpd()
            => new IdentitySettings
            {
                Identity = _identity,
                Override = _override
            };
    }
}
