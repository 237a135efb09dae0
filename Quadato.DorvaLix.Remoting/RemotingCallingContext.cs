using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Quadato.DorvaLix.Remoting
{
    /// <summary>
    /// One remote request or its answer: the operation, named parameters (e.g. ACTION, RESULT, EXCEPTION) and the
    /// data some operations carry. Valid only while it is being handled.
    /// </summary>
    [Serializable]
    public class RemotingCallingContext
    {
        public string m_strOperationType;
        public string m_strProjectName;
        public StringDictionary m_StringDictionary;
        public StringCollection m_StringCollection;
        public bool m_bDeselectAll;
        private readonly Dictionary<string, string> m_parameters = new Dictionary<string, string>();
        private bool m_bValid;

        public RemotingCallingContext()
        {
            this.Clear();
        }

        /// <summary>
        /// Empties the context: no parameters or data, not valid.
        /// </summary>
        public void Clear()
        {
            m_strOperationType = "";
            m_strProjectName = "";
            m_StringDictionary = new StringDictionary();
            m_StringCollection = new StringCollection();
            m_bDeselectAll = false;
            m_parameters.Clear();
            m_bValid = false;
        }

        public void AddParameter(string strName, string strValue)
        {
            m_parameters[strName] = strValue;
        }

        /// <summary>
        /// Reads the parameter into strValue; false, and strValue unchanged, when it is not set.
        /// </summary>
        public bool GetParameter(string strName, ref string strValue)
        {
            string strFound;
            if (!m_parameters.TryGetValue(strName, out strFound))
            {
                return false;
            }
            strValue = strFound;
            return true;
        }

        public void SetValid(bool bValid)
        {
            m_bValid = bValid;
        }

        public bool IsValid()
        {
            return m_bValid;
        }
    }
}
