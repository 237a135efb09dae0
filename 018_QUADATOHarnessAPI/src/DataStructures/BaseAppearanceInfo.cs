/*
 * Wraps an appearance object for the API, exposing its name and caching its preview image for
 * subclasses, which decide how Preview is returned. Identity rests on the appearance Id alone.
 * Equals, both operators and GetHashCode compare or hash only that Guid, so two wrappers over
 * appearances with the same Id are equal.
 */
using System;
using System.Drawing;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.Appearance;

namespace QUADATO.Harness.API.DataStructures
{
    public abstract class BaseAppearanceInfo
    {
        #region Variables

        protected Image _preview;

        #endregion

        #region Properties

        internal Guid Id => Appearance.Id;

        public abstract Image Preview { get; }

        internal AppearanceBase Appearance { get; private set; }

        public TextProperty Name => Appearance.Name;

        #endregion

        #region Constructors

        internal BaseAppearanceInfo(AppearanceBase appearanceBase)
        {
            _preview = appearanceBase.Preview;
            Appearance = appearanceBase;
        }

        /// <summary>
        /// An override, when present, takes the place of the original appearance.
        /// </summary>
        internal BaseAppearanceInfo(AppearanceEditData data) : this(data.Override ?? data.Original) { }

        #endregion

        #region Methods

        internal AppearanceBase ToHpd()
        {
            return Appearance;
        }

        public static bool operator ==(BaseAppearanceInfo appearance1, BaseAppearanceInfo appearance2)
        {
            // The same reference, including both sides null, is equal; otherwise a null left side
            // is unequal, and Equals handles a null right side.
            if ((object)appearance1 == (object)appearance2)
            {
                return true;
            }
            if ((object)appearance1 == null)
            {
                return false;
            }
            return appearance1.Equals(appearance2);
        }

        public static bool operator !=(BaseAppearanceInfo appearance1, BaseAppearanceInfo appearance2)
        {
            return !(appearance1 == appearance2);
        }

        public override bool Equals(object obj)
        {
            var appearance = obj as BaseAppearanceInfo;
            if ((object)appearance == null)
            {
                return false;
            }
            return Id == appearance.Id;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Only Id feeds the hash, which matches Equals; the constant 143 only offsets it.
                var hash = 13 * 11 + Id.GetHashCode();
                return hash;
            }
        }

        #endregion
    }
}
