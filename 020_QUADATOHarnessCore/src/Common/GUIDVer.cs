/*
 * Identifies a library part by a GUID string plus an integer version. The same identity is offered
 * as a struct (GUIDVer), a reference class (GUIDVerClass) and a reorderable list of the class.
 * GUIDVer and GUIDVerClass convert into each other. Both print as "guid_version" and parse that
 * form back. Both can compare while ignoring the revision part of the version, and that check is
 * delegated to PartVersion.SameMajorMinor. The remaining structs pair the identity with a part
 * name, variant, link type, placement or category, and each defines its own equality and hash
 * rules.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.MathLib.Utils;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Common
{
    /// <summary>
    /// Value-type part identity compared by GUID and version.
    /// </summary>
    [Serializable]
    [SerializedClass("guidver")]
    public struct GUIDVer
    {
        /// <summary>
        /// The empty identity has a null GUID and version 0; isEmpty and isValid both report it as
        /// unusable.
        /// </summary>
        public static readonly GUIDVer Empty = new GUIDVer(null, 0);

        [SerializedAttribute("guid")]
        public string GUID;
        [SerializedAttribute("ver")]
        public int Version;

        public GUIDVer(string guid, int version)
        {
            GUID = guid;
            Version = version;
        }

        /// <summary>
        /// Accepts a System.Guid and stores the string form produced by GuidUtils.GUIDtoString, so
        /// the GUID field is always held as text.
        /// </summary>
        public GUIDVer(Guid guid, int version)
            : this(GuidUtils.GUIDtoString(guid), version)
        {
        }

        public GUIDVer(Guid guid, PartVersion version)
            : this(guid, version.ToInt())
        {
        }

        /// <summary>
        /// Parses on every access; Guid.Parse throws for a null or malformed GUID string, including
        /// the Empty value.
        /// </summary>
        public Guid PartGuid
        {
            get { return Guid.Parse(GUID); }
        }

        /// <summary>
        /// Turns the packed integer version back into a PartVersion through PartVersion.FromInt.
        /// </summary>
        public PartVersion PartVersion
        {
            get { return PartVersion.FromInt(Version); }
        }

        /// <summary>
        /// GUID "g1" with version 5 gives "g1_5", the form that Parse reads back.
        /// </summary>
        public override string ToString()
        {
            return GUID + "_" + Version;
        }

        /// <summary>
        /// Splits on '_' and reads only the first two segments; input without a second segment
        /// throws an index error, and a non-numeric version makes int.Parse throw.
        /// </summary>
        public static GUIDVer Parse(string s)
        {
            string[] segs = s.Split('_');
            return new GUIDVer(segs[0], int.Parse(segs[1]));
        }

        /// <summary>
        /// A null GUID counts as 0, so Empty hashes to 0 ^ 0.
        /// </summary>
        public override int GetHashCode()
        {
            return (GUID == null ? 0 : GUID.GetHashCode()) ^ Version.GetHashCode();
        }

        public static bool operator ==(GUIDVer gv1, GUIDVer gv2)
        {
            if (gv1 == null && gv2 == null)
                return true;
            if (gv1 == null || gv2 == null)
                return false;

            return gv1.GUID == gv2.GUID && gv1.Version == gv2.Version;
        }

        public static bool operator !=(GUIDVer gv1, GUIDVer gv2)
        {
            return !(gv1 == gv2);
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            GUIDVer gv;
            try
            {
                gv = (GUIDVer)obj;
            }
            catch (Exception ex)
            {
                return false;
            }
            if (GUID == gv.GUID)
            {
                return Version == gv.Version;
            }
            else
                return false;
        }

        /// <summary>
        /// Overwrites this value's fields; on a struct this changes only the local copy it is
        /// called on.
        /// </summary>
        public void LoadFrom(GUIDVer gv)
        {
            GUID = gv.GUID;
            Version = gv.Version;
        }

        public bool isEmpty()
        {
            return string.IsNullOrEmpty(this.GUID);
        }

        /// <summary>
        /// Valid means a non-empty GUID and a version above zero; version 0 or negative fails even
        /// with a GUID.
        /// </summary>
        public bool isValid()
        {
            return !isEmpty() && (Version > 0);
        }

        /// <summary>
        /// compares only GUID and major & minor version. Best to use when comparing enumeration parts.
        /// </summary>
        public bool EqualsWithoutRevision(GUIDVer other)
        {
          // Needs equal GUID strings; the versions only need to match in major and minor according
          // to PartVersion.SameMajorMinor.
          return (GUID == other.GUID) && PartVersion.SameMajorMinor(Version, other.Version);
        }

    }

    #region GUID/Ver
    /// <summary>
    /// Reference-type form of GUIDVer, used where a mutable, nullable instance or list member is
    /// needed.
    /// </summary>
    [Serializable]
    [SerializedClass("guidvercls")]
    public class GUIDVerClass : IEquatable<GUIDVerClass>
    {
        [SerializedAttribute("guid")]
        public string GUID;
        [SerializedAttribute("ver")]
        public int Version;

        public static bool operator ==(GUIDVerClass gv1, GUIDVerClass gv2)
        {
            if ((object)gv1 == null && (object)gv2 == null)
                return true;
            if ((object)gv1 == null || (object)gv2 == null)
                return false;

            return gv1.GUID == gv2.GUID && gv1.Version == gv2.Version;
        }

        public static bool operator !=(GUIDVerClass gv1, GUIDVerClass gv2)
        {
            return !(gv1 == gv2);
        }

        /// <summary>
        /// A null instance, or one with no GUID, converts to GUIDVer.Empty and loses its version;
        /// otherwise both fields are copied.
        /// </summary>
        public static implicit operator GUIDVer(GUIDVerClass gc)
        {
            if ((gc == null) || (gc.GUID.IsNullOrEmpty()))
                return GUIDVer.Empty;
            else
                return new GUIDVer(gc.GUID, gc.Version);
        }

        /// <summary>
        /// Same "guid_version" format and failure cases as GUIDVer.Parse.
        /// </summary>
        public static GUIDVerClass Parse(string s)
        {
            string[] segs = s.Split('_');
            return new GUIDVerClass(segs[0], int.Parse(segs[1]));
        }

        public GUIDVerClass()
        {
        }

        public GUIDVerClass(string guid, int version)
        {
            this.GUID = guid;
            this.Version = version;
        }

        public GUIDVerClass(Guid guid, int version)
        {
            this.GUID = GuidUtils.GUIDtoString(guid);
            this.Version = version;
        }

        /// <summary>
        /// A missing version is stored as 0.
        /// </summary>
        public GUIDVerClass(Guid guid, int? version)
        {
            this.GUID = GuidUtils.GUIDtoString(guid);
            this.Version = version ?? 0;
        }

        public GUIDVerClass(GUIDVer gv)
        {
            LoadFrom(gv);
        }

        public GUIDVerClass(GenericPart p)
        {
            this.GUID = p.ID;
            this.Version = p.Version;
        }

        /// <summary>
        /// Parsed on each access; throws for a null or malformed GUID string.
        /// </summary>
        public Guid Guid { get { return Guid.Parse(this.GUID); } }

        public void LoadFrom(GUIDVer gv)
        {
            GUID = gv.GUID;
            Version = gv.Version;
        }

        public void LoadFrom(GUIDVerClass gv)
        {
            GUID = gv.GUID;
            Version = gv.Version;
        }

        /// <summary>
        /// compares only GUID and major & minor version. Best to use when comparing enumeration parts.
        /// </summary>
        public bool EqualsIgnoreRevision(GUIDVerClass other)
        {
            if (other == null)
                return false;
            else
                return (GUID == other.GUID) && PartVersion.SameMajorMinor(Version, other.Version);
        }

        /// <summary>
        /// Checks only the GUID; the version is ignored.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(this.GUID);
        }

        public GUIDVer ToStruct()
        {
            return new GUIDVer(GUID, Version);
        }

        public override string ToString()
        {
            return this.GUID + "_" + this.Version.ToString();
        }

        /// <summary>
        /// Combines the hash of the "guid_version" text with the version's hash, so equal GUID and
        /// version always hash equally.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode() ^ Version.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            GUIDVerClass gv;
            try
            {
                gv = (GUIDVerClass)obj;
            }
            catch (Exception ex)
            {
                return false;
            }
            if (GUID == gv.GUID)
            {
                return Version == gv.Version;
            }
            else
                return false;
        }

        /// <summary>
        /// IEquatable implementation
        /// </summary>
        public bool Equals(GUIDVerClass other)
        {
            // Typed equality used by List.Remove, Contains and IndexOf; a null argument gives
            // false.
            return (object)other != null && other.GUID == GUID && other.Version == Version;
        }
    }


    /// <summary>
    /// Editable, reorderable list of part identities; removal matches by value through IEquatable,
    /// not by reference.
    /// </summary>
    [Serializable]
    [SerializedClass("guidverlist")]
    public class GUIDVerList : List<GUIDVerClass>, IUpdatableReportable<GUIDVerClass>, IReordableReportable<GUIDVerClass>
    {
        public GUIDVerList()
        {
        }

        public GUIDVerList(IEnumerable<GUIDVerClass> items)
            : base(items)
        {

        }

        /// <summary>
        /// Appends a blank identity, with null GUID and version 0, and returns it so the caller can
        /// fill it in.
        /// </summary>
        public GUIDVerClass AddEmptyItem()
        {
            GUIDVerClass newitem = new GUIDVerClass();
            this.Add(newitem);
            return newitem;
        }

        public IEnumerable<GUIDVerClass> Iterator
        {
            get { return this; }
        }

        public void Delete(GUIDVerClass item)
        {
            this.Remove(item);
        }

        public event EventHandler DataChanged;

        public void OnDataChange()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        /// <summary>
        /// The index counts positions after the removal: with [A, B, C], MoveTo(2, A) removes A to
        /// give [B, C], then inserts at 2 to give [B, C, A].
        /// </summary>
        public void MoveTo(int index, GUIDVerClass what)
        {
            // Removes the first entry equal by GUID and version, which may be a different
            // instance; if nothing matches, the item is still inserted, so the list grows.
            this.Remove(what);
            this.Insert(index, what);
        }

    }
    #endregion

    /// <summary>
    /// Part name, identity and variant carried together; equality needs all four fields to match.
    /// </summary>
    public struct PartNameGuidver
    {
        public string Partname;
        public string GUID;
        public int Version;
        public string Variant;

        public PartNameGuidver(GenericPart ap) :
            this(ap.Name, ap.ID, ap.Version, ap.Variant)
        {
        }

        public PartNameGuidver(string pn, string guid, int version, string variant)
        {
            this.Partname = pn; this.GUID = guid; this.Version = version; this.Variant = variant;
        }

        public PartNameGuidver(string pn, GUIDVer gv)
        {
            this.Partname = pn; this.GUID = gv.GUID; this.Version = gv.Version; this.Variant = string.Empty;
        }

        /// <summary>
        /// Appends the formatted version in brackets only for versions above zero, otherwise only
        /// the part name is shown.
        /// </summary>
        public override string ToString()
        {
            return this.Partname + (this.Version > 0 ? " [" + Utils.Utils.GetVersionString(this.Version) + "]" : "");
        }

        /// <summary>
        /// Requires name, GUID, version and variant all to match; any other type is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            PartNameGuidver pg;
            object rr;
            if ((rr = obj) is PartNameGuidver)
            {
                pg = (PartNameGuidver)rr;
                return this.Partname == pg.Partname && this.GUID == pg.GUID && this.Version == pg.Version && this.Variant == pg.Variant;
            }
            else
                return false;
        }

        /// <summary>
        /// Hashes the GUID alone, which agrees with Equals because equal values share a GUID; a
        /// null GUID hashes to 1.
        /// </summary>
        public override int GetHashCode()
        {
            return GUID == null ? 1 : GUID.GetHashCode();
        }

        public GUIDVerClass ToGVCl()
        {
            return new GUIDVerClass(GUID, Version);
        }

        public GUIDVer ToGV()
        {
            return new GUIDVer(GUID, Version);
        }

    }
    /// <summary>
    /// Part identity plus link type and placement text; equality compares all three parts.
    /// </summary>
    public struct PartNameGuidverTypePlacement
    {
        public PartNameGuidver PartNameGuidVer;
        public LibEntities.Enums.LinkType Type;
        public string Placement;

        public PartNameGuidverTypePlacement(GenericPart ap, LibEntities.Enums.LinkType type)
            : this(ap.Name, ap.ID, ap.Version, ap.Variant, type, string.Empty)
        {
        }

        public PartNameGuidverTypePlacement(string pn, string guid, int version, string variant, LibEntities.Enums.LinkType type, string placement)
        {
            PartNameGuidVer = new PartNameGuidver(pn, guid, version, variant);
            Type = type;
            Placement = placement;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            PartNameGuidverTypePlacement pg;
            object r;
            if ((r = obj) is PartNameGuidverTypePlacement)
            {
                pg = (PartNameGuidverTypePlacement)r;
                return Placement.Equals(pg.Placement) && Type == pg.Type && PartNameGuidVer.Equals(pg.PartNameGuidVer);
            }
            else
                return false;
        }

        /// <summary>
        /// Weights the type by 17 and the placement by 31 before adding them to the part hash.
        /// </summary>
        public override int GetHashCode()
        {
            return PartNameGuidVer.GetHashCode() + 17 * Type.GetHashCode() + 31 * Placement.GetHashCode();
        }
    }
    #region other

    public struct PartNameMinorMajorVer
    {
        public string PartName;
        public int MinorVersion;
        public int MajorVersion;

        public PartNameMinorMajorVer(string partName, int minorVersion, int majorVersion)
        {
            this.PartName = partName;
            this.MinorVersion = minorVersion;
            this.MajorVersion = majorVersion;
        }
    }
    /// <summary>
    /// Wraps a placement string and compares instances by it.
    /// </summary>
    public class GenericPartPlacement
    {
        public string Placement;

        public GenericPartPlacement()
            : this(string.Empty)
        {
        }

        public GenericPartPlacement(string placement)
        {
            this.Placement = placement;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            GenericPartPlacement pg;

            if ((pg = obj as GenericPartPlacement) != null)
            {
                // A null placement and an empty one count as equal.
                if (Placement.IsNullOrEmpty() && pg.Placement.IsNullOrEmpty())
                    return true;
                else
                    return string.Equals(this.Placement, pg.Placement);
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            return Placement == null ? 1 : Placement.GetHashCode();
        }
    }

    #endregion


    /// <summary>
    /// Read-only view over a PartNameGuidver plus a category; the fields are readonly and exposed
    /// only through getters.
    /// </summary>
    public struct PartNameGuidVerCat
    {
        public string PartName { get { return _partNameGuidver.Partname; } }
        public string Variant { get { return _partNameGuidver.Variant; } }
        public string Guid { get { return _partNameGuidver.GUID; } }
        public int Version { get { return _partNameGuidver.Version; } }

        public CategoryType CategoryType { get { return _categoryType; } }

        readonly CategoryType _categoryType;
        readonly PartNameGuidver _partNameGuidver;

        public PartNameGuidVerCat(string partName, string variant, GUIDVer guidVer, CategoryType categoryType)
        {
            _partNameGuidver = new PartNameGuidver(partName, guidVer.GUID, guidVer.Version, variant);
            this._categoryType = categoryType;
        }

        public PartNameGuidVerCat(string partName, string variant, string guid, int version, CategoryType categoryType)
        {
            _partNameGuidver = new PartNameGuidver(partName, guid, version, variant);
            this._categoryType = categoryType;
        }
    }

    /// <summary>
    /// List of name and identity entries for reporting; DataChanged fires only when the owner calls
    /// OnDataChange.
    /// </summary>
    public class PartNameGuidverList : List<PartNameGuidver>, IReportable<PartNameGuidver>
    {
        public IEnumerable<PartNameGuidver> Iterator
        {
            get { return this; }
        }

        public event EventHandler DataChanged;

        public void OnDataChange()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }
    }
}
