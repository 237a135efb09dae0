/*
 * Label entity that adds three properties, text, width and colour, on top of ConnectionBase.
 * InitClass fills in defaults, ImportGenericPart replaces them from a part's properties, and
 * ExportGenericPart appends all three, so a label round-trips through GenericPart. HasHeavyData is
 * false and IsNotCountable returns false.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.LibEntities
{
    public class Label : ConnectionBase
    {
        private Property _LabelText;

        public Label() : base()
        {}

        public Label(GenericPart p) : base(p)
        {}

        public Property LabelText
        {
            get { return _LabelText; }
            set
            {
                _LabelText = value;
            }
        }

        private Property _Width;

        public Property Width
        {
            get { return _Width; }
            set
            {
                _Width = value;
            }
        }

        private Property _Color;

        public Property Color
        {
            get { return _Color; }
            set { _Color = value; }
        }

        public override bool HasHeavyData
        {
            get
            {
                return false;
            }
        }

        public override CategoryType CategoryType
        {
            get { return CategoryType.Label; }
        }

        protected override void InitClass()
        {
            base.InitClass();

            // Defaults are empty text, a width of 0.005 millimetres and the Gray50 colour; import
            // replaces each one independently.
            _LabelText = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.LABEL), new ValueHolder(string.Empty));
            _Width = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.WIDTH), new ValueHolder(0.005f, UNIT.MILLIMETER));
            _Color = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.COLOR), new ValueHolder(FlexColor.Gray50));
        }

        public override void ImportGenericPart(GenericPart part)
        {
            base.ImportGenericPart(part);

            // Each field is passed by ref so SetUpProperty can replace it with the matching entry
            // from part.Properties.
            SetUpProperty(ref _LabelText, FLEX_PROPERTY.LABEL, part.Properties);
            SetUpProperty(ref _Width, FLEX_PROPERTY.WIDTH, part.Properties);
            SetUpProperty(ref _Color, FLEX_PROPERTY.COLOR, part.Properties);
        }

        public override GenericPart ExportGenericPart()
        {
            GenericPart part = base.ExportGenericPart();

            part.Properties.Add(_LabelText);
            part.Properties.Add(_Width);
            part.Properties.Add(_Color);

            return part;
        }

        /// <summary>
        /// The three properties are listed as supported only; unlike CavityPlug, this class does
        /// not override FillNeededProperties.
        /// </summary>
        public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);
            list.Add(FLEX_PROPERTY.LABEL);
            list.Add(FLEX_PROPERTY.WIDTH);
            list.Add(FLEX_PROPERTY.COLOR);
        }

        public override bool IsNotCountable()
        {
            return false;
        }
    }
}
