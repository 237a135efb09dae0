/*
 * Extension methods that expose the fold settings of a ribbon control point and the grouped-pin
 * display flag of a nailboard ribbon connector point. Each opens the underlying occurrence with
 * HpdAccessBegin, casts it with as to OccFlatPoint or OccNInlinePoint, and closes it with
 * HpdAccessEnd. Fold type is read by translating the point's PointType through MapFoldType and is
 * written by executing a modify command, then refreshing the property grid and the view. FoldUp is
 * available only while the fold type is not None, and FoldLeft only while it is Double. The
 * boolean setters record old and new values through InvokePropertyStorageCommand.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.API.Common
{
    internal static class OccRibbonControlPointExtensions
    {
        /// <summary>
        /// Maps the underlying point's PointType to the API enumeration, computing the result
        /// before HpdAccessEnd is called.
        /// </summary>
        internal static ApiFoldType GetFoldType(this IOccRibbonControlPoint occurrence)
        {
            try
            {
                var typedOccurrence = (BaseOccurrence)occurrence;
                var hpdOccurrence = typedOccurrence.HpdAccessBegin() as OccFlatPoint;
                var value = MapFoldType(hpdOccurrence.PointType);
                typedOccurrence.HpdAccessEnd(hpdOccurrence);
                return value;
            }
            catch (Exception ex)
            {
                // Failures are resolved with null as the expected exception type.
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }
        /// <summary>
        /// Several FoldType values collapse into one API value: Folded and SimpleValidProtected
        /// become Simple, DoubleLeft and DoubleRight become Double, and any other value becomes
        /// None. For example, DoubleRight and DoubleLeft both give Double, so the direction is not
        /// kept in the result.
        /// </summary>
        internal static ApiFoldType MapFoldType(FoldType fold)
        {
            if (fold == FoldType.Folded || fold == FoldType.SimpleValidProtected)
                return ApiFoldType.Simple;
            else if (fold == FoldType.DoubleLeft || fold == FoldType.DoubleRight)
                return ApiFoldType.Double;
            else
                return ApiFoldType.None;
        }

        /// <summary>
        /// Changes the fold type by executing a CmdD3DModifyFlatType command rather than a storage
        /// command, then broadcasts the change and redraws.
        /// </summary>
        internal static void SetFoldType(this IOccRibbonControlPoint occurrence, ApiFoldType value)
        {
            try
            {
                var typedOccurrence = (BaseOccurrence)occurrence;
                var hpdOccurrence = typedOccurrence.HpdAccessBegin() as OccFlatPoint;

                // The EditType property must currently be shown on the point; otherwise
                // PropertyDoesNotExistException is raised before anything changes.
                if (!hpdOccurrence.ShowProperty("EditType"))
                {
                    throw new PropertyDoesNotExistException("Fold type property does not exist at this moment. Is the path too straight?");
                }

                // A ButtonMask of 0 or 1 is rejected with PropertyIsNotEnabledException; a mask of
                // 2 or more lets the command run.
                if (hpdOccurrence.FoldPointType.ButtonMask <= 1)
                {
                    throw new PropertyIsNotEnabledException("Cannot fold at this point.");
                }

                // The command receives the numeric value of the ApiFoldType, together with the
                // parent organizer and the point.
                var cmdType = new CmdD3DModifyFlatType(hpdOccurrence.ParentOrganizer, hpdOccurrence, (int)value);

                // If there is no CommandInvoker the command is skipped, yet the update event and
                // the render below still run.
                hpdOccurrence.ParentOrganizer.CommandInvoker?.ExecuteCommand(cmdType);

                // Tells the property grid that PointType changed on the parent organizer;
                // PointType is the same value the getter maps back to an API fold type.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdOccurrence.ParentOrganizer, "PointType");
                hpdOccurrence.ParentOrganizer.CurrentView?.Render();
                typedOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        /// <summary>
        /// Reading FoldUp requires a FoldType other than None. The check happens before the
        /// underlying occurrence is opened, so a rejected call never calls HpdAccessBegin.
        /// </summary>
        internal static BooleanProperty GetIsFoldUp(this IOccRibbonControlPoint occurrence)
        {
            try
            {
                if (occurrence.FoldType == ApiFoldType.None)
                {
                    throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                }
                var typedOccurrence = (BaseOccurrence)occurrence;
                var hpdOccurrence = typedOccurrence.HpdAccessBegin() as OccFlatPoint;
                var value = new BooleanProperty(hpdOccurrence.FoldUp);
                typedOccurrence.HpdAccessEnd(hpdOccurrence);
                return value;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        internal static void SetIsFoldUp(this IOccRibbonControlPoint occurrence, BooleanProperty value)
        {
            try
            {
                // A null value is rejected before the fold type is checked or any state is
                // touched.
                Validations.ValidateNonNullArgument(() => new[] { value });
                if (occurrence.FoldType == ApiFoldType.None)
                {
                    throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                }

                var typedOccurrence = (BaseOccurrence)occurrence;
                var hpdOccurrence = typedOccurrence.HpdAccessBegin() as OccFlatPoint;

                // The old value is read first so that the storage command gets both values; the
                // field already holds the new value when the command is invoked.
                bool oldValue = hpdOccurrence.FoldUp;
                bool newValue = (bool)value.Value;
                hpdOccurrence.FoldUp = (bool)value.Value;
                typedOccurrence.InvokePropertyStorageCommand(hpdOccurrence, "FoldUp", oldValue, newValue);
                typedOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        /// <summary>
        /// FoldLeft is readable only for a Double fold, so a Simple fold raises
        /// PropertyIsNotEnabledException just as None does.
        /// </summary>
        internal static BooleanProperty GetIsFoldLeft(this IOccRibbonControlPoint occurrence)
        {
            try
            {
                if (occurrence.FoldType != ApiFoldType.Double)
                {
                    throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                }

                var typedOccurrence = (BaseOccurrence)occurrence;
                var hpdOccurrence = typedOccurrence.HpdAccessBegin() as OccFlatPoint;
                var value = new BooleanProperty(hpdOccurrence.FoldLeft);
                typedOccurrence.HpdAccessEnd(hpdOccurrence);
                return value;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        internal static void SetIsFoldLeft(this IOccRibbonControlPoint occurrence, BooleanProperty value)
        {
            try
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                // Writing FoldLeft has the same Double-only condition as reading it.
                if (occurrence.FoldType != ApiFoldType.Double)
                {
                    throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
                }

                var typedOccurrence = (BaseOccurrence)occurrence;
                var hpdOccurrence = typedOccurrence.HpdAccessBegin() as OccFlatPoint;

                bool oldValue = hpdOccurrence.FoldLeft;
                bool newValue = (bool)value.Value;
                hpdOccurrence.FoldLeft = (bool)value.Value;
                typedOccurrence.InvokePropertyStorageCommand(hpdOccurrence, "FoldLeft", oldValue, newValue);
                typedOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        /// <summary>
        /// Exposes ShowFlatSuperpins of the underlying inline point, with no precondition beyond
        /// the cast.
        /// </summary>
        internal static BooleanProperty GetShowRibbonGroupedPins(this IOccNbRibbonConnectorPoint occurrence)
        {
            try
            {
                var typedOccurrence = (BaseOccurrence)occurrence;
                var hpdOccurrence = typedOccurrence.HpdAccessBegin() as OccNInlinePoint;
                var value = new BooleanProperty(hpdOccurrence.ShowFlatSuperpins);
                typedOccurrence.HpdAccessEnd(hpdOccurrence);
                return value;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }

        internal static void SetShowRibbonGroupedPins(this IOccNbRibbonConnectorPoint occurrence, BooleanProperty value)
        {
            try
            {
                // A null value is rejected before the occurrence is opened.
                Validations.ValidateNonNullArgument(() => new[] { value });

                var typedOccurrence = (BaseOccurrence)occurrence;
                var hpdOccurrence = typedOccurrence.HpdAccessBegin() as OccNInlinePoint;

                bool oldValue = hpdOccurrence.ShowFlatSuperpins;
                bool newValue = (bool)value.Value;
                hpdOccurrence.ShowFlatSuperpins = (bool)value.Value;
                typedOccurrence.InvokePropertyStorageCommand(hpdOccurrence, "ShowFlatSuperpins", oldValue, newValue);
                typedOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
        }
    }
}
