/*
 * XML form of SymbolDerivationSettings. The colours and line widths become child input elements,
 * and the patterns and visibility become enum attributes. The constructor wraps each setting, and
 * ToSymbolDerivationSettings unwraps the children through InputConvertor, casting them back to
 * FlexColor and ValueHolderLight.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.SymbolDerivation;
using QUADATO.Harness.MathLib.Styling;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)]
    public class SymbolDerivationSettingsInput : Input
    {
        public const string XMLId = "SymbolDerivationSettings";

        public SymbolDerivationSettingsInput()
        {
        }

        public SymbolDerivationSettingsInput(SymbolDerivationSettings settings)
        {
            VisibleLineColor = new ColorInput(settings.visibleLineColor);
            InvisibleLineColor = new ColorInput(settings.invisibleLineColor);
            // A width without a value is skipped, so the matching child stays null and no element
            // is written for it. The unit is cast to UNIT here and back to int inside
            // ValueHolderLightInput, so the stored number equals the original unit value.
            if (settings.visibleLineWidth.HasValue)
                VisibleLineWidth = new ValueHolderLightInput(settings.visibleLineWidth.Value.SIValue, (UNIT)settings.visibleLineWidth.Value.Unit);
            if (settings.invisibleLineWidth.HasValue)
                InvisibleLineWidth = new ValueHolderLightInput(settings.invisibleLineWidth.Value.SIValue, (UNIT)settings.invisibleLineWidth.Value.Unit);
            VisibleLinePattern = settings.visibleLinePattern;
            InvisibleLinePattern = settings.invisibleLinePattern;
            Visibility = settings.visibility;
        }

        public ColorInput VisibleLineColor { get; set; }
        public ColorInput InvisibleLineColor { get; set; }
        public ValueHolderLightInput VisibleLineWidth { get; set; }
        public ValueHolderLightInput InvisibleLineWidth { get; set; }

        /// <summary>
        /// Enum attributes are written by member name. Renaming an LPattern or HLRVisibility member
        /// changes that text, and the serializer then cannot read records that hold the old name.
        /// </summary>
        [XmlAttribute("visPattern")]
        public LPattern VisibleLinePattern { get; set; }

        [XmlAttribute("invisPattern")]
        public LPattern InvisibleLinePattern { get; set; }

        [XmlAttribute("visibility")]
        public HLRVisibility Visibility { get; set; }


        public SymbolDerivationSettings ToSymbolDerivationSettings()
        {
            return new SymbolDerivationSettings
            {
                visibleLineWidth = (ValueHolderLight)InputConvertor.ToObject(VisibleLineWidth, true),
                invisibleLineWidth = (ValueHolderLight)InputConvertor.ToObject(InvisibleLineWidth, true),
                visibleLinePattern = VisibleLinePattern,
                invisibleLinePattern = InvisibleLinePattern,
                visibleLineColor = (FlexColor)InputConvertor.ToObject(VisibleLineColor, true),
                invisibleLineColor = (FlexColor)InputConvertor.ToObject(InvisibleLineColor, true),
                visibility = Visibility
            };
        }
    }
}
