/*
 * Reads margin, size, point and color values from XML nodes, each in either of two forms: named
 * child elements or one comma-separated text. Each reader scans the children first. If any
 * recognised child is found, it builds the result from those children, and missing ones stay zero.
 * Otherwise it splits the node's inner text on commas and reads the parts by position. Numbers are
 * parsed through ConvertUtil.
 */
using System;
using System.Drawing;
using System.Xml;
using GallaZa;

namespace GallaZa
{
	/// <summary>
	/// XMLを読み込むためのユーティリティクラス
	/// </summary>
	class ReadUtil
	{
		/// <summary>Margin構造体を取得します。</summary>
		/// <param name="node">Margin構造体のノードオブジェクト</param>
		public static MarginF Margin(XmlNode node)
		{
			bool isDetail = false;
			float left = 0;
			float right = 0;
			float top = 0;
			float bottom = 0;
			// A node holding only text still has a child, the text node named "#text", which
			// matches no case, so isDetail stays false and the comma form is used.
			if(node.HasChildNodes)
			{
				foreach(XmlNode childNode in node.ChildNodes)
				{
					switch (childNode.Name)
					{
						case "Left":
							left = ConvertUtil.ToFloat(childNode.InnerText);
							isDetail = true;
							break;
						case "Right":
							right = ConvertUtil.ToFloat(childNode.InnerText);
							isDetail = true;
							break;
						case "Top":
							top = ConvertUtil.ToFloat(childNode.InnerText);
							isDetail = true;
							break;
						case "Bottom":
							bottom = ConvertUtil.ToFloat(childNode.InnerText);
							isDetail = true;
							break;
						}
				}
			}
			if(isDetail == true)
			{
				return new MarginF(left, top, right, bottom);
			}
			string[] values = node.InnerText.Split(',');
			// The comma form passes its parts to MarginF in text order, so "1,2,3,4" becomes
			// MarginF(1, 2, 3, 4); the child form passes Left, Top, Right, Bottom in that order,
			// and fewer than four parts throws IndexOutOfRangeException.
			return new MarginF(ConvertUtil.ToFloat(values[0]), ConvertUtil.ToFloat(values[1]), ConvertUtil.ToFloat(values[2]), ConvertUtil.ToFloat(values[3]));
		}

		/// <summary>Size構造体を取得します。</summary>
		/// <param name="node">Size構造体のノードオブジェクト</param>
		public static SizeF Size(XmlNode node)
		{
			bool isDetail = false;
			float width = 0;
			float height = 0;
			if(node.HasChildNodes)
			{
				foreach(XmlNode childNode in node.ChildNodes)
				{
					switch (childNode.Name)
					{
						case "Width":
							width = ConvertUtil.ToFloat(childNode.InnerText);
							isDetail = true;
							break;
						case "Height":
							height = ConvertUtil.ToFloat(childNode.InnerText);
							isDetail = true;
							break;
						}
				}
			}
			if(isDetail == true)
			{
				return new SizeF(width, height);
			}
			string[] values = node.InnerText.Split(',');
			// For example "210,297" gives SizeF(210, 297); text with no comma throws on values[1].
			return new SizeF(ConvertUtil.ToFloat(values[0]), ConvertUtil.ToFloat(values[1]));
		}

		/// <summary>PointF構造体を取得します。</summary>
		/// <param name="node">PointF構造体のノードオブジェクト</param>
		public static PointF Point(XmlNode node)
		{
			bool isDetail = false;
			float x = 0;
			float y = 0;
			if(node.HasChildNodes)
			{
				foreach(XmlNode childNode in node.ChildNodes)
				{
					switch (childNode.Name)
					{
						// A point is read from children named Left and Top, which become X and Y.
						case "Left":
							x = ConvertUtil.ToFloat(childNode.InnerText);
							isDetail = true;
							break;
						case "Top":
							y = ConvertUtil.ToFloat(childNode.InnerText);
							isDetail = true;
							break;
						}
				}
			}
			if(isDetail == true)
			{
				return new PointF(x, y);
			}
			string[] values = node.InnerText.Split(',');
			return new PointF(ConvertUtil.ToFloat(values[0]), ConvertUtil.ToFloat(values[1]));
		}

		/// <summary>Color構造体を取得します。</summary>
		/// <param name="node">Color構造体のノードオブジェクト</param>
		public static Color Color(XmlNode node)
		{
			bool isDetail = false;
			int red = 0;
			int green = 0;
			int blue = 0;
			if(node.HasChildNodes)
			{
				foreach(XmlNode childNode in node.ChildNodes)
				{
					switch (childNode.Name)
					{
						case "Red":
							red = ConvertUtil.ToInteger(childNode.InnerText);
							isDetail = true;
							break;
						case "Green":
							green = ConvertUtil.ToInteger(childNode.InnerText);
							isDetail = true;
							break;
						case "Blue":
							blue = ConvertUtil.ToInteger(childNode.InnerText);
							isDetail = true;
							break;
						}
				}
			}
			if(isDetail == true)
			{
				// FromArgb with three arguments gives alpha 255; a missing channel counts as 0,
				// and any channel outside 0–255 makes FromArgb throw ArgumentException.
				return System.Drawing.Color.FromArgb(red, green, blue);
			}
			// Unlike the other readers, empty text is rejected here with an explicit
			// ArgumentException before any split is tried.
			if(string.IsNullOrEmpty(node.InnerText) == false)
			{
				string[] values = node.InnerText.Split(',');
				return System.Drawing.Color.FromArgb(ConvertUtil.ToInteger(values[0]), ConvertUtil.ToInteger(values[1]), ConvertUtil.ToInteger(values[2]));
			}
			throw new ArgumentException("Colorの値が無効です。");
		}
	}
}
