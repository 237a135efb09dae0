/*
 * Holds the automatic-dimensioning options of a cable drawing display configuration: seven on/off
 * flags, a total-length connector mode and a label attach position. Each value is stored under its
 * own serialized key and exposed as an API and editable property. The constructor calls Init to
 * set the defaults, so a new item is ready to use, and calling Init again later resets all eight
 * values. CloneMe copies the same eight fields into a target item of this type. The properties
 * read and write the fields directly, with no checks.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;


namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems
{
    [SerializedClass("autodimsettitem"), ApiClass("AutoDimensionCdSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.API)]
    public class AutodimSettingsItem : DisplayConfigurationSettingsItem
    {
        [Serialized("AutoDimsTotalLen")]
        protected bool _autoDimsTotalLength;

        [Serialized("AutoDimsTlConnectors")]
        protected DimTotalLength _autoDimsTlConnectors;

        /// <summary>
        /// Stored under the key AutoDimsTotalLens. That key differs by its trailing s from the
        /// AutoDimsTotalLen key of _autoDimsTotalLength, so the two flags are separate entries. The
        /// property exposes this flag as AutoDimsUncoveredLenghts and the API as ExposedLengths.
        /// </summary>
        [Serialized("AutoDimsTotalLens")]
        protected bool _autoDimsUncoveredLenghts;

        [Serialized("AutoDimsSurfaceProtections")]
        protected bool _autoDimsSurfaceProtections;

        [Serialized("AutoDimsCableEntities")]
        protected bool _aAutoDimsCableEntities;

        [Serialized("AutoDimsLabelClipTieSplice")]
        protected bool _autoDimsLabelClipTieSplice;

        /// <summary>
        /// Exposed to the API as AttachTo. Init gives it the default Outer.
        /// </summary>
        [Serialized("LctsAttachPosition")]
        protected DimLabelAttachPosition _lctsAttachPosition;

        [Serialized("AutoDimsBranches")]
        protected bool _autoDimsBranches;

        public AutodimSettingsItem() : base()
        {
            // Init is called here so that a new item gets its true flags and enum defaults. The
            // plain field defaults of C# would leave every flag false.
            Init();
        }

        #region DISPLAY CONFIGURATION SETTINGS ITEM METHODS

        /// <summary>
        /// Init the settings item
        /// </summary>
        public override void Init()
        {
            // Defaults: total length and branches are off. Uncovered lengths, surface protections,
            // cable entities and the label/clip/tie/splice flag are on. Connectors start as
            // WithoutConnector and the attach position as Outer. Any field added to the class
            // needs a reset here as well as a copy line in CloneMe.
            _autoDimsTotalLength = false;
            _autoDimsTlConnectors = DimTotalLength.WithoutConnector;
            _autoDimsUncoveredLenghts = true;
            _autoDimsSurfaceProtections = true;
            _aAutoDimsCableEntities = true;
            _autoDimsLabelClipTieSplice = true;
            _lctsAttachPosition = DimLabelAttachPosition.Outer;
            _autoDimsBranches = false;
        }

        /// <summary>
        /// copy all values of the current item in the submitted item
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
        {
            // Copies into the given item rather than creating a new one, and base.CloneMe is not
            // called, so only these eight fields reach the target. If item is null or another
            // settings type, the as-cast yields null, nothing is copied and null is returned.
            AutodimSettingsItem clone = item as AutodimSettingsItem;
            if (clone != null)
            {
                clone._autoDimsTotalLength = _autoDimsTotalLength;
                clone._autoDimsTlConnectors = _autoDimsTlConnectors;
                clone._autoDimsUncoveredLenghts = _autoDimsUncoveredLenghts;
                clone._autoDimsSurfaceProtections = _autoDimsSurfaceProtections;
                clone._aAutoDimsCableEntities = _aAutoDimsCableEntities;
                clone._autoDimsLabelClipTieSplice = _autoDimsLabelClipTieSplice;
                clone._lctsAttachPosition = _lctsAttachPosition;
                clone._autoDimsBranches = _autoDimsBranches;

            }

            return clone;
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// TlTotalLength
        /// </summary>
        [ApiProperty("TotalLength", PropertyType = "BooleanProperty")]
        [Editable(Name = "pgnTotalLength", Description = "pgdTotalLength", Category = "pgcStyleSet")]
        public bool AutoDimsTotalLength
        {
            get { return _autoDimsTotalLength; }
            set { _autoDimsTotalLength = value; }
        }

        /// <summary>
        /// TlConnectors
        /// </summary>
        [ApiProperty("Connectors", PropertyType = "ApiTotalLengthType")]
        [Editable(Name = "pgnTlConnectors", Description = "pgdTlConnectors", Category = "pgcStyleSet")]
        public DimTotalLength AutoDimsTlConnectors
        {
            // The enum value is passed through unchecked. The API publishes it with the property
            // type ApiTotalLengthType.
            get { return _autoDimsTlConnectors; }
            set { _autoDimsTlConnectors = value; }
        }

        /// <summary>
        /// TlUncoveredLenghts
        /// </summary>
        [ApiProperty("ExposedLengths", PropertyType = "BooleanProperty")]
        [Editable(Name = "pgnUncoveredLengths", Description = "pgdUncoveredLengths", Category = "pgcStyleSet")]
        public bool AutoDimsUncoveredLenghts
        {
            get { return _autoDimsUncoveredLenghts; }
            set { _autoDimsUncoveredLenghts = value; }
        }
        /// <summary>
        /// TlSurfaceProtections
        /// </summary>
        [ApiProperty("SurfaceProtections", PropertyType = "BooleanProperty")]
        [Editable(Name = "pgnSurfaceProtections", Description = "pgdSurfaceProtections", Category = "pgcStyleSet")]
        public bool AutoDimsSurfaceProtections
        {
            get { return _autoDimsSurfaceProtections; }
            set { _autoDimsSurfaceProtections = value; }
        }
        /// <summary>
        /// TlCableEntities
        /// </summary>
        [ApiProperty("CableEntities", PropertyType = "BooleanProperty")]
        [Editable(Name = "pgnCableEntities", Description = "pgdCableEntities", Category = "pgcStyleSet")]
        public bool AutoDimsCableEntities
        {
            get { return _aAutoDimsCableEntities; }
            set { _aAutoDimsCableEntities = value; }
        }
        /// <summary>
        /// TlLabelClipTieSplice
        /// </summary>
        [ApiProperty("LabelClipTieSplice", PropertyType = "BooleanProperty")]
        [Editable(Name = "pgnLabelClipTieSplice", Description = "pgdLabelClipTieSplice", Category = "pgcStyleSet")]
        public bool AutoDimsLabelClipTieSplice
        {
            get { return _autoDimsLabelClipTieSplice; }
            set { _autoDimsLabelClipTieSplice = value; }
        }
        /// <summary>
        /// TlLctsAttachPosition
        /// </summary>
        [ApiProperty("AttachTo", PropertyType = "ApiAttachPosition")]
        [Editable(Name = "pgnLctsAttachPosition", Description = "pgdLctsAttachPosition", Category = "pgcStyleSet")]
        public DimLabelAttachPosition LctsAttachPosition
        {
            get { return _lctsAttachPosition; }
            set { _lctsAttachPosition = value; }
        }

        /// <summary>
        /// TlBranches
        /// </summary>
        [ApiProperty("Branches", PropertyType = "BooleanProperty")]
        [Editable(Name = "pgnBranches", Description = "pgdBranches", Category = "pgcStyleSet")]
        public bool AutoDimsBranches
        {
            get { return _autoDimsBranches; }
            set { _autoDimsBranches = value; }
        }
        #endregion




    }
}
