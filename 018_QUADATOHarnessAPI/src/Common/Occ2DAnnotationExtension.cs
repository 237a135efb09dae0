using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;

namespace QUADATO.Harness.API.Common
{
   /// <summary>
   /// This class is extension for classes that implement IOcc2DAnnotation.
   /// </summary>
   internal static class Occ2DAnnotationExtension
   {
      /// <summary>
      /// Extension to GetTextPosition method. The method retrieves text position.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the
      /// GitOcc2DAnnotation interface.</param>
      /// <returns>Text position.</returns>
      /// <exception cref="ExceptionQuadatoHarness">Unable to get text position.</exception>
      internal static Transform2DProperty<LengthProperty> GetTextPosition(this IBase2DAnnotation occ)
      {
         try
         {
            // A cast that fails makes baseOcc null, so the next call fails. That failure is then
            // translated by ExceptionResolver like any other.
            var baseOcc = occ as BaseOccurrence;
            var occAnnotation = baseOcc.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            var valuesPosition = occAnnotation.TextPosition_VH;
            // The position is copied into new properties before access ends. Index 0 is the first
            // coordinate and index 1 the second.
            var position = new Transform2DProperty<LengthProperty>(new LengthProperty(valuesPosition[0]), new LengthProperty(valuesPosition[1]));
            baseOcc.HpdAccessEnd(occAnnotation);
            return position;
         }
         catch (Exception ex)
         {
            // Every failure, including argument errors raised inside the try, leaves through
            // ExceptionResolver as the API's exception types.
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetTextPosition method. The method sets text position.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the GitOcc2DAnnotation interface.</param>
      /// <param name="value">New value of text position.</param>
      /// <exception cref="ArgumentException">Null argument.</exception>
      /// <exception cref="ExceptionQuadatoHarness">Unable to set text position.</exception>
      internal static void SetTextPosition(this IBase2DAnnotation occ, Transform2DProperty<LengthProperty> value)
      {
         try
         {
            // Validation runs before access begins, so a null value throws before the occurrence
            // is touched.
            Validations.ValidateNonNullArguments(() => new[] { value });

            var api2DOccurrence = occ as BaseOccurrence;
            var occAnnotation = api2DOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            var renderable = occAnnotation.GetRenderable() as BaseTransform2DLayerRenderable;

            // The renderable is null when the annotation's renderable is not a
            // BaseTransform2DLayerRenderable. In that case no translation is attempted.
            if (renderable == null)
            {
               throw new OperationFailedException("The renderable of the image not found.");
            }

            // Grip points are shown on the parent before the translate command runs, and
            // BeforeDelete releases the renderable right after it. Keep this pairing around the
            // command.
            renderable.ShowGripPoints(renderable.Parent);

            (occ as Base2DOccurrence).Invoke2DTranslateCommand(occAnnotation, value.GetValueHolderList(), nameof(OccNAnnotation.TextPosition_VH));

            renderable.BeforeDelete();

            api2DOccurrence.HpdAccessEnd(occAnnotation);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetFont method. The method retrieves the font of
      /// annotation text.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the
      /// GitOcc2DAnnotation interface.</param>
      /// <returns>Font of annotation text.</returns>
      /// <exception cref="ExceptionQuadatoHarness">Unable to get font of annotation text.</exception>
      internal static ApiFont GetFont(this IBase2DAnnotation occ)
      {
         try
         {
            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            var font = new ApiFont(occAnnotation.FontUI.GetFont());

            // Editing the returned font raises PropertyChanged, which pushes the whole font back
            // through FontInternal. Changes to the returned object therefore reach the annotation.
            font.PropertyChanged += (sender, e) => (occ as IBase2DAnnotationInternal).FontInternal = sender as ApiFont;

            occApi.HpdAccessEnd(occAnnotation);

            return font;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetFont method. The method sets the font of annotation
      /// text.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the GitOcc2DAnnotation interface.</param>
      /// <param name="value">New font of annotation text.</param>
      /// <exception cref="ExceptionQuadatoHarness">Unable to set the font of annotation text.</exception>
      internal static void SetFont(this IBase2DAnnotation occ, ApiFont value)
      {
         try
         {
            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            var oldFont = occAnnotation.FontUI;
            var newFont = value.ToHpd();
            // The new value is written first, and the command then receives the old and new values
            // so the change can be undone.
            occAnnotation.FontUI = newFont;
            occApi.InvokePropertyStorageCommand(occAnnotation, nameof(OccNAnnotation.FontUI), oldFont, newFont);
            occApi.HpdAccessEnd(occAnnotation);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetLineSpacing method. The method retrieves annotation
      /// line-to-line distance.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the
      /// GitOcc2DAnnotation interface.</param>
      /// <returns>Annotation line-to-line distance.</returns>
      /// <exception cref="ExceptionQuadatoHarness">Unable to get annotation line-to-line distance.</exception>
      internal static DecimalProperty GetLineSpacing(this IBase2DAnnotation occ)
      {
         try
         {
            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            // The spacing is copied into a new DecimalProperty before access ends, so the caller
            // does not hold the stored object.
            var benchmark = new DecimalProperty(occAnnotation.LineSpacingUI.Spacing);
            occApi.HpdAccessEnd(occAnnotation);
            return benchmark;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetLineSpacing method. The method sets annotation
      /// line-to-line distance.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the GitOcc2DAnnotation interface.</param>
      /// <param name="value">New value of annotation line-to-line distance.</param>
      /// <exception cref="ArgumentException">Null argument.</exception>
      /// <exception cref="ArgumentException">Range exceed.</exception>
      /// <exception cref="ExceptionQuadatoHarness">Unable to set annotation line-to-line distance.</exception>
      internal static void SetLineSpacing(this IBase2DAnnotation occ, DecimalProperty value)
      {
         try
         {
            Validations.ValidateNonNullArguments(() => new[] { value });
            // Only negative spacing is an error. Zero passes this check.
            if ((double)value.Value < 0)
            {
               throw new ArgumentException("LineSpacing cannot be less than 0.");
            }

            // Values above the limit are clamped instead of rejected. For example, 12000 is stored
            // as 9999, while 0 is accepted unchanged.
            double limit = 9999;
            if ((double)value.Value > limit)
            {
               value = new DecimalProperty(limit);   // set to limit value if bigger than limit
            }

            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            var oldSpacing = occAnnotation.LineSpacingUI;
            // The spacing is stored as float, so decimal values lose precision beyond float range.
            // For example, 0.1 becomes roughly 0.100000001.
            var newSpacing = new FlexSpacing((float)value.Value);
            occAnnotation.LineSpacingUI = newSpacing;
            // The old spacing object is captured before the assignment, so undo restores the exact
            // previous value.
            occApi.InvokePropertyStorageCommand(occAnnotation, nameof(OccNAnnotation.LineSpacingUI), oldSpacing, newSpacing);
            occApi.HpdAccessEnd(occAnnotation);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetSymbolShape method. The method retrieves end symbol.
      /// shape.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the
      /// GitOcc2DAnnotation interface.</param>
      /// <returns>Value of end symbol shape.</returns>
      /// <exception cref="ExceptionQuadatoHarness">Unable to get end symbol.</exception>
      internal static ApiEndSymbolType GetSymbolShape(this IBase2DAnnotation occ)
      {
         try
         {
            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            // The end type is read before access ends and returned by value.
            var symbolShape = occAnnotation.EndSettings.EndType;
            occApi.HpdAccessEnd(occAnnotation);
            return (QUADATO.Harness.API.Common.Enums.ApiEndSymbolType)symbolShape;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetSymbolShape method. The method sets end symbol shape.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation of some object that implements the GitOcc2DAnnotation interface.</param>
      /// <param name="value">New value of end symbol shape.</param>
      /// <exception cref="ExceptionQuadatoHarness">Unable to set end symbol shape.</exception>
      internal static void SetSymbolShape(this IBase2DAnnotation occ, ApiEndSymbolType value)
      {
         try
         {
            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            var oldEndSettings = occAnnotation.EndSettings;
            var newEndSettings = oldEndSettings;   // new version would not be stored if we store the same object
            newEndSettings.EndType = (QUADATO.Harness.Core.AnnotationEndType)value;
            occAnnotation.EndSettings = newEndSettings;
            // The old and new end settings are passed to the command for undo. The end type is the
            // only field that changes.
            occApi.InvokePropertyStorageCommand(occAnnotation, nameof(OccNAnnotation.EndSettings), oldEndSettings, newEndSettings);
            occApi.HpdAccessEnd(occAnnotation);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetSymbolShapeSize method. The method retrieves end symbol
      /// shape size.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the
      /// GitOcc2DAnnotation interface.</param>
      /// <returns>Value of end symbol shape size.</returns>
      /// <exception cref="ExceptionQuadatoHarness">Unable to get end symbol shape size.</exception>
      internal static LengthProperty GetSymbolShapeSize(this IBase2DAnnotation occ)
      {
         try
         {
            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            // The size is wrapped in a new LengthProperty before access ends.
            var size = new LengthProperty(occAnnotation.EndSettings.EndSizeVH);
            occApi.HpdAccessEnd(occAnnotation);
            return size;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetSymbolShapeSize method. The method sets end symbol shape
      /// size.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the GitOcc2DAnnotation interface.</param>
      /// <param name="value">New value of end symbol shape size.</param>
      /// <exception cref="ArgumentException">Null argument.</exception>
      /// <exception cref="ExceptionQuadatoHarness">Unable to set end symbol shape size.</exception>
      internal static void SetSymbolShapeSize(this IBase2DAnnotation occ, LengthProperty value)
      {
         try
         {
            Validations.ValidateNonNullArguments(() => new[] { value });
            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            var oldEndSettings = occAnnotation.EndSettings;
            var newEndSettings = occAnnotation.EndSettings;   // new version would not be stored if we store the same object
            // Only the size changes. The end type and other settings are kept from the current
            // EndSettings.
            newEndSettings.EndSizeVH = value.GetValueHolder();
            occAnnotation.EndSettings = newEndSettings;
            occApi.InvokePropertyStorageCommand(occAnnotation, nameof(OccNAnnotation.EndSettings), oldEndSettings, newEndSettings);
            occApi.HpdAccessEnd(occAnnotation);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetTextBox method. The method retrieves text box shape
      /// and size.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the
      /// GitOcc2DAnnotation interface.</param>
      /// <returns>Value of text box border type.</returns>
      /// <exception cref="ExceptionQuadatoHarness">Unable to get text box.</exception>
      internal static ApiBorderType GetTextBox(this IBase2DAnnotation occ)
      {
         try
         {
            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            // This returns only the frame type. Visibility is read through GetTextBoxVisible.
            var borderType = occAnnotation.FrameSettings.FrameType;
            occApi.HpdAccessEnd(occAnnotation);
            return (QUADATO.Harness.API.Common.Enums.ApiBorderType)borderType;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetTextBox method. The method sets text box shape and size.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the GitOcc2DAnnotation interface.</param>
      /// <param name="value">New value of text box border type.</param>
      /// <exception cref="ExceptionQuadatoHarness">Unable to set text box.</exception>
      internal static void SetTextBox(this IBase2DAnnotation occ, ApiBorderType value)
      {
         try
         {
            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            var oldFrameSettings = occAnnotation.FrameSettings;
            var newFrameSettings = oldFrameSettings;  // new version would not be stored if we store the same object
            // Only the frame type changes. Visibility is kept from the current FrameSettings.
            newFrameSettings.FrameType = (QUADATO.Harness.Core.AnnotationFrameType)value;
            occAnnotation.FrameSettings = newFrameSettings;
            occApi.InvokePropertyStorageCommand(occAnnotation, nameof(OccNAnnotation.FrameSettings), oldFrameSettings, newFrameSettings);
            occApi.HpdAccessEnd(occAnnotation);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetTextBoxVisible method. The method retrieves box
      /// visibility.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the
      /// GitOcc2DAnnotation interface.</param>
      /// <returns>Information if the box is visible.</returns>
      /// <exception cref="ExceptionQuadatoHarness">Unable to get box visibility.</exception>
      internal static BooleanProperty GetTextBoxVisible(this IBase2DAnnotation occ)
      {
         try
         {
            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            var visibility = new BooleanProperty(occAnnotation.FrameSettings.FrameVisible);
            occApi.HpdAccessEnd(occAnnotation);
            return visibility;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetTextBoxVisible method. The method sets box visibility.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the GitOcc2DAnnotation interface.</param>
      /// <param name="value">New value of text box visibility.</param>
      /// <exception cref="ArgumentException">Null argument.</exception>
      /// <exception cref="ExceptionQuadatoHarness">Unable to set text box visibility.</exception>
      internal static void SetTextBoxVisible(this IBase2DAnnotation occ, BooleanProperty value)
      {
         try
         {
            Validations.ValidateNonNullArguments(() => new[] { value });

            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            var oldFrameSettings = occAnnotation.FrameSettings;
            var newFrameSettings = occAnnotation.FrameSettings;  // new version would not be stored if we store the same object
            // The cast expects value.Value to hold a bool. Only the visibility flag changes.
            newFrameSettings.FrameVisible = (bool)value.Value;
            occAnnotation.FrameSettings = newFrameSettings;
            occApi.InvokePropertyStorageCommand(occAnnotation, nameof(OccNAnnotation.FrameSettings), oldFrameSettings, newFrameSettings);
            occApi.HpdAccessEnd(occAnnotation);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetScale method. The method retrieves annotation scale
      /// factor.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the
      /// OccAnnotation interface.</param>
      /// <returns>Value of annotation scale factor.</returns>
      /// <exception cref="ExceptionQuadatoHarness">Unable to get annotation scale factor.</exception>
      internal static DecimalProperty GetScale(this IOcc2DAnnotation occ)
      {
         try
         {
            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            // The scale is wrapped in a new DecimalProperty before access ends.
            var value = new DecimalProperty(occAnnotation.Scale_VH);
            occApi.HpdAccessEnd(occAnnotation);
            return value;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetScale method. The method sets annotation scale factor.
      /// </summary>
      /// <param name="occ">GitOcc2DAnnotation or some object that implements the GitOcc2DAnnotation interface.</param>
      /// <param name="value">New value of annotation scale factor.</param>
      /// <exception cref="ArgumentException">Null argument.</exception>
      /// <exception cref="ExceptionQuadatoHarness">Unable to set annotation scale factor.</exception>
      internal static void SetScale(this IOcc2DAnnotation occ, DecimalProperty value)
      {
         try
         {
            // A null value is rejected before the annotation is accessed.
            Validations.ValidateNonNullArguments(() => new object[] { value });
            var occApi = occ as BaseOccurrence;
            var occAnnotation = occApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNAnnotation;
            var oldScale = occAnnotation.Scale_VH;
            var newScale = value.GetValueHolder();
            occAnnotation.Scale_VH = newScale;
            // The command records the old and new value holders so the scale change can be undone.
            occApi.InvokePropertyStorageCommand(occAnnotation, nameof(OccNAnnotation.Scale_VH), oldScale, newScale);
            occApi.HpdAccessEnd(occAnnotation);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }
      #region OccNBOMAnnotation
      /// <summary>
      /// Extension to GetQuantifierFont method. The method retrieves quantifier font.
      /// </summary>
      /// <returns>
      /// Quantifier font.
      /// </returns>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to get quantifier font.
      /// </exception>
      internal static ApiFont GetQuantifierFont(this IOcc2DBalloon occ)
      {
         try
         {
            // Reading the quantifier font requires both accessory flags to be true. The other
            // quantifier getters have no such check.
            if (occ.ShowAccessory == false || occ.AggregateAccessory == false)
            {
               throw new PropertyIsNotEnabledException($"Accessory must be shown and aggregate to change font of quantifiers (Set properties '{nameof(occ.ShowAccessory)}' and '{nameof(occ.AggregateAccessory)}' to True.)");
            }

            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            var font = new ApiFont(occBalloon.QuantityFont.GetFont());
            // Same write-back as for the annotation font: changing the returned font assigns it
            // through QuantifierFontInternal.
            font.PropertyChanged += (sender, e) => (occ as IOcc2DBalloonInternal).QuantifierFontInternal = sender as ApiFont;
            ocApi.HpdAccessEnd(occBalloon);
            return font;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetQuantifierFont method. The method sets quantifier font.
      /// </summary>
      /// <param name="value">New font.</param>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to set quantifier font.
      /// </exception>
      internal static void SetQuantifierFont(this IOcc2DBalloon occ, ApiFont value)
      {
         try
         {
            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            var oldQuantityFont = occBalloon.QuantityFont;
            var newQuantityFont = value.ToHpd();
            occBalloon.QuantityFont = newQuantityFont;
            ocApi.InvokePropertyStorageCommand(occBalloon, nameof(occBalloon.QuantityFont), oldQuantityFont, newQuantityFont);
            ocApi.HpdAccessEnd(occBalloon);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetQuantifierColor method. The method retrieves quantifier color.
      /// </summary>
      /// <returns>
      /// Quantifier color.
      /// </returns>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to get quantifier color.
      /// </exception>
      internal static ColorProperty GetQuantifierColor(this IOcc2DBalloon occ)
      {
         try
         {
            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            // The color is wrapped in a new ColorProperty before access ends.
            var color = new ColorProperty(occBalloon.QuantityColor);
            ocApi.HpdAccessEnd(occBalloon);
            return color;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetQuantifierColor method. The method sets quantifier color.
      /// </summary>
      /// <param name="value">New color.</param>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to set quantifier color.
      /// </exception>
      internal static void SetQuantifierColor(this IOcc2DBalloon occ, ColorProperty value)
      {
         try
         {
            // Both ShowAccessory and AggregateAccessory must be true before the color can change.
            // The flags are checked before the null check on value.
            if (occ.ShowAccessory == false || occ.AggregateAccessory == false)
            {
               throw new PropertyIsNotEnabledException($"Accessory must be shown and aggregate to change color of quantifiers (Set properties '{nameof(occ.ShowAccessory)}' and '{nameof(occ.AggregateAccessory)}' to True.)");
            }

            Validations.ValidateNonNullArguments(() => new object[] { value });
            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            var oldQuantityColor = occBalloon.QuantityColor;
            // The cast expects value.Value to hold a System.Drawing.Color.
            var newQuantityColor = new FlexColor((System.Drawing.Color)value.Value);
            occBalloon.QuantityColor = newQuantityColor;
            ocApi.InvokePropertyStorageCommand(occBalloon, nameof(occBalloon.QuantityColor), oldQuantityColor, newQuantityColor);
            ocApi.HpdAccessEnd(occBalloon);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetQuantifierTextRotation method. The method retrieves quantifier text rotation.
      /// </summary>
      /// <returns>
      /// Quantifiers text rotation.
      /// </returns>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to get quantifiers text rotation.
      /// </exception>
      internal static AngleProperty GetQuantifierTextRotation(this IOcc2DBalloon occ)
      {
         try
         {
            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            // The rotation is wrapped in a new AngleProperty before access ends.
            var textRotation = new AngleProperty(occBalloon.QuantityTextRotation);
            ocApi.HpdAccessEnd(occBalloon);
            return textRotation;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetQuantifierTextRotation method. The method sets quantifier text rotation.
      /// </summary>
      /// <param name="value">New text rotation.</param>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to set quantifier text rotation
      /// </exception>
      internal static void SetQuantifierTextRotation(this IOcc2DBalloon occ, AngleProperty value)
      {
         try
         {
            // Both accessory flags must be true before the rotation changes. This is checked
            // before value is validated.
            if (occ.ShowAccessory == false || occ.AggregateAccessory == false)
            {
               throw new PropertyIsNotEnabledException($"Accessory must be shown and aggregate to change text rotation of quantifiers (Set properties '{nameof(occ.ShowAccessory)}' and '{nameof(occ.AggregateAccessory)}' to True.)");
            }

            Validations.ValidateNonNullArguments(() => new object[] { value });
            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            var oldQuantityTextRotation = occBalloon.QuantityTextRotation;
            var newQuantityTextRotation = value.GetValueHolder();
            occBalloon.QuantityTextRotation = newQuantityTextRotation;
            ocApi.InvokePropertyStorageCommand(occBalloon, nameof(occBalloon.QuantityTextRotation), oldQuantityTextRotation, newQuantityTextRotation);
            ocApi.HpdAccessEnd(occBalloon);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetAccessoryTextBox method. The method retrieves accessory text box type.
      /// </summary>
      /// <returns>
      /// Accessory text box type.
      /// </returns>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to get accessory text type.
      /// </exception>
      internal static ApiBorderType GetAccessoryTextBox(this IOcc2DBalloon occ)
      {
         try
         {
            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            var ff = occBalloon.AccessoryFrameSettings.FrameType;
            ocApi.HpdAccessEnd(occBalloon);
            return (QUADATO.Harness.API.Common.Enums.ApiBorderType)ff;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetAccessoryTextBox method. The method sets accessory text box type.
      /// </summary>
      /// <param name="value">New type of a text box.</param>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to set accessory text type.
      /// </exception>
      internal static void SetAccessoryTextBox(this IOcc2DBalloon occ, ApiBorderType value)
      {
         try
         {
            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            var oldFrameType = occBalloon.AccessoryFrameSettings.FrameType;
            var newFrameType = value;
            occBalloon.AccessoryFrameSettings.FrameType = (QUADATO.Harness.Core.AnnotationFrameType)newFrameType;
            // The command is registered under the name "FrameType", which is what nameof yields
            // for this nested member, not "AccessoryFrameSettings".
            ocApi.InvokePropertyStorageCommand(occBalloon, nameof(occBalloon.AccessoryFrameSettings.FrameType), oldFrameType, newFrameType);
            ocApi.HpdAccessEnd(occBalloon);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetAccessoryTextBoxVisible method. The method retrieves accessory text box visibility
      /// </summary>
      /// <returns>
      /// Accessory text box visibility.
      /// </returns>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to get accessory text box visibility.
      /// </exception>
      internal static BooleanProperty GetAccessoryTextBoxVisible(this IOcc2DBalloon occ)
      {
         try
         {
            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            // This converts the stored bool into a BooleanProperty through that type's explicit
            // conversion.
            var visibil = (BooleanProperty)occBalloon.AccessoryFrameSettings.FrameVisible;
            ocApi.HpdAccessEnd(occBalloon);
            return visibil;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }


      /// <summary>
      /// Extension to SetAccessoryTextBoxVisible method. The method sets accessory text box visibility.
      /// </summary>
      /// <param name="value">New text box visibility.</param>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to set accessory text box visibility.
      /// </exception>
      internal static void SetAccessoryTextBoxVisible(this IOcc2DBalloon occ, BooleanProperty value)
      {
         try
         {
            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            var oldFrameVisibility = (BooleanProperty)occBalloon.AccessoryFrameSettings.FrameVisible;
            var newFrameVisibility = value;
            occBalloon.AccessoryFrameSettings.FrameVisible = (bool)newFrameVisibility;
            // The name given to the command is "FrameVisible". The old and new values are passed
            // as BooleanProperty, while the stored field is a plain bool.
            ocApi.InvokePropertyStorageCommand(occBalloon, nameof(occBalloon.AccessoryFrameSettings.FrameVisible), oldFrameVisibility, newFrameVisibility);
            ocApi.HpdAccessEnd(occBalloon);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetAccessoryAnnotationPositions method. The method retrieves accessory annotation positions.
      /// </summary>
      /// <returns>
      /// Accessory annotation positions.
      /// </returns>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to get accessory annotation positions.
      /// </exception>
      internal static ApiAccessoryAnnotationPosition GetAccessoryAnnotationPositions(this IOcc2DBalloon occ)
      {
         try
         {
            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            // GridType is exposed to callers as the accessory annotation positions.
            var accessoryAnnotationPositions = occBalloon.GridType;
            ocApi.HpdAccessEnd(occBalloon);
            return (QUADATO.Harness.API.Common.Enums.ApiAccessoryAnnotationPosition)accessoryAnnotationPositions;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetAccessoryAnnotationPositions method. The method sets accessory annotation positions.
      /// </summary>
      /// <param name="value">New accessory annotation positions.</param>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to set accessory annotation positions.
      /// </exception>
      internal static void SetAccessoryAnnotationPositions(this IOcc2DBalloon occ, ApiAccessoryAnnotationPosition value)
      {
         try
         {
            // Grid positions need only ShowAccessory. AggregateAccessory is not required here.
            if (occ.ShowAccessory == false)
            {
               throw new PropertyIsNotEnabledException($"Accessory must be shown to set its position (Set property '{nameof(occ.ShowAccessory)}' to True.)");
            }

            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            var oldGridType = occBalloon.GridType;
            var newGridType = value;
            occBalloon.GridType = (QUADATO.Harness.Core.AnnotationGridType)newGridType;
            ocApi.InvokePropertyStorageCommand(occBalloon, nameof(occBalloon.GridType), oldGridType, newGridType);
            ocApi.HpdAccessEnd(occBalloon);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetAccessoryQuantifierPositions method. The method retrieves accessory quantifier positions.
      /// </summary>
      /// <returns>
      /// Accessory quantifier positions.
      /// </returns>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to get accessory quantifier positions.
      /// </exception>
      internal static ApiAccessoryQuantifierPosition GetAccessoryQuantifierPositions(this IOcc2DBalloon occ)
      {
         try
         {
            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            // QuantityPosition is returned directly, typed as ApiAccessoryQuantifierPosition.
            var accessoryQuantifierPositions = occBalloon.QuantityPosition;
            ocApi.HpdAccessEnd(occBalloon);
            return (QUADATO.Harness.API.Common.Enums.ApiAccessoryQuantifierPosition)accessoryQuantifierPositions;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to SetAccessoryQuantifierPositions method. The method sets accessory quantifier positions.
      /// </summary>
      /// <param name="value">New quantifier position.</param>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to set accessory quantifier positions.
      /// </exception>
      internal static void SetAccessoryQuantifierPositions(this IOcc2DBalloon occ, ApiAccessoryQuantifierPosition value)
      {
         try
         {
            // Quantifier positions need the accessory to be both shown and aggregated.
            if (occ.ShowAccessory == false || occ.AggregateAccessory == false)
            {
               throw new PropertyIsNotEnabledException($"Accessory must be shown and aggregate to set position of quantifiers (Set properties '{nameof(occ.ShowAccessory)}' and '{nameof(occ.AggregateAccessory)}' to True.)");
            }

            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;
            var oldQuantityPosition = occBalloon.QuantityPosition;
            var newQuantityPosition = value;
            occBalloon.QuantityPosition = (QUADATO.Harness.Core.AnnotationQuantityPosition)newQuantityPosition;
            ocApi.InvokePropertyStorageCommand(occBalloon, nameof(occBalloon.QuantityPosition), oldQuantityPosition, newQuantityPosition);
            ocApi.HpdAccessEnd(occBalloon);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to GetAccessoryNumbers method. The method retrieves list of accessory BoM numbers.
      /// </summary>
      /// <returns>
      /// List of accessory BoM numbers.
      /// </returns>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to get list of accessory BoM numbers.
      /// </exception>
      internal static IReadOnlyList<AccessoryAnnotationNumber> GetAccessoryNumbers(this IOcc2DBalloon occ)
      {
         try
         {
            // A fresh list is built on each call, so callers get new objects and new event
            // subscriptions every time.
            List<AccessoryAnnotationNumber> bomNumbers = new List<AccessoryAnnotationNumber>();

            var ocApi = occ as BaseOccurrence;
            var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;

            foreach (var accessoryAnnotation in occBalloon.AccessoryBomNumbers.MastersAccessories)
            {
               // Accessories that share a LibKey appear only once. The first one in
               // MastersAccessories wins. For example, keys A, B, A give two entries, A and B.
               if (bomNumbers.Any(a => a.ReportKey == accessoryAnnotation.LibKey) == false)
               {
                  AccessoryAnnotationNumber accessoryNumber = new AccessoryAnnotationNumber(accessoryAnnotation);
                  // Each returned number is wired to the balloon, so assigning a new BomNumber on
                  // it writes back through AccessoryNumberChangedExt.
                  accessoryNumber.PropertyChanged += (occ as IOcc2DBalloonInternal).AccessoryNumberChanged;
                  bomNumbers.Add(accessoryNumber);
               }
            }

            ocApi.HpdAccessEnd(occBalloon);

            return bomNumbers;
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }

      /// <summary>
      /// Extension to AccessoryNumberChanged method. The method works as event handler for PropertyChanged event.
      /// </summary>
      /// <exception cref="ExceptionQuadatoHarness">
      /// Unable to set new accessory BoM number.
      /// </exception>
      internal static void AccessoryNumberChangedExt(this IOcc2DBalloon occ, object sender, PropertyChangedEventArgs e)
      {
         // This runs as a PropertyChanged handler for numbers handed out by GetAccessoryNumbers. A
         // sender that is not an AccessoryAnnotationNumber makes changedNumber null, and the first
         // dereference then fails.
         AccessoryAnnotationNumber changedNumber = sender as AccessoryAnnotationNumber;
         var ocApi = occ as BaseOccurrence;
         var occBalloon = ocApi.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNBOMAnnotation;

         // A number that is already used anywhere in the drawing's BoM numbers is rejected before
         // anything is changed, so a failed rename leaves the accessory list untouched.
         if (occBalloon.AccessoryBomNumbers.AllBomNumbers.Contains(changedNumber.BomNumber))
         {
            throw new ArgumentException($"BoM number '{changedNumber.BomNumber}' is already in use.");
         }

         var accessories = occBalloon.AccessoryBomNumbers.MastersAccessories;
         // The edited number is matched to its accessory through ReportKey, which
         // GetAccessoryNumbers filled from the accessory's LibKey. If no accessory has that key,
         // the method throws and no value is written.
         var target = accessories.FirstOrDefault(a => a.LibKey == changedNumber.ReportKey);

         if (target == null)
         {
            throw new OperationFailedException($"Accessory BoM number with key '{changedNumber.ReportKey}' not found.");
         }

         // This changes the accessory entry inside the current MastersAccessories list in place.
         // The list is then wrapped in a new AccessoryBomNumbers below.
         target.BomNo = changedNumber.BomNumber;

         // The set of used numbers is rebuilt from the whole drawing, so it includes the number
         // just assigned. When the balloon has no drawing, the set is empty.
         var drawAllBomNumbers = occBalloon.Drawing?.GetAllBomNumbers() ?? Enumerable.Empty<string>();

         // A new AccessoryBomNumbers instance is assigned instead of editing the existing one, so
         // the property setter receives a different object.
         var newAccessoryBomNumbers = new AccessoryBomNumbers()
         {
            MastersAccessories = accessories,
            AllBomNumbers = drawAllBomNumbers.ToHashSet()
         };

         occBalloon.AccessoryBomNumbers = newAccessoryBomNumbers;

         ocApi.HpdAccessEnd(occBalloon);
      }
      #endregion
   }
}
