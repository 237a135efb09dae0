using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using System.Linq;
using Acu = QUADATO.Harness.Actuator.Commands;
using ApiOcc = QUADATO.Harness.API.Occurrences;
using HpdOcc = QUADATO.Harness.ProjectCore.Occurrences;
using HpdProj = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Contains methods for working with dynamic properties of the cable and its parts.
    /// </summary>
    internal static class OccWireExtension
    {
        private const string SupportedOnWireOnly = "This property is supported only on wire.";
        private const string SupportedOnWireOrShield = "The property is supported only on wire or shield wire.";
        private const string CannotSetOnNonRapid = "This property can be set only on rapid prototype parts.";


        /// <summary>
        /// Converts latent wire to cable or shield wire.
        /// </summary>
        /// <param name="latentWire">Latent wire to be activated.</param>
        /// <param name="connection">Latent wire connection.</param>
        /// <returns>Cable or shield wire.</returns>
        /// <exception cref="ApiRuntimeException">General API exception.</exception>
        internal static ICableWire ActivateLatentWire(this ILatentWire latentWire,
            Connection connection)
        {
            try
            {
                // The API object must derive from BaseOccurrence; this cast fails for any other
                // implementation of the interface.
                BaseOccurrence _this = (BaseOccurrence)latentWire;
                HpdOcc.Designer.OccLatentWire occwire = (HpdOcc.Designer.OccLatentWire)_this.HpdAccessBegin();
                HpdProj.FlexDesigner designer = (HpdProj.FlexDesigner)occwire.ParentOrganizer;

                // A pin that is null, or that is not a BaseOccurrence, is passed on as null.
                HpdProj.IOccPin p1 = (HpdProj.IOccPin)(connection.Pin1 as BaseOccurrence)?.HpdAccessBegin();
                HpdProj.IOccPin p2 = (HpdProj.IOccPin)(connection.Pin2 as BaseOccurrence)?.HpdAccessBegin();

                Acu.Designer.Routing.CmdD3DLatentWireActivateDynamic cmdD3DLatentWireActivateDynamic = new Acu.Designer.Routing.CmdD3DLatentWireActivateDynamic(
                designer, occwire, p1, p2, true);
                cmdD3DLatentWireActivateDynamic.Execute();

                // A new API object is created for the wire produced by the command. The as-cast
                // yields null if the factory returns a type that is not ICableWire.
                return _this._occFactory.GetApiOccurrence(cmdD3DLatentWireActivateDynamic.Wire) as ICableWire;
            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        /// <summary>
        /// Converts cable or shield wire to latent wire.
        /// </summary>
        /// <param name="wire">Wire to be deactivated.</param>
        /// <returns>Latent wire.</returns>
        /// <exception cref="ApiRuntimeException">General API exception.</exception>
        internal static ILatentWire DeactivateWire(this ICableWire wire)
        {
            try
            {
                BaseOccurrence _this = (BaseOccurrence)wire;
                // The as-cast lets a non-OccWire through as null, so the ParentOrganizer access
                // below throws, and the resolver then reports the exception.
                HpdOcc.Designer.OccWire occwire = _this.HpdAccessBegin() as HpdOcc.Designer.OccWire;
                Acu.Designer.Routing.CmdD3DLatentWireDeactivateDynamic cmdD3DLatentWireDeactivateDynamic = 
                    new Acu.Designer.Routing.CmdD3DLatentWireDeactivateDynamic((HpdProj.FlexDesigner)occwire.ParentOrganizer, occwire);
                cmdD3DLatentWireDeactivateDynamic.Execute();

                // The returned object wraps the latent wire created by the command; the input wire
                // object is not reused.
                return _this._occFactory.GetApiOccurrence (cmdD3DLatentWireDeactivateDynamic.LatentWire) as ILatentWire;

            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #region Common

        /// <summary>
        /// Gets the CrossSection of the cable part.
        /// </summary>
        /// <returns>CrossSection value.</returns>
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static AreaProperty GetCrossSection(this IWireCommon occurrence)
        {
            try
            {
                BaseOccurrence _this = (BaseOccurrence)occurrence;
                HpdOcc.BaseOccurrence occwire = _this.HpdAccessBegin();

                AreaProperty result;
                switch (occwire)
                {
                    // Single and shield wires and virtual wires are all readable. Any other
                    // occurrence falls to the default case and is rejected as unsupported.
                    case HpdOcc.Designer.OccSingleWireBase singleWire:
                        // The area is built from the CoreDiameter value as it stands. No
                        // conversion from diameter to area is done here.
                        result = new AreaProperty(singleWire.CoreDiameter);
                        break;
                    case HpdOcc.Designer.OccVirtualWire virtualWire:
                        result = new AreaProperty(virtualWire.CoreDiameter);
                        break;
                    default:
                        {
                            throw new NotSupportedException(SupportedOnWireOrShield);
                        }
                }

                // HpdAccessEnd is reached only on success. When an exception is thrown, the method
                // leaves through the catch without ending access.
                _this.HpdAccessEnd(occwire);
                return result;

            }
            catch (System.Exception ex)
            {
                // NotSupportedException is passed as an expected type, so the unsupported-type and
                // non-rapid errors thrown above reach the caller as that type.
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
        }

        /// <summary>
        /// Sets the CrossSection of the cable part.
        /// </summary>
        /// <param name="value">The CrossSection value to be set.</param>       
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static void SetCrossSection(this IWireCommon occurrence,
            AreaProperty value)
        {
            try
            {
                BaseOccurrence _this = (BaseOccurrence)occurrence;

                // Writing is narrower than reading: only OccWire is accepted, while the getter
                // also accepts virtual wires. Setting the cross-section on a virtual wire or a
                // shield wire therefore fails.
                if (!(_this.HpdAccessBegin() is HpdOcc.Designer.OccWire occwire))
                {
                    throw new NotSupportedException(SupportedOnWireOnly);
                }

                // Only rapid-prototype parts may have their dimensions changed. Catalogue wires
                // take theirs from the part definition.
                if (!occwire.RapidPrototype)
                {
                    throw new NotSupportedException(CannotSetOnNonRapid);
                }

                // Reading OutsideDiameter_RP first fills in the sibling rapid-prototype diameter,
                // so that the core diameter is not written into a half-initialised pair. Dropping
                // the read may leave the outside diameter empty after the core diameter changes.
                _ = occwire.OutsideDiameter_RP;  // Making sure the prop is filled up.
                ValueHolder oldValue = occwire.CoreDiameter_RP;
                ValueHolder newValue = value.GetValueHolder();

                // The property is written through reflection and not by direct assignment. The
                // same property name is then passed to InvokePropertyStorageCommand, so the stored
                // change and the live value refer to the same member.
                var prop = occwire.GetType().GetProperty(nameof(occwire.CoreDiameter_RP));
                prop.SetValue(occwire, newValue);
                // The old value is captured before the write. The storage command receives both
                // the old and the new value, so the change is recorded as a before/after pair.
                _this.InvokePropertyStorageCommand(occwire, prop.Name, oldValue, newValue);

                _this.HpdAccessEnd(occwire);

            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
        }

        /// <summary>
        /// Gets the Diameter of the cable part.
        /// </summary>
        /// <returns>Diameter value.</returns>
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static LengthProperty GetOutsideDiameter(this IWireCommon occurrence)
        {
            try
            {
                BaseOccurrence _this = (BaseOccurrence)occurrence;
                HpdOcc.BaseOccurrence occwire = _this.HpdAccessBegin();

                LengthProperty result;
                switch (occwire)
                {
                    case HpdOcc.Designer.OccSingleWireBase singleWire:
                        {
                            // A rapid-prototype wire keeps its diameter in the _RP property.
                            // Otherwise the catalogue OutsideDiameter is used, so the value read
                            // depends on the RapidPrototype flag at the time of the call.
                            result = singleWire.RapidPrototype
                                ? new LengthProperty(singleWire.OutsideDiameter_RP)
                                : new LengthProperty(singleWire.OutsideDiameter);

                        }
                        break;
                    case HpdOcc.Designer.OccVirtualWire virtualWire:
                        {
                            result = new LengthProperty(virtualWire.OutsideDiameter);
                        }
                        break;
                    default:
                        {
                            throw new NotSupportedException(SupportedOnWireOrShield);
                        }
                }

                _this.HpdAccessEnd(occwire);
                return result;
            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
        }

        /// <summary>
        /// Sets the Diameter of the cable part.
        /// </summary>
        /// <param name="occurrence">Wire occurrence.</param>
        /// <param name="value">Diameter value to be set.</param>
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static void SetOutsideDiameter(this IWireCommon occurrence,
            LengthProperty value)
        {
            try
            {
                BaseOccurrence _this = (BaseOccurrence)occurrence;

                if (!(_this.HpdAccessBegin() is HpdOcc.Designer.OccWire occwire))

                {
                    throw new NotSupportedException(SupportedOnWireOnly);
                }

                if (!occwire.RapidPrototype)
                {
                    throw new NotSupportedException(CannotSetOnNonRapid);
                }

                // The read fills in CoreDiameter_RP before OutsideDiameter_RP is replaced, so the
                // pair of rapid-prototype diameters stays consistent. It mirrors the read in
                // SetCrossSection.
                _ = occwire.CoreDiameter_RP;  // Making sure the prop is filled up.
                ValueHolder oldValue = occwire.OutsideDiameter_RP;
                ValueHolder newValue = value.GetValueHolder();

                var prop = occwire.GetType().GetProperty(nameof(occwire.OutsideDiameter_RP));
                prop.SetValue(occwire, newValue);
                _this.InvokePropertyStorageCommand(occwire, prop.Name, oldValue, newValue);

                _this.HpdAccessEnd(occwire);

            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
        }

        /// <summary>
        /// Gets the MaterialCode of the wire.
        /// </summary>
        /// <param name="occurrence">Wire occurrence.</param>
        /// <returns>MaterialCode string.</returns>
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static TextProperty GetMaterialCode(this IWireCommon occurrence)
        {
            try
            {
                BaseOccurrence _this = (BaseOccurrence)occurrence;
                // A direct cast is used here, so an occurrence that is not OccSingleWireBase fails
                // with an InvalidCastException rather than the NotSupportedException used by the
                // other getters.
                HpdOcc.Designer.OccSingleWireBase occwire = (HpdOcc.Designer.OccSingleWireBase)_this.HpdAccessBegin();

                // The rapid-prototype material code is read whether or not the wire is a rapid
                // prototype.
                System.String matCode = occwire.MaterialCode_RP;

                _this.HpdAccessEnd(occwire);
                return new TextProperty(matCode);
            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the MaterialCode of the wire.
        /// </summary>
        /// <param name="occurrence">Wire occurrence.</param>
        /// <param name="value">MaterialCode string to be set.</param>
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static void SetMaterialCode(this IWireCommon occurrence,
            TextProperty value)
        {
            try
            {
                BaseOccurrence _this = (BaseOccurrence)occurrence;
                HpdOcc.Designer.OccSingleWireBase occwire = (HpdOcc.Designer.OccSingleWireBase)_this.HpdAccessBegin();

                string oldValue = occwire.MaterialCode_RP;
                // The value is unboxed as a string, and null is passed through as it is. A
                // non-string value makes the cast throw before anything changes.
                string newValue = (string)value.Value;
                // The new value is assigned before the storage command runs. The old value was
                // read first so that it can be recorded.
                occwire.MaterialCode_RP = newValue;

                _this.InvokePropertyStorageCommand(occwire, nameof(occwire.MaterialCode_RP), oldValue, newValue);

                _this.HpdAccessEnd(occwire);

            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the Color of the cable part.
        /// </summary>
        /// <returns>Color value.</returns>
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static ColorProperty GetColor(this IWireCommon occurrence)
        {
            try
            {
                BaseOccurrence _this = (BaseOccurrence)occurrence;
                HpdOcc.BaseOccurrence occwire = _this.HpdAccessBegin();
                ColorProperty result;
                switch (occwire)
                {
                    case HpdOcc.Designer.OccSingleWireBase singleWire:
                        {
                            // This follows the same split as the diameter. Rapid-prototype wires
                            // report Color_RP, while other wires report only the major colour and
                            // drop any minor colour.
                            result = singleWire.RapidPrototype
                                ? new ColorProperty(singleWire.Color_RP)
                                : new ColorProperty(singleWire.Color.Major);

                        }
                        break;
                    case HpdOcc.Designer.OccVirtualWire virtualWire:
                        {
                            result = new ColorProperty(virtualWire.Color.Major);
                        }
                        break;
                    default:
                        {
                            throw new NotSupportedException(SupportedOnWireOrShield);
                        }
                }

                _this.HpdAccessEnd(occwire);
                return result;
            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
        }

        /// <summary>
        /// Sets the Color of the cable part.
        /// </summary>
        /// <param name="occurrence">Wire occurrence.</param>
        /// <param name="color">Color value to be set.</param>
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static void SetColor(this IWireCommon
            occurrence, ColorProperty color)
        {
            try
            {

                BaseOccurrence _this = (BaseOccurrence)occurrence;
                if (!(_this.HpdAccessBegin() is HpdOcc.Designer.OccWire occwire))
                {
                    throw new NotSupportedException(SupportedOnWireOnly);
                }

                // Colour, like the diameters, can only be set on rapid-prototype wires.
                if (!occwire.RapidPrototype)
                {
                    throw new NotSupportedException(CannotSetOnNonRapid);
                }

                // The old colour is captured before the reflective write below replaces it.
                FlexColor oldValue = occwire.Color_RP;
                // The colour property value must box a System.Drawing.Color. Any other payload
                // makes the cast throw before the wire is modified.
                FlexColor newValue = new FlexColor((System.Drawing.Color)color.Value);

                var prop = occwire.GetType().GetProperty(nameof(occwire.Color_RP));
                prop.SetValue(occwire, newValue);
                _this.InvokePropertyStorageCommand(occwire, prop.Name, oldValue, newValue);

                _this.HpdAccessEnd(occwire);

            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(NotSupportedException));
            }
        }
        #endregion

        #region IOccWire

        #region P8Exportable Property
        /// <summary>
        /// Gets the P8Exportable of the wire occurrence.
        /// </summary>
        /// <param name="occurrence">Occurrence that contains the P8Exportable property.</param>
        /// <returns>P8Exportable boolean.</returns>
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static BooleanProperty GetQuadatoExport(this IOccWire occurrence)
        {

            try
            {
                BaseOccurrence _this = occurrence as BaseOccurrence;
                // HpdAccessBegin is reached only when the occurrence is a BaseOccurrence.
                // Otherwise occwire is null, and the type check below throws
                // NotSupportedException.
                HpdOcc.BaseOccurrence occwire = (occurrence as BaseOccurrence)?.HpdAccessBegin();

                if (!(occwire is HpdOcc.Designer.OccWire dynamicWire))
                {
                    throw new NotSupportedException(SupportedOnWireOnly);
                }

                // Only independent wires carry their own export flag. A wire that belongs to a
                // cable is refused here, and the caller must export the whole cable instead.
                if (!dynamicWire.Independent)
                {
                    throw new PropertyDoesNotExistException("Cable wire cannot be exported on its own. Export the whole cable.");
                }

                var result = new BooleanProperty(dynamicWire.P8Exportable);

                _this.HpdAccessEnd(dynamicWire);
                return result;

            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the P8Exportable of the wire occurrence.
        /// </summary>
        /// <param name="occurrence">Occurrence that contains the P8Exportable property.</param>
        /// <param name="value">The P8Exportable value to be set.</param>
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static void SetQuadatoExport(this IOccWire occurrence, BooleanProperty value)
        {
            try
            {

                BaseOccurrence _this = occurrence as BaseOccurrence;
                HpdOcc.BaseOccurrence occwire = (occurrence as BaseOccurrence)?.HpdAccessBegin();

                if (!(occwire is HpdOcc.Designer.OccWire dynamicWire))
                {
                    throw new NotSupportedException(SupportedOnWireOnly);
                }

                // This is the same independence rule as in GetQuadatoExport. A cable wire's flag
                // is never changed on its own.
                if (!dynamicWire.Independent)
                {
                    throw new PropertyDoesNotExistException("Cable wire cannot be exported on its own. Export the whole cable.");
                }

                bool oldValue = dynamicWire.P8Exportable;
                bool newValue = (bool)value.Value;

                // The property is looked up on the runtime type of occwire, which is the same
                // object as dynamicWire. The name comes from nameof, so a rename of P8Exportable
                // keeps the lookup and the storage command in step.
                var prop = occwire.GetType().GetProperty(nameof(dynamicWire.P8Exportable));
                prop.SetValue(dynamicWire, newValue);
                _this.InvokePropertyStorageCommand(dynamicWire, prop.Name, oldValue, newValue);

                _this.HpdAccessEnd(occwire);

            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #endregion

        #region ProductColor Property
        /// <summary>
        /// Gets the ProductColor of the wire occurrence.
        /// </summary>
        /// <param name="occurrence">Occurrence that contains the ProductColor property.</param>
        /// <returns>ProductColor string.</returns>
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static TextProperty GetProductColor(this IOccWire occurrence)
        {
            try
            {
                BaseOccurrence _this = occurrence as BaseOccurrence;
                HpdOcc.BaseOccurrence occwire = (occurrence as BaseOccurrence)?.HpdAccessBegin();

                if (!(occwire is HpdOcc.Designer.OccSingleWireBase wire))
                {
                    throw new NotSupportedException(SupportedOnWireOrShield);
                }

                // ManufacturingColor is read for any wire, while the overload for IOccCableWire
                // reads ColorCode instead.
                var result = new TextProperty(wire.ManufacturingColor);

                _this.HpdAccessEnd(wire);
                return result;

            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        /// <summary>
        /// Gets the ProductColor from color code of the wire occurrence.
        /// </summary>
        /// <param name="occurrence">Occurrence that contains the ProductColor from color code.</param>
        /// <returns>ProductColor from color code string.</returns>
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static TextProperty GetProductColor(this IOccCableWire occurrence)
        {
            try
            {
                BaseOccurrence _this = occurrence as BaseOccurrence;
                HpdOcc.BaseOccurrence occwire = (occurrence as BaseOccurrence)?.HpdAccessBegin();

                if (!(occwire is HpdOcc.Designer.OccSingleWireBase wire))
                {
                    throw new NotSupportedException(SupportedOnWireOrShield);
                }

                var result = new TextProperty(wire.ColorCode);

                _this.HpdAccessEnd(wire);
                return result;

            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the ProductColor of the wire occurrence.
        /// </summary>
        /// <param name="occurrence">Occurrence that contains the ProductColor property.</param>
        /// <param name="value">The ProductColor value to be set.</param>
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static void SetProductColor(this IOccRapidWire occurrence, TextProperty value)
        {
            try
            {
                BaseOccurrence _this = occurrence as BaseOccurrence;
                HpdOcc.BaseOccurrence occwire = (occurrence as BaseOccurrence)?.HpdAccessBegin();

                if (!(occwire is HpdOcc.Designer.OccSingleWireBase wire))
                {
                    throw new NotSupportedException(SupportedOnWireOrShield);
                }

                // The setter writes ColorCode_RP, which is a different property from the
                // ManufacturingColor and ColorCode that the getters return.
                string oldValue = wire.ColorCode_RP;
                string newValue = (string)value.Value;
                wire.ColorCode_RP = newValue;

                _this.InvokePropertyStorageCommand(wire, nameof(wire.ColorCode_RP), oldValue, newValue);

                _this.HpdAccessEnd(wire);

            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #endregion

        #region StripeColor Property

        /// <summary>
        /// Gets the StripeColor of the wire occurrence.
        /// </summary>
        /// <param name="apiWire">Occurrence that contains the StripeColor property.</param>
        /// <returns>StripeColor property.</returns>
        /// <exception cref="NotSupportedException">The send request is not supported in the current environment.</exception>
        internal static ColorProperty GetStripeColor(this IWireElectricalOptions apiWire)
        {
            try
            {

                BaseOccurrence _this = apiWire as BaseOccurrence;
                HpdOcc.BaseOccurrence occwire = _this.HpdAccessBegin();

                // FlexColor.Invalid is the sentinel for "no stripe". It is also the result for
                // occurrences that are neither OccWire nor OccVirtualWire.
                FlexColor value = FlexColor.Invalid;
                switch (occwire)
                {
                    case HpdOcc.Designer.OccWire wire:
                        {
                            value = wire.PG_StripColor;
                        }
                        break;
                    case HpdOcc.Designer.OccVirtualWire wire:
                        {
                            value = wire.PG_StripColor;
                        }
                        break;
                }

                // A wire type that matches neither case keeps the initial FlexColor.Invalid. Such
                // a wire is therefore reported as not striped, the same as a real wire with no
                // stripe, and not as an unsupported type.
                if (value == FlexColor.Invalid)
                {
                    throw new PropertyDoesNotExistException("The wire is not striped.", null);
                }

                ColorProperty result = new ColorProperty(value);

                _this.HpdAccessEnd(occwire);
                return result;

            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        #endregion

        #endregion

        #region IOccShieldWire
        /// <summary>
        /// Gets the property used for the cable length calculation.
        /// </summary>
        /// <returns>CableLength property.</returns>
        internal static LengthProperty GetCableLength(this Occurrences.Interfaces.IOccShieldWire shieldWire)
        {
            try
            {
                HpdOcc.BaseOccurrence occ = (shieldWire as BaseOccurrence).HpdAccessBegin();
                try
                {
                // The length is taken from the first OccCablesShieldGraphCond parent. If there is
                // no such parent, FirstOrDefault yields null, and the resulting
                // NullReferenceException is passed to the resolver as an expected type below.
                var res =  occ.Parents.OfType<HpdOcc.Designer.OccCablesShieldGraphCond>().FirstOrDefault().CableLength_VH;

                return new LengthProperty(res);
                }
                finally
                {
                    (shieldWire as BaseOccurrence).HpdAccessEnd(occ);
                }
            }
            catch (System.Exception ex)
            {
                // NullReferenceException is listed here because a shield wire with no cable shield
                // parent ends in a null dereference in the lookup above.
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(System.NullReferenceException));
            }
        }
        #endregion

        #region Parent

        internal static IOccConductiveShield GetConductiveShield(this IOccShieldWire occ)
        {
            // This works on the API parent list and does not need backend access. It returns null
            // when no conductive shield parent exists.
            return occ.Parents.OfType<IOccConductiveShield>().FirstOrDefault();
        }

        #endregion

    }
}
