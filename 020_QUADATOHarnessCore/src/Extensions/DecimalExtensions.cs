namespace QUADATO.Harness.Core.Extensions
{
    /// <summary>
    /// Formatting helpers for decimals.
    /// </summary>
    public static class DecimalExtensions
    {
		/// <summary>
		/// Prints out a decimal at full precision without trailing zeroes (e.g. unnecessary precision)
		/// </summary>
		/// <param name="num">decimal</param>
		/// <returns>String representation of a given decimal</returns>
		public static string ToStringWithoutTrailingZeroes(this decimal num)
		{
			// G29 uses up to 29 significant digits, covering decimal's full precision while
			// dropping trailing zeros, e.g. 1.500m prints as "1.5".
			return num.ToString("G29");
		}
        
    }
}
