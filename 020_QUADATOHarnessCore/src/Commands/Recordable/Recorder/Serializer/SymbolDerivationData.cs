/*
 * Holds the full state of a symbol derivation: its settings, camera, dirty flag, compute flag and
 * six display switches. DerivationFormSettings pairs that state with a view mode. Both classes use
 * the Serialized and SerializedClass attributes from the Persistence namespace instead of
 * XmlSerializer attributes, and each property gets a short key. SymbolDerivationFormInput converts
 * to and from SymbolDerivationData for the recorder.
 */
using System.Xml.Serialization;
using QUADATO.Harness.Core.SymbolDerivation;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [SerializedClass("SymbolDeriv")]
    public class SymbolDerivationData
    {
        public SymbolDerivationData() { }
        /// <summary>
        /// Assigns every property from the arguments. The parameterless constructor leaves them at
        /// their defaults, which is false for every flag.
        /// </summary>
        public SymbolDerivationData(SymbolDerivationSettings settings, CameraBase camera, DirtyFlag dirty, bool compute,
                                    bool respectVisibility, bool showEndPoints, bool showPins, bool showClipPoints, bool showControlPoints, bool showLeadingPaths)
        {
            DerivationSettings = settings;
            Camera = camera;
            Dirty = dirty;
            Compute = compute;
            RespectVisibility = respectVisibility;
            ShowEndPoints = showEndPoints;
            ShowPins = showPins;
            ShowClipPoints = showClipPoints;
            ShowControlPoints = showControlPoints;
            ShowLeadingPaths = showLeadingPaths;
        }

        [Serialized("derivSet")]
        public SymbolDerivationSettings DerivationSettings { get; set; }
        [Serialized("cam")]
        public CameraBase Camera { get; set; }

        [Serialized("dirty")]
        public DirtyFlag Dirty { get; set; }
        [Serialized("comp")]
        public bool Compute { get; set; }

        [Serialized("rv")]
        public bool RespectVisibility { get; set; }
        [Serialized("sep")]
        public bool ShowEndPoints { get; set; }
        [Serialized("sp")]
        public bool ShowPins { get; set; }
        [Serialized("scp")]
        public bool ShowClipPoints { get; set; }
        [Serialized("scop")]
        public bool ShowControlPoints { get; set; }
        [Serialized("slp")]
        public bool ShowLeadingPaths { get; set; }
    }

    [SerializedClass("DerivFormSettings")]
    public class DerivationFormSettings
    {
        public DerivationFormSettings() { }

        /// <summary>
        /// Keeps the derivation data by reference; no copy is made.
        /// </summary>
        public DerivationFormSettings(SymbolDerivationData derivationData, VIEWMODE_UI viewMode)
        {
            DerivationData = derivationData;
            ViewMode = viewMode;
        }

        [Serialized("derivData")]
        public SymbolDerivationData DerivationData { get; set; }
        [Serialized("view")]
        public VIEWMODE_UI ViewMode { get; set; }
    }
}
