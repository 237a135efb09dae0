/*
 * Exposes the core unit settings through API unit objects. Each unit getter builds a new wrapper
 * from the current core value and subscribes to its PropertyChanged. When the caller edits that
 * wrapper, the handler passes it to the private setter, which converts it with ToHpd, stores it in
 * HpdSettings and calls AfterChangeSettings. Any exception in a setter is replaced by the one
 * ExceptionResolver.ResolveAllExceptions returns, and SignificantFigures is the one property with
 * a public setter, working on the plain digit count.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.ApiProperties.Units;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    ///     Settings of units
    /// </summary>
    public class UnitSettings
    {
        /// <summary>
        ///     Length unit
        /// </summary>
        public LengthUnit Length
        {
            get
            {
                // A new wrapper is built on every read, so two reads give separate objects and
                // each one reflects the core value at the time it was read.
                LengthUnit value = new LengthUnit(HpdSettings.Length);
                // The lambda captures this instance, so editing any wrapper handed out, even an
                // older one, writes that wrapper back. The handler does not check which property
                // of the unit changed.
                value.PropertyChanged += (sender, arg) => Length = sender as LengthUnit;
                return value;
            }
            // This setter is private, so the only way in is the PropertyChanged handler set up by
            // the getter.
            private set
            {
                // A sender that is not a LengthUnit arrives here as null, so value.ToHpd throws
                // inside this try and is resolved like any other error.
                try
                {
                    // If ToHpd throws, the core value is not assigned and AfterChangeSettings is
                    // skipped.
                    HpdSettings.Length = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    // Throws whatever the resolver returns for the caught exception instead of
                    // rethrowing it.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Area unit
        /// </summary>
        public AreaUnit Area
        {
            get
            {
                // Area follows the same read, wrap and subscribe pattern, reading HpdSettings.Area
                // afresh on each access.
                AreaUnit value = new AreaUnit(HpdSettings.Area);
                value.PropertyChanged += (sender, arg) => Area = sender as AreaUnit;
                return value;
            }
            private set
            {
                try
                {
                    // The converted area is written to core before AfterChangeSettings runs, which
                    // is the same order every setter here uses.
                    HpdSettings.Area = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Length density unit
        /// </summary>
        public LengthDensityUnit LengthDensity
        {
            get
            {
                // LengthDensity wrappers write back through the same route from handler to private
                // setter.
                LengthDensityUnit value = new LengthDensityUnit(HpdSettings.LengthDensity);
                value.PropertyChanged += (sender, arg) => LengthDensity = sender as LengthDensityUnit;
                return value;
            }
            private set
            {
                try
                {
                    HpdSettings.LengthDensity = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Voltage unit
        /// </summary>
        public VoltageUnit Voltage
        {
            get
            {
                // A Voltage wrapper that is discarded without edits leaves core untouched, because
                // only its PropertyChanged triggers a write.
                VoltageUnit value = new VoltageUnit(HpdSettings.Voltage);
                value.PropertyChanged += (sender, arg) => Voltage = sender as VoltageUnit;
                return value;
            }
            private set
            {
                try
                {
                    HpdSettings.Voltage = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Current unit
        /// </summary>
        public CurrentUnit Current
        {
            get
            {
                // The sender cast uses as, so the handler relies on the wrapper raising the event
                // with itself as sender.
                CurrentUnit value = new CurrentUnit(HpdSettings.Current);
                value.PropertyChanged += (sender, arg) => Current = sender as CurrentUnit;
                return value;
            }
            private set
            {
                try
                {
                    HpdSettings.Current = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Resistance unit
        /// </summary>
        public ResistanceUnit Resistance
        {
            get
            {
                ResistanceUnit value = new ResistanceUnit(HpdSettings.Resistance);
                value.PropertyChanged += (sender, arg) => Resistance = sender as ResistanceUnit;
                return value;
            }
            private set
            {
                try
                {
                    HpdSettings.Resistance = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Resistivity unit
        /// </summary>
        public ResistivityUnit Resistivity
        {
            get
            {
                ResistivityUnit value = new ResistivityUnit(HpdSettings.Resistivity);
                value.PropertyChanged += (sender, arg) => Resistivity = sender as ResistivityUnit;
                return value;
            }
            private set
            {
                try
                {
                    HpdSettings.Resistivity = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Temperature unit
        /// </summary>
        public TemperatureUnit Temperature
        {
            get
            {
                // Each Temperature read both reads core and attaches one handler, so frequent
                // reads create as many short-lived wrappers.
                TemperatureUnit value = new TemperatureUnit(HpdSettings.Temperature);
                value.PropertyChanged += (sender, arg) => Temperature = sender as TemperatureUnit;
                return value;
            }
            private set
            {
                try
                {
                    HpdSettings.Temperature = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Currency unit
        /// </summary>
        public CurrencyUnit Currency
        {
            get
            {
                // The handler is attached before the wrapper is returned, so even the caller's
                // first edit is written back.
                CurrencyUnit value = new CurrencyUnit(HpdSettings.Currency);
                value.PropertyChanged += (sender, arg) => Currency = sender as CurrencyUnit;
                return value;
            }
            private set
            {
                try
                {
                    HpdSettings.Currency = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Angle unit
        /// </summary>
        public AngleUnit Angle
        {
            get
            {
                // Angle is converted from and to HpdSettings.Angle by the wrapper's constructor
                // and its ToHpd.
                AngleUnit value = new AngleUnit(HpdSettings.Angle);
                value.PropertyChanged += (sender, arg) => Angle = sender as AngleUnit;
                return value;
            }
            private set
            {
                try
                {
                    HpdSettings.Angle = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Mass unit
        /// </summary>
        public MassUnit Mass
        {
            get
            {
                // Each read attaches a handler only to its own new Mass wrapper, so handlers never
                // pile up on one object.
                MassUnit value = new MassUnit(HpdSettings.Mass);
                value.PropertyChanged += (sender, arg) => Mass = sender as MassUnit;
                return value;
            }
            private set
            {
                try
                {
                    HpdSettings.Mass = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Time unit
        /// </summary>
        public TimeUnit Time
        {
            get
            {
                // After a successful write, later reads build Time wrappers from whatever the core
                // now holds.
                TimeUnit value = new TimeUnit(HpdSettings.Time);
                value.PropertyChanged += (sender, arg) => Time = sender as TimeUnit;
                return value;
            }
            private set
            {
                try
                {
                    HpdSettings.Time = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Capacity unit
        /// </summary>
        public CapacityUnit Capacity
        {
            get
            {
                CapacityUnit value = new CapacityUnit(HpdSettings.Capacity);
                value.PropertyChanged += (sender, arg) => Capacity = sender as CapacityUnit;
                return value;
            }
            private set
            {
                try
                {
                    HpdSettings.Capacity = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Power unit
        /// </summary>
        public PowerUnit Power
        {
            get
            {
                // Power is handled like the units above, and exceptions from its conversion also
                // pass through the resolver.
                PowerUnit value = new PowerUnit(HpdSettings.Power);
                value.PropertyChanged += (sender, arg) => Power = sender as PowerUnit;
                return value;
            }
            private set
            {
                try
                {
                    HpdSettings.Power = value.ToHpd();
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Number of significant figures
        /// </summary>
        public IntegerProperty SignificantFigures
        {
            // The core integer digit count is returned as an IntegerProperty. Nothing subscribes
            // to the returned object, so changes reach core only through this setter.
            get { return HpdSettings.ValidDigits; }
            set
            {
                try
                {
                    // The cast truncates NumVal, so 3.9 stores 3. A null value throws inside the
                    // try and is resolved.
                    HpdSettings.ValidDigits = (int)value.GetValueHolder().NumVal;
                    AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Stores the core settings object by reference, so every getter and setter reads and
        /// writes that same object.
        /// </summary>
        internal UnitSettings(QUADATO.Harness.Core.Settings.UnitSettings settings)
        {
            HpdSettings = settings;
        }

        /// <summary>
        /// This property is get-only, so the wrapped core object stays the same for the lifetime of
        /// this instance.
        /// </summary>
        internal QUADATO.Harness.Core.Settings.UnitSettings HpdSettings { get; }

        /// <summary>
        /// Called after every successful write from the setters in this class and never when a
        /// write throws; its body is empty.
        /// </summary>
        private void AfterChangeSettings()
        {
        }
    }
}
