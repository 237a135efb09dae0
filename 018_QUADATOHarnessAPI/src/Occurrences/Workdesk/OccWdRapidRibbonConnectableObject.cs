namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using System;
    using API.ApiProperties;
    using API.Common;
    using API.Common.Enums;
    using API.Exceptions;
    using API.LibraryParts;
    using API.Occurrences.Interfaces;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Designer;

    /// <summary>
    /// "Rapid" ribbon connectable object on instance level.
    /// </summary>
    public class OccWdRapidRibbonConnectableObject : BaseWdRapidConnectableObject, IOccRapidRibbonConnectableObject
    {

        /// <summary>
        /// Creates new instance
        /// </summary>
        /// <param name="id">ID of the occurrence</param>
        internal OccWdRapidRibbonConnectableObject(String id) : base(id)
        {
        }
    } // OccWdRapidRibbonConnectableObject class.
} // QUADATO.Harness.API.Occurrences.Workdesk namespace.
