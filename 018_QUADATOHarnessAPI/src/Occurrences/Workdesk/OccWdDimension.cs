/*
 * Lets plugin callers read and change a dimension occurrence in the workdesk's logical diagrams
 * through API property objects: segment length, additional spacing, flip and anchor flags, and a
 * read-only distance. Each of these accessors first calls HpdAccessBegin, which checks the API
 * state and finds the live OccActiveDimensionControlPath by the stored _ID. It then reads or
 * writes that object and finally calls HpdAccessEnd, which copies the object's ID back into _ID.
 * The spacing and flag setters write through reflection and then pass the old and new values to
 * InvokePropertyStorageCommand. The segment length setter instead computes a new point and runs a
 * move command on the parent organizer. Exceptions are converted by
 * ExceptionResolver.ResolveAllExceptions before they leave the class.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using System;
using System.Linq;
using System.Reflection;
using IGraphicalOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IGraphicalOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a layout dimension object in the logical diagrams.
    /// </summary>
    public class OccWdDimension : BaseWdOccurrence, IGraphicalOccurrence, I3DOccurrence
    {
        /// <summary>
        /// Represents the User Defined Properties.
        /// </summary>
        public override System.Collections.Generic.IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Both the getter and the setter throw PropertyDoesNotExistException through the
            // resolver, so user-defined properties can never be read or assigned on a dimension.
            get
            {
                throw ExceptionResolver.ResolveAllExceptions(
                    new PropertyDoesNotExistException("Property does not exist for this occurrence."),
                    typeof(PropertyDoesNotExistException));
            }
            set
            {
                throw ExceptionResolver.ResolveAllExceptions(
                    new PropertyDoesNotExistException("Property does not exist for this occurrence."),
                    typeof(PropertyDoesNotExistException));
            }
        }

        #region Plugin API members

        /// <summary>
        /// Gets or sets the length of the current segment
        /// </summary>
        public ApiProperties.LengthProperty SegmentLength
        {
            get
            {
                try
                {
                    // This call throws if the API is not initialized or the occurrence is missing
                    // or deleted; the catch below converts that exception.
                    OccActiveDimensionControlPath dim = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The length comes from the string value of the first entry in
                    // DimSegLength_VHL. If the list is empty, First() throws and the catch
                    // converts the exception.
                    ApiProperties.LengthProperty lengthProp = new ApiProperties.LengthProperty(dim.DimSegLength_VHL.First().StrVal);

                    // This is reached only on success, so _ID is refreshed only when the read
                    // completed.
                    HpdAccessEnd(dim);

                    return lengthProp;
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
                    OccActiveDimensionControlPath dim = HpdAccessBegin(ApiDataReaderRequest.Common);

                    _ = dim.DimSegLength_VHL;

                    // The API value is wrapped in a one-element list, and only its first element
                    // is passed on. A null value fails in GetValueHolder with a
                    // NullReferenceException, because this setter has no null validation.
                    Core.Props.Collections.ValueHolderList newValue = new Core.Props.Collections.ValueHolderList(0)
                    {
                        value.GetValueHolder()
                    };

                    // The property name is passed along so the property-grid update event can name
                    // the changed property.
                    InvokeMoveHarnessSegmentCmd(dim, "DimSegLength_VHL", newValue.First());

                    HpdAccessEnd(dim);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Moves the dimensionline on a diagram
        /// </summary>
        private void InvokeMoveHarnessSegmentCmd(OccActiveDimensionControlPath dimension,
            string propertyName, Core.Props.ValueHolder newValue)
        {
            // NumVal is narrowed to float before the dimension computes the 3D point at that
            // length. A double such as 12.3456789012 therefore keeps only about 7 significant
            // digits.
            MathLib.Point3 newPos = dimension.ComputeLengthPointPos((float)newValue.NumVal);
            Actuator.Commands.Workdesk.CmdD3DMoveHarnessSegmentDynamic command =
                    new Actuator.Commands.Workdesk.CmdD3DMoveHarnessSegmentDynamic(dimension, newPos);
            // The move runs only if the organizer has a command invoker. Without one nothing
            // moves, but the grid event still fires and the view still renders.
            dimension.ParentOrganizer.CommandInvoker?.ExecuteCommand(command);
            // Raises PropGrid_Update with the organizer and property name so the property grid
            // refreshes after the move.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                dimension.ParentOrganizer, propertyName);

            // The view is redrawn only if the organizer has a current view.
            dimension.ParentOrganizer.CurrentView?.Render();
        }

        /// <summary>
        /// Represents the additional spacing of the dimension.
        /// </summary>
        public ApiProperties.LengthProperty AdditionalSpace
        {
            get
            {
                try
                {
                    OccActiveDimensionControlPath dim = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The spacing value holder is wrapped directly, using the property name
                    // AditionalSpacing as it stands.
                    ApiProperties.LengthProperty lengthProp = new ApiProperties.LengthProperty(dim.AditionalSpacing);

                    HpdAccessEnd(dim);

                    return lengthProp;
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
                    // A null value is rejected before any lookup, so nothing is changed on null
                    // input.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccActiveDimensionControlPath dim = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value must be captured before the reflection write so the storage
                    // command receives both values.
                    Core.Props.ValueHolder currentValue = dim.AditionalSpacing;
                    Core.Props.ValueHolder newValue = value.GetValueHolder();

                    // The property is looked up by name. If no property has this name, GetProperty
                    // returns null and SetValue throws, and the catch converts that exception.
                    PropertyInfo property = dim.GetType().GetProperty("AditionalSpacing");

                    // The new value is written to the object before the storage command is
                    // invoked.
                    property.SetValue(dim, newValue);

                    // The label is the property name only when the property carries an
                    // EditorAttribute, including inherited ones; otherwise an empty label is
                    // passed.
                    object[] editors = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string label = property.Name;
                    if (editors == null || editors.Length == 0)
                    {
                        label = string.Empty;
                    }

                    // The base class's InvokePropertyStorageCommand receives the object, the
                    // property name, the old and new values, and the label.
                    InvokePropertyStorageCommand(dim, property.Name, currentValue,
                        newValue, label);

                    HpdAccessEnd(dim);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Represents whether the dimension sides are flipped.
        /// </summary>
        public ApiProperties.BooleanProperty Flipped
        {
            get
            {
                try
                {
                    OccActiveDimensionControlPath dim = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ApiProperties.BooleanProperty booleanProp = new ApiProperties.BooleanProperty(dim.FlipSides);

                    HpdAccessEnd(dim);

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
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccActiveDimensionControlPath dim = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool currentValue = dim.FlipSides;
                    // The cast unboxes value.Value. A non-bool value throws InvalidCastException,
                    // and a null Value throws NullReferenceException, before anything is written.
                    bool newValue = (bool)value.Value;

                    // This follows the same reflection, label and storage steps as
                    // AdditionalSpace, applied to the FlipSides flag.
                    PropertyInfo property = dim.GetType().GetProperty("FlipSides");

                    property.SetValue(dim, newValue);

                    object[] editors = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string label = property.Name;
                    if (editors == null || editors.Length == 0)
                    {
                        label = string.Empty;
                    }

                    InvokePropertyStorageCommand(dim, property.Name, currentValue,
                        newValue, label);

                    HpdAccessEnd(dim);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Represents whether the dimension is anchored at its start point.
        /// </summary>
        public ApiProperties.BooleanProperty AnchorPointAtStart
        {
            get
            {
                try
                {
                    OccActiveDimensionControlPath dim = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ApiProperties.BooleanProperty booleanProp = new ApiProperties.BooleanProperty(dim.AnchorAtStartPoint);

                    HpdAccessEnd(dim);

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
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccActiveDimensionControlPath dim = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool currentValue = dim.AnchorAtStartPoint;
                    // Same unboxing rule as Flipped: the value must hold a bool.
                    bool newValue = (bool)value.Value;

                    // This follows the same write-then-store sequence, applied to
                    // AnchorAtStartPoint.
                    PropertyInfo property = dim.GetType().GetProperty("AnchorAtStartPoint");

                    property.SetValue(dim, newValue);

                    object[] editors = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string label = property.Name;
                    if (editors == null || editors.Length == 0)
                    {
                        label = string.Empty;
                    }

                    InvokePropertyStorageCommand(dim, property.Name, currentValue,
                        newValue, label);

                    HpdAccessEnd(dim);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets the distance of the current segment
        /// </summary>
        public ApiProperties.LengthProperty Distance
        {
            get
            {
                try
                {
                    OccActiveDimensionControlPath dim = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Distance has no setter and is built from the string value of
                    // DimLength_ReadOnly.
                    ApiProperties.LengthProperty lengthProp = new ApiProperties.LengthProperty(dim.DimLength_ReadOnly.StrVal);

                    HpdAccessEnd(dim);

                    return lengthProp;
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
        /// Creates a new instance of the <see cref="OccWdDimension"/> class.
        /// </summary>
        /// <param name="id">The id of the occurrence.</param>
        internal OccWdDimension(string id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Allows read or write access to the object with the given Id
        /// </summary>
        /// <param name="dataRequest">Flags which detail about Access is requested, e.g. read or write</param>
        /// <returns>The Occurrence as HpdOccurence object</returns>
        internal OccActiveDimensionControlPath HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every accessor depends on this check; any API state other than Initialized fails
            // before the lookup.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast yields null when the ID belongs to another occurrence type, so that case
            // is reported as a missing occurrence.
            OccActiveDimensionControlPath dim = (SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as
                OccActiveDimensionControlPath);
            if (dim == null)
            {
                // This error is raised when no instance with _ID exists, or when the instance is
                // not a dimension control path.
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            else if (!dim.ParentOrganizer.IsOccRegistered(dim))
            {
                // An instance can still be found by ID after its organizer no longer registers it.
                // Such an occurrence is reported as deleted rather than being used.
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return dim;
        }

        /// <summary>
        /// Releases the object and updates the provided Id if any changes have been made
        /// </summary>
        /// <param name="hpdObject">The HpdOccurrence</param>
        internal void HpdAccessEnd(OccActiveDimensionControlPath hpdObject)
        {
            // A null input is ignored. Otherwise _ID follows the object's current ID, so later
            // lookups find it even if that ID changed.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
