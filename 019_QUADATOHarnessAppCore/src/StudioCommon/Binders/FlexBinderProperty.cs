/*
 * Shows Property objects as Name and Value rows and copies edits back into them. A Name edit in
 * the form "name [unit class]" sets the property's unit class and gives it a default value for
 * that class. A Value edit parses the text into the property. If the property has an empty type,
 * the text is instead parsed into a new USER property whose definition and value holder are taken
 * over. When SetShortDate is on, the static ValueHolder.ParseDateShortForm is turned on only for
 * each parse.
 */
namespace QUADATO.Harness.AppCore.StudioCommon.Binders
{
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using QUADATO.Harness.AppCore.StudioCommon.Binders;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Primitives.Grids.FlexGrid;
    using QUADATO.Harness.Primitives.Grids;
    using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;

    public class FlexBinderProperty : FlexBinderPropertyBase<Property>
    {
        public FlexBinderProperty()
        {
            // Turns on the marker icon that the base class draws on unit-typed names.
            this._displayMarker = true;
        }
        protected override void SetRowData(Property data, Row R, RowData<Property> RD)
        {
            R[this._nameColIndex] = data.PropDef.GetLocalizedName();
            // Unit-typed values are stored as display strings. Other values are stored with the
            // definition's own data type, so the cell holds a typed value.
            if (data.IsUnitType)
            {
                R.DataType = typeof(string);
                R[this._valueColIndex] = data.ValueString();
            }
            else
            {
                R.DataType = data.PropDef.DataType;
                R[this._valueColIndex] =  data.ReturnValueByType();
            }
        }

        protected override RowData<Property> CreateNewRowData(Property D)
        {
            return new RowData<Property>(D, 0);
        }

        protected override Property GetPropertyFromRow(int row)
        {
            return base.GetUserData(row);
        }

        protected override void SetColumns()
        {
            Column newcol = this._grid.Cols.Add();
            newcol.Name = "Name";
            newcol.Caption = Singleton<LRS>.Instance["Name", "Name"];
            newcol.DataType = typeof(string);
            newcol.AllowEditing = true;
            // The base class reads the stored column indices when drawing cells and on selection
            // changes.
            this._nameColIndex = newcol.Index;

            newcol = this._grid.Cols.Add();
            newcol.Name = "Value";
            newcol.Caption = Singleton<LRS>.Instance["Value", "Value"];
            newcol.Width = 60;
            newcol.AllowEditing = true;
            this._valueColIndex = newcol.Index;
            // Runs before base.SetColumns, once both columns exist.
            this.AutosizeGrid();

            base.SetColumns();
        }

        protected override bool UpdateValue(Property data, string columnName, object value, int row, int col)
        {
            bool result = false;
            switch (columnName)
            {
                case "Name":
                    // A Name edit reports success even when no unit class is found. In that case
                    // ResolveUnitType has still stored the trimmed name.
                    if (this.ResolveUnitType(data, (string)value))
                    {
                        // Once a unit class is found, the Value cell of the current row shows the
                        // new default value right away.
                        this._grid[this._grid.Row, "Value"] = data.ValueString();
                        this._grid.Invalidate();
                        this._grid.Refresh();

                    }
                    break;
                case "Value":
                    if (!data.IsEmptyType)
                    {
                        // The static short-date flag is set just around the parse and cleared
                        // afterwards, so other parses are not affected.
                        if (this.SetShortDate)
                        {
                            ValueHolder.ParseDateShortForm = true;
                        }
                        result = data.Parse(value.ToString());
                        if (this.SetShortDate)
                        {
                            ValueHolder.ParseDateShortForm = false;
                        }
                    }
                    else
                    {
                        // Builds a USER property from the typed text, using this property's name,
                        // and then takes over its definition and value holder.
                        Property tempProp = Singleton<UnitClassHolder>.Instance.ParseCustomProperty(value.ToString(), data.PropDef.Name, PROP_TYPE.USER);
                        data.PropDef = tempProp.PropDef;
                        data.ValueHolder = tempProp.ValueHolder;
                        result = true;
                    }
                    if (!result)
                    {
                        // On a failed parse, the edited cell shows the property's current value
                        // text again.
                        this._grid[this._grid.Row, this._grid.Col] = data.ValueString();
                    }
                    // Only the Value case returns the parse result. All other columns fall through
                    // and return true.
                    return result;
                default:
                    result = true;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Example: "Span [X]" splits on '[' into "Span " and "X]". The last character is dropped,
        /// giving "X", which is compared with the localized name of each UNIT_CLASS. On a match,
        /// the name becomes "Span" and the class is set. Each class then gets a starting value:
        /// today's date, black, a move to the Value cell for BOOL, or a cleared value with the
        /// default unit. Text without brackets, or with no match, is stored trimmed as the whole
        /// name, and the method returns false.
        /// </summary>
        private bool ResolveUnitType(Property p, string name)
        {
            name = name.Trim();
            if (name.Contains("[") && name.EndsWith("]"))
            {
                string[] split = name.Split('[');
                string unitTypeName = split[1].Substring(0, split[1].Length - 1).Trim();

                // The unit is set to NONE whenever the brackets are present, even if no class name
                // matches.
                p.ValueHolder.UNIT = (int)UNIT.NONE;
                foreach (UNIT_CLASS uc in System.Enum.GetValues(typeof(UNIT_CLASS)))
                {
                    if (Singleton<LRS>.Instance.GetEnum<UNIT_CLASS>("Library", uc) == unitTypeName)
                    {
                        name = name.Split('[')[0].Trim();
                        p.PropDef.Name = name;
                        p.PropDef.Unit_Class = uc;
                        this._grid[this._grid.Row, this._grid.Col] = name;

                        if (uc == UNIT_CLASS.DATETIME)
                        {
                            if (this.SetShortDate)
                            {
                                ValueHolder.ParseDateShortForm = true;
                            }
                            p.ValueHolder = new ValueHolder(System.DateTime.Now.Date);
                            if (this.SetShortDate)
                            {
                                ValueHolder.ParseDateShortForm = false;
                            }
                        }
                        else if (uc == UNIT_CLASS.COLOR)
                        {
                            p.ValueHolder = new ValueHolder(System.Drawing.Color.Black);
                        }
                        else if (uc == UNIT_CLASS.BOOL)
                        {
                            // For BOOL, the value is left as it is and the selection moves to the
                            // cell on the right.
                            this._grid.Select(this._grid.Row, this._grid.Col + 1);
                        }
                        else
                        {
                            p.ValueHolder.Clear();
                            p.ValueHolder.UNIT = Core.Settings.Settings.GetUnits().GetDefaultUnit(uc);
                            p.SetUpStrVal();
                        }
                        return true;
                    }
                }
            }
            p.PropDef.Name = name;
            return false;
        }

        protected override string GetSortingIdentifier()
        {
            return this.ToString();
        }
    }
}
