/*
 * Reads and writes registry values for the applet through one shared instance from getInstance.
 * Each read opens the key under the current user or local machine hive and returns the stored
 * value as an int or a string. It falls back to the given default when the value is absent or
 * anything fails, including a missing key, for which OpenSubKey returns null and the GetValue call
 * then throws. Writes go through CreateKey, which creates the key when missing and sets the value;
 * the overloads without a hive flag always write to the local machine hive.
 */
using System;
using Microsoft.Win32;
using static FavoSpeechLib.FavoSpeechLibInfo;

namespace FavoSpeechLib
{
  public partial class FavoSpeechRegHelper
  {
		#region メンバー変数
    private static FavoSpeechRegHelper myFavoSpeechRegHelper = null;
		#endregion

		#region シングルトン
		/// <summary>
		/// インスタンスを生成する
		/// </summary>
		/// <returns></returns>
		public static FavoSpeechRegHelper getInstance()
		{
			// Created on first use and kept for the life of the process; the private constructor
			// makes getInstance the only way to get an instance.
			if (myFavoSpeechRegHelper == null)
			{
				myFavoSpeechRegHelper = new FavoSpeechRegHelper();
			}

			return myFavoSpeechRegHelper;
		}

    private FavoSpeechRegHelper()
		{

		}
		#endregion

    #region メソッド
    /// <summary>
    /// レジストリからKey、Nameの指定で値を取得する
    /// </summary>
    /// <param name="currentUser"></param>
    /// <param name="KeyPath"></param>
    /// <param name="name"></param>
    /// <param name="nDefault"></param>
    /// <returns></returns>
    public int GetRegistryNameValue(bool currentUser, string KeyPath, string name, int nDefault)
    {
      int nreturn = 0;
      RegistryKey regKey;
      Object objval;

      try
      {
        regKey = OpenKey(currentUser, KeyPath);
        objval = regKey.GetValue(name);
        // Only a null value takes the default; any stored value, of any registry type, is passed
        // to SafeConvertToInt.
        if (objval == null)
        { //レジストリにない場合はデフォルト値を返す
          nreturn = nDefault;
        }
        else
        {
          nreturn = ConvertHelper.SafeConvertToInt(objval);
        }
        regKey.Close();
      }
      catch (Exception)
      {
        nreturn = nDefault;
      }

      return nreturn;
    }

    /// <summary>
    /// レジストリからKey、Nameの指定で値を取得する
    /// </summary>
    /// <param name="currentUser"></param>
    /// <param name="KeyPath"></param>
    /// <param name="name"></param>
    /// <param name="sDefault"></param>
    /// <returns></returns>
    public string GetRegistryNameValue(bool currentUser, string KeyPath, string name, string sDefault)
    {
      string sreturn = string.Empty;
      RegistryKey regKey;
      Object objval;

      try
      {
        regKey = OpenKey(currentUser, KeyPath);
        objval = regKey.GetValue(name);
        if (objval == null)
        { //レジストリにない場合はデフォルト値を返す
          sreturn = sDefault;
        }
        else
        {
          // Any stored value is turned into text with Convert.ToString, so a DWORD of 10 comes
          // back as "10".
          sreturn = Convert.ToString(objval);
        }
        regKey.Close();
      }
      catch (Exception)
      {
        sreturn = sDefault;
      }

      return sreturn;
    }

    /// <summary>
    /// レジストリに値を書く
    /// </summary>
    /// <param name="currentUser"></param>
    /// <param name="KeyPath"></param>
    /// <param name="name"></param>
    /// <param name="nValue"></param>
    public void SetProfileInt(bool currentUser, string KeyPath, string name, int nValue)
    {
      // The hive flag chooses between the current user and local machine branches of CreateKey.
      CreateKey(currentUser, KeyPath, name, nValue);
    }

    /// <summary>
    /// レジストリに値を書く
    /// </summary>
    /// <param name="currentUser"></param>
    /// <param name="KeyPath"></param>
    /// <param name="name"></param>
    /// <param name="sValue"></param>
    public void SetProfileString(bool currentUser, string KeyPath, string name, string sValue)
    {
      CreateKey(currentUser, KeyPath, name, sValue);
    }
    #endregion

    #region キーを開く関数
    RegistryKey OpenKey(bool currentUser, string KeyPath)
    {
      if (currentUser)
      {
        // Opened read-only, which is all the readers need; the writers open their own key through
        // CreateSubKey.
        return Registry.CurrentUser.OpenSubKey(KeyPath);
      }

      return Registry.LocalMachine.OpenSubKey(KeyPath);
    }
    #endregion
		#region キーを作る関数
		private void CreateKey(string KeyPath, string name, int nValue)
		{
			// CreateSubKey opens the key for writing and first creates any missing part of the
			// path.
			RegistryKey objAppKey = Registry.LocalMachine.CreateSubKey(KeyPath);
			objAppKey.SetValue(name, nValue);
			objAppKey.Close();
		}
		private void CreateKey(bool currentUser, string KeyPath, string name, int nValue)
		{
			if (currentUser)
			{
				RegistryKey objAppKey = Registry.CurrentUser.CreateSubKey(KeyPath);
				objAppKey.SetValue(name, nValue);
				objAppKey.Close();
			}
			else
			{
				RegistryKey objAppKey = Registry.LocalMachine.CreateSubKey(KeyPath);
				objAppKey.SetValue(name, nValue);
				objAppKey.Close();
			}
		}
		private void CreateKey(string KeyPath, string name, string sValue)
		{
			RegistryKey objAppKey = Registry.LocalMachine.CreateSubKey(KeyPath);
			objAppKey.SetValue(name, sValue);
			objAppKey.Close();
		}
		private void CreateKey(bool currentUser, string KeyPath, string name, string sValue)
		{
			if (currentUser)
			{
				RegistryKey objAppKey = Registry.CurrentUser.CreateSubKey(KeyPath);
				objAppKey.SetValue(name, sValue);
				objAppKey.Close();
			}
			else
			{
				RegistryKey objAppKey = Registry.LocalMachine.CreateSubKey(KeyPath);
				objAppKey.SetValue(name, sValue);
				objAppKey.Close();
			}
		}
		#endregion
  }
}
