using QUADATO.Harness.Core.Props;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>Property values typed with units are stored in SI units (the unit table UnitClassHolder loads).</summary>
    public class PropertyTests
    {
        [Fact]
        public void LengthIsParsedWithItsUnitAndStoredInMeters()
        {
            var strip = new Property(FLEX_PROPERTY.STRIP_LENGTH, true);

            Assert.True(strip.Parse("5 mm"));
            Assert.Equal(0.005, strip.ValueHolder.NumVal, 9);

            Assert.True(strip.Parse("2 inch"));
            Assert.Equal(0.0508, strip.ValueHolder.NumVal, 9);
        }

        /// <summary>
        /// Unit ids count within each unit class from 1, the class's base unit: the settings' default length and
        /// area units (2) are mm and mm², every default names a unit of its class, and the wire-cutting templates' units (M, MM, INCH, ... + 1) name the same ids.
        /// </summary>
        [Fact]
        public void UnitIdsCountWithinTheirClass()
        {
            var units = new Settings.UnitSettings();
            var length = QUADATO.Harness.Common.UNIT_CLASS.LENGTH;

            Assert.Equal("m", UnitClassHolder.Instance.Classes[length].DefaultUnit.Name);
            Assert.Equal("mm", units.GetDefaultUnit(UnitClassHolder.Instance.Classes[length]).Name);
            Assert.Equal("mm2", units.GetDefaultUnit(UnitClassHolder.Instance.Classes[QUADATO.Harness.Common.UNIT_CLASS.AREA]).Name);
            Assert.Equal(39.37, UnitClassHolder.Instance.Classes[length].Units[(int)QUADATO.Harness.Common.UNIT.INCH].Ratio, 2);
            Assert.All(UnitClassHolder.Instance.Classes.Values, c => Assert.True(c.Units.Count == 0 || c.Units.ContainsKey(units.GetDefaultUnit(c.Type)), c.Name));
        }

        /// <summary>A core size typed as an AWG gauge is stored as its cross-section (SI, as any area) and shown as the gauge.</summary>
        [Fact]
        public void CoreSizeInAwgIsStoredAsItsCrossSection()
        {
            var core = new Property(FLEX_PROPERTY.CORE_DIAMETER, true);

            Assert.True(core.Parse("20 AWG"));
            Assert.Equal(0.5176e-6, core.ValueHolder.NumVal, 9);
            Assert.Equal("20 AWG", core.GetDisplayValue());
        }

        [Fact]
        public void TextThatIsNoNumberIsRefused()
        {
            var strip = new Property(FLEX_PROPERTY.STRIP_LENGTH, true);

            Assert.False(strip.Parse("long", out string message));
        }

        /// <summary>The 9001 -> 9002 upgrade of 019 gives user properties that share a name distinct names.</summary>
        [Fact]
        public void UserPropertiesWithTheSameNameAreNumbered()
        {
            var props = new Props.Collections.PropertyList
            {
                new Property(QUADATO.Harness.Common.UNIT_CLASS.STRING, "Colour", QUADATO.Harness.Common.PROP_TYPE.CUSTOM),
                new Property(QUADATO.Harness.Common.UNIT_CLASS.STRING, "Weight", QUADATO.Harness.Common.PROP_TYPE.CUSTOM),
                new Property(QUADATO.Harness.Common.UNIT_CLASS.STRING, "colour", QUADATO.Harness.Common.PROP_TYPE.CUSTOM),
            };

            Props.Collections.PropertyList.IndexPropsWithSameName(props);

            Assert.Equal(new[] { "Colour", "Weight", "colour (2)" }, props.ConvertAll(p => p.PropDef.Name));
        }
    }
}
