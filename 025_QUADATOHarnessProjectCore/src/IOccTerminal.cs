/*
 * Declares the terminal occurrence contract, which is both a library part and a designer
 * occurrence. It pairs a settable current applicator with GetApplicatorList, which returns a List
 * of Applicator. It adds read-only material, plating, crimp, size and length data. StripLength and
 * AddOnLength share their names and ValueHolder type with members on IOccPin.
 */
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore
{
    [EProjectGen, ESchemaEntity(QUADATO.Harness.Data.EntityCustomization.htOCCTERMINAL, true, false)]    
    public interface IOccTerminal : 
            ILibraryPart
        , IDesignerOccurrence
    #region User Code Terminal
    {
    #region Additional Entity Properties

    #region ApplicatorProperty
    /// <summary>
    /// The member is spelled CurrectApplicator, and callers must use that exact name.
    /// </summary>
    Applicator CurrectApplicator { get; set; }
    #endregion
    #region ApplicatorListProperty
    /// <summary>
    /// A method rather than a property; it returns List&lt;Applicator&gt;, not a read-only
    /// sequence.
    /// </summary>
    List<Applicator> GetApplicatorList();
    #endregion
    #region BaseMaterialProperty
    QUADATO.Harness.Core.Props.ValueHolder BaseMaterial { get; }
    #endregion
    #region PlatingProperty
    QUADATO.Harness.Core.Props.ValueHolder Plating { get; }
    #endregion
    #region WithProtectionProperty
    bool WithProtection { get; }
    #endregion
    #region GenderProperty
    /// <summary>
    /// Gender is a plain string, so this contract enforces no set of allowed values.
    /// </summary>
    string Gender { get; }
    #endregion
    #region InsulationCrimpProperty
    /// <summary>
    /// WithProtection and InsulationCrimp are read-only flags.
    /// </summary>
    bool InsulationCrimp { get; }
    #endregion
    #region CoreSizeIntervalProperty
    QUADATO.Harness.Core.Props.ValueHolder CoreSizeInterval { get; }
    #endregion
    #region OutsideDiameterProperty
    QUADATO.Harness.Core.Props.ValueHolder OutsideDiameter { get; }
    #endregion
    #region StripLengthProperty
    QUADATO.Harness.Core.Props.ValueHolder StripLength { get; }
    #endregion
    #region AddOnLengthProperty
    QUADATO.Harness.Core.Props.ValueHolder AddOnLength { get; }
    #endregion
    #endregion
    }
    #endregion User Code Terminal
}
