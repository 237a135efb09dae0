using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;

namespace QUADATO.Harness.Core.Library
{
    /// <summary>
    /// List of parts og old, new GUIDVers of all changed parts
    /// </summary>
    public class PartLinkChanges
    {
        /// <summary>
        /// The key is the old link (part name, variant, GUIDVer). The value holds the new link and
        /// how to resolve a conflict. A null NewLink marks an entry with no change.
        /// </summary>
        private readonly Dictionary<LinkChange, (LinkChange NewLink, ConflictResolution Resolution)> _items
            = new Dictionary<LinkChange, (LinkChange NewLink, ConflictResolution Resolution)>();

        /// <summary>
        /// Gets count of changed items
        /// </summary>
        public int Count
        {
            get
            {
                return _items.Count;
            }
        }

        /// <summary>
        /// Adds version change to stack
        /// </summary>
        /// <param name="partName"> partname </param>
        /// <param name="variant"> variant </param>
        /// <param name="previousGuid"> former GuidVer </param>
        /// <param name="newGuid"> new GuidVer </param>
        /// <param name="resolution"> how to resolve the conflict, may be "skip" for simple mapping of links </param>
        public void Add(string partName, string variant, GUIDVer previousGuid, GUIDVer newGuid, ConflictResolution resolution)
        {
            // The part name and variant are kept the same, and only the GUIDVer changes.
            this.Add(partName, variant, previousGuid, partName, variant, newGuid, resolution);
        }

        /// <summary>
        /// Adds version change to stack
        /// </summary>
        /// <param name="previousPartName">Former partname </param>
        /// <param name="previousVariant"> Former variant name </param>
        /// <param name="previousGuid"> Former GuidVer </param>
        /// <param name="newPartName">New partname </param>
        /// <param name="newVariant"> New variant name </param>
        /// <param name="newGuid"> New GuidVer </param>
        /// <param name="resolution"> how to resolve the conflict, may be "skip" for simple mapping of links </param>
        public void Add(string previousPartName, string previousVariant, GUIDVer previousGuid, string newPartName, string newVariant, GUIDVer newGuid, ConflictResolution resolution)
        {
            var prev = new LinkChange(
                previousPartName,
                previousVariant,
                previousGuid
            );
            var newLink = new LinkChange(
                newPartName,
                newVariant,
                newGuid
            );
            // A duplicate key would make Dictionary.Add throw. Instead the failure is reported and
            // the first entry is kept.
            if (this._items.ContainsKey(prev))
            {
                RedPillMod.Fail("john.smith", "Item with the same partname/variant/guidver already added", false);
                return;
            }
            this._items.Add(prev, (
                newLink,
                resolution
            ));
        }

        /// <summary>
        /// Adds an entry where no version change occurred
        /// </summary>
        /// <param name="partName"> partname </param>
        /// <param name="variant"> variant </param>
        /// <param name="previousGuid"> former GuidVer, is also used as new GuidVer, so is ignored </param>
        public void AddEmpty(string partName, string variant, GUIDVer previousGuid)
        {
            LinkChange prev = new LinkChange(
                partName,
                variant,
                previousGuid
            );
            if (this._items.ContainsKey(prev))
            {
                RedPillMod.Fail("john.smith", "Item with the same partname/variant/guidver already added", false);
                return;
            }
            // The Skip resolution with a null new link lets the linkEntry indexer fall back to its
            // second lookup.
            this._items.Add(prev, (null, ConflictResolution.Skip));
        }

        /// <summary>
        /// Checks if partname is changed (in order that new partid was done)
        /// </summary>
        /// <param name="guidVer"> GuidVer to check</param>
        /// <returns>true if the partname has changed</returns>
        public bool Contains(GUIDVer guidVer)
        {
            foreach (var item in _items)
            {
                // Lookups ignore the revision, so any revision of a stored GUIDVer counts as a
                // match.
                if (guidVer.EqualsWithoutRevision(item.Key.GuidVer))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the newly changed partid of a partname, identified by guidver
        /// </summary>
        /// <param name="guidVer"> guidver to check</param>
        /// <returns>A tuple containing the relevant <see cref="LinkChange"/> and <see cref="ConflictResolution"/> instructions</returns>
        public (LinkChange NewLink, ConflictResolution Resolution) this[GUIDVer guidVer]
        {
            get
            {
                // Single throws if no entry matches, or if more than one entry matches when the
                // revision is ignored. Call Contains first.
                return _items.Single(it => guidVer.EqualsWithoutRevision(it.Key.GuidVer)).Value;
            }
        }

        /// <summary>
        /// Gets the newly changed partid of a partname, identified by guidver
        /// </summary>
        /// <param name="linkEntry">linkEntry to get changed partname/variant from</param>
        /// <returns>newly changed partname</returns>
        public (LinkChange NewLink, ConflictResolution Resolution) this[GUIDVerLinkEntry linkEntry]
        {
            get
            {
                // The first lookup only returns a result for a real change: an entry with a new
                // link that is not marked Skip.
                var result = _items.SingleOrDefaultSafe(it => linkEntry.GuidVer.EqualsWithoutRevision(it.Key.GuidVer));
                if (result.Key != null && result.Value.NewLink != null && result.Value.Resolution != ConflictResolution.Skip)
                {
                    return result.Value;
                }

                // maybe link has returned back to the same arbitrary value
                return _items.FirstOrDefault(it => linkEntry.GuidVer.EqualsWithoutRevision(it.Key.GuidVer) && it.Key.PartName == linkEntry.PartName).Value;
            }
        }
    }

    /// <summary>
    /// Oref - new GUIDVer link
    /// </summary>
    public class LinkChange : System.IEquatable<LinkChange>
    {
        /// <summary>
        /// Part name of the link
        /// </summary>
        public readonly string PartName;

        /// <summary>
        /// Variant name of the link
        /// </summary>
        public readonly string Variant;

        /// <summary>
        /// GUIDVer of the link
        /// </summary>
        public readonly GUIDVer GuidVer;

        /// <summary>
        /// Gets partId of new, updated changer part
        /// </summary>
        public int Version { get => GuidVer.Version; }

        /// <summary>
        /// Gets GUID of new, updated changer part
        /// </summary>
        public string Guid { get => GuidVer.GUID; }

        /// <summary>
        /// Oref - new GUIDVer link
        /// </summary>
        /// <param name="partName"> partname </param>
        /// <param name="variant"> variant </param>
        /// <param name="guidVer"> refreshed GuidVer </param>
        public LinkChange(string partName, string variant, GUIDVer guidVer)
        {
            this.PartName = partName;
            this.Variant = variant;
            this.GuidVer = guidVer;
        }

        /// <inheritdoc/>
        public bool Equals(LinkChange other)
        {
            if (other == null)
            {
                return false;
            }

            // Equality is on all three fields with ordinal string comparison. Version and Guid
            // come from GuidVer, so they are not compared separately.
            return
                other.PartName == this.PartName &&
                other.Variant == this.Variant &&
                other.GuidVer == this.GuidVer;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // A null name or variant contributes 1 in place of its hash, so null fields still hash
            // consistently with Equals.
            return
                (this.PartName?.GetHashCode() ?? 1) * 31 +
                (this.Variant?.GetHashCode() ?? 1) * 71 +
                this.GuidVer.GetHashCode();
        }
    }
}
