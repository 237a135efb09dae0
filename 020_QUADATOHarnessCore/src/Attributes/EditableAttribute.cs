/*
 * Marks a property for editing and carries its display settings: name, description, category, unit
 * class, read-only flag, editor, options and lists of constraints and events. Every constructor
 * chains to the parameterless one for the defaults and then overwrites only the values it
 * receives. The attribute may appear once per property and is not inherited.
 */
using System;
using System.Reflection;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class EditableAttribute : Attribute
    {
        /// <summary>
        /// DefaultValue only describes -1 to tools that read it; the constructor assigns -1 itself.
        /// </summary>
        [System.ComponentModel.DefaultValue(-1)]
        public int Height { get; set; }
        private string _name;
        private string _description;
        private string _category;
        private bool _readOnly;
        private EditableOptions _options;
        private UNIT_CLASS _unitClass;
        private bool _maximize;

		/// <summary>
		/// Stellt die Eigenschaft für den Editor im UI Objektbrowser dar.
		/// </summary>
		private string _Editor;

        public EditableAttribute()
        {
			// These start as empty strings, whereas _category, Constraints, SendEvents and
			// RecieveEvents stay null unless set.
			_Editor = "";
			_name = "";
            _description = "";
            _options = EditableOptions.None;
            _unitClass = UNIT_CLASS.NONE;
            // The DefaultValue attributes do not assign anything, so LRSable true and Height -1
            // must be set here or they would be false and 0.
            LRSable = true;
            Height = -1;
        }

        /// <summary>
        /// Name only (the rest by named arguments); the category stays null as with the parameterless one.
        /// </summary>
        public EditableAttribute(string name) :
            this()
        {
            _name = name;
        }

        public EditableAttribute(string name, string description) :
            this()
        {
            _name = name;
            _description = description;
        }

        /// <summary>
        /// Each longer overload adds one positional argument; named arguments can still set any
        /// public property on top.
        /// </summary>
        public EditableAttribute(string name, string description, string category) :
            this()
        {
            _name = name;
            _description = description;
            _category = category;
        }

        public EditableAttribute(string name, string description, string category, UNIT_CLASS unitClass) :
            this()
        {
            _name = name;
            _description = description;
            _category = category;
            _unitClass = unitClass;
        }

        /// <summary>
        /// Apart from the ReadOnly property, this is the only way to set _readOnly, which otherwise
        /// stays false.
        /// </summary>
        public EditableAttribute(string name, string description, string category, UNIT_CLASS unitClass, bool readOnly) :
            this()
        {
            _name = name;
            _description = description;
            _category = category;
            _unitClass = unitClass;
            _readOnly = readOnly;
        }

        public bool Maximize
        {
            get { return _maximize; }
            set { _maximize = value; }
        }

        public EditableOptions Options
        {
            get { return _options; }
            set { _options = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }

        [Obfuscation]
        public string Editor
        {
            get { return _Editor; }
            set { _Editor = value; }
        }

        public UNIT_CLASS UnitClass
        {
            get { return _unitClass; }
            set { _unitClass = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool LRSable { get; set; }

        /// <summary>
        /// These arrays have no default and stay null when not given, so readers must allow for
        /// null.
        /// </summary>
        public string[] Constraints { get; set; }
        public string[] SendEvents { get; set; }
        public string[] RecieveEvents { get; set; }
    }
}
