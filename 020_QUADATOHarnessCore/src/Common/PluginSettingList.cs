/*
 * Persistable list of PluginSetting entries that adds nothing to List<T> itself.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;
namespace QUADATO.Harness.Core.Common
{
    [Serializable]
    [SerializedClass("plslist")]
    public class PluginSettingList : List<PluginSetting>
    {
    }
}
