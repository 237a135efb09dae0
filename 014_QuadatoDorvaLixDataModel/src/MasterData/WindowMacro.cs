// Standard-Imports
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

// Quadato-Imports
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.E3D;

namespace Quadato.DorvaLix.DataModel.MasterData
{
  /// <summary>
  /// The user class WindowMacro.
  /// </summary>
  public partial class WindowMacro : Macro
  {
    #region enums

    public class Enums
    {
      /// <summary>
      /// The numeration type of the WindowMacro
      /// </summary>
      public enum NumerationMode
      {
        /// <summary>
        /// Numeration types mixing with Namur numeration types, not realized yet.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This enum value is deprecated and will be removed in future versions.")]
        Ignore = 0,
        
        /// <summary>
        /// No numeration (e.g. signal)
        /// </summary>
        None = 1,
        
        /// <summary>
        /// Simple "counter" numeration
        /// </summary>
        Number = 2,
        
        /// <summary>
        /// The numbering contains a question mark, e.g. =E??.
        /// </summary>
        NumberWithQuestionMark = 3,
        
        /// <summary>
        /// If a "WindowMacro" is placed once, the numbering is simple, e.g. =E1, on second placement
        /// the prefix is used, e.g. =EA1:2.
        /// </summary>
        NumberPreferPrefix = 4
      };
      /// <summary>
      /// The representation type of the WindowMacro
      /// </summary>
      public enum RepresentationType
      {
        Default = -1,
        Neutral = 0,
        MultiLine = 1,
        SingleLine = 2,
        PairCrossReference = 3,
        Overview = 4,
        Graphics = 5,
        ArticlePlacement = 6,
        PI_FlowChart = 7,
        Fluid_MultiLine = 8,
        Cabling = 9,
        ArticlePlacement3D = 10,
        Functional = 11,
        Planning = 12,
        FluidFunctionalOverview = 13
      }
    };
    #endregion

    #region public methods

    /// <summary>
    /// Constructor
    /// </summary>
    public WindowMacro()
      : base()
    {
      // Default file type; subclasses overwrite it in their constructors.
      m_nFileType = EFileNameUtility.EFileTypes.EFileType_Emacro;
      m_nVariant = 0;
      // Default lets the representation be chosen when opening.
      m_nRepresentationType = Enums.RepresentationType.Default;
      m_ppWindowMacroService = null;
}
    
    /// <summary>
    /// Destructor
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // The base Dispose runs in finally, so the Macro cleanup happens even if this class's
      // cleanup throws.
      if (disposing)
      {
        try
        {
          Implementation_disposing();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          Implementation_notDisposing();
        }
        finally
        {
          base.Dispose(false);
        }
      }

    }

    /// <summary>
    /// Opens an existing WindowMacro from the database. The macro gets rebuilt if the macro source files are changed.
    /// </summary>
    /// <param name="macroFileName">The name of the WindowMacro for a neutral representation (without extension), e.g. "example" or "example.emacro".</param>
    /// <param name="nRepresentationType">The specific representation of the macro, e.g. Neutral or MultiLine.</param>
    public void Open(string macroFileName, Project oProject, Enums.RepresentationType nRepresentationType, int nVariant)
    {
      Open(macroFileName, oProject, nRepresentationType, nVariant, true);
    }
    
    /// <summary>
    /// Opens an existing WindowMacro from the database. The macro gets rebuilt if the macro source files are changed.
    /// </summary>
    /// <param name="macroFileName">The name of the WindowMacro for a neutral representation (without extension), e.g. "example" or "example.emacro".</param>
    public void Open(string macroFileName, Project oProject, int nVariant)
    {
      Open(macroFileName, oProject, Enums.RepresentationType.Default, nVariant, true);
    }
    
    /// <summary>
    /// Opens an existing WindowMacro from the database. The macro gets rebuilt if the macro source files are changed.
    /// </summary>
    /// <param name="macroFileName">The name of the WindowMacro for a neutral representation (without extension), e.g. "example" or "example.emacro".</param>
    public void Open(string macroFileName, Project oProject, int nVariant, [MarshalAs(UnmanagedType.U1)] bool bFromCache)
    {
      Open(macroFileName, oProject, Enums.RepresentationType.Default, nVariant, bFromCache);
    }
    
    /// <summary>
    /// Opens an existing WindowMacro from the database. The macro gets rebuilt if the macro source files are changed.
    /// </summary>
    /// <param name="macroFileName">The name of the WindowMacro for a neutral representation (without extension), e.g. "example" or "example.emacro".</param>
    public void Open(string macroFileName, Project oProject)
    {
      // -2 is passed as the variant when none is given, and the cache is used.
      Open(macroFileName, oProject, Enums.RepresentationType.Default, -2, true);
    }
    
    /// <summary>
    /// Opens an existing WindowMacro from the database. The macro gets rebuilt if the macro source files are changed.
    /// </summary>
    /// <param name="macroFileName">The name of the WindowMacro for a neutral representation (without extension), e.g. "example" or "example.emacro".</param>
    public void Open(string macroFileName, Project oProject, [MarshalAs(UnmanagedType.U1)] bool bFromCache)
    {
      Open(macroFileName, oProject, Enums.RepresentationType.Default, -2, bFromCache);
    }
    
     /// <summary>
    /// Moves the coordinate system of the window macro to the Placement3D-object. Recalculates the positions of all other Placement3D-objects of the window macro.
    /// </summary>
    public void ResetPositions3D(
        int nIndex
    )
    {
      // An index at or past the end of the array does nothing; a negative index is not checked and
      // throws.
      if (TopLevelObjects3D.Length > nIndex)
      {
        var pPlacementOrigin = TopLevelObjects3D[nIndex];
        Matrix3D oOriginMatrix = pPlacementOrigin.RelativeTransformation;
        // The inverse of the chosen origin transform re-expresses every other placement relative
        // to that origin.
        oOriginMatrix.Invert();
        foreach (var pPlacement in TopLevelObjects3D)
        {
          if (pPlacementOrigin == pPlacement)
          {
            // A default Matrix3D is the identity, so the origin placement ends up at the macro's
            // zero point.
            Matrix3D oDeleteMatrix = new Matrix3D();
            pPlacement.RelativeTransformation = oDeleteMatrix;
          }
          else
          {
            Matrix3D oTransform = pPlacement.RelativeTransformation;
            // The inverse is on the right, so the origin's inverse is applied after each
            // placement's own transform in WPF row-vector order.
            Matrix3D oResultMatrix = oTransform * oOriginMatrix;
            pPlacement.RelativeTransformation = oResultMatrix;
          }
        }
      }
    }

    /// <summary>
    /// Sets the 0-point of the WindowMacro to the first Placement3D-object and takes over the coordinates of the Placement3D-object
    /// </summary> 
    public void ResetPositions3D()
    {
      // An empty macro is left unchanged.
      if (TopLevelObjects3D.Length > 0)
      {
        ResetPositions3D(0);
      }
    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Create(string macroFileName,int nVariant, Placement3D[] pPlacements, [MarshalAs(UnmanagedType.U1)] bool bAddChildren, MultiLangString strDescription, PointD3D oReferencePoint, List<Tuple<string, string>> listCustomHeaderItems)
    {
      // The point is boxed so that one core Create overload handles both the "no reference point"
      // case (null) and a given point.
      ValueType oRef = oReferencePoint;
      Create(macroFileName, nVariant, pPlacements, bAddChildren, strDescription, ref oRef, listCustomHeaderItems);
    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    public void Create(string macroFileName, int nVariant, Placement3D[] pPlacements, [MarshalAs(UnmanagedType.U1)] bool bAddChildren, MultiLangString strDescription, PointD3D oReferencePoint)
    {
      List<Tuple<string, string>> listItems = null;
      ValueType oRef = oReferencePoint;
      Create(macroFileName, nVariant, pPlacements, bAddChildren, strDescription, ref oRef, listItems);
    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    public void Create(string macroFileName,int nVariant, Placement3D[] pPlacements, [MarshalAs(UnmanagedType.U1)] bool bAddChildren, MultiLangString strDescription)
    {
      // A null reference point means none is given.
      ValueType oRef = null;
      List<Tuple<string, string>> listItems = null;
      Create(macroFileName, nVariant, pPlacements, bAddChildren, strDescription, ref oRef, listItems);

    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    public void Create(string macroFileName, Enums.RepresentationType nRepresentationType, int nVariant, Placement[] pPlacements, MultiLangString strDescription, PointD oReferencePoint)
    {
      ValueType oRef = oReferencePoint;
      Create(macroFileName, nRepresentationType, nVariant, pPlacements, strDescription, ref oRef);
    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    public void Create(string macroFileName, Enums.RepresentationType nRepresentationType, int nVariant, Placement[] pPlacements, MultiLangString strDescription)
    {
      ValueType oRef = null;
      Create(macroFileName, nRepresentationType, nVariant, pPlacements, strDescription, ref oRef);
    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    public void Create(string macroFileName, int nVariant, Placement[] pPlacements, MultiLangString strDescription)
    {
      ValueType oRef = null;
      Create(macroFileName, Enums.RepresentationType.Default, nVariant, pPlacements, strDescription, ref oRef);
    }
    
    #endregion
    
    #region public properties

    public Enums.RepresentationType RepresentationType
    {
      get { return m_nRepresentationType; }
    }

    /// <summary>
    /// Returns a boolean indicating whether the macro is a PXF contour definition.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsPxfContourDefinition
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get { return (m_nFileType == EFileNameUtility.EFileTypes.EFileType_PxfContourDefinition); }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        // Clearing the flag always resets the file type to Emacro, even for Smacro or ZippedEmacro
        // instances.
        if (value == true)
        {
          m_nFileType = EFileNameUtility.EFileTypes.EFileType_PxfContourDefinition;
        }
        else
        {
          m_nFileType = EFileNameUtility.EFileTypes.EFileType_Emacro;
        }
      }
    }
    
    #endregion
    
    #region private methods
    
    unsafe private void OpenInternal(EString* esFilename, ushort dbId, Enums.RepresentationType nRepType, int nVariant)
    {
      // Opening without a cache flag defaults to using the cache.
      OpenInternal(esFilename, dbId, nRepType, nVariant, true);
    }
    
    unsafe private void OpenInternal(EString* esFilename, ushort dbId, int nVariant, [MarshalAs(UnmanagedType.U1)] bool useFromCache)
    {
      OpenInternal(esFilename, dbId, Enums.RepresentationType.Default, nVariant, useFromCache);
    }
    
    unsafe private void OpenInternal(EString* esFilename, ushort dbId, int nVariant)
    {
      OpenInternal(esFilename, dbId, Enums.RepresentationType.Default, nVariant, true);
    }
    
    #endregion
    
    #region protected properties

    protected EFileNameUtility.EFileTypes m_nFileType;
    private int m_nVariant;
    private Enums.RepresentationType m_nRepresentationType;
    private Internal.WindowMacroService m_ppWindowMacroService;
    
    #endregion
    
    #region Partial methods
    
    private void Implementation_disposing()
    {
      // Both dispose paths run the same cleanup.
      Implementation_notDisposing();
    }
    #endregion
  }
}
