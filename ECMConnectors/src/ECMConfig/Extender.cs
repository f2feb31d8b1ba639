using System;
using System.Collections.Specialized;

namespace ECMConnectors.ECMConfig {
    /// <summary>
    /// Keeps one value per configuration ID in a settings StringCollection: an entry is the escaped ID, '=' and
    /// the value, so any value survives. A null collection counts as empty. SetValue and Remove return a new
    /// collection, which the caller assigns back to the setting.
    /// </summary>
    public static class Extender {
        private static string _key(string configID) {
            return Uri.EscapeDataString(configID) + "=";
        }

        public static string GetValue(this StringCollection collection, string configID) {
            if (null != collection) {
                string key = _key(configID);
                foreach (string entry in collection) {
                    if (entry.StartsWith(key, StringComparison.Ordinal)) {
                        return entry.Substring(key.Length);
                    }
                }
            }
            return "";
        }

        public static StringCollection Remove(string configID, StringCollection collection) {
            StringCollection result = new StringCollection();
            if (null != collection) {
                string key = _key(configID);
                foreach (string entry in collection) {
                    if (!entry.StartsWith(key, StringComparison.Ordinal)) {
                        result.Add(entry);
                    }
                }
            }
            return result;
        }

        public static StringCollection SetValue(string configID, StringCollection collection, string value) {
            StringCollection result = Remove(configID, collection);
            result.Add(_key(configID) + value);
            return result;
        }
    }
}
