/*
 * Gives the nailboard back shell occurrence its own lookup of the core OccNBackShell object and
 * its own user-defined property list; its other members come from OccNbPart. Each access resolves
 * the core object by the stored ID through HpdAccessBegin, works on it, then lets HpdAccessEnd
 * copy the object's ID back, and any failure is rethrown through ExceptionResolver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Common;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// HpdAccessBegin and HpdAccessEnd here hide, not override, the OccNbPart methods of the same
    /// names, so properties inherited from OccNbPart keep using the OccNPart lookup.
    /// </summary>
    public class OccNbBackShell : OccNbPart, IOcc2DBackShell
    {
        #region ctors

        internal OccNbBackShell(string id)
            : base(id)
        {
        }

        #endregion

        #region IOccurrence properties

        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();

                try
                {
                    var dataSrc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each call builds a fresh list, one entry per core property, pairing the
                    // property name with an API property made by ApiObjectFactory.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(dataSrc.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // Later edits to the returned list are passed to ChangeUserDefinedProperties.
                    userDefinedProperties.ListChanged += this.ChangeUserDefinedProperties;
                    this.HpdAccessEnd(dataSrc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return userDefinedProperties;
            }

            set
            {
                try
                {
                    // Rejects the whole list if any name appears twice with the same runtime
                    // property type; two entries named A with different property types pass.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

                    var dataSrc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var HpdPropertyList = new PropertyList();
                    HpdPropertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    dataSrc.Properties = HpdPropertyList;
                    // The core list is replaced as a whole before PropGrid_Update is raised with
                    // the parent organizer and the name Properties.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { dataSrc?.ParentOrganizer, "Properties" });

                    this.HpdAccessEnd(dataSrc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region Non API Methods

        internal OccNBackShell HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The as cast turns an occurrence of another type into null, so it fails the same way
            // as an unknown ID.
            OccNBackShell hpdObject = BaseOccurrence.FindInstance(_ID) as OccNBackShell;

            if (hpdObject == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            var nailboardBackShellOcc = hpdObject;
            // An object its parent organizer no longer registers counts as deleted, except an
            // OccBaseNailStatic, which is returned even when unregistered.
            if (nailboardBackShellOcc != null && !nailboardBackShellOcc.ParentOrganizer.IsOccRegistered(nailboardBackShellOcc)
                && !(nailboardBackShellOcc is OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdObject;
        }

        /// <summary>
        /// Copies the core object's current ID into _ID for the next lookup; a null argument leaves
        /// _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNBackShell hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
        #endregion
    }

}
