/*
 * Decides whether an accessory row's graphical placement can be toggled, based on the type of line
 * it hangs under and on the library categories of its part number. UpdateFlags runs this decision
 * before the base flag update, and it is evaluated only once per instance. The chosen
 * PlaceGraphicallyState is stored in the AccessoryViewModelFlags created by InitFlags. FalseAlways
 * also writes false into the AccessoryLine's PlaceAccessoryGraphically.
 */
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public partial class AccessoryViewModel : ArticleViewModelBase
    {
        #region Private Members
        
        /// <summary>
        /// Set after the first run of UpdatePlaceGraphicallyFlags, even when no parent line was
        /// found, so later UpdateFlags calls never recompute the placement state.
        /// </summary>
        private bool _flagsForPlaceGraphicallyUpdated;

        /// <summary>
        /// Categories that make an accessory under a harness line toggleable; unlike the list
        /// below, this one also contains Cover.
        /// </summary>
        private readonly CategoryType[] _harnessGraphicalTypes = new[]
        {
            CategoryType.Cover,
            CategoryType.Classification,
            CategoryType.Clip,
            CategoryType.Label,
            CategoryType.Grommet,
            CategoryType.WrapTape,
            CategoryType.Pottingmaterial,
            CategoryType.Tab,
            CategoryType.Shieldingmaterial,
            CategoryType.Pltshieldingmaterial,
            CategoryType.Splice,
        };

        /// <summary>
        /// Categories checked for accessories under a function line that is not a device import;
        /// the same as the harness list without Cover.
        /// </summary>
        private readonly CategoryType[] _allDeviceGraphicalTypes = new[]
        {
            CategoryType.Classification,
            CategoryType.Clip,
            CategoryType.Label,
            CategoryType.Grommet,
            CategoryType.WrapTape,
            CategoryType.Pottingmaterial,
            CategoryType.Tab,
            CategoryType.Shieldingmaterial,
            CategoryType.Pltshieldingmaterial,
            CategoryType.Splice,
        };

        #endregion

        #region Private Methods

        private void UpdatePlaceGraphicallyFlags()
        {
            if (_flagsForPlaceGraphicallyUpdated)
            {
                return;
            }

            var parentLine = DataModel.GetParentLine();

            if (parentLine != null)
            {
                // A null parent, or a parent line type not matched by any case, leaves the
                // place-graphically flag untouched.
                switch (parentLine)
                {
                    case HarnessLine _:
                        SetPlaceGraphicallyFlag(
                            IsAccessoryInCategories(_harnessGraphicalTypes)
                            ? PlaceGraphicallyState.Toggleable
                            : PlaceGraphicallyState.FalseAlways);
                        break;

                    // Accessories under a pin line can never be placed graphically, and no library
                    // lookup is made.
                    case PinLine _:
                        SetPlaceGraphicallyFlag(PlaceGraphicallyState.FalseAlways);
                        break;

                    // Under cable and connection lines, only parts in the Adjusting category can
                    // be toggled.
                    case CableLine _:
                    case ConnectionLine _:
                        SetPlaceGraphicallyFlag(
                            IsAccessoryInCategories(new[] { CategoryType.Adjusting })
                            ? PlaceGraphicallyState.Toggleable
                            : PlaceGraphicallyState.FalseAlways);
                        break;

                    // A function line imported as a device always yields FalseAlways; any other
                    // import type is checked against the device category list.
                    case FunctionLine functionLine:
                        SetPlaceGraphicallyFlag(
                            functionLine.ImportType != ImportType.Device
                            && IsAccessoryInCategories(_allDeviceGraphicalTypes)
                            ? PlaceGraphicallyState.Toggleable
                            : PlaceGraphicallyState.FalseAlways);
                        break;
                }
            }

            _flagsForPlaceGraphicallyUpdated = true;
        }

        /// <summary>
        /// Whether the library holds a part of this accessory's part number (and variant) in one of the given
        /// categories.
        /// </summary>
        private bool IsAccessoryInCategories(CategoryType[] categories)
        {
            // A data model that is not an ArticleLine, or that has an empty name, counts as being
            // in no category, so the callers choose FalseAlways.
            var line = DataModel as ArticleLine;
            var partNumber = line?.GetName();
            if (string.IsNullOrEmpty(partNumber))
            {
                return false;
            }
            // A null variant is passed as an empty string. The part counts as being in the
            // categories when the lookup result is not empty.
            return !ProjectLibPool.GetGVByPartNumberCat(partNumber, line.GetPartVariant() ?? string.Empty, false, true, categories).isEmpty();
        }

        /// <summary>
        /// FalseAlways and TrueAlways overwrite the data model's setting. Toggleable leaves
        /// the data model's value as it is and only sets the view flag.
        /// </summary>
        private void SetPlaceGraphicallyFlag(PlaceGraphicallyState state)
        {
            // When the data model is not an AccessoryLine, nothing is written to it, but the view
            // flag below is still set.
            if (DataModel is AccessoryLine accessoryLine)
            {
                if (state == PlaceGraphicallyState.FalseAlways)
                {
                    accessoryLine.PlaceAccessoryGraphically = false;
                }
                else if (state == PlaceGraphicallyState.TrueAlways)
                {
                    accessoryLine.PlaceAccessoryGraphically = true;
                }
            }

            ((AccessoryViewModelFlags)Flags).PlaceGraphically = state;
        }

        #endregion

        /// <summary>
        /// Creates the AccessoryViewModelFlags that SetPlaceGraphicallyFlag casts Flags to; any
        /// other flags type here would make that cast throw.
        /// </summary>
        protected override void InitFlags()
        {
            Flags = new AccessoryViewModelFlags();
        }

        public override void UpdateFlags(FlexDesigner org, BaseOccurrence occ, PlatformDataSearcher searcher)
        {
            // Runs before the base update so the place-graphically state is set first; after the
            // first call it returns at once.
            UpdatePlaceGraphicallyFlags();
            base.UpdateFlags(org, occ, searcher);
        }
    }
}
