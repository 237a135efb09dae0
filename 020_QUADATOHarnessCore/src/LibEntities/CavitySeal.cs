/*
 * Describes a cavity seal attached part with a diameter property and a cavity size property, both
 * listed as needed and as supported. Each property is created in InitClass, replaced from the
 * generic part on import, and appended on export. The diameter's value holder is set to interval
 * support BOTH after creation and again after import.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Core.LibEntities
{
    public class CavitySeal : AttachedPart
    {
        private Property _Diameter;
        private Property _Cavity_size;

        public CavitySeal()
            : base()
        { }

        public CavitySeal(QUADATO.Harness.Core.Library.GenericPart p)
            : base(p)
        {
        }

        public Property Diameters
        {
            get { return _Diameter; }
            set { _Diameter = value; }
        }

        public Property Cavity_size
        {
            get { return _Cavity_size; }
            set { _Cavity_size = value; }
        }

        public override CategoryType CategoryType 
        { 
            get 
            { 
                return CategoryType.CavitySeal; 
            } 
        }

        protected override void InitClass()
        {
            base.InitClass();

            _Diameter = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.DIAMETER), true);
            _Cavity_size = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.CAVITY_SIZE), true);

            _Diameter.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.BOTH;
        }

        public override void ImportGenericPart(QUADATO.Harness.Core.Library.GenericPart part)
        {
            base.ImportGenericPart(part);

            SetUpProperty(ref _Diameter, FLEX_PROPERTY.DIAMETER, part.Properties);
            SetUpProperty(ref _Cavity_size, FLEX_PROPERTY.CAVITY_SIZE, part.Properties);

            // Repeated here because SetUpProperty receives the field by ref and can swap in the
            // imported property object, which would not carry the setting made in InitClass.
            _Diameter.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.BOTH;
        }

        public override Core.Library.GenericPart ExportGenericPart()
        {
            Core.Library.GenericPart retVal = base.ExportGenericPart();

            retVal.Properties.Add(_Diameter);
            retVal.Properties.Add(_Cavity_size);

            return retVal;
        }

        public override void FillNeededProperties(List<Core.Props.FLEX_PROPERTY> list)
        {
            base.FillNeededProperties(list);
            list.Add(Core.Props.FLEX_PROPERTY.DIAMETER);
            list.Add(Core.Props.FLEX_PROPERTY.CAVITY_SIZE);
        }

        public override void FillSupportedProperties(List<Core.Props.FLEX_PROPERTY> list)
        {
            base.FillSupportedProperties(list);
            list.Add(Core.Props.FLEX_PROPERTY.DIAMETER);
            list.Add(Core.Props.FLEX_PROPERTY.CAVITY_SIZE);
        }
    }
}
