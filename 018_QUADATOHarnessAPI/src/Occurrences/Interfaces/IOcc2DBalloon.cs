using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API Interface for 2D graphical elements with text <br/>
    /// Note: It is advised to track the occurrences created in the API by using <see cref="OccurrenceTrackingContext"/>
    /// </summary>
    public interface IOcc2DBalloon : IBase2DAnnotation
    {
        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets ballooned occurrence.
        /// </summary>
        Base2DOccurrence BalloonedOccurrence { get; }

        /// <summary>
        /// Gets or sets text.
        /// </summary>
        ColorProperty TextColor { get; set; }

        /// <summary>
        /// Gets or sets if the balloon should show accessory.
        /// </summary>
        BooleanProperty ShowAccessory { get; set; }

        /// <summary>
        /// Gets or sets if the balloon should accessory aggregated.
        /// </summary>
        BooleanProperty AggregateAccessory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="ApiBorderType"/> of the accessory annotation.
        /// </summary>
        ApiBorderType AccessoryAnnotationBorderType { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="ApiBorderType"/> of the accessory text element. <br/>
        /// If the AccessoryTextBox.Border is set to <see cref="ApiBorderType.None"/> it will default to the AccessoryTextBox.BorderType
        /// </summary>
        ApiBorderType AccessoryTextBox { get; set; }

        /// <summary>
        /// Gets or sets border visibility of a Occ2DTextBox.
        /// </summary>
        BooleanProperty AccessoryTextBoxVisible { get; set; }

        /// <summary>
        /// Gets accessory numbers.
        /// </summary>
        IReadOnlyList<AccessoryAnnotationNumber> AccessoryNumbers { get; }

        /// <summary>
        /// Gets or sets <see cref="ApiAccessoryAnnotationPosition"/> of the accessory annotation
        /// </summary>
        ApiAccessoryAnnotationPosition AccessoryAnnotationPositions { get; set; }

        /// <summary>
        /// Gets or sets <see cref="ApiAccessoryQuantifierPosition"/> of the accessory quantifier
        /// </summary>
        ApiAccessoryQuantifierPosition AccessoryQuantifierPositions { get; set; }

        /// <summary>
        /// Gets or sets rotation of the quantifier text.
        /// </summary>
        AngleProperty QuantifierTextRotation { get; set; }

        /// <summary>
        /// Gets or sets color of the accessory quantifier text.
        /// </summary>
        ColorProperty QuantifierColor { get; set; }

        /// <summary>
        /// Gets the font with which the quantifier text is rendered.
        /// </summary>
        ApiFont QuantifierFont { get; }
    }

    /// <summary>
    /// Internal part of the API
    /// </summary>
    internal interface IOcc2DBalloonInternal
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets the font with which the text is rendered
        /// </summary>
        ApiFont QuantifierFontInternal { get; set; }

        //METHODS
        void AccessoryNumberChanged(object sender, PropertyChangedEventArgs e);
    }
}
