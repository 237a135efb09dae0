using System;
using QUADATO.Harness.Common.Uvp;
using DevComponents.DotNetBar;
using QUADATO.Harness.Core.Uvp;

namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>
    /// A crumb bar item representing an UVP data class.
    /// </summary>
    internal class UvpCrumbClassItem : UvpCrumbTwoColumnItem
    {
        #region Fields

        /// <summary>
        /// The UVP data class represented by the crumb bar item.
        /// </summary>
        protected UvpClassInfo _class;
        #endregion

        #region Constructor
        
        /// <summary>
        /// Instantiates a new <see cref="UvpCrumbClassItem"/>.
        /// </summary>
        /// <param name="Group">The <see cref="UvpCrumbTwoColumnItemGroup"/>, this item belongs to.</param>
        /// <param name="Class">The class the crumb bar item is to represent.</param>
        /// <exception cref="System.ArgumentNullException">Parameter <paramref name="Class"/> must not be null.</exception>
        public UvpCrumbClassItem(UvpCrumbTwoColumnItemGroup Group, UvpClassInfo Class)
            :base(Group, Class == null ? string.Empty : Class.UiName, Class == null ? string.Empty : Class.Description)
        {
            // The null checks in the base call only keep the chained constructor from
            // dereferencing a null class, so this throw is what actually rejects it.
            if (Class == null)
                throw new ArgumentNullException("Class", "Uvp class must be specified.");
            _class = Class;

            // Text is set to the class's UI name here so the crumb displays it, whatever the base
            // constructor did with the name.
            this.Text = _class.UiName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the UVP class the crumb bar item represents.
        /// </summary>
        public UvpClassInfo UvpClass
        {
            get
            {
                return _class;
            }
        }

        #endregion
    }
}
