/*
 * Holds a wire symbol choice as a GUID and version pair plus a Place flag; both are read from a
 * WireSymbolSettings and written back by ToHpd. On read, the WireSymbol property turns the pair
 * into a library part through the current project's active connection. On write, it stores only
 * the pair.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    public class WireSymbolSetting : BaseDisplayConfigurationSetting
    {
        internal bool _place;
        /// <summary>
        /// A null GUID or a version of 0 means no symbol is set, and the WireSymbol getter returns
        /// null for either.
        /// </summary>
        private GUIDVerClass _wireSymbol;
        public BooleanProperty Place
        {
            get { return new BooleanProperty(_place); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_place == value)
                {
                    return;
                }
                _place = value;
                OnPropertyChanged(nameof(Place));
            }
        }

        internal WireSymbolSetting(WireSymbolSettings hpdSetting) : base(hpdSetting)
        {
            _place = hpdSetting.Place;
            _wireSymbol = hpdSetting.WireSymbolGuidVer;
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            var result = new WireSymbolSettings
            {
                Place = _place,
                WireSymbolGuidVer = _wireSymbol
            };
            return result;
        }

        public LibWireSymbol WireSymbol
        {
            get
            {
                if (_wireSymbol.GUID == null || _wireSymbol.Version == 0)
                {
                    return null;
                }

                // A missing current project and a missing connection both reach the null check, so
                // either one throws LibraryNotFoundException. A part that is not a LibWireSymbol
                // makes the cast throw InvalidCastException.
                var connection = HpdApi.GetInstance().CurrentProject?.ActiveConnection;
                if (connection == null)
                {
                    throw new LibraryNotFoundException("No active library connection found.");
                }
                return (LibWireSymbol)connection.GetLibraryPartByGuidVer(_wireSymbol.GUID, _wireSymbol.Version);
            }
            set
            {
                // Assigning the symbol already referenced by GUID and version does nothing. Null
                // always resets the pair to (null, 0) and raises PropertyChanged, even when no
                // symbol was set.
                if (value != null)
                {
                    if (_wireSymbol.GUID == value.GuidVer.GUID && _wireSymbol.Version == value.GuidVer.Version)
                    {
                        return;
                    }
                }

                if (value == null)
                {
                    _wireSymbol = new GUIDVerClass(null, 0);
                }
                else
                {
                    _wireSymbol = new GUIDVerClass(value.GuidVer.GUID, value.GuidVer.Version);
                }

                OnPropertyChanged(nameof(WireSymbol));
            }
        }
    }
}
