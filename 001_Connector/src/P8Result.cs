/*
 * Collects typed result lists, each with a target slot index, plus info entries, and flattens them
 * into one object array with asObjectArray. Every index starts at -1, meaning no slot. Slot 0 is
 * filled with the info entries first. The byte array, when present, goes one past the highest
 * assigned index.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Connector
{
    public class P8Result
    {
        public List<InfoEntry> m_messages;
        public List<double> m_doubleValues;
        public List<string> m_sTypes;
        public List<string> m_sNames;
        public List<string> m_stringValues;
        public List<int> m_intValues;
        public List<bool> m_boolValues;
        public byte[] m_byteValues;
        public int m_idxDoubleValues;
        public int m_idxNames;
        public int m_idxTypes;
        public int m_idxStringValues;
        public int m_idxIntValues;
        public int m_idxBoolValues;
        public string m_jsonType;
        public string m_jsonData;

        public P8Result()
        {
            m_messages = null;
            m_doubleValues = null;
            m_sTypes = null;
            m_sNames = null;
            m_stringValues = null;
            m_intValues = null;
            m_boolValues = null;
            m_byteValues = null;
            m_idxDoubleValues = -1;
            m_idxNames = -1;
            m_idxTypes = -1;
            m_idxStringValues = -1;
            m_idxIntValues = -1;
            m_idxBoolValues = -1;
            m_jsonType = "";
            m_jsonData = "";
        }

        public int getIntValue(int nDefault)
        {
            // Returns only the first int; an absent or empty list yields nDefault.
            if (m_intValues != null && m_intValues.Count > 0)
            {
                return m_intValues[0];
            }

            return nDefault;
        }

        private static int _updateIdxMaxBy(int idxMax, int idx)
        {
            if (idx > idxMax)
            {
                idxMax = idx;
            }

            return idxMax;
        }

        private static void _setObject(object[] objects, int idx, object obj)
        {
            // Skips negative indexes, so any value kind whose index is left at -1 is not placed.
            if (idx >= 0 && idx < objects.Length)
            {
                objects[idx] = obj;
            }
        }

        public object[] asObjectArray()
        {
            // Starts at 0, so the array has at least one slot for the info entries even when no
            // index is set.
            int idxMax = 0;
            int idxBytes = -1;
            idxMax = _updateIdxMaxBy(idxMax, m_idxDoubleValues);
            idxMax = _updateIdxMaxBy(idxMax, m_idxNames);
            idxMax = _updateIdxMaxBy(idxMax, m_idxTypes);
            idxMax = _updateIdxMaxBy(idxMax, m_idxStringValues);
            idxMax = _updateIdxMaxBy(idxMax, m_idxBoolValues);
            idxMax = _updateIdxMaxBy(idxMax, m_idxIntValues);

            if (m_byteValues != null)
            {
                // Example: doubles at 1 and strings at 2, with all other indexes -1, give idxMax
                // 2, so the bytes go to 3 and the array has four slots: entries, doubles, strings,
                // bytes.
                idxBytes = idxMax + 1;
            }

            idxMax = _updateIdxMaxBy(idxMax, idxBytes);

            object[] results = new object[idxMax + 1];

            InfoEntry[] infoEntries = getInfoEntries();

            _setObject(results, 0, infoEntries);
            _setObject(results, m_idxDoubleValues, m_doubleValues);
            _setObject(results, m_idxNames, m_sNames);
            _setObject(results, m_idxTypes, m_sTypes);

            // Example: ["A"] places the string "A" in the slot, while ["A","B"] or an empty list
            // places the list object itself.
            if (m_stringValues != null && m_stringValues.Count == 1)
            {
                // Just return the value as string if List has exactly 1 element
                _setObject(results, m_idxStringValues, m_stringValues[0]);
            }
            else
            {
                // Return number of strings even if List is empty
                _setObject(results, m_idxStringValues, m_stringValues);
            }

            _setObject(results, m_idxBoolValues, m_boolValues);
            _setObject(results, m_idxIntValues, m_intValues);
            _setObject(results, idxBytes, m_byteValues);

            return results;
        }

        private InfoEntry[] getInfoEntries()
        {
            InfoEntry[] infoEntries = null;

            // Copies the entries one by one into an array of the same length; null elements remain
            // null slots.
            if (m_messages != null && m_messages.Count > 0)
            {
                infoEntries = new InfoEntry[m_messages.Count];

                for (int i = 0; i < m_messages.Count; i++)
                {
                    infoEntries[i] = null;

                    if (m_messages[i] != null)
                    {
                        infoEntries[i] = m_messages[i];
                    }
                }
            }

            if (infoEntries == null)
            {
                // A null or empty message list yields a zero-length array rather than null, so
                // slot 0 holds an array.
                infoEntries = new InfoEntry[0];
            }

            return infoEntries;
        }
    }
}
