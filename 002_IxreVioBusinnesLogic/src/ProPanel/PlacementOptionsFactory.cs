/*
 * Creates the placement option object matching an enum value and hands it the given column; every
 * call builds a new instance and nothing is cached between calls.
 */
namespace IxreVio.BusinnesLogic.ProPanel
{
    public class PlacementOptionsFactory
    {
        /// <summary>
        /// Each value has one case in Build; a value added here without a matching case makes Build
        /// return null for it.
        /// </summary>
        public enum PlacementOptionsEnum
        {
            RotationAngle, Handle, ConsiderMountingClearanceInOffset, OffsetX, OffsetY, Spacing, PlacingMode, IncludeMountingClearance, MountingClearanceValue
        }

        public static IPlacementOption Build(PlacementOptionsEnum placeOptionType, int column)
        {
            IPlacementOption result = null;

            // A value outside the listed cases, such as an integer 9 cast to the enum, matches
            // nothing and leaves result null, so the caller gets null rather than an exception.
            switch (placeOptionType)
            {
                case PlacementOptionsEnum.RotationAngle:
                    result = new RotationOption(column);
                    break;
                case PlacementOptionsEnum.Handle:
                    result = new HandleOption(column);
                    break;
                case PlacementOptionsEnum.ConsiderMountingClearanceInOffset:
                    result = new ConsiderMountingClearanceInOffsetOption(column);
                    break;
                case PlacementOptionsEnum.OffsetX:
                    result = new OffsetXOption(column);
                    break;
                case PlacementOptionsEnum.OffsetY:
                    result = new OffsetYOption(column);
                    break;
                case PlacementOptionsEnum.Spacing:
                    result = new SpacingOption(column);
                    break;
                case PlacementOptionsEnum.PlacingMode:
                    result = new PlacingModeOption(column);
                    break;
                case PlacementOptionsEnum.IncludeMountingClearance:
                    result = new IncludeMountingClearanceOption(column);
                    break;
                case PlacementOptionsEnum.MountingClearanceValue:
                    result = new MountingClearanceValueOption(column);
                    break;
            }

            return result;
        }
    }
}
