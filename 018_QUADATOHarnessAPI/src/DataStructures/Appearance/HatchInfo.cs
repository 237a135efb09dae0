/*
 * Describes a library hatch for the API. Preview returns an image already held by the instance if
 * there is one; otherwise it looks up the library pattern whose Id matches this hatch.
 */
using System;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.DataStructures.Appearance
{
    /// <summary>
    /// Represents information about the library hatch.
    /// </summary>
    public class HatchInfo : BaseAppearanceInfo
    {
        /// <summary>
        /// Gets preview image. Returns <see cref="Pattern.Preview"/> if from the library.
        /// </summary>
        public override Image Preview
        {
            get
            {
                try
                {
                    if (_preview != null)
                    {
                        return _preview;
                    }

                    // A hatch with no matching pattern Id gives null here rather than an
                    // exception.
                    return LibrarySystem.Provider.GetAllPatterns().FirstOrDefault(h => h.Id == Id)?.Preview;
                }
                catch (Exception ex)
                {
                    // Any failure in the lookup is passed through ExceptionResolver before it is
                    // rethrown to the caller.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        internal HatchInfo(Pattern pattern)
            : base(pattern)
        {
        }

        internal HatchInfo(AppearanceEditData data)
            : base(data)
        {
        }
    }
}
