/*
 * Defines the connector base for the platform-wide environment by joining the library-occurrence,
 * platform-identity and function-property contracts and adding cavity size, pin count, reference
 * designator and shrink-overlap data. IUVPNBConnector and IUVPNBSplice both derive from it. Its
 * UvpClass strings repeat the OCC_TYPE.nCONNECTOR pair that IUVPNBConnector uses.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPNBConnectorBase", "OCC_TYPE.nCONNECTOR", "OCC_TYPE.nCONNECTOR", "Studio", UVPEnvironment.PLATFORM)]
  public interface IUVPNBConnectorBase : IUVPNBLibOccurrence, IUVPPlatformIdentifiable, IUVPPlatformFunctionProperties
    {
    [UvpProperty(
    "CavitySize",
    "pgnCavitySize",
    "pgdCavitySize",
    "PropGrid",
    UNIT_CLASS.LENGTH
    )]
    ValueHolder CavitySize {
      get;
      }

    [UvpProperty(
      "PinCount",
      "pgnPinCount",
      "pgdPinCount",
      "PropGrid"
      )]
    int PinCount {
      get;
      }

    [UvpProperty(
      "RefDes",
      "pgnREFDES",
      "pgdREFDES",
      "PropGrid"
      )]
    string RefDes {
      get;
      }

    /// <summary>
    /// HasShrinkOverlap and ShrinkTubingOverlap are separate getters, and nothing in this contract
    /// ties the flag to the overlap object.
    /// </summary>
    [UvpProperty(
      "HasShrinkOverlap",
      "pgnHasShrinkOverlap",
      "pgdHasShrinkOverlap",
      "PropGrid"
      )]
    bool HasShrinkOverlap {
      get;
      }

    [UvpProperty(
      "ShrinkOverlap",
      "pgnShrinkOverlap",
      "pgdShrinkOverlap",
      "PropGrid"
      )]
    IUVPShrinkOverlap ShrinkTubingOverlap {
      get;
      }

    }
  }
