/*
 * Exposes a leading path occurrence of the workdesk through the public API, reading fill ratio,
 * diameters and length from the project-core OccVirtualLeadingPath stored under the same ID. Each
 * getter calls HpdAccessBegin to resolve and check the core object, wraps one of its values, then
 * calls HpdAccessEnd, which copies the object's ID back into _ID. Any exception on that path,
 * including the check failures of HpdAccessBegin, is passed to
 * ExceptionResolver.ResolveAllExceptions, and the result is thrown instead. The wrapper keeps no
 * values of its own, so every read goes back to the core object.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// This class wraps the occurrence of a leading path in the workdesk part of the project. 
    /// </summary>
    public class OccWdLeadingPath : BaseWdOccurrence, IOccLeadingPath
    {
        /// <summary>
        /// Retrieves the parent leading part under which this object is placed.
        /// </summary>
        public IOccLeadingPartBase GetParentLeadingPart()
        {
            // Takes the first element of Parents that implements IOccLeadingPartBase, in the order
            // Parents yields them. It returns null when no parent matches, so callers must handle
            // a path with no such parent.
            return Parents.OfType<IOccLeadingPartBase>().FirstOrDefault();
        }

        /// <summary>
        /// The collection of all user defined properties associated with this occurrence in the workdesk.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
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
        /// The currently filled in percentage of the available volume.
        /// </summary>
        public PercentProperty CurrentlyFilled
        {
            get
            {
                PercentProperty result;
                try
                {
                    // HpdAccessBegin throws when the API is not initialized or the occurrence is
                    // missing or deleted. The catch below converts those exceptions too, and
                    // HpdAccessEnd is skipped in that case.
                    OccVirtualLeadingPath hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // FillRatio is passed straight into PercentProperty, with no scaling or range
                    // check here.
                    result = new PercentProperty(hpdObject.FillRatio);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    // Every failure, whether from the lookup or from reading the core value,
                    // leaves this getter only through ExceptionResolver.ResolveAllExceptions, so
                    // callers see the resolved exception rather than the raw one.
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }

        /// <summary>
        /// The minimal diameter of the leading part calculated from the wiring.
        /// </summary>
        public LengthProperty MinDiameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccVirtualLeadingPath hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // MinDiameter and MaxDiameter return the core object's stored values; this
                    // class neither computes them nor compares them.
                    result = new LengthProperty(hpdObject.MinDiameter_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }

        /// <summary>
        /// The maximal diameter of the leading part calculated from the wiring.
        /// </summary>
        public LengthProperty MaxDiameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccVirtualLeadingPath hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.MaxDiameter_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }

        /// <summary>
        /// The length of the leading part.
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccVirtualLeadingPath hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.Length_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception serverException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(serverException, null);
                }
                return result;
            }
        }

        internal OccWdLeadingPath(string id) : base(id)
        {
        }

        /// <summary>
        /// Runs three checks in order and stops at the first failure. The API singleton must be
        /// Initialized, and FindInstance must return an OccVirtualLeadingPath; the as-cast turns an
        /// object of any other type into null, so a mismatched ID also gives
        /// ObjectInvalidException. Finally, its ParentOrganizer must still register it, or
        /// OccurrenceDeletedException is thrown.
        /// </summary>
        internal OccVirtualLeadingPath HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }
            OccVirtualLeadingPath occVirtualLeadingPath = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccVirtualLeadingPath;
            if (occVirtualLeadingPath == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.", null);
            }
            if (!occVirtualLeadingPath.ParentOrganizer.IsOccRegistered(occVirtualLeadingPath))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.", null);
            }
            return occVirtualLeadingPath;
        }

        /// <summary>
        /// Copies the core object's ID back into _ID after an access; a null argument leaves _ID
        /// unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccVirtualLeadingPath hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
