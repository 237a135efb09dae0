/*
 * Exposes a shield occurrence of a workdesk document through API property wrappers by looking up
 * the underlying OccCablesShieldGraph object by its stored ID on every access. Most getters and
 * setters bracket their work with HpdAccessBegin and HpdAccessEnd. HpdAccessBegin checks the API
 * state and that the object exists and is still registered. HpdAccessEnd writes the object's ID
 * back into _ID. Setters change the core object by reflection and then pass the old and new values
 * to InvokePropertyStorageCommand. Some members delegate entirely to extension helpers, and any
 * failure inside a try block is routed through ExceptionResolver before being rethrown.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using System;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using IControlPath = QUADATO.Harness.API.Occurrences.Interfaces.IControlPath;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Abstract base class for shield occurrences in a workdesk document.
    /// It wraps the properties and methods that are common for all shield subclasses.
    /// </summary>
    public abstract class BaseWdShield : BaseWdWire, IOccShield
    {
        #region P R O P E R T I E S
        /// <inheritdoc/>
        public override TextProperty ConnectedPins {
            get {
                // The text comes from the shield extension helper, not from a direct read of the
                // core object as in most other getters.
                return OccShieldExtension.GetConnectedPinsText(this);
            }
        }

        /// <inheritdoc/>
        public bool IsTopLayer
        {
            get
            {
                // Layer order is worked out by an extension method on this occurrence rather than
                // read from the core object here.
                return this.IsLayerOnTop();
            }
        }

        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Both directions delegate to the shared user-defined-property extension with this
                // occurrence as the target.
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        /// <inheritdoc/>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;
                try
                {
                    // The core object is looked up again on each access; HpdAccessBegin throws if
                    // the API is not initialized, or if the occurrence is missing or no longer
                    // registered.
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hpdObject.Selectable);
                    // Copies the core object's ID back into _ID once the read has succeeded.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    // Any failure, including the lookup exceptions above, is passed to the
                    // resolver with no list of allowed types, and whatever it returns is thrown.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
            set
            {
                try
                {
                    // A null property wrapper is rejected here, before the core object is touched.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before the write so that the storage command receives
                    // the state from before the change.
                    bool oldValue = hpdObject.Selectable;
                    // The unboxing requires the wrapper to hold a bool; any other content throws
                    // and is routed through the resolver below.
                    bool newValue = (bool)value.Value;
                    // The setter is found by reflection on the runtime type using the core
                    // property's name, so the string must match that property exactly; if it does
                    // not, GetProperty returns null and the next line throws.
                    PropertyInfo property = hpdObject.GetType().GetProperty("Selectable");
                    property.SetValue(hpdObject, newValue);
                    // The editor name is the property name when an EditorAttribute is declared,
                    // inherited ones included, and an empty string otherwise. For example, setting
                    // Selectable from false to true sends oldValue false, newValue true and
                    // editorName either "Selectable" or empty.
                    object[] editors = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string editorName = property.Name;
                    if (editors == null || editors.Length == 0)
                    {
                        editorName = string.Empty;
                    }
                    // Hands the property name, both values and the editor name to the storage
                    // command once the new value is already in place on the core object.
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, editorName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
            }
        }

        /// <inheritdoc/>
        public override LengthProperty Length
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads Length_VH, which is a separate core value from the RawLength_VH read
                    // by RawLength.
                    result = new LengthProperty(hpdObject.Length_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }

        /// <inheritdoc/>
        public LengthProperty RawLength
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.RawLength_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }

        /// <inheritdoc/>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                BooleanProperty result;
                try
                {
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // BendingRadiiCheck is backed by the core BendHighlighting flag, and the
                    // setter below writes that same flag.
                    result = new BooleanProperty(hpdObject.BendHighlighting);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.BendHighlighting;
                    bool newValue = (bool)value.Value;
                    // Reflection looks up BendHighlighting rather than BendingRadiiCheck, because
                    // the API name differs from the core property name.
                    PropertyInfo property = hpdObject.GetType().GetProperty("BendHighlighting");
                    property.SetValue(hpdObject, newValue);
                    object[] editors = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string editorName = property.Name;
                    if (editors == null || editors.Length == 0)
                    {
                        editorName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, editorName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
            }
        }

        /// <inheritdoc/>
        public override LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.OutsideDiameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }

        /// <inheritdoc/>
        public ApiPathInterpolationAlgorithm Interpolation
        {
            get
            {
                // Interpolation is read and written through the occurrence property extension
                // instead of the HpdAccessBegin pattern.
                return OccurrencePropertyExtension.GetInterpolation(this);
            }
            set
            {
                // This validation sits outside any try block, so its exception reaches the caller
                // without going through the resolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetInterpolation(this, value);
            }
        }

        /// <inheritdoc/>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core object keeps the radius as a ValueHolder, and that holder is
                    // wrapped directly.
                    result = new LengthProperty(hpdObject.PathInterpolationRadius_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = hpdObject.PathInterpolationRadius_VH;
                    // The new value is taken from the wrapper as a ValueHolder, so the storage
                    // command receives two ValueHolder objects rather than plain numbers.
                    ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo property = hpdObject.GetType().GetProperty("PathInterpolationRadius_VH");
                    property.SetValue(hpdObject, newValue);
                    object[] editors = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string editorName = property.Name;
                    if (editors == null || editors.Length == 0)
                    {
                        editorName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, editorName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
            }
        }

        /// <inheritdoc/>
        public override ColorProperty Color
        {
            get
            {
                ColorProperty result;
                try
                {
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Color comes from the core PG_Color value; there is no setter, so the
                    // property is read-only through this class.
                    result = new ColorProperty(hpdObject.PG_Color);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }

        /// <inheritdoc/>
        public LengthProperty CableLength
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // CableLength reads CableLength_VH, which is distinct from Length_VH and
                    // RawLength_VH on the same core object.
                    result = new LengthProperty(hpdObject.CableLength_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }

        /// <inheritdoc/>
        public override TextProperty MaterialCode
        {
            get
            {
                TextProperty result;
                try
                {
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new TextProperty(hpdObject.MaterialCode);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }

        /// <inheritdoc/>
        public override TextProperty Imprint
        {
            get
            {
                TextProperty result;
                try
                {
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new TextProperty(hpdObject.Imprint);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    string oldValue = hpdObject.Imprint;
                    // A wrapper whose Value is null passes this cast and writes null, because only
                    // the wrapper itself was null-checked above.
                    string newValue = (string)value.Value;
                    PropertyInfo property = hpdObject.GetType().GetProperty("Imprint");
                    property.SetValue(hpdObject, newValue);
                    object[] editors = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    string editorName = property.Name;
                    if (editors == null || editors.Length == 0)
                    {
                        editorName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, editorName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
            }
        }

        /// <inheritdoc/>
        public override AreaProperty CrossSection
        {
            get
            {
                AreaProperty result;
                try
                {
                    OccCablesShieldGraph hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The area wrapper is built from the core CoreDiameter value exactly as read.
                    result = new AreaProperty(hpdObject.CoreDiameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, null);
                }
                return result;
            }
        }

        #endregion P R O P E R T I E S


        #region M E T H O D S
        /// <summary>
        /// The internal constructor restricts creation to this assembly, and the ID is handed to
        /// the base constructor.
        /// </summary>
        internal BaseWdShield(string id) : base(id)
        {
        }

        /// <inheritdoc/>
        override public void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                ReconnectableExtensions.ReconnectShield(this, from, to);
            }
            catch (Exception exception)
            {
                // Unlike the property accessors, which pass null, this call gives the resolver
                // four exception types: argument, argument-null, occurrence-missing and reconnect.
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(exception, typeof(Exceptions.ArgumentException),
                                                               typeof(Exceptions.ArgumentNullException),
                                                               typeof(Exceptions.OccurrenceMissingInDocumentException),
                                                               typeof(Exceptions.ReconnectException));
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IPinBase> GetConnectedPins()
        {
            // Returns the pin occurrences from the shield extension helper, the object counterpart
            // of the ConnectedPins text.
            return OccShieldExtension.GetConnectedPinsOccurrences(this);
        }

        public override IList<IControlPoint> GetControlPoints()
        {
            // The control points are taken from the shield's path through an extension method.
            return this.GetControlPointsOfPath();
        }

        /// <summary>
        /// The checks run in a fixed order: API state, then existence and type, then registration.
        /// Each failure throws a distinct exception, so callers can tell an uninitialized API from
        /// a missing or deleted occurrence.
        /// </summary>
        internal OccCablesShieldGraph HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }
            // The as-cast also yields null when the ID belongs to an occurrence of another type,
            // and that case is reported the same way as an unknown ID.
            OccCablesShieldGraph hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCablesShieldGraph;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
            }
            // Finding the object by ID is not enough; it must also be registered with its parent
            // organizer, otherwise it is treated as deleted.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
            }
            return hpdObject;
        }

        internal void HpdAccessEnd(OccCablesShieldGraph hpdObject)
        {
            // A null argument is tolerated; otherwise the core object's current ID replaces _ID,
            // so later lookups use whatever ID the object now carries.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion M E T H O D S
    }
}
