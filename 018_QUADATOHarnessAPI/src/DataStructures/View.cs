using System.Linq.Expressions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Represents a path to a view.
    /// </summary>
    public class View
    {
        /// <summary>
        /// Only the view ID is kept, so every property asks the controller for the current custom
        /// view.
        /// </summary>
        readonly ViewsController _controler;
        internal readonly string Id;

        /// <summary>
        /// Gets or sets the name of the view.
        /// </summary>
        public string Name
        {
            get
            {
                try
                {
                    return _controler.GetCustomView(Id).Name;
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    _controler.GetCustomView(Id).Name = value;
                    // Only renaming raises the data-changed event; the camera and visibility
                    // setters raise none.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Views_Changed, null);
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the camera property should be used for the view.
        /// </summary>
        public bool SetCamera
        {
            get
            {
                try
                {
                    return _controler.GetCustomView(Id).UseCamera;
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
            set
            {
                try
                {
                    _controler.GetCustomView(Id).UseCamera = value;
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the visibility property should be used for the view.
        /// </summary>
        public bool SetVisibility
        {
            get
            {
                try
                {
                    return _controler.GetCustomView(Id).UseVisibility;
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
            set
            {
                try
                {
                    _controler.GetCustomView(Id).UseVisibility = value;
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Gets the preview of the view.
        /// </summary>
        public System.Drawing.Bitmap Preview
        {
            get
            {
                try
                {
                    return _controler.GetCustomView(Id).Preview;
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        internal View(string viewId, ViewsController controler)
        {
            Id = viewId;
            _controler = controler;
        }

        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // unchecked lets the hash arithmetic wrap around without throwing an overflow
            // exception.
            unchecked
            {
                // The hash depends only on Id, matching Equals, so two View objects with the same
                // ID act as one key.
                return 17 * 23 + Id.GetHashCode();
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object"/> is equal to the current
        /// <see cref="T:System.Object"/>; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            var other = obj as View;

            if (other == null)
            {
                return false;
            }

            // Equality compares only the ID, not the controller, so views from different
            // controllers with the same ID are equal.
            return Id == other.Id;
        }
    }
}
