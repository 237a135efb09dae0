/*
 * Wraps each core cable entity in the API info class that matches its runtime type.
 */
using QUADATO.Harness.API.LibraryParts.CableEntities;
using QUADATO.Harness.Core.LibEntities;
using System;

namespace QUADATO.Harness.API.Internal.Factories
{
    internal static class LibCableEntityFactory
    {
        /// <exception cref="ArgumentException"/>
        internal static BaseCableEntityInfo GetEntity(CableEntity entity)
        {
            switch (entity)
            {
                case CableEntWire wire: return new CableWireInfo(wire);
                case CableEntRelief relief: return new CableStrainReliefInfo(relief);
                case CableEntInsulator insul: return new CableInsulatorInfo(insul);
                case CableEntShield shield: return new CableShieldInfo(shield);
                case CableEntTwist twist: return new CableTwistInfo(twist);
                // Any other type, null included, throws an ArgumentException with no message, so
                // each new entity kind needs its own case here.
                default: throw new ArgumentException();
            }
        }
    }
}
