/*
 * Argument exception whose message is a localized resource format string with the missing scheme
 * name substituted in.
 */
using System;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.Exceptions
{
    public class ProPanelFilteringSchemeNotExistException : ArgumentException
    {
        public ProPanelFilteringSchemeNotExistException(string schemeName) :
            base(String.Format(Strings.ProPanelFilteringSchemeNotExist, schemeName))
        { }
    }
}
