/*
 * Adapts a Material for editing and keeps a rendering Style in step with it. Each setter writes
 * the material and the matching style field, then raises a change notification. The constructor
 * snapshots a clone of the original material. Reset restores from that clone and rebuilds the
 * style, and SetDefaults overwrites the material with fixed values. Bitmap maps are copied twice
 * on assignment, once into the material and once into a texture owned by the style.
 */
using System;
using System.Drawing;

using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.AppCore.Appearance
{
    public class MaterialViewModel : NotifyPropertyOnce, IDisposable
    {
        #region Fields

        private readonly Material _mat;
        /// <summary>
        /// Holds a private clone taken at construction. Reset copies it back into _mat, and Dispose
        /// releases it.
        /// </summary>
        private readonly Material _matOriginal;

        private Style _style;

        private const float SPECULAR_EXPONENT_DEFAULT = 0.30f;

        #endregion


        public MaterialViewModel(Material mat, Material matOriginal = null, bool needsMaterialStyle = true)
        {
            _mat = mat;
            // Clones matOriginal when given, otherwise the edited material itself, so Reset
            // returns to the state at construction. If both are null, the result is null.
            _matOriginal = (matOriginal ?? mat)?.CloneAs<Material>();

            // When no material style is needed, the style starts empty and is named from the
            // material's Id and Version, for example "material_7_3".
            _style = needsMaterialStyle ?
                Style.CreateFromMaterial(_mat) :
                new Style("material_" + mat.Id + "_" + mat.Version);
        }


        #region Properties

        public Style Style { get { return _style; } }

        public Bitmap Preview
        {
            get { return _mat.Preview; }
            set { _mat.Preview = value; }
        }

        [Editable(Name = "pgnName", Description = "pgdName", Category = "pgcGeneral", ReadOnly = true)]
        public string Name
        {
            get { return _mat.Name; }
            set { _mat.Name = value; RaisePropertyChanged(nameof(Name)); }
        }

        [Editable(Name = "pgnDiffuseColor", Description = "pgdDiffuseColor", Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor Diffuse
        {
            // Returns FlexColor.Invalid when the material has no diffuse colour. Otherwise it
            // returns the colour with alpha fixed at 1.0.
            get
            {
                if (!_mat.Diffuse.HasValue) return FlexColor.Invalid;

                return new FlexColor(_mat.Diffuse.Value, 1.0f);
            }
            set
            {
                // Only R, G and B are kept; the incoming alpha is dropped.
                _mat.Diffuse = new Color3(value.R, value.G, value.B);

                _style.Diffuse = _mat.Diffuse;

                RaisePropertyChanged(nameof(Diffuse));
            }
        }

        [Editable(Name = "pgnSpecularColor", Description = "pgdSpecularColor", Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor Specular
        {
            get
            {
                if(!_mat.Specular.HasValue) return FlexColor.Invalid;

                return new FlexColor(_mat.Specular.Value, 1.0f);
            }
            set
            {
                _mat.Specular = new Color3(value.R, value.G, value.B);

                _style.Specular = _mat.Specular;

                RaisePropertyChanged(nameof(Specular));
            }
        }

        [Editable(Name = "pgnAmbientColor", Description = "pgdAmbientColor", Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor Ambient
        {
            get
            {
                if (!_mat.Ambient.HasValue) return FlexColor.Invalid;

                return new FlexColor(_mat.Ambient.Value, 1.0f);
            }
            set
            {
                _mat.Ambient = new Color3(value.R, value.G, value.B);

                _style.Ambient = _mat.Ambient;

                RaisePropertyChanged(nameof(Ambient));
            }
        }

        [Editable(Name = "pgnEmissiveColor", Description = "pgdEmissiveColor", Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor Emissive
        {
            get
            {
                if (!_mat.Emissive.HasValue) return FlexColor.Invalid;

                return new FlexColor(_mat.Emissive.Value, 1.0f);
            }
            set
            {
                _mat.Emissive = new Color3(value.R, value.G, value.B);

                _style.Emissive = _mat.Emissive;

                RaisePropertyChanged(nameof(Emissive));
            }
        }

        public float SpecularExponent
        {
            // Falls back to 0.30 when the material has no exponent set. Reflectivity falls back to
            // 0.50, and Transparency to 0.
            get { return _mat.SpecularExponent ?? SPECULAR_EXPONENT_DEFAULT; }
            set { _mat.SpecularExponent = _style.Gloss = value; RaisePropertyChanged(nameof(SpecularExponent)); }
        }

        public float Transparency
        {
            get { return _mat.Transparency ?? 0.0f; }
            // The style stores opacity, not transparency. A transparency of 0.25 becomes Alpha
            // 0.75.
            set { _mat.Transparency = value; _style.Alpha = 1.0f - value; RaisePropertyChanged(nameof(Transparency)); }
        }

        public float Reflectivity
        {
            get { return _mat.Reflectivity ?? 0.50f; }
            set { _mat.Reflectivity = _style.Mirror = value; RaisePropertyChanged(nameof(Reflectivity)); }
        }

        [Editable(Name = "pgnSpecularExponent", Description = "pgdSpecularExponent", Category = "pgcGeneral", ReadOnly = true)]
        public string SpecularExponentPercent
        {
            get
            {
                // Maps an exponent range of 1/30 to 1.0 onto 0 to 1 before formatting as a whole
                // percent. The default 0.30 gives (0.30-0.0333)/0.9667, about 0.276, shown as
                // roughly 28%.
                var t = (SpecularExponent - 0.03333333333333333333333333333333f) / 0.96666666666666666666666666666667f;

                return string.Format("{0:P0}", t);
            }
        }

        [Editable(Name = "pgnTransparency", Description = "pgdTransparency", Category = "pgcGeneral", ReadOnly = true)]
        public string TransparencyPercent { get { return string.Format("{0:P0}", Transparency); } }

        public string ReflectivityPercent { get { return string.Format("{0:P0}", Reflectivity); } }


        public Bitmap DiffuseMap
        {
            get { return _mat.DiffuseMap; }
            set
            {
                // Disposes the previous texture before replacing it, so the style never holds two
                // live textures for this slot.
                if (_style.DiffuseTexture != null)
                {
                    _style.DiffuseTexture.Dispose();
                    _style.DiffuseTexture = null;
                }

                if (_mat.DiffuseMap != null)
                {
                    _mat.DiffuseMap = null;
                }

                // A null value just clears the map. Otherwise the material and the texture each
                // get their own new Bitmap copy, so the caller keeps ownership of the bitmap
                // passed in.
                if (value != null)
                {
                    _mat.DiffuseMap = new Bitmap(value);
                    _style.DiffuseTexture = new Texture
                    {
                        IsInternalTexture = true,
                        IsSaved = true,
                        Image = new BitmapImage(new Bitmap(value))
                        {
                            IsInternalImage = true,
                            IsSaved = true
                        }
                    };
                }

                RaisePropertyChanged(nameof(DiffuseMap));
            }
        }

        public Bitmap NormalMap
        {
            get { return _mat.NormalMap; }
            set
            {
                if (_style.BumpTexture != null)
                {
                    _style.BumpTexture.Dispose();
                    _style.BumpTexture = null;
                }

                if (_mat.NormalMap != null)
                {
                    _mat.NormalMap = null;
                }

                if (value != null)
                {
                    _mat.NormalMap = new Bitmap(value);
                    _style.BumpTexture = new Texture
                    {
                        IsInternalTexture = true,
                        IsSaved = true,
                        Image = new BitmapImage(new Bitmap(value))
                        {
                            IsInternalImage = true,
                            IsSaved = true
                        }
                    };
                }

                RaisePropertyChanged(nameof(NormalMap));
            }
        }

        /// <summary>
        /// Same replace-and-copy sequence as DiffuseMap and NormalMap, but for the style's
        /// environment texture.
        /// </summary>
        public Bitmap ReflectionMap
        {
            get { return _mat.ReflectionMap; }
            set
            {
                if (_style.EnvTexture != null)
                {
                    _style.EnvTexture.Dispose();
                    _style.EnvTexture = null;
                }

                if (_mat.ReflectionMap != null)
                {
                    _mat.ReflectionMap = null;
                }

                if (value != null)
                {
                    _mat.ReflectionMap = new Bitmap(value);
                    _style.EnvTexture = new Texture
                    {
                        IsInternalTexture = true,
                        IsSaved = true,
                        Image = new BitmapImage(new Bitmap(value))
                        {
                            IsInternalImage = true,
                            IsSaved = true
                        }
                    };
                }

                RaisePropertyChanged(nameof(ReflectionMap));
            }
        }

        [Editable(Name = "pgnDiffuseMap", Description = "pgdDiffuseMap", Category = "pgcGeneral", ReadOnly = true)]
        public bool HasDiffuseMap { get { return _mat.DiffuseMap != null; } }

        [Editable(Name = "pgnNormalMap", Description = "pgdNormalMap", Category = "pgcGeneral", ReadOnly = true)]
        public bool HasNormalMap { get { return _mat.NormalMap != null; } }

        [Editable(Name = "pgnReflectionMap", Description = "pgdReflectionMap", Category = "pgcGeneral", ReadOnly = true)]
        public bool HasReflectionMap { get { return _mat.ReflectionMap != null; } }

        #endregion


        #region Functions

        /// <summary>
        /// Sets red diffuse, black ambient and emissive, white specular, the default exponent and
        /// no maps. Passing null as the property name fires a change that MaterialPreview treats as
        /// needing a redraw.
        /// </summary>
        public void SetDefaults()
        {
            _mat.Diffuse = new Color3(1.0f, 0.0f, 0.0f);   // Red
            _mat.Ambient = new Color3(0.0f, 0.0f, 0.0f);   // Black
            _mat.Emissive = new Color3(0.0f, 0.0f, 0.0f);   // Black
            _mat.Specular = new Color3(1.0f, 1.0f, 1.0f);   // White
            _mat.SpecularExponent = SPECULAR_EXPONENT_DEFAULT;

            _mat.DiffuseMap = null;
            _mat.NormalMap = null;
            _mat.ReflectionMap = null;

            RaisePropertyChanged(null);
        }

        public void Reset()
        {
            // Overwrites the edited material with the snapshot taken in the constructor.
            _matOriginal.CopyTo(_mat);

            var backup = _style;

            // Builds the new style in the old style's loading context before disposing the old
            // style, so the loading context is read while the old style is still valid.
            _style = Style.CreateFromMaterial(_mat, null, _style.LoadingContext);

            backup?.Dispose();

            RaisePropertyChanged(null);
        }

        /// <summary>
        /// Disposes only the clone and the style; _mat stays with whoever passed it in.
        /// </summary>
        public void Dispose()
        {
            _matOriginal.Dispose();

            _style.Dispose();
        }

        #endregion
    }
}
