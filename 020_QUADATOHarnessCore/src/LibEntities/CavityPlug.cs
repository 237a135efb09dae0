/*
 * Cavity plug entity that adds a single cavity-size property to the attached-part base. InitClass
 * creates the property from its definition, ImportGenericPart replaces it from the part's property
 * list, and ExportGenericPart appends it to the exported part. The property is listed both as
 * needed and as supported.
 */
using QUADATO.Harness.Common;
using System.Collections.Generic;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.Core.LibEntities
{
	public class CavityPlug : AttachedPart
	{
	    public CavityPlug() : base() {}
	    public CavityPlug(GenericPart p) : base(p) {}

	    public override CategoryType CategoryType
	    {
		    get { return CategoryType.CavityPlug; }
	    }

	    private Property _Cavity_size;

	    public Property Cavity_size
	    {
	        get { return _Cavity_size; }
	        set { _Cavity_size = value; }
	    }

		protected override void InitClass()
	    {
	        // Base setup runs first so inherited properties exist before the cavity size is
	        // created.
	        base.InitClass();

	        _Cavity_size = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.CAVITY_SIZE), true);
	    }

	    public override void ImportGenericPart(GenericPart part)
	    {
	        base.ImportGenericPart(part);

	        // The field is passed by ref so SetUpProperty can replace it using part.Properties.
	        SetUpProperty(ref _Cavity_size, FLEX_PROPERTY.CAVITY_SIZE, part.Properties);
	    }

	    public override GenericPart ExportGenericPart()
	    {
	        GenericPart part = base.ExportGenericPart();

	        part.Properties.Add(_Cavity_size);

	        return part;
	    }

	    public override void FillNeededProperties(List<FLEX_PROPERTY> list)
	    {
	        base.FillNeededProperties(list);

	        list.Add(FLEX_PROPERTY.CAVITY_SIZE);
	    }

	    public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
	    {
	        base.FillSupportedProperties(list);

	        list.Add(FLEX_PROPERTY.CAVITY_SIZE);
	    }
	}
}
