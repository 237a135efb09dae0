namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Defines the preferred side to place incoming wires.
    /// </summary>
    public enum PreferedPlane
    {
        /// <summary>Represents default setting, it means the electric signals can be transimited from any directions</summary>
        BothPlanes = 0,

        /// <summary>Represents the preferred transmitting direction defined in a half 3D space coordinate system</summary>
        OutHalfPlane = 1,

        /// <summary>Represents the inversed transmitting direction defined in a half 3D space coordinate system</summary>
        InHalfPlane = 2,

        /// <summary>Toward +Y (leading points in the nailboard derivation, NailboardDerivationUtilities); laid out like BothPlanes</summary>
        Yplus = 3,

        /// <summary>Toward +Z (other control points in the nailboard derivation); laid out like BothPlanes</summary>
        Zplus = 4,
    }
}
