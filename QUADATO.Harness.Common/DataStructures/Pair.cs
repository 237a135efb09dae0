/*
 * Holds two mutable values with value equality: two pairs are equal when both First and Second are
 * equal by their types' default comparers, and the hash code mixes both.
 */
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Common.DataStructures
{
    /// <summary>
    /// Two values; equal when both values are equal.
    /// </summary>
    [Serializable]
    public class Pair<TFirst, TSecond> : IEquatable<Pair<TFirst, TSecond>>
    {
        public Pair()
        {
        }

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public TFirst First { get; set; }

        public TSecond Second { get; set; }

        /// <summary>
        /// Conversion is explicit only; it copies Key into First and Value into Second.
        /// </summary>
        public static explicit operator Pair<TFirst, TSecond>(KeyValuePair<TFirst, TSecond> pair)
        {
            return new Pair<TFirst, TSecond>(pair.Key, pair.Value);
        }

        public bool Equals(Pair<TFirst, TSecond> other)
        {
            return other != null && EqualityComparer<TFirst>.Default.Equals(First, other.First) && EqualityComparer<TSecond>.Default.Equals(Second, other.Second);
        }

        public override bool Equals(object obj)
        {
            // A null or non-pair argument makes the as-cast yield null, so the result is false.
            return Equals(obj as Pair<TFirst, TSecond>);
        }

        public override int GetHashCode()
        {
            // Multiplying First's hash by 397 before the XOR makes (a, b) and (b, a) hash
            // differently in general; a null member adds 0. Changing First or Second changes the
            // hash, so a pair should not change while it is a key in a hashed collection.
            return (EqualityComparer<TFirst>.Default.GetHashCode(First) * 397) ^ EqualityComparer<TSecond>.Default.GetHashCode(Second);
        }

        public override string ToString()
        {
            return "(" + First + ", " + Second + ")";
        }
    }
}
