/*
 * Maps values linearly between a source range [min1, max1] and a target range [min2, max2], in
 * both directions. For min1=0, max1=100, min2=0, max2=1, _k is 0.01: FromValue(50) gives 0.5, and
 * ToValue(0.5) gives 50.
 */
namespace QUADATO.Harness.AppCore.Bindings
{
    public class RangeConverter
    {
        readonly double _min1;
        readonly double _min2;
        readonly double _k;
        readonly double _kInv;

        public RangeConverter(double min1, double max1, double min2, double max2)
        {
            _min1 = min1;
            _min2 = min2;
            // The range widths are doubles, so equal min1 and max1 make _k infinite instead of
            // throwing.
            _k = (max2 - min2) / (max1 - min1);
            _kInv = 1 / _k;
        }

        public double FromValue(double value)
        {
            return _k * (value - _min1) + _min2;
        }

        public double ToValue(double value)
        {
            return _kInv * (value - _min2) + _min1;
        }
    }
}
