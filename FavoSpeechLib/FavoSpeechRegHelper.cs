/*
 * Writes an int or string value under a subkey of HKEY_CURRENT_USER. It creates the subkey if it
 * is missing and closes the key after each write.
 */
using System;
using Microsoft.Win32;

namespace FavoSpeechLib
{
    partial class FavoSpeechRegHelper
    {
        private RegistryKey m_RegKey;
        private String m_sResultValue = "";
        private int m_nResultValue = 0;

        public void SetProfileInt(string directorykey, string keyname, int value)
        {
            m_RegKey = Registry.CurrentUser.CreateSubKey(directorykey);
            if (m_RegKey != null)
            {
                // An int passed here is stored as a REG_DWORD value.
                m_RegKey.SetValue(keyname, value);
                m_RegKey.Close();
            }
        }

        public void SetProfileString(string directorykey, string keyname, string value)
        {
            m_RegKey = Registry.CurrentUser.CreateSubKey(directorykey);
            if (m_RegKey != null)
            {
                // A string passed here is stored as a REG_SZ value.
                m_RegKey.SetValue(keyname, value);
                m_RegKey.Close();
            }
        }
    }
}
