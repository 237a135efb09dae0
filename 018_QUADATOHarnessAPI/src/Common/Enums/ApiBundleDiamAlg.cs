namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Flags representing available algorithms for wire bundle diameter calculation.
	/// </summary>
	public enum ApiBundleDiamAlg
	{
		/// <summary>
		/// The default algorithm based on tabled the conductor cross section values and tabled 
		/// values for leads/bundling spaces. Cross section of non-conductive parts (insulation, sheath, ...) is added and processing factors are apllied.
		/// </summary>
		TableAprox,

		/// <summary>
		/// Resulting diameter is calculated according to how many wires can fit into circular section area.
		/// Insulation thickness and space requirement can be defined per wire type.
		/// </summary>
		WirePlacement
	}
}
