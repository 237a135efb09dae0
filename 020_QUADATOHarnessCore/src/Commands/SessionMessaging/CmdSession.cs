/*
 * Shared store that lets commands hand data to each other. It holds a map from old connection IDs
 * to new ones, a list of occurrence IDs to delete, and a message list that commands append to and
 * filter by sender and subject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Core.Commands.SessionMessaging
{
    /// <summary>
    /// Class allows us to pass arbitrary data between commands.
    /// </summary>
    public class CmdSession
    {
        #region Private Members

        private readonly Dictionary<string, string> _idDict;
        private readonly List<string> _occ2remove;
        private readonly List<CmdSessionMessage> _msgs;

        #endregion

        #region Constructors

        public CmdSession()
        {
            _idDict = new Dictionary<string, string>();
            _occ2remove = new List<string>();
            _msgs = new List<CmdSessionMessage>();
        }

        #endregion

        #region Properties

        public List<string> OccsToDelete
        {
            get { return _occ2remove; }
        }

        #endregion

        #region Connection ID Changed Management

        /// <summary>
        /// Only the first mapping for a given ID is kept; later announcements for the same from
        /// value are ignored.
        /// </summary>
        public void AnnounceChange(string from, string to)
        {
            if (!_idDict.ContainsKey(from))
            {
                _idDict.Add(from, to);
            }
        }

        /// <summary>
        /// Translates one step only: after A→B and B→C, TranslateID("A") returns "B". An unknown ID
        /// comes back unchanged.
        /// </summary>
        public string TranslateID(string oldID)
        {
            if (_idDict.ContainsKey(oldID))
            {
                return _idDict[oldID];
            }
            return oldID;
        }

        #endregion

        #region Occurences to Delete

        /// <summary>
        /// Keeps the list free of duplicates. OccsToDelete exposes this same list, so changes made
        /// through it show here too.
        /// </summary>
        public void AddToDeleteList(string occID)
        {
            if (!_occ2remove.Contains(occID))
            {
                _occ2remove.Add(occID);
            }
        }

        public bool IsOccScheduledForDelete(string occID)
        {
            return _occ2remove.Contains(occID);
        }

        #endregion

        #region Cmd messages

        public void SendMessage(CmdSessionMessage msg)
        {
            Log.WriteVerbose(@"Command Session - send message: {0}", Utils.Utils.ToString(msg));
            _msgs.Add(msg);
        }

        /// <summary>
        /// Filters a copy, so the stored messages are untouched. An empty sender means any sender
        /// and General means any subject; for example, ("", Reconnect) returns every Reconnect
        /// message.
        /// </summary>
        public List<CmdSessionMessage> GetMessages(string from, CmdSessionMessage.SubjectType subjectType)
        {
            var ret = new List<CmdSessionMessage>(_msgs);

            // check senders
            if (from != "")
            {
                ret.RemoveAll(msg => msg.Sender != from);
            }

            // check type
            if (subjectType != CmdSessionMessage.SubjectType.General)
            {
                ret.RemoveAll(msg => msg.Subject != subjectType);
            }

            return ret;
        }

        #endregion
    }
}
