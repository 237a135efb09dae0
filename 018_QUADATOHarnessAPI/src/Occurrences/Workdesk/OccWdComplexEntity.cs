/*
 * Exposes a complex entity occurrence through the API, holding its string ID and resolving the
 * OccComplexEntity object on each property access. Membership is managed by the added occurrences
 * themselves. Add and Remove validate the argument and hand this entity to the occurrence's
 * AddToComplexEntity or RemoveFromComplexEntity, and GetContent reports the children that
 * implement IComplexEntityAddable. Selectable reads and writes a boolean on the underlying object;
 * a write sets it by reflection and then reports the change to InvokePropertyStorageCommand.
 * User-defined properties are delegated to base class helpers.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using System.Linq;
using System;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.Common.Enums;
using System.Reflection;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a complex entity occurrence in the workdesk.
    /// </summary>
    public class OccWdComplexEntity : BaseWdOccurrence, IOccComplexEntity
    {
        /// <summary>
        /// Adds an occurrence to the complex entity.
        /// </summary>
        /// <param name="occurrence">Occurrence to be added.</param>
        public void Add(IComplexEntityAddable occurrence)
        {
            try
            {
                // A null occurrence is rejected before any call is made, and the resulting
                // exception also goes through ExceptionResolver.ResolveAllExceptions.
                Validations.ValidateNonNullArguments(() => new[] { occurrence });
                // The occurrence performs the addition itself, receiving this entity as the
                // target.
                occurrence.AddToComplexEntity(this);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Removes an occurrence from the complex entity.
        /// </summary>
        /// <param name="occurrence">Occurrence to be removed.</param>
        public void Remove(IComplexEntityAddable occurrence)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new[] { occurrence });
                // Removal is likewise done by the occurrence, with this entity passed as the one
                // to leave.
                occurrence.RemoveFromComplexEntity(this);
            }            
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Returns occurrences that are contained by this complex entity.
        /// </summary>
        /// <returns>Complex entity contents.</returns>
        public IEnumerable<IComplexEntityAddable> GetContent()
        {
            // Content is read from Children, keeping only items that implement
            // IComplexEntityAddable. OfType is deferred, so the type test happens when the result
            // is enumerated. This call has no try block or API state check of its own.
            return this.Children.OfType<IComplexEntityAddable>();
        }

        /// <summary>
        /// Gets or sets the user-defined properties of the occurrence.
        /// </summary>
        /// <value>List of user-defined properties.</value>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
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

        /// <summary>
        /// Gets or sets a value indicating whether the complex entity is selectable.
        /// </summary>
        /// <value>True if the complex entity is selectable, false otherwise.</value>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;
                try
                {
                    OccComplexEntity hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The raw Boolean is wrapped in a BooleanProperty after the object passes the
                    // checks in HpdAccessBegin.
                    result = new BooleanProperty(hpdObj.Selectable);
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }

            set
            {
                try
                {
                    // Rejects a null BooleanProperty before the object is looked up.
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    OccComplexEntity hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read before the assignment so the storage command gets the value that was
                    // replaced.
                    Boolean oldValue = hpdObj.Selectable;
                    // value.Value is unboxed to Boolean; a non-Boolean value makes the cast throw,
                    // and that exception is converted in the catch below.
                    Boolean newValue = (Boolean)value.Value;

                    // Setting through PropertyInfo lets the same object supply the property name
                    // and the EditorAttribute check.
                    System.Reflection.PropertyInfo hpdPropertyInfo = hpdObj.GetType().GetProperty("Selectable");
                    hpdPropertyInfo.SetValue(hpdObj, newValue);

                    // Set property id as a name for this object.
                    object[] hpdAttributeArray = hpdPropertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string hpdPropName = hpdPropertyInfo.Name;
                    // Without an EditorAttribute, inherited ones included, the last argument to
                    // the storage command is an empty string.
                    if (hpdAttributeArray == null || hpdAttributeArray.Length == 0)
                    {
                        hpdPropName = string.Empty;
                    }

                    // Runs after the value is already on the object, passing the property name,
                    // the old and new values, and the name chosen above. HpdAccessEnd follows only
                    // if this call succeeds.
                    this.InvokePropertyStorageCommand(hpdObj, hpdPropertyInfo.Name, oldValue, newValue, hpdPropName);
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        internal OccWdComplexEntity(string id) : base(id)
        {
        }

        /// <summary>
        /// Checks run in this order: the API is initialized, an OccComplexEntity exists for _ID,
        /// and that object is still registered with its parent organizer.
        /// </summary>
        internal OccComplexEntity HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccComplexEntity dObj = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as ProjectCore.Occurrences.Designer.OccComplexEntity;
            if (dObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            if (!dObj.ParentOrganizer.IsOccRegistered(dObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return dObj;
        }

        internal void HpdAccessEnd(OccComplexEntity hpdObject)
        {
            // _ID is refreshed from the object; a null argument leaves it unchanged.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
