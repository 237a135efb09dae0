/*
 * Extension methods that read and write label properties of a label occurrence by opening access
 * to its underlying object, touching one property, and closing that access again. Each method
 * casts the occurrence to BaseOccurrence (or BaseNbOccurrence), calls HpdAccessBegin with the
 * Common request, casts the result to a label interface, and calls HpdAccessEnd before returning.
 * Setters assign the new value and pass the old and new values to a storage command, or to a
 * translate command for text position. ShowLabels decides which member a getter reads and whether
 * an access is allowed at all. Caught exceptions go through ExceptionResolver.ResolveAllExceptions
 * and are rethrown.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.Nailboard;
using QUADATO.Harness.API.Settings;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Reflection;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Internal extensions for work with obtain and set label properties.
    /// </summary>
    internal static class LabelExtension
    {
        /// <summary>
        /// Reads LabelText from the IOccLabel behind a 2D label and wraps it in a new TextProperty.
        /// </summary>
        internal static TextProperty GetLabelText(this IOcc2DLabel occ)
        {
            try
            {
                var apiOccurrence = (BaseOccurrence)occ;
                var hpdBase = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                // The cast uses "as", so a base object that lacks this interface gives null, and
                // the next member access throws into the catch block.
                var hpdOccurrence = hpdBase as QUADATO.Harness.ProjectCore.IOccLabel;
                var result = new TextProperty(hpdOccurrence.LabelText);
                apiOccurrence.HpdAccessEnd(hpdBase);

                return result;
            }
            catch (Exception ex)
            {
                // Every method ends this way, so callers only see the exception that the resolver
                // returns for the original one.
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        /// <summary>
        /// Returns the color that applies for the current ShowLabels state.
        /// </summary>
        internal static ColorProperty GetLabelColor(this IOccNbLabel occ)
        {
            try
            {
                var apiOccurrence = (BaseOccurrence)occ;
                var hpdBase = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var hpdOccurrence = hpdBase as IOccNLabelPoint;

                // With ShowLabels on, the read-only LabelColor_RO is returned instead of the
                // stored LabelColor.
                var result = new ColorProperty(hpdOccurrence.ShowLabels ? hpdOccurrence.LabelColor_RO : hpdOccurrence.LabelColor);
                apiOccurrence.HpdAccessEnd(hpdBase);

                return result;
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        internal static void SetLabelColor(this IOccNbLabel occ, ColorProperty color)
        {
            try
            {
                var apiOccurrence = (BaseOccurrence)occ;
                var hpdBase = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var hpdOccurrence = hpdBase as IOccNLabelPoint;

                // Writing is refused while ShowLabels is on, because GetLabelColor then reports
                // LabelColor_RO and a new LabelColor would not show up.
                if (hpdOccurrence.ShowLabels)
                {
                    throw new PropertyIsNotEnabledException("Cannot set label color if show labels enabled.");
                }

                var prevColorValue = hpdOccurrence.LabelColor;
                // The property value is cast to System.Drawing.Color and wrapped in a FlexColor
                // before it is stored.
                var curColorValue = new FlexColor((Color)color.Value);

                hpdOccurrence.LabelColor = curColorValue;

                // The previous color is read before the assignment above, so the storage command
                // gets both the old and the new value under the property name LabelColor.
                apiOccurrence.InvokePropertyStorageCommand(hpdBase, nameof(hpdOccurrence.LabelColor), prevColorValue, curColorValue);

                apiOccurrence.HpdAccessEnd(hpdBase);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        internal static ApiFont GetLabelFont(this IOccNbLabel occ)
        {
            try
            {
                var apiOccurrence = (BaseOccurrence)occ;
                var hpdBase = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var hpdOccurrence = hpdBase as IOccNLabelPoint;

                // The font is only available while ShowLabels is on, which is the reverse of the
                // color and size rules.
                if (!hpdOccurrence.ShowLabels)
                {
                    throw new PropertyIsNotEnabledException("Show labels is disabled.");
                }

                var result = new ApiFont(hpdOccurrence.FontUI);
                // Any property change on the returned ApiFont assigns the whole font back through
                // occ.LabelFont, so editing the returned object updates the occurrence.
                result.PropertyChanged += (sender, arg) =>
                {
                    occ.LabelFont = sender as ApiFont;
                };

                apiOccurrence.HpdAccessEnd(hpdBase);

                return result;
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        internal static void SetLabelFont(this IOccNbLabel occ, ApiFont font)
        {
            try
            {
                // A null font is rejected before any access to the underlying object begins.
                Validations.ValidateNonNullArguments(() => new object[] { font });

                var apiOccurrence = (BaseOccurrence)occ;
                var hpdBase = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var hpdOccurrence = hpdBase as IOccNLabelPoint;

                if (!hpdOccurrence.ShowLabels)
                {
                    throw new PropertyIsNotEnabledException("Show labels is disabled.");
                }

                var prevFont = hpdOccurrence.FontUI;
                var curFont = font.ToHpd();

                // FontUI is looked up on the runtime type of the object and set by reflection, and
                // prop.Name ("FontUI") is the name passed to the storage command.
                var prop = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.FontUI));
                prop.SetValue(hpdOccurrence, curFont);

                apiOccurrence.InvokePropertyStorageCommand(hpdBase, prop.Name, prevFont, curFont);
                apiOccurrence.HpdAccessEnd(hpdBase);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        /// <summary>
        /// Returns the label point size for the current ShowLabels state.
        /// </summary>
        internal static LengthProperty GetSize(this IOccNbLabel occ)
        {
            try
            {
                var apiOccurrence = (BaseOccurrence)occ;
                var hpdBase = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var hpdOccurrence = hpdBase as IOccNLabelPoint;

                // With ShowLabels on, the read-only Size_VH_RO is wrapped, and otherwise the
                // stored Size_VH is used.
                var result = hpdOccurrence.ShowLabels ?
                    new LengthProperty(hpdOccurrence.Size_VH_RO) : new LengthProperty(hpdOccurrence.Size_VH);

                apiOccurrence.HpdAccessEnd(hpdBase);

                return result;
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        internal static void SetSize(this IOccNbLabel occ, LengthProperty value)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                var apiOccurrence = (BaseOccurrence)occ;
                var hpdBase = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var hpdOccurrence = hpdBase as IOccNLabelPoint;

                // As with the color, size can only be set while ShowLabels is off, which matches
                // the getter reading Size_VH in that state.
                if (hpdOccurrence.ShowLabels)
                {
                    throw new PropertyIsNotEnabledException("Cannot set size of label point if show labels enabled.");
                }

                var prevValue = hpdOccurrence.Size_VH;
                // The LengthProperty is turned into its value holder, which is stored directly and
                // recorded as the new value.
                var curValue = value.GetValueHolder();

                hpdOccurrence.Size_VH = curValue;

                apiOccurrence.InvokePropertyStorageCommand(hpdBase, nameof(hpdOccurrence.Size_VH), prevValue, curValue);
                apiOccurrence.HpdAccessEnd(hpdBase);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        internal static Transform2DProperty<LengthProperty> GetLabelTextPosition(this IOccNbLabel occ)
        {
            try
            {
                var apiOccurrence = (BaseOccurrence)occ;
                var hpdBase = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var hpdOccurrence = hpdBase as IOccNLabelPoint;

                if (!hpdOccurrence.ShowLabels)
                {
                    throw new PropertyIsNotEnabledException("Cannot get label text position if show labels disabled.");
                }

                // TextCenter_VH is indexed as a two-element holder, with element 0 as the first
                // component and element 1 as the second.
                var curValue = hpdOccurrence.TextCenter_VH;

                var result = new Transform2DProperty<LengthProperty>(new LengthProperty(curValue[0]),
                    new LengthProperty(curValue[1]));

                apiOccurrence.HpdAccessEnd(hpdBase);

                return result;
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        internal static void SetLabelTextPosition(this IOccNbLabel occ, Transform2DProperty<LengthProperty> labelPosition)
        {
            try
            {
                // This cast is to BaseNbOccurrence because that type provides
                // Invoke2DTranslateCommand, which the other methods don't need.
                var apiOccurrence = (BaseNbOccurrence)occ;
                var hpdBase = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var hpdOccurrence = hpdBase as IOccNLabelPoint;

                if (!hpdOccurrence.ShowLabels)
                {
                    throw new PropertyIsNotEnabledException("Cannot set label text position if show labels disabled.");
                }

                // No direct assignment is made here; the translate command receives the value
                // holders of both components and the property name TextCenter_VH.
                apiOccurrence.Invoke2DTranslateCommand(hpdBase, labelPosition.GetValueHolderList(), nameof(hpdOccurrence.TextCenter_VH));
                apiOccurrence.HpdAccessEnd(hpdBase);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }
}
