/*
 * Wraps one cable shield occurrence from the harness project model as API property objects. Each
 * member looks up the model object from the stored `_ID` through `HpdAccessBegin`, which rejects
 * an API that is not initialized, an ID that is missing or of another type, and an occurrence that
 * is no longer registered. The member then reads or writes a value and calls `HpdAccessEnd`, which
 * copies the object's ID back into `_ID`. Setters write the model property by reflection and pass
 * the old and new values to `InvokePropertyStorageCommand`. Most accessors rethrow failures
 * through `ExceptionResolver`, and several members delegate to extension methods.
 */
namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Linq;
    using System.Linq.Expressions;

    using Core.Props;

    using Exceptions;

    using Primitives;
    using Common;
    using Common.Enums;
    using ApiProperties;

    using Interfaces;

    using QUADATO.Harness.ProjectCore;
    using System.ComponentModel;

    using HpdOcc = QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using HpdMdl = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>;

    /// <summary>
    /// Shield occurrence facade whose members never keep the model object between calls; each call
    /// resolves it again from the inherited `_ID`.
    /// </summary>
    public abstract class BaseWsShield : BaseWsWire, IOccShield
    {
        /// <summary>
        /// The id goes to the base class, and `HpdAccessBegin` later looks it up, so it must name
        /// an `OccCablesShieldGraph` for any accessor to succeed.
        /// </summary>
        internal BaseWsShield(String id) : base(id)
        {
        }

        /// <summary>
        /// The checks run in a fixed order: API state first, then lookup and type, then
        /// registration. The first failing check decides which exception the caller sees.
        /// </summary>
        internal HpdOcc.OccCablesShieldGraph HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            // The pattern match fails both when no instance is found and when the instance is not
            // a shield graph, so both cases raise `ObjectInvalidException`.
            if (!(HpdMdl.FindInstance(_ID) is HpdOcc.OccCablesShieldGraph hpdObj))
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An object can still be found by ID after its organizer has dropped it, so
            // registration is checked separately to report a deleted occurrence.
            if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObj;
        }

        /// <summary>
        /// Keeps `_ID` equal to the model object's current ID so the next lookup uses it; a null
        /// argument leaves `_ID` unchanged.
        /// </summary>
        internal void HpdAccessEnd(HpdOcc.OccCablesShieldGraph hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        /// <summary>
        /// Both directions delegate to extension methods on this occurrence, with no try/catch
        /// here.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// Hides the base `Selectable` with `new`, so code calling through the base type does not
        /// reach this accessor.
        /// </summary>
        public new BooleanProperty Selectable
        {
            get
            {
                BooleanProperty retVal;
                // `HpdAccessEnd` is reached only if access and read succeed; on any exception
                // `_ID` is left as it was.
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Every exception, including the access checks' own, is passed through
                    // `ExceptionResolver` before leaving the getter.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
            set
            {
                try
                {
                    // The null check runs before the model lookup, so a null value fails without
                    // touching the model.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var valOld = hpdObject.Selectable;
                    // The cast throws if `Value` does not hold a bool; the catch below then
                    // resolves that exception like any other.
                    var val = (bool)value.Value;
                    // The write goes through the `PropertyInfo` found by name, and the same
                    // `PropertyInfo` then supplies the name and attribute check for the storage
                    // command.
                    Type t = hpdObject.GetType();
                    var pi = t.GetProperty("Selectable");
                    pi.SetValue(hpdObject, val);

                    // Passing true also finds an `EditorAttribute` declared on an inherited
                    // definition of the property.
                    var editorAttribute = pi.GetCustomAttributes(typeof(EditorAttribute), true);

                    String propId = pi.Name;
                    // `propId` is the property name only when an `EditorAttribute` is present. A
                    // property without one sends the name "Selectable" with an empty `propId`.
                    if (editorAttribute == null || editorAttribute.Length == 0)
                        propId = String.Empty;

                    // The model value is already changed at this point; the command receives the
                    // old value captured before the write and the new one.
                    InvokePropertyStorageCommand(hpdObject, pi.Name, valOld, val, propId);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Read-only here; wraps the model's `Length_VH` value.
        /// </summary>
        public override LengthProperty Length
        {
            get
            {
                LengthProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new LengthProperty(hpdObject.Length_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Wraps `RawLength_VH`, a separate model value from the one behind `Length`.
        /// </summary>
        public LengthProperty RawLength
        {
            get
            {
                LengthProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new LengthProperty(hpdObject.RawLength_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Maps to the model's `BendHighlighting` property, so the API name and the model name
        /// differ.
        /// </summary>
        public BooleanProperty BendingRadiiCheck
        {
            get
            {
                BooleanProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new BooleanProperty(hpdObject.BendHighlighting);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var valOld = hpdObject.BendHighlighting;
                    var val = (bool)value.Value;
                    Type t = hpdObject.GetType();
                    // The model property is found by this string at run time, so a renamed model
                    // property would only fail when the setter runs.
                    var pi = t.GetProperty("BendHighlighting");
                    pi.SetValue(hpdObject, val);

                    var editorAttribute = pi.GetCustomAttributes(typeof(EditorAttribute), true);

                    String propId = pi.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                        propId = String.Empty;

                    InvokePropertyStorageCommand(hpdObject, pi.Name, valOld, val, propId);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Read-only; wraps the model's `OutsideDiameter` directly.
        /// </summary>
        public override LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new LengthProperty(hpdObject.OutsideDiameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Neither accessor has a try/catch here, so exceptions from validation or the extension
        /// methods reach the caller without passing through `ExceptionResolver`.
        /// </summary>
        public ApiPathInterpolationAlgorithm Interpolation
        {
            get
            {
                return this.GetInterpolation();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetInterpolation(value);
            }
        }

        /// <summary>
        /// Backed by the model's `PathInterpolationRadius_VH`, the same radius used by the path
        /// interpolation.
        /// </summary>
        public LengthProperty BendingRadius
        {
            get
            {
                LengthProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new LengthProperty(hpdObject.PathInterpolationRadius_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var valOld = hpdObject.PathInterpolationRadius_VH;
                    // Unlike the bool and text setters, this passes the property's value holder
                    // rather than its raw `Value`, matching the `_VH` model property it writes.
                    var val = value.GetValueHolder();
                    Type t = hpdObject.GetType();
                    var pi = t.GetProperty("PathInterpolationRadius_VH");
                    pi.SetValue(hpdObject, val);

                    var editorAttribute = pi.GetCustomAttributes(typeof(EditorAttribute), true);

                    String propId = pi.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                        propId = String.Empty;

                    InvokePropertyStorageCommand(hpdObject, pi.Name, valOld, val, propId);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Read-only; wraps the model's `PG_Color`.
        /// </summary>
        public override ColorProperty Color
        {
            get
            {
                ColorProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new ColorProperty(hpdObject.PG_Color);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Wraps `CableLength_VH`, distinct from both `Length_VH` and `RawLength_VH`.
        /// </summary>
        public LengthProperty CableLength
        {
            get
            {
                LengthProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new LengthProperty(hpdObject.CableLength_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Read-only; wraps the model's `MaterialCode` text.
        /// </summary>
        public override TextProperty MaterialCode
        {
            get
            {
                TextProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new TextProperty(hpdObject.MaterialCode);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Both get and set use the model's `Imprint` text, and the setter follows the same
        /// reflection and storage-command steps as `Selectable`.
        /// </summary>
        public override TextProperty Imprint
        {
            get
            {
                TextProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new TextProperty(hpdObject.Imprint);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var valOld = hpdObject.Imprint;
                    // A cast to String accepts a null `Value`, so a null imprint reaches the model
                    // unchanged.
                    var val = (String)value.Value;
                    Type t = hpdObject.GetType();
                    var pi = t.GetProperty("Imprint");
                    pi.SetValue(hpdObject, val);

                    var editorAttribute = pi.GetCustomAttributes(typeof(EditorAttribute), true);

                    String propId = pi.Name;
                    if (editorAttribute == null || editorAttribute.Length == 0)
                        propId = String.Empty;

                    InvokePropertyStorageCommand(hpdObject, pi.Name, valOld, val, propId);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// The area property is built from the model's `CoreDiameter` value.
        /// </summary>
        public override AreaProperty CrossSection
        {
            get
            {
                AreaProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new AreaProperty(hpdObject.CoreDiameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
        }

        /// <summary>
        /// The text is produced entirely by the shield extension, without the access and exception
        /// handling used by the wrapped getters.
        /// </summary>
        public override TextProperty ConnectedPins
        {
            get
            {
                return OccShieldExtension.GetConnectedPinsText(this);
            }
        }

        /// <summary>
        /// Returns a plain `Boolean` instead of a property wrapper, computed by an extension
        /// method.
        /// </summary>
        public Boolean IsTopLayer
        {
            get
            {
                return this.IsLayerOnTop();
            }
        }

        /// <summary>
        /// The reconnection itself is done by the `ReconnectShield` extension.
        /// </summary>
        public override void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                this.ReconnectShield(from, to);
            }
            catch (Exception ex)
            {
                // Unlike the property accessors, this call passes four exception types to the
                // resolver along with the caught exception.
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(Exceptions.ArgumentException), typeof(Exceptions.ArgumentNullException), typeof(OccurrenceMissingInDocumentException), typeof(ReconnectException));
            }
        }

        /// <summary>
        /// Delegates to the same extension class as `ConnectedPins` but returns the pin occurrences
        /// rather than text.
        /// </summary>
        public override IEnumerable<IPinBase> GetConnectedPins()
        {
            return OccShieldExtension.GetConnectedPinsOccurrences(this);
        }

        /// <summary>
        /// Returns the control points of the shield's path through an extension method, with no
        /// exception resolution here.
        /// </summary>
        public override IList<IControlPoint> GetControlPoints()
        {
            return this.GetControlPointsOfPath();
        }
    }
}
