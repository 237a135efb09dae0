// Members of the place holder: its records (value sets), its variables and
// the value of each variable in each record. The native object keeps them (the native-core stand-in's attributes).
using System.Collections.Generic;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.Graphics
{
    public partial class PlaceHolder
    {
        /// <summary>Whether the place holder shows the page's properties.</summary>
        public virtual unsafe bool ArePagePropertiesDisplayed
        {
            get { return Module1.GetAttribute(this.getHandle(), "ArePagePropertiesDisplayed", false); }
            set { Module1.SetAttribute(this.getHandle(), "ArePagePropertiesDisplayed", value); }
        }

        private unsafe T stored<T>(string strName) where T : class, new()
        {
            T value = Module1.GetAttribute<T>(this.getHandle(), strName, null);
            if (value == null)
            {
                value = new T();
                Module1.SetAttribute(this.getHandle(), strName, value);
            }
            return value;
        }

        private List<string> records => this.stored<List<string>>("Records");

        private List<string> variables => this.stored<List<string>>("Variables");

        private HashSet<string> changeableVariables => this.stored<HashSet<string>>("ChangeableVariables");

        private Dictionary<string, MultiLangString> values => this.stored<Dictionary<string, MultiLangString>>("Values");

        private static string valueKey(string strRecord, string strVariable) => strRecord + "\n" + strVariable;

        /// <summary>The names of the records (value sets), in the order they were added.</summary>
        public virtual List<string> GetRecordNames() => new List<string>(this.records);

        public virtual int NumberOfRecords => this.records.Count;

        /// <summary>Adds a record of the name; returns its index (an existing one's index when the name is taken).</summary>
        public virtual int AddRecord(string strRecord)
        {
            int index = this.FindRecord(strRecord);
            if (index < 0)
            {
                this.records.Add(strRecord);
                index = this.records.Count - 1;
            }
            return index;
        }

        /// <summary>Removes the record and its values.</summary>
        public virtual void DeleteRecord(string strRecord)
        {
            if (this.records.Remove(strRecord))
            {
                foreach (string strVariable in this.variables)
                {
                    this.values.Remove(valueKey(strRecord, strVariable));
                }
            }
        }

        /// <summary>The index of the record of the name; -1 for none.</summary>
        public virtual int FindRecord(string strRecord) => this.records.IndexOf(strRecord);

        /// <summary>The names of the variables, in the order they were added.</summary>
        public virtual List<string> VariableNames => new List<string>(this.variables);

        public virtual List<string> GetVariableNames() => this.VariableNames;

        public virtual int NumberOfVariables => this.variables.Count;

        /// <summary>Adds a variable of the name (not changeable); returns its index (an existing one's when taken).</summary>
        public virtual int AddVariable(string strVariable)
        {
            int index = this.FindVariable(strVariable);
            if (index < 0)
            {
                this.variables.Add(strVariable);
                index = this.variables.Count - 1;
            }
            return index;
        }

        /// <summary>Removes the variable and its values in every record.</summary>
        public virtual void DeleteVariable(string strVariable)
        {
            if (this.variables.Remove(strVariable))
            {
                this.changeableVariables.Remove(strVariable);
                foreach (string strRecord in this.records)
                {
                    this.values.Remove(valueKey(strRecord, strVariable));
                }
            }
        }

        /// <summary>The index of the variable of the name; -1 for none.</summary>
        public virtual int FindVariable(string strVariable) => this.variables.IndexOf(strVariable);

        /// <summary>The value of the variable in the record (empty when never set).</summary>
        public virtual MultiLangString GetValue(string strRecord, string strVariable)
        {
            MultiLangString value;
            return this.values.TryGetValue(valueKey(strRecord, strVariable), out value) ? value : new MultiLangString();
        }

        /// <summary>Sets the value of the variable in the record.</summary>
        public virtual void SetValue(string strRecord, string strVariable, MultiLangString value)
        {
            this.values[valueKey(strRecord, strVariable)] = value ?? new MultiLangString();
        }

        /// <summary>The value of the variable in the record, as text.</summary>
        public virtual string this[string strRecord, string strVariable] => this.GetValue(strRecord, strVariable).GetAsString();

        public partial class VariablesClass
        {
            /// <summary>The variable at the index.</summary>
            public Variable this[int index] => new Variable(this._placeHolder, this._placeHolder.variables[index]);
        }

        public partial class Variable
        {
            /// <summary>Whether the value of the variable may be changed when the macro is placed.</summary>
            public bool IsChangeable
            {
                get { return this._source.changeableVariables.Contains(this._name); }
                set
                {
                    if (value)
                    {
                        this._source.changeableVariables.Add(this._name);
                    }
                    else
                    {
                        this._source.changeableVariables.Remove(this._name);
                    }
                }
            }
        }
    }
}
