/*
 * Gives Placement3DPropertyList write-only entry points for terminal-position, mate, mounting,
 * text, connection and cable properties. Each one forwards a PropertyValue to setProp under a
 * fixed AnyPropertyId. Every property comes in two forms: a property whose set accessor stores one
 * value, and a set_ method marked SpecialName that takes an int index and stores the value at that
 * index of the same id. Neither form validates, converts, combines or reads back a value, so
 * whatever rules apply to a value, an index or an id are left to setProp. No call order is needed,
 * and nothing is shared between members except the list that setProp writes into.
 */
using System;
using System.Linq;
using System.Windows;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Placement3DPropertyList : StorableObjectPropertyList
    {
        /// <summary>
        /// This is the indexed form of FUNCTION3D_TERMINALPOSITION_MAXCROSSSECTION_AWG. C# has no
        /// named properties that take parameters, so the indexed variant is written as a plain
        /// method with SpecialName and the set_ name a compiled setter accessor would have.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_MAXCROSSSECTION_AWG(int index, PropertyValue pv)
        {
            // The id is Function3DMaxCrossSectionAWG, which lacks the TerminalPosition part the
            // member names carry, so a text search on the property name alone won't reach it. For
            // example, set_FUNCTION3D_TERMINALPOSITION_MAXCROSSSECTION_AWG(0, pv) stores pv under
            // that id at index 0.
            this.setProp(AnyPropertyId.Function3DMaxCrossSectionAWG, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ max. 
        /// Crosssection_ AWG.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_MAXCROSSSECTION_AWG
		{
			// The property is write-only because only set is declared, so reading it, as in var x
			// = list.FUNCTION3D_TERMINALPOSITION_MAXCROSSSECTION_AWG, does not compile. The same
			// holds for every property below.
			set
			{
                // This uses the two-argument setProp overload, which takes no index. Which slot it
                // fills, and how that relates to the indexed writes of the method above, is
                // decided by setProp and not here.
                this.setProp(AnyPropertyId.Function3DMaxCrossSectionAWG, value);
			}
		}

        /// <summary>
        /// The index is passed through unchanged. Nothing here checks it, so a negative or
        /// out-of-range index reaches setProp as given, and any bounds rule is setProp's.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_MAXTIGHTENINGTORQUE(int index, PropertyValue pv)
        {
            // The maximum torque has its own id, apart from
            // Function3DTerminalPositionMinTighteningTorque further down. Nothing here compares
            // the two, so a maximum below the minimum is accepted at this layer.
            this.setProp(AnyPropertyId.Function3DTerminalPositionMaxTighteningTorque, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ max. 
        /// tightening torque.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_MAXTIGHTENINGTORQUE
		{
			// Assigning the property stores one value with no index. For example,
			// FUNCTION3D_TERMINALPOSITION_MAXTIGHTENINGTORQUE = pv calls
			// setProp(Function3DTerminalPositionMaxTighteningTorque, pv).
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionMaxTighteningTorque, value);
			}
		}

        /// <summary>
        /// The clamp space is stored as six independent scalars: start X, Y, Z and end X, Y, Z.
        /// Each scalar has its own id and its own pair of setters.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_STARTXPOS(int index, PropertyValue pv)
        {
            // Setting one coordinate leaves the other five as they were. Writing a whole start
            // point therefore takes three calls, one per axis, each naming its own id.
            this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceStartXPos, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ clamp 
        /// space_ start_ X position.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_STARTXPOS
		{
			// No point object is built or checked. A start X written here is not related to any Y
			// or Z value by this code.
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceStartXPos, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_STARTYPOS(int index, PropertyValue pv)
        {
            // This writes only the Y component of the start point, under
            // Function3DTerminalPositionClampSpaceStartYPos. Its X and Z neighbours are separate
            // ids.
            this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceStartYPos, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ clamp 
        /// space_ start_ Y position.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_STARTYPOS
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceStartYPos, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_STARTZPOS(int index, PropertyValue pv)
        {
            // This is the last of the three start coordinates. After this call together with the X
            // and Y setters, the start point is fully written.
            this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceStartZPos, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ clamp 
        /// space_ start_ Z position.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_STARTZPOS
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceStartZPos, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_ENDXPOS(int index, PropertyValue pv)
        {
            // The end point follows the same per-axis pattern as the start point. Nothing here
            // requires the end to lie beyond the start on any axis; for example, start X = 10 and
            // end X = 2 are both stored as given.
            this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceEndXPos, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ clamp 
        /// space_ end_ X position.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_ENDXPOS
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceEndXPos, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_ENDYPOS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceEndYPos, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ clamp 
        /// space_ end_ Y position.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_ENDYPOS
		{
			// End Y is written by itself. Changing it does not move the start point or adjust any
			// other coordinate.
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceEndYPos, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_ENDZPOS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceEndZPos, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ clamp 
        /// space_ end_ Z position.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_ENDZPOS
		{
			// End Z completes the end point. The start and end points can be written in any order,
			// since no setter depends on another.
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceEndZPos, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_OFFSET(int index, PropertyValue pv)
        {
            // The offset is a single value with its own id. This code does not add it to the start
            // or end coordinates; it is stored as passed.
            this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceOffset, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ clamp 
        /// space_ offset.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_CLAMPSPACE_OFFSET
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionClampSpaceOffset, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_HOLEDIAMETER(int index, PropertyValue pv)
        {
            // The hole diameter is forwarded without a sign or range check, so a zero or negative
            // diameter reaches setProp unchanged.
            this.setProp(AnyPropertyId.Function3DTerminalPositionHoleDiameter, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ hole 
        /// diameter.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_HOLEDIAMETER
		{
			// This is the unindexed write of the hole diameter. It shares its id with the indexed
			// method just above.
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionHoleDiameter, value);
			}
		}

        /// <summary>
        /// The operation vector is stored as six scalars: a point (XPOS, YPOS, ZPOS) and a
        /// direction (XDIR, YDIR, ZDIR), each under its own id.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_OPERATIONVEC_XPOS(int index, PropertyValue pv)
        {
            // This writes the X coordinate of the vector's point, not of its direction. The
            // direction components are the XDIR, YDIR and ZDIR ids further down.
            this.setProp(AnyPropertyId.Function3DTerminalPositionOperationVecXPos, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ 
        /// operation vector_ X position.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_OPERATIONVEC_XPOS
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionOperationVecXPos, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_OPERATIONVEC_YPOS(int index, PropertyValue pv)
        {
            // This is the Y coordinate of the operation vector's point. It is independent of the
            // clamp space coordinates, even though both sets use X/Y/Z naming.
            this.setProp(AnyPropertyId.Function3DTerminalPositionOperationVecYPos, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ 
        /// operation vector_ Y position.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_OPERATIONVEC_YPOS
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionOperationVecYPos, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_OPERATIONVEC_ZPOS(int index, PropertyValue pv)
        {
            this.setProp(AnyPropertyId.Function3DTerminalPositionOperationVecZPos, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ 
        /// operation vector_ Z position.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_OPERATIONVEC_ZPOS
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionOperationVecZPos, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_OPERATIONVEC_XDIR(int index, PropertyValue pv)
        {
            // Direction components are written one at a time and are never normalized here.
            // Writing XDIR = 3, YDIR = 4 and ZDIR = 0 stores exactly those three numbers, not 0.6,
            // 0.8 and 0.
            this.setProp(AnyPropertyId.Function3DTerminalPositionOperationVecXDir, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ 
        /// operation vector_ X direction.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_OPERATIONVEC_XDIR
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionOperationVecXDir, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_OPERATIONVEC_YDIR(int index, PropertyValue pv)
        {
            // A direction with all three components at zero is not rejected here. Each component
            // simply goes to setProp as passed.
            this.setProp(AnyPropertyId.Function3DTerminalPositionOperationVecYDir, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ 
        /// operation vector_ Y direction.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_OPERATIONVEC_YDIR
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionOperationVecYDir, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_OPERATIONVEC_ZDIR(int index, PropertyValue pv)
        {
            // This is the last direction component. A vector is complete only after all six
            // operation-vector setters have been called, because none of them fills in the others.
            this.setProp(AnyPropertyId.Function3DTerminalPositionOperationVecZDir, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ 
        /// operation vector_ Z direction.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_OPERATIONVEC_ZDIR
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionOperationVecZDir, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_SCREWDRIVES(int index, PropertyValue pv)
        {
            // The screwdrives value is forwarded as one PropertyValue. This code does not split or
            // parse it, whatever it contains.
            this.setProp(AnyPropertyId.Function3DTerminalPositionScrewDrives, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ 
        /// screwdrives.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_SCREWDRIVES
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionScrewDrives, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_MINTIGHTENINGTORQUE(int index, PropertyValue pv)
        {
            // The minimum torque pairs with the maximum torque set earlier, but the two ids are
            // written separately and never compared.
            this.setProp(AnyPropertyId.Function3DTerminalPositionMinTighteningTorque, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ min. 
        /// tightening torque.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_MINTIGHTENINGTORQUE
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionMinTighteningTorque, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_STRIPPINGLENGTH(int index, PropertyValue pv)
        {
            // The stripping length is stored as given. No unit and no bounds are applied at this
            // point.
            this.setProp(AnyPropertyId.Function3DTerminalPositionStrippingLength, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ 
        /// stripping length.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_STRIPPINGLENGTH
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionStrippingLength, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_SOURCEMATE(int index, PropertyValue pv)
        {
            // The indexed method has no Obsolete or EditorBrowsable attributes, so calls to it
            // compile without a warning and it stays visible in completion lists.
            this.setProp(AnyPropertyId.Function3DSourceMate, index, pv);
        }

        /// <summary>
        /// Function_ 3D_source mate reference.
        /// </summary>
        [Obsolete("This property is for internal use only."), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PropertyValue FUNCTION3D_SOURCEMATE
		{
			// The property FUNCTION3D_SOURCEMATE carries Obsolete and EditorBrowsable(Never).
			// Assigning it gives a compiler warning, and editors hide it from completion, yet it
			// still writes Function3DSourceMate.
			set
			{
                this.setProp(AnyPropertyId.Function3DSourceMate, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_ADDITIONALMATE(int index, PropertyValue pv)
        {
            // This is the indexed write of the additional mate. Like the source mate method, it
            // carries no Obsolete marking, unlike its property.
            this.setProp(AnyPropertyId.Function3DAdditionalMate, index, pv);
        }

        /// <summary>
        /// Function_ 3D_additional mate reference.
        /// </summary>
        [Obsolete("This property is for internal use only."), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PropertyValue FUNCTION3D_ADDITIONALMATE
		{
			// This setter is reachable only with an Obsolete warning at the call site. A build
			// that treats warnings as errors will reject direct uses.
			set
			{
                this.setProp(AnyPropertyId.Function3DAdditionalMate, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TARGETMATE(int index, PropertyValue pv)
        {
            // The target mate uses its own id, separate from the source and additional mates.
            // Setting one of the three leaves the other two untouched.
            this.setProp(AnyPropertyId.Function3DTargetMate, index, pv);
        }

        /// <summary>
        /// Function_ 3D_target mate reference.
        /// </summary>
        [Obsolete("This property is for internal use only."), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PropertyValue FUNCTION3D_TARGETMATE
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTargetMate, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_OUTDATED(int index, PropertyValue pv)
        {
            // The outdated flag is written like any other value. Nothing here sets it
            // automatically when other properties in this file change.
            this.setProp(AnyPropertyId.Function3DOutdated, index, pv);
        }

        /// <summary>
        /// Function_ 3D_out-dated.
        /// </summary>
        public PropertyValue FUNCTION3D_OUTDATED
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DOutdated, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_TERMINALPOSITION_PLC_BUS_INTERFACENAME(int index, PropertyValue pv)
        {
            // The PLC bus interface name is stored as passed, with no lookup or check against any
            // interface list.
            this.setProp(AnyPropertyId.Function3DTerminalPositionPlcBusInterfaceName, index, pv);
        }

        /// <summary>
        /// Function_ 3D_terminal position_ 
        /// PLC bus interface name.
        /// </summary>
        public PropertyValue FUNCTION3D_TERMINALPOSITION_PLC_BUS_INTERFACENAME
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DTerminalPositionPlcBusInterfaceName, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_OPENING_FROM_FUNCTION(int index, PropertyValue pv)
        {
            // The indexed method is public and unmarked, while the property below is marked
            // Obsolete and hidden.
            this.setProp(AnyPropertyId.Function3DOpeningFromFunction, index, pv);
        }

        /// <summary>
        /// Function_ 3D_opening from function.
        /// </summary>
        [Obsolete("This property is for internal use only."), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PropertyValue FUNCTION3D_OPENING_FROM_FUNCTION
		{
			set
			{
                // Assigning this property writes Function3DOpeningFromFunction and raises an
                // Obsolete warning where it is used.
                this.setProp(AnyPropertyId.Function3DOpeningFromFunction, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_HAS_MOUNTINGLINES(int index, PropertyValue pv)
        {
            // The four flags FUNCTION3D_HAS_MOUNTINGLINES, HAS_MOUNTINGPOINTS, HAS_MOUNTINGGRIDS
            // and HAS_REFERENCEPOINTS have separate ids. Setting one does not change the others.
            this.setProp(AnyPropertyId.Function3DHasMountingLines, index, pv);
        }

        /// <summary>
        /// Function_ 3D_has mounting lines.
        /// </summary>
        public PropertyValue FUNCTION3D_HAS_MOUNTINGLINES
		{
			set
			{
                // The flag is stored as given. This code does not derive it from any mounting
                // geometry, so it can disagree with what is actually placed.
                this.setProp(AnyPropertyId.Function3DHasMountingLines, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_HAS_MOUNTINGPOINTS(int index, PropertyValue pv)
        {
            // The mounting points flag follows the same pattern as the mounting lines flag. It
            // uses its own id and has no link to the other flags.
            this.setProp(AnyPropertyId.Function3DHasMountingPoints, index, pv);
        }

        /// <summary>
        /// Function_ 3D_has mounting points.
        /// </summary>
        public PropertyValue FUNCTION3D_HAS_MOUNTINGPOINTS
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DHasMountingPoints, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_HAS_MOUNTINGGRIDS(int index, PropertyValue pv)
        {
            // The mounting grids flag is written alone. Callers who want all four "has" flags
            // consistent must set each one.
            this.setProp(AnyPropertyId.Function3DHasMountingGrids, index, pv);
        }

        /// <summary>
        /// Function_ 3D_has mounting grids.
        /// </summary>
        public PropertyValue FUNCTION3D_HAS_MOUNTINGGRIDS
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DHasMountingGrids, value);
			}
		}

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FUNCTION3D_HAS_REFERENCEPOINTS(int index, PropertyValue pv)
        {
            // The reference points flag is the last of the four independent "has" flags.
            this.setProp(AnyPropertyId.Function3DHasReferencePoints, index, pv);
        }

        /// <summary>
        /// Function_ 3D_has reference points.
        /// </summary>
        public PropertyValue FUNCTION3D_HAS_REFERENCEPOINTS
		{
			set
			{
                this.setProp(AnyPropertyId.Function3DHasReferencePoints, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNCTION3D_IS_IN_NORMALIZED_POSITION(int index, PropertyValue pv)
		{
			// The indexed setter for the normalized-position flag carries no Obsolete marking,
			// unlike the property below.
			this.setProp(AnyPropertyId.Function3DIsInNormalizedPosition, index, pv);
		}

		/// <summary>
		/// Function_ 3D_Is in normalized position.
		/// </summary>
		[Obsolete("This property is for internal use only."), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue FUNCTION3D_IS_IN_NORMALIZED_POSITION
		{
			set
			{
				// The property is hidden from editors and marked Obsolete, but it still writes
				// Function3DIsInNormalizedPosition. Nothing here changes any position to match the
				// flag.
				this.setProp(AnyPropertyId.Function3DIsInNormalizedPosition, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNCTION3D_DRILLINGS(int index, PropertyValue pv)
		{
			// The drillings value is forwarded whole through the indexed overload. No per-drilling
			// structure is built here.
			this.setProp(AnyPropertyId.Function3DDrillings, index, pv);
		}

		/// <summary>
		/// Function_ 3D_drillings.
		/// </summary>
		[Obsolete("This property is for internal use only."), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public PropertyValue FUNCTION3D_DRILLINGS
		{
			set
			{
				// This is an Obsolete, editor-hidden write of Function3DDrillings with no index.
				this.setProp(AnyPropertyId.Function3DDrillings, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_WRITEPROTECTED(int index, PropertyValue pv)
		{
			// The property WRITEPROTECTED writes the id FunctionWriteProtection. Setting it here
			// does not block later calls to any setter in this file.
			this.setProp(AnyPropertyId.FunctionWriteProtection, index, pv);
		}

		/// <summary>
		/// Write protection.
		/// </summary>
		public PropertyValue WRITEPROTECTED
		{
			set
			{
				// Manual write protection and automatic write protection
				// (FunctionAutoWriteProtection) are separate ids. Setting this one leaves the
				// automatic value unchanged.
				this.setProp(AnyPropertyId.FunctionWriteProtection, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_WRITEPROTECTED_AUTOMATIC(int index, PropertyValue pv)
		{
			// This writes only the automatic flag. The manual flag set by WRITEPROTECTED is stored
			// under a different id.
			this.setProp(AnyPropertyId.FunctionAutoWriteProtection, index, pv);
		}
		
		/// <summary>
		/// Write protection, automatic.
		/// </summary>
		public PropertyValue WRITEPROTECTED_AUTOMATIC
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionAutoWriteProtection, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_TEXT(int index, PropertyValue pv)
		{
			// FUNC_TEXT and FUNC_TEXT_AUTOMATIC map to FunctionText and FunctionAutoText. Writing
			// one does not copy into the other.
			this.setProp(AnyPropertyId.FunctionText, index, pv);
		}

		/// <summary>
		/// Text.
		/// </summary>
		public PropertyValue FUNC_TEXT
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionText, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_SUPPRESSCROSSREFERENCE(int index, PropertyValue pv)
		{
			// The cross-reference suppression value is stored as given. It is separate from
			// FUNC_SHOWCROSSREFERENCEBLOCK further down, and nothing here keeps the two
			// consistent.
			this.setProp(AnyPropertyId.FunctionSuppressCrossReference, index, pv);
		}
		
		/// <summary>
		/// Suppress cross reference display.
		/// </summary>
		public PropertyValue FUNC_SUPPRESSCROSSREFERENCE
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionSuppressCrossReference, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CONNECTIONDESIGNATION(int index, PropertyValue pv)
		{
			// FUNC_CONNECTIONDESIGNATION writes FunctionConnectionDesignation. That id is distinct
			// from FunctionAllConnectionDesignations and FunctionFullConnectionDestinationName,
			// which are set by their own members.
			this.setProp(AnyPropertyId.FunctionConnectionDesignation, index, pv);
		}
		
		/// <summary>
		/// Connection destination device.
		/// </summary>
		public PropertyValue FUNC_CONNECTIONDESIGNATION
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionConnectionDesignation, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CONNECTIONDESCRIPTION(int index, PropertyValue pv)
		{
			// The connection description for a single entry goes here. The plural
			// FUNC_ALLCONNECTIONDESCRIPTIONS writes a different id and is not derived from this
			// one.
			this.setProp(AnyPropertyId.FunctionConnectionDescription, index, pv);
		}
		
		/// <summary>
		/// Connection destination description.
		/// </summary>
		public PropertyValue FUNC_CONNECTIONDESCRIPTION
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionConnectionDescription, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_MOUNTINGLOCATION(int index, PropertyValue pv)
		{
			// The mounting location is forwarded unchanged under FunctionMountingLocation.
			this.setProp(AnyPropertyId.FunctionMountingLocation, index, pv);
		}
		
		/// <summary>
		/// Installation location.
		/// </summary>
		public PropertyValue FUNC_MOUNTINGLOCATION
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionMountingLocation, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_GRAVINGTEXT(int index, PropertyValue pv)
		{
			// The engraving text has its own id, FunctionGravingText. It is independent of
			// FUNC_TEXT.
			this.setProp(AnyPropertyId.FunctionGravingText, index, pv);
		}
		
		/// <summary>
		/// Engraving/label text.
		/// </summary>
		public PropertyValue FUNC_GRAVINGTEXT
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionGravingText, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_COMPONENTTYPE(int index, PropertyValue pv)
		{
			// The component type is stored as one PropertyValue, with no validation against any
			// list of types.
			this.setProp(AnyPropertyId.FunctionComponentType, index, pv);
		}

		/// <summary>
		/// Component type.
		/// </summary>
		public PropertyValue FUNC_COMPONENTTYPE
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionComponentType, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_TECHNICAL_CHARACTERISTIC(int index, PropertyValue pv)
		{
			// The technical characteristic is written as given. It is not combined here with the
			// component type.
			this.setProp(AnyPropertyId.FunctionTechnicalCharacteristic, index, pv);
		}

		/// <summary>
		/// Technical characteristic.
		/// </summary>
		public PropertyValue FUNC_TECHNICAL_CHARACTERISTIC
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionTechnicalCharacteristic, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_TERMINALDESIGNATION(int index, PropertyValue pv)
		{
			// The terminal designation and the terminal description (next pair) use different ids.
			// Writing one leaves the other unchanged.
			this.setProp(AnyPropertyId.FunctionTerminalDesignation, index, pv);
		}

		/// <summary>
		/// Terminal designation.
		/// </summary>
		public PropertyValue FUNC_TERMINALDESIGNATION
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionTerminalDesignation, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_TERMINALDESCRIPTION(int index, PropertyValue pv)
		{
			this.setProp(AnyPropertyId.FunctionTerminalDescription, index, pv);
		}
		
		/// <summary>
		/// Terminal description.
		/// </summary>
		public PropertyValue FUNC_TERMINALDESCRIPTION
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionTerminalDescription, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_PINORTERMINALNUMBER(int index, PropertyValue pv)
		{
			// The pin or terminal number is stored under FunctionPinOrTerminalNumber. It is
			// distinct from FUNC_PINCOUNT, which holds a count under FunctionPinCount.
			this.setProp(AnyPropertyId.FunctionPinOrTerminalNumber, index, pv);
		}

		/// <summary>
		/// Pin/terminal number.
		/// </summary>
		public PropertyValue FUNC_PINORTERMINALNUMBER
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionPinOrTerminalNumber, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_TEXT_AUTOMATIC(int index, PropertyValue pv)
		{
			// This is the automatic text. For example, FUNC_TEXT_AUTOMATIC = pv calls
			// setProp(FunctionAutoText, pv) and leaves FunctionText alone.
			this.setProp(AnyPropertyId.FunctionAutoText, index, pv);
		}
		
		/// <summary>
		/// Text, automatic.
		/// </summary>
		public PropertyValue FUNC_TEXT_AUTOMATIC
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionAutoText, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_ADDITIONALIDENTIFYINGNAMEPART(int index, PropertyValue pv)
		{
			// The additional naming part is forwarded unchanged. This code does not join it to any
			// device tag.
			this.setProp(AnyPropertyId.FunctionAdditionalIdentifyingNamePart, index, pv);
		}
		
		/// <summary>
		/// Additional naming part.
		/// </summary>
		public PropertyValue FUNC_ADDITIONALIDENTIFYINGNAMEPART
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionAdditionalIdentifyingNamePart, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_OUTPUTASSEMBLY(int index, PropertyValue pv)
		{
			// The output assembly value is written with no link to the component type or device
			// tag.
			this.setProp(AnyPropertyId.FunctionOutputAssembly, index, pv);
		}

		/// <summary>
		/// Build assembly/subassembly.
		/// </summary>
		public PropertyValue FUNC_OUTPUTASSEMBLY
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionOutputAssembly, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_TERMINALLEVEL(int index, PropertyValue pv)
		{
			// The terminal level is stored as passed. Nothing here checks its range.
			this.setProp(AnyPropertyId.FunctionTerminalLevel, index, pv);
		}
		
		/// <summary>
		/// Terminal level.
		/// </summary>
		public PropertyValue FUNC_TERMINALLEVEL
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionTerminalLevel, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_DEVICETAGSEARCHDIRECTION(int index, PropertyValue pv)
		{
			// The search direction is forwarded as a PropertyValue. This code does not interpret
			// it or act on it.
			this.setProp(AnyPropertyId.FunctionDeviceTagSearchDirection, index, pv);
		}
		
		/// <summary>
		/// Device designation search direction.
		/// </summary>
		public PropertyValue FUNC_DEVICETAGSEARCHDIRECTION
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionDeviceTagSearchDirection, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_GEDNAMEWITHCONNECTIONDESIGNATION(int index, PropertyValue pv)
		{
			// The member name contains GEDNAME, but the id is
			// FunctionNameWithConnectionDesignation, so search by the id when tracing where this
			// value is used.
			this.setProp(AnyPropertyId.FunctionNameWithConnectionDesignation, index, pv);
		}
		
		/// <summary>
		/// Name with connection destination.
		/// </summary>
		public PropertyValue FUNC_GEDNAMEWITHCONNECTIONDESIGNATION
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionNameWithConnectionDesignation, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_GEDNAMEWITHPLCADRESS(int index, PropertyValue pv)
		{
			// FUNC_GEDNAMEWITHPLCADRESS writes FunctionNameWithPlcAdress, whose spelling differs
			// from the member's GEDNAME prefix.
			this.setProp(AnyPropertyId.FunctionNameWithPlcAdress, index, pv);
		}
		
		/// <summary>
		/// Name with PLC address.
		/// </summary>
		public PropertyValue FUNC_GEDNAMEWITHPLCADRESS
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionNameWithPlcAdress, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_ALLCONNECTIONDESIGNATIONS(int index, PropertyValue pv)
		{
			// This is the collective designations value. It is stored under its own id and is not
			// built here from the single FUNC_CONNECTIONDESIGNATION.
			this.setProp(AnyPropertyId.FunctionAllConnectionDesignations, index, pv);
		}
		
		/// <summary>
		/// All connection destinations.
		/// </summary>
		public PropertyValue FUNC_ALLCONNECTIONDESIGNATIONS
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionAllConnectionDesignations, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_ALLCONNECTIONDESCRIPTIONS(int index, PropertyValue pv)
		{
			// The collective descriptions are written independently of FUNC_CONNECTIONDESCRIPTION.
			this.setProp(AnyPropertyId.FunctionAllConnectionDescriptions, index, pv);
		}
		
		/// <summary>
		/// All connection descriptions.
		/// </summary>
		public PropertyValue FUNC_ALLCONNECTIONDESCRIPTIONS
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionAllConnectionDescriptions, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLETYPE(int index, PropertyValue pv)
		{
			// The cable type is stored as given, with no check against the wire count or
			// cross-section set nearby.
			this.setProp(AnyPropertyId.FunctionCableType, index, pv);
		}
		
		/// <summary>
		/// Cable type.
		/// </summary>
		public PropertyValue FUNC_CABLETYPE
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableType, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLELENGTH(int index, PropertyValue pv)
		{
			// The cable length, FUNC_CABLELENGTH_VALUE and FUNC_CABLELENGTH_UNIT are three
			// separate ids. Writing the length here does not split it into a value and a unit.
			this.setProp(AnyPropertyId.FunctionCableLength, index, pv);
		}

		/// <summary>
		/// Cable length.
		/// </summary>
		public PropertyValue FUNC_CABLELENGTH
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableLength, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLEWIRECOUNT(int index, PropertyValue pv)
		{
			// The wire count is written by itself. The combined count-and-cross-section id is not
			// updated from it.
			this.setProp(AnyPropertyId.FunctionCableWireCount, index, pv);
		}

		/// <summary>
		/// Number of wires.
		/// </summary>
		public PropertyValue FUNC_CABLEWIRECOUNT
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableWireCount, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLEWIRECROSSSECTION(int index, PropertyValue pv)
		{
			// The wire cross-section has its own id. For example, after writing count = 4 and
			// cross-section = 1.5, FunctionCableWireCountAndCrossSection still holds whatever was
			// last written to it directly.
			this.setProp(AnyPropertyId.FunctionCableWireCrossSection, index, pv);
		}
		
		/// <summary>
		/// Crosssection of wires.
		/// </summary>
		public PropertyValue FUNC_CABLEWIRECROSSSECTION
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableWireCrossSection, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLEVOLTAGE(int index, PropertyValue pv)
		{
			// The cable voltage is stored as passed. It has no link to FUNC_COILVOLTAGE, which
			// uses FunctionCoilVoltage.
			this.setProp(AnyPropertyId.FunctionCableVoltage, index, pv);
		}
		
		/// <summary>
		/// Voltage.
		/// </summary>
		public PropertyValue FUNC_CABLEVOLTAGE
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableVoltage, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_COMMENT(int index, PropertyValue pv)
		{
			// The comment is written as given under FunctionComment.
			this.setProp(AnyPropertyId.FunctionComment, index, pv);
		}
		
		/// <summary>
		/// Comment.
		/// </summary>
		public PropertyValue FUNC_COMMENT
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionComment, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLELENGTH_VALUE(int index, PropertyValue pv)
		{
			// The length value is set without touching FunctionCableLengthUnit. A value of 5 means
			// whatever unit was stored separately, and nothing converts between them here.
			this.setProp(AnyPropertyId.FunctionCableLengthValue, index, pv);
		}
		
		/// <summary>
		/// Cable length (value).
		/// </summary>
		public PropertyValue FUNC_CABLELENGTH_VALUE
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableLengthValue, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_COILINDEX(int index, PropertyValue pv)
		{
			// The coil index is forwarded unchanged. Nothing here checks it against any list of
			// coils.
			this.setProp(AnyPropertyId.FunctionCoilIndex, index, pv);
		}
		
		/// <summary>
		/// Coil index.
		/// </summary>
		public PropertyValue FUNC_COILINDEX
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCoilIndex, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_FULLCONNECTIONDESTINATIONNAME(int index, PropertyValue pv)
		{
			// The full destination name is a separate id. It is not built here from the
			// designation or the description.
			this.setProp(AnyPropertyId.FunctionFullConnectionDestinationName, index, pv);
		}
		
		/// <summary>
		/// Connection destination. Name.
		/// </summary>
		public PropertyValue FUNC_FULLCONNECTIONDESTINATIONNAME
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionFullConnectionDestinationName, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_SHOWCROSSREFERENCEBLOCK(int index, PropertyValue pv)
		{
			// The block visibility flag is independent of the count written by
			// FUNC_NOOFCROSSREFERENCESINBLOCK.
			this.setProp(AnyPropertyId.FunctionShowCrossreferenceBlock, index, pv);
		}
		
		/// <summary>
		/// Show crossreference block.
		/// </summary>
		public PropertyValue FUNC_SHOWCROSSREFERENCEBLOCK
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionShowCrossreferenceBlock, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_NOOFCROSSREFERENCESINBLOCK(int index, PropertyValue pv)
		{
			// The id for this member is spelled FunctionNoOfCrossreferencesInBluck. Use that exact
			// spelling when searching for where it is read.
			this.setProp(AnyPropertyId.FunctionNoOfCrossreferencesInBluck, index, pv);
		}
		
		/// <summary>
		/// Number of cross references in block.
		/// </summary>
		public PropertyValue FUNC_NOOFCROSSREFERENCESINBLOCK
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionNoOfCrossreferencesInBluck, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_PINANDJACK_PLUGSIDE(int index, PropertyValue pv)
		{
			// FUNC_PINANDJACK_PLUGSIDE writes the id FuncticionPinAndJack, which is spelled that
			// way in AnyPropertyId.
			this.setProp(AnyPropertyId.FuncticionPinAndJack, index, pv);
		}
		
		/// <summary>
		/// Pin/Jack PIN0/PIN1.
		/// </summary>
		public PropertyValue FUNC_PINANDJACK_PLUGSIDE
		{
			set
			{
				this.setProp(AnyPropertyId.FuncticionPinAndJack, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLEWIRECOUNTANDCROSSSECTION(int index, PropertyValue pv)
		{
			// The combined count-and-cross-section id is written as one value. It is not split
			// into FunctionCableWireCount or FunctionCableWireCrossSection.
			this.setProp(AnyPropertyId.FunctionCableWireCountAndCrossSection, index, pv);
		}

		/// <summary>
		/// Number and cross section of wires.
		/// </summary>
		public PropertyValue FUNC_CABLEWIRECOUNTANDCROSSSECTION
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableWireCountAndCrossSection, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_COILVOLTAGE(int index, PropertyValue pv)
		{
			// The coil voltage is stored under FunctionCoilVoltage, separate from the cable
			// voltage.
			this.setProp(AnyPropertyId.FunctionCoilVoltage, index, pv);
		}
		
		/// <summary>
		/// Coil voltage.
		/// </summary>
		public PropertyValue FUNC_COILVOLTAGE
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCoilVoltage, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CONTACTORPOWER(int index, PropertyValue pv)
		{
			// The contactor power is forwarded as one PropertyValue with no unit handling here.
			this.setProp(AnyPropertyId.FunctionContactorPower, index, pv);
		}
		
		/// <summary>
		/// Contactor power.
		/// </summary>
		public PropertyValue FUNC_CONTACTORPOWER
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionContactorPower, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_PINCOUNT(int index, PropertyValue pv)
		{
			// The pin count is written as given. Nothing here checks that it is positive or that
			// it matches any pin numbers.
			this.setProp(AnyPropertyId.FunctionPinCount, index, pv);
		}
		
		/// <summary>
		/// Number of Pins.
		/// </summary>
		public PropertyValue FUNC_PINCOUNT
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionPinCount, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CONNECTIONCROSSSECTION(int index, PropertyValue pv)
		{
			// The connection cross-section has its own id, distinct from the cable wire
			// cross-section.
			this.setProp(AnyPropertyId.FunctionConnectionCrossSection, index, pv);
		}

		/// <summary>
		/// Connection cross-section.
		/// </summary>
		public PropertyValue FUNC_CONNECTIONCROSSSECTION
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionConnectionCrossSection, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_DEVICETAG_FULLNAME(int index, PropertyValue pv)
		{
			// The complete device designation is stored as given. This code does not assemble it
			// from naming parts.
			this.setProp(AnyPropertyId.FunctionDeviceTagFullName, index, pv);
		}
		
		/// <summary>
		/// Device designation, complete.
		/// </summary>
		public PropertyValue FUNC_DEVICETAG_FULLNAME
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionDeviceTagFullName, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLEAUTOCREATED(int index, PropertyValue pv)
		{
			// The auto-created flag is written like any other value. Setting it does not create or
			// remove a cable.
			this.setProp(AnyPropertyId.FunctionCableAutoCreated, index, pv);
		}

		/// <summary>
		/// Cable created automatically.
		/// </summary>
		public PropertyValue FUNC_CABLEAUTOCREATED
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableAutoCreated, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLE_DONT_COUNT_CABLE(int index, PropertyValue pv)
		{
			// FUNC_CABLE_DONT_COUNT_CABLE writes FunctionCableDoNotCountCables, so the id is
			// worded differently from the member name.
			this.setProp(AnyPropertyId.FunctionCableDoNotCountCables, index, pv);
		}

		/// <summary>
		/// Do not count cable.
		/// </summary>
		public PropertyValue FUNC_CABLE_DONT_COUNT_CABLE
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableDoNotCountCables, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLE_ALLOW_ONLY_MANUEL_CABLE_SELECTION(int index, PropertyValue pv)
		{
			// The manual-selection flag writes FunctionCableAllowOnlyManuelCableSelection, spelled
			// as the member name is.
			this.setProp(AnyPropertyId.FunctionCableAllowOnlyManuelCableSelection, index, pv);
		}

		/// <summary>
		/// Allow only manual cable selection.
		/// </summary>
		public PropertyValue FUNC_CABLE_ALLOW_ONLY_MANUEL_CABLE_SELECTION
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableAllowOnlyManuelCableSelection, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLE_ALLOW_TWO_PE_WIRES(int index, PropertyValue pv)
		{
			// The PE-wire permission is stored as a separate flag. It is not checked against the
			// wire count here.
			this.setProp(AnyPropertyId.FunctionCableAllowTwoPeWires, index, pv);
		}

		/// <summary>
		/// Allow two PE wires.
		/// </summary>
		public PropertyValue FUNC_CABLE_ALLOW_TWO_PE_WIRES
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableAllowTwoPeWires, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLE_ALLOW_TWO_SIDED_SHIELDINGS(int index, PropertyValue pv)
		{
			// The two-sided shielding permission is written independently of the other cable
			// permission flags.
			this.setProp(AnyPropertyId.FunctionCableAllowTwoSidedShieldings, index, pv);
		}

		/// <summary>
		/// Allow two-sided shieldings.
		/// </summary>
		public PropertyValue FUNC_CABLE_ALLOW_TWO_SIDED_SHIELDINGS
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableAllowTwoSidedShieldings, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLE_CHANGE_SOURCE_TARGET(int index, PropertyValue pv)
		{
			// This value only stores the flag under FunctionCableChangeSourceTarget. It does not
			// swap any source or target.
			this.setProp(AnyPropertyId.FunctionCableChangeSourceTarget, index, pv);
		}

		/// <summary>
		/// Change source and target of the cable.
		/// </summary>
		public PropertyValue FUNC_CABLE_CHANGE_SOURCE_TARGET
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableChangeSourceTarget, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLELENGTH_UNIT(int index, PropertyValue pv)
		{
			// The length unit pairs with FUNC_CABLELENGTH_VALUE, but the two are written by
			// separate calls, and changing the unit does not rescale a stored value.
			this.setProp(AnyPropertyId.FunctionCableLengthUnit, index, pv);
		}

		/// <summary>
		/// Unit of length for cables.
		/// </summary>
		public PropertyValue FUNC_CABLELENGTH_UNIT
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableLengthUnit, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLE_SPECIALCABLE(int index, PropertyValue pv)
		{
			// FUNC_CABLE_SPECIALCABLE writes FunctionCableIsSpecialCable.
			this.setProp(AnyPropertyId.FunctionCableIsSpecialCable, index, pv);
		}

		/// <summary>
		/// Special cable.
		/// </summary>
		public PropertyValue FUNC_CABLE_SPECIALCABLE
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableIsSpecialCable, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLE_DESIGNATION(int index, PropertyValue pv)
		{
			// The cable designation is forwarded unchanged. It is distinct from the complete
			// device designation.
			this.setProp(AnyPropertyId.FunctionCableDesignation, index, pv);
		}

		/// <summary>
		/// Cable designation.
		/// </summary>
		public PropertyValue FUNC_CABLE_DESIGNATION
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableDesignation, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLE_CROSSSECTION_UNIT(int index, PropertyValue pv)
		{
			// The cross-section unit is stored apart from the cross-section values themselves.
			// Writing it does not convert any value.
			this.setProp(AnyPropertyId.FunctionCableCrossSectionUnit, index, pv);
		}

		/// <summary>
		/// Unit for cable cross-sections.
		/// </summary>
		public PropertyValue FUNC_CABLE_CROSSSECTION_UNIT
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableCrossSectionUnit, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_FUNC_CABLE_DEVTAGINCLUDESSOURCEORDESTINATION(int index, PropertyValue pv)
		{
			// This flag is stored as passed. It is the final id in this file and, like all the
			// others, has an indexed and an unindexed setter.
			this.setProp(AnyPropertyId.FunctionCableDevTagIncludesSourceOrDestination, index, pv);
		}

		/// <summary>
		/// Device tag includes source or destination.
		/// </summary>
		public PropertyValue FUNC_CABLE_DEVTAGINCLUDESSOURCEORDESTINATION
		{
			set
			{
				this.setProp(AnyPropertyId.FunctionCableDevTagIncludesSourceOrDestination, value);
			}
		}
	}
}
