using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using System;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.API.Common {
    /// <summary>
    /// Extension members that read and change label, size and corner properties of 2D drawing
    /// occurrences. Every member brackets its work between HpdAccessBegin and HpdAccessEnd and
    /// sends any exception through ExceptionResolver, so callers only see resolved API exceptions.
    /// </summary>
    internal static class Occ2DPropertyExtension {
        /// <summary>
        /// Gets the font of given raster occurrence.
        /// </summary>
        /// <returns>The font of this raster occurrence.</returns>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static ApiFont GetFont(this IOccRaster occurrence) {
            // If anything between HpdAccessBegin and HpdAccessEnd throws, HpdAccessEnd is skipped
            // and the catch only converts the exception.
            try {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;

                // The "as" cast yields null when the occurrence is not an OccNRaster, and the next
                // line then throws; the catch block resolves that exception like any other.
                OccNRaster hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNRaster;

                FlexFont font = hpdOccurrence.LabelFontUI;

                // The result is built before HpdAccessEnd so that the font is read while access to
                // the occurrence is still held.
                ApiFont result = new ApiFont(font.GetFont());
                apiOccurrence.HpdAccessEnd(hpdOccurrence);

                return result;
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the font of given raster occurrence.
        /// </summary>
        /// <param name="value">The font.</param>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static void SetFont(this IOccRaster occurrence, ApiFont value) {
            // Setters follow a fixed order: begin access, capture the old value, assign the new
            // one, record the change, then end access.
            try {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;

                OccNRaster hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNRaster;

                // The old font is captured before the assignment because the storage command needs
                // both the previous and the new value.
                FlexFont oldFont = hpdOccurrence.LabelFontUI;
                FlexFont newFont = value.ToHpd();

                hpdOccurrence.LabelFontUI = newFont;
                
                // The property is assigned directly and then recorded through the storage command
                // with the old and new values. The name passed must match the property name, hence
                // nameof.
                apiOccurrence.InvokePropertyStorageCommand(hpdOccurrence, nameof(OccNRaster.LabelFontUI), oldFont, newFont);

                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the description of given raster occurrence.
        /// </summary>
        /// <returns>The description of this raster occurrence.</returns>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static ApiRasterLabelType GetDescription(this IOccRaster occurrence) {
            try {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;

                OccNRaster hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNRaster;

                // The stored LabelDescriptor is reduced to its LABEL_TYPE, which is returned as
                // ApiRasterLabelType through a conversion not shown here.
                LabelDescriptor.LABEL_TYPE result = hpdOccurrence.LabelType_UI.LabelType;
                apiOccurrence.HpdAccessEnd(hpdOccurrence);

                return (ApiRasterLabelType)result;
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the description of given raster occurrence.
        /// </summary>
        /// <param name="value">The label type.</param>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static void SetDescription(this IOccRaster occurrence, ApiRasterLabelType value) {
            try {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;

                OccNRaster hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNRaster;

                var oldDescription = hpdOccurrence.LabelType_UI;
                // A new descriptor is created rather than the stored one being changed, so the
                // recorded old value stays distinct from the new one.
                var newDescription = new LabelDescriptor((LabelDescriptor.LABEL_TYPE)value);

                hpdOccurrence.LabelType_UI = newDescription;
                
                apiOccurrence.InvokePropertyStorageCommand(hpdOccurrence, nameof(OccNRaster.LabelType_UI), oldDescription, newDescription);

                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the label horizontal location of given raster occurrence.
        /// </summary>
        /// <returns>The horizontal location of raster label.</returns>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static ApiTextHorizontalAlign GetLabelHorizontalLocation(
            this IOccRaster occurrence) {
            try {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;

                OccNRaster hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNRaster;

                // Only the horizontal part of the combined alignment is returned; the vertical
                // part is read by GetLabelVerticalLocation.
                TxtHLocation result = hpdOccurrence.LabelAlign_UI.HLocation;
                apiOccurrence.HpdAccessEnd(hpdOccurrence);

                return (QUADATO.Harness.API.Common.Enums.ApiTextHorizontalAlign)result;
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the label horizontal location of given raster occurrence.
        /// </summary>
        /// <param name="value">The location.</param>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static void SetLabelHorizontalLocation(
            this IOccRaster occurrence, ApiTextHorizontalAlign value) {
            try {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;

                OccNRaster hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNRaster;

                FlexLocation oldLocation = hpdOccurrence.LabelAlign_UI;
                // Alignment is stored as one horizontal and vertical pair, so the current vertical
                // part is carried over. Only the horizontal part changes; for example, a label
                // aligned (Left, Top) set to Center becomes (Center, Top).
                FlexLocation newLocation = new FlexLocation ((QUADATO.Harness.MathLib.Styling.TxtHLocation)value, oldLocation.VLocation);

                hpdOccurrence.LabelAlign_UI = newLocation;
               
                apiOccurrence.InvokePropertyStorageCommand(hpdOccurrence, nameof(OccNRaster.LabelAlign_UI), oldLocation, newLocation);

                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the label vertical location of given raster occurrence.
        /// </summary>
        /// <returns>The vertical location of raster label.</returns>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static ApiTextVerticalAlign GetLabelVerticalLocation(
            this IOccRaster occurrence) {
            try {
                // Retrieve the hpd occurrence
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;

                OccNRaster hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNRaster;

                TxtVLocation result = hpdOccurrence.LabelAlign_UI.VLocation;
                apiOccurrence.HpdAccessEnd(hpdOccurrence);

                return (QUADATO.Harness.API.Common.Enums.ApiTextVerticalAlign)result;
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the label vertical location of given raster occurrence.
        /// </summary>
        /// <param name="value">The vertical location.</param>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static void SetLabelVerticalLocation(
            this IOccRaster occurrence, ApiTextVerticalAlign value) {
            try {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;

                OccNRaster hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNRaster;

                FlexLocation oldLocation = hpdOccurrence.LabelAlign_UI;
                // The current horizontal part is kept, so only the vertical half of the pair
                // changes.
                FlexLocation newLocation = new FlexLocation(oldLocation.HLocation, (QUADATO.Harness.MathLib.Styling.TxtVLocation)value);

                hpdOccurrence.LabelAlign_UI = newLocation;

                apiOccurrence.InvokePropertyStorageCommand(hpdOccurrence, nameof(OccNRaster.LabelAlign_UI), oldLocation, newLocation);

                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the size of given raster occurrence.
        /// </summary>
        /// <returns>The size of this raster occurrence.</returns>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static Transform2DProperty<LengthProperty> GetSize(this IOccRaster occurrence) {
            try {
                BaseOccurrence apiOccurrence = (BaseOccurrence)occurrence;

                OccNRaster hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNRaster;

                // Index 0 is read as the first axis and index 1 as the second; the list is
                // expected to hold at least two entries.
                ValueHolderList vhp = hpdOccurrence.Size_VH;

                Transform2DProperty<LengthProperty> result = new Transform2DProperty<LengthProperty>(
                    new LengthProperty(vhp[0]),
                    new LengthProperty(vhp[1])
                );

                apiOccurrence.HpdAccessEnd(hpdOccurrence);

                return result;
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the size of given raster occurrence.
        /// </summary>
        /// <param name="value">The raster occurrence size.</param>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static void SetSize(this IOccRaster occurrence, Transform2DProperty<LengthProperty> value) {
            try {
                // The cast here is to Base2DOccurrence rather than BaseOccurrence, because the 2D
                // translate command is defined on that type. A raster that is not a
                // Base2DOccurrence fails at this cast.
                Base2DOccurrence apiOccurrence = (Base2DOccurrence)occurrence;

                OccNRaster hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNRaster;

                // Size is changed through the 2D translate command, not by direct assignment with
                // InvokePropertyStorageCommand.
                apiOccurrence.Invoke2DTranslateCommand(hpdOccurrence, value.GetValueHolderList(), nameof(OccNRaster.Size_VH));

                apiOccurrence.HpdAccessEnd(hpdOccurrence);
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the top-left corner's 2D position of image.
        /// </summary>
        /// <returns>position of top-left corner.</returns>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static Transform2DProperty<LengthProperty> GetPositionTopLeftCorner(this I2DImage image) {
            try {
                BaseOccurrence baseOccurrence = (BaseOccurrence)image;

                OccNImage hpdOccurrence = baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNImage;

                // Point1_VH is read as the top-left corner. Point2 to Point4 go clockwise:
                // top-right, bottom-right, bottom-left.
                ValueHolderList vhp = hpdOccurrence.Point1_VH;

                Transform2DProperty<LengthProperty> result = new Transform2DProperty<LengthProperty>(
                    new LengthProperty(vhp[0]),
                    new LengthProperty(vhp[1])
                );

                baseOccurrence.HpdAccessEnd(hpdOccurrence);

                return result;
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the top-left corner's 2D position of image.
        /// </summary>
        /// <param name="value">position.</param>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static void SetPositionTopLeftCorner(this I2DImage occurrence, Transform2DProperty<LengthProperty> value) {
            try {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence)occurrence;

                OccNImage hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNImage;

                // Corner moves go through SetCornerPosition, which needs the image's renderable;
                // an image without a layer renderable throws OperationFailedException.
                try {
                    SetCornerPosition(hpdOccurrence, apiOccurrence, nameof(OccNImage.Point1_VH), value);
                }
                finally {
                    apiOccurrence.HpdAccessEnd(hpdOccurrence);
                }
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the top-right corner's 2D position of image.
        /// </summary>
        /// <returns>The 2D location.</returns>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static Transform2DProperty<LengthProperty> GetPositionTopRightCorner(this I2DImage image) {
            try {
                BaseOccurrence baseOccurrence = (BaseOccurrence)image;

                OccNImage hpdOccurrence = baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNImage;

                ValueHolderList vhp = hpdOccurrence.Point2_VH;

                Transform2DProperty<LengthProperty> result = new Transform2DProperty<LengthProperty>(
                    new LengthProperty(vhp[0]),
                    new LengthProperty(vhp[1])
                );

                baseOccurrence.HpdAccessEnd(hpdOccurrence);

                return result;
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the top-right corner's 2D position of image.
        /// </summary>
        /// <param name="occurrence">Represents an image occurrence.</param>
        /// <param name="value">position.</param>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static void SetPositionTopRightCorner(this I2DImage occurrence, Transform2DProperty<LengthProperty> value) {
            try {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence)occurrence;

                OccNImage hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNImage;

                try {
                    SetCornerPosition(hpdOccurrence, apiOccurrence, nameof(OccNImage.Point2_VH), value);
                }
                finally {
                    apiOccurrence.HpdAccessEnd(hpdOccurrence);
                }
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the bottom-right corner's 2D position of image.
        /// </summary>
        /// <returns>The position of bottom right corner.</returns>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static Transform2DProperty<LengthProperty> GetPositionBottomRightCorner(this I2DImage image) {
            try {
                BaseOccurrence baseOccurrence = (BaseOccurrence)image;

                OccNImage hpdOccurrence = baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNImage;

                // Point3_VH is read as the bottom-right corner, diagonally opposite Point1_VH.
                ValueHolderList vhp = hpdOccurrence.Point3_VH;

                Transform2DProperty<LengthProperty> result = new Transform2DProperty<LengthProperty>(
                    new LengthProperty(vhp[0]),
                    new LengthProperty(vhp[1])
                );

                baseOccurrence.HpdAccessEnd(hpdOccurrence);

                return result;
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the bottom-right corner's 2D position of image.
        /// </summary>
        /// <param name="value">position.</param>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static void SetPositionBottomRightCorner(this I2DImage occurrence, Transform2DProperty<LengthProperty> value) {
            try {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence)occurrence;

                OccNImage hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNImage;

                try {
                    SetCornerPosition(hpdOccurrence, apiOccurrence, nameof(OccNImage.Point3_VH), value);
                }
                finally {
                    apiOccurrence.HpdAccessEnd(hpdOccurrence);
                }
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the bottom-left corner's 2D position of image.
        /// </summary>
        /// <returns>The position of bottom left corner.</returns>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static Transform2DProperty<LengthProperty> GetPositionBottomLeftCorner(this I2DImage image) {
            try {
                BaseOccurrence baseOccurrence = (BaseOccurrence)image;

                OccNImage hpdOccurrence = baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNImage;

                ValueHolderList vhp = hpdOccurrence.Point4_VH;

                Transform2DProperty<LengthProperty> result = new Transform2DProperty<LengthProperty>(
                    new LengthProperty(vhp[0]),
                    new LengthProperty(vhp[1])
                );

                baseOccurrence.HpdAccessEnd(hpdOccurrence);

                return result;
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the bottom-left corner's 2D position of image.
        /// </summary>
        /// <param name="occurrence">Represents an image occurrence.</param>
        /// <param name="value">position.</param>
        /// <exception cref="ApiException{WrongPropertyDataReaderAccessMode}">
        ///     Thrown when this occurrence doesn't hold the requested data.
        /// </exception>
        /// <exception cref="ApiException{WrongOccurrenceDataAccessMode}">
        ///     Thrown when this occurrence's data is locked by another plugin.
        /// </exception>
        internal static void SetPositionBottomLeftCorner(this I2DImage occurrence, Transform2DProperty<LengthProperty> value) {
            try {
                Base2DOccurrence apiOccurrence = (Base2DOccurrence)occurrence;

                OccNImage hpdOccurrence = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNImage;

                try {
                    SetCornerPosition(hpdOccurrence, apiOccurrence, nameof(OccNImage.Point4_VH), value);
                }
                finally {
                    apiOccurrence.HpdAccessEnd(hpdOccurrence);
                }
            }
            catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the given corner's 2D position.
        /// </summary>
        /// <param name="image">The image occurrence.</param>
        /// <param name="apiOcc">The plugin-side occurrence of the image.</param>
        /// <param name="cornerPointName">The name of the corner point property.</param>
        /// <param name="value">position.</param>
        private static void SetCornerPosition(OccNImage image, Base2DOccurrence apiOcc, string cornerPointName, Transform2DProperty<LengthProperty> value) {
            // The corner move works through the image's renderable. The image must be a
            // BaseGraphOcc whose renderable is a BaseTransform2DLayerRenderable.
            BaseTransform2DLayerRenderable renderable = ((ProjectCore.Occurrences.BaseGraphOcc)image).GetRenderable() as BaseTransform2DLayerRenderable;

            if (renderable == null) {
                throw new OperationFailedException("The renderable of the image not found.");
            }

            // Grip points are shown on the renderable before the translate command runs and are
            // released by BeforeDelete afterwards; the translate command is issued between the
            // two.
            renderable.ShowGripPoints(renderable.Parent);

            apiOcc.Invoke2DTranslateCommand(image, value.GetValueHolderList(), cornerPointName);

            // BeforeDelete is not reached if the translate command throws.
            renderable.BeforeDelete();
        }
    }
}
