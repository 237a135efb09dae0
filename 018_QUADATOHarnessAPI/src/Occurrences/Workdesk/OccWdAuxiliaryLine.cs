using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// This class exist to described the members that exist to handle the auxiliary lines in the workdesk.
    /// </summary>
    public class OccWdAuxiliaryLine : BaseWdAuxiliaryObject, IOccAuxiliaryLine
    {
        /// <summary>
        /// Gets or sets the start point of the auxiliary line.
        /// </summary>
        /// <exception cref="IllegalArgumentException">Thrown when a null reference is provided.</exception>
        public TransformProperty<LengthProperty> StartPoint
        {
            get
            {
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportLine hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core stores a point as a list of values. Indexes 0, 1 and 2 are read as
                    // X, Y and Z, so the list must hold at least three entries.
                    QUADATO.Harness.Core.Props.Collections.ValueHolderList oldValue = hpdObject.Start;

                    var result = new TransformProperty<LengthProperty>(new LengthProperty(oldValue[0]),
                        new LengthProperty(oldValue[1]), new LengthProperty(oldValue[2]));
                    HpdAccessEnd(hpdObject);

                    return result;
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    // This check uses the single-argument validator, unlike the other setters.
                    Validations.ValidateNonNullArgument(() => new[] { value });

                    QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportLine hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The previous list is kept so the undo command can restore the earlier point.
                    QUADATO.Harness.Core.Props.Collections.ValueHolderList oldValue = hpdObject.Start;
                    QUADATO.Harness.Core.Props.Collections.ValueHolderList newValue = value.GetValueHolderList();

                    // The point is assigned directly and the command is recorded afterwards by
                    // name. "Start" must match the core property name.
                    hpdObject.Start = newValue;
                    InvokePropertyStorageCommand(hpdObject, "Start", oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the end point of the auxiliary line.
        /// </summary>
        /// <exception cref="IllegalArgumentException">Thrown when a null reference is provided.</exception>
        public TransformProperty<LengthProperty> EndPoint
        {
            get
            {
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportLine hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    QUADATO.Harness.Core.Props.Collections.ValueHolderList oldValue = hpdObject.End;

                    var result = new TransformProperty<LengthProperty>(new LengthProperty(oldValue[0]),
                        new LengthProperty(oldValue[1]), new LengthProperty(oldValue[2]));
                    HpdAccessEnd(hpdObject);

                    return result;
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArgument(() => new[] { value });

                    QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportLine hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    QUADATO.Harness.Core.Props.Collections.ValueHolderList oldValue = hpdObject.End;
                    QUADATO.Harness.Core.Props.Collections.ValueHolderList newValue = value.GetValueHolderList();

                    hpdObject.End = newValue;
                    // "End" is the core property name used by the undo command, and it has to stay
                    // in step with the assignment above.
                    InvokePropertyStorageCommand(hpdObject, "End", oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// This method returns the control points.
        /// </summary>
        /// <returns>An enumerator containing the control points.</returns>
        /// <exception cref="ApiException" />
        public IEnumerable<IOccAuxiliaryControlPoint> GetAuxiliaryControlPoints()
        {
            // Declared outside the try block so the finally block can pass it on, including null
            // when the lookup failed.
            QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportLine hpdObject = null;

            try
            {
                hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                // Select is lazy. The factory runs only when the caller enumerates, which is after
                // the finally block has already run. An occurrence the factory does not return as
                // a control point becomes a null element.
                return hpdObject.GetControlPoints().Select(cp => _occFactory.GetApiOccurrence(cp) as OccWdAuxiliaryControlPoint);
            }
            catch (System.Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            finally
            {
                // Runs on success and on failure. HpdAccessEnd ignores a null object.
                HpdAccessEnd(hpdObject);
            }
        }

        /// <summary>
        /// Get or sets the user defined properties of the occurrence.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this object is anchored in its position.
        /// </summary>
        /// <value>The <c>True</c> value indicates that this object is anchored in its place in the design space. This means it cannot be moved. Geometrical transformations done on the parent occurrence should not affect its position. The <c>False</c> value indicates that this object is not anchored in its place in the design space. This means it can be moved.</value>
        /// <exception cref="IllegalArgumentException">Thrown when a null reference is provided.</exception>
        public BooleanProperty Anchored
        {
            get { return this.GetAnchored(); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetAnchored(value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the graphically represented occurrence in the workdesk.
        /// </summary>
        /// <exception cref="IllegalArgumentException" /> 
        public ColorProperty Color
        {
            get
            {
                try
                {
                    QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportLine hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var result = new ColorProperty(hpdObject.Color);
                    HpdAccessEnd(hpdObject);

                    return result;
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportLine hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    QUADATO.Harness.MathLib.Styling.FlexColor oldValue = hpdObject.Color;
                    // The cast assumes value.Value holds a System.Drawing.Color.
                    QUADATO.Harness.MathLib.Styling.FlexColor newValue = new QUADATO.Harness.MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);

                    // Reflection is used here as in the Size setter, so the property metadata can
                    // decide the undo group name.
                    System.Reflection.PropertyInfo property = hpdObject.GetType().GetProperty("Color");
                    property.SetValue(hpdObject, newValue);

                    // Only a property that has an EditorAttribute is grouped under its own name.
                    // Otherwise the group name is empty.
                    var editorAttributeArray = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string groupName = property.Name;
                    if (editorAttributeArray == null || editorAttributeArray.Length == 0)
                        groupName = string.Empty;

                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, groupName);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OccWdAuxiliaryLine"/> class.
        /// </summary>
        ///<param name="id">The HPD project id.</param>
        /// <exception cref="IllegalArgumentException">Thrown when a null reference (Nothing in Visual Basic) is provided as one of the arguments.</exception>
        /// <exception cref="NullReferenceException">Thrown when the <paramref name="id" /> is a null reference (Nothing in Visual Basic).</exception>
        internal OccWdAuxiliaryLine(string id)
            : base(id)
        { }
        #endregion

        #region Private methods
        /// <summary>
        /// Resolves the ID to a live OccSupportLine. The API must be initialized, the object must
        /// exist and be of this type, and it must still be registered in its document.
        /// </summary>
        internal QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportLine HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportLine;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Keeps the wrapper's ID in step with the core object after each access.
        /// </summary>
        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportLine hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
