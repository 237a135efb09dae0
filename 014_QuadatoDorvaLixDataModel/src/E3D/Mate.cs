// Standard-Imports
using System;
using System.Windows.Media.Media3D;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

// Quadato-Imports
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using System.Resources;

namespace Quadato.DorvaLix.DataModel.E3D
{
  public partial class Mate: IDisposable
  {
    #region public enums

    public class Enums
    {
      /// <summary>
      /// Describes a the mate point.
      /// </summary>
      public enum RotationType
      {
        /// <summary>
        /// Undefined is 0 so a default-initialized value reads as undefined.
        /// </summary>
        Undefined = 0,
        Fix = 1,  //!< The position is fix.
        Free = 2,
        R45 = 3,
        R90 = 4,
        R180 = 5,
      };

      /// <summary>
      /// Describes a mate.
      /// </summary>
      public enum Type
      {
        Face = 0, //!< Mate is a face.
        Point = 1, //!< Mate is a point.
        Line = 2, //!< Mate is a line.
        Fix = 3, //!< Fixed position.
        FreeRotation = 4, //!< Rotation free.
        Grid = 5, //!< The mate describes a grid.
        GridLine = 6 //!< The mate desribes a grid line. 
      };

      [Flags]
      public enum PlacementOptions
      {
        None = 0,
        /// <summary>
        /// Flag values are powers of two and can be combined, e.g. 32 | 256 = 288 sets both
        /// options.
        /// </summary>
        ConsiderMountingClearance = 32,
        AddToCabinet = 256
      };

      public enum LogicalType
      {
        /// <summary>
        /// Logical types other than Undefined start at 1000 and run to 1007.
        /// </summary>
        Undefined = 0, //!< Mount matching is disabled.
        UserMountingPoint = 1000,
        UserGripPoint = 1001, //!< Snapping to grip point is enabled.
        UserGripPointExt = 1002, //!< Snapping to grip point is enabled.
        UserPointOfSourcePlane = 1003, //!< Snapping to point of source plane is enabled.
        UserRefPoint = 1004, //!< Snapping to reference point is enabled.
        [EditorBrowsable(EditorBrowsableState.Never)]
        InvAssembly = 1005, //!< Snapping to inverted faces (Cross-Derive only).
        [EditorBrowsable(EditorBrowsableState.Never)]
        MountingInfo = 1006, //!< Info that can be used for bounding info calculation.
        UserMountingLine = 1007
      };

      internal enum MateServiceErrorCodes
      {
        OK = 0, //!<  No errors occurred
        /// <summary>
        /// Codes start at 2 for the first parameter, leaving 1 unused; the values must match the
        /// native service codes.
        /// </summary>
        InvalidParameter1 = 1 + 1,  //!<  First service function parameter was invalid.
        InvalidParameter2 = 1 + 2,  //!<  Second service function parameter is invalid.
        InvalidMateName = 1 + 3,  //!<  The given mate name is invalid.
        InvalidMatchingNames = 1 + 4  //!<  The given system name for matching models is invalid
      }
    };
    #endregion

    #region public methods

    /// <summary>
    /// Constructor
    /// </summary>
    public Mate()
    {
      m_pSource = null;
    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    unsafe internal Mate(InternalMatePointer* pMate, Placement3D pSource)
    {
      // The native mate pointer is stored as given and never copied.
      m_pSource = pSource;
      m_pMateKeeper = pMate;
    }

    /// <summary>
    /// Destructor
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        Implementation_disposing();
      }
      else
      {
        Implementation_notDisposing();
      }

    }

    public void Dispose()
    {
      Dispose(true);
      // The finalizer is suppressed because Dispose(true) already ran the cleanup.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Sets the Mate names of all objects that are allowed for matching. The names are separated by '|' characters (e.g. Top|Bottom). If an empty string is given then all objects are allowed to match the mate.This Metod has the same behavior as the Matching Parameters at the mate properties.
    /// </summary>
    public string MatchingMateNames
    {
      set
      {
        // Names are separated by '|'; an empty string allows all objects to match.
        setMatchingMateNames(value);
      }
    }
    #endregion
    
    #region static methods

    /// <summary>
    /// Compares two objects for equality and returns the result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(object obj)
    {
      // A null argument or one that is not a Mate returns false before the == operator is reached.
      if (object.ReferenceEquals(obj, null))
      {
        return false;
      }

      Mate pObj = obj as Mate;
      if (object.ReferenceEquals(pObj, null))
        return false;

      return this == pObj;
    }

    /// <summary>
    /// Compares two objects for inequality and returns the result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator !=(Mate left, Mate right)
    {
      // Defined as the negation of ==, so both operators always agree.
      return (left == right) ? false : true;
    }
    #endregion

    #region public properties

    /// <summary>
    /// Returns the mate source.
    /// </summary>
    public Placement3D Source
    {
      get
      {
        return m_pSource;
      }
    }

    /// <summary>
    /// This Method is deprecated. Use Transformation property instead.
    /// </summary>
    [Obsolete("This method has been deprecated. Please use Transformation property instead.")]
    public Matrix3D Position
    {
      get
      {
        // Returns the same value as Transformation.
        return this.Transformation;
      }
    }

    #endregion

    #region internal methods
    /// <summary>
    /// For internal use only.
    /// </summary>
    internal void setSource(Placement3D pSource)
    {
      m_pSource = pSource;
    }

    #endregion

    #region private properties

    #endregion
    #region Variables

    /// <summary>
    /// For internal use only.
    /// </summary>
    internal Placement3D m_pSource;
    #endregion

    #region protected properties

    /// <summary>
    /// e3IMate.
    /// </summary>
    unsafe private protected InternalMatePointer* m_pMateKeeper;

    #endregion
    #region partial methods

    private void Implementation_disposing()
    {
      // Both dispose paths run the same cleanup.
      Implementation_notDisposing();
    }
    #endregion
  }
}
