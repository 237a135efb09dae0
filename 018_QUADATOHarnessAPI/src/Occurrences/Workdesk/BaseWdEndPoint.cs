/*
 * Abstract base for workdesk end-point wrappers. It adds no members of its own beyond a
 * constructor, and it joins BaseWdControlPoint to IEndPointBase.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using HpdBaseOccurrence=QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;


namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents an OccEndPoint occurrence in a workdesk.
    /// </summary>
    public abstract class BaseWdEndPoint : BaseWdControlPoint, IEndPointBase
    {
        /// <summary>
        /// Internal, so only code in this assembly can create end-point wrappers; the id is handed
        /// straight to the base.
        /// </summary>
        internal BaseWdEndPoint(String id) : base(id) { }
    }
}
