using System;

namespace GallaZa
{
    /// <summary>
    /// テキストアイテムのフォント
    /// </summary>
    [Serializable]
    public class ReportFont
    {
        private string _FontName;

        /// <summary>
        /// フォント名
        /// </summary>
        public string FontName
        {
            get
            {
                return _FontName;
            }
        }

        /// <summary>
        /// フォント名付きコンストラクタ
        /// </summary>
        /// <param name="fontName">フォント名</param>
        public ReportFont(string fontName)
        {
            _FontName = fontName;
        }

        /// <summary>
        /// 文字列化
        /// </summary>
        /// <returns>フォント名</returns>
        public override string ToString()
        {
            return FontName;
        }
    }
}
