/*
 * Wraps an assembly occurrence of the workdesk, providing user-defined property access through the
 * Common extension and typed access to the core OccAssembly. HpdAccessBegin checks the API state,
 * finds the object by _ID and checks that it is registered, and HpdAccessEnd copies the core ID
 * back into _ID.
 */
using System.Collections.Generic;
using System.Linq;

using AEnums = QUADATO.Harness.API.Common.Enums;

using XPR = QUADATO.Harness.API.Exceptions.ExceptionResolver;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Occurrence of assembly in workdesk
    /// </summary>
    public class OccWdAssembly : BaseWdAssembly, Occurrences.Interfaces.IOccAssembly, Occurrences.Interfaces.IReplaceable<LibraryParts.BaseLibAssembly>
    {
        /// <summary>
        /// <see cref="Occurrences.Interfaces.IOccurrence.UserDefinedProperties"/>
        /// </summary>
        public override IList<API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }

            set
            {
                Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }



        internal OccWdAssembly(string id) : base(id) { }



        /// <summary>
        /// An ID whose object is not an OccAssembly fails with ObjectInvalidException, just as a
        /// missing ID does, because the lookup uses an as cast.
        /// </summary>
        internal ProjectCore.Occurrences.Designer.OccAssembly HpdAccessBegin(AEnums.ApiDataReaderRequest dataRequest)
        {
            if (API.HpdApi.GetInstance().Status != API.HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var occ = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Designer.OccAssembly;

            if (occ == null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            if (!occ.ParentOrganizer.IsOccRegistered(occ))
            {
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return occ;
        }

        /// <summary>
        /// A null argument leaves _ID untouched; otherwise the core object's current ID replaces
        /// it.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Designer.OccAssembly hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
