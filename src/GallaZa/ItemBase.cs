/*
 * Abstract base for the items placed on a report page. It holds each item's name, layout box,
 * visibility and the data property it binds to, and reads and writes those settings as child XML
 * elements. GetRectangle turns the top-left layout box into an iTextSharp rectangle measured from
 * the page's bottom-left corner. Report sets Document and Report on each item before calling
 * SetDataSource, and then DrawPdf. GetRectangle therefore only works once Document has been
 * assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using System.Xml;


using iTextSharp.text;
using iTextSharp.text.pdf;

using GallaZa.Editors;

namespace GallaZa
{
    /// <summary>
    /// アイテムのベースクラスです。
    /// </summary>
    [Serializable]
    public abstract class ItemBase : ICloneable
    {
        string _Name;
        /// <summary>
        /// These starting values match the DefaultValue attributes on Size, Location and Visible,
        /// so a new item reports its settings as defaults.
        /// </summary>
        SizeF _Size = new SizeF( 100, 100 );
        PointF _Location = new PointF( 0, 0 );
        bool _Visible = true;
        string _DataPropertyName;

        /// <summary>
        /// ドキュメントを参照します。
        /// </summary>
        [NonSerialized, System.Xml.Serialization.XmlIgnore]
        public Document Document;

        /// <summary>
        /// レポートを参照します。
        /// </summary>
        [NonSerialized, System.Xml.Serialization.XmlIgnore]
        public Report Report;

        /// <summary>
        /// ピクチャとして描画します。
        /// </summary>
        /// <param name="pcb">PdfContentByte。</param>
        public abstract void DrawPdf( PdfContentByte pcb );

        /// <summary>
        /// データソースをセットします。
        /// </summary>
        /// <param name="source">データソース。</param>
        public abstract void SetDataSource( object source );

        /// <summary>
        /// アイテム名を取得または設定します。
        /// </summary>
        [Category( "デザイン" ), Description( "アイテムを識別するための名前を設定します。" )]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// サイズを取得または設定します。
        /// </summary>
        [Category( "配置" ), DefaultValue( typeof( SizeF ), "100, 100" ), Description( "大きさを設定します。" )]
        public SizeF Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        /// <summary>
        /// 原点からの座標を取得または設定します。
        /// </summary>
        [Category( "配置" ), DefaultValue( typeof( PointF ), "0, 0" ), Description( "左上の座標を設定します。" ),
        TypeConverter(typeof(PointFConverter))]
        public PointF Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        /// <summary>
        /// 可視設定を取得または設定します。
        /// </summary>
        [Category( "動作" ), DefaultValue( true ), Description( "表示・非表示を設定します。" )]
        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

        /// <summary>
        /// 外枠を取得します。
        /// </summary>
        [Browsable( false )]
        public RectangleF Bounds
        {
            // Built anew on each read from Location and Size, in layout coordinates (origin at the
            // top-left, y growing downward), not the PDF coordinates that GetRectangle returns.
            get { return new RectangleF( this.Location.X, this.Location.Y, this.Size.Width, this.Size.Height ); }
        }

        /// <summary>
        /// データソースのプロパティ名を取得または設定します。
        /// </summary>
        /// <value>データソースのプロパティ名。</value>
        [Category( "データ" ), Description( "バインドするデータプロパティ名です。" ), Editor( typeof( UITypeEditorDropDown ), typeof( UITypeEditor ) )]
        public string DataPropertyName
        {
            get { return _DataPropertyName; }
            set { _DataPropertyName = value; }
        }

        /// <summary>
        /// Rectangleオブジェクトを返します。
        /// </summary>
        /// <returns>Rectangleオブジェクト。</returns>
        protected virtual iTextSharp.text.Rectangle GetRectangle()
        {
            // Layout y counts down from the top margin, while PDF y counts up from the page
            // bottom. With page height 842, top margin 20, left margin 10, Location (30,50) and
            // Size (100,40): pageable is 822, y is 772 and l is 40, which gives the rectangle
            // (40,732)-(140,772). Document must be set first.
            float pageable = this.Document.PageSize.Height - this.Document.TopMargin;
            var y = pageable - Location.Y;
            float l = this.Document.LeftMargin + Location.X;
            return new iTextSharp.text.Rectangle( l, y - Size.Height, l + Size.Width, y );
        }

        /// <summary>
        /// xmlノードを読み込みます。
        /// </summary>
        /// <param name="root">ルートノード。</param>
        public void ReadXml( XmlNode root )
        {
            // Only the five known element names are applied. Other elements are ignored, and a
            // missing element leaves the property at its current value.
            foreach( XmlNode node in root.ChildNodes )
            {
                switch( node.Name )
                {
                    case "Name":
                        this.Name = node.InnerText;
                        break;
                    case "Location":
                        this.Location = ReadUtil.Point( node );
                        break;
                    case "Size":
                        this.Size = ReadUtil.Size( node );
                        break;
                    case "DataPropertyName":
                        this.DataPropertyName = node.InnerText;
                        break;
                    case "Visible":
                        this.Visible = ConvertUtil.ToBool( node.InnerText );
                        break;
                }
            }
        }

        /// <summary>
        /// xmlノードを書き込みます。
        /// </summary>
        /// <param name="root">ルートノード。</param>
        public virtual void WriteXml( XmlNode root )
        {
            XmlNode node = null;

            // Each element is created in the root's namespace without a prefix, so its Name stays
            // the bare name that ReadXml switches on. All five values are written, even when they
            // equal their defaults.
            node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "Name", root.NamespaceURI );
            node.InnerText = this.Name;
            root.AppendChild( node );

            node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "Location", root.NamespaceURI );
            // Written as a comma-separated pair, such as "30,50", which ReadUtil.Point reads back.
            node.InnerText = string.Format( "{0},{1}", this.Location.X, this.Location.Y );
            root.AppendChild( node );

            node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "Size", root.NamespaceURI );
            node.InnerText = string.Format( "{0},{1}", this.Size.Width, this.Size.Height );
            root.AppendChild( node );

            node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "DataPropertyName", root.NamespaceURI );
            node.InnerText = DataPropertyName;
            root.AppendChild( node );

            node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "Visible", root.NamespaceURI );
            // Boolean.ToString gives "True" or "False", which ReadXml passes to
            // ConvertUtil.ToBool.
            node.InnerText = this.Visible.ToString();
            root.AppendChild( node );
        }

        /// <summary>
        /// 複製を生成します。
        /// </summary>
        /// <returns>ItemBaseオブジェクト。</returns>
        public virtual object Clone()
        {
            // This base version only knows TextItem and ImageItem; for any other type it returns
            // null without copying anything. Only the five base properties are copied. Document
            // and Report stay unset until the next rendering assigns them.
            ItemBase item = null;

            if( this is TextItem )
                item = new TextItem();
            else if( this is ImageItem )
                item = new ImageItem();
            else
                return item;

            item.Name = this.Name;
            item.Size = this.Size;
            item.Location = this.Location;
            item.Visible = this.Visible;
            item.DataPropertyName = this.DataPropertyName;

            return item;
        }
    }
}
