/*
 * Tracks which client callbacks are pending for each registered callback, as a map from one
 * callback to a list of other callbacks. Keys are compared with CallbackComparer.Instance, while
 * each value list uses List's default equality for Contains and Remove. Add builds up entries.
 * Remove drops one key, and RemoveAll also strips that callback from every list. checkContent
 * prunes keys and list members that are no longer keys in
 * WCFMultiUserMonitorService.m_SystemInfoDic. The class takes no lock of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Quadato.MiveVio.EMultiuserMonitor;

namespace Quadato.MiveVio.MultiuserMonitorService
{
    internal class PendingClientStatusDic : System.Collections.IEnumerable
    {
        /// <summary>
        /// Value lists are created on first Add for a key and never set to null by this class.
        /// </summary>
        private Dictionary< IWCFMultiUserMonitorCallback,
                            List< IWCFMultiUserMonitorCallback>> m_PendingDic
            = new Dictionary< IWCFMultiUserMonitorCallback,
                             List< IWCFMultiUserMonitorCallback>>(CallbackComparer.Instance);

        //Konstructoren
        public PendingClientStatusDic()
        {
        }

        /// <summary>
        /// Empties the map when the object is finalized.
        /// </summary>
        ~PendingClientStatusDic()
        {
            m_PendingDic.Clear();
        }

        // Methoden
        #region Methods
        /// <summary>
        /// Iterator
        /// </summary>
        /// <returns>Iterator</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumerates KeyValuePair entries of the underlying dictionary, so callers get both
            // the pending callback and its list.
            return m_PendingDic.GetEnumerator();
        }

        public void Add(IWCFMultiUserMonitorCallback pendingCB, IWCFMultiUserMonitorCallback newClientCB)
        {
            // A null pending callback is ignored; newClientCB is not checked, so a null entry can
            // enter a list.
            if(pendingCB != null)
            {
                if(!m_PendingDic.ContainsKey(pendingCB))
                    m_PendingDic.Add(pendingCB, new List<IWCFMultiUserMonitorCallback>());

                // Keeps each list free of duplicates: adding the same client twice under one key
                // leaves one entry.
                if(!m_PendingDic[pendingCB].Contains(newClientCB))
                    m_PendingDic[pendingCB].Add(newClientCB);
            }
        }

        public bool TryGetValue(IWCFMultiUserMonitorCallback cb, out List<IWCFMultiUserMonitorCallback> lNewClients)
        {
            bool bRet = false;

            // The out list is null whenever the method returns false, including for a null cb.
            lNewClients = null;
        
            if(cb != null)
                bRet = m_PendingDic.TryGetValue(cb, out lNewClients);

            return bRet;
        }

        public bool Remove(IWCFMultiUserMonitorCallback cb)
        {
            bool bRet = false;

            // Drops only the entry keyed by cb; cb stays in other keys' lists, which RemoveAll
            // handles.
            if(cb != null)
                bRet = m_PendingDic.Remove(cb);

            return bRet;
        }

        public bool RemoveAll(IWCFMultiUserMonitorCallback cb)
        {
            bool bRet = false;

        
            if(cb != null)
            {
                // The return value reflects only whether cb was a key, not whether it was found in
                // any list.
                bRet = m_PendingDic.Remove(cb);

                // Lösche den Client in der Liste
                foreach( KeyValuePair< IWCFMultiUserMonitorCallback,
                                       List< IWCFMultiUserMonitorCallback>> item in m_PendingDic)
                {
                    // Only the lists are changed inside this loop, not the dictionary, so
                    // enumerating m_PendingDic does not throw; m_PendingDic[item.Key] is the same
                    // list as item.Value.
                    if(m_PendingDic[item.Key] != null)
                        m_PendingDic[item.Key].Remove(cb);
                }
            }
            return bRet;
        }
        #endregion Methods

        #region Properties
        public int Count
        {
            get
            {
                return m_PendingDic.Count;
            }
        }
        #endregion

        #region Methods
        public void Clear()
        {
            m_PendingDic.Clear();    
        }

        /// <summary>
        /// Prüft den Inhalt der Klasse,ob Pending-Clients sich
        /// wieder gelöst haben
        /// </summary>
        public void checkContent()
        {
            // Items to remove are collected first and removed after each loop, because removing
            // from a Dictionary or List while it is being enumerated throws
            // InvalidOperationException.
            List<IWCFMultiUserMonitorCallback> lPending     = new List<IWCFMultiUserMonitorCallback> ();
            List<IWCFMultiUserMonitorCallback> lPendingClient = new List<IWCFMultiUserMonitorCallback> ();

            foreach( KeyValuePair< IWCFMultiUserMonitorCallback,
                                   List< IWCFMultiUserMonitorCallback>> item in m_PendingDic)
            {
                // Wenn der Key nicht mehr im Server angemeldet ist, dann lösche
                // die List
                if(!WCFMultiUserMonitorService.m_SystemInfoDic.ContainsKey(item.Key))
                    lPending.Add(item.Key);
                else if(item.Value != null)
                {
                    foreach(IWCFMultiUserMonitorCallback cbak in item.Value)
                    {
                        // For example, key A with list [B, C] where C is no longer registered
                        // leaves A with [B]; if A itself is unregistered, its whole entry is
                        // dropped and the list is not inspected.
                        if(!WCFMultiUserMonitorService.m_SystemInfoDic.ContainsKey(cbak))
                            lPendingClient.Add(cbak);
                    }
                
                    foreach(IWCFMultiUserMonitorCallback cbak in lPendingClient)
                    {
                        if(cbak != null)
                            item.Value.Remove(cbak);
                    }
                    // Reused for the next key, so it must be emptied after each list is pruned.
                    lPendingClient.Clear();
                }
            }
        
            // Lösche alle Pendings,die nicht mehr im Server vorhanden sind
            foreach(IWCFMultiUserMonitorCallback cbak in lPending)
            {
                if(cbak != null)
                    m_PendingDic.Remove(cbak);
            }
            lPending.Clear();
        }
        #endregion

    }
}
