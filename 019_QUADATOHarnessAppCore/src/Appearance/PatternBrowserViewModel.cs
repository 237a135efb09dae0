/*
 * Lists patterns from the library provider and forwards create, register, update, clone and delete
 * requests to the writable provider. Each write returns without effect when no writable provider
 * is present; otherwise it ends with Update(true). Clone and create only build objects in memory,
 * and they reach the library only through RegisterPattern.
 */
using System.Linq;
using System.Collections.Generic;

using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Appearance;

namespace QUADATO.Harness.AppCore.Appearance
{
    public class PatternBrowserViewModel : AppearanceBrowserViewModel
    {
        #region Construction

        public PatternBrowserViewModel(ILibraryProviderRead libraryProvider) : base(libraryProvider)
        {
            _placeHolderPreview = Properties.Resources.pattern;
        }

        #endregion


        #region Properties

        protected override IEnumerable<AppearanceBase> AppearanceBaseItems
        {
            get
            {
                try
                {
                    // A null provider and any exception while reading both yield an empty
                    // sequence, so the browser shows no patterns instead of failing.
                    return _libraryProvider?.GetAllPatterns() ?? Enumerable.Empty<AppearanceBase>();
                }
                catch { /* do nothing */ }

                return Enumerable.Empty<AppearanceBase>();
            }
        }

        #endregion


        #region Functions

        public QUADATO.Harness.Core.Appearance.Pattern CreateNewPattern()
        {
            // The name comes from the localized string table under the Library section, keyed
            // "newPattern". The pattern is not stored until passed to RegisterPattern.
            var p = new QUADATO.Harness.Core.Appearance.Pattern(Singleton<LRS>.Instance["Library", "newPattern", "newPattern"]);
            
            return p;
        }

        public void RegisterPattern(QUADATO.Harness.Core.Appearance.Pattern pat)
        {
            var provider = ProviderWrite;
            if (provider == null) return;

            provider.RegisterPattern(pat);
            Update(true);
        }

        public void UpdatePattern(QUADATO.Harness.Core.Appearance.Pattern pat)
        {
            if (ProviderWrite == null) return;

            // Increments the version before writing, so the stored pattern carries the new version
            // number.
            pat.IncrementVersion();
            ProviderWrite.UpdatePattern(pat);
            Update(true);
        }

        public QUADATO.Harness.Core.Appearance.Pattern ClonePattern(QUADATO.Harness.Core.Appearance.Pattern pat)
        {
            // Gets a new identity and appends the localized "patternCopy" suffix to the name. For
            // example, "Stripes" becomes "Stripes " followed by that suffix.
            var objClone = pat.CloneWithNewGuid();
            objClone.Name = objClone.Name + " " + Singleton<LRS>.Instance["Library", "patternCopy", "patternCopy"];
            return objClone;
        }

        public void DeletePattern(QUADATO.Harness.Core.Appearance.Pattern pat)
        {
            var provider = ProviderWrite;
            if (provider == null) return;

            provider.DeletePattern(pat);
            Update(true);
        }

        #endregion
    }
}
