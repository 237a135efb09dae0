// The typed DataSet that UnitClassHolder.Load reads the unit table
// into. Only the tables, columns and row
// accessors Load uses: UnitClasses(iUnitClass, nDataType, strUnitClass) and
// Units(iUnit, iUnitClass, dblRatio, strUnit). The data is the embedded Props/UnitManData.xml.
using System;
using System.Data;

namespace QUADATO.Harness.Core.Props
{
    public class UnitManDataSet : DataSet
    {
        /// <summary>
        /// Builds the two tables and registers them in the DataSet; no primary key, DataRelation or
        /// constraint is declared, so a Units row's iUnitClass is not checked against UnitClasses
        /// rows.
        /// </summary>
        public UnitManDataSet()
        {
            DataSetName = "UnitManDataSet";
            UnitClasses = new UnitClassesDataTable();
            Units = new UnitsDataTable();
            Tables.Add(UnitClasses);
            Tables.Add(Units);
        }

        public UnitClassesDataTable UnitClasses { get; }

        public UnitsDataTable Units { get; }

        public class UnitClassesDataTable : TypedTableBase<UnitClassesRow>
        {
            public UnitClassesDataTable() : base()
            {
                // DataSet.ReadXml maps elements to tables and columns by name, so TableName and
                // the column names must match the element names in the XML data exactly.
                TableName = "UnitClasses";
                Columns.Add("iUnitClass", typeof(int));
                Columns.Add("nDataType", typeof(int));
                Columns.Add("strUnitClass", typeof(string));
            }

            /// <summary>
            /// Makes every row this table creates a UnitClassesRow; TypedTableBase&lt;T&gt;
            /// enumerates by casting rows to T, so a plain DataRow here would fail that cast.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new UnitClassesRow(builder);

            /// <summary>
            /// Reports the row class to DataTable, which uses it when it creates typed row arrays.
            /// </summary>
            protected override Type GetRowType() => typeof(UnitClassesRow);
        }

        public class UnitsDataTable : TypedTableBase<UnitsRow>
        {
            public UnitsDataTable() : base()
            {
                TableName = "Units";
                Columns.Add("iUnit", typeof(int));
                Columns.Add("iUnitClass", typeof(int));
                Columns.Add("dblRatio", typeof(double));
                Columns.Add("strUnit", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new UnitsRow(builder);

            protected override Type GetRowType() => typeof(UnitsRow);
        }

        public class UnitClassesRow : DataRow
        {
            internal UnitClassesRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each accessor casts the stored value directly; a column left null holds DBNull, and
            /// the cast then throws InvalidCastException.
            /// </summary>
            public int iUnitClass => (int)this["iUnitClass"];
            public int nDataType => (int)this["nDataType"];
            public string strUnitClass => (string)this["strUnitClass"];
        }

        public class UnitsRow : DataRow
        {
            internal UnitsRow(DataRowBuilder builder) : base(builder) { }

            public int iUnit => (int)this["iUnit"];
            public int iUnitClass => (int)this["iUnitClass"];
            public double dblRatio => (double)this["dblRatio"];
            public string strUnit => (string)this["strUnit"];
        }
    }
}
