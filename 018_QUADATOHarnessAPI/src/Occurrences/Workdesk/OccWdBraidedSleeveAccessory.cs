/*
 * Exposes a braided sleeve accessory occurrence to API callers as a wrapper that keeps an ID and
 * looks up the designer-side OccBraidedSleeveEC object again on each data property access. Reads
 * go HpdAccessBegin, then wrap one raw designer value in an API property, then HpdAccessEnd. Any
 * failure is rethrown after ExceptionResolver translates it. Length and LengthCorrection are
 * writable, and both setters follow the same sequence: reject null, capture the old value holder,
 * assign the new one by reflection under the designer property's name, then report old and new
 * through InvokePropertyStorageCommand. HpdAccessBegin fails unless the API is initialized, the ID
 * resolves to this designer type, and the occurrence is still registered in its document.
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
    public class OccWdBraidedSleeveAccessory : BaseWdAccessoryOccurrence, IOccBraidedSleeveAccessory
    {
        #region Constructors
        /// <summary>
        /// Internal, so only this assembly creates accessory wrappers; the id is handed to the base
        /// and later resolved by HpdAccessBegin.
        /// </summary>
        internal OccWdBraidedSleeveAccessory(string id)
            : base(id)
        {
        }
        #endregion
        #region Implementation of IUserDefinedProperties
        /// <summary>
        /// Delegates both directions to UserDefinedPropertiesExtension with this wrapper as owner;
        /// no designer lookup happens in this accessor.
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
        /// Read-only; the designer's PG_Color value is wrapped in a new ColorProperty on every
        /// read.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty readValue;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeveEC hpd =
                        HpdAccessBegin(ApiDataReaderRequest.Common);
                    readValue = new ColorProperty(hpd.PG_Color);
                    HpdAccessEnd(hpd);
                }
                catch (Exception ex)
                {
                    // Catches failures from HpdAccessBegin as well as from the read itself;
                    // HpdAccessEnd does not run in that case, so _ID is left untouched.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return readValue;
            }
        }
        /// <summary>
        /// Readable and writable; both the getter and the setter work on the designer property
        /// Length_VHRW.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty readValue;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeveEC hpd =
                        HpdAccessBegin(ApiDataReaderRequest.Common);
                    readValue = new LengthProperty(hpd.Length_VHRW);
                    HpdAccessEnd(hpd);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return readValue;
            }
            set
            {
                try
                {
                    // A null value is rejected before the designer object is resolved, so nothing
                    // is looked up or changed for it.
                    QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() =>
                        new object[]
                        {
                            value
                        });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeveEC hpd =
                        HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read before the assignment below, so InvokePropertyStorageCommand receives
                    // the value being replaced.
                    QUADATO.Harness.Core.Props.ValueHolder oldHolder = hpd.Length_VHRW;
                    QUADATO.Harness.Core.Props.ValueHolder valueHolder = value.GetValueHolder();
                    // This string must name the same designer property read on the line above; if
                    // it named none, GetProperty would return null and SetValue would throw into
                    // the catch.
                    System.Reflection.PropertyInfo propInfo = hpd.GetType().GetProperty("Length_VHRW");
                    propInfo.SetValue(hpd, valueHolder);
                    object[] editorAttributes =
                        propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string editorName = propInfo.Name;
                    // For example, when Length_VHRW has an EditorAttribute, directly or inherited,
                    // editorName is "Length_VHRW"; when it has none, editorName is the empty
                    // string.
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        editorName = string.Empty;
                    }


                    // Runs only after the designer object already holds the new value, passing the
                    // property name, both holders and the editor name.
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
        /// <summary>
        /// Read-only; the designer's DiameterInterval is wrapped in a new LengthProperty on each
        /// read.
        /// </summary>
        public LengthProperty DiameterRange
        {
            get
            {
                LengthProperty readValue;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeveEC hpd =
                        HpdAccessBegin(ApiDataReaderRequest.Common);
                    readValue = new LengthProperty(hpd.DiameterInterval);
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
        /// Read-only; exposes the designer's Density as a PercentProperty.
        /// </summary>
        public PercentProperty KnittedDensity
        {
            get
            {
                PercentProperty readValue;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeveEC hpd =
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
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeveEC hpd =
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
        /// <summary>
        /// Uses the same read and write sequence as Length, against the designer's LengthCorrection
        /// property.
        /// </summary>
        public PercentProperty LengthCorrection
        {
            get
            {
                PercentProperty readValue;
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeveEC hpd =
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
            set
            {
                try
                {
                    QUADATO.Harness.API.Common.Validations.ValidateNonNullArguments(() =>
                        new object[]
                        {
                            value
                        });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeveEC hpd =
                        HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Captured before SetValue so the storage command gets the value being
                    // replaced.
                    QUADATO.Harness.Core.Props.ValueHolder oldHolder = hpd.LengthCorrection;
                    QUADATO.Harness.Core.Props.ValueHolder valueHolder = value.GetValueHolder();
                    System.Reflection.PropertyInfo propInfo = hpd.GetType().GetProperty("LengthCorrection");
                    propInfo.SetValue(hpd, valueHolder);
                    object[] editorAttributes =
                        propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string editorName = propInfo.Name;
                    // The same rule as for Length: the editor name is the property name when an
                    // EditorAttribute is found, and the empty string otherwise.
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        editorName = string.Empty;
                    }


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
        internal QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeveEC HpdAccessBegin(
            ApiDataReaderRequest dataRequest)
        {
            // Any access first requires the API to be in the Initialized state; otherwise
            // HpdApiNotInitializedException is thrown before the lookup.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The as cast turns an ID that maps to a different occurrence type into null, which
            // then raises the same ObjectInvalidException as an unknown ID.
            QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeveEC hpdObject =
                QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID)
                    as QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeveEC;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // check that the occurence was not removed from the document
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence hpdBaseOcc = hpdObject;
            // An object that is still found may no longer be registered with its ParentOrganizer;
            // such a removed occurrence raises OccurrenceDeletedException.
            if (!hpdBaseOcc.ParentOrganizer.IsOccRegistered(hpdBaseOcc))
            {
                throw new OccurrenceDeletedException(
                    "Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// Copies the designer object's ID back into _ID after a successful access; a null argument
        /// leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccBraidedSleeveEC hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
