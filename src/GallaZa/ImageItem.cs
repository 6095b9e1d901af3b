/*
 * Places a picture on a PDF page as one report item. The picture is kept as encoded bytes in
 * ImageData, filled from the Image property, the constructor or the Image element of the XML.
 * SetDataSource can put bound bytes ahead of them, and DrawData returns whichever applies. DrawPdf
 * draws those bytes, or, when there are none, loads the file named by ImageUrl next to the report
 * template. DrawImage scales the picture to 75%, resizes the item in AutoSize mode and places it.
 * CreateFromXml and WriteXml handle the ImageUrl, Image and SizeMode elements after the base
 * item's own XML.
 */
using System;
using System.Drawing;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.IO;
using System.Xml;
using System.ComponentModel;

namespace GallaZa
{
    /// <summary>
    /// 画像表示アイテム
    /// </summary>
    [Serializable]
    public class ImageItem : ItemBase, ICloneable
    {
        /// <summary>
        /// 表示クラスのxml要素名
        /// </summary>
        public const string XmlName = "ImageItem";

        private string _ImageUrl;

        /// <summary>
        /// 画像URL
        /// </summary>
        [Category("非同期")]
        [DefaultValue((string)null)]
        public string ImageUrl
        {
            get
            {
                return _ImageUrl;
            }
            set
            {
                _ImageUrl = value;
            }
        }


        /// <summary>
        /// Encoded image bytes; null or an empty array means the item has no picture of its own.
        /// The Image setter, the image constructor and CreateFromXml fill it, and WriteXml saves it
        /// as Base64.
        /// </summary>
        byte[] ImageData;
        /// <summary>
        /// 表示する画像
        /// </summary>
        [Category("表示")]
        [DefaultValue((string)null)]
        public System.Drawing.Image Image
        {
            get
            {
                if (ImageData == null || ImageData.Length == 0)
                {
                    return null;
                }

                // バイト配列をイメージオブジェクトに変換する
                // A new Image is decoded on every get, so each caller receives its own object.
                ImageConverter ic = new ImageConverter();
                return (System.Drawing.Image)ic.ConvertFrom(ImageData);

            }
            set
            {
                if (value == null)
                {
                    ImageData = null;
                    return;
                }

                // イメージオブジェクトをバイト配列に変換する
                ImageConverter ic = new ImageConverter();
                // Keeps the picture as a byte array rather than the Image object itself; a null
                // value clears it above instead.
                ImageData = (Byte[])ic.ConvertTo(value, typeof(Byte[]));
            }
        }

        private ImageSizeMode _SizeMode;

        /// <summary>
        /// モード
        /// </summary>
        [DefaultValue(typeof(ImageSizeMode), "AutoSize")]
        [Category("動作")]
        public ImageSizeMode SizeMode
        {
            get
            {
                return _SizeMode;
            }
            set
            {
                _SizeMode = value;
            }
        }

        private byte[] _DataSource;
        /// <summary>
        /// When true, DrawData returns _DataSource in place of ImageData; SetDataSource is the only
        /// code here that changes it.
        /// </summary>
        private bool _UseDataSource;

        /// <summary>
        /// 描画するデータ
        /// </summary>
        [Browsable(false)]
        public byte[] DrawData
        {
            get
            {
                // A data source set through SetDataSource takes precedence over the item's own
                // image for drawing.
                if (_UseDataSource)
                {
                    return _DataSource;
                }
                else
                {
                    return ImageData;
                }
            }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ImageItem()
        {
        }

        /// <summary>
        /// 画像・位置引数付きコンストラクタ
        /// </summary>
        /// <param name="image">画像</param>
        /// <param name="location">位置</param>
        public ImageItem(System.Drawing.Image image, PointF location)
        {
            // イメージオブジェクトをバイト配列に変換する
            ImageConverter ic = new ImageConverter();
            // Converts the image to bytes the same way the Image setter does.
            ImageData = (Byte[])ic.ConvertTo(image, typeof(Byte[]));
            Location = location;
        }

        /// <summary>
        /// データソースを設定する。
        /// </summary>
        /// <param name="source"></param>
        public override void SetDataSource(object source)
        {
            // Only Image values are accepted (a Bitmap is also an Image). The text
            // ConvertUtil.ToString gives for the source is decoded as Base64 into the bytes to
            // draw. Any other source, null included, switches the data source off, so the item's
            // own image is drawn again.
            if (source is System.Drawing.Image || source is Bitmap)
            {
                _DataSource = System.Convert.FromBase64String(ConvertUtil.ToString(source));
                _UseDataSource = true;
            }
            else
            {
                _DataSource = null;
                _UseDataSource = false;
            }
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="cb">描画元</param>
        public override void DrawPdf(PdfContentByte cb)
        {
            if (Visible)
            {
                // Bound or stored bytes are drawn first. ImageUrl is only tried when DrawData is
                // null.
                if (DrawData != null)
                {
                    DrawImage(cb, DrawData);

                }

                //URL
                else if (!string.IsNullOrEmpty(ImageUrl))
                {
                    // Path.Combine returns the second path unchanged when it is absolute, so
                    // ImageUrl may be absolute or relative to the folder of Report.TemplatePath.
                    // For example, template C:\r\a.xml with ImageUrl img\b.png loads
                    // C:\r\img\b.png.
                    string imageUrl =ImageUrl.Trim();

                    //相対パスにも対応する。
                    imageUrl = Path.Combine(Path.GetDirectoryName(Report.TemplatePath), imageUrl);

                    var ic = new ImageConverter();
                    // The file is loaded as an Image and converted to bytes inside using, so that
                    // Image is disposed once the drawing call returns.
                    using (System.Drawing.Image file = System.Drawing.Image.FromFile(imageUrl))
                    {
                        DrawImage(cb, (Byte[])ic.ConvertTo(file, typeof(Byte[])));
                    }
                }
            }
        }

        /// <summary>
        /// 画像描画処理
        /// </summary>
        /// <param name="cb">PDFになる対象</param>
        /// <param name="imageData">画像データ</param>
        protected void DrawImage(PdfContentByte cb, byte[] imageData)
        {
            // 抽象画像クラスを指定した画像ファイルからインスタンスにする。
            iTextSharp.text.Image image =
                iTextSharp.text.Image.GetInstance(imageData);
            //プリンタは75%で印刷されるっぽい？
            image.ScalePercent(75);

            // In AutoSize mode the item takes the scaled size; an image iText reads as 400 x 200
            // becomes 300 x 150. This must run before GetImageRectangle so the rectangle uses the
            // new size. Other modes keep the item's current Size.
            if (SizeMode == ImageSizeMode.AutoSize)
            {
                Size = new SizeF(image.ScaledWidth, image.ScaledHeight);
            }

            //指定の場所に表示する
            iTextSharp.text.Rectangle rect = GetImageRectangle();
            // SetAbsolutePosition takes the image's lower-left corner. After the shift in
            // GetImageRectangle, rect.Top holds the bottom edge of the item's original rectangle.
            image.SetAbsolutePosition(rect.Left, rect.Top);

            //イメージを直接張り付ける場合はAddImageを使う
            cb.AddImage(image);

            cb.Stroke();
        }

        /// <summary>
        /// 画像の描画用の矩形を返す。
        /// </summary>
        protected iTextSharp.text.Rectangle GetImageRectangle()
        {
            // The rectangle from GetRectangle is moved down by its own height. A rectangle with
            // Top 700 and Bottom 650 (height 50) becomes Top 650 and Bottom 600, so its new Top
            // equals the old Bottom.
            iTextSharp.text.Rectangle r = GetRectangle();

            // 下から伸びるように修正した。
            float height = r.Height;
            r.Top = r.Top - height;
            r.Bottom = r.Bottom - height;

            return r;
        }

        /// <summary>
        /// Xmlから読み込む。
        /// </summary>
        /// <param name="root">Xml要素</param>
        /// <returns>値</returns>
        public static ImageItem CreateFromXml(XmlNode root)
        {
            ImageItem imageItem = new ImageItem();

            // The base item reads its shared settings from the same node first. The loop below
            // then picks out only the elements this class owns and ignores all others.
            imageItem.ReadXml(root);

            foreach (XmlNode node in root.ChildNodes)
            {

                switch (node.Name)
                {
                    case "ImageUrl": imageItem.ImageUrl = node.InnerText; break;
                    case "Image":
                        imageItem.ImageData = System.Convert.FromBase64String(node.InnerText); break;
                    case "SizeMode":
                        // Enum.Parse throws when the text is not an ImageSizeMode name, so a bad
                        // SizeMode value stops the whole load.
                        imageItem.SizeMode = (ImageSizeMode)Enum.Parse(typeof(ImageSizeMode), node.InnerText); break;
                    default: break;
                }
            }

            return imageItem;
        }

        /// <summary>
        /// Xmlに書く。
        /// </summary>
        /// <param name="root">親要素</param>
        public override void WriteXml(XmlNode root)
        {
            // A new ImageItem element is appended under root, and base.WriteXml fills in the
            // shared settings first. ImageUrl and Image are written only when present; SizeMode is
            // written every time. Bytes from a data source are never saved, only ImageData.
            XmlNode imageItem = root.OwnerDocument.CreateNode(XmlNodeType.Element, XmlName, root.NamespaceURI);
            root.AppendChild(imageItem);

            base.WriteXml(imageItem);

            XmlNode node;
            if (ImageUrl != null)
            {
                node = imageItem.OwnerDocument.CreateNode(XmlNodeType.Element, "ImageUrl", imageItem.NamespaceURI);
                node.InnerText = ImageUrl;
                imageItem.AppendChild(node);
            }

            // True only when ImageData is non-empty, the same test the Image property makes.
            if (ImageData != null && ImageData.Length > 0)
            {
                node = imageItem.OwnerDocument.CreateNode(XmlNodeType.Element, "Image", imageItem.NamespaceURI);
                node.InnerText = System.Convert.ToBase64String(ImageData);

                imageItem.AppendChild(node);
            }

            node = imageItem.OwnerDocument.CreateNode(XmlNodeType.Element, "SizeMode", imageItem.NamespaceURI);
            node.InnerText = Enum.GetName(typeof(ImageSizeMode), SizeMode);
            imageItem.AppendChild(node);
        }

        /// <summary>
        /// clone
        /// </summary>
        /// <returns>clone</returns>
        public override object Clone()
        {
            // Image is copied through its getter and setter, so the clone's ImageData is rebuilt
            // by decoding and re-encoding the picture, not assigned from this item's field.
            ImageItem imageItem = (ImageItem)base.Clone();
            imageItem.ImageUrl = ImageUrl;
            imageItem.Image = Image;
            imageItem.SizeMode = SizeMode;

            return imageItem;
        }
    }
}
