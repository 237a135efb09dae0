using System;
using System.Linq;

namespace QUADATO.Harness.MathLib.Algorithms
{
    /// <summary>How the diameter of a bundle of round conductors is computed.</summary>
    public enum BundleDiamAlg
    {
        /// <summary>The bundle's cross section equals the sum of the conductors' cross sections.</summary>
        CrossSectionMatching,
        /// <summary>The circle the conductors fit into when packed together.</summary>
        BDA_SMARTSOLVE
    }

    /// <summary>
    /// Radius of a bundle of round conductors of given radii (the callers pass their paths' or wires' radii and take
    /// a radius back: 025 OccBundle.GetBundleRad, OccLoop, 017 CmdD3DAutoAttachPartsBase). The result grows in
    /// proportion to the sizes given, so diameters given give the bundle's diameter (020 CableConnectorMapping).
    /// </summary>
    public static class BundleDiameter
    {
        /// <summary>Packing density of equal circles in a circle, used for three and more conductors.</summary>
        private const double PackingDensity = 0.75;

        public static float GetBundleRadius(BundleDiamAlg alg, params float[] radii)
        {
            if (radii == null || radii.Length == 0)
                return 0f;
            double sumSq = radii.Sum(r => (double) r * r);
            switch (alg)
            {
                case BundleDiamAlg.CrossSectionMatching:
                    return (float) Math.Sqrt(sumSq);
                default:
                    var sorted = radii.OrderByDescending(r => r).ToArray();
                    if (sorted.Length == 1)
                        return sorted[0];
                    // two conductors side by side span the sum of their diameters
                    double pair = sorted[0] + sorted[1];
                    if (sorted.Length == 2)
                        return (float) pair;
                    return (float) Math.Max(pair / 2 + sorted[0], Math.Sqrt(sumSq / PackingDensity));
            }
        }
    }
}
