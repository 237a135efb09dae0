using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Settings.Common;
using ApiBorderType = QUADATO.Harness.API.Common.Enums.ApiBorderType;
using ApiEndSymbolType = QUADATO.Harness.API.Common.Enums.ApiEndSymbolType;
using ApiLinePattern = QUADATO.Harness.API.Common.Enums.ApiLinePattern;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API Interface for 2D graphical elements with text <br/>
    /// </summary>
    public interface IBase2DAnnotation : I2DStyleableOccurrence
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets the layer of the text element.
        /// </summary>
        LayerInfo Layer { get; set; }

        /// <summary>
        /// Gets or sets text, that matches the current language.
        /// </summary>
        TextProperty Text { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="ApiLinePattern"/> of the text element
        /// </summary>
        ApiLinePattern LinePattern { get;set;}

        /// <summary>
        /// Gets or sets the thickness.
        /// </summary>
        LengthProperty LineThickness { get; set;}

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        ColorProperty Color { get; set;}

        /// <summary>
        /// Gets or sets the <see cref="ApiBorderType"/> of the text element. 
        /// </summary>
        ApiBorderType BorderType { get; set; }

        /// <summary>
        /// Gets or sets border visibility of a Occ2DTextBox.
        /// </summary>
        BooleanProperty BorderVisible { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="ApiBorderType"/> of the text element. <br/>
        /// If the TextBox.Border is set to <see cref="ApiBorderType.None"/> it will default to the TextBox.BorderType
        /// </summary>
        [Obsolete("Use BorderType instead of TextBox")]
        ApiBorderType TextBox { get; set; }

        /// <summary>
        /// Gets or sets textBoxVisible.
        /// </summary>
        [Obsolete("Use BorderVisible instead of TextBoxVisible")]
        BooleanProperty TextBoxVisible { get; set; }

        /// <summary>
        /// Gets or sets SymbolShape.
        /// </summary>
        ApiEndSymbolType EndSymbolType { get; set; }

        /// <summary>
        /// Gets or sets size of the Ecechiron symbol at the begin and the end of a text element.
        /// </summary>
        LengthProperty EndSymbolSize { get; set; }

        /// <summary>
        /// Gets or sets symbol shape for the text element.
        /// </summary>
        [Obsolete("Use EndSymbolType instead of SymbolShape")]
        ApiEndSymbolType SymbolShape { get; set; }

        /// <summary>
        /// Gets or sets SymbolShapeSize.
        /// </summary>
        [Obsolete("Use EndSymbolSize instead of SymbolShapeSize")]
        LengthProperty SymbolShapeSize { get; set; }

        /// <summary>
        /// Gets the font with which the text is rendered.
        /// </summary>
        ApiFont Font { get; }

        /// <summary>
        /// Gets or sets the spacing between different Lines.
        /// </summary>
        DecimalProperty LineSpacing { get; set; }

        /// <summary>
        /// Gets or sets the Angle property.
        /// </summary>
        AngleProperty TextAngle { get; set; }

        /// <summary>
        /// Gets or sets the position of the text element.
        /// </summary>
        [Obsolete("Use the Position property instead of TextPositition")]
        Transform2DProperty<LengthProperty> TextPosition { get; set; }

        /// <summary>
        /// Gets or sets selectable.
        /// </summary>
        BooleanProperty Selectable { get; set; }

        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets the z-order
        /// </summary>
        int ZOrder { get; }
    }

    /// <summary>
    /// Internal part of the API
    /// </summary>
    internal interface IBase2DAnnotationInternal
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets the font with which the text is rendered.
        /// </summary>
        ApiFont FontInternal { get; set; }
    }
}
