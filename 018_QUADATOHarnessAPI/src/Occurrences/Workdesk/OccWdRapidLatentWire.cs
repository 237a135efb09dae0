/*
 * Wraps one latent wire occurrence of the project core. It holds only that occurrence's ID, not
 * the core object. The wire's own properties (Imprint, Strands, Insulation, MaterialCode,
 * CrossSection, OutsideDiameter, Color) all follow the same steps: HpdAccessBegin checks the API
 * state and resolves the ID to a live OccLatentWire, the value is read or written, and then
 * HpdAccessEnd copies the core object's ID back. Setters write through reflection and pass the old
 * and new values to InvokePropertyStorageCommand. Any exception in a property is turned into an
 * API exception by ExceptionResolver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{/// <summary>
/// Description of a connection (in wire harness) between two connectors for a cable or conductor
/// </summary>
public class OccWdRapidLatentWire : BaseWdOccurrence, QUADATO.Harness.API.Occurrences.Interfaces.IOccRapidLatentWire, ILatentWire, IWireCommon, I3DOccurrence, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>, QUADATO.Harness.API.Occurrences.Interfaces.IRapidWire {
    /// <summary>
    /// The `as` cast returns null, rather than throwing, when the activated wire is not an
    /// IOccRapidCableWire.
    /// </summary>
    public QUADATO.Harness.API.Occurrences.Interfaces.ICableWire ActivateWire(QUADATO.Harness.API.DataStructures.Connection connection) {
        return Common.OccWireExtension.ActivateLatentWire(this, connection) as IOccRapidCableWire;
    }
    /// <summary>
    /// Both accessors pass `this` to the shared extension. The cast cannot yield null because this
    /// class implements IUserDefinedProperties.
    /// </summary>
    public override IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties {
        get {
            return Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this as IUserDefinedProperties);
        }
        set {
            Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this as IUserDefinedProperties, value);
        }
    }
    public QUADATO.Harness.API.ApiProperties.TextProperty Imprint {
        get {
            TextProperty retVal;
            try {
                // HpdAccessBegin throws if the API is not initialized, the ID is unknown, or the
                // occurrence is deleted. The catch below resolves those exceptions too.
                // HpdAccessEnd only runs if the TextProperty was built without error.
                var retVal2 = HpdAccessBegin(ApiDataReaderRequest.Common);
                retVal = new TextProperty(retVal2.Imprint);
                HpdAccessEnd(retVal2);
            } catch (Exception ex) {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
            return retVal;
        }
        set {
            try {
                // A null value is rejected before the core object is looked up or changed.
                Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                var retVal = HpdAccessBegin(ApiDataReaderRequest.Common);
                // The old value must be read before SetValue runs. Otherwise the storage command
                // would receive the new value twice.
                var nOldValue = retVal.Imprint;
                // The cast throws if the property holds something other than a string. That
                // exception then goes through ExceptionResolver like any other.
                var nNewValue = (string)value.Value;
                // Looking the property up by name gives propInfo, which is used for the write, the
                // attribute check and the name passed to the storage command. All three therefore
                // refer to the same core property.
                var propInfo = retVal.GetType().GetProperty("Imprint");
                propInfo.SetValue(retVal, nNewValue);
                // The inherit flag is true, so an EditorAttribute declared on an overridden base
                // property also counts.
                var veValues = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                var sTranslationalId = propInfo.Name;
                // The property name is kept as the translational ID only when the property carries
                // an EditorAttribute. Otherwise string.Empty is passed.
                if (veValues == null || veValues.Length == 0) {
                    sTranslationalId = string.Empty;
                }
                // The command receives the core object, the property name, both values and the
                // translational ID, after the value has already been set.
                InvokePropertyStorageCommand(retVal, propInfo.Name, nOldValue, nNewValue, sTranslationalId);
                HpdAccessEnd(retVal);
            } catch (Exception ex) {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }
    public QUADATO.Harness.API.ApiProperties.TextProperty Strands {
        get {
            TextProperty retVal;
            try {
                var retVal2 = HpdAccessBegin(ApiDataReaderRequest.Common);
                retVal = new TextProperty(retVal2.Strands);
                HpdAccessEnd(retVal2);
            } catch (Exception ex) {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
            return retVal;
        }
    }
    public QUADATO.Harness.API.ApiProperties.BooleanProperty Insulation {
        get {
            BooleanProperty retVal;
            try {
                var retVal2 = HpdAccessBegin(ApiDataReaderRequest.Common);
                retVal = new BooleanProperty(retVal2.Insulation);
                HpdAccessEnd(retVal2);
            } catch (Exception ex) {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
            return retVal;
        }
    }
    public QUADATO.Harness.API.ApiProperties.TextProperty MaterialCode {
        get {
            TextProperty retVal;
            try {
                var retVal2 = HpdAccessBegin(ApiDataReaderRequest.Common);
                retVal = new TextProperty(retVal2.MaterialCode);
                HpdAccessEnd(retVal2);
            } catch (Exception ex) {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
            return retVal;
        }
    }
    public QUADATO.Harness.API.ApiProperties.AreaProperty CrossSection {
        get {
            AreaProperty retVal;
            try {
                var retVal2 = HpdAccessBegin(ApiDataReaderRequest.Common);
                // The area value is read from the core CoreDiameter_RP member, and the setter
                // below writes to that same member.
                retVal = new AreaProperty(retVal2.CoreDiameter_RP);
                HpdAccessEnd(retVal2);
            } catch (Exception ex) {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
            return retVal;
        }
        set {
            try {
                Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                var retVal = HpdAccessBegin(ApiDataReaderRequest.Common);
                var nOldValue = retVal.CoreDiameter_RP;
                // GetValueHolder gives the form the core property stores, so old and new values
                // passed to the command have matching types.
                var nNewValue = value.GetValueHolder();
                var propInfo = retVal.GetType().GetProperty("CoreDiameter_RP");
                propInfo.SetValue(retVal, nNewValue);
                var veValues = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                var sTranslationalId = propInfo.Name;
                if (veValues == null || veValues.Length == 0) {
                    sTranslationalId = string.Empty;
                }
                InvokePropertyStorageCommand(retVal, propInfo.Name, nOldValue, nNewValue, sTranslationalId);
                HpdAccessEnd(retVal);
            } catch (Exception ex) {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }
    public QUADATO.Harness.API.ApiProperties.LengthProperty OutsideDiameter {
        get {
            LengthProperty retVal;
            try {
                var retVal2 = HpdAccessBegin(ApiDataReaderRequest.Common);
                retVal = new LengthProperty(retVal2.OutsideDiameter_RP);
                HpdAccessEnd(retVal2);
            } catch (Exception ex) {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
            return retVal;
        }
        set {
            try {
                Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                var retVal = HpdAccessBegin(ApiDataReaderRequest.Common);
                var nOldValue = retVal.OutsideDiameter_RP;
                var nNewValue = value.GetValueHolder();
                var propInfo = retVal.GetType().GetProperty("OutsideDiameter_RP");
                propInfo.SetValue(retVal, nNewValue);
                var veValues = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                var sTranslationalId = propInfo.Name;
                if (veValues == null || veValues.Length == 0) {
                    sTranslationalId = string.Empty;
                }
                InvokePropertyStorageCommand(retVal, propInfo.Name, nOldValue, nNewValue, sTranslationalId);
                HpdAccessEnd(retVal);
            } catch (Exception ex) {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }
    public QUADATO.Harness.API.ApiProperties.ColorProperty Color {
        get {
            ColorProperty retVal;
            try {
                var retVal2 = HpdAccessBegin(ApiDataReaderRequest.Common);
                retVal = new ColorProperty(retVal2.Color_RP);
                HpdAccessEnd(retVal2);
            } catch (Exception ex) {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
            return retVal;
        }
        set {
            try {
                Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                var retVal = HpdAccessBegin(ApiDataReaderRequest.Common);
                var nOldValue = retVal.Color_RP;
                // The API colour is converted to the core FlexColor type. The cast throws if
                // value.Value is not a System.Drawing.Color.
                var nNewValue = new FlexColor((System.Drawing.Color)value.Value);
                var propInfo = retVal.GetType().GetProperty("Color_RP");
                propInfo.SetValue(retVal, nNewValue);
                var veValues = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                var sTranslationalId = propInfo.Name;
                if (veValues == null || veValues.Length == 0) {
                    sTranslationalId = string.Empty;
                }
                InvokePropertyStorageCommand(retVal, propInfo.Name, nOldValue, nNewValue, sTranslationalId);
                HpdAccessEnd(retVal);
            } catch (Exception ex) {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }
    /// <summary>
    /// The constructor only records the ID. The core occurrence is not checked until a member calls
    /// HpdAccessBegin.
    /// </summary>
    internal OccWdRapidLatentWire(string id) : base(id) {
    }
    /// <summary>
    /// Each call re-resolves the core object from _ID, so a wrapper made for an occurrence that was
    /// later removed fails here instead of acting on stale data.
    /// </summary>
    internal QUADATO.Harness.ProjectCore.Occurrences.Designer.OccLatentWire HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest dataRequest) {
        // The API state is checked first so that no lookup runs before initialization.
        if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized) {
            throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
        }
        // The `as` cast also yields null when the ID belongs to an occurrence of another type.
        // That case is reported as a missing occurrence.
        var retVal = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccLatentWire;
        if (retVal == null) {
            throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
        }
        // An object can still be found by ID after being removed from its organizer. This check
        // rejects such deleted occurrences.
        if (!retVal.ParentOrganizer.IsOccRegistered(retVal)) {
            throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
        }
        return retVal;
    }
    /// <summary>
    /// The core object's current ID is copied back, so later calls find it even if the core changed
    /// its ID. A null argument leaves _ID unchanged.
    /// </summary>
    internal void HpdAccessEnd(OccLatentWire hpdObject) {
        if (hpdObject != null) {
            _ID = hpdObject.ID;
        }
    }
}
}
