using QUADATO.Harness.MathLib.Extensions;
using System;

namespace QUADATO.Harness.ProjectCore.CableUnitGraph
{
    /// <summary>
    /// Strength of an edge used for ranking. More merged connections wins; then greater obesity;
    /// then greater length.
    /// </summary>
    public class EdgePower : ICloneable
    {
        public float Length { get; private set; }
        public double Obesity { get; private set; } // others are increasing power
        public int Count { get; private set; }      // number of increments of others

        public EdgePower()
        {
            Length = 0;
            Obesity = 0.0;
            Count = 0;
        }

        /// <summary>
        /// Creates new power
        /// </summary>
        /// <param name="length">Preffered edge length</param>
        /// <param name="obesity">Edge obesity</param>
        public EdgePower(float length, double obesity)
        {
            Length = length;
            Obesity = obesity;
            // A power built from an edge counts as one connection. A default power has Count 0, so
            // it loses on count to any constructed one.
            Count = 1;
        }

        /// <summary>
        /// Check is greater than function
        /// </summary>
        /// <param name="e1">First edge power</param>
        /// <param name="e2">Second edge power</param>
        /// <returns>Returns <see langword="true "/><code>if e1 edge power is more important</code>otherwise <see langword="false"/></returns>
        public static bool operator >(EdgePower e1, EdgePower e2)
        {
            //if already connected are more important 
            if (e1.Count > e2.Count)
            {
                // Count dominates: Count 3 with obesity 0 beats Count 2 with obesity 100.
                return true;
            }
            else if (e1.Count < e2.Count)
            {
                return false;
            }
            else
            {
                //if e1 has bigger obesity or e1 has valid obesity and not e2
                if (e1.Obesity.DoubleGreatWithEps(e2.Obesity) || (e1.Obesity.IsValid() && !e2.Obesity.IsValid()))
                {
                    return true;
                }
                //if obesity is equal check the length
                //if e2 has smaller obesity or e2 has invalid obesity  and e1 valid
                if (e2.Obesity.DoubleGreatWithEps(e1.Obesity) || (e2.Obesity.IsValid() && !e1.Obesity.IsValid()))
                {
                    return false;
                }

                if (e1.Length.FloatGreatWithEps(e2.Length) || (e1.Obesity.IsValid() && !e2.Obesity.IsValid()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Check is less than function
        /// </summary>
        /// <param name="e1">First edge power</param>
        /// <param name="e2">Second edge power</param>
        /// <returns>Returns <see langword="true "/><code>if e2 edge power is more important</code>otherwise <see langword="false"/></returns>
        public static bool operator <(EdgePower e1, EdgePower e2)
        {
            return e2 > e1;
        }
        /// <summary>
        /// Reversed order: a stronger power returns -1, so an ascending sort puts the most
        /// important edges first.
        /// </summary>
        public static int CompareTo(EdgePower e1, EdgePower e2)
        {
            if (e1 < e2)
            {
                return 1;
            }
            else if (e1 > e2)
            {
                return -1;
            }
            else
            {
                // case: where both infinity -> equal power
                // a inf b inf -> eqal
                return 0;
            }
        }

        /// <summary>
        /// Merges another power. Obesity is summed, ignoring invalid values; length takes the
        /// maximum; count goes up by one. Example: (length 5, obesity 2, count 1) plus (3, 1, 1)
        /// gives (5, 3, 2).
        /// </summary>
        public void Add(EdgePower pwr)
        {
            if (pwr.Obesity.IsValid())
            {
                Obesity += pwr.Obesity;
            }
             
            if(pwr.Length > Length)
            {
                Length = pwr.Length;
            }
            Count += 1;
        }
        /// <summary>
        /// Sums the lengths as well, and adds obesity without a validity check. Example: (5, 2, 1)
        /// plus (3, 1, 1) gives (8, 3, 2).
        /// </summary>
        public void AddWithLength(EdgePower pwr)
        {
            Obesity += pwr.Obesity;
            Length += pwr.Length;
            Count += 1;
        }
        public void SetLength(float len)
        {
            Length = len;
        }
        public int CompateTo(EdgePower ep)
        {
            return CompareTo(this, ep);
        }
        public object Clone()
        {
            return new EdgePower() { Length = this.Length, Obesity = this.Obesity, Count = this.Count };
        }
    }
}
