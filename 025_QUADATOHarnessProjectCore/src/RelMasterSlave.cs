
/*
 * Generic pair of a master and a slave value with a TreeViewVisible flag, all public fields set by
 * the constructor.
 */
namespace QUADATO.Harness.ProjectCore
{
    public class RelMasterSlave<M, S>
    {
        public RelMasterSlave(M master, S slave, bool treeViewVisible)
        {
            this.Master = master;
            this.Slave = slave;
            this.TreeViewVisible = treeViewVisible;
        }

        public M Master;
        public S Slave;
        public bool TreeViewVisible;
    }
}
