/*
 * Defines a serializable hatch-style appearance made of an ordered list of pattern lines and a
 * list of outlines, where every per-line setting is optional. A Pattern starts with two blank
 * lines and one blank outline, or is filled from a SegHatchConfig, which enables the first line
 * and, for a cross hatch, puts a copy turned a quarter turn into the second slot. Copies go
 * through CopyTo, which clones both lists element by element. GetNetPattern layers a second
 * pattern over a first, field by field, so any null field lets the first pattern's value show
 * through. Equality and hashing walk both lists, and the Scale methods rebuild set values in
 * place.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Appearance
{
    /// <summary>
    /// Persisted under the name "pattern"; the fields below carry their own serialized names, next
    /// to the _id, _version, _name and _preview fields this class inherits and sets in its
    /// constructors and CopyTo.
    /// </summary>
    [SerializedClassAttribute("pattern")]
    public class Pattern : AppearanceBase
    {
        #region Class

        /// <summary>
        /// Ordered list: its index is the slot that GetNetPattern merges between two patterns and
        /// that Equals compares pairwise.
        /// </summary>
        [SerializedAttribute("lines")]
        private List<PatternLine> _lines;
        [SerializedAttribute("outlines")]
        private List<PatternOutline> _outlines;

        /// <summary>
        /// Only the Color setter pushes this value into the lines and outlines, so lists assigned
        /// through Lines or Outlines afterwards keep their own colours.
        /// </summary>
        [SerializedAttribute("color")]
        private Color3 _color;

        #endregion

        /// <summary>
        /// Backing field for Empty, built on first read and returned on every later read.
        /// </summary>
        private static Pattern _empty = null;

        /// <summary>
        /// Leaves both lists null; each copy method calls CopyTo right after it, which fills them.
        /// </summary>
        private Pattern()
        {
        }

        /// <summary>
        /// A new identity: a fresh Guid and version 1.
        /// </summary>
        public Pattern(string name)
            : this(Guid.NewGuid(), 1, name)
        {
        }

        /// <summary>
        /// Guid.Parse throws FormatException when the text is not a valid Guid.
        /// </summary>
        internal Pattern(string id, int version, string name)
            : this(Guid.Parse(id), version, name)
        {
        }

        /// <summary>
        /// Every pattern built here starts with two lines and one outline whose fields are all null
        /// (unset) until a caller or the hatch constructor fills them.
        /// </summary>
        public Pattern(Guid id, int version, string name)
        {
            _id = id;
            _version = version;
            _name = name;

            _lines = new List<PatternLine>();
            _outlines = new List<PatternOutline>();

            _lines.Add(new PatternLine());
            _lines.Add(new PatternLine());
            _outlines.Add(new PatternOutline());
        }

        /// <summary>
        /// Starts from an empty name and the default slots, then turns slot 0 into an enabled line
        /// with the hatch's angle, spacing and width and a zero offset; slot 1 stays blank unless
        /// Cross is set.
        /// </summary>
        public Pattern(SegHatchConfig hatch) : this(string.Empty)
        {
            var l1 = _lines[0];
            l1.Angle = new ValueHolderLight(hatch.Angle, UNIT.METER);
            l1.Spacing = new ValueHolderLight(hatch.LinesDistance, UNIT.METER);
            l1.Offset = new ValueHolderLight(0.0f, UNIT.LENGTH_PERCENT);
            // Thickness keeps the unit of the hatch's width value instead of a fixed unit.
            l1.Thickness = new ValueHolderLight((float)hatch.LineWidth_VH.NumVal, hatch.LineWidth_VH.UNIT);
            l1.Enabled = true;

            if (hatch.Cross)
            {
                // Dropping the blank second slot and then appending keeps the list at two entries,
                // with the crossed line at index 1.
                _lines.Remove(_lines[1]);
                // Cloned so that giving the crossed line its own angle leaves l1 unchanged.
                var l2 = l1.Clone();
                // Turns by π/2 and wraps once past 2π; e.g. 5.0 + 1.571 = 6.571 > 6.283, which
                // gives about 0.288. A sum of exactly 2π is not wrapped.
                float angle = l2.Angle.Value.SIValue + (float)Math.PI / 2;
                if (angle > 2 * (float)Math.PI)
                    angle -= 2 * (float)Math.PI;
                l2.Angle = new ValueHolderLight(angle, UNIT.METER);
                _lines.Add(l2);
            }
        }

        #region Properties

        public Color3 Color
        {
            get { return _color; }
            set
            {
                _color = value;
                // Overwrites each line's and outline's own colour, including colours that differed
                // before.
                UpdateColor(_color);
            }
        }

        public List<PatternLine> Lines
        {
            get { return _lines; }
            // Stores the caller's list by reference, so later edits to that list show in this
            // pattern.
            set { _lines = value; }
        }

        public List<PatternOutline> Outlines
        {
            get { return _outlines; }
            set { _outlines = value; }
        }

        /// <summary>
        /// Every caller gets the same instance, with a fixed id, version 1 and the name "Empty"; a
        /// change made through one reader is seen by all later readers.
        /// </summary>
        public static Pattern Empty
        {
            get
            {
                if (_empty == null)
                    _empty = new Pattern("6A89CE6B-7880-4762-B6E5-01E447AAF3BE", 1, "Empty");
                return _empty;
            }
        }

        public override string ChunkName
        {
            get { return "Pattern"; }
        }

        #endregion

        #region Methods

        private void UpdateColor(Color3 color)
        {
            foreach (var l in _lines)
            {
                l.Color = color;
            }
            foreach (var l in _outlines)
            {
                l.Color = color;
            }
        }

        /// <summary>
        /// Gives pat this pattern's name, id and version, fresh lists of cloned lines and outlines,
        /// and a cloned preview. pat's old lists are replaced rather than edited, and a null target
        /// returns without change.
        /// </summary>
        public void CopyTo(Pattern pat)
        {
            if (pat == null) return;
            pat._name = _name;
            pat._id = _id;
            pat._version = _version;
            pat._lines = new List<PatternLine>();
            foreach (PatternLine l in _lines)
            {
                pat._lines.Add(l.Clone());
            }
            pat._outlines = new List<PatternOutline>();
            foreach (PatternOutline o in _outlines)
            {
                PatternOutline outline = o.Clone();
                pat._outlines.Add(outline);
            }

            // A null preview stays null through the null-conditional call.
            pat._preview = _preview?.Clone();
        }

        /// <summary>
        /// The clone keeps the source's id and version.
        /// </summary>
        public override object Clone()
        {
            var pat = new Pattern();
            CopyTo(pat);
            return pat;
        }

        /// <summary>
        /// Keeps the id and changes only the version, through IncrementVersion on the copy.
        /// </summary>
        public Pattern CloneAndIncrementVersion()
        {
            var pat = new Pattern();
            CopyTo(pat);
            pat.IncrementVersion();
            return pat;
        }

        /// <summary>
        /// Same content under a new identity: a new Guid and version 1.
        /// </summary>
        public Pattern CloneWithNewGuid()
        {
            var pat = new Pattern();
            CopyTo(pat);
            pat._id = Guid.NewGuid();
            pat._version = 1;
            return pat;
        }
        
        public static Pattern GetNetPattern(Pattern pat1, Pattern pat2)
        {
            var pat = new Pattern(pat1.Name+"_override_"+pat2.Name);

            int count = Math.Max(pat1.Lines.Count, pat2.Lines.Count);
            // Replaces the two default lines that the constructor added, so the result has exactly
            // count lines.
            pat.Lines = new List<PatternLine>(count);
            for (int i = 0; i < count; i++)
            {
                var line = new PatternLine();
                pat.Lines.Add(line);
                // Slots are read from a pattern when its list has that index; otherwise a blank
                // line stands in.
                var l1 = pat1.Lines.Count > i ? pat1.Lines[i] : new PatternLine();
                var l2 = pat2.Lines.Count > i ? pat2.Lines[i] : new PatternLine();
                // Enabled ends in a fallback to false, so it is never left unset; the other fields
                // stay null when both sources leave them null.
                line.Enabled = l2.Enabled ?? l1.Enabled ?? false;
                line.Angle = l2.Angle ?? l1.Angle;
                line.Spacing = l2.Spacing ?? l1.Spacing;
                line.Thickness = l2.Thickness ?? l1.Thickness;
                line.Offset = l2.Offset ?? l1.Offset;
                line.Color = l2.Color ?? l1.Color;
            }

            // Outlines merge the same way, with Baseline and OutlineType included.
            count = Math.Max(pat1.Outlines.Count, pat2.Outlines.Count);
            pat.Outlines = new List<PatternOutline>(count);
            for (int i = 0; i < count; i++)
            {
                var line = new PatternOutline();
                pat.Outlines.Add(line);
                var l1 = pat1.Outlines.Count > i ? pat1.Outlines[i] : new PatternOutline();
                var l2 = pat2.Outlines.Count > i ? pat2.Outlines[i] : new PatternOutline();
                line.Enabled = l2.Enabled ?? l1.Enabled ?? false;
                line.OutlineType = l2.OutlineType ?? l1.OutlineType;
                line.Baseline = l2.Baseline ?? l1.Baseline;
                line.Spacing = l2.Spacing ?? l1.Spacing;
                line.Thickness = l2.Thickness ?? l1.Thickness;
                line.Width = l2.Width ?? l1.Width;
                line.Height = l2.Height ?? l1.Height;
                line.Offset = l2.Offset ?? l1.Offset;
                line.Color = l2.Color ?? l1.Color;
            }
            return pat;
        }

        /// <summary>
        /// Unlike Clone, Copy yields a new id and version 1.
        /// </summary>
        public override AppearanceBase Copy()
        {
            return CloneWithNewGuid();
        }
        
        /// <summary>
        /// XOR of the line and outline hashes, so the order of the elements does not change the
        /// result, and two empty lists give 0.
        /// </summary>
        public override int GetHashCode()
        {
            int xorHash = 0;

            for (int i = 0; i < Lines.Count; ++i)
                xorHash ^= Lines[i].GetHashCode();

            for (int i = 0; i < Outlines.Count; ++i)
                xorHash ^= Outlines[i].GetHashCode();

            return xorHash;
        }

        /// <summary>
        /// Only the two lists are compared, pairwise by slot after the counts match; id, name,
        /// version and Color play no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            Pattern f = obj as Pattern;
            if (f == null || Lines.Count != f.Lines.Count || Outlines.Count != f.Outlines.Count)
                return false;

            for (int i = 0; i < Lines.Count; ++i)
            {
                if (!LinesMatch(Lines[i], f.Lines[i]))
                    return false;
            }

            for (int i = 0; i < Outlines.Count; ++i)
            {
                // The static object.Equals treats two nulls as equal and one null as unequal, and
                // otherwise calls PatternOutline.Equals.
                if (!Equals(Outlines[i], f.Outlines[i]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Two nulls match through the reference check and a single null fails. Otherwise the four
        /// measures are compared through their float conversion, so an unset value matches only an
        /// unset value.
        /// </summary>
        private static bool LinesMatch(PatternLine a, PatternLine b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a == null || b == null)
                return false;
            return a.Enabled == b.Enabled
                && a.Color == b.Color
                && (float?)a.Angle == (float?)b.Angle
                && (float?)a.Spacing == (float?)b.Spacing
                && (float?)a.Thickness == (float?)b.Thickness
                && (float?)a.Offset == (float?)b.Offset;
        }

        /// <summary>
        /// Only outlines change (their height and offset); lines are left as they are.
        /// </summary>
        public void ScaleH(float factor)
        {
            foreach (var o in Outlines)
            {
                o.ScaleH(factor);
            }
        }
    
        /// <summary>
        /// Each line and outline that has a thickness is scaled; unset thicknesses stay unset.
        /// </summary>
        public void ScaleThickness(float factor)
        {
            foreach (var l in Lines)
            {
                l.ScaleThickness(factor);
            }
            foreach (var o in Outlines)
            {
                o.ScaleThickness(factor);
            }
        }

        public void ScaleSpacing(float factor)
        {
            Lines.ForEach(l => l.ScaleSpacing(factor));
            Outlines.ForEach(o => o.ScaleSpacing(factor));
        }

        /// <summary>
        /// Lines have no width, so only outlines are scaled.
        /// </summary>
        public void ScaleWidth(float factor)
        {
            Outlines.ForEach(o => o.ScaleWidth(factor));
        }

        #endregion
    }

    /// <summary>
    /// One line slot of a pattern. Each field is nullable, and null means unset: GetNetPattern then
    /// takes the other pattern's value.
    /// </summary>
    [SerializedClassAttribute("pattern_line")]
    public class PatternLine
    {
        [SerializedAttribute("enabled")]
        private bool? _enabled;

        [SerializedAttribute("angle")]
        private ValueHolderLight? _angle;

        [SerializedAttribute("spacing")]
        private ValueHolderLight? _spacing;
        
        [SerializedAttribute("thickness")]
        private ValueHolderLight? _thickness;

        [SerializedAttribute("offset")]
        private ValueHolderLight? _offset;

        [SerializedAttribute("color")]
        private Color3? _color;

        public bool? Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public ValueHolderLight? Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        public ValueHolderLight? Spacing
        {
            get { return _spacing; }
            set { _spacing = value; }
        }

        public ValueHolderLight? Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }

        public ValueHolderLight? Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public Color3? Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// XORs Enabled, Color and the SI values of whichever measures are set; an unset measure
        /// adds nothing.
        /// </summary>
        public override int GetHashCode()
        {
            int xorHash = 0;

            xorHash ^= Enabled.GetHashCode();
            xorHash ^= Color.GetHashCode();

            if (Angle.HasValue)
                xorHash ^= Angle.Value.SIValue.GetHashCode();
            if (Enabled.HasValue)
                xorHash ^= Enabled.GetHashCode();
            if (Offset.HasValue)
                xorHash ^= Offset.Value.SIValue.GetHashCode();
            if (Spacing.HasValue)
                xorHash ^= Spacing.Value.SIValue.GetHashCode();
            if (Thickness.HasValue)
                xorHash ^= Thickness.Value.SIValue.GetHashCode();

            return xorHash;
        }
        
        /// <summary>
        /// Enabled and Color are assigned directly, each set measure is copied through its own
        /// Clone, and unset measures stay null.
        /// </summary>
        public PatternLine Clone()
        {
            PatternLine line = new PatternLine();
            line._enabled = _enabled;
            if (_angle.HasValue)
                line._angle = _angle.Value.Clone();
            if (_spacing.HasValue)
                line._spacing = _spacing.Value.Clone();
            if (_thickness.HasValue)
                line._thickness = _thickness.Value.Clone();
            if (_offset.HasValue)
                line._offset = _offset.Value.Clone();
            line._color = _color;

            return line;
        }

        public void Scale(float factor)
        {

        }

        /// <summary>
        /// Rebuilds the value from its SI value times factor and keeps its unit; e.g. an SI value
        /// of 0.002 scaled by 1.5 is rebuilt from 0.003.
        /// </summary>
        public void ScaleThickness(float factor)
        {
            if(_thickness.HasValue)
                _thickness = new ValueHolderLight(_thickness.Value.SIValue * factor, _thickness.Value.Unit);
        }

        /// <summary>
        /// Same rule as ScaleThickness, applied to the spacing.
        /// </summary>
        public void ScaleSpacing(float factor)
        {
            if(_spacing.HasValue)
                _spacing = new ValueHolderLight(_spacing.Value.SIValue * factor, _spacing.Value.Unit);
        }
    }

    /// <summary>
    /// One outline slot. It follows PatternLine's nullable, unset-means-inherit rule and adds a
    /// type, a baseline flag, a width and a height.
    /// </summary>
    [SerializedClassAttribute("pattern_outline")]
    public class PatternOutline
    {
        [SerializedAttribute("enabled")]
        private bool? _enabled;

        [SerializedAttribute("type")]
        private OutlineType? _outlineType;

        [SerializedAttribute("baseline")]
        private bool? _baseline;

        [SerializedAttribute("spacing")]
        private ValueHolderLight? _spacing;

        [SerializedAttribute("width")]
        private ValueHolderLight? _width;

        [SerializedAttribute("height")]
        private ValueHolderLight? _height;
        
        [SerializedAttribute("thickness")]
        private ValueHolderLight? _thickness;

        [SerializedAttribute("offset")]
        private ValueHolderLight? _offset;

        [SerializedAttribute("color")]
        private Color3? _color;

        public bool? Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public OutlineType? OutlineType
        {
            get { return _outlineType; }
            set { _outlineType = value; }
        }

        public bool? Baseline
        {
            get { return _baseline; }
            set { _baseline = value; }
        }

        public ValueHolderLight? Spacing
        {
            get { return _spacing; }
            set { _spacing = value; }
        }

        public ValueHolderLight? Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public ValueHolderLight? Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public ValueHolderLight? Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }

        public ValueHolderLight? Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public Color3? Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// XORs Color, Enabled, OutlineType and the SI values of the set measures; unset measures
        /// add nothing.
        /// </summary>
        public override int GetHashCode()
        {
            int xorHash = 0;

            xorHash ^= Color.GetHashCode();
            xorHash ^= Enabled.GetHashCode();


            if (Height.HasValue)
                xorHash ^= Height.Value.SIValue.GetHashCode();
            if (Offset.HasValue)
                xorHash ^= Offset.Value.SIValue.GetHashCode();
            xorHash ^= OutlineType.GetHashCode();
            if (Spacing.HasValue)
                xorHash ^= Spacing.Value.SIValue.GetHashCode();
            if (Thickness.HasValue)
                xorHash ^= Thickness.Value.SIValue.GetHashCode();
            if (Width.HasValue)
                xorHash ^= Width.Value.SIValue.GetHashCode();

            return xorHash;
        }

        /// <summary>
        /// Compares field by field and returns at the first difference; the measures go through
        /// their float conversion, so unset matches only unset.
        /// </summary>
        public override bool Equals(object obj)
        {
            var s = obj as PatternOutline;
            if (s == null)
                return false;

            if (s.Color != Color)
                return false;
            if (s.Enabled != Enabled)
                return false;
            if ((float?)s.Height != (float?)Height)
                return false;
            if ((float?)s.Offset != (float?)Offset)
                return false;
            if (s.OutlineType != OutlineType)
                return false;
            if ((float?)s.Spacing != (float?)Spacing)
                return false;
            if ((float?)s.Thickness != (float?)Thickness)
                return false;
            if ((float?)s.Width != (float?)Width)
                return false;

            return true;
        }

        /// <summary>
        /// Copies the flags, the type and the colour directly and clones each set measure.
        /// </summary>
        public PatternOutline Clone()
        {
            PatternOutline o = new PatternOutline();
            o._enabled = _enabled;
            o._outlineType = _outlineType;
            o._baseline = _baseline;
            if (_spacing.HasValue)
                o._spacing = _spacing.Value.Clone();
            if (_thickness.HasValue)
                o._thickness = _thickness.Value.Clone();
            if (_width.HasValue)
                o._width = _width.Value.Clone();
            if (_height.HasValue)
                o._height = _height.Value.Clone();
            if (_offset.HasValue)
                o._offset = _offset.Value.Clone();
            o._color = _color;

            return o;
        }

        /// <summary>
        /// Height and offset are scaled together, so the offset keeps its ratio to the height.
        /// </summary>
        public void ScaleH(float factor)
        {
            if (_height.HasValue)
                _height = new ValueHolderLight(_height.Value.SIValue * factor, _height.Value.Unit);
            if (_offset.HasValue)
                _offset = new ValueHolderLight(_offset.Value.SIValue * factor, _offset.Value.Unit);
        }
        public void ScaleThickness(float factor)
        {
            if (_thickness.HasValue)
                _thickness = new ValueHolderLight(_thickness.Value.SIValue * factor, _thickness.Value.Unit);
        }

        public void ScaleSpacing(float factor)
        {
            if (_spacing.HasValue)
                _spacing = new ValueHolderLight(_spacing.Value.SIValue * factor, _spacing.Value.Unit);
        }

        /// <summary>
        /// Unset width stays unset; a set width is rebuilt from its SI value times factor in its
        /// own unit.
        /// </summary>
        public void ScaleWidth(float factor)
        {
            if(_width.HasValue)
                _width = new ValueHolderLight(_width.Value.SIValue * factor, _width.Value.Unit);
        }
    }
}
