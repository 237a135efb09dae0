/*
 * Describes one link from a part to another part version: the target's GUID, version, name and
 * variant, plus the link category, type, count, unit and placement, each written under a short
 * serialized key. The serializer hooks are empty except AfterDeserialize, which moves an integer
 * count into the fractional count. Equality compares the target by name, variant and major/minor
 * version rather than by GUID, and the hash uses only name and category.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Serialization.Interfaces;

namespace QUADATO.Harness.Core.Library
{
    [Serializable()]
    [SerializedClass("gvlinkentry")]
    public class GUIDVerLinkEntry : IFlexSerializable, ICustomSerializable, IEquatable<GUIDVerLinkEntry>
    {
        [SerializedAttribute("guid")]
        public string GUID;

        [SerializedAttribute("name")]
        public string PartName;

        [SerializedAttribute("variant")]
        public string Variant;

        [SerializedAttribute("ver")]
        public int Version;

        [SerializedAttribute("category")]
        public LinkCategory Category;

        [SerializedAttribute("type")]
        public LinkType Type;

        [SerializedAttribute("cntx")]
        public double Count_Unit;

        /// <summary>
        /// Integer count read under "cnt"; only AfterDeserialize uses it, copying it into
        /// Count_Unit.
        /// </summary>
        [SerializedAttribute("cnt")]
        private int __cnt;

        /// <summary>
        /// Stays -1 unless a constructor or the serializer sets another value.
        /// </summary>
        [SerializedAttribute("unt")]
        public int Unit = -1;

        /// <summary>
        /// Starts empty, but the constructors can store null; EqualsSpecial treats null and empty
        /// placements as equal.
        /// </summary>
        [SerializedAttribute("placement")]
        public string Placement = string.Empty;

        public GUIDVerLinkEntry()
        {
        }

        public GUIDVerLinkEntry(string guid, string partName, string variant, int version, LinkCategory category, LinkType type, double count_unit, int unit, string placement)
        {
            GUID = guid;
            PartName = partName;
            Version = version;
            Category = category;
            Type = type;
            Count_Unit = count_unit;
            Unit = unit;
            Variant = variant;
            Placement = placement;
        }

        /// <summary>
        /// GUID and version are both taken from gv; everything else is passed straight through.
        /// </summary>
        public GUIDVerLinkEntry(GUIDVer gv, string partName, string variant, LinkCategory category, LinkType type, double count_unit, int unit, string placement)
            : this(gv.GUID, partName, variant, gv.Version, category, type, count_unit, unit, placement)
        {
        }

        public GUIDVer GuidVer
        {
            // A new GUIDVer is built on every read, so changing it does not change this entry.
            get { return new GUIDVer(GUID, Version); }
        }

        public void BeforeDeserialize()
        {
        }

        public void AfterSerialize()
        {
        }

        public void BeforeSerialize()
        {
        }

        /// <summary>
        /// A "cnt" value wins only when no fractional count was read; for example cnt 3 with cntx 0
        /// gives Count_Unit 3.0, while cnt 3 with cntx 2.5 keeps 2.5.
        /// </summary>
        public void AfterDeserialize()
        {
            if (__cnt != 0 && Count_Unit == 0d)
            {
                Count_Unit = __cnt;
            }
        }

        /// <summary>
        /// Every field is written; no field is ever skipped.
        /// </summary>
        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }

        /// <summary>
        /// Plain equality compares everything EqualsSpecial can compare, counts and unit included,
        /// unlike EqualsSpecial's own default.
        /// </summary>
        public bool Equals(GUIDVerLinkEntry other)
        {
            return EqualsSpecial(other, false, false, false, false);
        }

        /// <summary>
        /// Unless a flag says otherwise, name, variant, category, count and unit, type and
        /// placement must match. The GUID is never compared.
        /// </summary>
        public bool EqualsSpecial(GUIDVerLinkEntry other, bool ignoreCounts = true, bool ignoreCategory = false, bool ignoreVariant = false, bool ignoreType = false)
        {
            if (other == null)
            {
                return false;
            }

            // Versions only need the same major/minor according to PartVersion.SameMajorMinor, so
            // two entries with the same name and differing minor-less revisions can be equal.
            return PartName == other.PartName
                   && (ignoreVariant || Variant == other.Variant)
                   && (ignoreCategory || Category == other.Category)
                   && (ignoreCounts || (Count_Unit == other.Count_Unit && Unit == other.Unit))
                   && PartVersion.SameMajorMinor(Version, other.Version)
                   && (ignoreType || Type == other.Type)
                   && (Placement == other.Placement || (string.IsNullOrEmpty(Placement) && string.IsNullOrEmpty(other.Placement)));
        }

        /// <summary>
        /// Uses part name and category, both of which Equals compares exactly.
        /// </summary>
        public override int GetHashCode()
        {
            return (PartName?.GetHashCode() ?? 1) + 91 * Category.GetHashCode();
        }

        /// <summary>
        /// Only the target identity changes; category, type, counts, unit and placement stay as
        /// they were.
        /// </summary>
        public void UpdateFromLinkChange(LinkChange change)
        {
            GUID = change.Guid;
            Version = change.Version;
            PartName = change.PartName;
            Variant = change.Variant;
        }
    }
}
