using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace QUADATO.Harness.Core.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("QUADATO.Harness.Core.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static Bitmap GetBitmap(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, resourceCulture);
        }

        private static Icon GetIcon(string name)
        {
            return (Icon)ResourceManager.GetObject(name, resourceCulture);
        }

        internal static Bitmap _16_2DSymbol { get { return GetBitmap("_16_2DSymbol"); } }
        internal static Bitmap _16_AccessoryList { get { return GetBitmap("_16_AccessoryList"); } }
        internal static Bitmap _16_Applicator { get { return GetBitmap("_16_Applicator"); } }
        internal static Bitmap _16_Assembly { get { return GetBitmap("_16_Assembly"); } }
        internal static Bitmap _16_AttachedPart { get { return GetBitmap("_16_AttachedPart"); } }
        internal static Bitmap _16_Backshell { get { return GetBitmap("_16_Backshell"); } }
        internal static Bitmap _16_BraidedSleeving { get { return GetBitmap("_16_BraidedSleeving"); } }
        internal static Bitmap _16_Bundle { get { return GetBitmap("_16_Bundle"); } }
        internal static Bitmap _16_Cable { get { return GetBitmap("_16_Cable"); } }
        internal static Bitmap _16_CableInsulation { get { return GetBitmap("_16_CableInsulation"); } }
        internal static Bitmap _16_CableScreening { get { return GetBitmap("_16_CableScreening"); } }
        internal static Bitmap _16_CableStrainRelief { get { return GetBitmap("_16_CableStrainRelief"); } }
        internal static Bitmap _16_CableTwistedPair { get { return GetBitmap("_16_CableTwistedPair"); } }
        internal static Bitmap _16_CableWire { get { return GetBitmap("_16_CableWire"); } }
        internal static Icon _16_Capacitor { get { return GetIcon("_16_Capacitor"); } }
        internal static Icon _16_category_type_uncategorized { get { return GetIcon("_16_category_type_uncategorized"); } }
        internal static Bitmap _16_Clip { get { return GetBitmap("_16_Clip"); } }
        internal static Bitmap _16_ConnectableObject_v2 { get { return GetBitmap("_16_ConnectableObject_v2"); } }
        internal static Bitmap _16_Connector { get { return GetBitmap("_16_Connector"); } }
        internal static Icon _16_ConnectorSeal { get { return GetIcon("_16_ConnectorSeal"); } }
        internal static Bitmap _16_Device { get { return GetBitmap("_16_Device"); } }
        internal static Bitmap _16_DrawingFrame { get { return GetBitmap("_16_DrawingFrame"); } }
        internal static Bitmap _16_FlatCable { get { return GetBitmap("_16_FlatCable"); } }
        internal static Icon _16_FlexTubing { get { return GetIcon("_16_FlexTubing"); } }
        internal static Icon _16_Fuse { get { return GetIcon("_16_Fuse"); } }
        internal static Bitmap _16_Grommet { get { return GetBitmap("_16_Grommet"); } }
        internal static Bitmap _16_Harness { get { return GetBitmap("_16_Harness"); } }
        internal static Bitmap _16_Housing { get { return GetBitmap("_16_Housing"); } }
        internal static Bitmap _16_LabelLib { get { return GetBitmap("_16_LabelLib"); } }
        internal static Bitmap _16_LeadingPart { get { return GetBitmap("_16_LeadingPart"); } }
        internal static Icon _16_Light { get { return GetIcon("_16_Light"); } }
        internal static Bitmap _16_Loom { get { return GetBitmap("_16_Loom"); } }
        internal static Bitmap _16_Mark { get { return GetBitmap("_16_Mark"); } }
        internal static Bitmap _16_Nail { get { return GetBitmap("_16_Nail"); } }
        internal static Bitmap _16_Part { get { return GetBitmap("_16_Part"); } }
        internal static Bitmap _16_Plug { get { return GetBitmap("_16_Plug"); } }
        internal static Icon _16_RelaySingle { get { return GetIcon("_16_RelaySingle"); } }
        internal static Icon _16_Resistor { get { return GetIcon("_16_Resistor"); } }
        internal static Bitmap _16_Seal { get { return GetBitmap("_16_Seal"); } }
        internal static Bitmap _16_ShrinkTube { get { return GetBitmap("_16_ShrinkTube"); } }
        internal static Icon _16_SignalingDeviceSingle { get { return GetIcon("_16_SignalingDeviceSingle"); } }
        internal static Bitmap _16_Splice { get { return GetBitmap("_16_Splice"); } }
        internal static Bitmap _16_SurfaceProtection { get { return GetBitmap("_16_SurfaceProtection"); } }
        internal static Icon _16_SwitchSingle { get { return GetIcon("_16_SwitchSingle"); } }
        internal static Bitmap _16_Terminal { get { return GetBitmap("_16_Terminal"); } }
        internal static Bitmap _16_Terminator { get { return GetBitmap("_16_Terminator"); } }
        internal static Bitmap _16_Tie { get { return GetBitmap("_16_Tie"); } }
        internal static Bitmap _16_TwistedPair { get { return GetBitmap("_16_TwistedPair"); } }
        internal static Bitmap _16_Wire { get { return GetBitmap("_16_Wire"); } }
        internal static Icon _16_WireSymbol { get { return GetIcon("_16_WireSymbol"); } }
        internal static Bitmap _16_Wrap { get { return GetBitmap("_16_Wrap"); } }

        internal static Bitmap _32_2DSymbol { get { return GetBitmap("_32_2DSymbol"); } }
        internal static Icon _32_AccessoryList { get { return GetIcon("_32_AccessoryList"); } }
        internal static Bitmap _32_Applicator { get { return GetBitmap("_32_Applicator"); } }
        internal static Bitmap _32_Assembly { get { return GetBitmap("_32_Assembly"); } }
        internal static Bitmap _32_AttachedPart { get { return GetBitmap("_32_AttachedPart"); } }
        internal static Bitmap _32_Backshell { get { return GetBitmap("_32_Backshell"); } }
        internal static Bitmap _32_BraidedSleeving { get { return GetBitmap("_32_BraidedSleeving"); } }
        internal static Bitmap _32_Bundle { get { return GetBitmap("_32_Bundle"); } }
        internal static Bitmap _32_Cable { get { return GetBitmap("_32_Cable"); } }
        internal static Bitmap _32_CableInsulation { get { return GetBitmap("_32_CableInsulation"); } }
        internal static Bitmap _32_CableScreening { get { return GetBitmap("_32_CableScreening"); } }
        internal static Bitmap _32_CableStrainRelief { get { return GetBitmap("_32_CableStrainRelief"); } }
        internal static Bitmap _32_CableTwistedPair { get { return GetBitmap("_32_CableTwistedPair"); } }
        internal static Bitmap _32_CableWire { get { return GetBitmap("_32_CableWire"); } }
        internal static Icon _32_Capacitor { get { return GetIcon("_32_Capacitor"); } }
        internal static Icon _32_category_type_uncategorized { get { return GetIcon("_32_category_type_uncategorized"); } }
        internal static Bitmap _32_Clip { get { return GetBitmap("_32_Clip"); } }
        internal static Bitmap _32_ConnectableObject_v2 { get { return GetBitmap("_32_ConnectableObject_v2"); } }
        internal static Bitmap _32_Connector { get { return GetBitmap("_32_Connector"); } }
        internal static Icon _32_ConnectorSeal { get { return GetIcon("_32_ConnectorSeal"); } }
        internal static Bitmap _32_Device { get { return GetBitmap("_32_Device"); } }
        internal static Bitmap _32_DrawingFrame { get { return GetBitmap("_32_DrawingFrame"); } }
        internal static Bitmap _32_FlatCable { get { return GetBitmap("_32_FlatCable"); } }
        internal static Icon _32_FlexTubing { get { return GetIcon("_32_FlexTubing"); } }
        internal static Icon _32_Fuse { get { return GetIcon("_32_Fuse"); } }
        internal static Bitmap _32_Grommet { get { return GetBitmap("_32_Grommet"); } }
        internal static Bitmap _32_Harness { get { return GetBitmap("_32_Harness"); } }
        internal static Bitmap _32_Housing { get { return GetBitmap("_32_Housing"); } }
        internal static Bitmap _32_LabelLib { get { return GetBitmap("_32_LabelLib"); } }
        internal static Bitmap _32_LeadingPart { get { return GetBitmap("_32_LeadingPart"); } }
        internal static Icon _32_Light { get { return GetIcon("_32_Light"); } }
        internal static Bitmap _32_Loom { get { return GetBitmap("_32_Loom"); } }
        internal static Bitmap _32_Mark { get { return GetBitmap("_32_Mark"); } }
        internal static Bitmap _32_Nail { get { return GetBitmap("_32_Nail"); } }
        internal static Bitmap _32_Part { get { return GetBitmap("_32_Part"); } }
        internal static Bitmap _32_Plug { get { return GetBitmap("_32_Plug"); } }
        internal static Icon _32_RelaySingle { get { return GetIcon("_32_RelaySingle"); } }
        internal static Icon _32_Resistor { get { return GetIcon("_32_Resistor"); } }
        internal static Bitmap _32_Seal { get { return GetBitmap("_32_Seal"); } }
        internal static Bitmap _32_ShrinkTube { get { return GetBitmap("_32_ShrinkTube"); } }
        internal static Icon _32_SignalingDeviceSingle { get { return GetIcon("_32_SignalingDeviceSingle"); } }
        internal static Bitmap _32_Splice { get { return GetBitmap("_32_Splice"); } }
        internal static Bitmap _32_SurfaceProtection { get { return GetBitmap("_32_SurfaceProtection"); } }
        internal static Icon _32_SwitchSingle { get { return GetIcon("_32_SwitchSingle"); } }
        internal static Bitmap _32_Terminal { get { return GetBitmap("_32_Terminal"); } }
        internal static Bitmap _32_Terminator { get { return GetBitmap("_32_Terminator"); } }
        internal static Bitmap _32_Tie { get { return GetBitmap("_32_Tie"); } }
        internal static Bitmap _32_TwistedPair { get { return GetBitmap("_32_TwistedPair"); } }
        internal static Bitmap _32_Wire { get { return GetBitmap("_32_Wire"); } }
        internal static Icon _32_WireSymbol { get { return GetIcon("_32_WireSymbol"); } }
        internal static Bitmap _32_Wrap { get { return GetBitmap("_32_Wrap"); } }

        internal static Bitmap information { get { return GetBitmap("information"); } }

        internal static string lrs_recipe
        {
            get { return ResourceManager.GetString("lrs_recipe", resourceCulture); }
        }
    }
}
