/*
 * One plugin entry: its Name and whether it is Enabled, persisted under the keys name and enabled.
 */
using System;
using QUADATO.Harness.Common.Persistence;
namespace QUADATO.Harness.Core.Common
{
    [Serializable]
    [SerializedClass("plgs")]
    public class PluginSetting
    {
        [Serialized("enabled")]
        public bool Enabled;

        [Serialized("name")]
        public string Name;
    }
}
