/*
 * Reads and writes the text and display settings of a 2D dimension occurrence by reaching the
 * project-core dimension object behind it. Every method casts the API dimension to
 * Base2DOccurrence, opens access with HpdAccessBegin(ApiDataReaderRequest.Common), reads or writes
 * one member of the returned IOccNDimension or IOccNDimensionWithLines, and then closes access
 * with HpdAccessEnd. Setters record the previous value, assign the new one, and then pass the
 * member name, old value and new value to InvokePropertyStorageCommand. Exceptions raised inside
 * the try blocks go through ExceptionResolver.ResolveAllExceptions, and the exception it returns
 * is thrown. The UserDefinedText flag gates two setters in opposite ways: SetText needs it true
 * and SetShowUnits needs it false.
 */
using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;

namespace QUADATO.Harness.API.Common
{
    internal static class Occ2DDimensionExtension
    {
        #region UserDefinedText

        /// <summary>
        /// Wraps the core IsCustomValue flag in a BooleanProperty. The same flag picks which text
        /// GetText returns and decides whether SetText or SetShowUnits may run.
        /// </summary>
        internal static BooleanProperty GetUserDefinedText(this I2DDimension dimension)
        {
            BooleanProperty result;

            try
            {
                // If the dimension is not a Base2DOccurrence, this cast throws
                // InvalidCastException, and the catch below translates it like any other error.
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimension;
                result = new BooleanProperty(hpdDimension.IsCustomValue);

                // Access ends only after the value has been copied into the result. This ordering
                // is the same in every getter here.
                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                // The resolver's return value is what gets thrown, so callers see whatever
                // exception type it maps the original to, not necessarily the original type.
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }

            return result;
        }

        /// <summary>
        /// The inner try/finally ends access even when the unboxing, the assignment or the storage
        /// command throws. The outer catch then translates the exception.
        /// </summary>
        internal static void SetUserDefinedText(this I2DDimension dimension, BooleanProperty value)
        {
            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimension;
                try
                {
                    var oldValue = hpdDimension.IsCustomValue;
                    // This unboxing cast throws if value.Value is not a boxed bool. Because it
                    // sits inside the inner try, access is still ended before the resolver runs.
                    var newValue = (bool)value.Value;

                    hpdDimension.IsCustomValue = newValue;

                    // This call runs after the assignment, so the core object already holds
                    // newValue. The storage layer receives both values together with the member's
                    // name.
                    tmp.InvokePropertyStorageCommand(hpdDimension as BaseOccurrence, nameof(hpdDimension.IsCustomValue), oldValue, newValue);
                }
                finally
                {
                    tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
                }
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }
        }

        #endregion  

        #region Text

        /// <summary>
        /// Chooses between two core members. When IsCustomValue is true, it returns the editable
        /// TextUI; otherwise it returns TextUI_RO. For example, with the flag false, a caller sees
        /// TextUI_RO even if TextUI still holds an earlier custom string.
        /// </summary>
        internal static TextProperty GetText(this I2DDimension dimension)
        {
            TextProperty result;

            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimension;

                result = new TextProperty(hpdDimension.IsCustomValue ? hpdDimension.TextUI : hpdDimension.TextUI_RO);

                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }

            return result;
        }

        /// <summary>
        /// The guard reads the dimension's own UserDefinedText property before access begins and
        /// outside the try. Its PropertyIsNotEnabledException therefore reaches the caller without
        /// going through the resolver.
        /// </summary>
        internal static void SetText(this I2DDimension dimension, TextProperty value)
        {
            if (!dimension.UserDefinedText)
                throw new PropertyIsNotEnabledException("You are not allowed to change the text if the 'UserDefinedText' property is set to False.", null);

            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimension;

                // The old value comes from TextUI, which is the member GetText returns while the
                // custom flag is set.
                var oldValue = hpdDimension.TextUI;
                var newValue = (string)value.Value;
                
                hpdDimension.TextUI = newValue;

                tmp.InvokePropertyStorageCommand(hpdDimension as BaseOccurrence, nameof(hpdDimension.TextUI), oldValue, newValue);

                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }
        }

        #endregion

        #region Prefix

        /// <summary>
        /// Returns the core TextPrefix as a TextProperty, without any dependence on the custom-text
        /// flag.
        /// </summary>
        internal static TextProperty GetPrefix(this I2DDimension dimension)
        {
            TextProperty result;

            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimension;

                result = new TextProperty(hpdDimension.TextPrefix);

                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }

            return result;
        }

        /// <summary>
        /// Unlike SetText, this has no UserDefinedText guard, so the prefix can change in either
        /// text mode.
        /// </summary>
        internal static void SetPrefix(this I2DDimension dimension, TextProperty value)
        {
            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimension;

                var oldValue = hpdDimension.TextPrefix;
                // This cast throws if value.Value is not a string; a null reference passes through
                // as a null prefix.
                var newValue = (string)value.Value;

                hpdDimension.TextPrefix = newValue;

                tmp.InvokePropertyStorageCommand(hpdDimension as BaseOccurrence, nameof(hpdDimension.TextPrefix), oldValue, newValue);

                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }
        }

        #endregion

        #region Suffix

        /// <summary>
        /// Returns the core TextSuffix as a TextProperty, mirroring GetPrefix.
        /// </summary>
        internal static TextProperty GetSuffix(this I2DDimension dimension)
        {
            TextProperty result;

            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimension;

                result = new TextProperty(hpdDimension.TextSuffix);
                
                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }

            return result;
        }

        /// <summary>
        /// Like SetPrefix, this has no mode guard. It follows the same sequence: capture the old
        /// value, assign, issue the storage command, end access.
        /// </summary>
        internal static void SetSuffix(this I2DDimension dimension, TextProperty value)
        {
            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimension;

                var oldValue = hpdDimension.TextSuffix;
                var newValue = (string)value.Value;

                hpdDimension.TextSuffix = newValue;

                tmp.InvokePropertyStorageCommand(hpdDimension as BaseOccurrence, nameof(hpdDimension.TextSuffix), oldValue, newValue);

                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }
        }

        #endregion

        #region ShowUnits

        /// <summary>
        /// Reads the core ShowUnits flag; the getter is allowed whatever the UserDefinedText state
        /// is.
        /// </summary>
        internal static BooleanProperty GetShowUnits(this I2DDimension dimension)
        {
            BooleanProperty result;

            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimension;

                result = new BooleanProperty(hpdDimension.ShowUnits);

                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }

            return result;
        }

        internal static void SetShowUnits(this I2DDimension dimension, BooleanProperty value)
        {
            // This is the inverse of SetText's guard: units can be toggled only while the text is
            // not user-defined. The exception is thrown before any access begins and bypasses the
            // resolver.
            if (dimension.UserDefinedText)
                throw new PropertyIsNotEnabledException("ShowUnits' property is not enabled for UserDefinedText.", null);

            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimension;
                var oldValue = hpdDimension.ShowUnits;
                var newValue = (bool)value.Value;

                hpdDimension.ShowUnits = newValue;

                tmp.InvokePropertyStorageCommand(hpdDimension as BaseOccurrence, nameof(hpdDimension.ShowUnits), oldValue, newValue);

                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }
        }

        #endregion

        #region ShowLines

        /// <summary>
        /// Extends I2DDimensionWithLines rather than I2DDimension and casts the core object to
        /// IOccNDimensionWithLines, since ShowLines lives on that interface.
        /// </summary>
        internal static BooleanProperty GetShowLines(this I2DDimensionWithLines dimension)
        {
            BooleanProperty result;

            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimensionWithLines;

                result = new BooleanProperty(hpdDimension.ShowLines);

                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }

            return result;
        }

        /// <summary>
        /// Writes ShowLines with no UserDefinedText check, following the same capture, assign,
        /// store and end-access sequence as the other setters.
        /// </summary>
        internal static void SetShowLines(this I2DDimensionWithLines dimension, BooleanProperty value)
        {
            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimensionWithLines;
                var oldValue = hpdDimension.ShowLines;
                var newValue = (bool)value.Value;

                hpdDimension.ShowLines = newValue;

                tmp.InvokePropertyStorageCommand(hpdDimension as BaseOccurrence, nameof(hpdDimension.ShowLines), oldValue, newValue);

                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }
        }

        #endregion

        #region Font

        /// <summary>
        /// Copies the core font into a new ApiFont and subscribes to its PropertyChanged event.
        /// Later edits on the returned object are then written back to the dimension, and each
        /// GetFont call produces a separately subscribed instance.
        /// </summary>
        internal static ApiFont GetFont(this I2DDimension dimension)
        {
            ApiFont result;

            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimension;

                result = new ApiFont(hpdDimension.FontUI.GetFont());
                // The handler passes the sender, so every property change writes the whole font
                // back through SetFont. Each such write opens its own access and issues its own
                // storage command.
                result.PropertyChanged += (sender, e) => SetFont(dimension, sender as ApiFont);

                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }

            return result;
        }

        /// <summary>
        /// The ApiFont is converted with ToHpd before assignment. The FontUI held before assignment
        /// is passed as the old value.
        /// </summary>
        internal static void SetFont(this I2DDimension dimension, ApiFont value)
        {
            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimension;

                var oldValue = hpdDimension.FontUI;
                var newValue = value.ToHpd();

                hpdDimension.FontUI = newValue;

                tmp.InvokePropertyStorageCommand(hpdDimension as BaseOccurrence, nameof(hpdDimension.FontUI), oldValue, newValue);

                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }
        }

        #endregion

        #region Value

        /// <summary>
        /// Returns the text the core dimension reports through GetShownText, wrapped in a
        /// TextProperty. No setter exists for this property in this class.
        /// </summary>
        internal static TextProperty GetValue(this I2DDimension dimension)
        {
            TextProperty result;

            try
            {
                var tmp = (Base2DOccurrence)dimension;
                var hpdDimension = tmp.HpdAccessBegin(ApiDataReaderRequest.Common) as IOccNDimension;

                result = new TextProperty(hpdDimension.GetShownText());

                tmp.HpdAccessEnd(hpdDimension as BaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }

            return result;
        }

        #endregion
    }
}
