using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace raltaVik.tool
{
    /// <summary>
    /// The service's registry: values kept per scope (the client's appPropertyData, "" for values of
    /// the machine) in one JSON file of the service's own, read back by "registry query".
    /// </summary>
    class registryTool
    {
        private readonly object m_lock = new object();
        private readonly string m_registryFilePath;

        public registryTool(string _registryFilePath)
        {
            m_registryFilePath = _registryFilePath;
        }

        /// <summary>
        /// Returns null when the scope holds no value under the key.
        /// </summary>
        public string queryValue(string _scope, string _key)
        {
            lock (m_lock)
            {
                Dictionary<string, string> m_values;
                string m_value;
                if (load().TryGetValue(_scope ?? string.Empty, out m_values) && m_values.TryGetValue(_key, out m_value))
                {
                    return m_value;
                }
                return null;
            }
        }

        public Dictionary<string, string> queryValues(string _scope)
        {
            lock (m_lock)
            {
                Dictionary<string, string> m_values;
                if (load().TryGetValue(_scope ?? string.Empty, out m_values))
                {
                    return m_values;
                }
                return new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// A null value deletes the key.
        /// </summary>
        public void saveValue(string _scope, string _key, string _value)
        {
            lock (m_lock)
            {
                Dictionary<string, Dictionary<string, string>> m_registry = load();
                Dictionary<string, string> m_values;
                if (!m_registry.TryGetValue(_scope ?? string.Empty, out m_values))
                {
                    m_values = new Dictionary<string, string>();
                    m_registry[_scope ?? string.Empty] = m_values;
                }

                if (_value == null)
                {
                    m_values.Remove(_key);
                }
                else
                {
                    m_values[_key] = _value;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(m_registryFilePath));
                File.WriteAllText(m_registryFilePath, JsonConvert.SerializeObject(m_registry, Formatting.Indented));
            }
        }

        private Dictionary<string, Dictionary<string, string>> load()
        {
            if (!File.Exists(m_registryFilePath))
            {
                return new Dictionary<string, Dictionary<string, string>>();
            }
            return JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(m_registryFilePath))
                ?? new Dictionary<string, Dictionary<string, string>>();
        }
    }
}
