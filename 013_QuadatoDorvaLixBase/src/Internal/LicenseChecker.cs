/*
 * Classifies loaded .NET assemblies for a licensing layer and keeps all of its state in static
 * fields, so every instance shares it. Assemblies are recognised by comparing the first 160 bytes
 * of their public key with fixed byte arrays. Two ordered dictionaries keyed by assembly full name
 * hold per-assembly info and the blocked set. CheckDynamicAssembly uses the info dictionary to
 * decide, once per assembly, whether dynamic use is allowed. Handlers registered through AddFinder
 * are called to find the owners of an assembly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Cryptography;

namespace Quadato.DorvaLix.Base.Internal
{
    public class LicenseChecker
    {
	    /// <summary>
	    /// Handlers get the assembly, a list to fill with owners they find, and a list of
	    /// assemblies already handled, which GetOwnersOfAssembly creates empty for each call.
	    /// </summary>
	    public delegate void EventHandlerFindAssemblyOwner(System.Reflection.Assembly assembly, System.Collections.ArrayList foundAssemblies, System.Collections.ArrayList doneAssemblies);
	    private enum ErrorCodes
        {
            eNotSigned = 0,
            eLicMissing = 1,
            eApiLicMissing = 2,
            eApiLicMissingHalfSigned = 3,
            eApiLicMissingNoQuadatoAtt = 4,
            eApiLicMissingFileRenamed = 5
        }
        public LicenseChecker()
        {
        }

        /// <summary>
        /// Runs once, before the first use of any static member, and resets the mock flag, the
        /// native handle and the blocked counter.
        /// </summary>
        static unsafe LicenseChecker()
        {
            m_bTestNoApiLicMock = false;
            LicenseChecker.m_hLORDEMEXLicenseHandle = null;
            LicenseChecker.m_nBlockedCount = 0;
        }

        /// <summary>
        /// A multicast event, so every handler added through AddFinder is invoked, in the order it
        /// was added.
        /// </summary>
        private static event EventHandlerFindAssemblyOwner MyEventHandlerFindAssemblyOwner;
        /// <summary>
        /// Keyed by assembly full name; CheckDynamicAssembly casts its values to
        /// JalteviaAssemblyInfo.
        /// </summary>
        private static OrderedDictionary m_pQuadatoAssemblyInfoContainer;
        private unsafe bool lockApiLicense()
        {
            bool result;
            // The && short-circuits, so while the mock flag is set the native call chain is not
            // made at all and the result is false; otherwise only a return value of exactly 1
            // counts as success.
            if (!LicenseChecker.m_bTestNoApiLicMock && Module1.imw(Module1.imx(Module1.inl()), 0L, 4104, 725L, 0L, 0L) == 1)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Both parameters are ignored and every call returns true.
        /// </summary>
        public bool LockLicensesOfCallers(bool bSilent, bool bThrowOnError)
        {
            return true;
        }

        /// <summary>
        /// The event is static, so a finder added here is seen by every LicenseChecker instance.
        /// </summary>
        public static void AddFinder(EventHandlerFindAssemblyOwner finder)
        {
            LicenseChecker.MyEventHandlerFindAssemblyOwner += finder;
        }

        /// <summary>
        /// Under standard event semantics, removing a handler that was never added leaves the list
        /// unchanged.
        /// </summary>
        public static void RemoveFinder(EventHandlerFindAssemblyOwner finder)
        {
            LicenseChecker.MyEventHandlerFindAssemblyOwner -= finder;
        }

        private unsafe static void** m_hLORDEMEXLicenseHandle;
        private static bool m_bTestNoApiLicMock;

        /// <summary>
        /// Setting true makes lockApiLicense report failure for all instances until it is set back
        /// to false.
        /// </summary>
        public static void setTestNoApiLicMock(bool bNew)
        {
            LicenseChecker.m_bTestNoApiLicMock = bNew;
        }

        /// <summary>
        /// A null assembly counts as blocked, while a missing blocked dictionary means nothing is
        /// blocked.
        /// </summary>
        public bool isAssemblyBlocked(System.Reflection.Assembly assembly)
        {
            if (null == assembly)
            {
                return true;
            }
            if (null == LicenseChecker.m_pQuadatoBlockedAssemblyInfoContainer)
            {
                return false;
            }
            return LicenseChecker.m_pQuadatoBlockedAssemblyInfoContainer.Contains(assembly.FullName);
        }

        private void GetOwnersOfAssembly(System.Reflection.Assembly assembly, System.Collections.ArrayList foundAssemblies)
        {
            // The event is copied to a local first, so the null check and the call use the same
            // handler list even if a finder is removed in between.
            EventHandlerFindAssemblyOwner eventHandlerFindAssemblyOwner = LicenseChecker.MyEventHandlerFindAssemblyOwner;
            if (eventHandlerFindAssemblyOwner != null)
            {
                ArrayList doneAssemblies = new ArrayList();
                eventHandlerFindAssemblyOwner(assembly, foundAssemblies, doneAssemblies);
            }
        }

        /// <summary>
        /// Returns the shared static counter, which is the same for every instance.
        /// </summary>
        public int GetBlockedCount()
        {
            return LicenseChecker.m_nBlockedCount;
        }

        private static OrderedDictionary m_pQuadatoBlockedAssemblyInfoContainer;
        /// <summary>
        /// The indexer returns null for a missing key, so an entry stored with a null value also
        /// counts as not blocked here, whereas isAssemblyBlocked uses Contains and would report it
        /// as blocked.
        /// </summary>
        private bool GetIsBlocked(JalteviaAssemblyInfo theAssembly)
        {
            if (LicenseChecker.m_pQuadatoBlockedAssemblyInfoContainer == null)
            {
                return false;
            }
            bool result;
            if (LicenseChecker.m_pQuadatoBlockedAssemblyInfoContainer[theAssembly.FullName] != null)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns true only when this call settles ForDynamic to eAllowed or eForbidden. It
        /// returns false for missing input, for an entry that was already decided, or when the
        /// answer must stay eUnknown for a later retry.
        /// </summary>
        private bool CheckDynamicAssembly(JalteviaAssemblyInfo assObj)
        {
            bool result;
            if (assObj == null)
            {
                result = false;
            }
            else
            {
                if (assObj.Assembly == null)
                {
                    result = false;
                }
                else
                {
                    // A decision already made is kept; a second call on the same entry returns
                    // false.
                    if (JalteviaAssemblyInfo.Dynamic.eUnknown != assObj.ForDynamic)
                    {
                        result = false;
                    }
                    else
                    {
                        // Foreign assemblies are always allowed dynamic use, without inspecting
                        // their references.
                        bool flag = assObj.Id == JalteviaAssemblyInfo.Identification.eForeign;
                        if (flag)
                        {
                            assObj.ForDynamic = JalteviaAssemblyInfo.Dynamic.eAllowed;
                            result = true;
                        }
                        else
                        {
                            // Identifications other than eMine, eMineEADN and eDynamic leave
                            // ForDynamic at eUnknown.
                            if (assObj.Id != JalteviaAssemblyInfo.Identification.eMine && assObj.Id != JalteviaAssemblyInfo.Identification.eMineEADN && assObj.Id != JalteviaAssemblyInfo.Identification.eDynamic)
                            {
                                result = false;
                            }
                            else
                            {
                                string name = assObj.Assembly.GetName().Name;
                                // Any simple name starting with this prefix is forbidden,
                                // including names that only extend it.
                                bool flag2 = name != null && name.StartsWith("Quadato.DorvaLix.DataModel");
                                if (flag2)
                                {
                                    assObj.ForDynamic = JalteviaAssemblyInfo.Dynamic.eForbidden;
                                    result = true;
                                }
                                else
                                {
                                    JalteviaAssemblyInfo.Dynamic forDynamic = JalteviaAssemblyInfo.Dynamic.eAllowed;
                                    // Example: if the assembly references X and the info
                                    // dictionary marks X as eMine, the loop stops with eUnknown
                                    // and the method returns false. If no referenced assembly is
                                    // one of these three kinds, ForDynamic becomes eAllowed and
                                    // the method returns true.
                                    System.Reflection.AssemblyName[] referencedAssemblies = assObj.Assembly.GetReferencedAssemblies();
                                    for (int i = 0; i < referencedAssemblies.Length; i++)
                                    {
                                        System.Reflection.AssemblyName name2 = referencedAssemblies[i];
                                        JalteviaAssemblyInfo jalteviaAssemblyInfo = (JalteviaAssemblyInfo)LicenseChecker.m_pQuadatoAssemblyInfoContainer[name2.FullName];
                                        // A reference with no entry in the info dictionary is
                                        // treated like a foreign one and does not hold back the
                                        // decision.
                                        bool flag3 = jalteviaAssemblyInfo == null || (jalteviaAssemblyInfo.Id != JalteviaAssemblyInfo.Identification.eMine && jalteviaAssemblyInfo.Id != JalteviaAssemblyInfo.Identification.eMineEADN && jalteviaAssemblyInfo.Id != JalteviaAssemblyInfo.Identification.eDynamic);
                                        if (!flag3)
                                        {
                                            forDynamic = JalteviaAssemblyInfo.Dynamic.eUnknown;
                                            break;
                                        }
                                    }
                                    assObj.ForDynamic = forDynamic;
                                    result = (JalteviaAssemblyInfo.Dynamic.eUnknown != assObj.ForDynamic);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Compares the key prefix against several fixed arrays in turn, and the first match wins.
        /// Only a match on the final array sets nLic to 511; every other match, and every failure,
        /// leaves nLic at 0. Keys shorter than 160 bytes fail at the first length check.
        /// </summary>
        private unsafe bool GetIsSignedByUs(System.Reflection.AssemblyName theAssemblyName, out int nLic)
        {
            nLic = 0;
            byte[] publicKey = theAssemblyName.GetPublicKey();
            // public key placeholder
            byte[] array = new byte[160];
            int num2 = array.Length;
            if (publicKey == null || publicKey.Length < num2)
            {
                return false;
            }
            bool flag = true;
            for (int i = 0; i < num2; i++)
            {
                if (publicKey[i] != array[i])
                {
                    flag = false;
                    break;
                }
            }
            if (flag)
            {
                return true;
            }
            // public key placeholder
            byte[] array2 = new byte[160];
            num2 = array2.Length;
            if (publicKey.Length < num2)
            {
                return false;
            }
            bool flag2 = true;
            for (int j = 0; j < num2; j++)
            {
                if (publicKey[j] != array2[j])
                {
                    flag2 = false;
                    break;
                }
            }
            if (flag2)
            {
                return true;
            }
            // public key placeholder
            byte[] array3 = new byte[160];
            num2 = array3.Length;
            if (publicKey.Length < num2)
            {
                return false;
            }
            bool flag3 = true;
            for (int j = 0; j < num2; j++)
            {
                if (publicKey[j] != array3[j])
                {
                    flag3 = false;
                    break;
                }
            }
            if (flag3)
            {
                return true;
            }
            // The app-key check sits between the third and fourth arrays, so an app-key match
            // returns with nLic still 0.
            bool appKey = this.getIsAppKey(publicKey);
            if (appKey)
            {
                return true;
            }
            // public key placeholder
            byte[] array4 = new byte[160];
            num2 = array4.Length;
            if (publicKey.Length < num2)
            {
                return false;
            }
            bool flag4 = true;
            for (int j = 0; j < num2; j++)
            {
                if (publicKey[j] != array4[j])
                {
                    flag4 = false;
                    break;
                }
            }
            if (flag4)
            {
                nLic = 511;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the first 160 bytes are compared, so a longer key that starts with the array still
        /// matches, while a null or shorter key returns false.
        /// </summary>
        private bool getIsAppKey(byte[] pt)
        {
            if (pt == null)
            {
                return false;
            }
            // public key placeholder
            byte[] array = new byte[160];
            int num = array.Length;
            if (pt.Length < num)
            {
                return false;
            }
            for (int i = 0; i < num; i++)
            {
                if (pt[i] != array[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Threading is allowed only when the assembly's public key passes getIsAppKey; any null
        /// along the way gives false.
        /// </summary>
        private bool getIsAllowedForThreading(JalteviaAssemblyInfo assInfo)
        {
            bool result;
            if (assInfo == null)
            {
                result = false;
            }
            else
            {
                if (assInfo.Assembly == null)
                {
                    result = false;
                }
                else
                {
                    System.Reflection.AssemblyName name = assInfo.Assembly.GetName();
                    if (name == null)
                    {
                        result = false;
                    }
                    else
                    {
                        byte[] publicKey = name.GetPublicKey();
                        result = this.getIsAppKey(publicKey);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Shared by all instances and reported by GetBlockedCount.
        /// </summary>
        private static int m_nBlockedCount;
    }
}
