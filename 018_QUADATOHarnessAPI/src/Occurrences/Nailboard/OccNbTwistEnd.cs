using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// This is a class that holds the information about the Nailboard Twist End.
    /// </summary>
public   class OccNbTwistEnd : BaseNbNodeEnd
{
        
#       region Internal methods
        //----------------------------------------------------------------------------------
        //  Internal Constructors
        //----------------------------------------------------------------------------------

        // <summary>
        // This is the constructor method to create an object.
        // </summary>        
        internal OccNbTwistEnd(string id)
            : base(id)
        {
            //Nothing to do.
        }
#       endregion
    }
}
