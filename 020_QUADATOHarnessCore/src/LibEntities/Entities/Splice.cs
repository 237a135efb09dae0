/*
 * Splice library part built on the special-component base, adding embedded length and splice type
 * to the inherited size and color. It carries no heavy data, defaults to blue, and takes its
 * default size from common settings. InitClass, import, export and the supported-property list
 * each run the base step first and then handle the two splice properties, so base entries come
 * before the splice ones.
 */
using System.Collections.Generic;
using System.Drawing;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Core.LibEntities.Entities;

public class Splice : SpecialComponentBase
{
    private Property _EmbedLen;

    private Property _SpliceType;

    public Property EmbededLength
    {
        get
        {
            return _EmbedLen;
        }

        set
        {
            _EmbedLen = value;
        }
    }

    public Property SpliceType
    {
        get
        {
            return _SpliceType;
        }

        set
        {
            _SpliceType = value;
        }
    }

    public override bool HasHeavyData
    {
        get
        {
            return false;
        }
    }

    public override SpecialComponentType ComponentType
    {
        get
        {
            return SpecialComponentType.Splice;
        }
    }

    protected override System.Drawing.Color DefaultColor
    {
        get
        {
            return System.Drawing.Color.Blue;
        }
    }

    public override CategoryType CategoryType
    {
        get
        {
            return CategoryType.Splice;
        }
    }

    public Splice() : base()
    {
        // Runs after base(), so this size, built from a clone of the setting, replaces whatever
        // Size base construction produced.
        Size = new Property(FLEX_PROPERTY.DIAMETER, Settings.Settings.Common.Defaults_SpliceSize.Clone());
        Size.SetUpStrVal();
    }

    protected override void InitClass()
    {
        base.InitClass();
        _EmbedLen = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.EMBEDDED_LENGTH), true);

        // Unlike embedded length, splice type gets an explicit initial value holder built around
        // the Abutting member of SpliceType.
        _SpliceType = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.SPLICE_TYPE),
            new ValueHolder(0d, LRS.Instance.GetEnum("Library", LibEntities.Enums.SpliceType.Abutting)));
    }

    public override LibEntities.Enums.PinType PinType
    {
        get
        {
            return LibEntities.Enums.PinType.SplicePin;
        }
    }

    public override void ImportGenericPart(GenericPart part)
    {
        base.ImportGenericPart(part);
        // By-ref, so SetUpProperty can swap in the matching property from the part.
        SetUpProperty(ref _EmbedLen, FLEX_PROPERTY.EMBEDDED_LENGTH, part.Properties);
        SetUpProperty(ref _SpliceType, FLEX_PROPERTY.SPLICE_TYPE, part.Properties);
    }

    public override GenericPart ExportGenericPart()
    {
        GenericPart genPart = base.ExportGenericPart();
        // Exported list order is base properties, then Size and Color, then embedded length and
        // splice type.
        genPart.Properties.Add(_EmbedLen);
        genPart.Properties.Add(_SpliceType);
        return genPart;
    }

    public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
    {
        base.FillSupportedProperties(list);
        list.AddRange(new FLEX_PROPERTY[]
                          {
                              FLEX_PROPERTY.EMBEDDED_LENGTH,
                              FLEX_PROPERTY.SPLICE_TYPE
                          });
    }
}
