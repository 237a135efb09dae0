/*
 * Exposes an inline ribbon pin from the designer model through the public API. The object holds
 * only an ID and looks up the model OccPin again on every property access. Each direct property
 * wraps its work in HpdAccessBegin, which checks the API state and the occurrence, and
 * HpdAccessEnd, which copies the model's ID back. Any failure is passed to ExceptionResolver and
 * its result is rethrown. The Selectable setter writes through reflection and then hands the old
 * and new values to InvokePropertyStorageCommand. UserDefinedProperties and Anchored delegate to
 * extension helpers.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.LibraryParts;


namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Inline Ribbon Pin occurrence.
    /// </summary>
    public partial class OccWsInlineRibbonPin : BaseWsPin, IOccInlineRibbonPin
    {
        /// <inheritdoc />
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

        /// <inheritdoc />
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    // Throws if the API is not initialized or the pin is missing or deleted, so
                    // the value below is read only from a registered occurrence.
                    OccPin part = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty value = new BooleanProperty(part.Selectable);

                    HpdAccessEnd(part);

                    return value;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // Validation sits inside the try, so a null value also reaches the caller
                    // through ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    OccPin part = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = part.Selectable;
                    // The cast needs value.Value to hold a bool. For example, making a selectable
                    // pin unselectable gives oldValue true and newValue false.
                    bool newValue = (bool)value.Value;

                    System.Reflection.PropertyInfo propertyInfo = part.GetType().GetProperty("Selectable");
                    // The model is changed before the storage command runs, so
                    // InvokePropertyStorageCommand receives the already updated part together with
                    // the captured old value.
                    propertyInfo.SetValue(part, newValue);

                    object[] propertyAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyCategory = propertyInfo.Name;
                    // The category is the property name "Selectable" only when that property
                    // carries an EditorAttribute, with inherited declarations included in the
                    // search; otherwise it is empty.
                    if ((null == propertyAttributes) || (0 == propertyAttributes.Length))
                    {
                        propertyCategory = string.Empty;
                    }
                    InvokePropertyStorageCommand(part, propertyInfo.Name, oldValue, newValue, propertyCategory);

                    HpdAccessEnd(part);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public BooleanProperty Anchored
        {
            get
            {
                return this.GetAnchored();
            }
            set
            {
                // This null check runs outside any try block, so whatever it throws reaches the
                // caller without passing through ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetAnchored(value);
            }
        }

        /// <inheritdoc />
        public TextProperty RefDes
        {
            get
            {
                try
                {
                    OccPin part = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The pin's RefDes is read from the model pin's ParentRefDes, and there is no
                    // setter.
                    TextProperty value = new TextProperty(part.ParentRefDes);

                    HpdAccessEnd(part);

                    return value;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public LengthProperty FixedExtraLength
        {
            get
            {
                try
                {
                    OccPin part = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // FixedExtraLength is backed by the model's AddOnLength and is read-only here.
                    LengthProperty value = new LengthProperty(part.AddOnLength);

                    HpdAccessEnd(part);

                    return value;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Only the ID is stored, and every property looks the model pin up again by this ID.
        /// </summary>
        internal OccWsInlineRibbonPin(string id) :
            base(id)
        { }
    }
}
