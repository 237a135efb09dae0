using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ELamparna;

namespace QUADATO.Harness.Core.Lampy
{
    /// <summary>
    /// Process-wide license facade around the JALTEVIA_LamparnaC client. Reach it through Instance; the
    /// constructor is private.
    /// </summary>
    public class Lamparna
    {
        /// <summary>
        /// Set by CallbackFunktion whenever a license message ends with anything other than OK or
        /// Yes; nothing in this class ever clears it again.
        /// </summary>
        public static bool LicenseQuitPending = false;

        /// <summary>
        /// Tier flags, filled only by SetIncludedFeatures; it starts with no flags, so every tier
        /// query is false before ZapalApp or ZapalApi has run.
        /// </summary>
        private LAMPA_DEF _lampa;
        public const string FILE_HCI = "hci.dat";
        private string _productName;
        private string _custId;
        private string _serialNumber;
        private LAMPA_TYPE _lampaType;
        /// <summary>
        /// The only cached license text with an initial value; _productName, _custId and
        /// _serialNumber stay null until ZapalApp has read them.
        /// </summary>
        private string _cadtraslatorName = string.Empty;
        private static Lamparna _instance;
        /// <summary>
        /// Built by the first call to GetAvailableLanguages and never rebuilt, so later license
        /// changes are not reflected.
        /// </summary>
        private List<Language> _availableLanguages;

        /// <summary>
        /// Returns false only when all three hold: the current license is not commercial, the data
        /// came from a commercial license, and the user answers No to the warning. In every other
        /// case saving may go ahead without a prompt.
        /// </summary>
        public static bool CanSaveInNonCommercial(bool wasPreviousLicCommercial, string name)
        {
            // prompt for friendly saving if was_lic_commerial is true
            if (!Instance.IsCommercial() && wasPreviousLicCommercial)
            {
                if (MessageBox.Show(Singleton<LRS>.Instance["Core", "WarnSavenonCommercial", "Saving data in QUADATO {0} will make the data no longer readable in QUADATO Harness proD commercial version. Continue?"].FormatMe(Instance.GetLicensedTypeText()), name,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return false;
                }
                return true;
            }

            return true;
        }

        /// <summary>
        /// Ties Dispose to application exit. The WinForms hook is always tried, and the WPF hook is
        /// added only when ApplicationName is "Api". Exceptions from either hook are swallowed, so
        /// building the instance never fails because of them.
        /// </summary>
        private Lamparna()
        {
            try
            {
                // WinForms
                Application.ApplicationExit += (sender, args) => { Dispose(); };
                Log.Write("WinForm: Subscribing to ApplicationExit event");
                // Any host other than "Api" stops here and never reaches the WPF subscription
                // below.
                if (ApplicationInfo.ApplicationName != "Api")
                {
                    return;
                }
            }
            catch (Exception)
            {
                // ignored
            }

            try
            {
                // WPF
                SubscribeWpfExit();
                Log.Write("WPF: Subscribing to Exit event");
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Kept apart from the constructor so that a host without WPF (Mono) fails here, inside the
        /// constructor's try, and not when the constructor itself is compiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SubscribeWpfExit()
        {
            System.Windows.Application.Current.Exit += (sender, args) => { Dispose(); };
        }

        public static Lamparna Instance
        {
            // Creates the instance on first access, which also installs the exit handlers.
            get { return _instance ?? (_instance = new Lamparna()); }
        }

        private int GetLampInt(LICCMD cmd, int nparam = 0)
        {
            return JALTEVIA_LamparnaC.GetInstance().GetLampInt((int)cmd, nparam);
        }

        private string GetLampStr(LICCMD cmd, int nParam = 0)
        {
            return JALTEVIA_LamparnaC.GetInstance().GetLampStr((int)cmd, nParam);
        }

        /// <summary>
        /// Handles an error raised by the license client: it shows the text with buttons that match
        /// nButtons and maps the answer back to the client's codes. IDOK and IDYES share the value
        /// 4, so a single comparison with IDOK covers both positive answers.
        /// </summary>
        private int CallbackFunktion(int nError, string pszErrorText, int nButtons)
        {
            const int MB_YESNO = 1;
            const int MB_OK = 2;
            const int MB_OKCANCEL = 4;
            const int IDOK = 4;
            const int IDYES = 4;
            const int IDCANCEL = 2;
            const int IDNO = 8;

            // Stays IDNO for an OK-only message and for any nButtons value not handled below, so
            // both of these cases also take the quit path further down.
            int nRet = IDNO;
            string sMessage = pszErrorText;

            if (nButtons == MB_YESNO)
            {
                nRet = Controls.FlexMessageBox.ShowText(Controls.FlexMessageBox.Type.WARNING,
                                                        FlexMessageBox.Buttons.YES_NO, sMessage) == DialogResult.Yes
                           ? IDYES
                           : IDNO;

            }

            if (nButtons == MB_OK)
            {
                Controls.FlexMessageBox.ShowText(Controls.FlexMessageBox.Type.WARNING,
                                                 FlexMessageBox.Buttons.OK, sMessage);
            }

            if (nButtons == MB_OKCANCEL)
            {
               nRet = Controls.FlexMessageBox.ShowText(Controls.FlexMessageBox.Type.WARNING,
                                                       FlexMessageBox.Buttons.OK_CANCEL,
                                                       sMessage) == DialogResult.OK ? IDOK : IDCANCEL;
            }

            // Any result other than OK/Yes marks the license quit as pending and asks the main
            // window to close. If the process has no WinForms main form, only the flag is set.
            if (nRet != IDOK)
            {
                LicenseQuitPending = true;
                var mainFrm = Control.FromHandle(Process.GetCurrentProcess().MainWindowHandle) as Form;
                if (mainFrm != null)
                {
                    // Close is queued through BeginInvoke so it runs on the form's own UI thread
                    // after this callback has returned to the license client.
                    mainFrm.BeginInvoke(new Action(() => mainFrm.Close()));
                }
            }

            return nRet;
        }

        /// <summary>
        /// Starts the shared client: it sets the UI language, then calls Zapal with the fixed id
        /// lid and the folder of this assembly. The error callback is attached only after a
        /// successful start. When Zapal fails, el is still assigned, but the method returns false.
        /// </summary>
        private bool StartLicenseClient(Language lang, out JALTEVIA_LamparnaC el)
        {
            el = JALTEVIA_LamparnaC.GetInstance();
            const int lid = 1032;
            int lcid = LRS.LangToLCID(lang);
            // The language is sent before Zapal, presumably so that messages raised during
            // start-up use it.
            el.GetLampInt((int)LICCMD.SETLANGUAGE, lcid);
            if (el.Zapal(lid, IOTools.GetDir(GetType().Assembly.Location)) == false)
                return false;
            el.OnLampError += CallbackFunktion;
            return true;
        }

        /// <summary>
        /// Starts the license session and reserves the API license.
        /// </summary>
        public LAMPA_STATES ZapalApi()
        {
            Language lang = Singleton<LRS>.Instance.Language;
            int lcid = LRS.LangToLCID(lang);
            JALTEVIA_LamparnaC el;
            // A failed client start is the only path that returns NotOk. Missing licenses are
            // reported further down by throwing instead.
            if (StartLicenseClient(lang, out el) == false || el == null)
                return LAMPA_STATES.NotOk;

            SetIncludedFeatures();
            
            // The API needs a connection tier, an EDU license or a trial license. Because
            // SetIncludedFeatures has just run, _lampa reflects the tier options at this point.
            if (!_lampa.HasFlag(LAMPA_DEF.Professional) && !_lampa.HasFlag(LAMPA_DEF.Limited100) &&
                !_lampa.HasFlag(LAMPA_DEF.Limited300) && !IsEDU() && !IsTrial())
            {
                throw new HarnessLicenseNotAvailableException();
            }

            if (!IsApiLicAvailable())
            {
                throw new ApiLicenseNotAvailableException();
            }

            // Test first, then lock: IsApiLicAvailable only uses LOCKOPTIONTEST, and TakeApiLic
            // uses LOCKOPTION, whose success it logs as a reservation.
            if (!TakeApiLic())
            {
                throw new ApiLicenseNotAvailableException();
            }

            return LAMPA_STATES.Ok;
        }

        /// <summary>
        /// Starts the license session and reserves the language license.
        /// </summary>
        public LAMPA_STATES ZapalApp()
        {
            // language licence
            Language lang = Singleton<LRS>.Instance.Language;
            int lcid = LRS.LangToLCID(lang);
            
            JALTEVIA_LamparnaC el;
            if (StartLicenseClient(lang, out el) == false || el == null)
                return LAMPA_STATES.NotOk;
            SetIncludedFeatures();

            // If the current UI language cannot be locked, the app falls back to another licensed
            // language and does not stop. It stops only when no language is licensed at all.
            if (!TakeLanguageLicense(lang))
            {
                if (GetAvailableLanguages().IsEmpty())
                {
                    Controls.FlexMessageBox.ShowText(Controls.FlexMessageBox.Type.ERROR, FlexMessageBox.Buttons.OK, "No language license available.");
                    return LAMPA_STATES.NotOk;
                }

                // German is preferred. Otherwise the first licensed language in enum order is
                // used. For example, if French is requested but only English and Italian are
                // licensed, English is chosen.
                var lang2 = GetAvailableLanguages().Contains(Language.German) ? Language.German : GetAvailableLanguages()[0];
                var lcid2 = LRS.LangToLCID(lang2);
                var cultureInfo = CultureInfo.GetCultureInfo(lcid2);
                var cultureInfo2 = CultureInfo.GetCultureInfo(lcid);

                // Both the license client and the application's own language resources are
                // switched to the fallback, so that later messages match.
                el.GetLampInt((int)LICCMD.SETLANGUAGE, lcid2);

                Lrs.Lrs.ResetLanguageToDefault(lang2);

                // Placeholder {0} receives the culture name of the requested language and {1} the
                // culture name of the fallback.
                Controls.FlexMessageBox.ShowText(Controls.FlexMessageBox.Type.WARNING, FlexMessageBox.Buttons.OK,
                                                 Singleton<LRS>.Instance["Core", "lrsLicenseUnavailable",
                                                     "lrsLicenseUnavailable"].FormatMe(cultureInfo2.Name, cultureInfo.Name));
            }

            // USEDSYSTEM yields the index that SYSTEMTEXT needs for the product name. These fields
            // feed GetInfo and the text builders, and ZapalApi never fills them.
            var mod = GetLampInt(LICCMD.USEDSYSTEM, 0);
            _productName = GetLampStr(LICCMD.SYSTEMTEXT, mod);
            _cadtraslatorName = GetLampStr(LICCMD.OPTIONTEXT, (int)JALTEVIAConstants.op_harness_translator);

            _custId = GetLampStr(LICCMD.GETCUSTOMER, 0);
            _serialNumber = GetLampStr(LICCMD.GETSERIALNUMBER, 0);
            _lampaType = (LAMPA_TYPE)GetLampInt(LICCMD.GETLICENSETYPE, 0);
            
            return LAMPA_STATES.Ok;
        }

        /// <summary>
        /// Checks the tiers from highest to lowest and adds at most one flag per call; for example,
        /// if the unlimited option tests non-zero, the 300 and 100 options are never queried.
        /// Because |= is used, flags from earlier calls are kept.
        /// </summary>
        private void SetIncludedFeatures()
        {
            if (GetLampInt(LICCMD.LOCKOPTIONTEST, (int)JALTEVIAConstants.op_harness_connections_unlimited) != 0)
                _lampa |= LAMPA_DEF.Professional;
            else if (GetLampInt(LICCMD.LOCKOPTIONTEST, (int)JALTEVIAConstants.op_harness_connections_300) != 0)
                _lampa |= LAMPA_DEF.Limited300;
            else if (GetLampInt(LICCMD.LOCKOPTIONTEST, (int)JALTEVIAConstants.op_harness_connections_100) != 0)
                _lampa |= LAMPA_DEF.Limited100;
        }

        private bool TakeLanguageLicense(Language language)
        {
            // Languages with no option code (-1) are rejected without asking the client. Otherwise
            // the result is whether LOCKOPTION succeeded for the language's module.
            var lngModule = GetLngModule(language);
            return lngModule != -1 &&
                   GetLampInt(LICCMD.LOCKOPTION, lngModule) != 0;
        }

        public List<Language> GetAvailableLanguages()
        {
            if (_availableLanguages == null)
            {
                // On the first call it issues LOCKOPTION for every Language value, so building the
                // list also tries to lock every language option. Russian is left out even when its
                // shared option code succeeds.
                _availableLanguages = typeof(Language).GetEnumValues().ToEnumerable<Language>().Where(lang => TakeLanguageLicense(lang) && lang != Language.Russian).ToList();
            }

            return _availableLanguages;
        }

        private int GetLngModule(Language lang)
        {
            // Maps each language to its license option code; -1 means the language can never be
            // licensed.
            switch (lang)
            {
                case Language.English:
                    return (int)JALTEVIAConstants.op_harness_lang_en;
                case Language.German:
                    return (int)JALTEVIAConstants.op_harness_lang_de;
                case Language.French:
                    return (int)JALTEVIAConstants.op_harness_lang_fr;
                case Language.Spanish:
                    return (int)JALTEVIAConstants.op_harness_lang_sp;
                case Language.Polish:
                    return -1; // JALTEVIAConstants holds no option code for this language: no module
                case Language.Czech:
                    return -1; // JALTEVIAConstants holds no option code for this language: no module
                case Language.Hungarian:
                    return -1; // JALTEVIAConstants holds no option code for this language: no module
                case Language.Italian:
                    return (int)JALTEVIAConstants.op_harness_lang_it;
                case Language.Russian:
                // Russian and SimplifiedChinese share the same option code.
                case Language.SimplifiedChinese:
                    return (int)JALTEVIAConstants.op_harness_lang_zh;
                case Language.Tunisia:
                    return -1; // JALTEVIAConstants holds no option code for this language: no module

                default:
                    return -1;
            }
        }

        /// <param name="lampaTypeCad">CAD TRanslators licence: lampaType</param>
        /// <param name="isEvalCAD">CAD TRanslators licence: isEval</param>
        /// <param name="expirationCAD">CAD TRanslators licence: expiration</param>
        public bool GetInfo(out string product, out string custId, out LAMPA_TYPE lampaType, out bool isEval, out DateTime? expiration,
                            out LAMPA_TYPE lampaTypeCad, out bool isEvalCAD, out DateTime? expirationCAD)
        {
            // Both the main and the CAD outputs get the same cached _lampaType. The evaluation
            // flags are set to false and the expiry values to null, so callers' defaults are
            // overwritten.
            product = _productName;
            custId = GetLicensedCustommerName();
            lampaTypeCad = lampaType = _lampaType;
            
            isEvalCAD = isEval = false;
            expirationCAD = expiration = null;

            return true;
        }

        public string GetLicensedHarnessProDName()
        {
            var product = string.Empty;
            var custId = string.Empty;
            var isHarnessProd = LAMPA_TYPE.NONE;
            var isTranslator = LAMPA_TYPE.NONE;
            var isEval = false;
            var isEvalCAD = false;
            DateTime? expiration = DateTime.Now;
            DateTime? expirationCAD = DateTime.Now;

            // Only the product out-value is used. Called through Instance, which is this same
            // singleton.
            Instance.GetInfo(out product, out custId, out isHarnessProd, out isEval, out expiration, out isTranslator,
                             out isEvalCAD, out expirationCAD);

            return product;
        }
        public string GetLicensedProductsText_Short()
        {
            var product = string.Empty;
            var custId = string.Empty;
            var isHarnessProd = LAMPA_TYPE.NONE;
            var isTranslator = LAMPA_TYPE.NONE;
            var isEval = false;
            var isEvalCAD = false;
            DateTime? expiration = DateTime.Now;
            DateTime? expirationCAD = DateTime.Now;

            Instance.GetInfo(out product, out custId, out isHarnessProd, out isEval, out expiration, out isTranslator,
                             out isEvalCAD, out expirationCAD);

            // Builds "<normal|evaluation>-<product>", then adds
            // "-<normal|evaluation>-<translator>" when the translator option tests positive. For
            // example, product "P" and translator "T" give "normal-P-normal-T".
            var sb = new StringBuilder();


            if (isEval)
            {
                sb.Append("evaluation");
                sb.Append("-");
                sb.Append(product);
            }
            else
            {
                sb.Append("normal");
                sb.Append("-");
                sb.Append(product);
            }

            if (Instance.JePRC())
            {
                if (isEvalCAD)
                {
                    sb.Append("-");
                    sb.Append("evaluation");
                    sb.Append("-" + _cadtraslatorName);
                }
                else
                {
                    sb.Append("-");
                    sb.Append("normal");
                    sb.Append("-" + _cadtraslatorName);
                }
            }

            return sb.ToString();
        }

        public string GetLicensedTypeText()
        {
            if (IsEDU())
                return Singleton<LRS>.Instance["Core", "CreatedWithEdu", "CreatedWithEdu"];
            if (IsTrial())
                return Singleton<LRS>.Instance["Core", "CreatedWithTrial", "CreatedWithTrial"];
            return "Harness proD";
        }

        public string GetLicensedProductsText(string delimiter)
        {
            var product = string.Empty;
            var custId = string.Empty;
            var isHarnessProd = LAMPA_TYPE.NONE;
            var isTranslator = LAMPA_TYPE.NONE;
            var isEval = false;
            var isEvalCAD = false;
            DateTime? expiration = DateTime.Now;
            DateTime? expirationCAD = DateTime.Now;

            // The localized name of the cached license type, which is used for both the product
            // and the translator brackets.
            var type = Singleton<LRS>.Instance.GetEnum("Core", _lampaType);

            Instance.GetInfo(out product, out custId, out isHarnessProd, out isEval, out expiration, out isTranslator,
                             out isEvalCAD, out expirationCAD);

            // With type text "L", product "P", translator "T" and delimiter ", ", the result is "P
            // [L], T [L]". Without the translator option it is "P [L]". If the license type is
            // NONE, the bracket is left out.
            var sb = new StringBuilder(product);

            if (isEval)
            {
                sb.Append(Environment.NewLine + "[");
                sb.Append(expiration.HasValue ? expiration.Value.ToString() : "evaluation");
                sb.Append("]");
            }
            else if (isHarnessProd != LAMPA_TYPE.NONE)
            {
                sb.Append(" [");
                sb.Append(type);
                sb.Append("]");
            }

            if (Instance.JePRC())
            {
                sb.Append(delimiter + _cadtraslatorName);

                if (isEvalCAD)
                {
                    sb.Append("[");
                    sb.Append(expirationCAD.HasValue ? expirationCAD.Value.ToString() : "evaluation");
                    sb.Append("]");
                }
                else if (isTranslator != LAMPA_TYPE.NONE)
                {
                    sb.Append(" [");
                    sb.Append(type);
                    sb.Append("]");
                }
            }

            return sb.ToString();
        }

        public string GetLicensedCustommerName()
        {
            // Serial number in square brackets, then the customer id. For example, serial "S1" and
            // id "C7" give "[S1] C7".
            return "[{0}] {1}".FormatMe(_serialNumber, _custId);
        }

        public string GetSN()
        {
            return _serialNumber;
        }

        public string GetCustID()
        {
            return _custId;
        }

        public bool IsWorkspaceAvailable()
        {
            // True for any of the three connection tiers. IsWorkdeskAvailable below uses the same
            // test.
            return _lampa.HasFlag(LAMPA_DEF.Professional) || _lampa.HasFlag(LAMPA_DEF.Limited100) ||
                   _lampa.HasFlag(LAMPA_DEF.Limited300);
        }

        public bool IsWorkdeskAvailable()
        {
            return _lampa.HasFlag(LAMPA_DEF.Professional) || _lampa.HasFlag(LAMPA_DEF.Limited100) ||
                   _lampa.HasFlag(LAMPA_DEF.Limited300);
        }

        public bool IsVariantAndOptionsAvailable()
        {
            return _lampa.HasFlag(LAMPA_DEF.Professional);
        }

        public bool IsCableDrawingAvailable()
        {
            return true;
        }

        public LAMPA_DEF AppLicenceType
        {
            get { return _lampa; }
        }

        public bool IsProfessional()
        {
            return ((int)_lampa).TestFlag(1);
        }

        public bool IsLimited100()
        {
            return ((int)_lampa).TestFlag(2);
        }

        public bool IsLimited300()
        {
            return ((int)_lampa).TestFlag(4);
        }

        /// <summary>
        /// OdeberPRC and JePRC query the same translator option: OdeberPRC uses LOCKOPTION, JePRC
        /// only LOCKOPTIONTEST.
        /// </summary>
        public bool OdeberPRC()
        {
            return GetLampInt(LICCMD.LOCKOPTION, (int)JALTEVIAConstants.op_harness_translator) != 0;
        }
        public bool JePRC()
        {
            return GetLampInt(LICCMD.LOCKOPTIONTEST, (int)JALTEVIAConstants.op_harness_translator) != 0;
        }

        //OP_HARNESS_DAMOS
        public bool JeEPIS()
        {
            return GetLampInt(LICCMD.LOCKOPTION, (int)JALTEVIAConstants.op_epis) != 0;
        }

        /// <summary>
        /// IsEDU, IsApiLicUsed, IsTrial and DisplayWatermark all query the client with ISUSEDOPTION
        /// on every call. Nothing is cached.
        /// </summary>
        public bool IsEDU()
        {
            return GetLampInt(LICCMD.ISUSEDOPTION, (int)JALTEVIAConstants.op_harness_edu) != 0;
        }

        public bool IsApiLicUsed()
        {
            return GetLampInt(LICCMD.ISUSEDOPTION, (int)JALTEVIAConstants.op_harness_api_runtime) != 0;
        }

        public bool IsApiLicAvailable()
        {
            var res = GetLampInt(LICCMD.LOCKOPTIONTEST, (int)JALTEVIAConstants.op_harness_api_runtime) != 0;
            Log.Write((res ? "API license is available." : "API license is NOT available."));
            return res;
        }

        public bool TakeApiLic()
        {
            var res = GetLampInt(LICCMD.LOCKOPTION, (int)JALTEVIAConstants.op_harness_api_runtime) != 0;
            Log.Write((res ? "API license reserved from license server." : "API license is not available on license server"));
            return res;
        }
        public bool IsTrial()
        {
            return GetLampInt(LICCMD.ISUSEDOPTION, (int)JALTEVIAConstants.op_harness_trial) != 0;
        }

        public bool IsCommercial()
        {
            // The DERIVATOR application counts as commercial without asking the client. Any other
            // host is commercial unless a trial or EDU license is in use.
            if (ApplicationInfo.ApplicationName == ApplicationInfo.DERIVATOR)
            {
                return true;
            }
            return (!IsTrial() && !IsEDU());
        }

        public bool DisplayWatermark()
        {
            return GetLampInt(LICCMD.ISUSEDOPTION, (int)JALTEVIAConstants.op_harness_watermark) != 0;
        }

        /// <summary>
        /// Only test queries are made here (lockopt false). The non-short-circuit | still queries
        /// all four add-on options even after one of them returns true.
        /// </summary>
        public bool HasWireProcessing()
        {
            return WireProcessingKomax(false) | WireProcessingCadCabel(false) | WireProcessingMetzner(false) |
                   WireProcessingSchleuniger(false);
        }

        public bool WireProcessingKomax(bool lockopt = true)
        {
            return TestLockOption(JALTEVIAConstants.op_harness_wiring_komax_addon, lockopt);
        }

        public bool WireProcessingCadCabel(bool lockopt = true)
        {
            return TestLockOption(JALTEVIAConstants.op_harness_wiring_cadcable_addon, lockopt);
        }

        public bool WireProcessingMetzner(bool lockopt = true)
        {
            return TestLockOption(JALTEVIAConstants.op_harness_wiring_metzner_addon, lockopt);
        }

        public bool WireProcessingSchleuniger(bool lockopt = true)
        {
            return TestLockOption(JALTEVIAConstants.op_harness_wiring_schleuniger_addon, lockopt);
        }

        /// <summary>
        /// lockopt true sends LOCKOPTION, false sends LOCKOPTIONTEST. The called add-on methods
        /// default to true.
        /// </summary>
        private bool TestLockOption(JALTEVIAConstants opt, bool lockopt)
        {
            return GetLampInt(lockopt ? LICCMD.LOCKOPTION : LICCMD.LOCKOPTIONTEST, (int)opt) != 0;
        }

        /// <summary>
        /// Called from the exit handlers set up in the constructor. It releases the shared client
        /// instance.
        /// </summary>
        public void Dispose()
        {
            JALTEVIA_LamparnaC.GetInstance().Release();
        }
    }
}
