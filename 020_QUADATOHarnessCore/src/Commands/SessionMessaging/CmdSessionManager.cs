using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Commands.SessionMessaging
{
    /// <summary>
    /// Groups nested operations into one shared session. While a session is active, inner
    /// BeginSession calls only raise a counter.
    /// </summary>
    public class CmdSessionManager
    {
        private Dictionary<Object, CmdSession> _sessions;
        private int _sesOpened;
        private CmdSession _active;
        private static CmdSessionManager _sesMan;

        public CmdSessionManager()
        {
            _sessions = new Dictionary<object, CmdSession>();
            _active = null;
            _sesOpened = 0;
        }

        public CmdSession ActiveSession 
        {
            get { return _active; }
        }

        /// <summary>
        /// Created lazily with no locking, so it assumes single-threaded access from the UI thread.
        /// </summary>
        public static CmdSessionManager Instance
        {
            get
            {
                if (_sesMan == null)
                    _sesMan = new CmdSessionManager();
                return _sesMan;
            }
        }

        /// <summary>
        /// Opens new or already existing Session.
        /// Counts session opens, each open must be matched by EndSession. Only one session at a time.
        /// Session is kept by incipient object and must be disposed by calling DisposeSession
        /// also passing incipient object.
        /// </summary>
        /// <param name="incipient"></param>
        /// <returns></returns>
        public CmdSession BeginSession(Object incipient)
        {
            // Nested calls reuse the active session whatever incipient they pass. Only the
            // outermost caller's key picks the session.
            if (_active == null)
            {
                if (!_sessions.ContainsKey(incipient))
                    _sessions.Add(incipient, new CmdSession());
                _active = _sessions[incipient];
            }
            _sesOpened++;
            return _active;
        }

        /// <summary>
        /// Closes one session. If BeginSession was called four times, call EndSession four times too. SessionData is not cleared on EndSession nor
        /// on garbage collection.
        /// </summary>
        public void EndSession()
        {
            // Unmatched calls push the counter below zero. After that it never reaches zero again
            // and the session stays active.
            _sesOpened--;
            if (_sesOpened == 0)
            {
                _active = null;
            }
        }

        public CmdSession this[Object incipient]
        {
            get { 
                if((_sessions != null) && _sessions.ContainsKey(incipient))
                    return _sessions[incipient];
                else
                    return null;
            }
        }

        public void DisposeSession(Object incipient)
        {
            // Removes only the stored data. If the session is still active, it stays active until
            // the matching EndSession calls.
            if(_sessions.ContainsKey(incipient))
                _sessions.Remove(incipient);
        }
    }
}
