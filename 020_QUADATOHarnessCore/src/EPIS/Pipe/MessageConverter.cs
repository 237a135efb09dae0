/*
 * Turns a space-separated command line received over the pipe into a typed action.
 * ConvertDataFromString strips NUL characters and tokenises the text with ParseString, which keeps
 * double-quoted text as one token. It then maps the lower-cased first token through
 * EpisCommandEnumParser to pick a MessageAction, FilePathAction, ExportDocumentAction or plain
 * BaseAction. The arguments of the chosen action are filled from the following tokens by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.Core.EPIS.Pipe
{
    /// <summary>
    ///     <b>EPIS:</b> String message converter for sending pipe data between Client and PIPE server.
    ///     The conversion is executed in deprecated old manner (space separated string.)
    /// </summary>
    [Obsolete("Please use JsonConverter instead.")]
    public class MessageConverter : IPipeProvider
    {
        /// <summary>
        /// Constructs <see cref="MessageConverter"/>
        /// </summary>
        public MessageConverter()
        {
        }

        /// <summary>
        /// Converts <see cref="BaseAction"/> to json string
        /// Currently not implemented
        /// </summary>
        /// <param name="structure">transfered structure</param>
        /// <returns>json serialized string</returns>
        public string ConvertDataToString(BaseAction structure)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        ///     Converts string to <see cref="BaseAction" />
        /// </summary>
        /// <param name="stringData">string data</param>
        /// <returns>Converted action.</returns>
        public BaseAction ConvertDataFromString(string stringData)
        {
            // NUL characters are removed before tokenising so they cannot end up inside a token.
            stringData = stringData.Replace("\0", string.Empty);
            var result = this.ParseString(stringData);
            // Only an empty input yields no tokens and returns null; a single space still gives
            // one empty token and reaches the default case.
            if (result.IsNullOrEmpty())
            {
                return null;
            }

            var msgDbg = new StringBuilder();

            result.ForEach(p =>
            {
                msgDbg.AppendLine(p);
            });
            // All tokens are logged, one per line, at high verbosity before dispatch.
            Log.Write(msgDbg.ToString(), Log.VerbosityLevel.High);

            //convert to lower case non case sensitive string..
            string rawCmd = result[0].ToLower();

            // The same lower-cased text is passed on as the action name in every branch below.
            var commnand = EpisCommandEnumParser.Parse(rawCmd);

            switch (commnand)
            {
                case EpisCommandEnum.Message:
                    {
                        int iparam;
                        // A missing or non-integer second token falls back to 0; e.g. tokens [cmd,
                        // "abc"] give 0 and [cmd, "7"] give 7.
                        if (result.Count <= 1 || !int.TryParse(result[1], out iparam))
                        {
                            iparam = 0;
                        }
                        return new MessageAction(rawCmd, iparam);
                    }
                case EpisCommandEnum.Attach:
                case EpisCommandEnum.Detach:
                case EpisCommandEnum.ShowUserGroup:
                case EpisCommandEnum.CreateChangeOrder:
                    {
                        var paramString = string.Empty;
                        // The second token, if present, is the path; otherwise the path is an
                        // empty string.
                        if (result.Count > 1)
                        {
                            paramString = result[1];
                        }
                        return new FilePathAction(rawCmd, paramString);
                    }
                case EpisCommandEnum.ExportDocuments:
                    {
                        var projectPath = string.Empty;
                        var documentTypes = new List<string>();
                        var bExportPdf = false;
                        var outputFolder = string.Empty;
                        // Project path and document type need at least three tokens; with only
                        // two, both stay empty and the type list has no items.
                        if (result.Count > 2)
                        {
                            projectPath = result[1];
                            documentTypes = new List<string>{result[2]};
                        }

                        // Folder and flag depend only on the count: a fourth token sets the
                        // folder, and a fifth equal to "yes" in any letter case sets the PDF flag.
                        if (result.Count > 3)
                        {
                            outputFolder = result[3];
                        }
                        if (result.Count > 4)
                        {
                            bExportPdf = result[4].ToLower().Equals("yes") ? true : false;
                        }

                        return new ExportDocumentAction(rawCmd, projectPath, documentTypes, outputFolder, bExportPdf);
                    }
                default:
                    // Unrecognised commands still produce a BaseAction carrying the lower-cased
                    // text.
                    return new BaseAction(rawCmd);
            }
        }

        /// <summary>
        /// Parses input string to splitted string
        /// </summary>
        /// <param name="stringData">Source string.</param>
        /// <returns><see cref="List{T}"/> of splitted strings.</returns>
        private List<string> ParseString(string stringData)
        {
            // previousCharIndex marks where the current token starts, and quotationFlag tells
            // whether scanning is inside double quotes.
            var returnList = new List<string>();
            var quotationFlag = false;
            var previousCharIndex = 0;
            var strCache = string.Empty;
                //get data from pipe loop until we get all needed strings - split lines with spaces
                // string looks like: '-c ShowUserGroup "D:\Projects\Demo\Demo.ell"'
            for (var i = 0; i < stringData.Length; i++)
            {
                switch (stringData.Substring(i, 1))
                {
                    // An opening quote sets the token start at the quote itself; the closing quote
                    // takes the text from there, trims the quotes and keeps inner spaces. E.g. '-c
                    // ShowUserGroup "D:\a b.ell"' gives ["-c", "ShowUserGroup", "D:\a b.ell"].
                    case "\"":
                        if (quotationFlag)
                        {
                            strCache = stringData.Substring(previousCharIndex, i - previousCharIndex);
                            previousCharIndex = i + 1;
                            strCache = strCache.Trim('\"');
                            returnList.Add(strCache);
                            quotationFlag = false;
                        }
                        else
                        {
                            previousCharIndex = i;
                            quotationFlag = true;
                        }
                        break;
                    // A space outside quotes closes the token from previousCharIndex up to it,
                    // trimmed; spaces inside quotes are not separators.
                    case " ":
                        if (!quotationFlag)
                        {
                            // A space at index 0 adds nothing; the start stays 0, and the Trim on
                            // the next token removes that space.
                            if (i > 0)
                            {
                                strCache = stringData.Substring(previousCharIndex, i - previousCharIndex);
                                previousCharIndex = i + 1;
                                returnList.Add(strCache.Trim());
                            }
                        }
                        break;
                }
            }
            // Text after the last separator becomes the final token, e.g. the "5" in "x 5".
            if (stringData.Length - previousCharIndex > 0)
            {
                strCache = stringData.Substring(previousCharIndex, stringData.Length - previousCharIndex);
                returnList.Add(strCache.Trim());
            }

            return returnList;
        }
    }
}
