using System;

namespace QUADATO.Harness.API.Common
{
    public static partial class Extensions
    {
        /// <summary>
        /// Converts between an API enum and the program's enum of the same meaning: the member of
        /// <typeparamref name="TResult"/> with the name of the given <typeparamref name="TSource"/> member.
        /// </summary>
        internal static class EnumExtension<TResult, TSource>
            where TResult : struct
            where TSource : struct
        {
            /// <exception cref="ArgumentException"><typeparamref name="TResult"/> has no member of that name.</exception>
            public static TResult ToEnum(TSource value)
            {
                return (TResult)Enum.Parse(typeof(TResult), value.ToString());
            }
        }
    }
}
