using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using IGraphicalOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IGraphicalOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    ///<summary>
    /// Represents an auxiliary object placed in the workspace.
    ///</summary>
    public abstract class BaseWsAuxiliaryObject : BaseWsOccurrence,
            IAuxiliaryObjectBase,
            IComplexEntityAddable,
            I3DOccurrence,
            IExportable3D,
            IGraphicalOccurrence
    {
        /// <summary>
        /// Gets list of user defined properties. Setter will replace whole list with the list supplied.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        ///  Determines if graphical occurrence is selectable.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty value;
                try
                {
                    // Returns the selectable flag of the workspace graphic object.
                    BaseGraphOccWsp hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new BooleanProperty(hpdObject.Selectable);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // All failures are converted by ExceptionResolver before they reach the
                    // caller.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
            set
            {
                try
                {
                    // Null is rejected inside the try block, so the exception is converted like
                    // the others.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    BaseGraphOccWsp hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the write; the undo command needs it.
                    bool oldValue = hpdObject.Selectable;
                    // The cast throws if Value is null or is not a bool. Nothing has been written
                    // yet.
                    bool newValue = (bool)value.Value;
                    // Found by name. Renaming the hpd property makes GetProperty return null.
                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("Selectable");

                    // The write happens before the command is recorded. The command stores the old
                    // and new values for undo.
                    pInfo.SetValue(hpdObject, newValue);
                    // The group name is the property name only if the property has an
                    // EditorAttribute; otherwise it is empty.
                    object[] a = pInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string groupName = pInfo.Name;
                    if (a == null || a.Length == 0)
                    {
                        groupName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldValue, newValue, groupName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets 3D export property.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get { return this.GetExportable3D(); }
            set
            {
                // A null value is rejected before reaching the shared 3D export setter.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetExportable3D(value);
            }
        }

        internal BaseWsAuxiliaryObject(string id)
            : base(id)
        { }

        /// <summary>
        /// Gets the object of corresponding hpd type based on the operation type.
        /// Caller is responsible for calling 'HpdAccessEnd' in a final block after all work is done
        /// </summary>
        /// <param name="dataRequest">Data request type</param>
        /// <returns>HPD object</returns>
        internal BaseGraphOccWsp HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Lookup is refused until the API reports the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Only a BaseGraphOccWsp matches here. Any other type found under this ID is treated
            // as nonexistent.
            BaseGraphOccWsp hpdObject = (BaseOccurrence.FindInstance(this._ID)) as BaseGraphOccWsp;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            // A deregistered occurrence is reported as deleted, even though it can still be found
            // by ID.
            if (hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// Releases the access to a hpd object. Called always in a final block
        /// </summary>
        /// <param name="hpdObject">HPD object</param>
        internal void HpdAccessEnd(BaseGraphOccWsp hpdObject)
        {
            if (null != hpdObject)
            {
                // Re-syncs the cached ID with the hpd object's current ID.
                base._ID = hpdObject.ID;
            }
        }
    }
}
