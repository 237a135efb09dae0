/*
 * Models a material as an appearance with optional diffuse, specular, ambient and emissive
 * colours, scalar lighting factors and three bitmap maps held in LazyBitmap wrappers. It also
 * keeps a static set of predefined single-colour materials, built once on first request. The set
 * is keyed by Id and given small swatch previews by GenerateColorPreviews. CopyTo holds the
 * field-by-field copy, and the clone methods wrap it to choose the resulting Id and version. Every
 * constructor calls InitializeRemovedFields, so older bitmap keys are routed into the lazy map
 * fields. The three map fields carry ShouldAskForSer, and ShouldSerialize answers through
 * ShouldSerializeFunc.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.Appearance
{
    [SerializedClass("material")]
    public class Material : AppearanceBase, IFlexSerializable, ICustomSerializable
    {
        /// <summary>
        /// Cache of the predefined set; it stays null until the first call to
        /// GetPredefinedMaterials, which is the only place it is assigned.
        /// </summary>
        private static Dictionary<Guid, Material> _predefinedMaterials;
        private static Material _invalid;

        /// <summary>
        /// Built on first access and then reused, so the instance placed in the predefined set is
        /// the same one returned here. Its Id therefore resolves to it through
        /// GetPredefinedMaterialsDict.
        /// </summary>
        public static Material Invalid =>
            _invalid ?? (_invalid = new Material("00E77789-AF56-48F1-8B88-E648FBFD81B5",
                                                 1,
                                                 LRS.Instance["None", "None"])
                                                 {
                                                     Diffuse = FlexColor.Invalid,
                                                     Predefined = true
                                                 });

        /// <summary>
        /// Returns the cached dictionary instance itself, not a copy, so changes made through it
        /// are seen by every later caller.
        /// </summary>
        public static IDictionary<Guid, Material> GetPredefinedMaterialsDict()
        {
            if (_predefinedMaterials != null)
            {
                return _predefinedMaterials;
            }
            // Called only to fill the cache; its return value is ignored and the dictionary is
            // read afterwards.
            GetPredefinedMaterials();
            return _predefinedMaterials;
        }

        /// <summary>
        /// The first call builds, flags and previews the whole set; later calls return the same
        /// Values collection without rebuilding.
        /// </summary>
        public static IEnumerable<Material> GetPredefinedMaterials()
        {
            if (_predefinedMaterials != null)
            {
                return _predefinedMaterials.Values;
            }
            var lrs = LRS.Instance;

            // Each entry has a fixed Id and version 1, so a given colour gets the same Id on every
            // build; Invalid is appended last. If two entries shared an Id, ToDictionary would
            // throw ArgumentException and the cache would remain null.
            Material[] materials =
            {
                new Material("3192EC05-B1C2-421A-9853-7E97B4D8F4DB", 1, lrs["Core", "c_Black", "Black"]) { Diffuse = FlexColor.Black.ToColor3(), },
                new Material("B164215C-80E0-4637-BF7F-B963861DAD99", 1, lrs["Core", "c_Gray", "Gray"]) { Diffuse = FlexColor.Gray50.ToColor3(), },
                new Material("39739632-F1C9-4F40-9B92-3C4079E73D57", 1, lrs["Core", "c_DarkRed", "Dark red"]) { Diffuse = FlexColor.DarkRed.ToColor3(), },
                new Material("FC26053C-6345-4F7C-803B-2293035E264E", 1, lrs["Core", "c_Red", "Red"]) { Diffuse = FlexColor.Red.ToColor3(), },
                new Material("ADB461AA-31E9-4C10-8AC5-A4D8C0F19F8A", 1, lrs["Core", "c_Orange", "Orange"]) { Diffuse = FlexColor.Orange.ToColor3(), },
                new Material("EB776EE3-F683-4C94-A106-A610BA8F0BDF", 1, lrs["Core", "c_Tan", "Tan"]) { Diffuse = FlexColor.Tan.ToColor3(), },
                new Material("D5BE75E7-ADD3-4398-A33B-B61810928B45", 1, lrs["Core", "c_Gold", "Gold"]) { Diffuse = FlexColor.Gold.ToColor3(), },
                new Material("72641F60-0987-4FA9-A277-2893D2808308", 1, lrs["Core", "c_Green", "Green"]) { Diffuse = FlexColor.Green.ToColor3(), },
                new Material("716BAACD-4B35-41D6-B748-9DE2A8DC21A8", 1, lrs["Core", "c_SeaGreen", "Sea green"]) { Diffuse = FlexColor.SeaGreen.ToColor3(), },
                new Material("0037FE83-E358-4D67-B59D-0B656D96CCB5", 1, lrs["Core", "c_Teal", "Teal"]) { Diffuse = FlexColor.Teal.ToColor3(), },
                new Material("045D09AB-5028-44C6-9E2C-CA487E0656E9", 1, lrs["Core", "c_SkyBlue", "Sky blue"]) { Diffuse = FlexColor.SkyBlue.ToColor3(), },
                new Material("0861FF92-38EF-437C-BD89-6E9C1563E71F", 1, lrs["Core", "c_Blue", "Blue"]) { Diffuse = FlexColor.Blue.ToColor3(), },
                new Material("D356C2F2-C90D-42B7-99C8-4F04332293BF", 1, lrs["Core", "c_Indigo", "Indigo"]) { Diffuse = FlexColor.Indigo.ToColor3(), },
                new Material("4EF9257C-739B-43F1-82A1-4FCFA08353B2", 1, lrs["Core", "c_Violet", "Violet"]) { Diffuse = FlexColor.Violet.ToColor3(), },
                new Material("07889AAF-FFC5-47C4-8200-40CF84468DF1", 1, lrs["Core", "c_White", "White"]) { Diffuse = FlexColor.White.ToColor3(), },
                new Material("A2C65B12-F532-40DD-AB7C-EFD9DE63B143", 1, lrs["Core", "c_Gray20", "Gray"]) { Diffuse = FlexColor.Gray20.ToColor3(), },
                new Material("FB2805D2-DCFF-4F09-9B12-35B8EA430986", 1, lrs["Core", "c_Brown", "Brown"]) { Diffuse = FlexColor.Brown.ToColor3(), },
                new Material("A54420D4-1872-47B1-A036-FF53366FC562", 1, lrs["Core", "c_Rose", "Rose"]) { Diffuse = FlexColor.Rose.ToColor3(), },
                new Material("1186C2B9-E26C-4EEB-868E-8091F96977D7", 1, lrs["Core", "c_LightOrange", "Light orange"]) { Diffuse = FlexColor.LightOrange.ToColor3(), },
                new Material("9671AFA9-1F5F-4CCE-A37A-C6596BCA612C", 1, lrs["Core", "c_LightYellow", "Light yellow"]) { Diffuse = FlexColor.LightYellow.ToColor3(), },
                new Material("376A47A8-D1A5-40B7-8FEF-5BBB4C559B3C", 1, lrs["Core", "c_Yellow", "Yellow"]) { Diffuse = FlexColor.Yellow.ToColor3(), },
                new Material("45247784-5294-4556-8C06-CB51648452F0", 1, lrs["Core", "c_LightGreen", "Light green"]) { Diffuse = FlexColor.LightGreen.ToColor3(), },
                new Material("91ABA08E-9CD0-4095-98D5-1C7209E95C45", 1, lrs["Core", "c_Lime", "Lime"]) { Diffuse = FlexColor.Lime.ToColor3(), },
                new Material("E5694530-95E5-4FB3-B330-F590D57A356A", 1, lrs["Core", "c_Aqua", "Aqua"]) { Diffuse = FlexColor.Aqua.ToColor3(), },
                new Material("065B2424-E4AB-4C1F-A3FB-05C777DE184A", 1, lrs["Core", "c_Turquoise", "Turquoise"]) { Diffuse = FlexColor.Turquoise.ToColor3(), },
                new Material("BAB223D4-E0A4-49F8-9DFD-4765C0BC82ED", 1, lrs["Core", "c_PaleBlue", "Pale blue"]) { Diffuse = FlexColor.PaleBlue.ToColor3(), },
                new Material("844011E9-C667-4E08-A7AD-1CC0F2C8B924", 1, lrs["Core", "c_Lavender", "Lavender"]) { Diffuse = FlexColor.Lavender.ToColor3(), },
                new Material("299981DC-A360-4B71-87EC-CFF5E35391C5", 1, lrs["Core", "c_Pink", "c_Pink"]) { Diffuse = FlexColor.Pink.ToColor3(), },
                new Material("6C199537-3EFC-41CB-9BDC-655B58BC439E", 1, lrs["Core", "c_Gray80", "Gray"]) { Diffuse = FlexColor.Gray80.ToColor3(), },
                Invalid,
            };
            // Invalid is already flagged, so setting the flag again on it changes nothing.
            materials.ForEach(m => m.Predefined = true);
            _predefinedMaterials = materials.ToDictionary(m => m.Id);
            // Previews are made once here for the whole set, Invalid included, and are not
            // regenerated on later calls.
            GenerateColorPreviews(_predefinedMaterials.Values);
            return _predefinedMaterials.Values;
        }

        /// <summary>
        /// Null on any of these optional values means unset; IsColorOnly and GetMaterialByColor
        /// rely on that distinction.
        /// </summary>
        [SerializedAttribute("diffuse")]
        private Color3? _diffuse = null;

        [SerializedAttribute("specular")]
        private Color3? _specular = null;

        [SerializedAttribute("ambient")]
        private Color3? _ambient = null;

        [SerializedAttribute("emissive")]
        private Color3? _emissive = null;

        [SerializedAttribute("specular_exponent")]
        private float? _specularExponent = null;

        [SerializedAttribute("transparency")]
        private float? _transparency = null;

        /// <summary>
        /// Unlike the other scalars this starts at 0.5, so a new material always has a reflectivity
        /// value unless it is cleared.
        /// </summary>
        [SerializedAttribute("reflectivity")]
        private float? _reflectivity = 0.5f;

        /// <summary>
        /// The maps are wrapped rather than held as bare bitmaps, so a loader can be attached after
        /// deserialization through the SetUpLazyLoader methods.
        /// </summary>
        [SerializedAttribute("diffuse_map_lazy", ShouldAskForSer = true)]

        private LazyBitmap _diffuseMap;
        [SerializedAttribute("normal_map_lazy", ShouldAskForSer = true)]
        private LazyBitmap _normalMap;
        [SerializedAttribute("reflection_map_lazy", ShouldAskForSer = true)]
        private LazyBitmap _reflectionMap;

        /// <summary>
        /// Set at the end of Dispose so a second call returns early and base.Dispose runs only
        /// once.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Leaves Id, version and name at their defaults; the clone methods fill them through
        /// CopyTo straight after construction.
        /// </summary>
        private Material()
        {
            InitializeRemovedFields();
        }

        /// <summary>
        /// Gives the material a fresh random Id and version 1.
        /// </summary>
        public Material(string name)
            : this(Guid.NewGuid(), 1, name)
        {
        }

        /// <summary>
        /// Guid.Parse throws FormatException when the string is not a valid GUID, so every
        /// hard-coded Id above must parse.
        /// </summary>
        internal Material(string id, int version, string name) : this(Guid.Parse(id), version, name) { }

        public Material(Guid id, int version, string name)
        {
            _id = id;
            _version = version;
            _name = name;
            InitializeRemovedFields();
        }

        /// <summary>
        /// Overwrites every field of the target, Id and version included, so the result is an exact
        /// twin until a caller changes its identity. Maps and preview are cloned, giving the target
        /// its own wrappers, while the nullable colours and floats are value copies. Predefined and
        /// ShouldSerializeFunc are not carried over.
        /// </summary>
        public void CopyTo(Material mat)
        {
            mat._name = _name;
            mat._id = _id;
            mat._version = _version;
            mat._diffuse = _diffuse;
            mat._ambient = _ambient;
            mat._emissive = _emissive;
            mat._specular = _specular;
            mat._specularExponent = _specularExponent;
            mat._transparency = _transparency;
            mat._reflectivity = _reflectivity;
            mat._diffuseMap = _diffuseMap?.Clone();
            mat._normalMap = _normalMap?.Clone();
            mat._reflectionMap = _reflectionMap?.Clone();
            mat._preview = _preview?.Clone();
        }

        /// <summary>
        /// Example: cloning a version 5 material with no argument yields the same name, colours and
        /// maps under a new random Id at version 1.
        /// </summary>
        public Material CloneWithNewGuid(Guid? newGuid = null)
        {
            var result = new Material();
            CopyTo(result);
            result._id = newGuid ?? Guid.NewGuid();
            result._version = 1;
            return result;
        }

        /// <summary>
        /// Keeps the source Id and calls IncrementVersion on the copy only, so the source's version
        /// is unchanged.
        /// </summary>
        public Material CloneAndIncrementVersion()
        {
            var result = new Material();
            CopyTo(result);
            result.IncrementVersion();
            return result;
        }

        /// <summary>
        /// Использовать только сразу после десериализации.
        /// </summary>
        public void SetUpLazyLoaderDiffuse(Func<Bitmap> diffuseMapLazy)
        {
            // Replaces whatever wrapper was held before with one built around the loader; when the
            // loader is invoked is left to LazyBitmap.
            _diffuseMap = new LazyBitmap(diffuseMapLazy);
        }

        /// <summary>
        /// Использовать только сразу после десериализации.
        /// </summary>
        public void SetUpLazyLoaderNormal(Func<Bitmap> normalMapLazy)
        {
            _normalMap = new LazyBitmap(normalMapLazy);
        }

        /// <summary>
        /// Использовать только сразу после десериализации.
        /// </summary>
        public void SetUpLazyLoaderReflection(Func<Bitmap> reflectionMapLazy)
        {
            _reflectionMap = new LazyBitmap(reflectionMapLazy);
        }

        /// <summary>
        /// Gives a new identity, unlike Clone below, which keeps both Id and version.
        /// </summary>
        public override AppearanceBase Copy()
        {
            return CloneWithNewGuid();
        }

        /// <summary>
        /// Same Id and version as the source, so the two compare as the same material by Id.
        /// </summary>
        public override object Clone()
        {
            var result = new Material();
            CopyTo(result);
            return result;
        }

        public Color3? Diffuse
        {
            get { return _diffuse; }
            set { _diffuse = value; }
        }

        public Color3? Specular
        {
            get { return _specular; }
            set { _specular = value; }
        }

        public Color3? Ambient
        {
            get { return _ambient; }
            set { _ambient = value; }
        }

        public Color3? Emissive
        {
            get { return _emissive; }
            set { _emissive = value; }
        }

        public float? SpecularExponent
        {
            get { return _specularExponent; }
            set { _specularExponent = value; }
        }

        public float? Transparency
        {
            get { return _transparency; }
            set { _transparency = value; }
        }

        public float? Reflectivity
        {
            get { return _reflectivity; }
            set { _reflectivity = value; }
        }

        /// <summary>
        /// Get returns null while no wrapper exists. The first set creates a wrapper with the flag
        /// true, and later sets reuse that wrapper and replace only its bitmap.
        /// </summary>
        public Bitmap DiffuseMap
        {
            get { return _diffuseMap?.SoftCopyBitmap; }
            set
            {
                if (_diffuseMap == null)
                {
                    _diffuseMap = new LazyBitmap(value, true);
                }
                else
                {
                    _diffuseMap.SoftCopyBitmap = value;
                }
            }
        }

        /// <summary>
        /// Follows the same create-once, then reuse wrapper pattern as DiffuseMap.
        /// </summary>
        public Bitmap NormalMap
        {
            get { return _normalMap?.SoftCopyBitmap; }
            set
            {
                if (_normalMap == null)
                {
                    _normalMap = new LazyBitmap(value, true);
                }
                else
                {
                    _normalMap.SoftCopyBitmap = value;
                }
            }
        }

        /// <summary>
        /// Follows the same create-once, then reuse wrapper pattern as DiffuseMap.
        /// </summary>
        public Bitmap ReflectionMap
        {
            get { return _reflectionMap?.SoftCopyBitmap; }
            set
            {
                if (_reflectionMap == null)
                {
                    _reflectionMap = new LazyBitmap(value, true);
                }
                else
                {
                    _reflectionMap.SoftCopyBitmap = value;
                }
            }
        }

        /// <summary>
        /// True only when a diffuse colour is set and no map, ambient, emissive, specular or
        /// transparency value is present. SpecularExponent and Reflectivity are not checked, so a
        /// plain new material with Diffuse red and the default 0.5 reflectivity counts as
        /// colour-only.
        /// </summary>
        public bool IsColorOnly
        {
            get
            {
                return Diffuse.HasValue
                    && _diffuseMap?.SoftCopyBitmap == null
                    && _normalMap?.SoftCopyBitmap == null
                    && _reflectionMap?.SoftCopyBitmap == null
                    && !Ambient.HasValue
                    && !Emissive.HasValue
                    && !Specular.HasValue
                    && !Transparency.HasValue;
            }
        }

        /// <summary>
        /// Fixed name returned for every instance regardless of content.
        /// </summary>
        public override string ChunkName
        {
            get { return "Material"; }
        }

        #region =====[ IFlexSerializable & s11n ]=====
        /// <summary>
        /// Null means every field is serialized; see ShouldSerialize.
        /// </summary>
        public Func<string, bool> ShouldSerializeFunc { get; set; } = null;

        /// <summary>
        /// Disposes and clears the three map wrappers before handing over to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            _diffuseMap?.Dispose();
            _normalMap?.Dispose();
            _reflectionMap?.Dispose();
            _diffuseMap = _normalMap = _reflectionMap = null;

            _disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// The four hooks are empty; they exist to satisfy the serialization interface and do no
        /// work around reads or writes.
        /// </summary>
        public void BeforeSerialize()
        {

        }

        public void AfterSerialize()
        {

        }

        public void BeforeDeserialize()
        {

        }

        public void AfterDeserialize()
        {

        }

        /// <summary>
        /// Example: with ShouldSerializeFunc returning false for "normal_map_lazy", that field is
        /// skipped while every other field is still written.
        /// </summary>
        public bool ShouldSerialize(string fieldName)
        {
            return ShouldSerializeFunc == null || ShouldSerializeFunc(fieldName);
        }
        #endregion =================================

        /// <summary>
        /// Maps the older keys holding bare bitmaps onto the lazy fields. A value that is not a
        /// Bitmap becomes null through the as cast and is still wrapped.
        /// </summary>
        private void InitializeRemovedFields()
        {
            this.AddRemovedField("diffuse_map", typeof(Bitmap), value => _diffuseMap = new LazyBitmap(value as Bitmap, true));
            this.AddRemovedField("normal_map", typeof(Bitmap), value => _normalMap = new LazyBitmap(value as Bitmap, true));
            this.AddRemovedField("reflection_map", typeof(Bitmap), value => _reflectionMap = new LazyBitmap(value as Bitmap, true));
        }

        /// <summary>
        /// Searches the predefined set for the first material whose Diffuse equals the colour. On a
        /// miss it builds a new material named by FlexColors.GetName, with a random Id. That new
        /// material is not added to the cache, so each miss returns a distinct instance with a
        /// different Id.
        /// </summary>
        public static Material GetMaterialByColor(FlexColor color)
        {
            var result = GetPredefinedMaterials().FirstOrDefault(m => m.Diffuse == color);
            if (result == null)
            {
                result = new Material(FlexColors.GetName(color))
                {
                    Diffuse = color
                };
                // Gives the newly built material its swatch preview the same way the predefined
                // set gets one.
                GenerateColorPreviews(result.Enumerate());
            }
            return result;
        }

        /// <summary>
        /// One 16 by 16 ARGB canvas and its Graphics are reused for every material. Each material
        /// receives new Bitmap(image), a separate copy, so its preview survives the next redraw and
        /// the disposal of the canvas.
        /// </summary>
        public static void GenerateColorPreviews(IEnumerable<Material> materials)
        {
            using (var image = new Bitmap(16, 16, PixelFormat.Format32bppArgb))
            {
                using (var g = Graphics.FromImage(image))
                {
                    foreach (var mat in materials)
                    {
                        // A material with no diffuse colour gets a black swatch.
                        var color = (FlexColor)(mat.Diffuse ?? new Color3(0f, 0f, 0f));
                        // FillRectangle paints the 15 by 15 interior, and DrawRectangle with a
                        // one-pixel pen reaches pixel 15, so the dark grey border closes on the
                        // last row and column of the 16 by 16 image.
                        var rect = new Rectangle(0, 0, 15, 15);

                        using (Brush brush = new SolidBrush(color))
                        {
                            g.FillRectangle(brush, rect);
                            g.DrawRectangle(Pens.DarkGray, rect);
                        }
                        mat.Preview = new Bitmap(image);
                    }
                }
            }
        }
    }
}
