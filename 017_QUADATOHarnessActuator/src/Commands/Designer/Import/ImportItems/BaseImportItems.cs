/*
 * Defines the base shapes for rows read during import: each row is a flat list of strings mapped
 * onto public fields tagged with ImportItem, in ascending order of their index. Column names,
 * counts and field access all come from the reflection info that ImportItemReflectionManager
 * caches per concrete type. Subclasses only declare tagged string fields and their own validity
 * and id rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    public abstract class BaseImportItem
    {
        public string[] NeededCols
        {
            get { return ImportItemReflectionManager.GetItem(GetType()).NeededCols; }
        }

        public int FieldCount
        {
            get { return ImportItemReflectionManager.GetItem(GetType()).FieldCount; }
        }

        /// <summary>
        /// Position idx is the idx-th tagged field in ascending ImportItem index order, read or
        /// written through reflection; subclasses with non-string columns override this.
        /// </summary>
        public virtual string this[int idx]
        {
            get { return ImportItemReflectionManager.GetItem(GetType()).GetValue(this, idx); }
            set { ImportItemReflectionManager.GetItem(GetType()).SetValue(this, idx, value); }
        }

        /// <summary>
        /// Copies values by position; a row shorter than FieldCount leaves the remaining fields
        /// unchanged, and extra trailing values are ignored.
        /// </summary>
        public virtual void Load(IEnumerable<string> dataRow)
        {
            var lst = dataRow.ToList();
            for (var idx = 0; idx < FieldCount; idx++)
            {
                if (idx >= lst.Count) break;
                this[idx] = lst[idx];
            }
        }

        public virtual string[] ToStringArray()
        {
            var res = new string[FieldCount];
            for (var idx = 0; idx < FieldCount; idx++)
            {
                res[idx] = this[idx];
            }
            return res;
        }

        /// <summary>
        /// Empty unless a subclass has a second identifier, as cable wires do.
        /// </summary>
        public virtual string GetSpecialId() { return ""; }

        public abstract bool IsValid();

        public abstract string GetCommonId();
    }

    /// <summary>
    /// Library-based rows: columns 0 to 2 are ID, LIB and VAR, also persisted under the Serialized
    /// keys, and the row is valid only when ID and LIB hold non-whitespace text.
    /// </summary>
    public abstract class BaseLibImportItem : BaseImportItem
    {
        [ImportItem("ID", 0)]
        [Serialized("id")]
        public string Id = "";

        [ImportItem("LIB", 1)]
        [Serialized("lib")]
        public string LibId = "";

        [ImportItem("VAR", 2)]
        [Serialized("var")]
        public string VariantId = "";

        public override bool IsValid()
        {
            return !String.IsNullOrWhiteSpace(Id)
                && !String.IsNullOrWhiteSpace(LibId);
        }

        public override string GetCommonId()
        {
            return Id;
        }
    }

    /// <summary>
    /// Bundle rows whose name is read from the ID column at position 0.
    /// </summary>
    public abstract class BundleBaseImportItem : BaseImportItem
    {
        [ImportItem("ID", 0)]
        public string Name = "";

        public override bool IsValid()
        {
            return !String.IsNullOrWhiteSpace(Name);
        }

        public override string GetCommonId()
        {
            return Name;
        }
    }
}
