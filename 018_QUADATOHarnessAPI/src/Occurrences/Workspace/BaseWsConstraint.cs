/*
 * Wraps a core constraint occurrence, found by its ID, behind API properties for the master and
 * slave occurrences, the offset and user-defined properties. Each accessor first calls
 * HpdAccessBegin, which checks that the API is initialized and that the ID still resolves to a
 * registered OccConstraintOffset. It then reads or writes the core object and calls HpdAccessEnd,
 * which copies the core object's ID back into _ID. An offset write passes the property name, old
 * value and new value to InvokeConstraintPropertyStorageCmd. Caught exceptions go to
 * ExceptionResolver with a list of exception types, and whatever it returns is thrown.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// A high-level data abstraction of constraints.
    /// </summary>
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Interfaces.I3DOccurrence" />
    public abstract class BaseWsConstraint : BaseWsOccurrence, I3DOccurrence, IOccConstraint
    {
        #region Properties

        /// <summary>
        /// Gets the master occurrence of the constraint.
        /// </summary>
        public BaseOccurrence Master
        {
            get
            {
                // Starts as null so the finally block can tell whether HpdAccessBegin returned;
                // HpdAccessEnd ignores null.
                OccConstraintOffset hpdObject = null;
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The occurrence factory turns the core ConstraintMaster into its API
                    // occurrence.
                    return this._occFactory.GetApiOccurrence(hpdObject.ConstraintMaster);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception,
                        typeof(HpdApiNotInitializedException));
                }
                finally
                {
                    // Runs on both success and failure, so _ID is refreshed whenever the core
                    // object was reached.
                    HpdAccessEnd(hpdObject);
                }
            }
        }

        /// <summary>
        /// Gets the slave occurrence of the constraint.
        /// </summary>
        public BaseOccurrence Slave
        {
            get
            {
                OccConstraintOffset hpdObject = null;
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same cycle as Master, but reads ConstraintSlave.
                    return this._occFactory.GetApiOccurrence(hpdObject.ConstraintSlave);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception,
                        typeof(HpdApiNotInitializedException));
                }
                finally
                {
                    HpdAccessEnd(hpdObject);
                }
            }
        }

        /// <summary>
        /// Gets or sets the offset((projection) of a constraint.
        /// </summary>
        public LengthProperty Offset
        {
            get
            {
                LengthProperty retVal;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The offset is readable when either the read-only or the editable entry is
                    // shown. For example, a constraint that shows only Offset_PG_RO can be read
                    // here, but its setter fails, because the setter accepts only Offset_PG.
                    if (!hpdObject.ShowProperty("Offset_PG_RO")
                        && !hpdObject.ShowProperty("Offset_PG"))
                    {
                        throw new PropertyDoesNotExistException(
                            "Property does not exist for this occurrence.");
                    }

                    retVal = new LengthProperty(hpdObject.Offset_VHL);
                    // Reached only after a successful read; if anything above throws, _ID keeps
                    // its previous value.
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception,
                        typeof(HpdApiNotInitializedException),
                        typeof(PropertyDoesNotExistException));
                }
                return retVal;
            }

            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    if (!hpdObject.ShowProperty("Offset_PG"))
                    {
                        throw new PropertyDoesNotExistException(
                           "Property does not exist for this occurrence.");
                    }

                    // Taken before the write so that the storage command receives both values.
                    var oldValue = hpdObject.Offset_VHL;

                    // Converts the API length into the core ValueHolderLight; the cast throws if
                    // GetValueHolder returns another type.
                    var newValue = (QUADATO.Harness.Core.Props.ValueHolderLight)value.GetValueHolder();

                    // Writing through the PropertyInfo means the name passed to the storage
                    // command is exactly the property that was written.
                    var propInfo = hpdObject.GetType().GetProperty("Offset_VHL");
                    propInfo.SetValue(hpdObject, newValue);

                    this.InvokeConstraintPropertyStorageCmd(hpdObject,
                        propInfo.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception,
                        typeof(HpdApiNotInitializedException),
                        typeof(PropertyDoesNotExistException));
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of user-defined properties (UDPs).
        /// Use <see cref="UserDefinedProperty"/>
        /// </summary>
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }
        #endregion

        #region CTOR

        internal BaseWsConstraint(string id) : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Resolves _ID to the live core constraint. It throws HpdApiNotInitializedException unless
        /// the API is Initialized. It throws ObjectInvalidException when no instance has that ID or
        /// the instance is not an OccConstraintOffset, and OccurrenceDeletedException when its
        /// parent organizer no longer has it registered.
        /// </summary>
        internal OccConstraintOffset HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException(
                    "API is not in the 'initialized' state.");
            }

            if (SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) is OccConstraintOffset hpdObject)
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
        /// Copies the core object's ID into _ID so later lookups use it; a null argument leaves _ID
        /// unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccConstraintOffset hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
