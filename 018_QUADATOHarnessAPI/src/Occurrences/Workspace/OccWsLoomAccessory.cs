using System;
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
    public class OccWsLoomAccessory : BaseWsAccessoryOccurrence, IOccLoomAccessory
    {
        /// <summary>
        /// Create a new instance with the internal (HPD) ID representing the object.
        /// </summary>
        /// <param name="id">The ID identifying the object.</param>
        internal OccWsLoomAccessory(string id) : base(id) { }

        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        /// <exception cref="InvalidArgumentException">Thrown when invalid object is passed.</exception>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not initialized.</exception> 
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        /// <summary>
        /// Defines the color of the loom accessory.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty retval;
                try
                {
                    // The occurrence must be an OccLoomEC; any other type with this ID fails as
                    // ObjectInvalidException.
                    HPD.Occurrences.Designer.OccLoomEC occObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retval = new ColorProperty(occObject.PG_Color);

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
        /// Defines the length of this instance.
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown when the ID is invalid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown when the object is already deleted.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">Thrown when the API is not initialized.</exception>
        public LengthProperty Length
        {
            get
            {
                LengthProperty retval;
                try
                {
                    HPD.Occurrences.Designer.OccLoomEC occObject = HpdAccessBegin(ApiDataReaderRequest.Common);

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
                    // A null value is rejected before the occurrence is looked up or changed.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    HPD.Occurrences.Designer.OccLoomEC occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ValueHolder originalLength_VHRW = occurrence.Length_VHRW;
                    ValueHolder newLength_VHRW = value.GetValueHolder();

                    // Reflection on "Length_VHRW" ties this setter to that exact property name on
                    // OccLoomEC.
                    System.Reflection.PropertyInfo pi = occurrence.GetType().GetProperty("Length_VHRW");
                    pi.SetValue(occurrence, newLength_VHRW);

                    // The undo/redo name stays empty unless the property has an EditorAttribute.
                    object[] attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string undoRedoName = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        undoRedoName = string.Empty;
                    }

                    // The change is already applied when it is recorded; the original value
                    // captured above is what undo restores.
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
        /// Defines the thickness of the loom accessory.
        /// </summary>
        public LengthProperty Thickness
        {
            get
            {
                LengthProperty retval;
                try
                {
                    HPD.Occurrences.Designer.OccLoomEC occObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retval = new LengthProperty(occObject.Thickness_VH);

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
        /// Defines the maximal diameter of the loom accessory.
        /// </summary>
        public LengthProperty MaximalDiameter
        {
            get
            {
                LengthProperty retval;
                try
                {
                    HPD.Occurrences.Designer.OccLoomEC occObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retval = new LengthProperty(occObject.MaxDiameter);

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
        /// Gets the internal (HPD) occurrence object represented by this instance and checks that it is still valid.
        /// internal for internal usage purposes only.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when the object is already deleted.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when the ID is invalid.</exception>
        internal HPD.Occurrences.Designer.OccLoomEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup searches all occurrences; the cast keeps only loom occurrences and yields
            // null for any other type.
            HPD.Occurrences.Designer.OccLoomEC occObject =
                HPD.SelfControler<HPD.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.Occurrences.Designer.OccLoomEC;
            if (occObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // Finding the ID is not enough; the occurrence must also still be registered with its
            // parent organizer.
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
        internal void HpdAccessEnd(HPD.Occurrences.Designer.OccLoomEC hpdObject)
        {
            // Null input is ignored, so a failed access leaves _ID unchanged.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
