/*
 * Exposes a workspace shrink tubing occurrence to API callers by resolving its stored ID to the
 * core occurrence on every property access. Each getter and setter calls HpdAccessBegin to check
 * the API state and find the live occurrence, then reads or writes one of its values. HpdAccessEnd
 * then copies the occurrence's ID back into _ID. Setters write the new value first and then hand
 * the old and new values to InvokePropertyStorageCommand. Every exception passes through
 * ExceptionResolver. The three overlap properties first ask ShowProperty whether the occurrence
 * exposes the value at all.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using HPD = QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Class representing an Accessory occurrence in the workspace context.
    /// </summary>
    public class OccWsShrinkTubingAccessory : BaseWsAccessoryOccurrence, IOccShrinkTubingAccessory
    {
        /// <summary>
        /// Create a new instance with the internal (HPD) ID representing the object.
        /// </summary>
        /// <param name="id">The ID identifying the object.</param>
        internal OccWsShrinkTubingAccessory(string id) : base(id) { }

        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        /// <exception cref="InvalidArgumentException">Thrown when invalid object is passed.</exception>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not initialized.</exception> 
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            // Both accessors hand off to GetUserDefinedProperties and SetUserDefinedProperties,
            // and this class keeps no copy of the list.
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        /// <summary>
        /// Defines the color of the shrink tubing accessory.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty retval;
                try
                {
                    // Resolving the occurrence first means a stale, deleted or wrongly typed ID
                    // fails here, before PG_Color is read.
                    HPD.Occurrences.Designer.OccShrinkTubingEC occObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The core color is wrapped in a new ColorProperty on each read, so every call
                    // returns a new object rather than one held by this instance.
                    retval = new ColorProperty(occObject.PG_Color);

                    // Reached only when the read succeeded; if HpdAccessBegin or the wrapping
                    // throws, control jumps to the catch and _ID is left unchanged.
                    HpdAccessEnd(occObject);
                }
                catch (System.Exception exception)
                {
                    // Every exception type goes to the resolver, and whatever exception it returns
                    // is the one the caller sees.
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }
        }

        /// <summary>
        /// Defines the length of the shrink tubing accessory.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty retval;
                try
                {
                    HPD.Occurrences.Designer.OccShrinkTubingEC occObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Wraps the core Length_VHRW value holder, the same value the setter below
                    // replaces.
                    retval = new LengthProperty(occObject.Length_VHRW);

                    HpdAccessEnd(occObject);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }
            set
            {
                try
                {
                    // A null LengthProperty is rejected before the occurrence is looked up, so no
                    // core state changes on that input.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    HPD.Occurrences.Designer.OccShrinkTubingEC occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old holder is captured before the write so the storage command below
                    // receives both sides of the change.
                    ValueHolder originalLength_VHRW = occurrence.Length_VHRW;
                    ValueHolder newLength_VHRW = value.GetValueHolder();

                    // The write goes through reflection on the property named Length_VHRW; if no
                    // public property has that name, GetProperty returns null and the SetValue
                    // call throws into the catch.
                    System.Reflection.PropertyInfo pi = occurrence.GetType().GetProperty("Length_VHRW");
                    pi.SetValue(occurrence, newLength_VHRW);

                    // Example: if Length_VHRW carries an EditorAttribute, undoRedoName stays
                    // "Length_VHRW"; if it carries none, the array is empty and undoRedoName
                    // becomes an empty string.
                    object[] attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string undoRedoName = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        undoRedoName = string.Empty;
                    }

                    // Called only after the new value is already set on the occurrence, with the
                    // property name, both value holders and the undo/redo name chosen above.
                    InvokePropertyStorageCommand(occurrence, pi.Name, originalLength_VHRW, newLength_VHRW, undoRedoName);

                    // Skipped whenever a step above throws, so _ID is refreshed only after a
                    // completed write.
                    HpdAccessEnd(occurrence);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        
        /// <summary>
        /// Defines the diameter of the shrink tubing accessory.
        /// </summary>
        public LengthProperty Diameter
        {
            get
            {
                LengthProperty retval;
                try
                {
                    HPD.Occurrences.Designer.OccShrinkTubingEC occObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Diameter reports the core BeforeShrink value, while ShrinkDiameter below
                    // reads the separate ShrinkDiameter value.
                    retval = new LengthProperty((occObject.BeforeShrink));

                    HpdAccessEnd(occObject);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }
        }
        
        /// <summary>
        /// Defines the shrink diameter of the shrink tubing accessory.
        /// </summary>
        public LengthProperty ShrinkDiameter
        {
            get
            {
                LengthProperty retval;
                try
                {
                    HPD.Occurrences.Designer.OccShrinkTubingEC occObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read-only: no setter exists, so this value can only be read through the API.
                    retval = new LengthProperty(occObject.ShrinkDiameter);

                    HpdAccessEnd(occObject);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }
        }
        
        /// <summary>
        /// Defines the correction value of the shrink tubing accessory.
        /// </summary>
        public PercentProperty LengthCorrection
        {
            get
            {
                PercentProperty retval;
                try
                {
                    HPD.Occurrences.Designer.OccShrinkTubingEC occObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The core LengthCorrection holder is wrapped as a PercentProperty rather than
                    // a LengthProperty.
                    retval = new PercentProperty(occObject.LengthCorrection);

                    HpdAccessEnd(occObject);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retval;
            }
            set
            {
                try
                {
                    // Same null guard as the Length setter; a null PercentProperty stops the write
                    // before any lookup.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    HPD.Occurrences.Designer.OccShrinkTubingEC occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // These locals hold the old and new LengthCorrection values; the rest of the
                    // setter repeats the Length setter's reflection write and undo/redo naming.
                    ValueHolder originalLength_VHRW = occurrence.LengthCorrection;
                    ValueHolder newLength_VHRW = value.GetValueHolder();

                    // Reflection here targets the property named "LengthCorrection", so the name
                    // passed to the storage command is that name too.
                    System.Reflection.PropertyInfo pi = occurrence.GetType().GetProperty("LengthCorrection");
                    pi.SetValue(occurrence, newLength_VHRW);

                    object[] attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string undoRedoName = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        undoRedoName = string.Empty;
                    }

                    InvokePropertyStorageCommand(occurrence, pi.Name, originalLength_VHRW, newLength_VHRW, undoRedoName);

                    HpdAccessEnd(occurrence);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets the internal (HPD) occurrence object represented by this instance and checks that it is still valid.
        /// internal for internal usage purposes only.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when the object is already deleted.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when the ID is invalid.</exception>
        internal HPD.Occurrences.Designer.OccShrinkTubingEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked first, so no lookup happens while the API is not
            // initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast yields null both when no occurrence has this ID and when the occurrence
            // with this ID is of another type; both cases end in ObjectInvalidException.
            HPD.Occurrences.Designer.OccShrinkTubingEC occObject = HPD.SelfControler<HPD.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.Occurrences.Designer.OccShrinkTubingEC;
            if (occObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // Being found by ID is not enough: the occurrence must also be registered with its
            // parent organizer, or it is reported as deleted.
            if (!occObject.ParentOrganizer.IsOccRegistered(occObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return occObject;
        }

        /// <summary>
        /// Sets the ID if needed.
        /// </summary>
        /// <param name="hpdObject">The HPD object.</param>
        internal void HpdAccessEnd(HPD.Occurrences.Designer.OccShrinkTubingEC hpdObject)
        {
            // The null guard lets callers pass a variable that HpdAccessBegin never assigned, as
            // the finally blocks below do when the lookup throws.
            if (hpdObject != null)
            {
                // Copies the occurrence's current ID into _ID, so later accesses look it up under
                // that ID.
                _ID = hpdObject.ID;
            }
        }

        #region IOccShrinkTubingAccessory implementation

        /// <summary>
        /// The overlapping component.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when the object is already deleted.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when the ID is invalid.</exception>
        /// <exception cref="PropertyDoesNotExistException">Thrown when the instance does not contain the specified property</exception>
        /// <exception cref="ArgumentNullException">Thrown when an argument is null.</exception>
        public BooleanProperty OverlappingComponent
        {
            get
            {
                // Declared outside the try so the finally block can use it; it stays null if
                // HpdAccessBegin throws.
                HPD.Occurrences.Designer.OccShrinkTubingEC occurrence = null;
                try
                {
                    occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // ShowProperty decides per occurrence whether ComponentOverlapped applies;
                    // when it does not, the read is refused with PropertyDoesNotExistException.
                    if (!occurrence.ShowProperty("ComponentOverlapped"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // The returned BooleanProperty is built before the finally block runs
                    // HpdAccessEnd.
                    return new BooleanProperty(occurrence.ComponentOverlapped);
                }
                catch (System.Exception exception)
                {
                    // Unlike the properties above, the resolver also receives the
                    // HpdApiNotInitializedException and PropertyDoesNotExistException types as
                    // extra arguments.
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(HpdApiNotInitializedException), typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    // Runs on success and failure alike; when the lookup failed, occurrence is
                    // null and HpdAccessEnd does nothing.
                    HpdAccessEnd(occurrence);
                }
            }
            set
            {
                HPD.Occurrences.Designer.OccShrinkTubingEC occurrence = null;
                try
                {
                    occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The setter repeats the ShowProperty check, so writing is refused on exactly
                    // the occurrences where reading is.
                    if (!occurrence.ShowProperty("ComponentOverlapped"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    System.ValueType oldValue = occurrence.ComponentOverlapped;
                    // value.Value is cast to bool; a Value that is not a bool makes this cast
                    // throw, and that exception goes to the resolver before anything is written.
                    System.ValueType newValue = (bool)value.Value;
                    // The occurrence is changed directly here, not through reflection as in the
                    // Length setter.
                    occurrence.ComponentOverlapped = (bool)newValue;

                    // No undo/redo name is derived for this property; null is passed in its place.
                    InvokePropertyStorageCommand(occurrence, "ComponentOverlapped", oldValue, newValue, null);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(HpdApiNotInitializedException), typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    HpdAccessEnd(occurrence);
                }
            } 
        }

        /// <summary>
        /// The outer overlap.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when the object is already deleted.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when the ID is invalid.</exception>
        /// <exception cref="PropertyDoesNotExistException">Thrown when the instance does not contain the specified property</exception>
        /// <exception cref="ArgumentNullException">Thrown when an argument is null.</exception>
        public LengthProperty OuterOverlap
        {
            get
            {
                HPD.Occurrences.Designer.OccShrinkTubingEC occurrence = null;
                try
                {
                    occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!occurrence.ShowProperty("OverlapLengthOuter"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // The read returns the core OverlapLengthOuter holder wrapped in a new
                    // LengthProperty, after the ShowProperty gate above.
                    return new LengthProperty(occurrence.OverlapLengthOuter);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(HpdApiNotInitializedException), typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    HpdAccessEnd(occurrence);
                }
            }
            set
            {
                HPD.Occurrences.Designer.OccShrinkTubingEC occurrence = null;
                try
                {
                    occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!occurrence.ShowProperty("OverlapLengthOuter"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // The old holder is read before the assignment below, so the storage command
                    // gets the value that was replaced.
                    ValueHolder oldValue = occurrence.OverlapLengthOuter;
                    ValueHolder newValue = value.GetValueHolder();
                    // Unlike Length and LengthCorrection, this setter assigns the property
                    // directly and does not null-check value first.
                    occurrence.OverlapLengthOuter = newValue;

                    // As with ComponentOverlapped, null is passed as the undo/redo name.
                    InvokePropertyStorageCommand(occurrence, "OverlapLengthOuter", oldValue, newValue, null);

                    // HpdAccessEnd runs here and again in the finally block; the second call only
                    // writes the same ID into _ID again.
                    HpdAccessEnd(occurrence);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(HpdApiNotInitializedException), typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    HpdAccessEnd(occurrence);
                }
            }
        }

        /// <summary>
        /// The inner overlap.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when the object is already deleted.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when the ID is invalid.</exception>
        /// <exception cref="PropertyDoesNotExistException">Thrown when the instance does not contain the specified property</exception>
        /// <exception cref="ArgumentNullException">Thrown when an argument is null.</exception>
        public LengthProperty InnerOverlap
        {
            get
            {
                HPD.Occurrences.Designer.OccShrinkTubingEC occurrence = null;
                try
                {
                    occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!occurrence.ShowProperty("OverlapLengthInner"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    // Same pattern as OuterOverlap, but reading the core OverlapLengthInner
                    // holder.
                    return new LengthProperty(occurrence.OverlapLengthInner);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(HpdApiNotInitializedException), typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    HpdAccessEnd(occurrence);
                }
            }
            set
            {
                HPD.Occurrences.Designer.OccShrinkTubingEC occurrence = null;
                try
                {
                    occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Inner overlap has its own ShowProperty check, so an occurrence may expose
                    // one overlap value and not the other.
                    if (!occurrence.ShowProperty("OverlapLengthInner"))
                    {
                        throw new PropertyDoesNotExistException("Property does not exist for this occurrence.");
                    }

                    ValueHolder oldValue = occurrence.OverlapLengthInner;
                    ValueHolder newValue = value.GetValueHolder();
                    occurrence.OverlapLengthInner = newValue;

                    // The storage command is called after the direct assignment, with the property
                    // name OverlapLengthInner and no undo/redo name.
                    InvokePropertyStorageCommand(occurrence, "OverlapLengthInner", oldValue, newValue, null);

                    HpdAccessEnd(occurrence);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception, typeof(HpdApiNotInitializedException), typeof(PropertyDoesNotExistException));
                }
                finally
                {
                    // Because HpdAccessEnd skips null, this finally block is harmless when
                    // HpdAccessBegin threw before occurrence was assigned.
                    HpdAccessEnd(occurrence);
                }
            }
        }
        #endregion
    }
}
