using System;

namespace QUADATO.Harness.Common
{
    public static class UnitExtension
    {
        /// <summary>
        /// The American wire gauge of a cross-section area in m² (the base unit area values are held in; "20", "1/0" for
        /// gauge 0, "2/0" for -1 ...),
        /// rounded to the nearest gauge.
        /// </summary>
        public static string CSAToAWGString(this float csa)
        {
            if (csa <= 0)
            {
                return string.Empty;
            }
            double d = Math.Sqrt(4.0 * csa * 1e6 / Math.PI);
            int n = (int)Math.Round(36 - 39 * Math.Log(d / 0.127, 92));
            return n > 0 ? n.ToString(System.Globalization.CultureInfo.InvariantCulture) : (1 - n) + "/0";
        }
    }
}
