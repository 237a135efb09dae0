/*
 * Defines the connector occurrence on IUVPNBConnectorBase, adding left and right extension flags,
 * terminal designations and device position, total weight and an assembly-symbol flag, all
 * read-only.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPNBConnector", "OCC_TYPE.nCONNECTOR", "OCC_TYPE.nCONNECTOR", "Studio", UVPEnvironment.PLATFORM_PROJECT)]
  public interface IUVPNBConnector : IUVPNBConnectorBase
    {
    /// <summary>
    /// ExtendsLeft and ExtendsRight are the only members here that set an Environment,
    /// MECHATRONICS_2DPARTVIEW, and the rest set none.
    /// </summary>
    [UvpProperty(
      "ExtendsLeft",
      "pgnExtendsLeft",
      "pgdExtendsLeft",
      "PropGrid",
      Environment = UVPEnvironment.MECHATRONICS_2DPARTVIEW
      )
    ]
    bool ExtendsLeft {
      get;
      }

    [UvpProperty(
      "ExtendsRight",
      "pgnExtendsRight",
      "pgdExtendsRight",
      "PropGrid",
      Environment = UVPEnvironment.MECHATRONICS_2DPARTVIEW
      )
    ]
    bool ExtendsRight {
      get;
      }

    /// <summary>
    /// The member returns a string array, and its attribute name is TerminalDesignation rather than
    /// the member name.
    /// </summary>
    [UvpProperty(
      "TerminalDesignation",
      "pgnTerminalDesignation",
      "pgdTerminalDesignation",
      "PropGrid"
      )]
    String[] TerminalLevelDesignationsUvp {
      get;
      }

    [UvpProperty(
      "TerminalDevicePosition",
      "pgnTerminalDevicePosition",
      "pgdTerminalDevicePosition",
      "PropGrid"
      )]
    string TerminalDevicePosition {
      get;
      }

    [UvpProperty(
    "TotalWeight",
    "pgnTotalWeight",
    "pgdTotalWeight",
    "PropGrid",
    UNIT_CLASS.MASS
    )]
    ValueHolder TotalWeight {
      get;
      }

    /// <summary>
    /// IsAssemblySymbol uses the pgnASMDeviceDrawing and pgdASMDeviceDrawingDspConfig keys, which
    /// do not follow the pgn/pgd-plus-name pattern of the other members here.
    /// </summary>
    [UvpProperty(
    "IsAssemblySymbol",
    "pgnASMDeviceDrawing",
    "pgdASMDeviceDrawingDspConfig",
    "PropGrid"
    )]
    bool IsAssemblySymbol {
      get;
      }

    }
  }
