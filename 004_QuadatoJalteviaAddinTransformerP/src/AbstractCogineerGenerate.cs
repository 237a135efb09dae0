/*
 * Base class for actions that check for a license and then run a generator on an XML file. Execute
 * first calls CheckLicense, which looks for a license module flag and otherwise validates the
 * stored PAT against an HTTP endpoint; if neither is found, it shows a dialog and aborts. With a
 * license, Execute asks the subclass for an XML path through GetXmlFilePath and calls the
 * generator route that matches the license type. It then always hands the path back to
 * CleanupXmlFilePath. On any failure, the message is logged as an error and stored under "_result"
 * in the calling context, so the caller can read why the action failed.
 */
using Quadato.DorvaLix.ApplicationFramework;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.Base.Internal;
using Connector;
using LicenseOptions = Quadato.DorvaLix.ApplicationFramework.LicenseOptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Cache;
using System.Net;

namespace Quadato.JalteviaAddin.TransformerPOC
{
    public abstract class AbstractCogineerGenerate
    {
        /// <summary>
        /// Result of CheckLicense: None aborts Execute, and each of the other two values selects
        /// which generator call Execute makes.
        /// </summary>
        public enum LicenseType
        {
            None = 0,
            ProjectBuilderAdvanced = 1,
            PAT = 2
        }

        #region User Setting

        // User Setting for PAT
        private static readonly string PatUserSettingsPath = "USER.Quadato@JalteviaCoreAddin@EC.PAT";

        /// <summary>
        /// UserSettings path for optional Url to validate PAT against
        /// </summary>
        private static readonly string PatCheckUrlUserSettingsPath = "USER.Quadato@JalteviaCoreAddin@EC.PATCheckURL";
        /// <summary>
        /// Used when the optional check-URL user setting is missing or empty.
        /// </summary>
        private static readonly string DefaultPatCheckUrl = "https://patcheck.example/api/checkPAT";

        #endregion

        #region Actionparameters

        /// <summary>
        /// The same name is used twice: the generator's answer is read from it, and this action's
        /// own outcome is written back under it, as an empty string on success or a message on
        /// failure.
        /// </summary>
        private static readonly string ResultParameterName = "_result";

        #endregion
        #region Version

        private static readonly int majVer = 1;
        private static readonly int minVer = 0;
        private static readonly int subVer = 7;
        /// <summary>
        /// Built once from the three numbers above, giving "V1.0.7"; it only appears in the
        /// no-license dialog.
        /// </summary>
        private static readonly string strVersion = "V" + majVer + "." + minVer + "." + subVer;

        #endregion

        #region IJalteviaAction

        /// <summary>
        /// Return action name
        /// </summary>
        /// <returns>String with action identification name</returns>
        public abstract string GetActionName();

        /// <summary>
        /// Registers under the subclass's action name at the fixed ordinal 20.
        /// </summary>
        public bool OnRegister(ref string Name, ref int Ordinal)
        {
            Name = GetActionName();
            Ordinal = 20;
            return true; // true ==> action is callable
        } //OnRegister

        public void GetActionProperties(ref ActionProperties actionProperties)
        {
        }

        #endregion

        /// <summary>
        /// On false, result must hold the message that Execute stores under "_result";
        /// CleanupXmlFilePath is only called for a path this method reported successfully.
        /// </summary>
        public abstract bool GetXmlFilePath(ActionCallingContext oActionCallingContext, out string xmlfilePath, out string result);
        public abstract void CleanupXmlFilePath(string xmlfilePath);

        /// <summary>
        /// Generator route for PAT licenses: the path is appended after a space into a single
        /// "action" string for CallEcRpcProviderAction, not passed as its own parameter, and the
        /// reply is read back from "_result".
        /// </summary>
        public bool CallRpcProviderActionForGenerationWithPat(string xmlFilePath, out string generatorResult)
        {
            DoDebugLog("CallGenerator: '" + xmlFilePath + "' ...");
            generatorResult = string.Empty;
            ActionCallingContext context = new ActionCallingContext();
            context.AddParameter("action", "CallGenerator " + xmlFilePath);
            CommandLineInterpreter cli = new CommandLineInterpreter();
            bool ret = cli.Execute("CallEcRpcProviderAction", context);
            context.GetParameter(ResultParameterName, ref generatorResult);
            DoDebugLog("... CallGenerator result: '" + generatorResult + "'");
            return ret;
        }

        #region Methods

        /// <summary>
        /// Call generator
        /// </summary>
        /// <param name="xmlFilePath">path to an xml file</param>
        /// <param name="generatorResult">json string returned from the generator</param>
        /// <returns>true=successful call</returns>
        public bool CallGeneratorAction(string xmlFilePath, out string generatorResult)
        {
            generatorResult = string.Empty;
            ActionCallingContext ctx = new ActionCallingContext();
            ctx.AddParameter("ecfile", xmlFilePath);
            ctx.AddParameter("generate_for", "QUADATO.JalteviaCoreAddin.EC");
            CommandLineInterpreter cli = new CommandLineInterpreter();
            // Route used when the license module flag is set; here the file goes in its own
            // "ecfile" parameter and the call goes to a different command than the PAT route.
            bool ret = cli.Execute("EcGenerateProjectAction", ctx);
            ctx.GetParameter(ResultParameterName, ref generatorResult);
            return ret;
        } //CallGeneratorAction

        #endregion //Methods

        public void DoDebugLog(string logString)
        {
        }

        public void DoTraceLog(string logString)
        {
            DorvaLix.Base.BaseException logException = new DorvaLix.Base.BaseException(logString, DorvaLix.Base.MessageLevel.Info);
            logException.FixMessage();
        }

        /// <summary>
        /// Same pattern as DoTraceLog, at Error level.
        /// </summary>
        private void DoErrorLog(string logString)
        {
            DorvaLix.Base.BaseException logException = new DorvaLix.Base.BaseException(logString, DorvaLix.Base.MessageLevel.Error);
            logException.FixMessage();
        }

        /// <summary>
        /// Logs the message and also stores it as the action's result, so the caller of Execute
        /// sees the same text.
        /// </summary>
        public void DoErrorLogAndFillResultParameter(ActionCallingContext ctx, string message)
        {
            DoErrorLog(message);
            ctx.AddParameter(ResultParameterName, message);
        }

        /// <summary>
        /// Reads the PAT through the RPC provider's GetSetting command rather than through Settings
        /// directly; if the command fails, the empty string is returned and CheckLicenseWithPAT
        /// treats the PAT as unset.
        /// </summary>
        string GetPatFromUserSetting()
        {
            string pat = string.Empty;

            // Get PAT encrypted from the user preferences
            ActionCallingContext ctx = new ActionCallingContext();
            ctx.AddParameter("action", "GetSetting " + PatUserSettingsPath);
            CommandLineInterpreter cli = new CommandLineInterpreter();
            DoDebugLog("Calling CallEcRpcProviderAction 111...");
            if (cli.Execute("CallEcRpcProviderAction", ctx))
            {                
                DoDebugLog("  call succeeded");
                ctx.GetParameter("_result", ref pat);                
            }
            DoDebugLog("... token " + (string.IsNullOrEmpty(pat) ? "not set" : "set"));
            return pat;
        }

        /// <summary>
        /// Reads value index 0 of the optional setting straight from Settings; returns the empty
        /// string when the setting does not exist.
        /// </summary>
        string GetPatCheckUrlFromUserSetting()
        {
            string patCheckUrl = string.Empty;
            DorvaLix.Base.Settings userSettings = new DorvaLix.Base.Settings();
            if (userSettings.ExistSetting(PatCheckUrlUserSettingsPath))
            {
                DoDebugLog("PatCheckUrlUserSettingsPath exists");
                patCheckUrl = userSettings.GetStringSetting(PatCheckUrlUserSettingsPath, 0);
            }
            return patCheckUrl;
        }

        /// <summary>
        /// Returns false without any network call when no PAT is stored; otherwise sends the PAT as
        /// a Bearer header and treats only a 2xx status as a valid license.
        /// </summary>
        bool CheckLicenseWithPAT()
        {
            string pat = GetPatFromUserSetting();
            if (string.IsNullOrEmpty(pat))
            {
                DoDebugLog("PAT is not set");
                return false;
            }

            string patCheckUrl = GetPatCheckUrlFromUserSetting();
            if (string.IsNullOrEmpty(patCheckUrl))
            {
                DoDebugLog("Using DefaultPatCheckUrl");
                patCheckUrl = DefaultPatCheckUrl;
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(patCheckUrl);
            // NoCacheNoStore makes each check reach the server instead of reusing a cached answer.
            request.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
            request.Proxy = DorvaLix.Base.Internal.ProxyService.GetDefaultProxy();
            // Timeout in milliseconds (10 s); an expired timeout shows up as a WebException and is
            // caught below.
            request.Timeout = 10000;
            // HTTP Request header assignments
            request.Headers.Set("Authorization", "Bearer " + pat);

            DoDebugLog("PAT: Calling '" + patCheckUrl + "'...");
            HttpWebResponse response;
            // Every exception from the request is turned into a logged error and false, so a
            // network problem counts as "no PAT license" instead of aborting Execute.
            try
            {
                // Get HTTP response
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e)
            {
                // If invalid token is provided, WebException is thrown with message "The remote server returned an error: (401) Unauthorized."
                DoErrorLog("Error while validating PAT (request failed): " + e.Message);
                return false;
            }
            catch (Exception e)
            {
                DoErrorLog("Error while validating PAT (request failed for unknown reason): " + e.Message);
                return false;
            }

            DoDebugLog("... StatusCode = '" + ((int)response.StatusCode).ToString() + "'");

            // Example: status 204 gives true; 401 logs "PAT is invalid: 401"; 500 logs the generic
            // error; every non-2xx status returns false.
            if ((int)response.StatusCode >= 200 &&
                (int)response.StatusCode < 300)
            {
                return true;
            }
            else
            {
                // 400-4xx?
                if ((int)response.StatusCode >= 400 &&
                     (int)response.StatusCode < 500)
                {
                    DoErrorLog("PAT is invalid: " + ((int)response.StatusCode).ToString());
                }
                else
                {
                    DoErrorLog("Error while validating PAT: " + ((int)response.StatusCode).ToString());
                }
                return false;
            }
        }

        /// <summary>
        /// Fetches all license modules into a dictionary; a flag missing from it counts as not
        /// licensed.
        /// </summary>
        bool CheckLicenseFlag(LicenseOptions flag)
        {
            Dictionary<LicenseOptions, bool> licenseModules = new Dictionary<LicenseOptions, bool>();
            License lic = new License();
            lic.GetLicenseModules(ref licenseModules);

            bool ret;
            if (!licenseModules.TryGetValue(flag, out ret))
                return false;
            return ret;
        }

        /// <summary>
        /// The module flag is checked first, so the HTTP check only runs when there is no module
        /// license, and a user who has both gets ProjectBuilderAdvanced.
        /// </summary>
        LicenseType CheckLicense()
        {
            DoDebugLog("CheckLicenseFlag");
            if (CheckLicenseFlag(LicenseOptions.JalteviaCoreAddInGroup))
            {
                return LicenseType.ProjectBuilderAdvanced;
            }
            else
            {
                DoDebugLog("CheckLicenseWithPAT");
                if (CheckLicenseWithPAT())
                {
                    return LicenseType.PAT;
                }
                else
                {
                    DoDebugLog("There is no license");
                    return LicenseType.None;
                }
            }
        }

        public bool Execute(ActionCallingContext oActionCallingContext)
        {
            try
            {
                // Check Licenese 
                LicenseType licenseType = CheckLicense();
                if (licenseType == LicenseType.None)
                {
                    DorvaLix.Base.Decider oDecider = new DorvaLix.Base.Decider();
                    // Shows the version in a blocking info dialog before the failure is also
                    // written to the result parameter.
                    oDecider.Decide(DorvaLix.Base.EnumDecisionType.Simple_Info, "Started - " + strVersion + "\n\nNeither License nor PAT -> Action aborted", "", DorvaLix.Base.EnumDecisionReturn.Simple_Ok, DorvaLix.Base.EnumDecisionReturn.Simple_Ok);
                    DoErrorLogAndFillResultParameter(oActionCallingContext, "Neither License nor PAT -> Action aborted");
                    return false;
                }

                // Parse Parameters 
                string xmlFilePath, result;
                // Must run after the license check, because GetXmlFilePath may create a temporary
                // file that would otherwise need cleaning up even when unlicensed.
                if (!GetXmlFilePath(oActionCallingContext, out xmlFilePath, out result))
                {
                    DoErrorLogAndFillResultParameter(oActionCallingContext, result);
                    return false;
                }

                // The inner try/finally makes sure cleanup happens once a path exists, even if the
                // generator throws; the exception then reaches the outer catch.
                try
                {
                    // run generator
                    string generatorResult = string.Empty;
                    bool generatorSucceeded = false;
                    // licenseType can only be one of the two licensed values here, so exactly one
                    // case sets generatorSucceeded.
                    switch (licenseType)
                    {
                        case LicenseType.ProjectBuilderAdvanced:
                            {
                                generatorSucceeded = CallGeneratorAction(xmlFilePath, out generatorResult);
                            }
                            break;
                        case LicenseType.PAT:
                            {
                                generatorSucceeded = CallRpcProviderActionForGenerationWithPat(xmlFilePath, out generatorResult);
                            }
                            break;
                    }

                    if (!generatorSucceeded)
                    {
                        // Turns the generator's JSON into readable lines; an empty reply gives an
                        // empty message.
                        string message = DeserializeGeneratorResult(generatorResult);
                        DoErrorLogAndFillResultParameter(oActionCallingContext, message);
                        return false;
                    }

                    // An empty result value signals success to the caller.
                    oActionCallingContext.AddParameter(ResultParameterName,"");
                    DoTraceLog(GetActionName() + " - Done");
                }
                finally
                {
                    CleanupXmlFilePath(xmlFilePath);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including those from the license check or the subclass, is
                // reported both in the result parameter and in a dialog.
                DoErrorLogAndFillResultParameter(oActionCallingContext,ex.Message);
                DorvaLix.Base.Decider oDecider = new DorvaLix.Base.Decider();
                oDecider.Decide(DorvaLix.Base.EnumDecisionType.Simple_Info, "Finished with errors!\n"+ex.Message, "", DorvaLix.Base.EnumDecisionReturn.Simple_Ok, DorvaLix.Base.EnumDecisionReturn.Simple_Ok);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Skips deserialization for null or empty input. Otherwise, each InfoEntry becomes one
        /// line built from its code and strings, and the lines are joined with Environment.NewLine.
        /// For example, two entries give two lines, and no entries give the empty string.
        /// </summary>
        public string DeserializeGeneratorResult(string jsonString)
        {
            P8Result result = new P8Result();
            if (jsonString != null && jsonString.Length > 0)
            {
                result = EcJsonUtility.Deserialize<P8Result>(jsonString);
            }
            List<string> messages = new List<string>();
            if (result.m_messages != null && result.m_messages.Count > 0)
            {
                foreach (InfoEntry infoEntry in result.m_messages)
                {
                    QuadatoServiceMessage message = new QuadatoServiceMessage(
                        infoEntry.m_code, infoEntry.m_listStrings
                    );
                    messages.Add(message.ConcatAllMessages());
                }
            }

            return string.Join(Environment.NewLine, messages);
        }
    }
}
