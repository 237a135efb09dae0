/*
 * Wraps one harness-project occurrence, identified only by its ID string, as a public API object.
 * Every accessor first resolves the live project object through HpdAccessBegin, which checks the
 * API state, looks the ID up and rejects deleted occurrences. It then reads or changes that object
 * and calls HpdAccessEnd to copy its current ID back. Failures inside the getters and setters are
 * passed through ExceptionResolver.ResolveAllExceptions before they reach the caller. Property
 * writes run as a command on the owning organizer, followed by a property-grid update event and a
 * re-render of the current view, while equality is decided by whether two wrappers resolve to the
 * same project object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Actuator.Commands.Common;
using ChangedItem = QUADATO.Harness.Core.Common.ChangedItem;
using HpdOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

namespace QUADATO.Harness.API.Occurrences
{
    public abstract class BaseOccurrence : ApiObject, IOccurrence
    {
        #region ABSTRACT MEMBERS

        /// <summary>
        /// ChangeUserDefinedProperties assigns this from the sender of a list-change notification.
        /// </summary>
        public abstract IList<UserDefinedProperty> UserDefinedProperties { get; set; }

        #endregion

        
        #region Properties
        /// <summary>
        /// Probes the occurrence by opening a full access. Only ObjectInvalidException (ID not
        /// found) and OccurrenceDeletedException (no longer registered) map to false; any other
        /// failure, such as an uninitialized API, still propagates.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                try
                {
                    HpdAccessBegin(ApiDataReaderRequest.Full);
                    return true;
                }
                catch (Exception e) when (e is ObjectInvalidException || e is OccurrenceDeletedException) { return false; }
            }
        }

        internal BaseOccurrence(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Maps project-side occurrences back to API wrappers for Children, Parents and the
        /// rapid-part extension methods, so those paths need it to be set.
        /// </summary>
        internal BaseOccsFactory _occFactory;

        /// <summary>
        /// Returns the name of the occurrence.
        /// </summary>
        public virtual TextProperty Name
        {
            get
            {
                TextProperty name;
                try
                {
                    HpdOccurrence hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The name is read while access is open; a failed lookup or read is rethrown
                    // through the resolver rather than returned as an empty value.
                    name = new TextProperty(hpdObject.Name);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return name;
            }

            set
            {
                try
                {
                    HpdOccurrence hpdObject
                        = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the write so that the storage command
                    // records both the previous and the new state.
                    string oldValue = hpdObject.Name;
                    // The incoming property must hold a string. Any other type throws an invalid
                    // cast, and a null property throws too; both are resolved like every other
                    // failure here.
                    string newValue = (string)value.Value;
                    // Reflection on the runtime type supplies both the setter and the property
                    // name handed to the storage command.
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty(nameof(Name));
                    propertyInfo.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Returns true if the occurrence was created as "rapid", false otherwise.
        /// </summary>
        public BooleanProperty IsRapid
        {
            get
            {
                BooleanProperty value;
                try
                {
                    HpdOccurrence hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new BooleanProperty(hpdObject.RapidPrototype);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return value;
            }
        }

        /// <summary>
        /// Returns the children of the occurrence. Might produce overhead due to HPD factory method invocation.
        /// </summary>
        public IEnumerable<BaseOccurrence> Children
        {
            get
            {
                IEnumerable<BaseOccurrence> children = Enumerable.Empty<BaseOccurrence>();
                try
                {
                    HpdOccurrence hpdObject
                        = HpdAccessBegin(ApiDataReaderRequest.Full);

                    // Duplicate child references are dropped before wrapping, and children the
                    // factory cannot wrap (null results) are filtered out. The Select is deferred,
                    // so the factory runs when the caller enumerates, not inside this try block.
                    children = hpdObject.Children.Distinct().Select(o => _occFactory.GetApiOccurrence(o)).WhereNotNull();

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return children;
            }
        }

        /// <summary>
        /// Returns the parent object of the current occurrence. Might produce overhead due to HPD factory method invocation.
        /// </summary>
        public IEnumerable<BaseOccurrence> Parents
        {
            get
            {
                IEnumerable<BaseOccurrence> hpdObject = Enumerable.Empty<BaseOccurrence>();

                try
                {
                    HpdOccurrence innerHpdObject
                        = HpdAccessBegin(ApiDataReaderRequest.Full);

                    // Unlike Children, parents are not de-duplicated; the same deferred wrapping
                    // and null filtering apply.
                    hpdObject = innerHpdObject.Parents.Select(o => _occFactory.GetApiOccurrence(o)).WhereNotNull();

                    HpdAccessEnd(innerHpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return hpdObject;
            }
        }


        /// <summary>
        /// Returns the library part that is linked to the current occurrence.
        /// </summary>
        public virtual BaseLibraryPart LibraryPart
        {
            get
            {
                HpdOccurrence innerHpdObject = null;
                try
                {
                    innerHpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Rapid occurrences yield null without a library lookup, and an occurrence
                    // with no library entity also yields null.
                    if (innerHpdObject.RapidPrototype) { return null; }

                    Core.LibEntities.LibEntity libEntity = innerHpdObject.GetLibEntity();
                    if (libEntity == null) { return null; }

                    LibraryPartsFactory factory = new LibraryPartsFactory();
                    return factory.GetApiLibraryPart(libEntity);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);

                }
                finally
                {
                    // Runs on every exit, including the early null returns. If HpdAccessBegin
                    // threw, innerHpdObject is still null and HpdAccessEnd ignores it.
                    HpdAccessEnd(innerHpdObject);
                }
            }
        }

        internal string LibId
        {
            get
            {
                string libId;
                try
                {
                    HpdOccurrence hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Returns the raw library identifier from the project object without resolving
                    // a library part.
                    libId = hpdObject.LibID;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return libId;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Two nulls or the same wrapper compare equal, and a null left side against a non-null
        /// right side is false. Otherwise Equals decides, which returns false for a null right side
        /// because the type pattern does not match null.
        /// </summary>
        public static bool operator ==(BaseOccurrence occurrence1, BaseOccurrence occurrence2)
        {
            if (ReferenceEquals(occurrence1, occurrence2))
            {
                return true;
            }

            if (occurrence1 is null) { return false; }

            return occurrence1.Equals(occurrence2);

        }

        public static bool operator !=(BaseOccurrence occurrence1, BaseOccurrence occurrence2)
        {
            return !(occurrence1 == occurrence2);
        }

        public override bool Equals(object other)
        {
            if (!(other is BaseOccurrence o))
                return false;

            // Both occurrences must resolve, so comparing with an invalid or deleted occurrence
            // throws instead of returning false.
            HpdOccurrence object1 = HpdAccessBegin(ApiDataReaderRequest.Common);
            HpdOccurrence object2 = o.HpdAccessBegin(ApiDataReaderRequest.Common);

            // The object casts force reference comparison of the resolved project objects, so two
            // wrappers created separately for the same ID are equal.
            return (object)object1 == (object)object2;
        }

        public override int GetHashCode()
        {
            int hash = 13;
            // Only the ID feeds the hash: 13 * 23 = 299, plus the ID's own hash code.
            return (hash * 23) + ID.GetHashCode();
        }

        public bool Equals(IOccurrence other)
        {
            // Typed comparison goes through Equals(object), so an IOccurrence that is not a
            // BaseOccurrence compares false.
            return Equals((object)other);
        }

        
        /// <summary>
        /// Opens an access to the HPD object of this occurrence. Throws if the API is not initialized,
        /// if the object does not exist or if it has been deleted from its document.
        /// </summary>
        /// <param name="dataRequest">Specific parameters of a given HPD object to be acquired.</param>
        internal HpdOccurrence HpdAccessBegin(ApiDataReaderRequest dataRequest = ApiDataReaderRequest.Common)
        {
            // Checks run in order: API state first, then existence of the ID, then registration
            // with the parent organizer.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }

            // The project object is looked up again by the stored ID on every access; no reference
            // is cached in the wrapper.
            HpdOccurrence hpdObject = SelfControler<HpdOccurrence>.FindInstance(_ID);

            if (hpdObject == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            // Static nail occurrences are exempt from the registration check and are returned even
            // when their organizer does not list them.
            if (!(hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                && !(hpdObject is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) has been deleted from this document " +
                                                       $"and it is not valid any more.", null);
            }

            return hpdObject;
        }

        /// <summary>
        /// Ends access to the HPD object and keeps the ID of the occurrence up to date.
        /// </summary>
        /// <param name="hpdObject">HPD object to be released. Ignored if null.</param>
        internal void HpdAccessEnd(HpdOccurrence hpdObject)
        {
            if (hpdObject != null)
            {
                // Copying the project object's ID back means later HpdAccessBegin calls look up
                // whatever ID that object now carries.
                _ID = hpdObject.ID;
            }
        }


        /// <summary>
        /// Invokes a rendering and writes the commmand to the history.
        /// </summary>
        internal static void InvokePropertyChangeCommand(HpdOccurrence hpdObject, string propertyName, object oldValue, object newValue)
        {
            // Unlike the storage variant, the invoker is called without a null check, and the
            // update event always reports the property name itself.
            var command = new CmdPropertyChange(hpdObject.ParentOrganizer.CurrentView,
                                                          false);
            command.AddChangedItem(new ChangedItem(hpdObject, propertyName, oldValue, newValue));
            hpdObject.ParentOrganizer.CommandInvoker.ExecuteCommand(command);
            Singleton<EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, propertyName);
            hpdObject.ParentOrganizer.CurrentView?.Render();
        }

        internal virtual void InvokePropertyStorageCommand(HpdOccurrence hpdObject, string propertyName, object oldValue, object newValue, string dataStorageCommandName = null)
        {
            // dataStorageCommandName is the name reported in the PropGrid_Update event; it falls back to
            // the property name when empty.
            if (string.IsNullOrEmpty(dataStorageCommandName))
                dataStorageCommandName = propertyName;
            var command = new CmdPropertyStorage(hpdObject.ParentOrganizer.CurrentView);
            command.AddChangedItem(new ChangedItem(hpdObject, propertyName, oldValue, newValue));
            // When the organizer has no command invoker the command is skipped, but the grid event
            // and re-render still run.
            hpdObject.ParentOrganizer.CommandInvoker?.ExecuteCommand(command);
            // Example: a Name change with no storage name executes a storage command for Name and
            // raises PropGrid_Update with "Name".
            Singleton<EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, dataStorageCommandName);
            hpdObject.ParentOrganizer.CurrentView?.Render();
        }

        /// <summary>
        /// Records a changed value of a constraint (workspace or workdesk) as one undoable property-storage command
        /// and tells the property grid; constraints pass no separate storage command name.
        /// </summary>
        internal void InvokeConstraintPropertyStorageCmd(HpdOccurrence hpdObject, string propertyName, object oldValue, object newValue)
        {
            InvokePropertyStorageCommand(hpdObject, propertyName, oldValue, newValue);
        }

        internal void InvokePropagateHarnessIdCommand(HpdOccurrence hpdObject, OccHarness wireHraness)
        {
            FlexBaseOrganizer organizer = hpdObject.ParentOrganizer;
            // Requires the organizer to be a FlexDesigner, whose settings supply the
            // auto-propagation flag. The command covers only this one occurrence.
            var command = new Actuator.Commands.Designer.CmdD3DPropagateHarnessID(organizer, new List<HpdOccurrence> { hpdObject }, wireHraness, (organizer as FlexDesigner).Settings.AutoPropagetHarnessID);
            organizer.CommandInvoker.ExecuteCommand(command);
            // The grid is told that "PG_Harness" changed, and no re-render is requested here.
            Singleton<EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, "PG_Harness");
        }

        internal void ChangeUserDefinedProperties(object sender, ListChangedEventArgs e)
        {
            // Replaces the whole list with the sender; a sender that is not an
            // IList<UserDefinedProperty> assigns null.
            UserDefinedProperties = sender as IList<UserDefinedProperty>;
        }

        internal bool IsChildOf(BaseOccurrence occ)
        {
            // True only when exactly one wrapped child of occ carries this ID, so zero or two
            // matches both give false. Each call re-resolves and re-wraps occ's children.
            return occ.Children.Count(c => c.ID == ID) == 1;
        }

        #endregion
    }
}
