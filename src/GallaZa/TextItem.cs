/*
 * Report item that draws one unwrapped line of text into a PDF page with iTextSharp and stores its
 * settings as XML child elements. The drawn string is Text unless SetDataSource has supplied a
 * value, which then takes precedence through DrawText. DrawPdf fills the optional background,
 * loads the chosen Windows font as an embedded Identity-H or Identity-V font, works out a start
 * point from TextAlign and Direction, and shows the string with a single ShowText call.
 * CreateFromXml reads the same element names that WriteXml writes, with an empty BackColor
 * standing for transparent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using GallaZa.Editors;

namespace GallaZa
{
    /// <summary>
    /// 文字表示アイテム
    /// </summary>
    [Serializable]
    public class TextItem : ItemBase, ICloneable
    {
        /// <summary>
        /// 表示クラスのxml要素名
        /// </summary>
        public const string XmlName = "TextItem";

        private string _Text;
        private ReportFont _Font = new ReportFont("ＭＳ 明朝");
        private float _FontSize = WindowsFontUtil.DefaultFontSize;
        private ContentAlignment _TextAlign = ContentAlignment.TopLeft;
        private WritingDirection _Direction = WritingDirection.Horizontal;
        private System.Drawing.Color _ForeColor = System.Drawing.Color.Black;
        private System.Drawing.Color _BackColor = System.Drawing.Color.Transparent;
        /// <summary>
        /// _UseDataSource, not a null check on _DataSource, decides the override. As a result, a
        /// source that converts to an empty string still hides Text and draws nothing.
        /// </summary>
        private string _DataSource;
        private bool _UseDataSource;

        /// <summary>
        /// 表示する文字
        /// </summary>
        [Category("表示"), DefaultValue((string)null), Description("表示する文字を設定します。")]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        /// <summary>
        /// フォント
        /// </summary>
        [Category("表示"), Description("フォントを設定します。"), Editor(typeof(UITypeEditorFont), typeof(UITypeEditor))]
        public ReportFont Font
        {
            get { return _Font; }
            set { _Font = value; }
        }

        /// <summary>
        /// フォントサイズ(pt)
        /// </summary>
        [Category("表示"), DefaultValue(WindowsFontUtil.DefaultFontSize), Description("フォントの大きさ(pt)を設定します。")]
        public float FontSize
        {
            get { return _FontSize; }
            set { _FontSize = value; }
        }

        /// <summary>
        /// 文字の配置
        /// </summary>
        [Category("配置"), DefaultValue(typeof(ContentAlignment), "TopLeft"), Description("文字の配置を設定します。")]
        public ContentAlignment TextAlign
        {
            get { return _TextAlign; }
            set { _TextAlign = value; }
        }

        /// <summary>
        /// 文字を書く方向
        /// </summary>
        [Category("配置"), DefaultValue(typeof(WritingDirection), "Horizontal"), Description("横書き・縦書きを設定します。")]
        public WritingDirection Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }

        /// <summary>
        /// 文字色
        /// </summary>
        [Category("表示"), DefaultValue(typeof(System.Drawing.Color), "Black"), Description("文字色を設定します。")]
        public System.Drawing.Color ForeColor
        {
            get { return _ForeColor; }
            set { _ForeColor = value; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        [Category("表示"), DefaultValue(typeof(System.Drawing.Color), "Transparent"), Description("背景色を設定します。")]
        public System.Drawing.Color BackColor
        {
            get { return _BackColor; }
            set { _BackColor = value; }
        }

        /// <summary>
        /// 描画する文字
        /// </summary>
        [Browsable(false)]
        public string DrawText
        {
            get { return _UseDataSource ? _DataSource : Text; }
        }

        /// <summary>
        /// データソースを設定する。nullの場合は設定を解除する。
        /// </summary>
        /// <param name="source">データ</param>
        public override void SetDataSource(object source)
        {
            // Any non-null source turns the override on, including DBNull, which ConvertUtil turns
            // into an empty string; only null goes back to Text.
            _UseDataSource = source != null;
            _DataSource = _UseDataSource ? ConvertUtil.ToString(source) : null;
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="cb">描画元</param>
        public override void DrawPdf(PdfContentByte cb)
        {
            if (!Visible)
            {
                return;
            }
            iTextSharp.text.Rectangle r = GetRectangle();
            // The background is painted before the empty-text check below, so an item with no text
            // still shows its filled box.
            if (BackColor != System.Drawing.Color.Transparent)
            {
                cb.SetColorFill(new BaseColor(BackColor));
                cb.Rectangle(r.Left, r.Bottom, r.Width, r.Height);
                cb.Fill();
            }
            string text = DrawText;
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            bool vertical = Direction == WritingDirection.Vertical;
            // Vertical writing uses the Identity-V encoding, so ShowText advances downward instead
            // of to the right.
            BaseFont font = CreateBaseFont(vertical);
            // ContentAlignmentは上段が1,2,4、中段が16倍、下段が256倍の値になる。
            // v は 0:上 1:中 2:下、h は 0:左 1:中央 2:右。
            int v = (int)TextAlign >= 256 ? 2 : (int)TextAlign >= 16 ? 1 : 0;
            // h reads the column from the row's bits. Shifting by 4*v brings the row's 1, 2 or 4
            // down to the low bits, and halving gives 0, 1 or 2. For example, MiddleRight is 64:
            // v=1, 64>>4=4 and 4/2=2, so the text is right-aligned.
            int h = ((int)TextAlign >> (v * 4)) / 2;
            float x;
            float y;
            if (vertical)
            {
                // 縦書きの文字は1文字ごとに1em下へ進み、開始位置の左右中央に置かれる。
                float length = FontSize * text.Length;
                // x is the centre line of the column: half an em in from the chosen edge, or the
                // middle of the box.
                x = h == 0 ? r.Left + FontSize / 2 : h == 1 ? (r.Left + r.Right) / 2 : r.Right - FontSize / 2;
                // y is where the first character starts, and the column runs down by length. For
                // example, at 10 pt with 4 characters length is 40; with Top 200 and Bottom 100,
                // middle gives (200+100+40)/2=170, a column from 170 down to 130.
                y = v == 0 ? r.Top : v == 1 ? (r.Top + r.Bottom + length) / 2 : r.Bottom + length;
            }
            else
            {
                // The ascent and descent are in points for this size and are measured from the
                // baseline. The y choices below put the extent from y+descent to y+ascent against
                // the top, centred in the box, or against the bottom.
                float ascent = font.GetFontDescriptor(BaseFont.ASCENT, FontSize);
                float descent = font.GetFontDescriptor(BaseFont.DESCENT, FontSize);
                float width = font.GetWidthPoint(text, FontSize);
                // width is the advance of the whole string, which suits a single line. For
                // example, with left 0, right 100 and width 40, x is 30 when centred and 60 when
                // right-aligned.
                x = h == 0 ? r.Left : h == 1 ? (r.Left + r.Right - width) / 2 : r.Right - width;
                y = v == 0 ? r.Top - ascent : v == 1 ? (r.Top + r.Bottom - ascent - descent) / 2 : r.Bottom - descent;
            }
            // The font, matrix and ShowText calls must sit between BeginText and EndText. The fill
            // colour set here becomes the text colour and replaces the background colour set
            // above.
            cb.BeginText();
            cb.SetColorFill(new BaseColor(ForeColor));
            cb.SetFontAndSize(font, FontSize);
            cb.SetTextMatrix(x, y);
            cb.ShowText(text);
            cb.EndText();
        }

        /// <summary>
        /// Windowsのフォントファイルから埋め込みフォントを作る。
        /// </summary>
        /// <param name="vertical">縦書きかどうか</param>
        private BaseFont CreateBaseFont(bool vertical)
        {
            string filename;
            int? index;
            // A System.Drawing.Font is created only to look up the file behind the font name and
            // size, and it is disposed straight away.
            using (System.Drawing.Font f = new System.Drawing.Font(Font.FontName, FontSize))
            {
                WindowsFontUtil.GetFileName(f, out filename, out index);
            }
            string path = Path.Combine(WindowsFontUtil.GetFontsFolderPath(), filename);
            // A non-null index selects one face inside a font collection file, which iTextSharp
            // takes as "file,index".
            if (index != null)
            {
                path += "," + index;
            }
            // EMBEDDED writes the glyphs into the PDF, so the output does not depend on the fonts
            // installed where it is opened.
            return BaseFont.CreateFont(path, vertical ? BaseFont.IDENTITY_V : BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
        }

        /// <summary>
        /// Xmlから読み込む。
        /// </summary>
        /// <param name="root">Xml要素</param>
        /// <returns>値</returns>
        public static TextItem CreateFromXml(XmlNode root)
        {
            TextItem textItem = new TextItem();
            // ReadXml reads the settings shared by all items first. The loop then takes only the
            // text-specific children and skips any others.
            textItem.ReadXml(root);

            foreach (XmlNode node in root.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Text": textItem.Text = node.InnerText; break;
                    case "Font": textItem.Font = new ReportFont(node.InnerText); break;
                    // A blank FontSize element gives 0 through ToFloat, not the default size.
                    case "FontSize": textItem.FontSize = ConvertUtil.ToFloat(node.InnerText); break;
                    // Enum.Parse throws on a name that is not a member, which aborts reading the
                    // whole report.
                    case "TextAlign": textItem.TextAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), node.InnerText); break;
                    case "Direction": textItem.Direction = (WritingDirection)Enum.Parse(typeof(WritingDirection), node.InnerText); break;
                    case "ForeColor": textItem.ForeColor = ReadUtil.Color(node); break;
                    case "BackColor":
                        // An empty element stands for Transparent, matching what WriteXml writes
                        // for it.
                        textItem.BackColor = node.InnerText.Trim().Length == 0 ? System.Drawing.Color.Transparent : ReadUtil.Color(node); break;
                    default: break;
                }
            }

            return textItem;
        }

        /// <summary>
        /// Xmlに書く。
        /// </summary>
        /// <param name="root">親要素</param>
        public override void WriteXml(XmlNode root)
        {
            // The element is appended to the parent before base.WriteXml, so the shared settings
            // are written inside this element, where CreateFromXml looks for them.
            XmlNode textItem = root.OwnerDocument.CreateNode(XmlNodeType.Element, XmlName, root.NamespaceURI);
            root.AppendChild(textItem);

            base.WriteXml(textItem);

            // A null Text is left out instead of written as empty, so it reads back as null, the
            // property's DefaultValue.
            if (Text != null)
            {
                AppendNode(textItem, "Text", Text);
            }
            AppendNode(textItem, "Font", Font.FontName);
            // FontSize is written with the current culture and read back through Convert.ToSingle,
            // which also uses the current culture.
            AppendNode(textItem, "FontSize", FontSize.ToString());
            AppendNode(textItem, "TextAlign", Enum.GetName(typeof(ContentAlignment), TextAlign));
            AppendNode(textItem, "Direction", Enum.GetName(typeof(WritingDirection), Direction));
            // Only R, G and B are written, so any alpha in ForeColor is not stored.
            AppendNode(textItem, "ForeColor", string.Format("{0},{1},{2}", ForeColor.R, ForeColor.G, ForeColor.B));
            // 透明は空にする。
            AppendNode(textItem, "BackColor", BackColor == System.Drawing.Color.Transparent ? "" : string.Format("{0},{1},{2}", BackColor.R, BackColor.G, BackColor.B));
        }

        private static void AppendNode(XmlNode parent, string name, string text)
        {
            XmlNode node = parent.OwnerDocument.CreateNode(XmlNodeType.Element, name, parent.NamespaceURI);
            node.InnerText = text;
            parent.AppendChild(node);
        }

        /// <summary>
        /// clone
        /// </summary>
        /// <returns>clone</returns>
        public override object Clone()
        {
            // base.Clone supplies the ItemBase part. The Font reference is shared, but a
            // ReportFont cannot change its name after construction, so the two items stay
            // independent.
            TextItem textItem = (TextItem)base.Clone();
            textItem.Text = Text;
            textItem.Font = Font;
            textItem.FontSize = FontSize;
            textItem.TextAlign = TextAlign;
            textItem.Direction = Direction;
            textItem.ForeColor = ForeColor;
            textItem.BackColor = BackColor;

            return textItem;
        }
    }
}
