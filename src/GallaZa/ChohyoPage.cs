/*
 * Holds a four-sided float margin and turns the PageSize choices into iTextSharp page rectangles.
 * GetPageSize picks one of three results: a standard portrait size, that size rotated for the
 * Sideway values, or a rectangle built from the caller's size for Original. It returns null for
 * any value none of its cases name. GetSize wraps it and returns a System.Drawing SizeF, which is
 * empty when there is no rectangle.
 */
using System;
using System.Drawing;
using iTextSharp.text.pdf;

namespace GallaZa
{
    /// <summary>
    /// Margin
    /// </summary>
    [Serializable]
    public struct MarginF
    {
        /// <summary>
        /// フィールドの初期化
        /// </summary>
        public static readonly MarginF Empty = new MarginF(0f,0f,0f,0f);


        /// <summary>
        /// Backing field for Left. As a struct field it is 0 in default(MarginF), which matches the
        /// DefaultValue of 0 on the property; the other three sides work the same way.
        /// </summary>
        private float _Left;

        /// <summary>
        /// 左
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(float), "0")]
        public float Left
        {
            get
            {
                return _Left;
            }
            set
            {
                _Left = value;
            }
        }

        private float _Right;
        /// <summary>
        /// 右
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(float), "0")]
        public float Right
        {
            get
            {
                return _Right;
            }
            set
            {
                _Right = value;
            }
        }

        private float _Top;
        /// <summary>
        /// 上
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(float), "0")]
        public float Top
        {
            get
            {
                return _Top;
            }
            set
            {
                _Top = value;
            }
        }

        private float _Bottom;
        /// <summary>
        /// 下
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(float), "0")]
        public float Bottom
        {
            get
            {
                return _Bottom;
            }
            set
            {
                _Bottom = value;
            }
        }

        /// <summary>
        /// 引数付きコンストラクタ
        /// </summary>
        /// <param name="left">左</param>
        /// <param name="top">上</param>
        /// <param name="right">右</param>
        /// <param name="bottom">下</param>
        public MarginF(float left, float top, float right, float bottom)
        {
            // The arguments come in left, top, right, bottom order, which differs from the field
            // order here. ToString prints them back in argument order, so new MarginF(1, 2, 3, 4)
            // shows as "1, 2, 3, 4".
            _Left = left;
            _Right = right;
            _Top = top;
            _Bottom = bottom;

         
        }

        /// <summary>
        /// 文字列化
        /// </summary>
        /// <returns>文字列</returns>
        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, {3}", Left, Top, Right, Bottom);
        }
    }

    /// <summary>
    /// PageSizeProvider
    /// </summary>
    public class PageSizeUtil
    {
        /// <summary>
        /// 紙のサイズを取得する
        /// </summary>
        /// <param name="value">ページタイプ</param>
        /// <param name="rectangle">大きさ</param>
        /// <returns>取得した大きさ</returns>
        public static SizeF GetSize(PageSize value, SizeF rectangle)
        {
            // Sizes are in PDF points (1/72 inch). For example, A4 gives 595 x 842. None has no
            // page and gives an empty size.
            iTextSharp.text.Rectangle r = GetPageSize(value, rectangle);
            // GetPageSize gives null for a value that none of its cases handle, and that becomes
            // SizeF.Empty here instead of an exception on r.Width.
            if (r == null) return SizeF.Empty;
            return new SizeF(r.Width, r.Height);
        }
        /// <summary>
        /// 紙のサイズを取得する
        /// </summary>
        /// <param name="value">ページサイズ</param>
        /// <param name="rectangle">大きさ</param>
        /// <returns>大きさ</returns>
        public static iTextSharp.text.Rectangle GetPageSize(PageSize value, SizeF rectangle)
        {
            // Stays null unless a case below matches, so an unlisted value yields null rather than
            // a default page.
            iTextSharp.text.Rectangle pg = null;
            switch (value)
            {
                case PageSize.A5: pg = iTextSharp.text.PageSize.A5; break;
                case PageSize.A4: pg = iTextSharp.text.PageSize.A4; break;
                case PageSize.A3: pg = iTextSharp.text.PageSize.A3; break;
                case PageSize.B5: pg = iTextSharp.text.PageSize.B5; break;
                case PageSize.B4: pg = iTextSharp.text.PageSize.B4; break;
                case PageSize.B3: pg = iTextSharp.text.PageSize.B3; break;
                // Rotate returns a rectangle with width and height swapped, so each Sideway value
                // is its portrait size laid landscape; A4Sideway, for example, becomes 842 wide by
                // 595 high.
                case PageSize.A5Sideway: pg = iTextSharp.text.PageSize.A5.Rotate(); break;
                case PageSize.A4Sideway: pg = iTextSharp.text.PageSize.A4.Rotate(); break;
                case PageSize.A3Sideway: pg = iTextSharp.text.PageSize.A3.Rotate(); break;
                case PageSize.B5Sideway: pg = iTextSharp.text.PageSize.B5.Rotate(); break;
                case PageSize.B4Sideway: pg = iTextSharp.text.PageSize.B4.Rotate(); break;
                case PageSize.B3Sideway: pg = iTextSharp.text.PageSize.B3.Rotate(); break;
                // Original ignores the standard sizes and makes a page whose lower-left corner is
                // 0,0, with the width and height taken from the rectangle argument. That argument
                // is not read for any other value.
                case PageSize.Original: pg = new iTextSharp.text.Rectangle(0, 0, rectangle.Width, rectangle.Height); break;
            }
            return pg;
        }
    }
}
