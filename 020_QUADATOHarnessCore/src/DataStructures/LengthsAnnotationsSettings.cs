/*
 * Persisted settings for length annotations: which lengths are annotated and the font used for
 * them.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.MathLib.Styling;
using System.Drawing;

namespace QUADATO.Harness.Core.DataStructures
{
    [SerializedClass("LengthsAnnotationsSettings")]
    public class LengthsAnnotationsSettings
    {
        [SerializedAttribute("DefaultLengthsAnnotationsVisibility")]
        public LengthAnnotationsVisibility LengthAnnotationsVisibility;
        
        [SerializedAttribute("LengthsAnnotationsFont")]
        public FlexFont FlexFont;
        
        public LengthsAnnotationsSettings()
        {
            LengthAnnotationsVisibility = LengthAnnotationsVisibility.FixedLengthsOnly;
            // Defaults are annotations for fixed lengths only and a Tahoma font of size 14 with
            // its Unit set to Percent.
            FlexFont = new FlexFont("Tahoma", 14) { Unit = FontSizeUnit.Percent };
        }

        public LengthsAnnotationsSettings Clone()
        {
            // Builds a new FlexFont property by property instead of sharing the reference, so
            // editing the copy's font leaves this instance untouched; any FlexFont member not
            // listed here gets the parameterless constructor's value, and a null FlexFont throws.
            return new LengthsAnnotationsSettings()
            {
                LengthAnnotationsVisibility = LengthAnnotationsVisibility,
                FlexFont = new FlexFont()
                {
                    FamilyName = this.FlexFont.FamilyName,
                    Size = this.FlexFont.Size,
                    Bold = this.FlexFont.Bold,
                    Italic = this.FlexFont.Italic,
                    Underlined = this.FlexFont.Underlined,
                    Unit = this.FlexFont.Unit
                }
            };
        }

    }
}
