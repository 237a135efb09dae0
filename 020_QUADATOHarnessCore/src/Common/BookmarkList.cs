/*
 * Holds the serializable records for bookmarked library parts and part names, together with lists
 * that copy and deduplicate them. A BookmarkItem is built from a GenericPart plus a library path,
 * and BookmarkList keeps such items. BookmarkList filters out entries whose GUID, version and
 * placement flag match one already stored, then raises ItemAdded for each entry it accepts.
 * PartnameValue compares by name, type and company. PartNameList builds those values from loose
 * arguments. Both lists copy their entries through Clone, so editing the copy's items leaves the
 * source list's items untouched.
 */
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Common
{
    /// <summary>
    /// One bookmarked part: its display name, identity (GUID and version), category, library path
    /// and whether it was placed graphically; each field persists under the short attribute name
    /// given.
    /// </summary>
    [Serializable]
    [SerializedClass("bookmark")]
    public class BookmarkItem
    {
        [SerializedAttribute("name")]
        public string Partname;
        [SerializedAttribute("guid")]
        public string GUID;
        [SerializedAttribute("ver")]
        public int Version;
        [SerializedAttribute("cat")]
        public CategoryType Category;
        [SerializedAttribute("path")]
        public string LibraryPath;
        [SerializedAttribute("pt")]
        public bool PlacedGraphically;

        /// <summary>
        /// The parameterless form leaves every field unset except Category, which starts as
        /// CategoryType.None.
        /// </summary>
        public BookmarkItem()
        {
            Category = CategoryType.None;
        }

        /// <summary>
        /// Copies the part's type, name, ID and version; the library path and placement flag come
        /// from the caller because the part does not supply them.
        /// </summary>
        public BookmarkItem(GenericPart ap, string libpath, bool placedGraphically)
        {
            this.Category = ap.PartType;
            Partname = ap.Name;
            GUID = ap.ID;
            Version = ap.Version;
            LibraryPath = libpath;
            this.PlacedGraphically = placedGraphically;
        }

        /// <summary>
        /// Drops everything except GUID and version, so two bookmarks that differ only in name,
        /// path or placement give equal GUIDVer values.
        /// </summary>
        public GUIDVer ToGV()
        {
            return new GUIDVer(this.GUID, this.Version);
        }

        /// <summary>
        /// Field-by-field copy; every field is a string, int, bool or enum, so the copy shares no
        /// mutable state with this item.
        /// </summary>
        public BookmarkItem Clone()
        {
            return new BookmarkItem()
            {
                Category = this.Category,
                Partname = Partname,
                GUID = GUID,
                Version = Version,
                LibraryPath = LibraryPath,
                PlacedGraphically = PlacedGraphically
            };
        }
    }
    /// <summary>
    /// Bookmark collection exposed for reporting; callers raise DataChanged themselves through
    /// OnDataChange, while ItemAdded fires from Add.
    /// </summary>
    [Serializable]
    [SerializedClass("bookmarklist")]
    public class BookmarkList : List<BookmarkItem>, IUpdatableReportable<BookmarkItem>, IReportableInc<BookmarkItem>
    {
        public IEnumerable<BookmarkItem> Iterator { get { return this; } }

        public event EventHandler DataChanged;

        public void OnDataChange()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        public void Delete(BookmarkItem what)
        {
            this.Remove(what);
        }


        public BookmarkItem AddEmptyItem()
        {
            return null;
        }

        public event EventHandler<EventArgs<BookmarkItem>> ItemAdded;
        private void OnItemAdded(BookmarkItem value)
        {
            if (ItemAdded != null)
                ItemAdded(this, new EventArgs<BookmarkItem>(value));
        }

        /// <summary>
        /// This hides rather than overrides List.Add, so only calls made through a BookmarkList
        /// reference get the duplicate check and the ItemAdded event; calls through a
        /// List&lt;BookmarkItem&gt; or IList reference bypass both.
        /// </summary>
        public new void Add(BookmarkItem value)
        {
            //avoid duplicities
            foreach (BookmarkItem item in this)
            {
                // Identity here is GUID, version and placement flag only: adding GUID "a", version
                // 3, placed false twice keeps one entry even if the names or library paths differ,
                // while the same part with placed true is kept as a second entry.
                if (item.GUID == value.GUID && item.Version == value.Version && item.PlacedGraphically == value.PlacedGraphically)
                    return;
            }
            base.Add(value);
            // Raised only after the item is actually stored; a rejected duplicate returns early
            // and fires nothing.
            OnItemAdded(value);
        }

        public BookmarkList Clone()
        {
            var clone = new BookmarkList();

            foreach (BookmarkItem item in this)
            {
                // Goes through the deduplicating Add, so the copy holds only the items that pass
                // the GUID, version and placement check.
                clone.Add(item.Clone());
            }

            return clone;
        }
    }
    /// <summary>
    /// Value type for a part name with its type and company; equality and hashing use all three
    /// fields.
    /// </summary>
    [Serializable]
    [SerializedClass("r2_partnameval")]
    public struct PartnameValue
    {
        [SerializedAttribute("name", true)]
        public string Name;
        [SerializedAttribute("typ")]
        public LibEntities.Enums.PartnameType Type;
        [SerializedAttribute("cmp")]
        public string Company;

        public PartnameValue(string name, LibEntities.Enums.PartnameType type, string company)
        {
            this.Name = name;
            this.Type = type;
            this.Company = company;
        }

        /// <summary>
        /// Hashes the concatenated text, so name "A", type 1, company "B" hash as the string "A1B".
        /// </summary>
        public override int GetHashCode()
        {
            return (this.Name + ((int)this.Type).ToString() + this.Company).GetHashCode();
        }

        public static bool operator ==(PartnameValue a, PartnameValue b)
        {
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;

            // Field-wise comparison of name, type and company.
            return a.Name == b.Name && a.Type == b.Type && a.Company == b.Company;
        }

        public static bool operator !=(PartnameValue a, PartnameValue b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Anything that is not a PartnameValue makes the cast throw, and that is reported as not
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            PartnameValue gv;
            try
            {
                gv = (PartnameValue)obj;
            }
            catch (Exception ex)
            {
                return false;
            }
            return gv == this;
        }

        /// <summary>
        /// Company "X" with name "N" gives "X [N]"; a null or empty name gives just "X".
        /// </summary>
        public string GetNameIdDisplayString()
        {
            string dispformat = string.Empty;
            if (!string.IsNullOrEmpty(Name))
                dispformat = " [" + Name + "]";

            return Company + dispformat;
        }

    }



    /// <summary>
    /// List of part-name values with a convenience Add that builds the struct from its three parts.
    /// </summary>
    [Serializable]
    [SerializedClass("partnamelist")]
    public class PartNameList : List<PartnameValue>
    {
        public void Add(string Name, LibEntities.Enums.PartnameType typ, string Company)
        {
            base.Add(new PartnameValue(Name, typ, Company));
        }

        /// <summary>
        /// Rebuilds each struct from its fields, so the copy holds its own entries.
        /// </summary>
        public PartNameList Clone()
        {
            var clone = new PartNameList();

            foreach (PartnameValue item in this)
            {
                clone.Add(item.Name, item.Type, item.Company);
            }

            return clone;
        }
    }

    public struct PartNameVariant
    {
        public string PartName;
        public string Variant;
        public PartNameVariant(string partName, string variant)
        {
            this.PartName = partName;
            this.Variant = variant;
        }
    }

    public struct PartGuidVariant
    {
        public string Guid;
        public string Variant;
        public PartGuidVariant(string guid, string variant)
        {
            this.Guid = guid;
            this.Variant = variant;
        }
    }
}
