/*
 * Abstract base for pin-carrying special components such as splices and resistors, which supply a
 * component type and a default color. It adds a size property backed by the diameter definition
 * and a color property seeded from the subclass's default color. Both are created in InitClass and
 * carried through generic-part import and export. Export first syncs the pin count with the
 * enabled connection points, and CreateDefaultPins gives a component a left and a right splice
 * pin.
 */
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;

using System.Collections.Generic;
using System.Drawing;

namespace QUADATO.Harness.Core.LibEntities.Entities;

public abstract class SpecialComponentBase : PinBaseEnt
{
    private Property _Color;

    private Property _Size;

    public abstract SpecialComponentType ComponentType
    {
        get;
    }

    protected abstract System.Drawing.Color DefaultColor
    {
        get;
    }

    public Property Size
    {
        get
        {
            return _Size;
        }

        set
        {
            _Size = value;
        }
    }

    public Property Color
    {
        get
        {
            return _Color;
        }

        set
        {
            _Color = value;
        }
    }

    protected override void InitClass()
    {
        base.InitClass();
        _Size = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.DIAMETER), true);

        // DefaultColor is abstract, so the subclass override decides the initial color: Blue for
        // Splice and Teal for Resistor.
        _Color = new Property(PropDefArray.Instance.GetProperty(FLEX_PROPERTY.COLOR),
            new ValueHolder(this.DefaultColor));
    }

    public override void ImportGenericPart(GenericPart part)
    {
        base.ImportGenericPart(part);

        SetUpProperty(ref _Size, FLEX_PROPERTY.DIAMETER, part.Properties);
        SetUpProperty(ref _Color, FLEX_PROPERTY.COLOR, part.Properties);
    }

    public override GenericPart ExportGenericPart()
    {
        // Only a loaded entity that is not a rapid entity has its PinCount updated from the
        // enabled connection points, and this happens before the base export runs.
        if (this.Loaded && !this.RapidEntity)
        {
            PinCount.Set(this.Pins.ConnectionPointsCountEnabled);
        }

        GenericPart genPart = base.ExportGenericPart();
        genPart.Properties.Add(_Size);
        genPart.Properties.Add(_Color);
        return genPart;
    }

    public override void FillSupportedProperties(List<FLEX_PROPERTY> list)
    {
        base.FillSupportedProperties(list);
        list.AddRange(new FLEX_PROPERTY[]
                          {
                              FLEX_PROPERTY.DIAMETER,
                              FLEX_PROPERTY.COLOR,
                              FLEX_PROPERTY.PIN_COUNT
                          });
    }

    public override void FillNeededProperties(List<FLEX_PROPERTY> list)
    {
        base.FillNeededProperties(list);
        // Only the diameter is required; color and pin count are supported but not needed.
        list.Add(FLEX_PROPERTY.DIAMETER);
    }

    public override LibEntities.Enums.PinType PinType
    {
        get
        {
            return LibEntities.Enums.PinType.SplicePin;
        }
    }

    /// <summary>
    /// Adds pins without checking existing ones, so a second call leaves four pins. The
    /// designations come from LRS lookups.
    /// </summary>
    public virtual void CreateDefaultPins()
    {
        var pin = new PinInfo("__left__", "", false, false, false, 0, "",
            LibrarySettings.Instance.PinColor, 0, 0, LibEntities.Enums.PinType.SplicePin)
        {
            ConnectionPointDesignationString = LRS.Instance["Left", "Left"]
        };

        this.Pins.Add(pin);

        pin = new PinInfo("__right__", "", false, false, false, 0, "",
            LibrarySettings.Instance.PinColor, 0, 0, LibEntities.Enums.PinType.SplicePin)
        {
            ConnectionPointDesignationString = LRS.Instance["Right", "Right"]
        };

        this.Pins.Add(pin);
    }
}
