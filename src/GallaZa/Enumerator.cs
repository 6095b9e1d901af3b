using System;

namespace GallaZa
{
	/// <summary>文書のページサイズを定義します。</summary>
	[Serializable()]
	public enum PageSize
	{ 
		/// <summary>空の値を表します。</summary>
		None,
		/// <summary>パラメータで設定した値を適用します。</summary>
		Original,
		/// <summary>A5縦サイズを適用します。</summary>
		A5,
		/// <summary>A4縦サイズを適用します。</summary>
		A4,
		/// <summary>A3縦サイズを適用します。</summary>
		A3,
		/// <summary>B5縦サイズを適用します。</summary>
		B5,
		/// <summary>B4縦サイズを適用します。</summary>
		B4,
		/// <summary>B3縦サイズを適用します。</summary>
		B3,
		/// <summary>A5横サイズを適用します。</summary>
		A5Sideway,
		/// <summary>A4横サイズを適用します。</summary>
		A4Sideway,
		/// <summary>A3横サイズを適用します。</summary>
		A3Sideway,
		/// <summary>B5横サイズを適用します。</summary>
		B5Sideway,
		/// <summary>B4横サイズを適用します。</summary>
		B4Sideway,
		/// <summary>B3横サイズを適用します。</summary>
		B3Sideway
	}

	/// <summary>ReportViewerの表示モードを定義します。</summary>
	[Serializable()]
	public enum ReportType
	{ 
		/// <summary>1頁表示モード</summary>
		Single,
		/// <summary>複数頁表示モード</summary>
		Pulral
	}

	/// <summary>要素の単位を定義します。</summary>
	[Serializable()]
	public enum Unit
	{
		/// <summary>要素の単位をセンチに設定します。</summary>
		Centimeter,
		/// <summary>要素の単位をインチに設定します。</summary>
		Inch,
		/// <summary>要素の単位を72分の1インチに設定します。</summary>
		Point,
		/// <summary>要素の単位をピクセルに設定します。</summary>
		Pixel
	}

	/// <summary>アイテムを配置する方向を指定します。</summary>
	[Serializable()]
	public enum Direction
	{
		/// <summary>縦方向にアイテムを配置します。</summary>
		Vertical,
		/// <summary>横方向にアイテムを配置します。</summary>
		Horizontal
	}

	/// <summary>ImageアイテムのImageを調整するモードを定義します。</summary>
	[Serializable()]
	public enum ImageSizeMode
	{
		/// <summary>Imageアイテムのサイズに合わせてImageを表示します。</summary>
		AutoSize,
		/// <summary>Imageのサイズに合わせてImageアイテムを表示します。</summary>
		Image
	}

	/// <summary>テキストを書く方向を定義します。</summary>
	[Serializable()]
	public enum WritingDirection
	{
		/// <summary>横書きでテキストを書きます。</summary>
		Horizontal,
		/// <summary>縦書きでテキストを書きます。</summary>
		Vertical
	}
}
