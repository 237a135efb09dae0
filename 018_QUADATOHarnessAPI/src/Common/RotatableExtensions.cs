/*
 * Reads and changes the rotation of 3D occurrences by casting the API object to Base3DOccurrence
 * and working on the designer occurrence that HpdAccessBegin opens. Both reads open it with the
 * Common request and copy the three Rotation_VH holders into a TransformProperty of AngleProperty.
 * The write opens it with Full and refuses when the occurrence is anchored or
 * TranslatableExtensions.CanMove reports false. Otherwise it hands the new values to
 * Invoke3DTransformCommand as a rotation. Each method ends access with HpdAccessEnd after its
 * work, and any caught exception is replaced by what ExceptionResolver returns.
 */
#region

using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Commands.Interfaces;
using OArg = QUADATO.Harness.API.Occurrences.Interfaces.I3DOccurrence;
using OccGraphOccWsp = QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseGraphOccWsp;
using PPar = QUADATO.Harness.API.ApiProperties.TransformProperty<QUADATO.Harness.API.ApiProperties.AngleProperty>;


#endregion

namespace QUADATO.Harness.API.Common
{
    #region Internal Methods

    internal static class RotatableExtensions
    {
        /// <summary>
        /// Returns the rotation of a rotatable occurrence
        /// </summary>
        /// <param name="occurrence">Rotatable occurrence</param>
        /// <returns>Rotation of the occurrence</returns>
        internal static TransformProperty<AngleProperty> GetRotation(
            this IRotateable occurrence)
        {
            TransformProperty<AngleProperty> result;
            try
            {
                // The cast throws InvalidCastException for an IRotateable that is not a
                // Base3DOccurrence, and the catch below passes it through ExceptionResolver.
                var graphOcc = (Base3DOccurrence)occurrence;
                var graphDesignerOcc = graphOcc.HpdAccessBegin(ApiDataReaderRequest.Common) as OccGraphOccWsp;
                // Rotation_VH is read at indexes 0, 1 and 2, so it must hold at least three
                // holders; the result takes one angle per holder in that order.
                var holders = graphDesignerOcc.Rotation_VH;
                result = new TransformProperty<AngleProperty>(
                    new AngleProperty(holders[0]),
                    new AngleProperty(holders[1]),
                    new AngleProperty(holders[2]));

                graphOcc.HpdAccessEnd(graphDesignerOcc);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }

            return result;
        }

        /// <summary>
        /// Changes the rotation of an occurrence(3D)
        /// </summary>
        /// <param name="occurrence">Occurrence which rotation is going to be changed</param>
        /// <param name="value">New value of occurrence's rotation</param>
        internal static void SetRotation(
            this IRotateable occurrence,
            PPar value)
        {
            try
            {
                // The lambda form lets the validator name the parameter, so a null value is
                // reported as Parameter value cannot be null.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                var graphOcc = (Base3DOccurrence)occurrence;
                var graphDesignerOcc = graphOcc.HpdAccessBegin(ApiDataReaderRequest.Full) as OccGraphOccWsp;

                // Both refusal paths end access before throwing, so a rejected rotation does not
                // leave the designer occurrence open.
                if (graphDesignerOcc.Anchored)
                {
                    graphOcc.HpdAccessEnd(graphDesignerOcc);
                    throw new OccurrenceIsAnchoredException("Occurrence is anchored. It cannot be rotated.");
                }

                if (!TranslatableExtensions.CanMove(graphOcc))
                {
                    graphOcc.HpdAccessEnd(graphDesignerOcc);
                    throw new OccurrenceIsAnchoredException("Occurrence is anchored. It cannot be rotated.");
                }

                // The rotation is applied through a command rather than by writing Rotation_VH,
                // using the designer occurrence and the holder list of the three angles.
                graphOcc.Invoke3DTransformCommand(
                    graphDesignerOcc,
                    value.GetValueHolderList(),
                    TransformTypeDesigner.Rotation);

                graphOcc.HpdAccessEnd(graphDesignerOcc);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }


        /// <summary>
        /// Returns the rotation of an occurrence (3D)
        /// </summary>
        /// <param name="occurrence">occurrence</param>
        /// <returns>rotation struct</returns>
        internal static TransformProperty<AngleProperty> GetRotation(
            this OArg occurrence)
        {
            TransformProperty<AngleProperty> result;
            try
            {
                // Same steps as the IRotateable overload; this one serves callers typed as
                // I3DOccurrence, which is aliased OArg.
                var graphOcc = (Base3DOccurrence)occurrence;
                var graphDesignerOcc = graphOcc.HpdAccessBegin(ApiDataReaderRequest.Common) as OccGraphOccWsp;
                var holders = graphDesignerOcc.Rotation_VH;
                result = new TransformProperty<AngleProperty>(
                    new AngleProperty(holders[0]),
                    new AngleProperty(holders[1]),
                    new AngleProperty(holders[2]));

                graphOcc.HpdAccessEnd(graphDesignerOcc);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }

            return result;
        }

    }

    #endregion
}
