/*
 * Builds one shared table of 16-pixel icons for each ImageType, with a greyed-out copy of every
 * icon, and picks the right one for a grid line. The static constructor fills the table in two
 * steps: it lists the source images next to blank bitmaps, then draws a disabled rendering of each
 * source into the blank beside it. GetIcon turns the disabled and rapid choices into an array
 * index. GetIconForDataModel first maps a BaseLine to an ImageType by testing its runtime type and
 * import type, and returns null when no icon applies.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums;
using QUADATO.Harness.Designer.Properties;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public static class PlatformViewModel
    {
        static PlatformViewModel()
        {
            // Each array holds pairs laid out as [normal, disabled], and most add a second pair
            // for the rapid variant: [normal, disabled, rapid, rapid disabled]. Each odd slot
            // starts as an empty 16x16 bitmap and is painted by the loop below. Entries with only
            // one pair, such as TerminalStrip, Harness or Error, have no rapid slots.
            Icons = new Dictionary<ImageType, Bitmap[]>
            {
                {ImageType.Connector, new[] {
                    Resources._16_Connector, new Bitmap(16, 16),
                    Resources._16_RapidConnector.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.Terminal, new[] {
                    Resources._16_Terminal.ToBitmap(), new Bitmap(16, 16),
                    Resources._16_RapidTerminal.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.TerminalStrip, new[] {
                     Resources._16_TerminalStrip.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.ConnectableObject, new[] {
                    Resources._16_ConnectableObject.ToBitmap(), new Bitmap(16, 16),
                    Resources._16_RapidConnectableObject.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.SensorSwitchPushbutton, new[] {
                    Resources._16_SwitchSingle.ToBitmap(), new Bitmap(16, 16),
                    Resources._16_RapidSwitchSingle.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.RelayContactor, new[] {
                    Resources._16_RelaySingle.ToBitmap(), new Bitmap(16, 16),
                    Resources._16_RapidRelaySingle.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.SignalDevice, new[] {
                    Resources._16_SignalingDeviceSingle.ToBitmap(), new Bitmap(16, 16),
                    Resources._16_RapidSignalingDeviceSingle.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.Splice, new[] {
                    Resources._16_Splice.ToBitmap(), new Bitmap(16, 16),
                    Resources._16_RapidSplice.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.SafetyFuse, new[] {
                    Resources._16_Fuse.ToBitmap(), new Bitmap(16, 16),
                    Resources._16_RapidFuse.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.Capacitor, new[] {
                    Resources._16_Capacitor.ToBitmap(), new Bitmap(16, 16),
                    Resources._16_RapidCapacitor.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.Resistor, new[] {
                     Resources._16_Resistor.ToBitmap(), new Bitmap(16, 16),
                     Resources._16_RapidRezistor.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.Light, new[] {
                    Resources._16_Light.ToBitmap(), new Bitmap(16, 16),
                    Resources._16_RapidLight.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.Wire, new[] {
                    Resources._16_Wire.ToBitmap(), new Bitmap(16, 16),
                    Resources._16_RapidWire.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.CableWire, new[] {
                    Resources._16_CableWire.ToBitmap(), new Bitmap(16, 16),
                    Resources._16_RapidCableWire, new Bitmap(16, 16)}},
                {ImageType.Cable, new[] {
                    Resources._16_Cable.ToBitmap(), new Bitmap(16, 16),
                    Resources._16_RapidCable.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.FlatCable, new[] {
                    Resources._16_FlatCable.ToBitmap(), new Bitmap(16, 16),
                    Resources._16_RapidFlatCable.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.Harness, new[] {
                    Resources._16_Harness.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.Accessory, new[] {
                    Resources._16_LinkedPart.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.MainArticle, new[] {
                    Resources._16_PartNumber.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.Assembly, new[] {
                    Resources._16_Assembly.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.Error, new[] {
                    Resources.exclamation, new Bitmap(16, 16)}},
                {ImageType.Run, new[] {
                    Resources._16_ResolveTask.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.Replace, new[] {
                    Resources._16_Replace, new Bitmap(16, 16)}},
                {ImageType.Delete, new[] {
                    Resources._16_Delete, new Bitmap(16, 16)}},
                {ImageType.ReconnectWire, new[] {
                    Resources._16_ReconnectWire.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.ResolveChildren, new[] {
                     Resources._16_ResolveAll.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.ConnectionPoint, new[] {
                    Resources._16_Pin.ToBitmap(), new Bitmap(16, 16)}},
                {ImageType.ConnectionPointsGroup, new[] {
                    Resources._16_ConnPointGroup.ToBitmap(), new Bitmap(16, 16)}}
            };

            // Steps through each array two at a time, so every even slot is the source and the
            // following odd slot is its target. For a four-element array, i = 0 paints bitmaps[0]
            // greyed into bitmaps[1], and i = 2 paints bitmaps[2] into bitmaps[3]. Every array
            // must therefore have an even length, or bitmaps[i + 1] goes out of range.
            Icons.Values.ForEach(bitmaps =>
            {
                for (int i = 0; i < bitmaps.Length; i += 2)
                {
                    // The Graphics object draws into the blank bitmap in place, and the using
                    // block disposes it once that pair is done.
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmaps[i + 1]))
                        ControlPaint.DrawImageDisabled(g, bitmaps[i], 0, 0, Color.Transparent);
                }
            });
        }

        /// <summary>
        /// Filled once by the static constructor and read by every caller. The Bitmap objects
        /// handed out are the cached instances themselves, so a caller that disposes or changes one
        /// affects every later lookup.
        /// </summary>
        private static Dictionary<ImageType, Bitmap[]> Icons;

        /// <summary>
        /// Adds 1 for disabled and 2 for rapid. For example, disabled = true with isRapid = true
        /// gives index 3, the greyed rapid icon. An ImageType missing from the table throws
        /// KeyNotFoundException. isRapid = true on a two-element entry throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static Bitmap GetIcon(ImageType imageType, bool disabled, bool isRapid = false)
        {
            int index = disabled ? 1 : 0;
            if (isRapid)
                index = index + 2;

            return Icons[imageType][index];
        }

        /// <summary>
        /// A line that maps to ImageType.Error gets null rather than the exclamation icon, so
        /// callers must handle a missing image. The exclamation icon stays reachable only through
        /// GetIcon.
        /// </summary>
        public static Bitmap GetIconForDataModel(
            BaseLine baseLine, bool disabled, bool isRapid)
        {
            var imageType = GetImageType(baseLine);

            if (imageType == ImageType.Error)
                return null;

            return GetIcon(imageType, disabled, isRapid);
        }

        /// <summary>
        /// The type tests run in order and the first match wins. Because RemovedConnectionViewModel
        /// hands a ConnectionCeasedLine to a CeasedLine constructor, a ceased connection also stops
        /// at the CeasedLine test and yields Error.
        /// </summary>
        private static ImageType GetImageType(BaseLine baseLine)
        {
            #region Switch(dataModel)

            if (baseLine is AccessoryLine)
                return ImageType.Accessory;

            if (baseLine is MainArticleLine)
                return ImageType.MainArticle;

            if (baseLine is CeasedLine)
                return ImageType.Error;

            if (baseLine is PinParentLine)
                return ImageType.ConnectionPointsGroup;

            // A connection gets the cable-wire icon when IsCableConnection is set, and the plain
            // wire icon otherwise.
            if (baseLine is ConnectionLine connection)
            {
                if (connection.IsCableConnection)
                    return ImageType.CableWire;

                return ImageType.Wire;
            }

            if (baseLine is ObjectLine objectLine)
            {
                // Maps the object's import type to an icon kind. Node is shown with the Assembly
                // icon, and any import type not listed falls to Error, which GetIconForDataModel
                // turns into null.
                switch (objectLine.ImportType)
                {
                    case ImportType.Harness:
                        return ImageType.Harness;
                    case ImportType.Connector:
                        return ImageType.Connector;
                    case ImportType.Terminal:
                        return ImageType.Terminal;
                    case ImportType.ConnectableObject:
                        return ImageType.ConnectableObject;
                    case ImportType.SwitchPushButton:
                        return ImageType.SensorSwitchPushbutton;
                    case ImportType.SwitchRelay:
                        return ImageType.RelayContactor;
                    case ImportType.SwitchSignaling:
                        return ImageType.SignalDevice;
                    case ImportType.Splice:
                        return ImageType.Splice;
                    case ImportType.Capacitor:
                        return ImageType.Capacitor;
                    case ImportType.Resistor:
                        return ImageType.Resistor;
                    case ImportType.LightSource:
                        return ImageType.Light;
                    case ImportType.SafetyFuse:
                        return ImageType.SafetyFuse;
                    case ImportType.Node:
                        return ImageType.Assembly;
                    case ImportType.Cable:
                        return ImageType.Cable;
                    case ImportType.FlatCable:
                        return ImageType.FlatCable;
                    case ImportType.TerminalStrip:
                        return ImageType.TerminalStrip;
                    case ImportType.ConnectionPoint:
                        return ImageType.ConnectionPoint;
                    default:
                        return ImageType.Error;
                }
            }

            #endregion

            // Reached by any line that matches none of the type tests above.
            return ImageType.Error;
        }
    }

}
