/*
 * Lets plugin callers work with an auxiliary vector drawing on the workdesk, backed by an
 * OccVectorSymbol found by its ID. User-defined properties, electrical options, position and
 * rotation are delegated to shared extension helpers that receive this wrapper. The selectable
 * flag, width, height and scale are handled here, and each follows one sequence. HpdAccessBegin
 * checks the API state and finds the live symbol, and then the getter wraps the stored value in an
 * API property. The setter instead captures the old value, writes the new one by reflection, and
 * passes both to InvokePropertyStorageCommand. HpdAccessEnd then copies the symbol's ID back into
 * _ID, and exceptions in these accessors are converted by ExceptionResolver.ResolveAllExceptions.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using System;
using System.Reflection;
using IGraphicalOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IGraphicalOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents an auxiliary drawing on workdesk.
    /// </summary>
    public class OccWdDrawing : BaseWdOccurrence, IGraphicalOccurrence, I3DOccurrence,
        ITransformable, ITranslatable, IRotateable, IElectricalOptionsMember, IComplexEntityAddable
    {
        /// <summary>
        /// Represents the User Defined Properties.
        /// </summary>
        public override System.Collections.Generic.IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Reading and writing are both handed to UserDefinedPropertiesExtension with this
            // wrapper; no lookup happens here.
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        /// <summary>
        /// Represents the electrical options.
        /// </summary>
        public System.Collections.Generic.IList<ApiProperties.ElectricalOption> ElectricalOptions
        {
            get { return ElectricalOptionsMemberExtensions.GetElectricalOptions(this); }
            set
            {
                // A null list is rejected here before the extension is called.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                ElectricalOptionsMemberExtensions.SetElectricalOptions(this, value);
            }
        }

        #region Plugin API members
        #region ISelectable Implementation
        /// <summary>
        /// Represents whether the occurrence is selectable.
        /// </summary>
        public ApiProperties.BooleanProperty Selectable
        {
            get
            {
                try
                {
                    // This call throws if the API is not initialized or the drawing is missing or
                    // deleted; the catch converts that exception.
                    OccVectorSymbol drawing = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The symbol's current Selectable flag is wrapped in a new BooleanProperty.
                    ApiProperties.BooleanProperty booleanProp = new ApiProperties.BooleanProperty(drawing.Selectable);

                    // This is reached only on success, so _ID is refreshed only when the read
                    // completed.
                    HpdAccessEnd(drawing);

                    return booleanProp;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
            set
            {
                try
                {
                    // A null value is rejected before the lookup, so nothing changes on null
                    // input.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccVectorSymbol drawing = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool currentValue = drawing.Selectable;
                    // The cast unboxes value.Value. A non-bool value throws InvalidCastException
                    // before anything is written.
                    bool newValue = (bool)value.Value;

                    // The property is found by name. If no property has this name, SetValue throws
                    // and the catch converts the exception.
                    PropertyInfo property = drawing.GetType().GetProperty("Selectable");

                    // The new value is written before the storage command so that both values are
                    // available to it.
                    property.SetValue(drawing, newValue);

                    // The label is the property name only when the property carries an
                    // EditorAttribute, including inherited ones; otherwise it is empty.
                    object[] editors = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string label = property.Name;
                    if (editors == null || editors.Length == 0)
                    {
                        label = string.Empty;
                    }

                    // The base class's InvokePropertyStorageCommand receives the symbol, the
                    // property name, the old and new values, and the label.
                    InvokePropertyStorageCommand(drawing, property.Name, currentValue,
                        newValue, label);

                    HpdAccessEnd(drawing);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        #endregion

        #region ITranslatable Implementation
        /// <summary>
        /// Represents the position of the occurrence.
        /// </summary>
        public ApiProperties.TransformProperty<ApiProperties.LengthProperty> Position
        {
            get
            {
                // Position is delegated to TranslatableExtensions without a try/catch here, so its
                // exceptions are not passed through the resolver in this class.
                return TranslatableExtensions.GetPosition(this);
            }
            set
            {
                // A null transform is rejected before the extension is called.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                TranslatableExtensions.SetPosition(this, value);
            }
        }
        #endregion

        #region IRotatable Implementation
        /// <summary>
        /// Represents the rotation of the occurrence.
        /// </summary>
        public ApiProperties.TransformProperty<ApiProperties.AngleProperty> Rotation
        {
            get
            {
                // Rotation is delegated to RotatableExtensions in the same way as Position.
                return RotatableExtensions.GetRotation(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                RotatableExtensions.SetRotation(this, value);
            }
        }
        #endregion

        /// <summary>
        /// Represents the width of the drawing.
        /// </summary>
        public ApiProperties.LengthProperty Width
        {
            get
            {
                try
                {
                    OccVectorSymbol drawing = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The Width_VH value holder is wrapped directly in a LengthProperty.
                    ApiProperties.LengthProperty property = new ApiProperties.LengthProperty(drawing.Width_VH);

                    HpdAccessEnd(drawing);

                    return property;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccVectorSymbol drawing = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old width holder is captured before the reflection write replaces it.
                    Core.Props.ValueHolder currentValue = drawing.Width_VH;
                    Core.Props.ValueHolder newValue = value.GetValueHolder();

                    // Width_VH is the property name that reflection, the storage command and the
                    // label all use.
                    PropertyInfo property = drawing.GetType().GetProperty("Width_VH");

                    property.SetValue(drawing, newValue);

                    object[] editors = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string label = property.Name;
                    if (editors == null || editors.Length == 0)
                    {
                        label = string.Empty;
                    }

                    InvokePropertyStorageCommand(drawing, property.Name, currentValue,
                        newValue, label);

                    // _ID is refreshed only after the write and the storage command have
                    // succeeded.
                    HpdAccessEnd(drawing);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Represents the height of the drawing.
        /// </summary>
        public ApiProperties.LengthProperty Height
        {
            get
            {
                try
                {
                    OccVectorSymbol drawing = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Height reads Height_VH in the same way Width reads Width_VH.
                    ApiProperties.LengthProperty property = new ApiProperties.LengthProperty(drawing.Height_VH);

                    HpdAccessEnd(drawing);

                    return property;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccVectorSymbol drawing = HpdAccessBegin(ApiDataReaderRequest.Common);

                    Core.Props.ValueHolder currentValue = drawing.Height_VH;
                    Core.Props.ValueHolder newValue = value.GetValueHolder();

                    // This follows the same write-then-store sequence as Width, applied to
                    // Height_VH.
                    PropertyInfo property = drawing.GetType().GetProperty("Height_VH");

                    property.SetValue(drawing, newValue);

                    object[] editors = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string label = property.Name;
                    if (editors == null || editors.Length == 0)
                    {
                        label = string.Empty;
                    }

                    InvokePropertyStorageCommand(drawing, property.Name, currentValue,
                        newValue, label);

                    HpdAccessEnd(drawing);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Represents the drawing scale.
        /// </summary>
        public ApiProperties.DecimalProperty Scale
        {
            get
            {
                try
                {
                    OccVectorSymbol drawing = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Scale is exposed as a DecimalProperty rather than a length.
                    ApiProperties.DecimalProperty property = new ApiProperties.DecimalProperty(drawing.Scale_VH);

                    HpdAccessEnd(drawing);

                    return property;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccVectorSymbol drawing = HpdAccessBegin(ApiDataReaderRequest.Common);

                    Core.Props.ValueHolder currentValue = drawing.Scale_VH;
                    Core.Props.ValueHolder newValue = value.GetValueHolder();

                    // This follows the same write-then-store sequence, applied to Scale_VH.
                    PropertyInfo property = drawing.GetType().GetProperty("Scale_VH");

                    property.SetValue(drawing, newValue);

                    object[] editors = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string label = property.Name;
                    if (editors == null || editors.Length == 0)
                    {
                        label = string.Empty;
                    }

                    InvokePropertyStorageCommand(drawing, property.Name, currentValue,
                        newValue, label);

                    HpdAccessEnd(drawing);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        #endregion Plugin API members
        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="OccWdDrawing"/> class.
        /// </summary>
        /// <param name="id">The id of the occurrence.</param>
        internal OccWdDrawing(string id)
            : base(id)
        {
        }
        #endregion

        #region internal/private methods

        /// <summary>
        /// Allows read or write access to the object with the given Id
        /// </summary>
        /// <param name="dataRequest">Flags which detail about Access is requested, e.g. read or write</param>
        /// <returns>The Occurrence as HpdOccurence object</returns>
        internal OccVectorSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every drawing accessor depends on this check; any API state other than Initialized
            // fails before the lookup.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast yields null when the ID belongs to a non-vector-symbol occurrence, so
            // that case counts as missing.
            OccVectorSymbol drawing = (SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as
                OccVectorSymbol);
            if (drawing == null)
            {
                // This error is raised when no instance with _ID exists, or when the instance is
                // not a vector symbol.
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            else if (!drawing.ParentOrganizer.IsOccRegistered(drawing))
            {
                // A symbol can still be found by ID after its organizer no longer registers it. It
                // is reported as deleted rather than being used.
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return drawing;
        }

        /// <summary>
        /// Releases the object and updates the provided Id if any changes have been made
        /// </summary>
        /// <param name="hpdObject">The HpdOccurrence</param>
        internal void HpdAccessEnd(OccVectorSymbol hpdObject)
        {
            if (hpdObject != null)
            {
                // _ID follows the symbol's current ID, so later lookups find the same drawing even
                // if its ID changed.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
