namespace QUADATO.Harness.API.Occurrences.CableDrawing;

using API.Exceptions;

/// <summary>
/// Leading part in the cable drawing that is in all cable drawings automatically generated.  
/// </summary>
public class OccCdLeadingPart : BaseCdLeadingPart
{
    #region Constructors

    /// <summary>
    /// Adds only the constructor; all behaviour comes from BaseCdLeadingPart.
    /// </summary>
    internal OccCdLeadingPart(string id) : base(id) { }

    #endregion

}
