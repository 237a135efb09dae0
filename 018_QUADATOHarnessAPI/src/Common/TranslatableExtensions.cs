/*
 * Reads and sets the positions of 3D and 2D occurrences through the designer occurrence that
 * HpdAccessBegin opens, and decides with CanMove whether a 3D occurrence may be transformed. 3D
 * reads copy three Translation_VH holders into a TransformProperty of LengthProperty. 3D writes
 * use a Full request, refuse anchored occurrences or those CanMove rejects, and then run
 * Invoke3DTransformCommand as a translation. 2D reads go through GetPositionPrivate, which needs
 * an IDrawingGraphicalOccurrence and builds a two-component Transform2DProperty, while 2D writes
 * run Invoke2DTranslateCommand on Translation_VH. RotatableExtensions also calls CanMove, and
 * caught exceptions are replaced by what ExceptionResolver returns.
 */
#region

using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Actuator.Commands.Designer;
using System.Collections.Generic;
using OccGraphOccWsp = QUADATO.Harness.ProjectCore.Occurrences.Designer.BaseGraphOccWsp;
using PPar3D = QUADATO.Harness.API.ApiProperties.TransformProperty<QUADATO.Harness.API.ApiProperties.LengthProperty>;
using VPropHolderPar = QUADATO.Harness.API.ApiProperties.LengthProperty;
using NotSupportedException = QUADATO.Harness.API.Exceptions.NotSupportedException;
#endregion

namespace QUADATO.Harness.API.Common
{
    #region Extension methods

    internal static class TranslatableExtensions
    {
        /// <summary>
        /// Returns the position of an occurrence (Translatable)
        /// </summary>
        /// <param name="occurrence">occurrence</param>
        /// <returns>position struct</returns>
        internal static PPar3D GetPosition(
            this ITranslatable occurrence)
        {
            PPar3D result;
            try
            {
                // An ITranslatable that is not a Base3DOccurrence fails this cast, and the catch
                // passes the error through ExceptionResolver.
                var apiOcc = (Base3DOccurrence)occurrence;
                var occGraphOcc = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Common) as OccGraphOccWsp;
                // Holders 0, 1 and 2 become the three length components in that order, so
                // Translation_VH must hold at least three.
                var holders = occGraphOcc.Translation_VH;
                result = new PPar3D(
                    new VPropHolderPar(holders[0]),
                    new VPropHolderPar(holders[1]),
                    new VPropHolderPar(holders[2]));

                apiOcc.HpdAccessEnd(occGraphOcc);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }

            return result;
        }

        /// <summary>
        /// Sets the position of an occurrence (Translatable)
        /// </summary>
        /// <param name="occurrence">occurrence</param>
        /// <param name="value">new position</param>
        internal static void SetPosition(
            this ITranslatable occurrence, PPar3D value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                var apiOcc = (Base3DOccurrence)occurrence;
                var occGraphOcc = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Full) as OccGraphOccWsp;

                // The anchored flag is checked first and CanMove second; both refusals end access
                // and throw OccurrenceIsAnchoredException with the same message.
                if (occGraphOcc.Anchored)
                {
                    apiOcc.HpdAccessEnd(occGraphOcc);
                    throw new OccurrenceIsAnchoredException("Occurrence is anchored. It cannot be moved.");
                }

                if (!CanMove(apiOcc))
                {
                    apiOcc.HpdAccessEnd(occGraphOcc);
                    throw new OccurrenceIsAnchoredException("Occurrence is anchored. It cannot be moved.");
                }

                // The new position is applied as a command with the translation transform type,
                // not by writing Translation_VH directly.
                apiOcc.Invoke3DTransformCommand(
                    occGraphOcc,
                    value.GetValueHolderList(),
                    TransformTypeDesigner.Translation);

                apiOcc.HpdAccessEnd(occGraphOcc);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        /// <summary>
        /// Returns the position of an occurrence (3D)
        /// </summary>
        /// <param name="occurrence">occurrence</param>
        /// <returns>position struct</returns>
        internal static PPar3D GetPosition(
            this I3DOccurrence occurrence)
        {
            PPar3D result;
            try
            {
                // Same steps as the ITranslatable overload, for callers typed as I3DOccurrence.
                var apiOcc = (Base3DOccurrence)occurrence;
                var occGraphOcc = apiOcc.HpdAccessBegin(ApiDataReaderRequest.Common) as OccGraphOccWsp;
                var holders = occGraphOcc.Translation_VH;
                result = new PPar3D(
                    new VPropHolderPar(holders[0]),
                    new VPropHolderPar(holders[1]),
                    new VPropHolderPar(holders[2]));

                apiOcc.HpdAccessEnd(occGraphOcc);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }

            return result;
        }

        /// <summary>
        /// Both 2D overloads cast to Base2DOccurrence and share GetPositionPrivate, so read-only
        /// and translatable 2D occurrences are read the same way.
        /// </summary>
        internal static Transform2DProperty<LengthProperty> GetPosition(this I2DPositionReadOnly occ)
        {
            return GetPositionPrivate((Base2DOccurrence)occ);
        }

        internal static Transform2DProperty<LengthProperty> GetPosition(this I2DTranslatable occ)
        {
            return GetPositionPrivate((Base2DOccurrence)occ);
        }

        private static Transform2DProperty<LengthProperty> GetPositionPrivate(Base2DOccurrence apiOccurrence)
        {
            Transform2DProperty<LengthProperty> result;
            try
            {
                // The Common request is enough for reading, and the as cast gives null when the
                // opened object is not an IDrawingGraphicalOccurrence.
                var occ = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as ProjectCore.IDrawingGraphicalOccurrence;

                // A null result is reported as NotSupportedException, which the catch below then
                // passes through ExceptionResolver.
                if (occ == null)
                {
                    throw new NotSupportedException("Current occurrence does not support position");
                }

                var holders = occ.Translation_VH;
                // Only holders 0 and 1 are used, giving the two-component 2D position.
                result = new Transform2DProperty<LengthProperty>(
                    new LengthProperty(holders[0]),
                    new LengthProperty(holders[1]));

                // The same object is ended, cast to the ProjectCore BaseOccurrence type.
                apiOccurrence.HpdAccessEnd(occ as ProjectCore.Occurrences.BaseOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }

            return result;
        }

        internal static void SetPosition(this I2DTranslatable occ, Transform2DProperty<LengthProperty> value)
        {
            try
            {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence)occ;

                // Unlike the 3D write, this one opens with the Common request and goes straight to
                // the command, which receives the property name Translation_VH and the holders of
                // value.
                var occStent = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as ProjectCore.IDrawingGraphicalOccurrence;

                apiOccurrence.Invoke2DTranslateCommand(occStent as ProjectCore.Occurrences.BaseOccurrence, value.GetValueHolderList(), "Translation_VH");

                apiOccurrence.HpdAccessEnd(occStent as ProjectCore.Occurrences.BaseOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        /// <summary>
        /// Opens the occurrence with a Full request, asks CmdD3DTransform.IsConstrainedOccAnchored
        /// with false and an empty dictionary, and ends access before returning that answer. The 3D
        /// SetPosition and SetRotation go on only when it returns true.
        /// </summary>
        internal static Boolean CanMove(this Base3DOccurrence occ)
        {
            var occStent = occ.HpdAccessBegin(ApiDataReaderRequest.Full);
            // A new dictionary is made on each call, so no state carries over between CanMove
            // calls.
            var dict = new Dictionary<String, ProjectCore.Occurrences.BaseOccurrence>();
            Boolean result = CmdD3DTransform.IsConstrainedOccAnchored(occStent, false, dict);
            occ.HpdAccessEnd(occStent);

            return result;
        }
    }
    #endregion
}
