/*
 * Exposes a shrink tubing occurrence's diameters and length correction as API property objects.
 * Each accessor resolves the core OccShrinkTubing through HpdAccessBegin and reads or writes one
 * value. It then calls HpdAccessEnd to copy the core ID back into _ID, and passes any exception
 * through ExceptionResolver.ResolveAllExceptions before rethrowing. Diameter and ShrinkDiameter
 * are read-only. LengthCorrection also has a setter, which writes by reflection and records old
 * and new values through InvokePropertyStorageCommand.
 */
using System.ComponentModel;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a shrink tubing.
    /// </summary>
    public class OccWdShrinkTubing : BaseWdSurfaceProtection, IOccShrinkTubing
    {
        #region Properties

        /// <inheritdoc/>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Reads and writes are delegated to the shared user-defined property helper with this
            // wrapper as the target.
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        /// <inheritdoc/>
        public LengthProperty Diameter
        {
            get
            {
                LengthProperty retVal;
                try
                {
                    // The core object is fetched anew on every read, so the value reflects the
                    // current document state and fails if the occurrence was removed.
                    var localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Diameter is taken from the core BeforeShrink value.
                    retVal = new LengthProperty(localHpdObject.BeforeShrink);

                    // This runs only when the read succeeded; if anything above throws, _ID is not
                    // refreshed.
                    this.HpdAccessEnd(localHpdObject);
                }
                catch (System.Exception ex)
                {
                    // No exception types are passed here, so every failure, including the
                    // not-initialized one, goes through the same resolution.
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
                    // A null value is rejected before the core object is looked up, so nothing is
                    // changed.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var localHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the write so the storage command receives
                    // both values.
                    var oldValue = localHpdObject.LengthCorrection;
                    var newValue = value.GetValueHolder();
                    // The property is set through its PropertyInfo so the same object can then be
                    // inspected for an EditorAttribute, searched with inherited attributes
                    // included.
                    var propInfo = localHpdObject.GetType().GetProperty(nameof(OccShrinkTubing.LengthCorrection));
                    propInfo.SetValue(localHpdObject, newValue);
                    var uiHintAttribute = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyName = propInfo.Name;
                    // The last argument to the storage command is the property name only when an
                    // EditorAttribute is present. For example, if LengthCorrection carries one,
                    // "LengthCorrection" is passed; without one, an empty string is passed.
                    if (uiHintAttribute == null || uiHintAttribute.Length == 0)
                    {
                        propertyName = string.Empty;
                    }

                    // The second argument is always the real property name, whatever the attribute
                    // check decided.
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

        internal OccWdShrinkTubing(string id) : base(id)
        {
        }

        #endregion

        #region Functions

        /// <summary>
        /// Same resolution as the other wrappers, typed to OccShrinkTubing. The order of checks is
        /// not initialized, then missing or wrong type, then deleted from the organizer.
        /// </summary>
        internal OccShrinkTubing HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // An object under this ID that is not an OccShrinkTubing becomes null here and is
            // reported as not existing.
            var retVal = OccShrinkTubing.FindInstance(_ID) as OccShrinkTubing;
            if (retVal == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            if (!retVal.ParentOrganizer.IsOccRegistered(retVal))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return retVal;
        }

        /// <summary>
        /// Skips null, so it can be called with the result of a failed lookup without effect.
        /// </summary>
        internal void HpdAccessEnd(OccShrinkTubing hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
