// The rest of 020's SharedObjects. The Uvp files call, through this
// class, the shared types and instances that QUADATO.Harness.Common.Uvp.SharedObjects holds (020's
// DataCollectorPathItemInfo names that class directly); these members pass them on.
using System;
using System.Collections.Generic;
using System.Globalization;
using CommonShared = QUADATO.Harness.Common.Uvp.SharedObjects;

namespace QUADATO.Harness.Core.Uvp
{
    internal static partial class SharedObjects
    {
        public static Type UvpClassAttributeType => CommonShared.UvpClassAttributeType;
        public static Type UvpUvProcessorAttributeType => CommonShared.UvpUvProcessorAttributeType;
        public static Type DcAggregationFunctionsType => CommonShared.DcAggregationFunctionsType;
        public static object[] EmptyArrayObject => CommonShared.EmptyArrayObject;
        public static Type[] EmptyArrayType => CommonShared.EmptyArrayType;
        public static Type DoubleType => CommonShared.DoubleType;
        public static Type IntType => CommonShared.IntType;
        public static Type StringType => CommonShared.StringType;
        public static Type BooleanType => CommonShared.BooleanType;
        public static Type ColorType => CommonShared.ColorType;
        public static CultureInfo EnUsCulture => CommonShared.EnUsCulture;
        public static IEnumerable<Type> UvProcessorTypes => CommonShared.UvProcessorTypes;
    }
}
