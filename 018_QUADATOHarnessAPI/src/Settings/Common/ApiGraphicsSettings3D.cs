using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core.DataStructures;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Represents 3D graphics settings that are used in the 3D Viewer.
    /// </summary>
    public class ApiGraphicsSettings3D
    {
        private ApiDriverType _displayDriver;
        private ApiGraphicsPreset _preset;
        private ApiAntialiasingType _antialiasing;
        private ApiShadingModel _shadingModel;
        private int _pixelCullingThreshold;
        private bool _contourEdges;
        private bool _localSoftShadows;
        private bool _backfaceCulling;
        private bool _CFREnabled;
        private int _CFRThreshold;
        private bool _fastTransparency;

        /// <summary>
        /// Gets driver that is used by the 3D engine to access graphics hardware.
        /// </summary>
        public ApiDriverType DisplayDriver
        {
            get { return _displayDriver; }
            set
            {
                if (value == _displayDriver)
                {
                    return;
                }
                _displayDriver = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the antialiasing quality level while rotating the 3D space.
        /// <para>Setting this property while the <see cref="Preset"/> is different from <see cref="ApiGraphicsPreset.Custom"/> will not have any effect.</para>
        /// </summary>
        public ApiAntialiasingType Antialiasing
        {
            get { return _antialiasing; }
            set
            {
                // Outside the Custom preset the assignment is silently ignored, with no exception
                // and no notification.
                if (IsCustomPreset())
                {
                    if (value == _antialiasing)
                    {
                        return;
                    }
                    _antialiasing = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the method of surface shading.
        /// <para>Setting this property while the <see cref="Preset"/> is different from <see cref="ApiGraphicsPreset.Custom"/> will not have any effect.</para>
        /// </summary>
        public ApiShadingModel ShadingModel
        {
            get { return _shadingModel; }
            set
            {
                if (IsCustomPreset())
                {
                    if (value == _shadingModel)
                    {
                        return;
                    }
                    _shadingModel = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the threshold below which objects or assemblies won't be drawn.
        /// <para>Setting this property while the <see cref="Preset"/> is different from <see cref="ApiGraphicsPreset.Custom"/> will not have any effect.</para>
        /// </summary>
        public IntegerProperty PixelCullingThreshold
        {
            get { return _pixelCullingThreshold; }
            set
            {
                if (IsCustomPreset())
                {
                    if (value == _pixelCullingThreshold)
                    {
                        return;
                    }
                    // Throws if Value is null or not a boxed int.
                    _pixelCullingThreshold = (int)value.Value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether edges and silhouettes should be drawn in a contrast color to always stand out.
        /// <para>Setting this property while the <see cref="Preset"/> is different from <see cref="ApiGraphicsPreset.Custom"/> will not have any effect.</para>
        /// </summary>
        public BooleanProperty ContourEdges
        {
            get { return _contourEdges; }
            set
            {
                if (IsCustomPreset())
                {
                    if (value == _contourEdges)
                    {
                        return;
                    }
                    _contourEdges = (bool)value.Value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the softshadows are rendered by this viewport.
        /// <para>Setting this property while the <see cref="Preset"/> is different from <see cref="ApiGraphicsPreset.Custom"/> will not have any effect.</para>
        /// </summary>
        public BooleanProperty LocalSoftShadows
        {
            get { return _localSoftShadows; }
            set
            {
                if (IsCustomPreset())
                {
                    if (value == _localSoftShadows)
                    {
                        return;
                    }
                    _localSoftShadows = (bool)value.Value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether faces which are turned away will be drawn too.
        /// <para>Setting this property while the <see cref="Preset"/> is different from <see cref="ApiGraphicsPreset.Custom"/> will not have any effect.</para>
        /// </summary>
        public BooleanProperty BackfaceCulling
        {
            get { return _backfaceCulling; }
            set
            {
                if (IsCustomPreset())
                {
                    if (value == _backfaceCulling)
                    {
                        return;
                    }
                    _backfaceCulling = (bool)value.Value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="QUADATO.Harness.API.Viewer3d.Common.Interfaces.IViewport"/> should be optimized for big models.
        /// <para>Hint: Be careful when using this option. Results of saving in a file, using of limits or extendings might not be notified.</para>
        /// </summary>
        public BooleanProperty CFREnabled
        {
            get { return _CFREnabled; }
            set
            {
                // CFR settings are not controlled by the preset and can always be set.
                if (value == _CFREnabled)
                {
                    return;
                }
                _CFREnabled = (bool)value.Value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the threshold when the points or paths will be replaced by points and lines on rendering.
        /// A value of 0 will turn off the transformation, 1 will be converted when only one pixel of the 3D space is filled.
        /// Higher numbers will result in the conversion when the corresponding pixels are filled.
        /// </summary>
        public IntegerProperty CFRThreshold
        {
            get { return _CFRThreshold; }
            set
            {
                if (value == _CFRThreshold)
                {
                    return;
                }
                _CFRThreshold = (int)value.Value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the fast transparency in the graphic view is used.
        /// <para>Setting this property while the <see cref="Preset"/> is different from <see cref="ApiGraphicsPreset.Custom"/> will not have any effect.</para>
        /// </summary>
        public BooleanProperty FastTransparency
        {
            get { return _fastTransparency; }
            set
            {
                if (IsCustomPreset())
                {
                    if (value == _fastTransparency)
                    {
                        return;
                    }
                    _fastTransparency = (bool)value.Value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a predefined combination of settings.
        /// <para>If the preset is different from <see cref="ApiGraphicsPreset.Custom"/> the settings of <see cref="PixelCullingThreshold"/>,<see cref="ContourEdges"/>,
        /// <see cref="LocalSoftShadows"/>,<see cref="Antialiasing"/>,<see cref="ShadingModel"/>,<see cref="BackfaceCulling"/> and <see cref="FastTransparency"/>
        /// are set according to the preset.</para>
        /// </summary>
        public ApiGraphicsPreset Preset
        {
            get { return _preset; }
            set
            {
                // The preset is assigned without an equality check, so setting the same value
                // still raises a notification and reapplies the preset values.
                _preset = value;
                switch (_preset)
                {
                    // Preset values go to the backing fields directly: the public setters would
                    // ignore them while the preset is not Custom, and no per-property
                    // notifications fire.
                    case ApiGraphicsPreset.Performance:
                        _antialiasing = ApiAntialiasingType.None;
                        _shadingModel = ApiShadingModel.Gouraud;
                        _pixelCullingThreshold = 5;
                        _contourEdges = false;
                        _localSoftShadows = false;
                        _backfaceCulling = true;
                        _fastTransparency = true;
                        break;
                    case ApiGraphicsPreset.Balanced:
                        _antialiasing = ApiAntialiasingType.AA4;
                        _shadingModel = ApiShadingModel.Phong;
                        _pixelCullingThreshold = 0;
                        _contourEdges = true;
                        _localSoftShadows = false;
                        _backfaceCulling = false;
                        _fastTransparency = false;
                        break;
                    case ApiGraphicsPreset.BestQuality:
                        _antialiasing = ApiAntialiasingType.AA8;
                        _shadingModel = ApiShadingModel.Phong;
                        _pixelCullingThreshold = 0;
                        _contourEdges = true;
                        _localSoftShadows = true;
                        _backfaceCulling = false;
                        _fastTransparency = false;
                        break;
                    // Custom leaves all the current values unchanged.
                    default:
                        break;
                }
                // The notification fires after the preset values are written, so handlers see the
                // new settings.
                OnPropertyChanged();
            }
        }

        private bool IsCustomPreset()
        {
            return Preset == ApiGraphicsPreset.Custom;
        }
        internal ApiGraphicsSettings3D(GraphicsSettings3D value)
        {
            // The constructor starts from Custom so the guarded setters below accept the stored
            // values.
            _preset = ApiGraphicsPreset.Custom;
            Antialiasing = (QUADATO.Harness.API.Common.Enums.ApiAntialiasingType)value.Antialiasing;
            BackfaceCulling = value.BackfaceCulling;
            CFREnabled = value.CFREnabled;
            CFRThreshold = value.CFRThreshold;
            ContourEdges = value.ContourEdges;
            DisplayDriver = (QUADATO.Harness.API.Common.Enums.ApiDriverType)value.DisplayDriver;
            FastTransparency = value.FastTransparency;
            LocalSoftShadows = value.LocalSoftShadows;
            PixelCullingThreshold = value.PixelCullingThreshold;
            // The preset must come after the guarded properties; a non-Custom value then
            // overwrites them with its preset values.
            Preset = (QUADATO.Harness.API.Common.Enums.ApiGraphicsPreset)value.Preset;
            // ShadingModel comes after Preset, so its stored value is dropped unless the preset is
            // Custom, and otherwise the preset's value is kept.
            ShadingModel = (QUADATO.Harness.API.Common.Enums.ApiShadingModel)value.ShadingModel;
        }

        internal GraphicsSettings3D ToHpd()
        {
            // The unboxing casts assume each wrapper holds a value of the matching type.
            return new GraphicsSettings3D
            {
                Antialiasing = (QUADATO.Harness.Core.Graphicals.AntialiasingType)Antialiasing,
                BackfaceCulling = (bool)BackfaceCulling.Value,
                CFREnabled = (bool)CFREnabled.Value,
                CFRThreshold = (int)CFRThreshold.Value,
                ContourEdges = (bool)ContourEdges.Value,
                DisplayDriver = (QUADATO.Harness.Core.Graphicals.DriverType)DisplayDriver,
                FastTransparency = (bool)FastTransparency.Value,
                LocalSoftShadows = (bool)LocalSoftShadows.Value,
                PixelCullingThreshold = (int)PixelCullingThreshold.Value,
                Preset = (QUADATO.Harness.Core.Graphicals.GraphicsPreset)Preset,
                ShadingModel = (QUADATO.Harness.Core.Graphicals.ShadingModel)ShadingModel
            };
        }

        /// <summary>
        /// Occurs when the graphic settings were changed
        /// </summary>
        internal event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
