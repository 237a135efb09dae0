using System;

namespace QUADATO.Harness.Core.Attributes
{
    /// <summary>
    /// SettingsAttribute is used to mark items that can be edited in MainConfigDialog. 
    /// The properties of SettingsAttribute that describe the GroupName, DisplayName and ToolTip also support translation 
    /// which is marked in the default SettingsAttribute(because that is this class is derived from and Go to Definition is your friend).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class SettingsAttribute : EditableAttribute
    {
        // Indent level to be applied when drawing the control.
        private int _IndentLevel;

        // Whether or not to begin a new group for this item.
        private bool _BeginGroup = false;

        // AllowControlGroup is set to true by default to preserve the behavior for eSYSBuildEnum. But this is now configurable by the developer.
        // ResultsCfgDialog will have this property set to FALSE so that Enums are not put in a newly created group.
        private bool _AllowControlGroup = true;

        /// <summary>
        /// Constructor for SettingsAttribute
        /// </summary>
	    public SettingsAttribute() : base()
	    {
            // Zero means no indentation; only the value is stored here, its drawing unit is set
            // elsewhere.
            _IndentLevel = 0;
        }

        /// <summary>
        /// Indent level to be applied when drawing the control.
        /// </summary>
        public int IndentLevel
        {
            get
            {
                return _IndentLevel;
            }
            set
            {
                _IndentLevel = value;
            }
        }

        /// <summary>
        /// AllowControlGroup is set to true by default to preserve the behavior for eSYSBuildEnum. But this is now configurable by the developer.
        /// ResultsCfgDialog will have this property set to FALSE so that Enums are not put in a newly created group.
        /// </summary>
        public bool AllowControlGroup
        {
            get
            {
                return _AllowControlGroup;
            }
            set
            {
                _AllowControlGroup = value;
            }
        }

        /// <summary>
        /// Whether or not to begin a new group for this item.
        /// </summary>
        public bool BeginGroup
        {
            get
            {
                return _BeginGroup;
            }
            set
            {
                _BeginGroup = value;
            }
        }

        /// <summary>
        /// Whether this property should only be displayed in MainConfigDlg based on a BoolConverter's value.
        /// </summary>
        /// <devdoc>
        /// This flag is being introduced purely for readability and for ensuring that we don't confuse SettingsAttribute(or it's children) with other attributes that decide the behavior of a property.
        /// </devdoc>
        public bool ConditionalDisplay
        {
            // Defaults to false, so items are always shown unless this flag is set.
            get;
            set;
        }
    }
}
