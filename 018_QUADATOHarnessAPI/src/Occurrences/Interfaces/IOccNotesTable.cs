using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Settings;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an occurrence of the notes table.
  /// </summary>

  public interface IOccNotesTable : I2DDecorableOccurrence, I2DStyleableOccurrence, I2DFreeDrawing
  {
    /// <summary>
    /// Gets or sets a value indicating whether the border is shown.
    /// </summary>
    /// 
    /// <value>
    /// True if the border is shown, false if not.
    /// </value>

    BooleanProperty ShowBorder { get; set; }
    
    /// <summary>
    /// Gets or sets a value indicating whether numbers are shown.
    /// </summary>
    /// 
    /// <value>
    /// True if numbers are shown, false if not.
    /// </value>

    BooleanProperty ShowNumbers { get; set; }

    /// <summary>
    /// Gets or sets the font of the text.
    /// </summary>
    /// 
    /// <value>
    /// The font of the text.
    /// </value>

    ApiFont TextFont { get; set; }
    
    /// <summary>
    /// Gets or sets the notes.
    /// </summary>
    /// 
    /// <value>
    /// The notes.
    /// </value>

    List<ApiNote> Notes { get; set; }

    /// <summary>
    /// Updates the drawn notes table.
    /// </summary>

    void UpdateNotesTable();
    /// <summary>
    /// Fits the table.
    /// </summary>

    void FitTable();
  }
}
