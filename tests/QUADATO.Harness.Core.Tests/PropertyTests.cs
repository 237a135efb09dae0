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

        /// <summary>The settings name the unit shown for a class (mm for lengths); a unit the class lacks gives the class's base unit.</summary>
        [Fact]
        public void DefaultUnitIsTheSettingsUnitElseTheClassBaseUnit()
        {
            var units = new Settings.UnitSettings();
            var length = UnitClassHolder.Instance.Classes[QUADATO.Harness.Common.UNIT_CLASS.LENGTH];

            Assert.Equal("mm", units.GetDefaultUnit(length).Name);
            units.Length = 99;
            Assert.Equal("m", units.GetDefaultUnit(length).Name);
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

        /// <summary>A part query on the core size tells 0.5 mm² from 0.75 mm² (cross-sections are held in m²).</summary>
        [Fact]
        public void CoreSizeClauseTellsNeighbouringCrossSectionsApart()
        {
            var core = new Property(FLEX_PROPERTY.CORE_DIAMETER, true);
            Assert.True(core.Parse("0.75 mm2"));

            Assert.True(new Logic.Clause(FLEX_PROPERTY.CORE_DIAMETER, new ValueHolder(0.75e-6)).Evaluate(new[] { core }));
            Assert.False(new Logic.Clause(FLEX_PROPERTY.CORE_DIAMETER, new ValueHolder(0.5e-6)).Evaluate(new[] { core }));
        }

        [Fact]
        public void TextThatIsNoNumberIsRefused()
        {
            var strip = new Property(FLEX_PROPERTY.STRIP_LENGTH, true);

            Assert.False(strip.Parse("long", out string message));
        }
    }
}
