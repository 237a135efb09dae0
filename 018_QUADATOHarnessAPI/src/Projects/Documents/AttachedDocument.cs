/*
 * Exposes a project attachment that has no graphics through the API, backed by a FlexAttachedDoc
 * that is looked up again by _ID on every access. Nearly every member follows the same order:
 * HpdAccessBegin checks that the API is initialized, finds the object and reads its data up to the
 * requested level, then the member reads or changes it, then HpdAccessEnd releases full-level data
 * and copies the object's ID back into _ID. Inside try blocks, a caught exception is handed to
 * ExceptionResolver.ResolveAllExceptions, sometimes with a list of exception types, and whatever
 * it returns is thrown. The user-defined property list is returned as a BindingList wired to
 * ChangeUserDefinedProperties, while its setter replaces the stored custom properties wholesale
 * and raises Project_Refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Exceptions;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    ///     Defines a document which contains non-graphical information only.
    /// </summary>
    public class AttachedDocument : Document
    {
        #region Wrapped properties

        /// <summary>
        ///     Path to the document file. (Read only)
        /// </summary>
        public override TextProperty Path
        {
            get
            {
                TextProperty ret;
                try
                {
                    // Common is the lowest request used by this class's accessors; HpdAccessBegin
                    // reads more data only when the object holds less than requested.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = hpdObject.Path;
                    // If reading the value throws, this line is skipped and control goes straight
                    // to the catch block.
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException),
                            typeof(ObjectInvalidException));
                }

                return ret;
            }
        }

        /// <summary>
        ///     Name of the user who created this object. (Read/Write)
        /// </summary>
        public override TextProperty CreatedBy
        {
            get
            {
                TextProperty ret;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = hpdObject.CommonProps.CreatedBy;
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException),
                            typeof(ObjectInvalidException));
                }

                return ret;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The cast takes value.Value as a string; a non-string value throws
                    // InvalidCastException and a null value object throws NullReferenceException,
                    // and both reach ExceptionResolver.
                    hpdObject.CommonProps.CreatedBy = (string)value.Value;
                    // Runs while the object is still held, before HpdAccessEnd can dispose its
                    // data.
                    AfterChangeProperty(hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    // Unlike the getter, no exception types are passed to the resolver here.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Date and time of object creation. (Read only)
        /// </summary>
        public override DateTimeProperty CreatedDate
        {
            get
            {
                DateTimeProperty ret;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = hpdObject.CommonProps.CreatedDate;
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException),
                            typeof(ObjectInvalidException));
                }

                return ret;
            }
        }

        /// <summary>
        ///     Description of this document. (Read/Write)
        /// </summary>
        public override TextProperty Description
        {
            get
            {
                TextProperty ret;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = hpdObject.CommonProps.Description;
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException),
                            typeof(ObjectInvalidException));
                }

                return ret;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    hpdObject.CommonProps.Description = (string)value.Value;
                    AfterChangeProperty(hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Last modification time. (Read only)
        /// </summary>
        public override DateTimeProperty LastModified
        {
            get
            {
                DateTimeProperty ret;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = hpdObject.LastModified;
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException),
                            typeof(ObjectInvalidException));
                }

                return ret;
            }
        }

        /// <summary>
        ///     Name of the user who last modified this object. (Read only)
        /// </summary>
        public override TextProperty LastModifiedBy
        {
            get
            {
                TextProperty ret;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ret = hpdObject.LastModifiedBy;
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException),
                            typeof(ObjectInvalidException));
                }

                return ret;
            }
        }

        /// <summary>
        ///     Custom properties of this object.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var ret = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdDoc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each stored custom property becomes a UserDefinedProperty with its
                    // PropertyName and an API property built by ApiObjectFactory from that entry.
                    ret = new BindingList<UserDefinedProperty>(hpdDoc.CustomProperties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList()
                        .ToList());
                    // Every get builds a fresh list with its own ChangeUserDefinedProperties
                    // subscription, so list edits reach that handler only through the list they
                    // were made on.
                    ret.RaiseListChangedEvents = true;
                    ret.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdDoc);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return ret;
            }
            set
            {
                try
                {
                    // Rejects entries that share both Name and runtime property type with another
                    // entry; for example two entries named "Len" with TextProperty values give a
                    // count of 2 and throw, while "Len" as TextProperty and "Len" as
                    // DateTimeProperty each count 1 and pass. Because the check runs before
                    // HpdAccessBegin, the stored list is untouched when it throws.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Clear followed by AddRange replaces the whole collection, so any stored
                    // property missing from value is dropped.
                    hpdObject.CustomProperties.Clear();
                    hpdObject.CustomProperties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Raised with the document object as argument before HpdAccessEnd, while its
                    // data is still loaded.
                    QUADATO.Harness.Common.Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh, null, hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region Other public properties

        /// <summary>
        ///     Is associated to an HpD object. (Read only)
        /// </summary>
        public override bool IsValid
        {
            get
            {
                try
                {
                    // Only ObjectInvalidException yields false; HpdApiNotInitializedException and
                    // other errors from HpdAccessBegin propagate to the caller.
                    HpdAccessBegin(ApiDataReaderRequest.Common);
                    return true;
                }
                catch (ObjectInvalidException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        ///     Backup file exist. (Read only)
        /// </summary>
        public override bool BackupExists => false;

        /// <summary>
        ///     Name of the document. (Read/Write)
        /// </summary>
        public override string Name
        {
            get
            {
                // This getter has no try block, so exceptions from HpdAccessBegin reach the caller
                // without going through ExceptionResolver.
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                var ret = hpdObject.Name;
                HpdAccessEnd(hpdObject);
                return ret;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The rename is carried out by the owning project, which receives the document
                    // object and the new name.
                    hpdObject.Project.RenameDocument(hpdObject, value);
                    HpdAccessEnd(hpdObject);
                    // Raised only after the rename and HpdAccessEnd have both completed.
                    QUADATO.Harness.Common.Singleton<EventProvider>.Instance.Invoke(NamedEvents.CheckDoubledBindings, null);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, typeof(FlexProjectErrorRenamingFile), typeof(FlexProjectFileLockedException),
                            typeof(FlexProjectFileOpenException));
                }
            }
        }

        #endregion

        /// <summary>
        ///     Initializes a new instance of the <see cref="AttachedDocument" /> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        internal AttachedDocument(string id) : base(id)
        {
        }

        /// <summary>
        ///     Creates a new attached document with the given name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        protected override IFlexStudioDocument GetFlexDocument(string name)
        {
            // Only the name is set on the new FlexAttachedDoc; this method does not add it to any
            // project.
            var flexDoc = new FlexAttachedDoc();
            flexDoc.Name = name;
            return flexDoc;
        }

        /// <summary>
        ///     Removes the object.
        /// </summary>
        /// <exception cref="ObjectLockedException"></exception>
        public override void Remove()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Deletion is delegated to the project that owns the document object; HpdAccessEnd
                // is not called afterwards.
                hpdObject.Project.DeleteDocument(hpdObject);
                // Raised only when DeleteDocument has returned without throwing.
                QUADATO.Harness.Common.Singleton<EventProvider>.Instance.Invoke(NamedEvents.CheckDoubledBindings, null);
            }
            catch (System.Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex,
                        typeof(FlexProjectFileOpenException),
                        typeof(FlexProjectFileLockedException));
            }
        }

        /// <summary>
        ///     HPDs the document access begin.
        /// </summary>
        /// <param name="dataRequest">The data request.</param>
        /// <returns></returns>
        protected override IFlexStudioDocument HpdDocAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Lets the base class use the typed accessor through the IFlexStudioDocument
            // interface.
            return HpdAccessBegin(dataRequest);
        }

        /// <summary>
        ///     HPDs the document access end.
        /// </summary>
        /// <param name="hpdObject">The hpd object.</param>
        protected override void HpdDocAccessEnd(IFlexStudioDocument hpdObject)
        {
            // The as cast turns any object that is not a FlexAttachedDoc into null, which
            // HpdAccessEnd ignores.
            HpdAccessEnd(hpdObject as FlexAttachedDoc);
        }

        internal FlexAttachedDoc HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked before the lookup, so an uninitialized API yields
            // HpdApiNotInitializedException even when _ID is also stale.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The object is found again by _ID on every call, so an API instance never holds a
            // direct reference across accesses.
            var hpdObject = SelfControler<FlexAttachedDoc>.FindInstance(_ID);

            if (hpdObject is null)
            {
                throw new ObjectInvalidException("Object with this ID (" + _ID + ") does not exist.");
            }

            // Status and request are compared by their integer values; a read happens only when
            // the object currently holds less data than was requested.
            if ((int)hpdObject.ReaderStatus < (int)dataRequest)
            {
                // Data above Common but still below the request is disposed before the new read.
                if (hpdObject.ReaderStatus > DataReaderStatus.Common)
                {
                    hpdObject.DisposeData();
                }

                // Converts between the API and ProjectCore request enums by integer value, so both
                // enums must use the same numeric values.
                hpdObject.Read((QUADATO.Harness.ProjectCore.DataReaderRequest)dataRequest);
            }

            // The returned object may now hold more data than before, and HpdAccessEnd is expected
            // to follow.
            return hpdObject;
        }

        internal void HpdAccessEnd(FlexAttachedDoc hpdObject)
        {
            if (!(hpdObject is null))
            {
                // Full data is released at the end of each access, while Common-level data stays
                // loaded for the next access.
                if (hpdObject.ReaderStatus == DataReaderStatus.Full)
                {
                    hpdObject.DisposeData();
                }

                // Copies the object's current ID back into _ID, so later lookups use it if the ID
                // changed during the access.
                _ID = hpdObject.ID;
            }
        }
    }
}
