/*
 * Maps each client callback to its QuadatoSystemInfo, with keys compared by
 * CallbackComparer.Instance. A constructor flag decides whether each operation takes the private
 * lock or runs on the dictionary directly. UpdateDic and UpdateList copy entries or keys into
 * another container while holding this lock, so a caller can then work on the copy without keeping
 * the shared map locked. DisconnectServerByClients notifies every client and empties the map.
 * GetEnumerator takes no lock, whatever the flag.
 */
using System;
using System.Collections.Generic;

using Quadato.MiveVio.EMultiuserMonitor;

namespace Quadato.MiveVio.MultiuserMonitorService
{
    public class SystemInfoDic : System.Collections.IEnumerable
    {
        /// <summary>
        /// Set once in the constructor; when false, no method except DisconnectServerByClients
        /// locks.
        /// </summary>
        bool m_bSystemInfoDicLock;
        private Dictionary< IWCFMultiUserMonitorCallback, QuadatoSystemInfo> m_InfoDic
            = new Dictionary< IWCFMultiUserMonitorCallback, QuadatoSystemInfo>(CallbackComparer.Instance);
        private object m_SystemInfoDicLock = new object();
        
        //Konstructoren
        public SystemInfoDic(bool bLock)
        {
            m_bSystemInfoDicLock = bLock;
        }

        /// <summary>
        /// Empties the map when the object is finalized.
        /// </summary>
        ~SystemInfoDic()
        {
            m_InfoDic.Clear();
        }

        // Methoden
        #region Methods
        /// <summary>
        /// Iterator
        /// </summary>
        /// <returns>Iterator</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_InfoDic.GetEnumerator();
        }
        #endregion

        #region Getter / Setter
        /// <summary>
        /// Dictionary.Add throws ArgumentException if cb is already a key, so a client cannot be
        /// registered twice; a null cb throws ArgumentNullException.
        /// </summary>
        public void Add( IWCFMultiUserMonitorCallback cb, QuadatoSystemInfo sysInfo)
        {
            if(m_bSystemInfoDicLock)
            {
                lock(m_SystemInfoDicLock)
                {
                    m_InfoDic.Add(cb, sysInfo);
                }
            }
            else
                m_InfoDic.Add(cb, sysInfo);
        }


        /// <summary>
        /// sysInfo gets the default null when cb is not found.
        /// </summary>
        public bool TryGetValue( IWCFMultiUserMonitorCallback cb, out QuadatoSystemInfo sysInfo)
        {
            bool bOK = false;
            if(m_bSystemInfoDicLock)
            {
                lock(m_SystemInfoDicLock)
                {
                    bOK = m_InfoDic.TryGetValue(cb, out sysInfo);
                }
            }
            else
                bOK = m_InfoDic.TryGetValue(cb, out sysInfo);
            return bOK;
        }

        public bool Remove( IWCFMultiUserMonitorCallback cb)
        {
            bool bOK = false;
            if(m_bSystemInfoDicLock)
            {
                lock(m_SystemInfoDicLock)
                {
                    bOK = m_InfoDic.Remove(cb);
                }
            }
            else
                bOK = m_InfoDic.Remove(cb);

            return bOK;
        }

        public int Count
        {
            get
            {
                int nCount = 0;
                if(m_bSystemInfoDicLock)
                {
                    lock(m_SystemInfoDicLock)
                    {
                        nCount=m_InfoDic.Count;
                    }
                }
                else
                    nCount = m_InfoDic.Count;

                return nCount;
            }
        }

        /// <summary>
        /// Holt QuadatoSystemInfos
        /// </summary>
        /// <param name="cb">CMultiUserMonitorCallback</param>
        /// <returns>QuadatoSystemInfo</returns>
        public QuadatoSystemInfo Get(IWCFMultiUserMonitorCallback cb)
        {
            QuadatoSystemInfo SysInfo = null;
            if(m_bSystemInfoDicLock)
            {
                lock(m_SystemInfoDicLock)
                {
                    if(m_InfoDic.ContainsKey(cb))
                    {
                        SysInfo = m_InfoDic[cb];
                    }
                }
            }
            else
            {
                if(m_InfoDic.ContainsKey(cb))
                {
                    SysInfo = m_InfoDic[cb];
                }
            }
            
            return SysInfo;
        }

        /// <summary>
        /// Setzt QuadatoSystemInfos
        /// </summary>
        /// <param name="cb">CMultiUserMonitorCallback</param>
        /// <param name="sysInfo">QuadatoSystemInfo</param>
        public void Set(IWCFMultiUserMonitorCallback cb, QuadatoSystemInfo sysInfo)
        {
            if(sysInfo != null)
            {
                if(m_bSystemInfoDicLock)
                {
                    lock(m_SystemInfoDicLock)
                    {
                        if(m_InfoDic.ContainsKey(cb))
                        {
                            m_InfoDic[cb] = sysInfo;
                        }
                    }
                }
                else
                {
                    if(m_InfoDic.ContainsKey(cb))
                    {
                        m_InfoDic[cb] = sysInfo;
                    }
                }
            }
        }

        public bool ContainsKey(IWCFMultiUserMonitorCallback cb)
        {
            bool bRet = false;
            if(m_bSystemInfoDicLock)
            {
                lock(m_SystemInfoDicLock)
                {
                    bRet = m_InfoDic.ContainsKey(cb);
                }
            }
            else
                bRet = m_InfoDic.ContainsKey(cb);

            return bRet;
        }
        #endregion Getter / Setter

        /// <summary>
        /// Schließt die Verbindung aller Clients
        /// Wird vom Server aufgerufen,wenn er Heruntergefahren wird
        /// </summary>
        public void DisconnectServerByClients()
        {
            // Locks even when the flag is false, so shutdown always runs under the lock.
            lock(m_SystemInfoDicLock)
            {
                foreach( KeyValuePair< IWCFMultiUserMonitorCallback,
                                       QuadatoSystemInfo> item in m_InfoDic)
                {
                    // Exceptions from one client's disconnectServer call are caught and ignored,
                    // so the remaining clients are still notified.
                    try
                    {
                        if(item.Key != null)
                            item.Key.disconnectServer();
                    }
                    catch(Exception)
                    {
                    }
                }
                // Every entry is removed after the loop, including clients whose notification
                // failed.
                m_InfoDic.Clear();
            }
        }

        /// <summary>
        /// Leert das geteilte Dic
        /// </summary>
        public void Clear()
        {
            if(m_bSystemInfoDicLock)
            {
                lock(m_SystemInfoDicLock)
                {
                    m_InfoDic.Clear();
                }
            }
            else
                m_InfoDic.Clear();
        }

        /// <summary>
        /// Entnimmt dem globalen SharedDictioanry alle Werte und füllt sie
        /// in das SysInfoDic
        /// 
        /// Es kann ein lokale Liste entnommen werden, damit das Sperren des Globalen Dictionaries nur kurzfristig ist
        /// </summary>
        /// <param name="sysInfoDic"></param>
        /// <returns>Anzahl der Elemente</returns>
        public int UpdateDic(ref SystemInfoDic sysInfoDic)
        {
            sysInfoDic.Clear();
        
            if(this.m_bSystemInfoDicLock)
            {
                lock(m_SystemInfoDicLock)
                {
                    foreach( KeyValuePair< IWCFMultiUserMonitorCallback,
                                           QuadatoSystemInfo> item in m_InfoDic)
                    {
                        sysInfoDic.Add(item.Key, item.Value);
                    }
                }
            }
            else
            {
                foreach( KeyValuePair< IWCFMultiUserMonitorCallback,
                                       QuadatoSystemInfo> item in m_InfoDic)
                {
                    sysInfoDic.Add(item.Key, item.Value);
                }
            }
            return sysInfoDic.Count;
        }

        /// <summary>
        /// Enmimmt die Keys vom Dictioanary und fügt diese in die übergebene Liste ein
        /// </summary>
        /// <param name="lCallback"></param>
        public int UpdateList(ref List<IWCFMultiUserMonitorCallback> lCallback)
        {
            // The caller's list is cleared first and then holds only the current keys, in
            // dictionary enumeration order; the count of keys copied is returned.
            lCallback.Clear();
            if(m_bSystemInfoDicLock)
            {
                lock(m_SystemInfoDicLock)
                {
                    foreach( KeyValuePair< IWCFMultiUserMonitorCallback,
                                           QuadatoSystemInfo> item in m_InfoDic)
                    {
                        lCallback.Add(item.Key);
                    }
                }
            }
            else
            {
                foreach( KeyValuePair< IWCFMultiUserMonitorCallback,
                                       QuadatoSystemInfo> item in m_InfoDic)
                {
                    lCallback.Add(item.Key);
                }
            }

            return lCallback.Count;
        }
    }
}
