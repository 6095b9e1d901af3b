/*
 * Converts loosely typed values, such as XML element text or a data-source field, into int, float,
 * bool, string or nullable DateTime. Null, DBNull and blank strings map to a neutral default (0,
 * false, empty or null) instead of reaching Convert.
 */
using System;
using System.Drawing;

/// <summary>
/// 値の型を変換するためのユーティリティクラス
/// </summary>
public static class ConvertUtil
{
    /// <summary>空の値かどうかを判定します。null、DBNull、空文字列が空の値です。</summary>
    private static bool IsEmpty(object value)
    {
        // Whitespace-only text counts as empty, so "  " gives 0 instead of a FormatException;
        // non-blank text that is not a number still throws.
        return value == null || value is DBNull || (value is string && ((string)value).Trim().Length == 0);
    }

    /// <summary>整数に変換します。空の値は0になります。</summary>
    public static int ToInteger(object value)
    {
        return IsEmpty(value) ? 0 : Convert.ToInt32(value);
    }

    /// <summary>実数に変換します。空の値は0になります。</summary>
    public static float ToFloat(object value)
    {
        return IsEmpty(value) ? 0f : Convert.ToSingle(value);
    }

    /// <summary>真偽値に変換します。空の値はfalseになります。</summary>
    public static bool ToBool(object value)
    {
        return IsEmpty(value) ? false : Convert.ToBoolean(value);
    }

    /// <summary>文字列に変換します。空の値は空文字列に、画像とバイト配列はそのバイト列のBase64文字列になります。</summary>
    public static string ToString(object value)
    {
        // Unlike IsEmpty, this does not treat a whitespace string as empty; it is returned as it
        // is.
        if (value == null || value is DBNull)
        {
            return string.Empty;
        }
        if (value is Image)
        {
            // An Image is first encoded to its bytes so that it falls into the Base64 branch
            // below.
            value = new ImageConverter().ConvertTo(value, typeof(byte[]));
        }
        if (value is byte[])
        {
            return Convert.ToBase64String((byte[])value);
        }
        return value.ToString();
    }

    /// <summary>null許容の日時に変換します。空の値はnullになります。</summary>
    public static DateTime? ToNullableDateTime(object value)
    {
        if (IsEmpty(value))
        {
            return null;
        }
        return Convert.ToDateTime(value);
    }
}
