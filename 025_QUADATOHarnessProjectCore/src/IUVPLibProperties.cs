/*
 * Gathers library-sourced data shared by the wire base, terminal, tape and node occurrences: BOM
 * inclusion, supplier and manufacturer ids, ERP number, colour, lead time, temperature, order
 * quantity, costs, weights, and library name and variant. Text values are strings. Quantities are
 * ValueHolder members, each tagged with a unit class. Every attribute passes PropGrid as its
 * fourth positional argument and sets no Environment.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
  {
  [UvpClass("IUVPLibProperties", "IUVPLibProperties", "IUVPLibProperties", "Studio", UVPEnvironment.PLATFORM)]
  public interface IUVPLibProperties
    {
    /// <summary>
    /// InBom is the only settable member of this contract, so every implementing class must provide
    /// a writable BOM flag.
    /// </summary>
    [UvpProperty(
      "InBom",
      "pgnBom",
      "pgdIncludedInBom",
      "PropGrid"
      )
    ]
    bool InBom {
      get;
      set;
      }

    [UvpProperty(
      "Supplier",
      "pgnSupplierID",
      "pgdSupplierID",
      "PropGrid"
      )
    ]
    string Supplier {
      get;
      }

    [UvpProperty(
      "Manufacturer",
      "pgnManufacturerID",
      "pgdManufacturerID",
      "PropGrid"
      )
    ]
    string Manufacturer {
      get;
      }

    [UvpProperty(
      "ERPNumber",
      "pgnERPNumber",
      "pgdERPNumber",
      "PropGrid"
      )
    ]
    string ERPNumber {
      get;
      }

    [UvpProperty(
      "ManufacturingColor",
      "pgnManufacturingColor",
      "pgdManufacturingColor",
      "PropGrid",
      UNIT_CLASS.CUSTOM
      )
    ]
    ValueHolder ManufacturingColor {
      get;
      }

    [UvpProperty(
      "LeadTime",
      "pgnLeadTime",
      "pgdLeadTime",
      "PropGrid",
      UNIT_CLASS.TIME
      )
    ]
    ValueHolder LeadTime {
      get;
      }

    [UvpProperty(
      "Temperature",
      "pgnTemperature",
      "pgdTemperature",
      "PropGrid",
      UNIT_CLASS.TEMPERATURE
      )
    ]
    ValueHolder Temperature {
      get;
      }

    /// <summary>
    /// MinimumOrderQuantity is a ValueHolder under UNIT_CLASS.CUSTOM, the same unit class that
    /// ManufacturingColor uses.
    /// </summary>
    [UvpProperty(
    "MinimumOrderQuantity",
    "pgnMinimumOrderQuantity",
    "pgdMinimumOrderQuantity",
    "PropGrid",
    UNIT_CLASS.CUSTOM
    )
  ]
    ValueHolder MinimumOrderQuantity {
      get;
      }

    /// <summary>
    /// Costs and weights come in pairs: the per-item members use MONEY and MASS, and the per-unit
    /// members use MONEY and MASS_PER_LENGTH, so weight per unit is measured against length.
    /// </summary>
    [UvpProperty(
      "CostPerItem",
      "pgnCostPerItem",
      "pgdCostPerItem",
      "PropGrid",
      UNIT_CLASS.MONEY
      )
    ]
    ValueHolder CostPerItem {
      get;
      }

    [UvpProperty(
    "CostPerUnit",
    "pgnCostPerUnit",
    "pgdCostPerUnit",
    "PropGrid",
    UNIT_CLASS.MONEY
    )
  ]
    ValueHolder CostPerUnit {
      get;
      }

    [UvpProperty(
    "WeightPerItem",
    "pgnWeightPerItem",
    "pgdWeightPerItem",
    "PropGrid",
    UNIT_CLASS.MASS
    )
  ]
    ValueHolder WeightPerItem {
      get;
      }

    [UvpProperty(
      "WeightPerUnit",
      "pgnWeightPerUnit",
      "pgdWeightPerUnit",
      "PropGrid",
      UNIT_CLASS.MASS_PER_LENGTH
      )
    ]
    ValueHolder WeightPerUnit {
      get;
      }

    [UvpProperty(
      "LibraryName",
      "pgnLibraryName",
      "pgdLibraryName",
      "PropGrid"
      )
    ]
    string LibraryName {
      get;
      }

    [UvpProperty(
      "LibraryVariant",
      "pgnLibraryVariant",
      "pgdLibraryVariant",
      "PropGrid"
      )
    ]
    string LibraryVariant {
      get;
      }
    }
  }
