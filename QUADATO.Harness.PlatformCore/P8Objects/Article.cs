// New file (issue 16): an article (part) placed on a platform function, as read from and written to the
// exchange file (017 ArticleWriter: PartNumber, PartVariant, Quantity, PartType, PartNumberType,
// HarnessGuid, SubsetLength, Index).
using System;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.PlatformCore.Enums;

namespace QUADATO.Harness.PlatformCore.P8Objects
{
    [Serializable]
    public class Article
    {
        /// <summary>
        /// The position of the article on its function (1 is the main article).
        /// </summary>
        public int Index { get; set; }

        public string PartNumber { get; set; }

        public string PartVariant { get; set; }

        public double Quantity { get; set; } = 1;

        public PlatformPartType PartType { get; set; }

        public PartAllocation PartNumberType { get; set; }

        /// <summary>
        /// The library part's guid on this side, when the article came from here.
        /// </summary>
        public string HarnessGuid { get; set; }

        /// <summary>
        /// The length for articles counted by length (wires, tubes); null otherwise.
        /// </summary>
        public ValueHolder SubsetLength { get; set; }

        /// <summary>
        /// Stable across imports: the part number, variant and index identify the article on its function.
        /// </summary>
        public string PersistentId => $"{PartNumber}|{PartVariant}|{Index}";

        public bool IsValid => !string.IsNullOrEmpty(PartNumber);

        public string GetName() => string.IsNullOrEmpty(PartVariant) ? PartNumber : PartNumber + " (" + PartVariant + ")";

        public Article Clone() => (Article)MemberwiseClone();

        public override string ToString() => GetName();
    }
}
