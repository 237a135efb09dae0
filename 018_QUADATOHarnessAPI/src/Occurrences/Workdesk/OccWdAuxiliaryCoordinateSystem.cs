using System.Collections.Generic;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// This class exist to described the members that exist to handle the auxiliary coordinate system in the workdesk.
    /// </summary>
    public class OccWdAuxiliaryCoordinateSystem : BaseWdAuxiliaryObject, IOccAuxiliaryCoordinateSystem
    {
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
        /// Gets or sets the position of this object in the design space.
        /// </summary>
        /// <value>
        /// The position of this object in the absolute coordinates.
        /// </value>
        /// <exception cref="IllegalArgumentException">Thrown when a null reference is provided.</exception>
        public TransformProperty<LengthProperty> Position
        {
            get { return this.GetPosition(); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets the rotation of this object in the design space.
        /// </summary>
        /// <value>
        /// The rotation of this object in the absolute coordinates.
        /// </value>
        /// <exception cref="IllegalArgumentException">Thrown when a null reference is provided.</exception>
        public TransformProperty<AngleProperty> Rotation
        {
            get { return this.GetRotation(); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetRotation(value);
            }
        }

        /// <summary>
        /// Gets or sets the size of the coordinate system.
        /// </summary>
        /// <exception cref="IllegalArgumentException">Thrown when a null reference is provided.</exception>
        public LengthProperty Size
        {
            get
            {
                try
                {
                    // Each access looks the object up again, so a wrapper that has gone stale
                    // fails at this call and not earlier.
                    QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportCoordSystem hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new LengthProperty(hpdObject.Size_VH);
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

                    // The lookup happens only after validation, so a null value never reaches the
                    // object lookup.
                    QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportCoordSystem hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the write so the undo command can restore
                    // it.
                    ValueHolder oldValue = hpdObject.Size_VH;
                    ValueHolder newValue = value.GetValueHolder();

                    // The property is set through reflection so that the same PropertyInfo
                    // supplies the name and attributes for the undo command. Renaming Size_VH in
                    // the core type makes GetProperty return null, and the call below then throws.
                    PropertyInfo property = hpdObject.GetType().GetProperty("Size_VH");
                    property.SetValue(hpdObject, newValue);

                    // The group name is the property name only when the property has an
                    // EditorAttribute. Otherwise it is empty, and the command is recorded without
                    // a group.
                    var editorAttributeArray = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string groupName = property.Name;
                    if (editorAttributeArray == null || editorAttributeArray.Length == 0)
                        groupName = string.Empty;

                    // The value is already applied at this point. The command records the old and
                    // new values so that the change can be undone.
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
        /// Initializes a new instance of the <see cref="OccWdAuxiliaryCoordinateSystem"/> class.
        /// </summary>
        ///<param name="id">The HPD project id.</param>
        /// <exception cref="IllegalArgumentException">Thrown when a null reference (Nothing in Visual Basic) is provided as one of the arguments.</exception>
        /// <exception cref="NullReferenceException">Thrown when the <paramref name="id" /> is a null reference (Nothing in Visual Basic).</exception>
        internal OccWdAuxiliaryCoordinateSystem(string id)
            : base(id)
        { }
        #endregion

        #region Private methods
        /// <summary>
        /// Same lookup rules as the other wrappers: the API must be initialized, the ID must
        /// resolve to an OccSupportCoordSystem, and the object must still be registered. Otherwise
        /// a specific API exception is thrown.
        /// </summary>
        internal QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportCoordSystem HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportCoordSystem;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // Catches objects that can still be found by ID but have been deleted from the
            // document.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Refreshes the stored ID from the core object. A null object leaves the stored ID
        /// unchanged.
        /// </summary>
        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportCoordSystem hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
