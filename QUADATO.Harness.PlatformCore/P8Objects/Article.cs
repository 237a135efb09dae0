// An article (part) placed on a platform function, as read from and written to the
// exchange file (017 ArticleWriter: PartNumber, PartVariant, Quantity, PartType, PartNumberType,
// HarnessGuid, SubsetLength, Index).
using System;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.PlatformCore.P8Objects
{
    [SerializedClass("p8art")]
    public class Article : IPersistentIdentifiable, ICloneable
    {
        /// <summary>
        /// The slot of the article on its function (1 is the main article; -1 while not placed).
        /// </summary>
        [Serialized("index")]
        public int Index { get; set; }

        [Serialized("partNumber")]
        public string PartNumber { get; set; }

        [Serialized("partVariant")]
        public string PartVariant { get; set; }

        /// <summary>The article as the debug screens list it: part number, variant (when any) and quantity.</summary>
        public string DebuggerDisplay => PartNumber + (string.IsNullOrEmpty(PartVariant) ? "" : " / " + PartVariant) + " x" + Quantity;

        [Serialized("quantity")]
        public double Quantity { get; set; } = 1;

        [Serialized("partType")]
        public PlatformPartType PartType { get; set; }

        [Serialized("partNumberType")]
        public PartAllocation PartNumberType { get; set; }

        [Serialized("productSubGroup")]
        public ProductSubGroups ProductSubGroup { get; set; } = ProductSubGroups.Around;

        /// <summary>
        /// The occurrence (or pin id with guid) on this side that the article stands for.
        /// </summary>
        [Serialized("harnessGuid")]
        public string HarnessGuid { get; set; }

        /// <summary>
        /// The length for articles counted by length (wires, tubes); null otherwise.
        /// </summary>
        [Serialized("subsetLength")]
        public ValueHolder SubsetLength { get; set; }

        /// <summary>
        /// Stable across imports: the part number, variant and index identify the article on its function.
        /// </summary>
        public string PersistentId => $"{PartNumber}|{PartVariant}|{Index}";

        public bool IsValid => !string.IsNullOrEmpty(PartNumber);

        public string GetName() => string.IsNullOrEmpty(PartVariant) ? PartNumber : PartNumber + " (" + PartVariant + ")";

        /// <summary>
        /// Whether the article is one of the object's articles (017 ConverterBase.GetDataModel).
        /// </summary>
        public bool Match(P8ObjectBase dataObject) => dataObject != null && dataObject.Articles.Exists(a => a.PersistentId == PersistentId);

        /// <summary>
        /// An empty article in the same slot: written to the exchange file it clears the slot.
        /// </summary>
        public Article ToVoid() => new Article { Index = Index, PartNumber = string.Empty, PartVariant = string.Empty, Quantity = 0 };

        public Article Clone() => (Article)MemberwiseClone();

        object ICloneable.Clone() => Clone();

        public override string ToString() => GetName();
    }
}
