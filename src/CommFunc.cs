/*
 * Turns database values that may be null, DBNull or blank text into plain .NET values, and also
 * checks mobile numbers. Each converter first asks IsEmpty and returns the type's default. Text is
 * trimmed and parsed with the invariant culture. The numeric, boolean and date converters catch
 * any conversion failure and return the default instead.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace POS
{
    /// <summary>
    /// 数据库空值转换：null、DBNull 和空文本都转成该类型的默认值
    /// </summary>
    public static class CommFunc
    {
        /// <summary>
        /// Whitespace-only text comes back as it is; only null and DBNull give "".
        /// </summary>
        public static string ConvertDBNullToString(object value)
        {
            if (value == null || Convert.IsDBNull(value))
                return "";
            return Convert.ToString(value);
        }

        public static decimal ConvertDBNullToDecimal(object value)
        {
            if (value is decimal d)
                return d;
            if (IsEmpty(value))
                return 0m;
            try
            {
                if (value is string s)
                    return decimal.Parse(s.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture);
                return Convert.ToDecimal(value);
            }
            catch
            {
                return 0m;
            }
        }

        public static int ConvertDBNullToInt32(object value)
        {
            if (IsEmpty(value))
                return 0;
            try
            {
                if (value is string s)
                    return (int)decimal.Parse(s.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture);
                return Convert.ToInt32(value);
            }
            catch
            {
                return 0;
            }
        }

        public static long ConvertDBNullToInt64(object value)
        {
            if (IsEmpty(value))
                return 0L;
            try
            {
                if (value is string s)
                    return (long)decimal.Parse(s.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture);
                return Convert.ToInt64(value);
            }
            catch
            {
                return 0L;
            }
        }

        public static double ConvertDBNullToDouble(object value)
        {
            if (IsEmpty(value))
                return 0d;
            try
            {
                if (value is string s)
                    return double.Parse(s.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture);
                return Convert.ToDouble(value);
            }
            catch
            {
                return 0d;
            }
        }

        public static bool ConvertDBNullToBool(object value)
        {
            if (IsEmpty(value))
                return false;
            string s = value.ToString().Trim();
            // Only "1" and "true" count as true text. Convert.ToBoolean then accepts "false" and
            // non-zero numbers, but text such as "2" or "yes" throws and gives false.
            if (s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase))
                return true;
            try
            {
                return Convert.ToBoolean(value);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 空值得 1900-01-01（SQL Server 的空日期），结果常作 SqlDbType.DateTime 参数，不能早于 1753 年
        /// </summary>
        public static DateTime ConvertDBNullToDateTime(object value)
        {
            if (IsEmpty(value))
                return new DateTime(1900, 1, 1);
            try
            {
                // Text dates are parsed with the current culture, unlike the numeric converters.
                return Convert.ToDateTime(value);
            }
            catch
            {
                return new DateTime(1900, 1, 1);
            }
        }

        /// <summary>
        /// 大陆手机号：1 开头第二位 3-9，共 11 位
        /// </summary>
        public static bool IsValidPhoneNumber(string phone)
        {
            return !string.IsNullOrEmpty(phone) && Regex.IsMatch(phone.Trim(), @"^1[3-9]\d{9}$");
        }

        private static bool IsEmpty(object value)
        {
            // Whitespace-only text counts as empty.
            return value == null || Convert.IsDBNull(value) || (value is string s && s.Trim().Length == 0);
        }
    }
}
