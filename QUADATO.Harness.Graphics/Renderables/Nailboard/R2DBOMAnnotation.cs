using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>An accessory shown with a BOM balloon: the part it is (id, library key), its BOM number and how many (-1: not counted).</summary>
    public class BOMAccessoryRenderableEntry
    {
        public BOMAccessoryRenderableEntry(string idw, string libKey, string text, int quantity)
        {
            IDw = idw;
            LibKey = libKey;
            Text = text;
            Quantity = quantity;
        }

        public string IDw { get; }

        public string LibKey { get; }

        /// <summary>The accessory's BOM number.</summary>
        public string Text { get; }

        public int Quantity { get; set; }

        /// <summary>The balloon's text: the BOM number, with the count when counted.</summary>
        public string DisplayText => Quantity >= 0 ? Quantity + "x " + Text : Text;
    }

    /// <summary>The accessories of a BOM balloon, in display order.</summary>
    public class BOMAccessoryRenderableEntryList : List<BOMAccessoryRenderableEntry>
    {
        public BOMAccessoryRenderableEntryList() { }

        public BOMAccessoryRenderableEntryList(IEnumerable<BOMAccessoryRenderableEntry> entries) : base(entries) { }

        public static BOMAccessoryRenderableEntryList CastTo(List<BOMAccessoryRenderableEntry> entries) => new BOMAccessoryRenderableEntryList(entries ?? new List<BOMAccessoryRenderableEntry>());

        /// <summary>Orders the entries by BOM number (numbers by value, before other texts).</summary>
        public void SortEntries()
        {
            Sort((a, b) =>
            {
                bool na = double.TryParse(a.Text, out var x), nb = double.TryParse(b.Text, out var y);
                if (na && nb)
                    return x.CompareTo(y);
                if (na != nb)
                    return na ? -1 : 1;
                return string.Compare(a.Text, b.Text, StringComparison.CurrentCulture);
            });
        }
    }

    /// <summary>
    /// A BOM balloon of a nailboard: the BOM number framed at the text position with a leader to
    /// the part, and (when <see cref="DrawAccessories"/>) a small balloon per accessory of the part
    /// laid out as <see cref="GridType"/> says.
    /// </summary>
    public class R2DBOMAnnotation : R2DAnnotation
    {
        private readonly List<R2DAccessoryAnnotation> _accessoryRenderables = new List<R2DAccessoryAnnotation>();
        private int _quantityRotationUnit = 1;
        private bool _drawAccessories = true;

        public R2DBOMAnnotation(Point3 markPosition, Point3 textPosition, float rotation, string text, FlexFont font, FlexColor textColor, float lineWidth, bool register,
            AnnotationFrameType frameType, AnnotationEndType endType, BOMAccessoryRenderableEntryList accessories)
            : base(markPosition, textPosition, rotation, text, null, font, textColor, frameType, true, endType, lineWidth, register)
        {
            TextColor = textColor;
            QuantityTextFont = font;
            QuantityTextColor = textColor;
            Accessories = accessories ?? new BOMAccessoryRenderableEntryList();
            AnnotationFrame = new R2DAnnotationFrame(textPosition, markPosition);
            Add(AnnotationFrame);
        }

        /// <summary>The balloon's frame, with its own copy of the text and mark positions.</summary>
        public R2DAnnotationFrame AnnotationFrame { get; }

        public FlexColor TextColor { get; set; }

        public BOMAccessoryRenderableEntryList Accessories { get; set; }

        public bool DrawAccessories
        {
            get => _drawAccessories;
            set
            {
                _drawAccessories = value;
                CreateAndDeleteAccessoryRenderables();
            }
        }

        public AnnotationFrameType AccessoryFrameType { get; set; }

        public bool AccessoryFrameVisible { get; set; } = true;

        public AnnotationGridType GridType { get; set; }

        public AnnotationQuantityPosition QuantityPosition { get; set; }

        public FlexFont QuantityTextFont { get; set; }

        public FlexColor QuantityTextColor { get; set; }

        public float QuantityTextRotation { get; set; }

        public ValueHolder QuantityTextRotation_VH
        {
            get => new ValueHolder(QuantityTextRotation, _quantityRotationUnit);
            set
            {
                if (value == null)
                    return;
                _quantityRotationUnit = value.UNIT;
                QuantityTextRotation = (float)value.NumVal;
            }
        }

        /// <summary>The balloons of the accessories now drawn.</summary>
        public IEnumerable<R2DAccessoryAnnotation> AccessoryRenderables => _accessoryRenderables;

        /// <summary>
        /// Makes one balloon per accessory (and removes the old ones), next to the main balloon in
        /// a row or grid as <see cref="GridType"/> says; none while accessories are not drawn.
        /// </summary>
        /// <summary>As <see cref="CreateAndDeleteAccessoryRenderables()"/>; with <paramref name="includeLeader"/> the balloon (frame and leader) is drawn again too.</summary>
        public void CreateAndDeleteAccessoryRenderables(bool includeLeader)
        {
            CreateAndDeleteAccessoryRenderables();
            if (includeLeader)
                Update();
        }

        public void CreateAndDeleteAccessoryRenderables()
        {
            foreach (var r in _accessoryRenderables)
            {
                Remove(r);
                r.Dispose();
            }
            _accessoryRenderables.Clear();
            if (!_drawAccessories || Accessories == null)
                return;
            float step = Math.Max(QuantityTextFont.Size, TextFont.Size) * 2f;
            for (int i = 0; i < Accessories.Count; i++)
            {
                var offset = AccessoryOffset(i, step);
                var r = new R2DAccessoryAnnotation(TextPosition + offset, QuantityTextRotation, Accessories[i], QuantityTextFont, QuantityTextColor);
                _accessoryRenderables.Add(r);
                Add(r);
            }
        }

        private Vector3 AccessoryOffset(int i, float step)
        {
            int columns = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(Accessories.Count)));
            switch (GridType)
            {
                case AnnotationGridType.agtHorizontalRowLeft: return new Vector3(-(i + 1) * step, 0f, 0f);
                case AnnotationGridType.agtVerticalRowBellow: return new Vector3(0f, -(i + 1) * step, 0f);
                case AnnotationGridType.agtVerticalRowAbove: return new Vector3(0f, (i + 1) * step, 0f);
                case AnnotationGridType.agtGridRight: return new Vector3((i % columns + 1) * step, -(i / columns) * step, 0f);
                case AnnotationGridType.agtGridLeft: return new Vector3(-(i % columns + 1) * step, -(i / columns) * step, 0f);
                default: return new Vector3((i + 1) * step, 0f, 0f);
            }
        }
    }

    /// <summary>The balloon of one accessory of a BOM annotation (its entry's quantity and text).</summary>
    public class R2DAccessoryAnnotation : R2DText
    {
        public R2DAccessoryAnnotation(Point3 position, float rotation, BOMAccessoryRenderableEntry entry, FlexFont font, FlexColor color)
            : base(position, rotation, entry?.DisplayText, TextBrackets.None, font, FlexLocation.Default, color, false)
        {
            Entry = entry;
        }

        public BOMAccessoryRenderableEntry Entry { get; }
    }

    /// <summary>The frame of a BOM balloon: where its text stands and the point its leader marks.</summary>
    public class R2DAnnotationFrame : BaseTransform2DVHSyncRenderable
    {
        public R2DAnnotationFrame(Point3 textPosition, Point3 markPosition) : base(null)
        {
            TextPosition = textPosition;
            MPosition = markPosition;
        }

        public Point3 TextPosition { get; set; }

        /// <summary>The marked point.</summary>
        public Point3 MPosition { get; set; }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return TextPosition;
            yield return MPosition;
        }
    }
}
