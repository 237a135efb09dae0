namespace QUADATO.Harness.API.Projects
{
    #region Using Directives

    using System.Collections.Generic;

    #endregion

    /// <summary>
    ///     Represents base abstract class for all entities in repository.
    ///     Provides common functionality for its descendants.
    /// </summary>
    public abstract class ProjectEntity : ApiObject
    {
        /// <summary>
        /// Only code inside this assembly can derive from or create entities, always from an
        /// identifier.
        /// </summary>
        internal ProjectEntity(string id) : base(id)
        {
        }

        /// <summary>
        ///     Gets path to this entity in repository.
        /// </summary>
        /// <value>
        ///     Read-only.
        ///     <see cref="QUADATO.Harness.API.ApiProperties.TextProperty" /> representing path to this
        ///     entity.
        /// </value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        public abstract ApiProperties.TextProperty Path { get; }

        /// <summary>
        ///     Gets or sets the user that created this entity.
        /// </summary>
        /// <value>
        ///     Read-write.
        ///     <see cref="QUADATO.Harness.API.ApiProperties.TextProperty" /> representing user who created this
        ///     entity.
        /// </value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OperationFailedException">Failed to commit changes to Shell.</exception>
        public abstract ApiProperties.TextProperty CreatedBy { get; set; }

        /// <summary>
        ///     Gets date at which this entity was created.
        /// </summary>
        /// <value>
        ///     Read-only.
        ///     <see cref="QUADATO.Harness.API.ApiProperties.DateTimeProperty" /> representing date and time of
        ///     this entity's creation.
        /// </value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        public abstract ApiProperties.DateTimeProperty CreatedDate { get; }

        /// <summary>
        ///     Gets or sets description of this entity.
        /// </summary>
        /// <value>
        ///     Read-write.
        ///     <see cref="QUADATO.Harness.API.ApiProperties.TextProperty" /> representing description of this
        ///     entity.
        /// </value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OperationFailedException">Failed to commit changes to Shell.</exception>
        public abstract ApiProperties.TextProperty Description { get; set; }

        /// <summary>
        ///     Gets the date of last modification for this entity.
        /// </summary>
        /// <value>
        ///     Read-only.
        ///     <see cref="QUADATO.Harness.API.ApiProperties.DateTimeProperty" /> representing date and time of
        ///     most recent modification to this entity.
        /// </value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        public abstract ApiProperties.DateTimeProperty LastModified { get; }

        /// <summary>
        ///     Gets the last user that modified this entity.
        /// </summary>
        /// <value>
        ///     Read-only.
        ///     <see cref="QUADATO.Harness.API.ApiProperties.TextProperty" /> representing user who most recently
        ///     modified this entity.
        /// </value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        public abstract ApiProperties.TextProperty LastModifiedBy { get; }

        /// <summary>
        ///     Gets or sets all user defined properties as name-value collection.
        /// </summary>
        /// <value>
        ///     Read-write. <see cref="List{T}" /> of
        ///     <see cref="QUADATO.Harness.API.ApiProperties.UserDefinedProperty" />
        ///     representing all user defined properties corresponding to this object.
        /// </value>
        /// <remarks>
        ///     Use <see cref="GetUserDefinedProperty" /> to get value of a single property.
        ///     Use <see cref="SetUserDefinedProperty" /> to set value of a single property.
        /// </remarks>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OperationFailedException">Failed to commit changes to Shell.</exception>
        public abstract IList<ApiProperties.UserDefinedProperty> UserDefinedProperties { get; set; }
    }
}
