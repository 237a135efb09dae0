/*
 * Keeps a grace-period start time in two places, the user's local authentication data and a second
 * store named Nevada in the code, reached through ClientPinj commands and keyed by the user's SID.
 * GetStartTime reads both, keeps the earliest valid value, writes it back to both and returns it;
 * SetGracePeriodStartTime writes a given value to both. The second store holds each value twice,
 * under "<SID>-1" and "<SID>-2", each copy protected with AuthDataDpapi using its own key name.
 * Failures are swallowed, and DateTimeOffset.MinValue, which is also the default, stands for no
 * value.
 */
using Quadato.IdentityClient.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace Quadato.IdentityClient.Core
{
    public class GracePeriod
    {
        private const int AUTH_DATA_SIZE = 10240;
        private const string INDEX_1 = "-1";
        private const string INDEX_2 = "-2";
        private const char EQUAL_SEPARATOR = '=';
        private const char AND_SEPARATOR = '&';
        private const int PINJ_CMD_EPULSE_SET_AUTHDATA = 10020;
        private const int PINJ_CMD_EPULSE_GET_AUTHDATA = 10021;

        /// <summary>
        /// Null when the identity has no user SID and empty when the lookup throws; callers treat
        /// both as no user and skip the second store.
        /// </summary>
        public static string Sid
        {
            get
            {
                try
                {
                    return System.Security.Principal.WindowsIdentity.GetCurrent().User?.Value;
                }
                catch (Exception)
                {
                    //noop
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Returns MinValue when neither store holds a valid time or when an exception occurs
        /// before a time is chosen.
        /// </summary>
        public static DateTimeOffset GetStartTime()
        {
            DateTimeOffset dtStart = default(DateTimeOffset);
            try
            {
                // The set merges an identical time read from both stores into one entry; only
                // values later than MinValue are added.
                HashSet<DateTimeOffset> lStartTime = new HashSet<DateTimeOffset>();
                DateTimeOffset dtAppStart = UserClientAuthData.GetAuthenticationData().GracePeriodStartTime;
                if (dtAppStart > DateTimeOffset.MinValue)
                {
                    lStartTime.Add(dtAppStart);
                }
                DateTimeOffset dtNevadaStart = GetGracePeriodStartTimeFromNevada();
                if (dtNevadaStart > DateTimeOffset.MinValue)
                {
                    lStartTime.Add(dtNevadaStart);
                }
                dtStart = DetermineStartTime(lStartTime);
                // The second store is rewritten only when its value differs from the chosen one,
                // for example when it was empty or held a later time; the local data is set every
                // time.
                if (dtNevadaStart != dtStart)
                {
                    SetGracePeriodStartTimeInNevada(dtStart);
                }
                UserClientAuthData.GetAuthenticationData().GracePeriodStartTime = dtStart;
            }
            catch (Exception)
            {
                //noop
            }
            return dtStart;
        }

        /// <summary>
        /// Picks the earliest time in the set that is not MinValue, so of t1 &lt; t2 it returns t1,
        /// and an empty set yields MinValue.
        /// </summary>
        private static DateTimeOffset DetermineStartTime(HashSet<DateTimeOffset> lStartTime)
        {
            DateTimeOffset dt = default(DateTimeOffset);
            foreach (var dtTime in lStartTime)
            {
                if (0 != DateTimeOffset.Compare(DateTimeOffset.MinValue, dtTime))
                {
                    if (0 == DateTimeOffset.Compare(DateTimeOffset.MinValue, dt))
                    {
                        dt = dtTime;
                    }
                    else if (dtTime < dt)
                    {
                        dt = dtTime;
                    }
                }
            }

            // A start time ahead of the clock is replaced by now minus Defines.MaxGracePeriod
            // minus one more day, which places it beyond that period in the past.
            if (dt > DateTimeOffset.Now)
            {
                dt = DateTimeOffset.Now - Defines.MaxGracePeriod;
                dt = dt.AddDays(-1);
            }
            return dt;
        }

        /// <summary>
        /// Writes dt to both stores; MinValue writes empty values for both keys in the second
        /// store.
        /// </summary>
        public static void SetGracePeriodStartTime(DateTimeOffset dt)
        {
            try
            {
                UserClientAuthData.GetAuthenticationData().GracePeriodStartTime = dt;
                SetGracePeriodStartTimeInNevada(dt);
            }
            catch (Exception)
            {
                //noop
            }
        }

        /// <summary>
        /// Asks the second store for both keys of the current user and decodes the reply. It
        /// returns MinValue when there is no SID, when the command returns nonzero, or when
        /// anything throws.
        /// </summary>
        private static DateTimeOffset GetGracePeriodStartTimeFromNevada()
        {
            DateTimeOffset dt = default(DateTimeOffset);
            string strUser = Sid;
            if (!String.IsNullOrWhiteSpace(strUser))
            {
                try
                {
                    EClientService.interop.ClientPinj pinj = new EClientService.interop.ClientPinj();
                    int iStatus = 0;
                    int iSize = AUTH_DATA_SIZE;
                    //Reserve memory in advance to avoid memory errors
                    StringBuilder retVal = new StringBuilder(AUTH_DATA_SIZE);
                    //Ensures enough memory is available for your intended string operations
                    retVal.EnsureCapacity(AUTH_DATA_SIZE);
                    // The buffer holds "<SID>-1&<SID>-2&" padded with spaces to AUTH_DATA_SIZE
                    // characters, and iSize passes that same size, so the command has room to
                    // write its reply into the buffer.
                    retVal.Append(strUser);
                    retVal.Append(INDEX_1);
                    retVal.Append(AND_SEPARATOR);
                    retVal.Append(strUser);
                    retVal.Append(INDEX_2);
                    retVal.Append(AND_SEPARATOR);
                    retVal.Append(new string(' ', AUTH_DATA_SIZE - retVal.Length));

                    int iRetVal = pinj.PinjCommand(PINJ_CMD_EPULSE_GET_AUTHDATA, 0, 0, ref iStatus, retVal, ref iSize);
                    // A zero return is treated as success, and the reply is split on '&' into
                    // "key=value" entries.
                    if (iRetVal == 0 && retVal != null && retVal.Length > 0)
                    {
                        byte[] bytes = Encoding.Default.GetBytes(retVal.ToString());
                        dt = GetGracePeriodStartTimeFromNevada(Encoding.UTF8.GetString(bytes).Split(AND_SEPARATOR));
                    }
                }
                catch (Exception)
                {
                    //noop
                }
            }
            return dt;
        }

        private static void SetGracePeriodStartTimeInNevada(DateTimeOffset dt)
        {
            string strUser = Quadato.IdentityClient.Core.GracePeriod.Sid;
            if (!String.IsNullOrWhiteSpace(strUser))
            {
                try
                {
                    EClientService.interop.ClientPinj pinj = new EClientService.interop.ClientPinj();
                    int iStatus = 0;
                    int iSize = 0;
                    StringBuilder sbValue = new StringBuilder();

                    // SID-1=t1&SID-2=t2
                    sbValue.Append(strUser);
                    sbValue.Append(INDEX_1);
                    sbValue.Append(EQUAL_SEPARATOR);
                    // Each copy is protected with its own key name, so the two stored texts differ
                    // even though they hold the same time.
                    sbValue.Append(DateTimeOffset.MinValue != dt ? EncodeGraceTime(dt, strUser + INDEX_1) : "");
                    sbValue.Append(AND_SEPARATOR);
                    sbValue.Append(strUser);
                    sbValue.Append(INDEX_2);
                    sbValue.Append(EQUAL_SEPARATOR);
                    sbValue.Append(DateTimeOffset.MinValue != dt ? EncodeGraceTime(dt, strUser + INDEX_2) : "");
                    _ = pinj.PinjCommand(PINJ_CMD_EPULSE_SET_AUTHDATA, 0, 0, ref iStatus, sbValue, ref iSize);
                }
                catch (Exception)
                {
                    //noop
                }
            }
        }

        /// <summary>
        /// The user part of each key is everything before its last '-', so "&lt;SID&gt;-2" yields
        /// "&lt;SID&gt;", which must match the current SID ignoring case. Entries without '=', with
        /// a blank value or that fail to decode are skipped, and DetermineStartTime picks the
        /// earliest that remains. A key with no '-' makes Substring throw, and the catch then
        /// returns MinValue for the whole reply.
        /// </summary>
        private static DateTimeOffset GetGracePeriodStartTimeFromNevada(string[] dataArray)
        {
            DateTimeOffset dt = default(DateTimeOffset);
            try
            {
                HashSet<DateTimeOffset> lStartTime = new HashSet<DateTimeOffset>();
                string strUser = Sid;
                foreach (var data in dataArray)
                {
                    int i = data.IndexOf(EQUAL_SEPARATOR);
                    if (i > -1)
                    {
                        string strKey = data.Substring(0, i);
                        string strKeyUser = strKey.Substring(0, strKey.LastIndexOf('-'));
                        if (String.Compare(strUser, strKeyUser, StringComparison.OrdinalIgnoreCase) == 0 && data.Length > i + 1)
                        {
                            string val = data.Substring(i + 1);
                            if (!String.IsNullOrWhiteSpace(val))
                            {
                                DateTimeOffset date = DecodeGraceTime(val, strKey);
                                if (date > DateTimeOffset.MinValue)
                                {
                                    lStartTime.Add(date);
                                }
                            }
                        }
                    }
                }
                if (lStartTime.Count > 0)
                {
                    dt = DetermineStartTime(lStartTime);
                }
            }
            catch (Exception)
            {
                //noop
            }
            return dt;
        }

        private static string EncodeGraceTime(DateTimeOffset dt, string key)
        {
            // The invariant culture lets DecodeGraceTime parse the text back whatever the user's
            // locale.
            string strEnc = AuthDataDpapi.ProtectData(dt.ToString(CultureInfo.InvariantCulture), key);
            return strEnc;
        }

        private static DateTimeOffset DecodeGraceTime(string val, string key)
        {
            // Any unprotect or parse failure leaves MinValue, which callers discard.
            DateTimeOffset dt = default(DateTimeOffset);
            try
            {
                string strDec = AuthDataDpapi.UnprotectData(val, key);
                dt = DateTimeOffset.Parse(strDec, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                //noop
            }
            return dt;
        }
    }
}
