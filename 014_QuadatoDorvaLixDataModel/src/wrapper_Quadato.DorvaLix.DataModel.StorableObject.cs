namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// The base class for data objects that can be stored in the database file.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The instances of classes derived from this class present the object's
    /// internal behavior and its data stored internally in the DMObject. The data
    /// objects are a means of accessing the objects that are present in the database
    /// file. They can be used, for example, to add new items
    /// to the existing connections, to set or change connection properties, etc.
    /// </para>
    /// 	<para>
    /// Objects of this type support storable properties. For more detailed information please refer to the class
    /// description of @ref StorableObjectPropertyList "StorableObject.Properties".
    /// For more information about data models and data model exchange within
    /// the API infrastructure, please refer to the @ref quadato__PropertyManagement "Property Management".
    /// </para>
    /// </remarks>
    public partial class StorableObject : System.IDisposable
    {
        /// <summary>
        /// Disposes the cached property list first, while this object's handle is still valid, and
        /// only then releases the handle through ReleaseObjectHandle.
        /// </summary>
        private void disposeManaged()
        {
            var wrapper = this.properties;
            if ((wrapper != null))
            {
                wrapper.Dispose();
            }
            this.ReleaseObjectHandle();
        }
        public static bool operator !=(Quadato.DorvaLix.DataModel.StorableObject left, Quadato.DorvaLix.DataModel.StorableObject right)
        {
            // Defined by negating ==, so both operators always agree.
            return !(left == right);
        }
        public override bool Equals(object obj)
        {
            // A null argument or one of another type is never equal; otherwise the comparison is
            // left to the == operator.
            if (obj == null)
            {
                return false;
            }
            var so = obj as Quadato.DorvaLix.DataModel.StorableObject;
            // Cast to object so the check does not call the overloaded == with a null operand.
            if (((object)(so) == null))
            {
                return false;
            }
            return this == so;
        }
        /// <summary>
        /// Indicates whether the object is transient or exists in a project.
        /// </summary>
        /// <value>
        /// True, if the object has been newly generated and has not been entered into a project,
        /// i.e. the associated handle does not show any persistent database identification. Otherwise,
        /// <see langword="false"/>.
        /// </value>
        public unsafe bool IsTransient
        {
            get
            {
                // A missing handle counts as transient, so the property is safe to read before
                // creation or after disposal.
                return this.m_phObject == null
                            || Quadato.DorvaLix.DataModel.Module1.rzv((Quadato.DorvaLix.DataModel.DMHandleBase*)this.m_phObject);
            }
            /* No setter */
        }
        /// <summary>
        /// Provides access to the storable properties of this object.
        /// </summary>
        /// <value>
        /// An object of the StorableObjectPropertyList type provide access to the storable properties that
        /// belong to this data object.
        /// </value>
        public Quadato.DorvaLix.DataModel.StorableObjectPropertyList Properties
        {
            // The property list is created lazily on first access and cached in the properties
            // field; later reads return that same instance.
            get
            {
                Quadato.DorvaLix.DataModel.UniversalPropertyList retVal;
                {
                    var pRetVal = this.properties;
                    if ((pRetVal != null))
                    {
                        retVal = pRetVal;
                    }
                    else
                    {
                        retVal = this.createPropertyList();
                    }
                }
                // The cast relies on createPropertyList in this class returning a
                // StorableObjectPropertyList; an override that returned a list of another type
                // would make this cast throw.
                return ((Quadato.DorvaLix.DataModel.StorableObjectPropertyList)(retVal));
            }
            /* No setter */
        }
        /// <summary>
        /// Obtains the type identifier of the instance.
        /// </summary>
        /// <value>
        /// The type identifier of the instance.
        /// </value>
        /// <remarks>
        /// Type identifiers are defined in the InternalTypeIds.TypeIds enumeration.
        /// </remarks>
        public unsafe uint TypeIdentifier
        {
            get
            {
                // A missing handle yields 0, which is not a member of InternalTypeIds.TypeIds, so
                // callers can tell "no object" from a real type.
                if (this.m_phObject == null)
                {
                    return 0;
                }
                Quadato.DorvaLix.DataModel.Module1.API_ASSERT_VALID(this.m_phObject);
                return Quadato.DorvaLix.DataModel.Module1.uax(Quadato.DorvaLix.DataModel.Module1.rxz((Quadato.DorvaLix.DataModel.DMHandleBase*)this.m_phObject));
            }
            /* No setter */
        }
        /// <summary>
        /// Obtains the object identifier of the instance.
        /// </summary>
        /// <value>
        /// The object identifier in the vector or in an object pool if the object was parsed from a string
        /// previously. Otherwise, 0.
        /// </value>
        /// <remarks>
        /// Do not use this property for storing references to the objects outside of the application. The identifiers may not be unique after
        /// reloading of the application. If any object in the vector is modified, its object identifier may change, too.
        /// It is unsafe to use this function in offline files, because two different objects with the same
        /// identifier can be loaded into memory at a time. In this case the object identifier returned by this function
        /// relates to an unspecified one of the two objects.
        /// </remarks>
        public unsafe long ObjectIdentifier
        {
            get
            {
                // Returns 0 without a handle, matching the documented value for objects that were
                // not parsed.
                if (this.m_phObject == null)
                {
                    return 0;
                }
                Quadato.DorvaLix.DataModel.Module1.API_ASSERT_VALID(this.m_phObject);
                return Quadato.DorvaLix.DataModel.Module1.uaw(Quadato.DorvaLix.DataModel.Module1.rxz((Quadato.DorvaLix.DataModel.DMHandleBase*)this.m_phObject));
            }
            /* No setter */
        }
        /// <summary>
        /// Constructs a new instance of this class from its string-based identifier,
        /// as returned by the Placement.ToStringIdentifier() function.
        /// </summary>
        /// <param name="strObject">The object's string-based identifier.</param>
        /// <param name="nId">The database identifier to be used for the generated object. A value of 65535
        /// indicates that the database identifier which is part of <c>strObject</c> is used.
        /// </param>
        /// <returns>StorableObject instance of the object with the specified string identifier;
        /// null if the specified object does not exist.</returns>
        /// <remarks>
        /// <para>
        /// Use this function for generating StorableObject instances which are out of the context of a project.
        /// This way, older internal StorableObject objects can be re-generated, and they can be imported and
        /// entered into a specified project.
        /// </para>
        /// <para>
        /// You need to free the object later on, at the end of its validity.
        /// </para>
        /// </remarks>
        /// <example>
        /// <code language="C#" title="Example for converting a storable object in its string format">
        /// // Select all objects of type function
        /// SelectionSet.Select(SelectFilter.FUNCTIONS+SelectFilter.ALL+SelectFilter.NONGRAPHICAL);
        /// Function[] arFUn = SelectionSet.Functions;
        /// foreach(Function fun in arFUn)
        /// {
        /// // Get handle to object
        /// string strStringId = fun.ToStringIdentifier(0);
        /// StorableObject so = StorableObject.FromStringIdentifier(strStringId, 0);
        /// // Do something with that object
        /// so.Dispose();
        /// }
        /// </code>
        /// </example>
        /// <seealso cref="Quadato::DorvaLix::DataModel::StorableObject::Dispose"/>
        /// <seealso cref="Quadato::DorvaLix::DataModel::StorableObject::LockObject"/>
        public static Quadato.DorvaLix.DataModel.StorableObject FromStringIdentifier(string strObject, ushort nId)
        {
            // Passing true selects the FromStringIdentifier behaviour of parseObjInternal, and the
            // TryParse overloads pass false. On a failed parse, null is returned.
            Quadato.DorvaLix.DataModel.StorableObject resultObj = null;
            Quadato.DorvaLix.DataModel.StorableObject.parseObjInternal(strObject, ref resultObj, true, nId);
            return resultObj;
        }
        /// <summary>
        /// Constructs a new instance of this class from its string-based identifier,
        /// as returned by the Placement.ToStringIdentifier() function.
        /// The new StorableObject instance will use the database identifier that is part of the
        /// string identifier.
        /// </summary>
        /// <param name="strObject">The object's string-based identifier.</param>
        /// <returns>StorableObject instance of the object with the specified string identifier;
        /// null if the specified object does not exist.</returns>
        /// <remarks>
        /// <para>
        /// Use this function for generating StorableObject instances which are out of the context of a project.
        /// This way, older internal StorableObject objects can be re-generated, and they can be imported and
        /// entered into a specified project.
        /// </para>
        /// <para>
        /// You need to free the object later on, at the end of its validity.
        /// </para>
        /// </remarks>
        /// <example>
        /// <code language="C#" title="Example for converting a storable object in its string format">
        /// // Select all objects of type function
        /// SelectionSet.Select(SelectFilter.FUNCTIONS+SelectFilter.ALL+SelectFilter.NONGRAPHICAL);
        /// Function[] arFUn = SelectionSet.Functions;
        /// foreach(Function fun in arFUn)
        /// {
        /// // Get handle to object
        /// string strStringId = fun.ToStringIdentifier(0);
        /// StorableObject so = StorableObject.FromStringIdentifier(strStringId);
        /// // Do something with that object
        /// so.Dispose();
        /// }
        /// </code>
        /// </example>
        /// <seealso cref="Quadato::DorvaLix::DataModel::StorableObject::Dispose"/>
        /// <seealso cref="Quadato::DorvaLix::DataModel::StorableObject::LockObject"/>
        public static Quadato.DorvaLix.DataModel.StorableObject FromStringIdentifier(string strObject)
        {
            Quadato.DorvaLix.DataModel.StorableObject resultObj = null;
            // 65535 is the marker that keeps the database identifier embedded in the string.
            Quadato.DorvaLix.DataModel.StorableObject.parseObjInternal(strObject, ref resultObj, true, ((ushort)(65535)));
            return resultObj;
        }
        /// <summary>
        /// Constructs a new instance of this class from its string-based identifier,
        /// as returned by the Placement.ToStringIdentifier() function.
        /// </summary>
        /// <param name="strObj">The object's string-based identifier.</param>
        /// <param name="newDbId">The database identifier to be used for the generated object. A value of 65535 indicates that the database identifier that is part of <c>strObject</c> is used. Otherwise, the database identifier as given within <c>strObject</c> is ignored and the value specified here is used instead.</param>
        /// <param name="resultObj">the StorableObject object that is requested for conversion of its string identifier.</param>
        /// <returns><see langword="true"/>, if the StorableObject data element was successfully converted from its string form, and the result is
        /// returned via the resultObj argument;
        /// <see langword="false"/> otherwise.</returns>
        /// <remarks>
        /// <para>
        /// Use this function for generating StorableObject instances which are out of the context of a project.
        /// This way, older internal StorableObject objects can be re-generated, and they can be imported and
        /// entered into a specified project.
        /// </para>
        /// <para>
        /// You need to free the object later on, at the end of its validity.
        /// </para>
        /// </remarks>
        /// <example>
        /// <code language="C#" title="Example for converting a storable object in its string format">
        /// // Select all objects of type function
        /// SelectionSet.Select(SelectFilter.FUNCTIONS+SelectFilter.ALL+SelectFilter.NONGRAPHICAL);
        /// Function[] arFUn = SelectionSet.Functions;
        /// foreach(Function fun in arFUn)
        /// {
        /// // Get handle to object
        /// string strStringId = fun.ToStringIdentifier(0);
        /// StorableObject so = null;
        /// bool bResult = StorableObject.TryParseIdentifier(strStringId, 0, ref so);
        /// // Do something with that object
        /// so.Dispose();
        /// }
        /// </code>
        /// </example>
        /// <seealso cref="Quadato::DorvaLix::DataModel::StorableObject::Dispose"/>
        /// <seealso cref="Quadato::DorvaLix::DataModel::StorableObject::LockObject"/>
        public static bool TryParseIdentifier(string strObj, ushort newDbId, ref Quadato.DorvaLix.DataModel.StorableObject resultObj)
        {
            // Passing false selects the TryParse behaviour of parseObjInternal; its result is
            // returned as the success flag, and resultObj receives the object.
            return Quadato.DorvaLix.DataModel.StorableObject.parseObjInternal(strObj, ref resultObj, false, newDbId);
        }
        /// <summary>
        /// Constructs a new instance of this class from its string-based identifier,
        /// as returned by the Placement.ToStringIdentifier() function.
        /// The new StorableObject instance will use the database identifier that is part of the
        /// string identifier.
        /// </summary>
        /// <param name="strObject">The object's string-based identifier.</param>
        /// <param name="resultObj">the StorableObject object that is requested for conversion of its string identifier.</param>
        /// <returns><see langword="true"/>, if the StorableObject data element was successfully converted from its string form, and the result is
        /// returned via the resultObj argument;
        /// <see langword="false"/> otherwise.</returns>
        /// <remarks>
        /// <para>
        /// Use this function for generating StorableObject instances which are out of the context of a project.
        /// This way, older internal StorableObject objects can be re-generated, and they can be imported and
        /// entered into a specified project.
        /// </para>
        /// <para>
        /// You need to free the object later on, at the end of its validity.
        /// </para>
        /// </remarks>
        /// <example>
        /// <code language="C#" title="Example for converting a storable object in its string format">
        /// // Select all objects of type function
        /// SelectionSet.Select(SelectFilter.FUNCTIONS+SelectFilter.ALL+SelectFilter.NONGRAPHICAL);
        /// Function[] arFUn = SelectionSet.Functions;
        /// foreach(Function fun in arFUn)
        /// {
        /// // Get handle to object
        /// string strStringId = fun.ToStringIdentifier(0);
        /// StorableObject so = null;
        /// bool bResult = StorableObject.TryParseIdentifier(strStringId, ref so);
        /// // Do something with that object
        /// so.Dispose();
        /// }
        /// </code>
        /// </example>
        /// <seealso cref="Quadato::DorvaLix::DataModel::StorableObject::Dispose"/>
        /// <seealso cref="Quadato::DorvaLix::DataModel::StorableObject::LockObject"/>
        public static bool TryParseIdentifier(string strObject, ref Quadato.DorvaLix.DataModel.StorableObject resultObj)
        {
            return Quadato.DorvaLix.DataModel.StorableObject.parseObjInternal(strObject, ref resultObj, false, ((ushort)(65535)));
        }
        /// <summary>
        /// Places a write-lock on this object.
        /// </summary>
        /// <remarks>
        /// <note type="CAUTION">The lifetime of StorableObject objects is the transaction they are accessed in. If
        /// the program needs to keep a reference across transactions, it may be kept as a string identifier and
        /// retrieved via <see cref="Quadato::DorvaLix::DataModel::StorableObject::FromStringIdentifier"/> or
        /// <see cref="Quadato::DorvaLix::DataModel::StorableObject::TryParseIdentifier"/> inside a transaction.</note>
        /// </remarks>
        public unsafe void LockObject()
        {
            // The handle is asserted before use, because getHandle is dereferenced by the overload
            // that is called.
            Quadato.DorvaLix.DataModel.Module1.API_ASSERT_VALID(this.m_phObject);
            this.LockObject(this.getHandle());
        }
        /// <summary>
        /// The base class cannot create a stored object. Derived types that support creation must
        /// override this method, or the call throws NotSupportedException.
        /// </summary>
        private protected virtual unsafe void createStorableObject(Quadato.DorvaLix.DataModel.BaseHandle* result, ushort nId)
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Stores the new list in the properties field so Properties reuses it and disposeManaged
        /// disposes it. Overrides must do the same.
        /// </summary>
        private protected virtual Quadato.DorvaLix.DataModel.UniversalPropertyList createPropertyList()
        {
            var pPropList = new Quadato.DorvaLix.DataModel.StorableObjectPropertyList(this);
            this.properties = pPropList;
            return pPropList;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            // Managed disposal also disposes the property list. The finalizer path only releases
            // the handle, because other managed objects may already be finalized.
            if (disposing)
            {
                this.disposeManaged();
            }
            else
            {
                this.ReleaseObjectHandle();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            // Called after a full dispose so the finalizer path does not release the handle a
            // second time.
            System.GC.SuppressFinalize(this);
        }
        private protected unsafe Quadato.DorvaLix.DataModel.BaseHandle* m_phObject;
        private protected Quadato.DorvaLix.DataModel.UniversalPropertyList properties;
    }
}
