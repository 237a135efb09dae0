/*
 * Identifies a part by number, Dt and variant; the converter writes these as the number, deviceTag
 * and variant attributes.
 */
namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class Part
    {
        public string Number { get; private set; }
        public string Dt { get; private set; }
        public string Variant { get; private set; }

        public Part(string number, string dt, string variant)
        {
            Number = number;
            Dt = dt;
            Variant = variant;
        }
    }
}
