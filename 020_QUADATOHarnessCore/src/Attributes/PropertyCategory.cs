/*
 * Holds the string keys for property-grid categories, each being the member name prefixed with
 * "pgc". Because they are const fields, the values are compiled into every assembly that uses
 * them, so changing one needs those callers rebuilt.
 */
namespace QUADATO.Harness.Core.Attributes
{
    public static class PropertyCategory
    {
        public const string Advanced = "pgcAdvanced";
        public const string Appearance = "pgcAppearance";
        public const string General = "pgcGeneral";
        public const string Properties = "pgcProperties";
        public const string AccessoryBalloon = "pgcAccessoryBalloon";
        public const string StyleSet = "pgcStyleSet";
    }
}
