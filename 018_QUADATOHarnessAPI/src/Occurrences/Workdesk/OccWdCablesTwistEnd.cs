/*
 * Exposes one end of a cable twist occurrence in the workdesk API by keeping only its ID and
 * resolving that ID to the live core OccNode on every property access. Each accessor follows the
 * same order: HpdAccessBegin resolves the ID, then the value is read or written, then HpdAccessEnd
 * copies the node's ID back. Any failure in an accessor is passed through
 * ExceptionResolver.ResolveAllExceptions before it leaves the API, so callers see resolved
 * exceptions rather than raw core ones. The owning twist is found among the parents, and
 * user-defined properties and pin lookups are handed to extension helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    #region Public types

    public class OccWdCablesTwistEnd : BaseWdOccurrence, IOccCablesTwistEnd
    {
        public LengthProperty Untwisted
        {
            get
            {
                LengthProperty propToBeReturned;
                try
                {
                    ProjectCore.Occurrences.Designer.OccNode output = HpdAccessBegin(ApiDataReaderRequest.Common);
                    propToBeReturned = new LengthProperty(output.UntwistedLength);
                    HpdAccessEnd(output);
                }
                catch (Exception ExceptionStatus)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ExceptionStatus);
                }
                return propToBeReturned;
            }
            set
            {
                try
                {
                    ProjectCore.Occurrences.Designer.OccNode hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Editing is refused while the core reports the read-only flag as shown; this
                    // exception is thrown inside the try block, so it also goes through the
                    // resolver.
                    if (hpdObject.ShowProperty("UntwistedLengthReadOnly"))
                    {
                        throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                    }
                    // The old value is captured before the reflective set so the storage command
                    // receives the value both before and after the change.
                    Core.Props.ValueHolder oldValue = hpdObject.UntwistedLength;
                    Core.Props.ValueHolder newValue = value.GetValueHolder();
                    System.Reflection.PropertyInfo propInfo = hpdObject.GetType().GetProperty("UntwistedLength");
                    // Setting through PropertyInfo also provides the property name, via
                    // propInfo.Name, to the storage command on the next line.
                    propInfo.SetValue(hpdObject, newValue, null);
                    this.InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, null);
                    // Reached only if the set and the storage command succeed; on any exception
                    // _ID is not refreshed.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exceptionStatus)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exceptionStatus);
                }
            }
        }

        public IOccCablesTwist GetTwist()
        {
            // First throws if no parent implements IOccCablesTwist; with several such parents, the
            // earliest one in Parents is returned.
            return this.Parents.OfType<IOccCablesTwist>().First();
        }

        public IControlPathWithEnds GetParentPath()
        {
            // The twist itself serves as the parent path, which compiles because IOccCablesTwist
            // converts implicitly to IControlPathWithEnds.
            return this.GetTwist();
        }

        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        public LengthProperty OutsideDiameter
        {
            get
            {
                LengthProperty propToBeReturned;
                try
                {
                    ProjectCore.Occurrences.Designer.OccNode output = HpdAccessBegin(ApiDataReaderRequest.Common);
                    propToBeReturned = new LengthProperty(output.OutsideDiameter);
                    HpdAccessEnd(output);
                }
                catch (Exception ExceptionStatus)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ExceptionStatus);
                }
                return propToBeReturned;
            }
        }

        public TextProperty WireName
        {
            get
            {
                TextProperty propToBeReturned;
                try
                {
                    ProjectCore.Occurrences.Designer.OccNode output = HpdAccessBegin(ApiDataReaderRequest.Common);
                    propToBeReturned = new TextProperty(output.WireName);
                    HpdAccessEnd(output);
                }
                catch (Exception ExceptionStatus)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ExceptionStatus);
                }
                return propToBeReturned;
            }
        }

        public IPinBase OppositePin
        {
            get
            {
                return this.GetOppositePin();
            }
        }

        public IPinBase ConnectedPin
        {
            get
            {
                return this.GetConnectedPin();
            }
        }

        internal OccWdCablesTwistEnd(string id)
            : base(id)
        {
        }

        internal ProjectCore.Occurrences.Designer.OccNode HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every access first requires the API singleton to be in the Initialized state, before
            // any lookup by ID.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The as cast yields null both when no instance has this ID and when the instance is
            // not an OccNode, and both cases are reported as a nonexistent occurrence.
            ProjectCore.Occurrences.Designer.OccNode hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Designer.OccNode;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // An object that is still found by ID but is no longer registered with its parent
            // organizer is treated as deleted.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        internal void HpdAccessEnd(ProjectCore.Occurrences.Designer.OccNode hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the node's current ID back so later accesses look up the same object by
                // its present ID; a null node leaves _ID unchanged.
                _ID = hpdObject.ID;
            }
        }
    } // End of class

    #endregion // Public types
} // End of namespace
