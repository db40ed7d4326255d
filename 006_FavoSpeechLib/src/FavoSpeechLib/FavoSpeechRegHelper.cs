using System;
using Microsoft.Win32;

namespace FavoSpeechLib
{
    /// <summary>
    /// A single shared instance. Every call reuses m_RegKey and the result fields, so calls must
    /// not overlap across threads.
    /// </summary>
    class FavoSpeechRegHelper
    {
        private static FavoSpeechRegHelper m_Instance = new FavoSpeechRegHelper();
        private RegistryKey m_RegKey;
        private String m_sResultValue = "";
        private int m_nResultValue = 0;

        public static FavoSpeechRegHelper getInstance() { return m_Instance; }

        /// <summary>
        /// iscurrent selects HKEY_CURRENT_USER, otherwise HKEY_LOCAL_MACHINE. A missing key or
        /// value yields _default. A stored value that is not a string throws InvalidCastException
        /// to the caller.
        /// </summary>
        public string GetRegistryNameValue(Boolean iscurrent, string regkey, string keyname, string _default)
        {
            m_sResultValue = "";
            if (iscurrent)
            {
                m_RegKey = (RegistryKey)Registry.CurrentUser.OpenSubKey(regkey);
            }
            else
            {
                m_RegKey = (RegistryKey)Registry.LocalMachine.OpenSubKey(regkey);
            }

            if (m_RegKey != null)
            {
                m_sResultValue = (string)m_RegKey.GetValue(keyname, _default);
                m_RegKey.Close();
                return m_sResultValue;
            }
            else
            {
                return _default;
            }
        }

        public int GetRegistryNameValue(Boolean iscurrent, string regkey, string keyname, int _default)
        {
            m_nResultValue = 0;
            if (iscurrent)
            {
                m_RegKey = (RegistryKey)Registry.CurrentUser.OpenSubKey(regkey);
            }
            else
            {
                m_RegKey = (RegistryKey)Registry.LocalMachine.OpenSubKey(regkey);
            }

            if (m_RegKey != null)
            {
                // The cast needs a DWORD value; a string stored under the name throws
                // InvalidCastException.
                m_nResultValue = (int)m_RegKey.GetValue(keyname, _default);
                m_RegKey.Close();
                return m_nResultValue;
            }
            else
            {
                return _default;
            }
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it under HKEY_CURRENT_USER. An int is stored as a
        /// DWORD and a string as REG_SZ.
        /// </summary>
        public void SetProfileInt(string directorykey, string keyname, int value)
        {
            m_RegKey = (RegistryKey)Registry.CurrentUser.CreateSubKey(directorykey);
            if (m_RegKey != null)
            {
                m_RegKey.SetValue(keyname, value);
                m_RegKey.Close();
            }
        }

        public void SetProfileString(string directorykey, string keyname, string value)
        {
            m_RegKey = (RegistryKey)Registry.CurrentUser.CreateSubKey(directorykey);
            if (m_RegKey != null)
            {
                m_RegKey.SetValue(keyname, value);
                m_RegKey.Close();
            }
        }
    }
}
