/*
 * Light special component that adds a rated current, stored under MAX_CURRENT, and a consumption
 * value to the base component data. Properties are created in InitClass, filled by key in
 * ImportGenericPart, appended in ExportGenericPart and advertised in FillSupportedProperties. The
 * same two keys appear in all four, and a new property must be added to each of them to survive an
 * export and import round trip.
 */
using System.Collections.Generic;
using System.Drawing;

using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Core.LibEntities.Entities
{
    public class Light : SpecialComponentBase
    {
        #region Properties

        private Property _ratedCurrent;
        public Property RatedCurrent
        {
            get { return _ratedCurrent; }
            set { _ratedCurrent = value; }
        }

        private Property _consumption;
        public Property Consumption
        { 
            get { return _consumption; } 
            set { _consumption = value; } 
        }

        public override SpecialComponentType ComponentType
        {
            get { return SpecialComponentType.Light; }
        }

        protected override Color DefaultColor
        {
            get
            {
                return System.Drawing.Color.Yellow;
            }
        }

        public override CategoryType CategoryType
        {
            get { return CategoryType.Light; }
        }

        #endregion

        public Light()
            : base()
        {
            // Size is keyed as DIAMETER and starts from a clone of the common light default, then
            // SetUpStrVal is called on it.
            this.Size = new Property(FLEX_PROPERTY.DIAMETER, Settings.Settings.Common.Defaults_LightSize.Clone());
            this.Size.SetUpStrVal();
        }

        protected override void InitClass()
        {
            base.InitClass();
            _ratedCurrent = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MAX_CURRENT), true);
            _consumption = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.CONSUMPTION), true);
        }

        public override void ImportGenericPart(GenericPart part)
        {
            base.ImportGenericPart(part);
            // SetUpProperty takes the field by ref, so it can replace the field itself with what
            // it finds in part.Properties.
            SetUpProperty(ref _ratedCurrent, FLEX_PROPERTY.MAX_CURRENT, part.Properties);
            SetUpProperty(ref _consumption, FLEX_PROPERTY.CONSUMPTION, part.Properties);
        }

        public override GenericPart ExportGenericPart()
        {
            GenericPart part = base.ExportGenericPart();
            part.Properties.Add(_ratedCurrent);
            part.Properties.Add(_consumption);
            return part;
        }

        public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);
            // Appended after the base list, so the base keys come first.
            list.AddRange(new[]
                                  {
                                        FLEX_PROPERTY.MAX_CURRENT, FLEX_PROPERTY.CONSUMPTION

                                  });
        }
    }
}
