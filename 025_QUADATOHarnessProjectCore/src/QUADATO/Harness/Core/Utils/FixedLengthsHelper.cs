namespace QUADATO.Harness.Core.Utils
{
    #region Usings

    using System.Collections.Generic;

    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Core.DataStructures;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    #endregion

    public class FixedLengthsHelper
    {
        #region Methods

        /// <summary>
        ///     Gets the absolute tolerance of the FixedLength of a <see cref="OccControlPath" />
        /// </summary>
        /// <param name="path">
        ///     The path.
        /// </param>
        /// <returns>
        ///     The absolute tolerance.
        /// </returns>
        public static double GetAbsoluteTolerance(OccControlPath path)
        {
            // The path's own tolerance wins only when it is flagged custom and actually set;
            // otherwise the project default applies.
            var tolerance = GetToleranceSettings(path);
            if (tolerance.ToleranceType == ToleranceTypeEnum.Absolute)
            {
                return tolerance.AbsoluteTolerance.NumVal;
            }

            if (tolerance.ToleranceType == ToleranceTypeEnum.Relative)
            {
                // The relative value is a percentage of the required length, e.g. 2 (%) on a 500
                // path gives 0.01 * 2 * 500 = 10.
                return 0.01 * tolerance.RelativeTolerance.NumVal * path.RequiredFixedLength.NumVal;
            }

            // Any other tolerance type means no allowed deviation.
            return 0.0;
        }

        /// <summary>
        ///     Gets the relative tolerance of the FixedLength of a <see cref="OccControlPath" />
        /// </summary>
        /// <param name="path">
        ///     The path.
        /// </param>
        /// <returns>
        ///     The relative tolerance.
        /// </returns>
        public static double GetRelativeTolerance(OccControlPath path)
        {
            var tolerance = GetToleranceSettings(path);
            if (tolerance.ToleranceType == ToleranceTypeEnum.Absolute)
            {
                // Converts to a fraction of the required length, e.g. 10 on a 500 path gives 0.02;
                // a required length of zero yields infinity or NaN rather than an exception, since
                // this is double division.
                return tolerance.AbsoluteTolerance.NumVal / path.RequiredFixedLength.NumVal;
            }

            if (tolerance.ToleranceType == ToleranceTypeEnum.Relative)
            {
                // Returns a fraction, not a percentage, e.g. 2 gives 0.02, so both branches use
                // the same unit.
                return 0.01 * tolerance.RelativeTolerance.NumVal;
            }

            return 0.0;
        }

        /// <summary>
        ///     Gets the tolerance relevant for a control path.
        /// </summary>
        /// <param name="path">
        ///     The path.
        /// </param>
        /// <returns>
        ///     The <see cref="ToleranceSettings" />.
        /// </returns>
        private static ToleranceSettings GetToleranceSettings(OccControlPath path)
        {
            return (path.HasCustomFixedLengthTolerance && path.FixedLengthTolerance != null)
                       ? path.FixedLengthTolerance
                       : path.ParentOrganizer.Project.Settings.DefaultFixedLengthTolerance;
        }

        /// <summary>
        ///     Given a list of <see cref="OccControlPath" />s, return a set of <see cref="OccControlPath" />s that are
        ///     affected by the dynamic commands.
        ///     The logic is that if the control path that is affected by a dynamic command is part of a cable and not the
        ///     cable itself, the fixedlength of the cable is affected and not the path. If the control paths are not part
        ///     of a cable, they are not affected because fixedlengths are only applicable to cable related components.
        /// </summary>
        /// <param name="dynCmdItemList">
        ///     The dynamic command item list.
        /// </param>
        /// <returns>
        ///     A set of <see cref="OccControlPath" />s that are affected by dynamic commands.
        /// </returns>
        public static HashSet<OccControlPath> GetAffectedControlPaths(List<DynamicCommandItem> dynCmdItemList)
        {
            // A set, so a cable reached through several of its wires, or a path also routed in a
            // bundle, appears only once.
            var resultSet = new HashSet<OccControlPath>();

            foreach (var item in dynCmdItemList)
            {
                // Only length changes can affect fixed lengths; other commands are ignored.
                if (item.Command != DynamicCommands.Modification)
                {
                    continue;
                }

                // Items that are not control paths cannot carry a fixed length and are skipped.
                if (!(item.Item is OccControlPath path))
                {
                    continue;
                }

                // For parts of a cable (individual wires) the total fixed length of a cable is changed and not
                // the fixedlength of the wire. So when I send dynamic commands to update this individual wire I 
                // should rather update the dynamic command for the main cable that contains this wire.
                if (path.IsPartofCable)
                {
                    // Return the top cable because in case of a harness having multiple levels, we
                    // cannot ask for the parent cable since intermediate structures is possible.
                    if (path is IOccCablesSubpart cableMember
                        && cableMember.GetTopCable() is OccCable cable)
                    {
                        // If no top cable is found, the wire contributes nothing, not even itself.
                        resultSet.Add(cable);
                    }
                }
                else
                {
                    resultSet.Add(path);

                    if (path is OccBundle bundle)
                    {
                        // A length change of a bundle also changes every control path routed
                        // through it.
                        resultSet.AddRange(bundle.GetAllRoutedControlPaths());
                    }
                }
            }

            return resultSet;
        }

        #endregion
    }
}
