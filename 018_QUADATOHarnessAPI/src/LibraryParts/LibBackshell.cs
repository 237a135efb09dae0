using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// LibBackshell is used to define additional shielding of a <see cref="LibConnector"/>'s wires.
    /// <br/>This class does not introduce derived properties. 
    /// Please refer to <see cref="BaseLibMechanicalPart" /> and <see cref="BaseLibraryPart"/>
    /// for more information on how to get this library part into a project.
    /// </summary>
    /// <seealso cref="QUADATO.Harness.API.LibraryParts.BaseLibMechanicalPart" />
    public class LibBackshell : BaseLibMechanicalPart
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibBackshell" /> class.
        /// </summary>
        /// <param name="libEntity">The lib entity.</param>
        internal LibBackshell(BackShell libEntity) : base(libEntity)
        {
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibBackshell" /> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibBackshell(GenericPart part) : base(part)
        {
        }
    }
}
