/*
 * Wraps a core handle occurrence (OccHandleBase), found by its ID, behind API properties for
 * user-defined properties, selectability, 3D export, position and rotation. Selectable reads and
 * writes the core object between HpdAccessBegin and HpdAccessEnd, and records each change through
 * InvokePropertyStorageCommand with the old and new values. The remaining properties delegate to
 * shared helpers. HpdAccessBegin rejects an uninitialized API, an unknown ID and an unregistered
 * object before any value is touched.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using static QUADATO.Harness.ProjectCore.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using IGraphicalOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IGraphicalOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// A graphical handle in the cable diagram or the enclosure diagram in QUADATO P8.
    /// </summary>
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Interfaces.IGraphicalOccurrence" />
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Interfaces.I3DOccurrence" />
    public abstract class BaseWsHandle : BaseWsOccurrence, IGraphicalOccurrence, I3DOccurrence, IExportable3D
    {
        #region Properties

        /// <summary>
        /// Gets or sets the list of user-defined properties (UDPs).
        /// Use <see cref="UserDefinedProperty"/>
        /// </summary>
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }


        /// <summary>
        /// Gets or sets the selectable.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty retVal;
                try
                {
                    // There is no finally block here: if the read throws, HpdAccessEnd is skipped
                    // and _ID keeps its previous value.
                    var occHandleBase = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new BooleanProperty(occHandleBase.Selectable);
                    HpdAccessEnd(occHandleBase);
                }
                catch (System.Exception exception)
                {
                    // Called without extra exception types, unlike the constraint accessors;
                    // whatever the resolver returns is thrown.
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return retVal;
            }
            set
            {
                try
                {
                    // The null check runs before the core object is fetched or changed.
                    Validations.ValidateNonNullArguments(() => value);
                    var occHandleBase = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Captured before the write so that the storage command gets both states.
                    var oldValue = occHandleBase.Selectable;
                    // Unboxes value.Value, so it must hold a bool; any other content throws, and
                    // the exception goes to the resolver.
                    var newValue = (bool)value.Value;

                    // Writing via PropertyInfo supplies the property name that is reused for the
                    // storage command and the editor type.
                    var propInfo = occHandleBase.GetType().GetProperty("Selectable");
                    propInfo.SetValue(occHandleBase, newValue);

                    // Searches Selectable, including inherited declarations, for an
                    // EditorAttribute. With none, an empty editor type is passed; with one, the
                    // property name "Selectable" is passed.
                    var attributes = propInfo.GetCustomAttributes(
                        typeof(System.ComponentModel.EditorAttribute), true);

                    string editorType = propInfo.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        editorType = string.Empty;
                    }

                    InvokePropertyStorageCommand(occHandleBase, propInfo.Name, oldValue, newValue,
                                       editorType);

                    HpdAccessEnd(occHandleBase);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether design is exportable to 3D representation.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get => this.GetExportable3D();
            set
            {
                // Null is rejected here before the shared setter is reached.
                Validations.ValidateNonNullArguments(() => value);
                this.SetExportable3D(value);
            }
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        public TransformProperty<LengthProperty> Position => this.GetPosition();

        /// <summary>
        /// Gets the rotation of current 3D-occurrence into TransformProperty.
        /// </summary>
        public TransformProperty<AngleProperty> Rotation => this.GetRotation();

        #endregion

        #region CTOR

        internal BaseWsHandle(string id) : base(id)
        {
        }

        #endregion

        /// <summary>
        /// Resolves _ID to the live OccHandleBase. It throws HpdApiNotInitializedException when the
        /// API is not Initialized, and ObjectInvalidException when the ID is unknown or names an
        /// object that is not a handle. It throws OccurrenceDeletedException when the object is no
        /// longer registered with its parent organizer.
        /// </summary>
        internal OccHandleBase HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException(
                    "API is not in the 'initialized' state.");
            }

            if (SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) is OccHandleBase hpdObject)
            {
                if (hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                {
                    return hpdObject;
                }

                throw new OccurrenceDeletedException(
                    "Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            throw new ObjectInvalidException(
                "Occurrence with this ID (" + _ID + ") does not exist.");
        }

        /// <summary>
        /// Refreshes _ID from the core object after an access; a null argument leaves _ID
        /// unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccHandleBase hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
