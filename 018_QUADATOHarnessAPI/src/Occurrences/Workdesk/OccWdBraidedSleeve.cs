/*
 * Exposes a braided sleeve occurrence to API callers as a wrapper that keeps an ID and looks up
 * the designer-side OccBraidedSleeve object again on each data property access. Each read calls
 * HpdAccessBegin, wraps one raw designer value in an API property type, then calls HpdAccessEnd to
 * refresh the ID. Any exception raised on the way is passed through ExceptionResolver and
 * rethrown. LengthCorrection is the only writable property: it assigns the new value by
 * reflection, then reports the old and new value holders through InvokePropertyStorageCommand.
 * HpdAccessBegin fails unless the API is initialized, the ID resolves to this designer type, and
 * the occurrence is still registered in its document.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common.Enums;
using static QUADATO.Harness.API.Common.Extensions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;
using DataStructures = QUADATO.Harness.API.DataStructures;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    [Serializable]
    public class OccWdBraidedSleeve : BaseWdSurfaceProtection, IOccBraidedSleeve
    {
        #region Constructors
        /// <summary>
        /// Internal, so wrappers are created only inside this assembly; the id goes to the base and
        /// is what HpdAccessBegin later resolves to the designer object.
        /// </summary>
        internal OccWdBraidedSleeve(string id)
            : base(id)
        {
        }
        #endregion
        #region Implementation of IUserDefinedProperties
        /// <summary>
        /// Both directions delegate to UserDefinedPropertiesExtension with this wrapper as owner,
        /// so this accessor does no designer lookup of its own.
        /// </summary>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return QUADATO.Harness.API.Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
                QUADATO.Harness.API.Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Read-only; each read builds a new LengthProperty from the designer object's
        /// DiameterInterval.
        /// </summary>
        public LengthProperty DiameterRange
        {
            get
            {
                LengthProperty readValue;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeve hpd =
                        HpdAccessBegin(ApiDataReaderRequest.Common);
                    readValue = new LengthProperty(hpd.DiameterInterval);
                    HpdAccessEnd(hpd);
                }
                catch (Exception ex)
                {
                    // Reached for any failure, including the three checks in HpdAccessBegin;
                    // HpdAccessEnd is then skipped, so _ID keeps its previous value.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return readValue;
            }
        }
        /// <summary>
        /// Read-only; exposes the designer's Density as a PercentProperty.
        /// </summary>
        public PercentProperty KnittedDensity
        {
            get
            {
                PercentProperty readValue;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeve hpd =
                        HpdAccessBegin(ApiDataReaderRequest.Common);
                    readValue = new PercentProperty(hpd.Density);
                    HpdAccessEnd(hpd);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return readValue;
            }
        }
        /// <summary>
        /// Read-only; exposes the designer's Crossing as a DecimalProperty.
        /// </summary>
        public DecimalProperty BraidCrossing
        {
            get
            {
                DecimalProperty readValue;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeve hpd =
                        HpdAccessBegin(ApiDataReaderRequest.Common);
                    readValue = new DecimalProperty(hpd.Crossing);
                    HpdAccessEnd(hpd);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return readValue;
            }
        }
        public PercentProperty LengthCorrection
        {
            get
            {
                PercentProperty readValue;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeve hpd =
                        HpdAccessBegin(ApiDataReaderRequest.Common);
                    readValue = new PercentProperty(hpd.LengthCorrection);
                    HpdAccessEnd(hpd);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return readValue;
            }
            // Runs in a fixed order: validate, resolve the designer object, keep the old holder,
            // assign the new one by reflection, then record the change.
            set
            {
                try
                {
                    QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() =>
                        new object[]
                        {
                            value
                        });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeve hpd =
                        HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Captured before the reflective assignment below, so the storage command
                    // receives the value being replaced.
                    QUADATO.Harness.Core.Props.ValueHolder oldHolder = hpd.LengthCorrection;
                    QUADATO.Harness.Core.Props.ValueHolder valueHolder = value.GetValueHolder();
                    // Looked up by its name string; if that name matched no property, GetProperty
                    // would return null and SetValue would throw into the catch.
                    System.Reflection.PropertyInfo propInfo = hpd.GetType().GetProperty("LengthCorrection");
                    propInfo.SetValue(hpd, valueHolder);
                    object[] editorAttributes =
                        propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string editorName = propInfo.Name;
                    // For example, if LengthCorrection carries an EditorAttribute, directly or
                    // inherited, editorName stays "LengthCorrection"; with none it becomes the
                    // empty string.
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        editorName = string.Empty;
                    }


                    // Runs after the value is already set on the designer object and receives both
                    // holders plus the editor name chosen above.
                    InvokePropertyStorageCommand(
                        hpd,
                        propInfo.Name,
                        oldHolder,
                        valueHolder,
                        editorName);
                    HpdAccessEnd(hpd);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion
        #region Security methods
        internal QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeve HpdAccessBegin(
            ApiDataReaderRequest dataRequest)
        {
            // The API must be in the Initialized state; otherwise HpdApiNotInitializedException is
            // thrown before any lookup.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // Resolved by ID on every call rather than cached; the as cast makes an ID that
            // belongs to another occurrence type fail the same way as an unknown ID.
            QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeve hpdObject =
                QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID)
                    as QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeve;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // check that the occurence was not removed from the document
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence hpdBaseOcc = hpdObject;
            // An object that is found may still have been removed from its document, so its
            // registration with its ParentOrganizer is checked separately.
            if (!hpdBaseOcc.ParentOrganizer.IsOccRegistered(hpdBaseOcc))
            {
                throw new OccurrenceDeletedException(
                    "Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// Called after a successful read or write to refresh _ID from the designer object; a null
        /// argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeve hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
