/*
 * Exposes the size of a center-planes occurrence in the designer layer, which is looked up again
 * by its stored string ID each time it is accessed. Each accessor calls HpdAccessBegin to check
 * API state, existence and registration, works on the returned entity, then calls HpdAccessEnd to
 * copy the entity's ID back into _ID. The setter writes through reflection and passes old and new
 * values to InvokePropertyStorageCommand. Every exception is passed through ExceptionResolver
 * before it is rethrown.
 */
namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using System;
    using System.Reflection;
    using HpdCommon = QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.API.ApiProperties;
    using System.Collections.Generic;
    using QUADATO.Harness.API.Common;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using Enums = QUADATO.Harness.API.Common.Enums;
    using ID = QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest;
    using QUADATO.Harness.API.Exceptions;
    using Hpd = QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>
    /// Represents a location and size of a center planes on the mathematical side of the <see cref="IOccEnclosure"/> occurrence.
    /// </summary>
    public class OccWsCenterPlanes : BaseWsOccurrence, IOccCenterPlanes
    {
        /// <summary>
        /// Defines the size of the <see cref="IOccCenterPlanes"/> occurrence.
        /// </summary>
        public LengthProperty Size
        {
            get
            {
                LengthProperty hpdObject;
                try
                {
                    // The entity is fetched fresh for each read, so a deleted or missing
                    // occurrence throws here instead of returning an old size.
                    Hpd.OccCenterPlanes hpdInstance = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    hpdObject = new LengthProperty(hpdInstance.Size);
                    // This is reached only on success, so a failed lookup leaves _ID unchanged.
                    HpdAccessEnd(hpdInstance);
                }
                catch (Exception ex)
                {
                    // Callers receive the resolver's exception, not the raw one.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return hpdObject;
            }

            set
            {
                try
                {
                    // A null value is rejected before any lookup or write takes place.
                    Validations.ValidateNonNullArguments(() => value);
                    Hpd.OccCenterPlanes hpdObject = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);
                    // The previous size is read before SetValue so the storage command gets the
                    // real old value.
                    object oldVal = hpdObject.Size;
                    object newVal = value.GetValueHolder();
                    // The property is found by name on the runtime type, so renaming Size in the
                    // designer class breaks this setter at run time.
                    PropertyInfo varPropInfo = hpdObject.GetType().GetProperty("Size");
                    varPropInfo.SetValue(hpdObject, newVal);
                    // The lookup includes inherited attributes. If no EditorAttribute is found,
                    // propertyName becomes empty, so the storage command gets "Size" as the name
                    // plus either "Size" or "".
                    object[] attribs = varPropInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string propertyName = varPropInfo.Name;
                    if (attribs == null || attribs.Length == 0)
                    {
                        propertyName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, varPropInfo.Name, oldVal, newVal, propertyName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the OccWsCenterPlanes class with a specific id.
        /// </summary>
        /// <param name="id">The specific ID.</param>
        internal OccWsCenterPlanes(string id)
            : base(id)
        {

        }

        /// <summary>
        /// Returns the instance of OccCenterPlanes class.
        /// </summary>
        /// <param name="dataRequest">Data request of the context.</param>
        /// <returns>The instance of OccCenterPlanes.</returns>
        internal Hpd.OccCenterPlanes HpdAccessBegin(Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The "as" cast gives null both when no instance has this ID and when it is of another
            // type, and both cases raise ObjectInvalidException.
            Hpd.OccCenterPlanes hpdEntity = HpdCommon.OccCenterPlanes.FindInstance(this._ID) as Hpd.OccCenterPlanes;
            if (hpdEntity == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An instance can still be found after its parent organizer has unregistered it, and
            // this check reports that case as a deletion.
            if (!hpdEntity.ParentOrganizer.IsOccRegistered(hpdEntity))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdEntity;
        }

        /// <summary>
        /// Updates the ID from the instance of OccCenterPlanes class.
        /// </summary>
        /// <param name="hpdObject">The instance of OccCenterPlanes.</param>
        internal void HpdAccessEnd(Hpd.OccCenterPlanes hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }

        #region User-defined Properties

        /// <summary>
        /// Not supported.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Both accessors always throw, so this occurrence has no user-defined properties.
                throw ExceptionResolver.ResolveAllExceptions(new PropertyDoesNotExistException("Property does not exist for this occurrence."), typeof(PropertyDoesNotExistException));
            }

            set
            {
                throw ExceptionResolver.ResolveAllExceptions(new PropertyDoesNotExistException("Property does not exist for this occurrence."), typeof(PropertyDoesNotExistException));
            }
        }

        #endregion
    }
}
