/*
 * Defines the base nailboard occurrence for the platform-wide environment, adding a read-only
 * Flex2DDrawing exposed under the attribute name Nailboard.
 */
using QUADATO.Harness.Common.Uvp;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass(
  "IUVPNBOccurrence",
  "IUVPNBOccurrence",
  "IUVPNBOccurrenceDesc",
  "Studio",
  UVPEnvironment.PLATFORM)]
  public interface IUVPNBOccurrence : IUVPOccurrence
    {
    [UvpProperty(
      "Nailboard",
      "pgnFlex2DDrawing",
      "pgdFlex2DDrawing",
      "PropGrid"
      )
    ]
    Flex2DDrawing Drawing {
      get;
      }
    }
  }
