// Which end of an occurrence relation the slave stands at; 025's cable
// drawing adapters pass it to FlexBaseOrganizer.AddOccOccRelation.
namespace QUADATO.Harness.Core
{
    public enum RelationDirection
    {
        /// <summary>The slave is the master's parent.</summary>
        Parent,
        /// <summary>The slave is the master's child.</summary>
        Child
    }
}
