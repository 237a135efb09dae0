/*
 * XML form of SymbolDerivationData for the recorder. The settings and camera become child input
 * elements, and the six display switches become attributes. It can be built from loose values or
 * from a SymbolDerivationData. ToSymbolDerivationData turns it back, converting the children
 * through InputConvertor.
 */
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.SymbolDerivation;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)]
    public class SymbolDerivationFormInput : Input
    {
        public const string XMLId = "SymbolDerivationForm";

        /// <summary>
        /// Dirty and Compute are excluded from XML, so any instance read back from XML always ends
        /// up with Hard and true from this constructor.
        /// </summary>
        public SymbolDerivationFormInput()
        {
            Dirty = DirtyFlag.Hard;
            Compute = true;
        }

        /// <summary>
        /// Chains to this(), so Dirty and Compute take their defaults of Hard and true.
        /// </summary>
        public SymbolDerivationFormInput(SymbolDerivationSettings settings, CameraBase camera, bool respectVisibility, bool showEndPoints,
            bool showPins, bool showClipPoints, bool showControlPoints, bool showLeadingPaths) : this()
        {
            DerivationSettings = new SymbolDerivationSettingsInput(settings);
            Camera = new CameraInput(camera);
            RespectVisibility = respectVisibility;
            ShowEndPoints = showEndPoints;
            ShowPins = showPins;
            ShowClipPoints = showClipPoints;
            ShowControlPoints = showControlPoints;
            ShowLeadingPaths = showLeadingPaths;
        }

        /// <summary>
        /// Does not chain to this(). Instead it copies Dirty and Compute from the data, so a record
        /// built this way keeps the original values while it stays in memory.
        /// </summary>
        public SymbolDerivationFormInput(SymbolDerivationData data)
        {
            DerivationSettings = new SymbolDerivationSettingsInput(data.DerivationSettings);
            Camera = new CameraInput(data.Camera);
            RespectVisibility = data.RespectVisibility;
            ShowEndPoints = data.ShowEndPoints;
            ShowPins = data.ShowPins;
            ShowClipPoints = data.ShowClipPoints;
            ShowControlPoints = data.ShowControlPoints;
            ShowLeadingPaths = data.ShowLeadingPaths;
            Dirty = data.Dirty;
            Compute = data.Compute;
        }

        /// <summary>
        /// Written as child elements, since neither property is marked as an attribute.
        /// </summary>
        public SymbolDerivationSettingsInput DerivationSettings { get; set; }
        public CameraInput Camera { get; set; }

        [XmlIgnore]
        public DirtyFlag Dirty { get; set; }
        [XmlIgnore]
        public bool Compute { get; set; }

        [XmlAttribute("respectVis")]
        public bool RespectVisibility { get; set; }

        [XmlAttribute("endPoints")]
        public bool ShowEndPoints { get; set; }

        [XmlAttribute("pins")]
        public bool ShowPins { get; set; }

        [XmlAttribute("clipPoints")]
        public bool ShowClipPoints { get; set; }

        [XmlAttribute("controlPoints")]
        public bool ShowControlPoints { get; set; }

        [XmlAttribute("leadingPaths")]
        public bool ShowLeadingPaths { get; set; }

        /// <summary>
        /// Dirty and Compute come from this object's own properties. After an XML round trip they
        /// are therefore Hard and true, whatever the source held.
        /// </summary>
        public SymbolDerivationData ToSymbolDerivationData()
        {
            return new SymbolDerivationData
            {
                DerivationSettings = (SymbolDerivationSettings)InputConvertor.ToObject(DerivationSettings, true),
                Camera = (CameraBase)InputConvertor.ToObject(Camera, true),
                Dirty = Dirty,
                Compute = Compute,
                RespectVisibility = RespectVisibility,
                ShowEndPoints = ShowEndPoints,
                ShowPins = ShowPins,
                ShowClipPoints = ShowClipPoints,
                ShowControlPoints = ShowControlPoints,
                ShowLeadingPaths = ShowLeadingPaths
            };
        }
    }
}
