// Stand-in for the platform's native core: its locking vector (locking steps that write-lock objects until the step
// ends; the manual lock can be paused and resumed) and the lock that holds back the update of connections.
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>The session's locking vector: the open locking steps, each with the objects it locked.</summary>
    public sealed class LockingVectorState
    {
        private int m_nextId = 1;
        private readonly List<KeyValuePair<int, List<ObjectState>>> m_steps = new List<KeyValuePair<int, List<ObjectState>>>();
        private readonly Dictionary<int, List<KeyValuePair<int, List<ObjectState>>>> m_paused = new Dictionary<int, List<KeyValuePair<int, List<ObjectState>>>>();

        public int StepCount => this.m_steps.Count;

        public bool Enabled => this.m_steps.Count > 0;

        public int StartStep()
        {
            int nId = this.m_nextId++;
            this.m_steps.Add(new KeyValuePair<int, List<ObjectState>>(nId, new List<ObjectState>()));
            return nId;
        }

        /// <summary>Ends the step: the objects it locked are unlocked. False when no such step is open.</summary>
        public bool EndStep(int nId)
        {
            int index = this.m_steps.FindIndex(step => step.Key == nId);
            if (index < 0)
            {
                return false;
            }
            foreach (ObjectState obj in this.m_steps[index].Value)
            {
                obj.Locked = false;
            }
            this.m_steps.RemoveAt(index);
            return true;
        }

        /// <summary>Sets the steps aside (their locks stay); returns the id to resume them with.</summary>
        public int Pause()
        {
            int nId = this.m_nextId++;
            this.m_paused[nId] = new List<KeyValuePair<int, List<ObjectState>>>(this.m_steps);
            this.m_steps.Clear();
            return nId;
        }

        public bool Resume(int nId)
        {
            List<KeyValuePair<int, List<ObjectState>>> steps;
            if (!this.m_paused.TryGetValue(nId, out steps))
            {
                return false;
            }
            this.m_paused.Remove(nId);
            this.m_steps.InsertRange(0, steps);
            return true;
        }

        /// <summary>Locks (or unlocks) the object; a lock taken while a step is open ends with that step.</summary>
        public void Lock(ObjectState obj, bool bLock)
        {
            if (obj == null)
            {
                return;
            }
            obj.Locked = bLock;
            if (bLock && this.m_steps.Count > 0)
            {
                this.m_steps[this.m_steps.Count - 1].Value.Add(obj);
            }
        }
    }
}

public static unsafe partial class NativeDataModel
{
    /// <summary>The session's locking vector.</summary>
    public static readonly LockingVectorState LockingVector = new LockingVectorState();

    /// <summary>How many holders keep the update of connections back (0: connections are updated).</summary>
    public static int ConnectionUpdateLocks;

    /// <summary>Locks (or unlocks) every object of the project the handle is in; false when it is in none.</summary>
    public static bool LockAllObjects(void* hProject, bool bLock)
    {
        ObjectState root = Object(hProject);
        if (root == null || root.Project == null)
        {
            return false;
        }
        foreach (ObjectState obj in root.Project.Objects)
        {
            LockingVector.Lock(obj, bLock);
        }
        return true;
    }
}
