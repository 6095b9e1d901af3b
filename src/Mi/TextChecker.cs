using System.Text;

namespace Mi
{
    /// <summary>
    /// 文字列を検査するクラス
    /// </summary>
    public static class TextChecker
    {
        /// <summary>
        /// すべての文字が半角(Shift-JISで1バイト)かどうかを判定する。
        /// </summary>
        /// <param name="text">文字列</param>
        /// <returns>すべて半角ならtrue</returns>
        public static bool IsHalfSizeAll(string text)
        {
            return Encoding.GetEncoding("shift-jis").GetByteCount(text) == text.Length;
        }
    }
}
