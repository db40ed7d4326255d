/*
 * Converts a loosely typed value to int, giving 0 rather than throwing when it cannot.
 */
using System;

namespace FavoSpeechLib
{
    /// <summary>
    /// データベースやレジストリから読んだ値の変換
    /// </summary>
    public class ConvertHelper
    {
        /// <summary>
        /// 整数に変換する。null、DBNull、数値でない文字列は 0 になる。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int SafeConvertToInt(object value)
        {
            int result;
            if (value == null || value is DBNull)
            {
                return 0;
            }
            // Strings bypass Convert.ToInt32 and go through TryParse, so "abc" gives 0. Numeric
            // values convert directly: a double 2.5 gives 2, and 3000000000L overflows and gives
            // 0.
            if (value is IConvertible && !(value is string))
            {
                try
                {
                    return Convert.ToInt32(value);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            return int.TryParse(value.ToString(), out result) ? result : 0;
        }
    }
}
