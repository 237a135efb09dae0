/*
 * Extension methods that let API-side special component and splice objects read and write values
 * held by a project-core occurrence. Each method casts the API object to BaseOccurrence and opens
 * the core object with HpdAccessBegin(Common). It then reads or writes there and closes with
 * HpdAccessEnd, and any exception is passed to ExceptionResolver.ResolveAllExceptions and the
 * result is thrown. Rating and requirement getters use reflection to pick an _RP or _VH property
 * from the RapidPrototype flag, and their setters write only the _RP property and record the
 * change. Seal and wire-terminal setters write one flag, then re-read a paired flag and record
 * both changes.
 */
using QUADATO.Harness.API.ApiProperties;
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using common = QUADATO.Harness.API.Common.Enums;
using hpd = QUADATO.Harness.ProjectCore.Occurrences;
using hpdd = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using core = QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities.Entities;
using System.Linq;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Holds only internal static extension methods, so they are reachable only inside this
    /// assembly and only on types implementing ISpecialComponentBase or IOccSplice. Every method
    /// expects the receiver to be a BaseOccurrence at runtime; with another implementation the
    /// direct casts throw InvalidCastException and the `as` casts give null, and either failure
    /// ends in the resolver.
    /// </summary>
    static class OccSpecialComponentExtension
    {

        #region Splice Embedded Length

        /// <summary>
        /// Returns the embedded length of a splice, and only for overlapping splices. The type is
        /// checked twice: first through GetSpliceType, which opens and closes its own core access,
        /// then again on the raw library value after this method opens access. The LengthProperty
        /// is built from the core EmbededLength while access is still open.
        /// </summary>
        internal static LengthProperty GetEmbeddedLength(this ISpecialComponentBase splice)
        {
            try
            {
                // GetSpliceType runs a complete begin/end cycle of its own before this method
                // calls HpdAccessBegin, so the two accesses never overlap.
                if (GetSpliceType(splice) != ApiSpliceType.Overlapping)
                    throw new Exceptions.NotSupportedException("Embedded length is supported on overlapping type only.");

                BaseOccurrence occurrence = (BaseOccurrence)splice;
                // The `as` cast gives null when the core object is not an OccSplice, and reading
                // LibEntity on the next line then throws NullReferenceException, which the catch
                // block hands to the resolver.
                var occ = occurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common) as hpdd.OccSplice;
                // This second check needs the library entity's raw splice-type number to be
                // exactly 1 after the int cast. A splice that passed the enum check but stores any
                // other number is still rejected with the same message.
                if ((int)(occ.LibEntity as Splice).SpliceType.ValueHolder.NumVal != 1)
                    throw new Exceptions.NotSupportedException("Embedded length is supported on overlapping type only.");

                // The length is read before HpdAccessEnd so the value comes from the open core
                // object.
                LengthProperty length = new LengthProperty(occ.EmbededLength);
                occurrence.HpdAccessEnd(occ);
                return length;
            }
            catch (Exception ex)
            {
                // The NotSupportedException thrown above also goes through the resolver, so
                // callers get whatever the resolver returns for it.
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #endregion

        #region Splice Type Getter

        /// <summary>
        /// Reads the splice type from the library entity behind the core splice and returns it as
        /// ApiSpliceType. GetEmbeddedLength calls it as a gate.
        /// </summary>
        internal static ApiSpliceType GetSpliceType(this ISpecialComponentBase splice)
        {
            try
            {
                BaseOccurrence occurrence = (BaseOccurrence)splice;
                var occ = occurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common) as hpdd.OccSplice;
                // The stored number is cast to int and then to the enum with no range check. C#
                // keeps an int that matches no ApiSpliceType member as that raw value, so callers
                // comparing against named members see no match.
                var splType = (ApiSpliceType)(int)((occ.LibEntity as Splice).SpliceType.ValueHolder.NumVal);
                occurrence.HpdAccessEnd(occ);
                return splType;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Unlike GetSpliceType, this returns the core splice's own SpliceType member wrapped as
        /// text, not the library entity's number, and it takes an IOccSplice receiver.
        /// </summary>
        internal static TextProperty GetSpliceTypeText(this IOccSplice splice)
        {
            try
            {
                BaseOccurrence occurrence = (BaseOccurrence)splice;
                var occ = occurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common) as hpdd.OccSplice;
                TextProperty prop = new TextProperty(occ.SpliceType);
                occurrence.HpdAccessEnd(occ);
                return prop;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #endregion

        #region Ratings & Requirements - Rating & Requirment



        #region Rating

        /// <summary>
        /// Rapid-prototype parts keep their values in *_RP properties and others in *_VH
        /// properties. The name is chosen at runtime and the property is read by reflection. For
        /// example, RapidPrototype true reads "RatedCurrent_RP" and false reads "RatedCurrent_VH".
        /// If the runtime core type has no property of that name, GetProperty returns null and the
        /// GetValue call throws.
        /// </summary>
        internal static CurrentProperty GetRatedCurrent(this ISpecialComponentBase occurrence)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);                
                // The suffix pattern here is shared by every rating and requirement getter below,
                // so a new pair of core properties must follow the same _RP/_VH naming to work
                // with this code.
                string baseName = hpdOccurrence.RapidPrototype ? "RatedCurrent_RP" : "RatedCurrent_VH";
                var currentProp = new CurrentProperty((core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty(baseName).GetValue(hpdOccurrence));
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
                return currentProp;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        /// <summary>
        /// Writes rated current, and only on rapid-prototype parts, because only the _RP property
        /// is ever written. The steps are: check the flag, read the old value, write the new
        /// ValueHolder by reflection, then pass the property name with old and new values to
        /// InvokePropertyStorageCommand before closing access.
        /// </summary>
        internal static void SetRatedCurrent(this ISpecialComponentBase occurrence, CurrentProperty value)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);
                // This check happens after HpdAccessBegin, so the rejection is thrown while access
                // is open, and it leaves through the catch block.
                if (!hpdOccurrence.RapidPrototype) throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");
                // The old value must be captured before SetValue on the next lines, or the storage
                // command would receive the new value twice.
                var oldValue = (core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty("RatedCurrent_RP").GetValue(hpdOccurrence);
                // The CurrentProperty is turned into a core ValueHolder here. A null argument is
                // not checked, so calling this on null throws and reaches the resolver.
                var newValue = value.GetValueHolder();

                var pi = hpdOccurrence.GetType().GetProperty("RatedCurrent_RP");
                pi.SetValue(hpdOccurrence, newValue);
                // pi.Name is "RatedCurrent_RP", the same name used to write, so the recorded
                // command refers to the property that actually changed.
                apiOccurrence.InvokePropertyStorageCommand(hpdOccurrence, pi.Name, oldValue, newValue);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                // Setters pass the NotSupportedException type to the resolver as an extra
                // argument, which the getters do not.
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(Exceptions.NotSupportedException));
            }
        }
        /// <summary>
        /// Same _RP/_VH selection as GetRatedCurrent, applied to the time-to-respond pair and
        /// wrapped as TimeProperty.
        /// </summary>
        internal static TimeProperty GetTimeToRespond(this ISpecialComponentBase occurrence)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);
                string baseName = hpdOccurrence.RapidPrototype ? "TimeToRespond_RP" : "TimeToRespond_VH";
                var timeProp = new TimeProperty((core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty(baseName).GetValue(hpdOccurrence));
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
                return timeProp;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        /// <summary>
        /// Same guarded write-and-record steps as SetRatedCurrent, on TimeToRespond_RP, for
        /// rapid-prototype parts only.
        /// </summary>
        internal static void SetTimeToRespond(this ISpecialComponentBase occurrence, TimeProperty value)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);
                if (!hpdOccurrence.RapidPrototype) throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");
                // Old value first, then write, then record, so the command carries both distinct
                // states.
                var oldValue = (core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty("TimeToRespond_RP").GetValue(hpdOccurrence);
                var newValue = value.GetValueHolder();

                var pi = hpdOccurrence.GetType().GetProperty("TimeToRespond_RP");
                pi.SetValue(hpdOccurrence, newValue);
                apiOccurrence.InvokePropertyStorageCommand(hpdOccurrence, pi.Name, oldValue, newValue);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(Exceptions.NotSupportedException));
            }
        }



        #endregion

        #region Requirments

        /// <summary>
        /// Reads power consumption from PowerConsumption_RP or PowerConsumption_VH depending on
        /// RapidPrototype.
        /// </summary>
        internal static PowerProperty GetPowerConsumption(this ISpecialComponentBase occurrence)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);
                string baseName = hpdOccurrence.RapidPrototype ? "PowerConsumption_RP" : "PowerConsumption_VH";
                var powerProp = new PowerProperty((core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty(baseName).GetValue(hpdOccurrence));
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
                return powerProp;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        /// <summary>
        /// Writes PowerConsumption_RP on rapid-prototype parts and records the change with the
        /// value read just before the write.
        /// </summary>
        internal static void SetPowerConsumption(this ISpecialComponentBase occurrence, PowerProperty value)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);
                if (!hpdOccurrence.RapidPrototype) throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");
                var oldValue = (core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty("PowerConsumption_RP").GetValue(hpdOccurrence);
                var newValue = value.GetValueHolder();

                var pi = hpdOccurrence.GetType().GetProperty("PowerConsumption_RP");
                pi.SetValue(hpdOccurrence, newValue);
                apiOccurrence.InvokePropertyStorageCommand(hpdOccurrence, pi.Name, oldValue, newValue);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(Exceptions.NotSupportedException));
            }
        }
        /// <summary>
        /// Reads capacity as a CapacitanceProperty from Capacity_RP or Capacity_VH.
        /// </summary>
        internal static CapacitanceProperty GetCapacity(this ISpecialComponentBase occurrence)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);
                string baseName = hpdOccurrence.RapidPrototype ? "Capacity_RP" : "Capacity_VH";
                var capacityProp = new CapacitanceProperty((core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty(baseName).GetValue(hpdOccurrence));
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
                return capacityProp;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        /// <summary>
        /// Writes Capacity_RP on rapid-prototype parts only, keeping the old-value/write/record
        /// order used by the other setters.
        /// </summary>
        internal static void SetCapacity(this ISpecialComponentBase occurrence, CapacitanceProperty value)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);
                if (!hpdOccurrence.RapidPrototype) throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");
                var oldValue = (core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty("Capacity_RP").GetValue(hpdOccurrence);
                var newValue = value.GetValueHolder();

                var pi = hpdOccurrence.GetType().GetProperty("Capacity_RP");
                pi.SetValue(hpdOccurrence, newValue);
                apiOccurrence.InvokePropertyStorageCommand(hpdOccurrence, pi.Name, oldValue, newValue);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(Exceptions.NotSupportedException));
            }
        }
        /// <summary>
        /// Reads power dissipation from PowerDissipation_RP or PowerDissipation_VH. It returns the
        /// same PowerProperty type as GetPowerConsumption but reads a different pair of core
        /// properties.
        /// </summary>
        internal static PowerProperty GetPowerDissipation(this ISpecialComponentBase occurrence)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);
                string baseName = hpdOccurrence.RapidPrototype ? "PowerDissipation_RP" : "PowerDissipation_VH";
                var powerProp = new PowerProperty((core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty(baseName).GetValue(hpdOccurrence));
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
                return powerProp;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        /// <summary>
        /// Writes PowerDissipation_RP on rapid-prototype parts and records the old and new
        /// ValueHolders.
        /// </summary>
        internal static void SetPowerDissipation(this ISpecialComponentBase occurrence, PowerProperty value)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);
                if (!hpdOccurrence.RapidPrototype) throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");
                var oldValue = (core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty("PowerDissipation_RP").GetValue(hpdOccurrence);
                var newValue = value.GetValueHolder();

                var pi = hpdOccurrence.GetType().GetProperty("PowerDissipation_RP");
                pi.SetValue(hpdOccurrence, newValue);
                apiOccurrence.InvokePropertyStorageCommand(hpdOccurrence, pi.Name, oldValue, newValue);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(Exceptions.NotSupportedException));
            }
        }
        /// <summary>
        /// Reads resistance from Resistance_RP or Resistance_VH and wraps it as ResistanceProperty.
        /// </summary>
        internal static ResistanceProperty GetResistance(this ISpecialComponentBase occurrence)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);
                string baseName = hpdOccurrence.RapidPrototype ? "Resistance_RP" : "Resistance_VH";
                var resistanceProp = new ResistanceProperty((core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty(baseName).GetValue(hpdOccurrence));
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
                return resistanceProp;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        /// <summary>
        /// Writes Resistance_RP on rapid-prototype parts only, and non-rapid parts are rejected
        /// before anything is read or written.
        /// </summary>
        internal static void SetResistance(this ISpecialComponentBase occurrence, ResistanceProperty value)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);
                if (!hpdOccurrence.RapidPrototype) throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");
                var oldValue = (core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty("Resistance_RP").GetValue(hpdOccurrence);
                var newValue = value.GetValueHolder();

                var pi = hpdOccurrence.GetType().GetProperty("Resistance_RP");
                pi.SetValue(hpdOccurrence, newValue);
                apiOccurrence.InvokePropertyStorageCommand(hpdOccurrence, pi.Name, oldValue, newValue);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(Exceptions.NotSupportedException));
            }
        }
        /// <summary>
        /// Reads maximum voltage from MaxVoltage_RP or MaxVoltage_VH.
        /// </summary>
        internal static VoltageProperty GetMaxVoltage(this ISpecialComponentBase occurrence)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);
                string baseName = hpdOccurrence.RapidPrototype ? "MaxVoltage_RP" : "MaxVoltage_VH";
                var voltageProp = new VoltageProperty((core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty(baseName).GetValue(hpdOccurrence));
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
                return voltageProp;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        /// <summary>
        /// Writes MaxVoltage_RP on rapid-prototype parts and records the change through
        /// InvokePropertyStorageCommand.
        /// </summary>
        internal static void SetMaxVoltage(this ISpecialComponentBase occurrence, VoltageProperty value)
        {
            try
            {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;
                hpd.BaseOccurrence hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common);
                if (!hpdOccurrence.RapidPrototype) throw new Exceptions.NotSupportedException("Cannot set this property on non-rapid part.");
                var oldValue = (core.Props.ValueHolder)hpdOccurrence.GetType().GetProperty("MaxVoltage_RP").GetValue(hpdOccurrence);
                var newValue = value.GetValueHolder();

                var pi = hpdOccurrence.GetType().GetProperty("MaxVoltage_RP");
                pi.SetValue(hpdOccurrence, newValue);
                apiOccurrence.InvokePropertyStorageCommand(hpdOccurrence, pi.Name, oldValue, newValue);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(Exceptions.NotSupportedException));
            }
        }

        #endregion

        #region Sealing

        /// <summary>
        /// Maps each core pin of the component to its API occurrence through the receiver's
        /// _occFactory and returns them as IPinBase. A component with no pins gives an empty list.
        /// An entry the factory does not return as IPinBase becomes null in the list because of the
        /// `as` cast.
        /// </summary>
        internal static IEnumerable<IPinBase> GetPins(this ISpecialComponentBase occ)
        {
            // This default is only returned if the try block completes. On failure the catch block
            // throws, so a successful call always returns the materialised list.
            IEnumerable<IPinBase> pins = default;
            try
            {
                BaseOccurrence apiOccurrence = occ as BaseOccurrence;
                // The `as` cast gives null for a core object that is not an
                // OccSpecialComponentBase, and reading Pins then throws into the resolver.
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common) as hpdd.OccSpecialComponentBase;
                // The pins are wrapped and materialised here, before HpdAccessEnd runs.
                pins = (from p in hpdOccurrence.Pins select apiOccurrence._occFactory.GetApiOccurrence(p as hpd.BaseOccurrence) as IPinBase).ToList();
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return pins;
        }

        /// <summary>
        /// Returns the core MultiplePinSealRequired flag wrapped as a BooleanProperty.
        /// </summary>
        internal static BooleanProperty GetMultipleSealRequired(this ISpecialComponentBase occ)
        {
            BooleanProperty value = default;
            try
            {
                BaseOccurrence apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common) as hpdd.OccSpecialComponentBase;
                value = new BooleanProperty(hpdOccurrence.MultiplePinSealRequired);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return value;
        }
        /// <summary>
        /// Sets MultiplePinSealRequired and then records any change the core made to SealRequired
        /// as a result. Both flags go through InvokePropGridActions, so each gets its own change
        /// command.
        /// </summary>
        internal static void SetMultipleSealRequired(this ISpecialComponentBase occ, BooleanProperty value)
        {
            try
            {
                // Rejects a null BooleanProperty before core access is opened, so no
                // HpdAccessBegin is left open for that case.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                BaseOccurrence apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common) as hpdd.OccSpecialComponentBase;
                var multipleSealOldValue = hpdOccurrence.MultiplePinSealRequired;
                // A null Value inside a non-null BooleanProperty makes this cast throw after
                // access has been opened.
                var multipleSealNewValue = (bool)value.Value;
                // SealRequired is read before the multiple-seal write so that whatever the core
                // setter does to it is captured. For example, if writing true also turns
                // SealRequired from false to true, the second command records false to true. If
                // nothing changes, the same value is sent as both old and new.
                var sealOldValue = hpdOccurrence.SealRequired;
                InvokePropGridActions(nameof(hpdd.OccSpecialComponentBase.MultiplePinSealRequired), hpdOccurrence, multipleSealOldValue, multipleSealNewValue);
                var sealNewValue = hpdOccurrence.SealRequired;
                // This runs after the first write on purpose, because sealNewValue must be read
                // after the core has reacted to MultiplePinSealRequired.
                InvokePropGridActions(nameof(hpdd.OccSpecialComponentBase.SealRequired), hpdOccurrence, sealOldValue, sealNewValue);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Returns the core SealRequired flag, which the API calls cavity seal required, wrapped as
        /// a BooleanProperty.
        /// </summary>
        internal static BooleanProperty GetCavitySealRequired(this ISpecialComponentBase occ)
        {
            BooleanProperty value = default;
            try
            {
                BaseOccurrence apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common) as hpdd.OccSpecialComponentBase;
                value = new BooleanProperty(hpdOccurrence.SealRequired);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return value;
        }

        /// <summary>
        /// The mirror of SetMultipleSealRequired: it writes SealRequired first, then re-reads
        /// MultiplePinSealRequired and records its before and after values. The order of the two
        /// InvokePropGridActions calls is reversed to match.
        /// </summary>
        internal static void SetCavitySealRequired(this ISpecialComponentBase occ, BooleanProperty value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                BaseOccurrence apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common) as hpdd.OccSpecialComponentBase;
                var sealOldValue = hpdOccurrence.SealRequired;
                var sealNewValue = (bool)value.Value;
                // Captured before the seal write so that a core-side change to the multiple-seal
                // flag can be recorded as a separate command.
                var multipleSealOldValue = hpdOccurrence.MultiplePinSealRequired;
                InvokePropGridActions(nameof(hpdd.OccSpecialComponentBase.SealRequired), hpdOccurrence, sealOldValue, sealNewValue);
                var multipleSealNewValue = hpdOccurrence.MultiplePinSealRequired;
                InvokePropGridActions(nameof(hpdd.OccSpecialComponentBase.MultiplePinSealRequired), hpdOccurrence, multipleSealOldValue, multipleSealNewValue);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        #endregion

        #region Wire Terminal
        /// <summary>
        /// Returns the core WireTerminalRequired flag as a BooleanProperty.
        /// </summary>
        internal static BooleanProperty GetWireTerminalRequired(this ISpecialComponentBase occ)
        {
            BooleanProperty value = default;
            try
            {
                BaseOccurrence apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common) as hpdd.OccSpecialComponentBase;
                value = new BooleanProperty(hpdOccurrence.WireTerminalRequired);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return value;
        }
        /// <summary>
        /// Writes WireTerminalRequired, then records any change the core made to
        /// TerminalOnPinRequired, using the same before/after capture as the seal setters.
        /// </summary>
        internal static void SetWireTerminalRequired(this ISpecialComponentBase occ, BooleanProperty value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                BaseOccurrence apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common) as hpdd.OccSpecialComponentBase;
                var oldValue = hpdOccurrence.WireTerminalRequired;
                var newValue = (bool)value.Value;
                // The paired flag must be read before the write on the next line, or its old and
                // new values would always match.
                var oldValueTerminalPin = hpdOccurrence.TerminalOnPinRequired;
                InvokePropGridActions(nameof(hpdd.OccSpecialComponentBase.WireTerminalRequired), hpdOccurrence, oldValue, newValue);
                var newValueTerminalPin = hpdOccurrence.TerminalOnPinRequired;
                InvokePropGridActions(nameof(hpdd.OccSpecialComponentBase.TerminalOnPinRequired), hpdOccurrence, oldValueTerminalPin, newValueTerminalPin);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        /// <summary>
        /// Returns the core TerminalOnPinRequired flag, which the API calls wire terminal on pin
        /// required.
        /// </summary>
        internal static BooleanProperty GetWireTerminalOnPinRequired(this ISpecialComponentBase occ)
        {
            BooleanProperty value = default;
            try
            {
                BaseOccurrence apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common) as hpdd.OccSpecialComponentBase;
                value = new BooleanProperty(hpdOccurrence.TerminalOnPinRequired);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return value;
        }
        /// <summary>
        /// The mirror of SetWireTerminalRequired: it writes TerminalOnPinRequired first and then
        /// records the resulting WireTerminalRequired change.
        /// </summary>
        internal static void SetWireTerminalOnPinRequired(this ISpecialComponentBase occ, BooleanProperty value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                BaseOccurrence apiOccurrence = occ as BaseOccurrence;
                var hpdOccurrence = apiOccurrence.HpdAccessBegin(common.ApiDataReaderRequest.Common) as hpdd.OccSpecialComponentBase;
                var oldValue = hpdOccurrence.TerminalOnPinRequired;
                var newValue = (bool)value.Value;
                var oldValueWireTerminal = hpdOccurrence.WireTerminalRequired;
                InvokePropGridActions(nameof(hpdd.OccSpecialComponentBase.TerminalOnPinRequired), hpdOccurrence, oldValue, newValue);
                // This is read after the terminal-on-pin write so it reflects the core's reaction
                // to that write.
                var newValueWireTerminal = hpdOccurrence.WireTerminalRequired;
                InvokePropGridActions(nameof(hpdd.OccSpecialComponentBase.WireTerminalRequired), hpdOccurrence, oldValueWireTerminal, newValueWireTerminal);
                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #endregion
        /// <summary>
        /// Shared writer for the boolean flags. It finds the property by name on the runtime core
        /// type, sets the new value, then calls the static
        /// BaseOccurrence.InvokePropertyChangeCommand with the boxed old and new values. Unlike the
        /// rating setters, it does not go through InvokePropertyStorageCommand and does not check
        /// RapidPrototype.
        /// </summary>
        static void InvokePropGridActions(string propName, hpdd.OccSpecialComponentBase hpdObject, bool oldValue, bool newValue)
        {
            // Callers pass names through nameof on OccSpecialComponentBase, so a renamed core
            // property breaks the build instead of making this lookup return null.
            System.Reflection.PropertyInfo pi = hpdObject.GetType().GetProperty(propName);
            pi.SetValue(hpdObject, newValue);
            // Old and new are boxed to object to match the command's parameters, and the command
            // runs even when both are equal.
            BaseOccurrence.InvokePropertyChangeCommand(hpdObject, pi.Name, (object)oldValue, (object)newValue);
        }
        #endregion
    }
}
