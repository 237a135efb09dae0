/*
 * Carries the default nail settings and converts to and from the core NailDefault. The settings
 * are whether the standard symbol is used, the nail size, the symbol's GUID and version, and a
 * view id. The GUID has no setter and changes only through a constructor or SetSymbol. The view id
 * is private, but both values still go into ToHpd. ToHpd dereferences every property, so it needs
 * an instance built with values rather than one from the empty constructor.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Encapsulate the nail default properties
    /// </summary>
    public class ApiNailDefault
    {
        private BooleanProperty _useDefaultSymbol;
        private LengthProperty _size;
        private TextProperty _viewId;
        private TextProperty _symbolGuid;
        private IntegerProperty _symbolVersion;


        /// <summary>
        /// Determines whether to use the default
        /// </summary>
        public BooleanProperty UseDefaultSymbol
        {
            get { return _useDefaultSymbol; }
            set
            {
                if (value == _useDefaultSymbol)
                    return;
                _useDefaultSymbol = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Size of the nail
        /// </summary>
        public LengthProperty Size
        {
            get { return _size; }
            set
            {
                // Static Equals treats two nulls as equal and null against a value as different.
                // Only then does the type's own Equals decide.
                if (Equals(value, _size))
                    return;
                _size = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Symbol of the nail
        /// </summary>
        public TextProperty SymbolGuid
        {
            get { return _symbolGuid; }
        }

        /// <summary>
        /// Version of the symbol of the nail
        /// </summary>
        public IntegerProperty SymbolVersion
        {
            get { return _symbolVersion; }
            internal set
            {
                // Equals is called on the incoming value, so that value must not be null.
                if (value.Equals(_symbolVersion))
                    return;
                _symbolVersion = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// View id
        /// </summary>
        TextProperty ViewId
        {
            // This property has no access modifier, so it is private to this class.
            get { return _viewId; }
            set
            {
                if (value == _viewId)
                    return;
                _viewId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This constructor leaves every property null.
        /// </summary>
        internal ApiNailDefault()
        {
        }

        internal ApiNailDefault(bool useDefaultSymbol, ValueHolder size, GUIDVer symbolId, string viewId)
        {
            UseDefaultSymbol = useDefaultSymbol;
            Size = new LengthProperty(size);
            // The value is written to the field because SymbolGuid has no setter. The GUID string
            // converts implicitly to TextProperty.
            _symbolGuid = symbolId.GUID;
            SymbolVersion = symbolId.Version;
            ViewId = viewId;
        }

        /// <summary>
        /// Set the symbol of the nail
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="version"></param>
        public void SetSymbol(string guid, int version)
        {
            // The GUID field changes without a notification. PropertyChanged comes only from
            // SymbolVersion, so it fires only when the version differs.
            _symbolGuid = guid;
            SymbolVersion = version;
        }

        internal event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The core Standard flag becomes UseDefaultSymbol.
        /// </summary>
        internal ApiNailDefault(NailDefault nailDefault) : this(nailDefault.Standard, nailDefault.Size,
            nailDefault.SymbolId, nailDefault.ViewId)
        {
        }

        internal NailDefault ToHpd()
        {
            // Size is passed back as its value holder. The other fields are passed as casts of
            // their Value.
            return new NailDefault((bool) UseDefaultSymbol.Value, Size.GetValueHolder(),
                new GUIDVer((string) SymbolGuid.Value, (int) SymbolVersion.Value), (string) ViewId.Value);
        }
    }
}
