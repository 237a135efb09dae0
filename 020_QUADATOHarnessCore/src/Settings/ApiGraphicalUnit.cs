// The import-unit codes that Settings.GetImportScale switches on
// (CommonSettings.ImportUnit is an int). The numbers are those of the API's
// ApiImportUnit (018 casts ImportUnit to it): Meter 1, Millimeter 2, Inch 3, Foot 4, Centimeter 5.
// NANOMETER has no API counterpart: 0, a code that no settings editor or API call gives.
namespace QUADATO.Harness.Core.Settings
{
    public static class ApiGraphicalUnit
    {
        public const int NANOMETER = 0;
        public const int METER = 1;
        public const int MILIMETER = 2;
        public const int INCH = 3;
        public const int FEET = 4;
        public const int CENTIMETER = 5;
    }
}
