using System;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API
{
    /// <summary>
    /// Represents an API object.
    /// </summary>
    public abstract class ApiObject : IApiObject
    {
        #region Fields

        /// <summary>
        /// The object ID.
        /// </summary>
        protected string _ID;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of to-be-derived classes.
        /// </summary>
        /// <param name="id">The object ID.</param>
        protected ApiObject(string id)
        {
            _ID = id;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the object ID.
        /// </summary>
        public string ID => _ID;

        /// <summary>
        /// Gets whether the object still stands for an existing element of the program (each
        /// derived object says how it checks).
        /// </summary>
        public abstract bool IsValid { get; }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>String based on the object name and ID.</returns>
        public override string ToString()
        {
            // Produces e.g. "Project [42]" for a derived type named Project with ID "42"; a null
            // ID gives "Project []".
            return GetType().Name + " [" + _ID + "]";
        }

        #endregion

        /// <summary>
        /// Hook for derived objects to react after a property of the given document changed; the
        /// base does nothing, so overriding is optional.
        /// </summary>
        internal virtual void AfterChangeProperty(IFlexStudioDocument document)
        {
        }
    }
}
