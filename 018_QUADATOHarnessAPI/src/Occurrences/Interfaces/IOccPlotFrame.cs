using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an occurrence of plot frame.
  /// </summary>

  public interface IOccPlotFrame : I2DTranslatable
  {
    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// 
    /// <value>
    /// The name.
    /// </value>

    TextProperty Name { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the instance of occurrence is selectable.
    /// </summary>
    /// 
    /// <value>
    /// True if the instance of occurrence is selectable, false if not.
    /// </value>

    BooleanProperty Selectable { get; set; }

    /// <summary>
    /// Gets or sets the margins for the page.
    /// The margins collection contains four elements in the following order: 
    ///   [0,1,2,3] - Left, Right, Top, Bottom
    /// </summary>
    /// 
    /// <exception cref="ArgumentNullException"/>
    /// <exception cref="ArgumentException"/>
    /// <exception cref="ApiOperationFailedException"/>

    LengthProperty[] Margins { get; set; }
    
    /// <summary>
    /// Gets or sets a value indicating whether the plot frame occurrence is a multi-page or single-page.
    /// </summary>
    /// 
    /// <value>
    /// True if the occurrence of plot frame is multi-page, false if it is single-page.
    /// </value>

    BooleanProperty MultiPage { get; set; }

    /// <summary>
    /// Gets or sets the multi page columns. Cannot be greater than 99. 
    /// If it is greater then multi page will be disabled.
    /// </summary>
    /// 
    /// <exception cref="ArgumentOutOfRangeException"/>
    /// <exception cref="ApiOperationFailedException"/>

    IntegerProperty MultiPageColumns { get; set; }

    /// <summary>
    /// Gets or sets the multi page rows. Cannot be greater than 99. 
    /// If it is greater then multi page will be disabled.
    /// </summary>
    /// 
    /// <exception cref="ArgumentOutOfRangeException"/>
    /// <exception cref="ApiOperationFailedException"/>

    IntegerProperty MultiPageRows { get; set; }
    
    /// <summary>
    /// Gets or sets the print scale.
    /// </summary>
    /// 
    /// <exception cref="ApiOperationFailedException"/>
    /// <exception cref="ArgumentOutOfRangeException"/>
    /// <exception cref="ArgumentNullException"/>
    /// 
    /// <seealso cref="ApiMathConstants.MINIMUM_SCALE_ALLOWED"/>
    /// <seealso cref="ApiMathConstants.MAXIMUM_SCALE_ALLOWED"/>

    DecimalProperty PrintScale { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the page numbering is shown.
    /// </summary>
    /// 
    /// <value>
    /// True if the page numbering is shown, false not.
    /// </value>

    BooleanProperty ShowPageNumbering { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the printing scale is shown.
    /// </summary>
    /// 
    /// <value>
    /// True if the printing scale is shown, false if not.
    /// </value>

    BooleanProperty ShowPrintScale { get; set; }

    /// <summary>
    /// Gets or sets the page numbering alignment.
    /// </summary>
    /// 
    /// <exception cref="ApiOperationFailedException"></exception>
    /// <exception cref="OperationNotSupportedException"></exception>

    ApiHorizontalVerticalAlignment AlignPageNumbering { get; set; }

    /// <summary>
    /// Gets or sets the print scale alignment.
    /// </summary>
    /// 
    /// <exception cref="ApiOperationFailedException"></exception>
    /// <exception cref="OperationNotSupportedException"></exception>

    ApiHorizontalVerticalAlignment ScaleAlignment { get; set; }

    /// <summary>
    /// Gets or sets the  name of the printer selected in the plot frame.
    /// </summary>
    /// 
    /// <exception cref="ApiOperationFailedException">
    /// Failed to get page size.
    /// </exception>

    TextProperty PrinterName { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the orientation on the paper is Landscape.
    /// </summary>
    /// 
    /// <value>
    /// True if Landscape, false if not.
    /// </value>

    BooleanProperty Landscape { get; set; }

    /// <summary>
    /// Gets or sets the size of the paper contained by the plot frame.
    /// </summary>
    /// 
    /// <exception cref="ApiOperationFailedException">
    /// Failed to get page size.
    /// </exception>

    Transform2DProperty<LengthProperty> PaperSize { get; set; }
    
    /// <summary>
    /// Creates a PDF file of the plot frame in a given file path.
    /// The plot frame must eligible to be printed into PDF and the destination folders must exist.
    /// This method is blocking until execution completes (or error occurs).
    /// </summary>
    /// 
    /// <param name="outputFileFullPath">
    /// Full path to the output pdf file (plot frame).
    /// (Note: if provided path consists a name of a folder, which does not exist, then it will be created.)
    /// (Note: if provided null or empty string, plot frame will be printed to the default path (Project Data\Printouts).)
    /// (Note: path must be provided with '\' at the end.)
    /// </param>
    /// 
    /// <exception cref="ApiOperationFailedException">
    /// Couldn't create a Pdf file.
    /// </exception>

    void Print(string outputFileFullPath = null);
  }
}
