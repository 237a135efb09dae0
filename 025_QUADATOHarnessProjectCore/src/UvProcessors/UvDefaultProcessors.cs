/*
 * Converts configured values from one input type to one output type, one processor class per
 * conversion pair, all derived from the shared UvProcessor base. Each class has a loosely typed
 * Process(object) that casts or type-tests its input and forwards to a strongly typed overload;
 * several of them turn any cast failure into UvProcessorProcessFailedException. Configuration sits
 * in protected fields exposed through properties marked UvProcessorSerialization, and most setters
 * assign first and then raise OnUvProcessorChanged carrying the freshly computed IsValid. The
 * lookup processors keep parallel arrays whose indices must stay aligned, scan them in order, and
 * fall back to a default (or its negation) when nothing matches. Clone builds a new instance and
 * copies any arrays, and GetControl builds the editor control for the processor.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

using System.Windows.Forms;
using C1.Win.C1FlexGrid;

using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Core.MultiLanguage;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Properties;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// The last two attribute arguments declare bool in and FlexColor out, the same pair as the
    /// typed Process overload; the other processors follow the same pattern.
    /// </summary>
    [UvpUvProcessor("BoolToColorUvProc", "BoolToColorUvProcName", "BoolToColorUvProcDescr", "Project", typeof(bool), typeof(FlexColor))]
    public class UvBoolToColorProcessor : UvProcessor
    {
        #region Members

        /// <summary>
        /// Returned unchanged by Process; both start as FlexColor.Invalid, so a new instance
        /// reports IsValid false until both colors are set.
        /// </summary>
        protected FlexColor _trueColor;
        protected FlexColor _falseColor;

        #endregion

        #region Constructor

        public UvBoolToColorProcessor()
            : base()
        {
            _trueColor = FlexColor.Invalid;
            _falseColor = FlexColor.Invalid;
        }

        #endregion

        #region Public

        public override UvProcessor Clone()
        {
            // Builds a fresh instance through the parameterless constructor, then overwrites its
            // Invalid defaults with this instance's two colors.
            return new UvBoolToColorProcessor
            {
                _trueColor = this._trueColor,
                _falseColor = this._falseColor
            };
        }

        public FlexColor Process(bool Value)
        {
            // No IsValid check happens here, so an unconfigured processor yields FlexColor.Invalid
            // for either input.
            return Value == true ? _trueColor : _falseColor;
        }
        #endregion

        #region Protected

        public override UvProcessorControl GetControl()
        {
            // The control is constructed around this processor and then given the same processor
            // through Initialize, in that order, before it is returned.
            BoolToColorControl control = new BoolToColorControl(this);
            control.Initialize(this);
            return control;
        }

        /// <summary>
        /// Unboxing a non-bool or a null Value throws InvalidCastException or
        /// NullReferenceException; either is replaced by UvProcessorProcessFailedException, so
        /// callers see a single failure type.
        /// </summary>
        public override object Process(object Value)
        {
            try
            {
                bool loValue = (bool)Value;
                return Process(loValue);
            }
            catch (Exception e)
            {
                throw new UvProcessorProcessFailedException();
            }
        }

        #endregion

        #region Properties

        [UvProcessorSerialization]
        public FlexColor TrueColor
        {
            get { return _trueColor; }
            // The field is assigned before the event is raised, so the IsValid value in the event
            // arguments reflects the new color.
            set
            {
                _trueColor = value;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }

        [UvProcessorSerialization]
        public FlexColor FalseColor
        {
            get { return _falseColor; }
            set
            {
                _falseColor = value;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }
        /// <summary>
        /// Both colors must be real choices, neither Zero nor Invalid; for example TrueColor set
        /// while FalseColor is still at its constructor default of Invalid gives false.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return _trueColor != FlexColor.Zero && _falseColor != FlexColor.Zero &&
                    _trueColor != FlexColor.Invalid && _falseColor != FlexColor.Invalid;
            }
        }

        #endregion
    }

    [UvpUvProcessor("BoolToStringUvProc", "BoolToStringUvProcName", "BoolToStringUvProcDescr", "Project", typeof(bool), typeof(string))]
    public class UvBoolToStringProcessor : UvProcessor
    {
        #region Members

        /// <summary>
        /// Empty means unset; the setters turn null into empty, so after any setter call these
        /// fields are non-null.
        /// </summary>
        protected string _trueString;
        protected string _falseString;

        #endregion

        #region Constructor

        public UvBoolToStringProcessor()
            : base()
        {
            _trueString = string.Empty;
            _falseString = string.Empty;
        }
        #endregion

        #region Public

        public override UvProcessor Clone()
        {
            return new UvBoolToStringProcessor
            {
                _trueString = this._trueString,
                _falseString = this._falseString
            };
        }

        public string Process(bool Value)
        {
            // An unset branch returns string.Empty: TrueString "On" with an empty FalseString maps
            // false to "".
            return Value == true ? _trueString : _falseString;
        }
        #endregion

        #region Protected

        public override UvProcessorControl GetControl()
        {
            BoolToStringControl stringControl = new BoolToStringControl(this);
            stringControl.Initialize(this);
            return stringControl;
        }

        /// <summary>
        /// Same wrapping as the color processor: any non-bool input, null included, ends in
        /// UvProcessorProcessFailedException.
        /// </summary>
        public override object Process(object Value)
        {
            try
            {
                bool loValue = (bool)Value;
                return Process(loValue);
            }
            catch (Exception e)
            {
                throw new UvProcessorProcessFailedException();
            }
        }

        /// <summary>
        /// Succeeds only if the base accepts Parameters and at least one of the two strings is
        /// non-empty afterwards; a remaining null field is then normalized to string.Empty so
        /// Process does not return null for that branch.
        /// </summary>
        protected override bool Initialize(string Parameters)
        {
            bool loRet = false;
            if(base.Initialize(Parameters) == true)
            {
                if (string.IsNullOrEmpty(_trueString) == true && string.IsNullOrEmpty(_falseString) == true)
                {
                    // Both strings empty means there is nothing to map, so initialization reports
                    // failure and leaves the fields untouched.
                    return loRet;
                }
                _trueString    = _trueString ?? string.Empty;
                _falseString   = _falseString ?? string.Empty;
                loRet = true;
            }
            return loRet;
        }

        #endregion

        #region Properties

        [UvProcessorSerialization]
        public string TrueString
        {
            get { return _trueString; }
            set
            {
                _trueString = value ?? string.Empty;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }

        [UvProcessorSerialization]
        public string FalseString
        {
            get { return _falseString; }
            set
            {
                _falseString = value ?? string.Empty;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }
        public override bool IsValid
        {
            // One configured string is enough: TrueString "Yes" with an empty FalseString is
            // valid, unlike the color processor, which needs both.
            get { return !string.IsNullOrEmpty(_trueString) || !string.IsNullOrEmpty(_falseString); }
        }

        #endregion
    }

    [UvpUvProcessor("ColorToBoolUvProc", "ColorToBoolUvProcName", "ColorToBoolUvProcDescr", "Project", typeof(FlexColor), typeof(bool))]
    public class UvColorToBoolProcessor : UvProcessor
    {
        #region Members

        /// <summary>
        /// Shared zero-length array used as the starting value, so a new instance has a non-null
        /// _colors without allocating.
        /// </summary>
        private static FlexColor[] _emptyFlexColorArray;
        protected bool _defaultValue;
        /// <summary>
        /// Colors that produce _defaultValue; every color not listed here produces the opposite.
        /// </summary>
        protected FlexColor[] _colors;

        #endregion

        #region Static Constructor

        static UvColorToBoolProcessor()
        {
            _emptyFlexColorArray = new FlexColor[0];
        }

        #endregion

        #region Constructor

        public UvColorToBoolProcessor()
            : base()
        {
            _colors = _emptyFlexColorArray;
        }
        #endregion

        #region Public

        public override UvProcessor Clone()
        {
            // Array.Clone gives the copy its own array, so element changes in one instance are not
            // seen by the other.
            return new UvColorToBoolProcessor
            {
                _defaultValue = this._defaultValue,
                _colors = this._colors.Clone() as FlexColor[]
            };
        }

        /// <summary>
        /// A membership test rather than a lookup: a hit returns _defaultValue and a miss returns
        /// its negation. Example: Colors {Red, Green} with DefaultValue true maps Green to true and
        /// Blue to false. A null or empty list throws instead of answering.
        /// </summary>
        public bool Process(FlexColor Value)
        {
            if(_colors == null || _colors.Length == 0)
            {
                throw new UvProcessorProcessFailedException();
            }
            foreach (FlexColor loColorIt in _colors)
            {
                if (Value == loColorIt)
                {
                    return _defaultValue;
                }
            }
            return !_defaultValue;
        }

        #endregion

        #region Protected

        public override UvProcessorControl GetControl()
        {
            ColorToBoolControl boolGridControl = new ColorToBoolControl(this);
            boolGridControl.Initialize(this);
            return boolGridControl;
        }

        /// <summary>
        /// FlexColor cast failures, a null Value included, are rethrown as
        /// UvProcessorProcessFailedException, and so is the empty-list exception raised by the
        /// typed overload.
        /// </summary>
        public override object Process(object Value)
        {
            try
            {
                FlexColor loValue = (FlexColor)Value;
                return Process(loValue);
            }
            catch(Exception e)
            {
                throw new UvProcessorProcessFailedException();
            }
        }

        /// <summary>
        /// Stops at the first Zero or Invalid entry; an empty list yields false. It relies on
        /// _colors being non-null, which the constructor and the Colors setter maintain.
        /// </summary>
        protected virtual bool ContainsInvalidColor()
        {
            int loCount = _colors.Length;
            for(int loI = 0; loI < loCount; loI++)
            {
                if(_colors[loI] == FlexColor.Zero || _colors[loI] == FlexColor.Invalid) 
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Properties

        [UvProcessorSerialization]
        public bool DefaultValue
        {
            get { return _defaultValue; }
            set
            {
                _defaultValue = value;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }

        [UvProcessorSerialization]
        public FlexColor[] Colors
        {
            get { return _colors; }
            // A null assignment becomes the shared empty array, keeping _colors non-null. A
            // non-null array is stored by reference, so later edits to the caller's array change
            // this processor too.
            set
            {
                if (value != null)
                {
                    _colors = value;
                }
                else
                {
                    _colors = SharedObjects.EmptyArrayFlexColor;
                }
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }

        public override bool IsValid
        {
            get
            {
                // Needs at least one color, the HelperMethods uniqueness check and no Zero or
                // Invalid entry; the null check comes first, and && short-circuits, so
                // ContainsInvalidColor never sees null.
                return _colors != null && _colors.Length > 0 && HelperMethods.AreItemsUnique(_colors) && !ContainsInvalidColor();
            }
        }

        #endregion
    }

    [UvpUvProcessor("ColorToStringUvProc", "ColorToStringUvProcName", "ColorToStringUvProcDescr", "Project", typeof(FlexColor), typeof(string))]
    public class UvColorToStringProcessor : UvProcessor
    {
        #region Members

        /// <summary>
        /// _strings and _colors are parallel: the string at index i is the output for the color at
        /// index i, so every add, remove and set has to keep both arrays the same length.
        /// </summary>
        protected string _defaultValue;
        protected string[] _strings;
        protected FlexColor[] _colors;

        #endregion

        #region Constructor

        public UvColorToStringProcessor()
            : base()
        {
            // Starts with empty, non-null arrays of equal length, which Process accepts (returning
            // the default) and IsValid rejects.
            _defaultValue = string.Empty;
            _colors = SharedObjects.EmptyArrayFlexColor;
            _strings = QUADATO.Harness.Common.Uvp.SharedObjects.EmptyArrayString;
        }
        #endregion

        #region Public

        public override UvProcessor Clone()
        {
            // Both parallel arrays are copied because SetString and SetColor write into them in
            // place.
            return new UvColorToStringProcessor
            {
                _defaultValue = this._defaultValue,
                _strings = this._strings.Clone() as string[],
                _colors = this._colors.Clone() as FlexColor[]
            };
        }

        public virtual bool AddColor(FlexColor Color, string String)
        {
            // A null or empty string is refused before either array changes, so a refused call
            // leaves the pair aligned. Duplicate colors are not checked here; IsValid's uniqueness
            // test is where they show up.
            if (string.IsNullOrEmpty(String))
            {
                return false;
            }
            _strings = HelperMethods.AddStringToArray(_strings, String);
            _colors = HelperMethods.AddItemsToArray(_colors, Color);
            OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            return true;
        }

        public virtual bool RemoveItem(int Index)
        {
            // Bounds are checked against _colors only, relying on both arrays having the same
            // length; the same index is then removed from both.
            if (Index < 0 || Index >= _colors.Length)
            {
                return false;
            }
            _strings = HelperMethods.RemoveStringFromArray(_strings, Index);
            _colors = HelperMethods.RemoveItemFromArray(_colors, Index);
            OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            return true;
        }

        public virtual bool SetString(string String, int Index)
        {
            if (_strings == null || Index < 0 || Index >= _strings.Length)
            {
                return false;
            }
            // Edits in place, so length and alignment stay unchanged; null becomes empty. Unlike
            // AddColor, an empty string is accepted here.
            _strings[Index] = String ?? string.Empty;
            OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            return true;
        }

        public virtual bool SetColor(FlexColor Color, int Index)
        {
            // FlexColor.Zero is refused, but Invalid is accepted and only surfaces later as
            // IsValid false.
            if (_colors == null || Color == FlexColor.Zero || Index < 0 || Index >= _colors.Length)
            {
                return false;
            }
            _colors[Index] = Color;
            OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            return true;
        }

        /// <summary>
        /// Unequal array lengths throw because colors could not be paired with strings. Otherwise
        /// the first matching color wins. Example: Colors {Red, Blue}, Strings {"Stop", "Go"},
        /// default "?" maps Blue to "Go" and Green to "?".
        /// </summary>
        public string Process(FlexColor Value)
        {
            if (_colors == null || _strings == null || _colors.Length != _strings.Length)
            {
                throw new UvProcessorProcessFailedException();
            }
            int loCount = _colors.Length;
            for (int loI = 0; loI < loCount; loI++)
            {
                if (Value == _colors[loI])
                {
                    return _strings[loI];
                }
            }
            return _defaultValue;
        }

        #endregion

        #region Protected

        public override UvProcessorControl GetControl()
        {
            ColorToStringControl stringControl = 
                new ColorToStringControl(this);
            stringControl.Initialize(this);
            return stringControl;
        }
     
        /// <summary>
        /// Cast failures, null included, and the length-mismatch exception all surface as a new
        /// UvProcessorProcessFailedException.
        /// </summary>
        public override object Process(object Value)
        {
            try
            {
                FlexColor loValue = (FlexColor)Value;
                return Process(loValue);
            }
            catch (Exception e)
            {
                throw new UvProcessorProcessFailedException();
            }
        }

        /// <summary>
        /// After the base step, initialization succeeds only when both arrays exist with equal
        /// length; empty arrays still pass here, unlike IsValid.
        /// </summary>
        protected override bool Initialize(string Parameters)
        {
            bool loRet = false;
            if (base.Initialize(Parameters) == true)
            {
                if (_colors != null && _strings != null && _colors.Length == _strings.Length)
                {
                    loRet = true;
                }
            }
            return loRet;
        }
        
        #endregion

        #region Properties

        [UvProcessorSerialization]
        public string DefaultValue
        {
            get { return _defaultValue; }
            set
            {
                if (_defaultValue != value)
                {
                    // Null is stored as string.Empty, keeping _defaultValue non-null for Process.
                    _defaultValue = value ?? string.Empty;
                    OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
                }
            }
        }

        [UvProcessorSerialization]
        public FlexColor[] Colors
        {
            get { return _colors; }
            set
            {
                // Assigning Colors alone can leave the two arrays with different lengths; Process
                // then throws until Strings is set to match.
                if (value != null)
                {
                    _colors = value;
                }
                else
                {
                    _colors = SharedObjects.EmptyArrayFlexColor;
                }
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }

        [UvProcessorSerialization]
        public string[] Strings
        {
            get { return _strings; }
            set
            {
                if(value != null)
                {
                    _strings = value ?? _strings;
                }
                else
                {
                    _strings = QUADATO.Harness.Common.Uvp.SharedObjects.EmptyArrayString;
                }
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }

        public override bool IsValid
        {
            get
            {
                // Requires at least one pair, equal lengths, no Zero or Invalid color and unique
                // colors; the default string may be empty.
                return _colors != null && _strings != null && _colors.Length > 0 &&_colors.Length == _strings.Length && 
                    !_colors.Contains(FlexColor.Zero) && !_colors.Contains(FlexColor.Invalid) &&
                    _defaultValue != null && HelperMethods.AreItemsUnique(_colors);
            }
        }

        #endregion
    }

    [UvpUvProcessor("DoubleToStringUvProc", "DoubleToStringUvProcName", "DoubleToStringUvProcDescr", "Project", typeof(double), typeof(string))]
    public class UvDoubleToStringProcessor : UvProcessor
    {
        #region Public

        public override object Process(object Value)
        {
            // Accepts a boxed float as well as a double and uses the default ToString for both;
            // anything else, null included, gives string.Empty rather than an exception.
            if (Value is double || Value is float)
            {
                return Value.ToString();
            }

            return string.Empty;
        }
                
        public override UvProcessor Clone()
        {
            return new UvDoubleToStringProcessor();
        }
                
        public string Process(Double Value)
        {
            // "F" is fixed-point with the current culture's default number of decimals, so 3.14159
            // becomes "3.14" when that default is two; the object overload's output is not
            // formatted this way.
            return Value.ToString("F");
        }
        
        #endregion

        #region Protected

        public override UvProcessorControl GetControl()
        {
            // The class has no fields, so the control is returned directly after construction.
            return new DoubleToStringControl(this);
        }
                
        #endregion

        #region Properties

        public override bool IsValid
        {
            // With nothing to configure, the processor is always valid.
            get { return true; }
        }

        #endregion
    }

    [UvpUvProcessor("IntToStringUvProc", "IntToStringUvProcName", "IntToStringUvProcDescr", "Project", typeof(int), typeof(string))]
    public class UvIntToStringProcessor : UvProcessor
    {
        #region Public

        public override object Process(object Value)
        {
            // Only a boxed int is converted; a long, a short or null gives string.Empty.
            if (Value is int)
            {
                return Value.ToString();
            }
            return string.Empty;
        }

        public override UvProcessor Clone()
        {
            return new UvIntToStringProcessor();
        }

        public string Process(int Value)
        {
            return Value.ToString();
        }

        #endregion

        #region Protected

        public override UvProcessorControl GetControl()
        {
            return new IntToStringControl(this);
        }

        #endregion

        #region Properties

        public override bool IsValid
        {
            get { return true; }
        }

        #endregion
    }

    [UvpUvProcessor("MultiLangStringToStringUvProc", "MultiLangStringToStringUvProcName", "MultiLangStringToStringUvProcDescr", "Project", typeof(MultiLangString), typeof(string))]
    public class UVMultiLangStringToStringProcessor : UvProcessor
    {
        #region Constructor

        public UVMultiLangStringToStringProcessor()
            : base()
        {
        }

        #endregion 

        #region Public 

        public override UvProcessor Clone()
        {
            return new UVMultiLangStringToStringProcessor();
        }

        #endregion 

        #region Protected 

        public override object Process(object Value)
        {
            // Any input that is not a MultiLangString, null included, returns null; otherwise the
            // result is whatever GetCurrent returns.
            MultiLangString loMLS = Value as MultiLangString;
            if(loMLS != null)
            {
                return loMLS.GetCurrent();
            }
            return null;
        }

        public override UvProcessorControl GetControl()
        {
            // The control is built without a reference to this processor, which has no settings.
            return new MultiLangStringToStringControl();
        }

        #endregion 

        #region Properties

        public override bool IsValid
        {
            get { return true; }
        }

        #endregion 
    }

    [UvpUvProcessor("PropertiesToStringUvProc", "PropertiesToStringUvProcName", "PropertiesToStringUvProcDescr", "Project", typeof(Property[]), typeof(string))]
    public class UVPropertiesToStringProcessor : UvProcessor
    {
        #region Members 

        /// <summary>
        /// Name of the property whose ValuesStringProperty is returned; empty means not configured.
        /// </summary>
        protected string _nameProperty;
        protected bool _caseSensitive;

        #endregion

        #region Constructor

        public UVPropertiesToStringProcessor()
            : base()
        {
            _nameProperty = string.Empty;
            _caseSensitive = false;
        }

        #endregion

        #region Public 

        public override UvProcessor Clone()
        {
            return new UVPropertiesToStringProcessor
            {
                _nameProperty = this._nameProperty,
                _caseSensitive = this._caseSensitive
            };
        }

        /// <summary>
        /// Returns the ValuesStringProperty of the first property whose name equals _nameProperty,
        /// or string.Empty when none does. Example: NameProperty "Color" with CaseSensitive false
        /// matches a property named "COLOR". A null array throws in the foreach; Process(object)
        /// filters that case out.
        /// </summary>
        public string Process(Property[] Value)
        {
            if(_nameProperty == null)
            {
                throw new UvProcessorProcessFailedException();
            }
            string loProp = _nameProperty;
            // string.Compare below is itself case-sensitive, so the case-insensitive mode works
            // only through these current-culture ToLower calls on both sides.
            if (_caseSensitive == false)
            {
                loProp = _nameProperty.ToLower();
            }

            foreach (Property prit in Value)
            {
                string loName = prit.PropertyName;
                if (_caseSensitive == false)
                {
                    loName = loName.ToLower();
                }
                int loCompareResult = string.Compare(loName, loProp);
                if (loCompareResult == 0)
                {
                    return prit.ValuesStringProperty;
                }
            }
            return string.Empty;
        }

        #endregion 

        #region Protected 

        public override object Process(object Value)
        {
            // A null Value yields null, like any other input that is not a property array.
            if (Value is Property[])
            {
                return Process(Value as Property[]);
            }
            return null;
        }

        public override UvProcessorControl GetControl()
        {
            return new PropertiesToStringControl(this);
        }

        #endregion

        #region Properties 

        [UvProcessorSerialization]
        public string NameProperty
        {
            get { return _nameProperty; }
            set
            {
                _nameProperty = value ?? string.Empty;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }

        [UvProcessorSerialization]
        public bool CaseSensitive
        {
            get { return _caseSensitive; }
            // Unlike NameProperty, this setter raises no change event; IsValid does not depend on
            // it.
            set
            {
                _caseSensitive = value;
            }
        }

        public override bool IsValid
        {
            // Only the name is checked; a lookup can still return empty at run time when no
            // property carries that name.
            get { return !string.IsNullOrEmpty(_nameProperty); }
        }

        #endregion 
    }

    [UvpUvProcessor("StringArrayToStringUvProc", "StringArrayToStringUvProcName", "StringArrayToStringUvProcDescr", "Project", typeof(string[]), typeof(string))]
    public class UvStringArrayToStringProcessor : UvProcessor
    {
        #region Members

        /// <summary>
        /// _concatenationString goes between elements, and _prefix and _suffix wrap the whole
        /// result. The constructor and setters keep all three non-null, which the length arithmetic
        /// in Process relies on.
        /// </summary>
        protected string _prefix;
        protected string _suffix;
        protected string _concatenationString;

        #endregion

        #region Constructor

        public UvStringArrayToStringProcessor()
            : base()
        {
            _prefix = string.Empty;
            _suffix = string.Empty;
            _concatenationString = string.Empty;
        }
        #endregion 

        #region Public 

        public override UvProcessor Clone()
        {
            return new UvStringArrayToStringProcessor
            {
                _prefix = this._prefix,
                _suffix = this._suffix,
                _concatenationString = this._concatenationString
            };
        }

        public string Process(string[] Value)
        {
            if (Value == null || Value.Length == 0)
            {
                // Null or empty input still produces prefix plus suffix: "[" and "]" give "[]".
                return _prefix + _suffix;
            }
            StringBuilder loSB = new StringBuilder(_prefix);
            // Appends the separator after every element, the last included, then trims one.
            // Example: prefix "[", separator ", ", suffix "]" and values {"a", "b"} build "[a, b,
            // ", the removal leaves "[a, b", and the suffix gives "[a, b]". A null element adds no
            // text but still gets a separator.
            foreach(string oStringIt in Value)
            {
                loSB.Append(oStringIt);
                loSB.Append(_concatenationString);
            }
            // Removes exactly one trailing separator starting at Length minus its length; an empty
            // separator removes nothing.
            loSB.Remove(loSB.Length - _concatenationString.Length, _concatenationString.Length);
            loSB.Append(_suffix);

            return loSB.ToString();
        }
 
        #endregion 

        #region Protected 

        public override object Process(object Value)
        {
            // Non-array input, null included, returns null rather than prefix plus suffix; only
            // the typed overload handles a null array.
            if (Value is string[])
            {
                return Process(Value as string[]);
            }
            return null;
        }

        public override UvProcessorControl GetControl()
        {
            StringArrayToStringControl concatenateControl = new StringArrayToStringControl(this);
            concatenateControl.Initialize(this);
            return concatenateControl;
        }
        
        #endregion 

        #region Properties

        [UvProcessorSerialization]
        public string Prefix
        {
            get { return _prefix; }
            // These three setters raise no change event; validity does not depend on them.
            set { _prefix = value ?? string.Empty; }
        }

        [UvProcessorSerialization]
        public string Suffix
        {
            get { return _suffix; }
            set { _suffix = value ?? string.Empty; }
        }

        [UvProcessorSerialization]
        public string ConcatenationString
        {
            get { return _concatenationString; }
            set { _concatenationString = value ?? string.Empty; }
        }

        public override bool IsValid
        {
            // Any prefix, suffix and separator, all empty included, is acceptable.
            get { return true; }
        }

        #endregion 
    }

    [UvpUvProcessor("StringToBoolUvProc", "StringToBoolUvProcName", "StringToBoolUvProcDescr", "Project", typeof(string), typeof(bool))]
    public class UvStringToBoolProcessor : UvProcessor
    {
        #region Members

        /// <summary>
        /// _Values lists the strings that yield _DefaultValue; other input yields its negation.
        /// </summary>
        protected bool _DefaultValue;
        protected string[] _Values;

        #endregion 

        #region Constructor

        public UvStringToBoolProcessor()
            : base()
        {
            _DefaultValue = false;
            _Values = QUADATO.Harness.Common.Uvp.SharedObjects.EmptyArrayString;
        }
        #endregion 

        #region Public 

        public override UvProcessor Clone()
        {
            return new UvStringToBoolProcessor
            {
                _DefaultValue = this._DefaultValue,
                _Values = this._Values.Clone() as string[]
            };
        }

        public bool Process(string value)
        {
            // Each entry's Match is called with the input; a non-empty input that any entry
            // matches gives _DefaultValue, and everything else gives the negation. EmptyIfNull
            // lets a null _Values act as an empty list. Example: Values {"yes", "y"} with
            // DefaultValue true gives true for "y" if Match accepts it, and false for "no".
            if (!value.IsNullOrEmpty() &&
                _Values.EmptyIfNull().Any(li => li.Match(value)))
                return _DefaultValue;
            return !_DefaultValue;
        }

        #endregion 

        #region Protected 

        public override UvProcessorControl GetControl()
        {
            return new StringToBoolControl(this);
        }

        public override object Process(object Value)
        {
            // The as cast turns a non-string Value into null, which reaches the typed overload;
            // nothing is wrapped into UvProcessorProcessFailedException here.
            return Process(Value as string);
        }

        /// <summary>
        /// Fails when no match strings remain after the base step, since every input would then
        /// give the negated default.
        /// </summary>
        protected override bool Initialize(string Parameters)
        {
            if (!base.Initialize(Parameters))
            {
                return false;
            }
            if(_Values == null || _Values.Length == 0)
            {
                return false;
            }
            return true;
        }

        #endregion 

        #region Properties

        [UvProcessorSerialization]
        public string[] Values
        {
            // The getter never hands out null. The setter ignores a null assignment and keeps the
            // previous list, yet still raises the change event.
            get { return _Values ?? new string[0]; }
            set
            {
                _Values = value ?? _Values;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }

        [UvProcessorSerialization]
        public bool DefaultValue
        {
            get { return _DefaultValue; }
            set
            {
                _DefaultValue = value;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }

        public override bool IsValid
        {
            // Needs at least one entry and the HelperMethods uniqueness check; empty entries are
            // not excluded.
            get { return _Values != null && _Values.Length > 0 && HelperMethods.AreItemsUnique(_Values); }
        }

        #endregion 
    }

    [UvpUvProcessor("StringToColorUvProc", "StringToColorUvProcName", "StringToColorUvProcDescr", "Project", typeof(string), typeof(FlexColor))]
    public class UvStringToColorProcessor : UvProcessor
    {
        #region Members

        /// <summary>
        /// _strings and _colors are parallel: a matched string at index i yields the color at index
        /// i, otherwise _defaultColor is used. The default starts as Invalid, so a new processor is
        /// not valid.
        /// </summary>
        protected FlexColor _defaultColor;
        protected string[] _strings;
        protected FlexColor[] _colors;

        #endregion 

        #region Constructor

        public UvStringToColorProcessor()
            : base()
        {
            _strings = QUADATO.Harness.Common.Uvp.SharedObjects.EmptyArrayString;
            _colors = SharedObjects.EmptyArrayFlexColor;
            _defaultColor = FlexColor.Invalid;
        }
        #endregion 

        #region Public 

        public override UvProcessor Clone()
        {
            return new UvStringToColorProcessor
            {
                _defaultColor = this._defaultColor,
                _strings = this._strings.Clone() as string[],
                _colors = this._colors.Clone() as FlexColor[]
            };
        }

        public FlexColor Process(string Value)
        {
            // Unequal array lengths throw first. The comparison is case-sensitive and the first
            // match wins. Example: Strings {"ok", "fail"}, Colors {Green, Red}, default Gray maps
            // "fail" to Red and "OK" to Gray.
            if (_colors == null || _strings == null || _colors.Length != _strings.Length)
            {
                throw new UvProcessorProcessFailedException();
            }

            int loCount = _strings.Length;
            for(int loI = 0; loI < loCount; loI++)
            {
                if(string.Compare(Value, _strings[loI], false) == 0)
                {
                    return _colors[loI];
                }
            }
            return _defaultColor;
        }

        public override object Process(object Value)
        {
            try
            {
                // Any object is turned into text with ToString, so a boxed 5 is compared as "5"; a
                // null Value fails with NullReferenceException, which becomes
                // UvProcessorProcessFailedException.
                string loValue = Value.ToString();
                return Process(loValue);
            }
            catch (Exception e)
            {
                throw new UvProcessorProcessFailedException();
            }
        }


        /// <summary>
        /// A string already present (case-sensitive) gets its color replaced rather than being
        /// added again, so this path adds no duplicate strings; only an unseen string grows both
        /// arrays. Example: adding ("ok", Blue) to {"ok" -&gt; Green} leaves one entry, now Blue.
        /// Null or empty strings are refused.
        /// </summary>
        public virtual bool AddString(string String, FlexColor Color)
        {
            if (string.IsNullOrEmpty(String))
            {
                return false;
            }

            int loCount = _strings.Length;
            for(int loI = 0; loI < loCount; loI++)
            {
                if (string.Compare(_strings[loI], String, false) == 0)
                {
                    _colors[loI] = Color;
                    OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
                    return true;
                }
            }

            _strings = HelperMethods.AddStringToArray(_strings, String);
            _colors = HelperMethods.AddItemsToArray(_colors, Color);
            OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            return true;
        }

        public virtual bool RemoveString(int Index)
        {
            if (Index < 0 || Index >= _strings.Length || _strings.Length == 0)
            {
                return false;
            }
            // The same index is removed from both arrays so they stay paired.
            _strings = HelperMethods.RemoveItemFromArray(_strings, Index);
            _colors = HelperMethods.RemoveItemFromArray(_colors, Index);
            OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            return true;
        }

        public virtual bool SetString(string String, int Index)
        {
            if (_strings == null || Index < 0 || Index >= _strings.Length)
            {
                return false;
            }
            // Accepts any string, so writing an existing value at another index creates a
            // duplicate that IsValid then rejects.
            _strings[Index] = String ?? string.Empty;
            OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            return true;
        }

        public virtual bool SetColor(FlexColor Color, int Index)
        {
            // Zero is refused, but Invalid is accepted.
            if (_colors == null || Color == FlexColor.Zero || Index < 0 || Index >= _colors.Length)
            {
                return false;
            }
            _colors[Index] = Color;
            OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            return true;
        }

        public virtual bool SetDefaultColor(FlexColor DefaultColor)
        {
            // Refuses Zero but accepts Invalid, while the DefaultColor property stores any value.
            if (DefaultColor != FlexColor.Zero)
            {
                _defaultColor = DefaultColor;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
                return true;
            }
            return false;
        }
 
        #endregion 

        #region Protected 

        public override UvProcessorControl GetControl()
        {
            StringToColorControl colorControl = 
                new StringToColorControl(this);
            colorControl.Initialize(this);
            return colorControl;
        }

        protected override bool Initialize(string Parameters)
        {
            return base.Initialize(Parameters);
        }

        protected override bool SetProperty(UvProcessorParameter Parameter)
        {
            return base.SetProperty(Parameter);
        }
        
        #endregion 

        #region Properties

        [UvProcessorSerialization]
        public FlexColor DefaultColor
        {
            get { return _defaultColor; }
            set
            {
                _defaultColor = value;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }

        [UvProcessorSerialization]
        public FlexColor[] Colors
        {
            get { return _colors; }
            set
            {
                // Null is stored as given here; Process then throws and IsValid returns false
                // until a non-null array of matching length is set.
                _colors = value;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }

        [UvProcessorSerialization]
        public string[] Strings
        {
            get { return _strings; }
            set
            {
                _strings = value;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(this.IsValid));
            }
        }

        public override bool IsValid
        {
            get
            {
                // Requires at least one pair, equal lengths, no Zero or Invalid color or default,
                // and unique strings; colors may repeat.
                return _strings != null && _colors != null && _strings.Length == _colors.Length && _strings.Length > 0 &&
                    !_colors.Contains(FlexColor.Zero) && !_colors.Contains(FlexColor.Invalid) && _defaultColor != FlexColor.Zero &&
                    _defaultColor != FlexColor.Invalid && HelperMethods.AreItemsUnique(_strings);
            }
        }

        #endregion 
    }
}
