// The 3D objects of a platform panel project (layout spaces, enclosures, mounting
// panels, rails, ducts, and the placed devices in them) that the panel import (021 P8ImportPanel)
// places, kept by the designer in PlatformData.Function3Ds.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.PlatformCore.P8Objects
{
    [SerializedClass("p8f3d")]
    public class HpDFunction3D : IPersistentIdentifiable
    {
        [Serialized("fullObjectId")]
        public FullObjectId FullObjectId { get; set; }

        [Serialized("visibleName")]
        public string VisibleName { get; set; }

        /// <summary>
        /// The object's id in the panel project (parts placed from it keep it as ProPanelUniqueId).
        /// </summary>
        [Serialized("uniqueIdentifier")]
        public string UniqueIdentifier { get; set; }

        /// <summary>
        /// What the object is in the panel project (e.g. "Enclosure", "Terminal").
        /// </summary>
        [Serialized("componentType")]
        public string ComponentType { get; set; }

        /// <summary>
        /// The part number of the article the object shows.
        /// </summary>
        [Serialized("partNumber")]
        public string PartNumber { get; set; }

        public string PersistentId => UniqueIdentifier ?? FullObjectId?.ToString() ?? VisibleName;

        /// <summary>
        /// The part number of the article the object shows; null when it shows none.
        /// </summary>
        public string TryGetPartNumber() => string.IsNullOrEmpty(PartNumber) ? null : PartNumber;

        public override string ToString() => VisibleName;
    }

    /// <summary>
    /// A layout space of the panel project (the mounting layout of a cabinet).
    /// </summary>
    [SerializedClass("p8ls")]
    public class HpDLayoutSpace : HpDFunction3D
    {
    }

    /// <summary>
    /// An enclosure (cabinet) in a layout space.
    /// </summary>
    [SerializedClass("p8enc")]
    public class HpDEnclosure : HpDFunction3D
    {
        [Serialized("layoutSpace")]
        public P8Reference<HpDLayoutSpace> LayoutSpace { get; set; }
    }

    /// <summary>
    /// An item placed in a layout space, with its place there.
    /// </summary>
    [SerializedClass("p8encitem")]
    public class HpDEnclosureItem : HpDFunction3D
    {
        [Serialized("geometryCategory")]
        public ProPanelGeometryCategory GeometryCategory { get; set; }

        /// <summary>
        /// The layout space the item is in.
        /// </summary>
        [Serialized("layoutSpace")]
        public P8Reference<HpDLayoutSpace> LayoutSpace { get; set; }

        /// <summary>
        /// The enclosure the item is in; null for items outside any enclosure.
        /// </summary>
        [Serialized("enclosure")]
        public P8Reference<HpDEnclosure> Enclosure { get; set; }

        public string EnclosureID => Enclosure?.ReferenceId;

        /// <summary>The id of the layout space the item is in.</summary>
        public string LayoutSpaceId => LayoutSpace?.ReferenceId;

        /// <summary>Where the item's main handle stands in the layout space (invalid: not known).</summary>
        [Serialized("mainHandlePosition")]
        public Point3 MainHandlePosition { get; set; } = Point3.Invalid;

        /// <summary>The lower left back corner of the item's box in the layout space (invalid: not known).</summary>
        [Serialized("lowerLeftBackCorner")]
        public Point3 LowerLeftBackCorner { get; set; } = Point3.Invalid;

        /// <summary>
        /// The item's place in its layout space.
        /// </summary>
        [Serialized("transformationTerminal")]
        public Matrix4Transform TransformationTerminal { get; set; } = new Matrix4Transform(Matrix4.Identity);

        /// <summary>
        /// The enclosure's place in the layout space.
        /// </summary>
        [Serialized("transformationEnclosure")]
        public Matrix4Transform TransformationEnclosure { get; set; } = new Matrix4Transform(Matrix4.Identity);

        /// <summary>
        /// The article slot the item shows.
        /// </summary>
        [Serialized("articleIndex")]
        public int ArticleIndex { get; set; } = -1;
    }

    /// <summary>
    /// 3D objects of a panel project (the ones of a function's accessories, or the ones to import).
    /// </summary>
    [Serializable]
    public class HpDFunction3DList : List<HpDFunction3D>
    {
        public HpDFunction3DList()
        {
        }

        public HpDFunction3DList(IEnumerable<HpDFunction3D> functions) : base(functions)
        {
        }

        /// <summary>
        /// The 3D object of the accessory line: the item showing the line's article slot, else (when
        /// <paramref name="byPartNumber"/>) the first item with the article's part number.
        /// </summary>
        public HpDEnclosureItem GetMatchingFunction3D(AccessoryLine accessoryLine, bool byPartNumber)
        {
            var article = accessoryLine?.Article?.GetReference();
            if (article == null)
                return null;
            var items = this.OfType<HpDEnclosureItem>().ToList();
            return items.FirstOrDefault(i => i.ArticleIndex >= 0 && i.ArticleIndex == article.Index)
                   ?? (byPartNumber ? items.FirstOrDefault(i => string.Equals(i.PartNumber, article.PartNumber, StringComparison.OrdinalIgnoreCase)) : null);
        }
    }
}
