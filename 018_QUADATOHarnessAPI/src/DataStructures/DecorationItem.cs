/*
 * Reads a decoration on a 2D occurrence back out of the project's live data. Each instance stores
 * only the decoration's name and the occurrence. Every getter finds the decoration again through
 * GetDecoration and reads one field from it. So each read reflects the decoration set as it is at
 * that moment, not as it was when the item was built. Every getter passes any exception through
 * ExceptionResolver.ResolveAllExceptions before rethrowing, so callers see the API's exception
 * types.
 */
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Represents a decoration on a 2D occurrence.
    /// </summary>
    public class DecorationItem
    {
        /// <summary>
        /// Key used to find the decoration again on each read; if several decorations share this
        /// name, the first match wins.
        /// </summary>
        private readonly string _name;
        /// <summary>
        /// Owning occurrence; GetDecoration casts it to Base2DOccurrence to reach the internal
        /// data.
        /// </summary>
        private readonly I2DDecorableOccurrence _decorationOcc;

        /// <summary>
        /// Gets the text property of the decoration item or a <see langword="null"/> property if the decoration type is symbol.
        /// </summary>
        public TextProperty Text
        {
            get
            {
                // Goes through DecorationType, which calls GetDecoration, so a text read looks up
                // the decoration twice.
                if (DecorationType == ApiDecorationType.Symbol)
                {
                    return null;
                }

                try
                {
                    Decoration dec = GetDecoration();

                    // Static text is returned as stored; any other text decoration is computed
                    // from its formula against the occurrence.
                    if (dec.DecorationType == QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations.DecorationType.Statictext)
                    {
                        return new TextProperty(dec.StaticText);
                    }
                    // The occurrence is opened again here because the formula is evaluated against
                    // the internal decorable occurrence, not the API wrapper.
                    var internalOcc = (_decorationOcc as Base2DOccurrence).HpdAccessBegin(ApiDataReaderRequest.Common) as IDecorableOccurrence;
                    Uvp correctUvp = Uvp.Deserialize(dec.UVPFormula);

                    // The evaluated value is turned into a string, and the string is converted to
                    // TextProperty on return; a formula that deserializes to null gives a null
                    // string.
                    return correctUvp?.GetValue(internalOcc).ToString();
                }
                catch (System.Exception hpdException)
                {
                    // This also catches the NullReferenceException thrown when GetDecoration finds
                    // no matching decoration and dec is null.
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Gets the symbol property of the decoration item or a <see langword="null"/> property
        /// if the decoration type is text.
        /// </summary>
        public BaseLibraryPart Symbol
        {
            get
            {
                // Text and symbol decorations are exclusive: a symbol is read only when
                // DecorationType reports Symbol, and otherwise null is returned.
                if (DecorationType != ApiDecorationType.Symbol)
                {
                    return null;
                }

                try
                {
                    Decoration hpdDecoration = GetDecoration();
                    // The decoration holds only a library part ID, which is resolved through the
                    // current project's library pool.
                    var hpdLibraryEntity = FlexProject.CurrentProject.LibraryPool.GetEntity(hpdDecoration.LibrarySymbol.LibPartID, true, true);
                    var libraryPartsFactory = new LibraryPartsFactory();

                    // The factory wraps the pool entity in the matching API library part type.
                    return libraryPartsFactory.GetApiLibraryPart(hpdLibraryEntity);
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Gets a <see cref="ApiDecorationType"/> containing the decoration type of the decoration.
        /// </summary>
        public ApiDecorationType DecorationType
        {
            get
            {
                try
                {
                    // The enum cast maps by underlying integer value, so each ApiDecorationType
                    // member must have the same number as the internal DecorationType member it
                    // stands for.
                    return (QUADATO.Harness.API.Common.Enums.ApiDecorationType)(GetDecoration().DecorationType);
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="ApiFont"/> of the decoration.
        /// </summary>
        public ApiFont Font
        {
            get
            {
                try
                {
                    return new ApiFont(GetDecoration().Font);
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Gets the decoration color.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    return new ColorProperty(GetDecoration().Color);
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Gets the decoration alignment.
        /// </summary>
        public ApiHorizontalVerticalAlignment Alignment
        {
            get
            {
                try
                {
                    // The internal text location is mapped by the helper to the combined
                    // horizontal and vertical alignment value.
                    return HelperFunctions.MapHpDLocation(GetDecoration().TextLocation);
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Gets the decoration rotation.
        /// </summary>
        public AngleProperty Rotation
        {
            get
            {
                try
                {
                    return new AngleProperty(GetDecoration().Rotation);
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Gets the decoration margin.
        /// </summary>
        public LengthProperty Margin
        {
            get
            {
                try
                {
                    return new LengthProperty(GetDecoration().Margin);
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Gets the orientation of the decoration.
        /// </summary>
        public ApiDecorationOrientation Orientation
        {
            get
            {
                try
                {
                    // Same integer-based enum cast as DecorationType: ApiDecorationOrientation
                    // values must line up with the internal DecorationPosition values.
                    return (QUADATO.Harness.API.Common.Enums.ApiDecorationOrientation)(GetDecoration().DecorationPosition);
                }
                catch (System.Exception hpdException)
                {
                    throw ExceptionResolver.ResolveAllExceptions(hpdException);
                }
            }
        }

        /// <summary>
        /// Only the name is kept from the decoration object; later renames or removals on the
        /// occurrence make lookups by the old name return null.
        /// </summary>
        internal DecorationItem(Decoration decoration, I2DDecorableOccurrence occ)
        {
            _name = decoration.Name;
            _decorationOcc = occ;
        }

        /// <summary>
        /// Returns null when the occurrence is not decorable, has no decoration set or list, or has
        /// no decoration with a matching name; callers then fail on dereference.
        /// </summary>
        private Decoration GetDecoration()
        {
            if ((_decorationOcc as Base2DOccurrence).HpdAccessBegin(ApiDataReaderRequest.Common) is IDecorableOccurrence internalOcc)
            {
                // FirstOrDefault picks the earliest decoration with an equal name, so duplicate
                // names resolve to the first one in the set.
                return internalOcc.DecorationSet?.Decorations?.FirstOrDefault(d => d.Name == _name);
            }

            return null;
        }
    }
}
