/*
 * Defines a virtual group occurrence that puts an ERP number, a description and a part number, as
 * read-only strings, on top of IUVPOccurrence; its UvpClass attribute uses the interface name for
 * all three of its strings.
 */
using System;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPDVirtualGroup", "IUVPDVirtualGroup", "IUVPDVirtualGroup", "Studio", UVPEnvironment.PLATFORM)]
  public interface IUVPDVirtualGroup : IUVPOccurrence
    {
    /// <summary>
    /// The group does not include IUVPLibProperties, so ERPNumberCustom holds its own ERP value
    /// under the same pgnERPNumber/pgdERPNumber keys that IUVPLibProperties.ERPNumber uses.
    /// </summary>
    [UvpProperty(
    "ERPNumberCustom",
    "pgnERPNumber",
    "pgdERPNumber",
    Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
    LrsNamespace = "PropGrid"
    )
  ]
    string ERPNumberCustom {
      get;
      }

    [UvpProperty(
      "Description",
      "pgnDescription",
      "pgdDescription",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid"
      )
    ]
    string Description {
      get;
      }

    [UvpProperty(
      "PartNumber",
      "pgnPartNumber",
      "pgdPartNumber",
      Environment = UVPEnvironment.PLATFORM_PROJECT_FORMBOARD,
      LrsNamespace = "PropGrid"
      )
    ]
    string PartNumber {
      get;
      }
    }
  }
