using System;

namespace QUADATO.Harness.Common.Binding
{
    /// <summary>
    /// Marks a property shown as a column of a bound grid: column header (LRS name and namespace),
    /// order, width and the grid behaviour of the column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class ReportableAttribute : Attribute
    {
        public ReportableAttribute()
        {
        }

        public ReportableAttribute(string lrsName, string lrsNamespace)
        {
            LrsName = lrsName;
            LrsNamespace = lrsNamespace;
        }

        public ReportableAttribute(string lrsName, string lrsNamespace, int order) : this(lrsName, lrsNamespace)
        {
            Order = order;
        }

        public string LrsName { get; set; }

        public string LrsNamespace { get; set; }

        public int Order { get; set; }

        /// <summary>Column width in pixels; 0 lets the grid decide.</summary>
        public int Width { get; set; }

        public bool AllowEditing { get; set; }

        public bool AllowResize { get; set; } = true;

        public bool AllowSorting { get; set; } = true;

        public string ColumnImageName { get; set; }

        public string TooltipLrsName { get; set; }

        public string TooltipLrsNamespace { get; set; }

        /// <summary>The column header text in the current language (the property name when no LRS name is given).</summary>
        public string GetCaption(string propertyName)
        {
            return LrsName == null ? propertyName : LrsSystem.LRS.Instance[LrsNamespace, LrsName, LrsName];
        }
    }
}

namespace QUADATO.Harness.Common.Binding
{
    /// <summary>
    /// Marks the string property of a row model that names the grid style of its row (null: the default style).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ReportableRowStyleAttribute : Attribute
    {
    }
}

namespace QUADATO.Harness.Common.Binding
{
    /// <summary>A reportable column that is the tree column of a grid shown as a tree.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class ReportableTreeAttribute : ReportableAttribute
    {
        /// <summary>The column holds the tree (its cells are indented by level and can fold).</summary>
        public bool TreeColumn { get; set; }
    }

    /// <summary>Marks the bool property of a row model that tells whether its row's children are folded away.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ReportableCollapsedAttribute : Attribute
    {
    }
}
