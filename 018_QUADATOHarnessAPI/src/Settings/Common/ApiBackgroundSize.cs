using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.ApiProperties.Units;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using HPD = QUADATO.Harness.Core.DataStructures;
using CoreSettings = QUADATO.Harness.Core.Settings.Settings;
using UnitClass = QUADATO.Harness.Common.UNIT_CLASS;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Immutable three-component size in meters, as read from the core settings.
    /// </summary>
    internal class ApiPoint3
    {
        public float X { get; }
        public float Y { get; }
        public float Z { get; }

        public ApiPoint3(float fX, float fY, float fZ)
        {
            X = fX;
            Y = fY;
            Z = fZ;
        }
    }


    /// <summary>
    /// Class defines the behaivour of different Background sizes as default or user defined.
    /// </summary>
    public class ApiBackgroundSize
    {
        /// <summary>
        /// Stored in meters; SizeX and SizeY convert to the current default length unit on every
        /// read.
        /// </summary>
        private ApiPoint3 _size;
        private TextProperty _defaultKey;
        private BooleanProperty _landscape;
        private IEnumerable<ApiSizeItem> _defaults;

        /// <summary>
        /// Value of Background size in X axis 
        /// </summary>
        public LengthProperty SizeX
        {
            get
            {
                // Example: a stored 0.297 with millimetres as default unit reads back as 297.
                LengthProperty length = new LengthProperty((double)_size.X, Unit.Meter);
                LengthUnit lengthUnit = new LengthUnit(CoreSettings.GetUnits().GetDefaultUnit(UnitClass.LENGTH));
                length.Convert(lengthUnit.SelectedSymbol.Unit);
                return length;
            }
        }

        /// <summary>
        /// Value of Background size in Y axis
        /// </summary>
        public LengthProperty SizeY
        {
            get
            {
                LengthProperty length = new LengthProperty((double)_size.Y, Unit.Meter);
                LengthUnit lengthUnit = new LengthUnit(CoreSettings.GetUnits().GetDefaultUnit(UnitClass.LENGTH));
                length.Convert(lengthUnit.SelectedSymbol.Unit);
                return length;
            }
        }

        /// <summary>
        /// Default paper size key
        /// </summary>
        public TextProperty DefaultKey
        {
            get
            {
                return _defaultKey;
            }
            // Picking a known key also copies that item's size; an unknown or empty key leaves the
            // size unchanged.
            private set
            {
                _defaultKey = value;
                ApiSizeItem sizeItem = GetSizeItem((string)_defaultKey.Value);
                if (sizeItem != null)
                {
                    _size = sizeItem.Size;
                }
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Flag if paper is orientated in landscape format, otherwise portratit.
        /// </summary>
        public BooleanProperty Landscape
        {
            get
            {
                return _landscape;
            }
            set
            {
                // Compares property references, so assigning an equal value in a new object still
                // raises the event.
                if (value != _landscape)
                {
                    _landscape = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Internal Background size.
        /// </summary>
        internal ApiPoint3 Size => _size;

        /// <summary>
        /// Returns all supported paper keys.
        /// </summary>
        public IEnumerable<ApiSizeItem> DefaultKeys => _defaults;

        /// <summary>
        /// Assigns fields directly so no change events are raised while constructing.
        /// </summary>
        internal ApiBackgroundSize(string key, bool landscape, ApiPoint3 size, IEnumerable<ApiSizeItem> defaults)
        {
            _defaults = defaults;
            _landscape = landscape;
            _size = size;
            _defaultKey = key;
        }

        /// <summary>
        /// Sets the background size to a default value.
        /// </summary>
        /// <param name="key">The paper key which is known from DefaultKeys.</param>
        public void SetDefaultSize(string key)
        {
            // Uses Equals on the item key, so a null key argument matches nothing and throws.
            ApiSizeItem item = _defaults.FirstOrDefault(k => k.Key.Equals(key));
            if (item == null)
            {
                throw new Exceptions.ArgumentException("Key doesn't exist in the context", null);
            }
            // The DefaultKey setter already copies the size and raises the event; this then
            // repeats both.
            DefaultKey = item.Key;
            _size = item.Size;
            OnPropertyChanged();
        }
        /// <summary>
        /// Sets the background size to user defined value.
        /// </summary>
        /// <param name="x">A width of the paper in user ModelUnit.</param>
        /// <param name="y">A heigth of the paper in user ModelUnit.</param>
        public void SetUserDefineSize(LengthProperty x, LengthProperty y)
        {
            // An empty key marks the size as user defined; ToHpd writes the explicit size only in
            // that case.
            DefaultKey = "";
            // Takes the raw numbers of x and y as stored; Z is always 0.
            _size = new ApiPoint3((float)x.GetValueHolder().NumVal, (float)y.GetValueHolder().NumVal, 0f);
            OnPropertyChanged();
        }

        private ApiSizeItem GetSizeItem(string key)
        {
            return _defaults.FirstOrDefault(si => si.Key == key);
        }

        /// <summary>
        /// Representation of a background size item.
        /// </summary>
        public class ApiSizeItem
        {
            private ApiPoint3 _size;

            /// <summary>
            /// The text label of the size item.
            /// </summary>
            public string Text { get; }

            /// <summary>
            /// The size of the size item in x axis.
            /// </summary>
            public LengthProperty SizeX
            {
                get
                {
                    LengthProperty length = new LengthProperty((double)_size.X, Unit.Meter);
                    LengthUnit lengthUnit = new LengthUnit(CoreSettings.GetUnits().GetDefaultUnit(UnitClass.LENGTH));
                    length.Convert(lengthUnit.SelectedSymbol.Unit);
                    return length;
                }
            }

            /// <summary>
            /// The size of the size item in y axis.
            /// </summary>
            public LengthProperty SizeY
            {
                get
                {
                    LengthProperty length = new LengthProperty((double)_size.Y, Unit.Meter);
                    LengthUnit lengthUnit = new LengthUnit(CoreSettings.GetUnits().GetDefaultUnit(UnitClass.LENGTH));
                    length.Convert(lengthUnit.SelectedSymbol.Unit);
                    return length;
                }
            }


            /// <summary>
            /// The key label of the size item.
            /// </summary>
            public string Key { get; }

            /// <summary>
            /// The size of the size item.
            /// </summary>
            internal ApiPoint3 Size => _size;

            internal ApiSizeItem(string key, string text, ApiPoint3 size)
            {
                Key = key;
                Text = text;
                _size = size;
            }
        }

        /// <summary>
        /// Formats the enum name invariantly, e.g. PaperKind.A4 gives "A4".
        /// </summary>
        private string GetPaperKindKey(PaperKind paperKind)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}", paperKind);
        }

        internal ApiBackgroundSize(HPD.BackgroundSize value)
        {
            // The projection is lazy and re-creates the items on each enumeration of DefaultKeys.
            IEnumerable<ApiSizeItem> defaults = value.Defaults.Select(item => new ApiSizeItem(item.Key, item.Text, new ApiPoint3(item.Size.X, item.Size.Y, item.Size.Z)));


            _defaults = defaults;
            _landscape = value.Landscape;
            _size = new ApiPoint3(value.Size.x, value.Size.y, value.Size.z);
            _defaultKey = value.DefaultKey;
        }

        /// <summary>
        /// For a known key only the key and orientation are written; the core resolves the size
        /// from the key.
        /// </summary>
        internal HPD.BackgroundSize ToHpd()
        {
            HPD.BackgroundSize size =  new HPD.BackgroundSize()
            {
                DefaultKey = (string)DefaultKey.Value,
                Landscape = (bool)Landscape.Value
            };

            // Size is written only when no default key is set, that is, for user-defined sizes.
            if (size.DefaultKey.IsEmpty())
            {
                size.Size = new MathLib.Point3(Size.X, Size.Y, Size.Z);
            }

            return size;
        }

        /// <summary>
        /// Event that will be triggered when the value of a property was changed.
        /// </summary>
        internal event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
