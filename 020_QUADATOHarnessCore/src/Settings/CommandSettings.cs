/*
 * Holds per-command data as a string-keyed map of objects, serialized under "data". Callers store
 * values with SetSettings and read them back typed with GetSettings.
 */
using System.Collections.Generic;

using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;



namespace QUADATO.Harness.Core.Settings
{
    /// <summary>
    /// Objekt, in das kommandoabhängige Daten gepackt werden können.
    /// </summary>
    [SerializedClass("cmd_settings")]
    public class CommandSettings
    {
        [Serialized("data")]
        private  Dictionary<string, object> _settings;

        public CommandSettings()
        {
            _settings = new Dictionary<string, object>(5);
        }

        public CommandSettings(CommandSettings oldSettings)
        {
            // Copies the old entries into a new dictionary, so adding or removing keys here leaves
            // the old object untouched, but the stored values themselves are the same references.
            _settings = new Dictionary<string, object>(oldSettings._settings);
        }

        public T GetSettings<T>(string id)
        {
            object ret = _settings.TryGet(id);
            if (ret == null)
                return default(T);
            // A value of another type gives default(T) rather than an exception: a stored boxed
            // int 5 read as long gives 0, since a boxed int is not a long.
            if (ret is T)
                return (T)ret;
            return default(T);
        }

        public void SetSettings(string id, object data)
        {
            _settings[id] = data;
        }

        internal void Clear()
        {
            _settings.Clear();
        }
    }
}
