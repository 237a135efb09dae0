/*
 * Resistor library part built on the special-component base, adding resistance and maximum power
 * dissipation properties to the inherited size and color. Each generic-part step calls the base
 * first and then handles the two resistor properties. As a result, imports, exports and
 * supported-property lists keep the base entries ahead of the resistor ones. Its default color is
 * teal and its default size comes from common settings.
 */
using System.Collections.Generic;
using System.Drawing;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Core.LibEntities.Entities;

public class Resistor : SpecialComponentBase
{
    private Property _resistance;

    private Property _powerDissipation;

    public Property Resistance
    {
        get
        {
            return _resistance;
        }

        set
        {
            _resistance = value;
        }
    }

    public Property PowerDissipation
    {
        get
        {
            return _powerDissipation;
        }

        set
        {
            _powerDissipation = value;
        }
    }

    public override SpecialComponentType ComponentType
    {
        get
        {
            return SpecialComponentType.Resistor;
        }
    }

    protected override System.Drawing.Color DefaultColor
    {
        get
        {
            return System.Drawing.Color.Teal;
        }
    }

    public override CategoryType CategoryType
    {
        get
        {
            return CategoryType.Resistor;
        }
    }

    public Resistor() : base()
    {
        // Runs after base(), so it replaces whatever Size the base set up. It uses a clone of the
        // settings default rather than the settings object itself.
        Size = new Property(FLEX_PROPERTY.DIAMETER, Settings.Settings.Common.Defaults_ResistorSize.Clone());
        Size.SetUpStrVal();
    }

    protected override void InitClass()
    {
        base.InitClass();
        _resistance = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.RESISTANCE), true);
        _powerDissipation = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.MAX_POWER_DISSIPATION), true);
    }

    public override void ImportGenericPart(GenericPart part)
    {
        base.ImportGenericPart(part);
        // Passed by ref so SetUpProperty can replace the field with the matching value from the
        // part's properties.
        SetUpProperty(ref _resistance, FLEX_PROPERTY.RESISTANCE, part.Properties);
        SetUpProperty(ref _powerDissipation, FLEX_PROPERTY.MAX_POWER_DISSIPATION, part.Properties);
    }

    public override GenericPart ExportGenericPart()
    {
        GenericPart genPart = base.ExportGenericPart();
        genPart.Properties.Add(_resistance);
        genPart.Properties.Add(_powerDissipation);
        return genPart;
    }

    public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
    {
        base.FillSupportedProperties(list);
        // For a resistor these two follow the base additions DIAMETER, COLOR and PIN_COUNT.
        list.AddRange(new FLEX_PROPERTY[]
                          {
                              FLEX_PROPERTY.RESISTANCE,
                              FLEX_PROPERTY.MAX_POWER_DISSIPATION
                          });
    }
}
