/*
 * Exposes a shrink tubing accessory occurrence by ID, resolving the core OccShrinkTubingEC on
 * every access through HpdAccessBegin. The overlap properties (OverlappingComponent, OuterOverlap,
 * InnerOverlap) first ask the core object's ShowProperty whether the property applies, and throw
 * PropertyDoesNotExistException when it does not. They call HpdAccessEnd in a finally block and
 * pass two exception types to the resolver. Color, Length, Diameter, ShrinkDiameter and
 * LengthCorrection call HpdAccessEnd only on success and resolve exceptions with no extra types.
 * Every setter records the old and new values through InvokePropertyStorageCommand.
 */
using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a shrink tubing placed around a cable.
    /// </summary>
    public class OccWdShrinkTubingAccessory : BaseWdAccessoryOccurrence, IOccShrinkTubingAccessory
    {
        #region Properties

        /// <inheritdoc/>
        public BooleanProperty OverlappingComponent
        {
            get
            {
                // Starting at null lets the finally block call HpdAccessEnd even when
                // HpdAccessBegin threw, since HpdAccessEnd ignores null.
                OccShrinkTubingEC localHpdObject = null;
                try
                {
                    // Resolves the core object first, so a removed or unknown occurrence fails
                    // before the property check.
                    localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // ShowProperty decides per occurrence whether ComponentOverlapped applies.
                    // When it returns false, reading is refused rather than returning a default.
                    if (!localHpdObject.ShowProperty(nameof(OccShrinkTubingEC.ComponentOverlapped)))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // Returning from inside try still runs the finally block, so _ID is refreshed
                    // after the value is read.
                    return new BooleanProperty(localHpdObject.ComponentOverlapped);
                }
                catch (System.Exception ex)
                {
                    // Besides the caught exception, the resolver is given the not-initialized and
                    // property-does-not-exist types; how it uses them is decided inside
                    // ResolveAllExceptions.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException),
                        typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    // Runs on success and on failure alike, refreshing _ID whenever a core object
                    // was obtained.
                    this.HpdAccessEnd(localHpdObject);
                }
            }

            set
            {
                OccShrinkTubingEC localHpdObject = null;
                try
                {
                    // The setter resolves and checks the same way as the getter, so a value is
                    // never written to a property the occurrence does not show.
                    localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!localHpdObject.ShowProperty(nameof(OccShrinkTubingEC.ComponentOverlapped)))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }
                    // The old value is kept so the storage command gets both states of the change.
                    var oldValue = localHpdObject.ComponentOverlapped;
                    // There is no null validation before this line. A null value fails on the
                    // Value access, a non-bool Value fails the cast, and both end in the catch
                    // block below.
                    var newValue = (bool)value.Value;
                    // The value is assigned directly, not through reflection. The storage command
                    // below therefore gets the four-argument form with no editor name.
                    localHpdObject.ComponentOverlapped = newValue;

                    // nameof keeps the recorded property name in step with the core property if it
                    // is renamed.
                    InvokePropertyStorageCommand(localHpdObject, nameof(OccShrinkTubingEC.ComponentOverlapped), oldValue, newValue);

                    // The return still passes through the finally block, which calls HpdAccessEnd.
                    return;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException),
                        typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    this.HpdAccessEnd(localHpdObject);
                }
            }
        }

        /// <inheritdoc/>
        public LengthProperty OuterOverlap
        {
            get
            {
                OccShrinkTubingEC localHpdObject = null;
                try
                {
                    // Same pattern as OverlappingComponent: resolve, then check visibility, here
                    // for OverlapLengthOuter.
                    localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // When the occurrence does not show OverlapLengthOuter, the read is refused
                    // with PropertyDoesNotExistException.
                    if (!localHpdObject.ShowProperty(nameof(OccShrinkTubingEC.OverlapLengthOuter)))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // The core OverlapLengthOuter value is wrapped as a LengthProperty; finally
                    // then refreshes _ID.
                    return new LengthProperty(localHpdObject.OverlapLengthOuter);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException),
                        typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    this.HpdAccessEnd(localHpdObject);
                }
            }

            set
            {
                OccShrinkTubingEC localHpdObject = null;
                try
                {
                    localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!localHpdObject.ShowProperty(nameof(OccShrinkTubingEC.OverlapLengthOuter)))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // Captured before the write so the storage command can record the previous
                    // outer overlap.
                    var oldValue = localHpdObject.OverlapLengthOuter;
                    // GetValueHolder turns the API length into the core value type. A null value
                    // fails here, since no null check precedes it.
                    var newValue = value.GetValueHolder();
                    localHpdObject.OverlapLengthOuter = newValue;
                    InvokePropertyStorageCommand(localHpdObject, nameof(OccShrinkTubingEC.OverlapLengthOuter), oldValue, newValue);

                    // On success HpdAccessEnd runs here and again in the finally block; the second
                    // call copies the same ID once more.
                    this.HpdAccessEnd(localHpdObject);

                    return;
                }
                catch (System.Exception ex)
                {
                    // Resolved with the same two exception types as the getter.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException), typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    this.HpdAccessEnd(localHpdObject);
                }
            }
        }

        /// <inheritdoc/>
        public LengthProperty InnerOverlap
        {
            get
            {
                OccShrinkTubingEC localHpdObject = null;
                try
                {
                    localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Visibility check for OverlapLengthInner, done before any read.
                    if (!localHpdObject.ShowProperty(nameof(OccShrinkTubingEC.OverlapLengthInner)))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // The core OverlapLengthInner value is returned as a LengthProperty.
                    return new LengthProperty(localHpdObject.OverlapLengthInner);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException)
                        , typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    this.HpdAccessEnd(localHpdObject);
                }
            }

            set
            {
                OccShrinkTubingEC localHpdObject = null;
                try
                {
                    localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The write is refused when the occurrence does not show OverlapLengthInner.
                    if (!localHpdObject.ShowProperty(nameof(OccShrinkTubingEC.OverlapLengthInner)))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // Previous inner overlap, kept for the storage command.
                    var oldValue = localHpdObject.OverlapLengthInner;
                    var newValue = value.GetValueHolder();
                    // Direct assignment to the core property; the change is then recorded without
                    // an editor name.
                    localHpdObject.OverlapLengthInner = newValue;
                    InvokePropertyStorageCommand(localHpdObject, nameof(OccShrinkTubingEC.OverlapLengthInner), oldValue, newValue);

                    // As with OuterOverlap, HpdAccessEnd also runs in finally, so on success it is
                    // called twice with the same result.
                    this.HpdAccessEnd(localHpdObject);

                    return;
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException)
                        , typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    this.HpdAccessEnd(localHpdObject);
                }
            }
        }

        /// <inheritdoc/>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Delegates to the shared user-defined property helper, passing this wrapper.
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        /// <inheritdoc/>
        public ColorProperty Color
        {
            get
            {
                ColorProperty retVal;
                try
                {
                    // Color has only a getter, so no storage command is ever issued for it here.
                    var localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The value comes from the core PG_Color property.
                    retVal = new ColorProperty(localHpdObject.PG_Color);

                    this.HpdAccessEnd(localHpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
        }

        /// <inheritdoc/>
        public LengthProperty Length
        {
            get
            {
                LengthProperty retVal;
                try
                {
                    var localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Length is read from the core Length_VHRW property.
                    retVal = new LengthProperty(localHpdObject.Length_VHRW);

                    this.HpdAccessEnd(localHpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }

            set
            {
                try
                {
                    // Null is rejected before any lookup or write.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = localHpdObject.Length_VHRW;
                    var newValue = value.GetValueHolder();
                    // The PropertyInfo is taken from the runtime type of the core object, using
                    // the name Length_VHRW. It is used both to set the value and to look for an
                    // EditorAttribute.
                    var propInfo = localHpdObject.GetType().GetProperty(nameof(OccShrinkTubingEC.Length_VHRW));
                    propInfo.SetValue(localHpdObject, newValue);
                    var uiHintAttribute = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyName = propInfo.Name;
                    // Without an EditorAttribute the last storage argument becomes an empty
                    // string. With one, it is "Length_VHRW".
                    if (uiHintAttribute == null || uiHintAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }

                    // The recorded property name is always Length_VHRW, independent of the
                    // attribute check.
                    InvokePropertyStorageCommand(localHpdObject, propInfo.Name, oldValue, newValue, propertyName);

                    // Reached only on success; a failed write leaves _ID unrefreshed.
                    this.HpdAccessEnd(localHpdObject);
                    
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc/>
        public LengthProperty Diameter
        {
            get
            {
                LengthProperty retVal;
                try
                {
                    var localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Diameter is taken from the core BeforeShrink value.
                    retVal = new LengthProperty(localHpdObject.BeforeShrink);

                    this.HpdAccessEnd(localHpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
        }

        /// <inheritdoc/>
        public LengthProperty ShrinkDiameter
        {
            get
            {
                LengthProperty retVal;
                try
                {
                    var localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // ShrinkDiameter reads the core property of the same name; there is no setter.
                    retVal = new LengthProperty(localHpdObject.ShrinkDiameter);

                    this.HpdAccessEnd(localHpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }
        }

        /// <inheritdoc/>
        public PercentProperty LengthCorrection
        {
            get
            {
                PercentProperty retVal;
                try
                {
                    var localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core LengthCorrection value is wrapped as a PercentProperty.
                    retVal = new PercentProperty(localHpdObject.LengthCorrection);

                    this.HpdAccessEnd(localHpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return retVal;
            }

            set
            {
                try
                {
                    // Null is rejected before the core object is touched.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Previous value kept so the storage command receives both states.
                    var oldValue = localHpdObject.LengthCorrection;
                    var newValue = value.GetValueHolder();
                    // Same reflection path as Length: the name comes from
                    // OccShrinkTubingEC.LengthCorrection, and the PropertyInfo is taken from the
                    // object's runtime type.
                    var propInfo = localHpdObject.GetType().GetProperty(nameof(OccShrinkTubingEC.LengthCorrection));
                    propInfo.SetValue(localHpdObject, newValue);
                    var uiHintAttribute = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyName = propInfo.Name;
                    // Editor name passed only when an EditorAttribute is present; otherwise it is
                    // an empty string.
                    if (uiHintAttribute == null || uiHintAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }

                    InvokePropertyStorageCommand(localHpdObject, propInfo.Name, oldValue, newValue, propertyName);
                    this.HpdAccessEnd(localHpdObject);

                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region Constructors

        internal OccWdShrinkTubingAccessory(string id) : base(id)
        {
        }

        #endregion

        #region Functions

        /// <summary>
        /// Resolves the core accessory object. It checks in order that the API is initialized, that
        /// the ID resolves to an OccShrinkTubingEC, and that the parent organizer still registers
        /// it.
        /// </summary>
        internal OccShrinkTubingEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The as cast makes an object of another type under this ID look missing.
            var retVal = OccShrinkTubingEC.FindInstance(_ID) as OccShrinkTubingEC;
            if (retVal == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // A found but unregistered object is reported as deleted from the document, not as
            // missing.
            if (!retVal.ParentOrganizer.IsOccRegistered(retVal))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return retVal;
        }

        /// <summary>
        /// Null is ignored, which the finally blocks above rely on when HpdAccessBegin failed.
        /// </summary>
        internal void HpdAccessEnd(OccShrinkTubingEC hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }

        }

        #endregion
    }
}
