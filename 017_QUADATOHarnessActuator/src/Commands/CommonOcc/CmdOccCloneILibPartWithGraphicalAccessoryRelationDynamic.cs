/*
 * Clones a graphical accessory the way the base command does, then links the clone to a given
 * master occurrence with a graphical-accessory relation. Undo removes that relation before undoing
 * the clone, and Redo re-adds it after the clone is redone.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Designer;


namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public class CmdOccCloneILibPartWithGraphicalAccessoryRelationDynamic : CmdOccCloneILibPartDynamic
    {
        
        /// <summary>
        /// The occurrence the clone is attached to, usually the freshly cloned parent.
        /// </summary>
        private BaseOccurrence _master;

        public CmdOccCloneILibPartWithGraphicalAccessoryRelationDynamic(FlexDesigner designer, 
                                                                        BaseOccurrence master, 
                                                                        ILibraryPart occ)
            : base(designer, occ)
        {
            _master = master;

        }

        public override void Execute()
        {
            base.Execute();

            RelationsContructor.AddGraphicalAccessoryRelation(Designer, _master, Occurrence, true);
        }

        public override void Undo()
        {
            // The relation is removed first, while both occurrences still exist and before the
            // base command's batch undoes the placement.
            Designer.RemoveOccRelations(_master, Occurrence);
            base.Undo();
            
        }

        public override void Redo()
        {
            base.Redo();
            // The relation is added again only after the base command has redone the placement.
            RelationsContructor.AddGraphicalAccessoryRelation(Designer, _master, Occurrence, true);
        }
    
    }
}
