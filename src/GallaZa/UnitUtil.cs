/*
 * Converts lengths between centimetres, inches, points and pixels, and maps each unit to its short
 * text label. Centimetre–point conversions go through inches by recursive calls. Pixels assume 96
 * per inch and convert only to and from points. Any other unit pair throws ArgumentException.
 */
using System;

namespace GallaZa
{
	/// <summary>
	/// 単位を変換するためのユーティリティクラス
	/// </summary>
	public class UnitUtil
	{
		/// <summary>1インチあたりのセンチの値を表します。</summary>
		private const float IN_TO_CM = 2.54f;
		/// <summary>1インチあたりのポイントの値を表します。</summary>
		private const float PT_TO_IN = 72.0f;
		/// <summary>DPI値を表します。</summary>
		private const float DPI = 96.0f;

		/// <summary>プリンタ設定のセンチ表記を表します。</summary>
		private const string CENTI_TEXT = "cm";
		/// <summary>プリンタ設定のインチ表記を表します。</summary>
		private const string INCH_TEXT = "in";
		/// <summary>プリンタ設定のポイント表記を表します。</summary>
		private const string POINT_TEXT = "pt";
		/// <summary>プリンタ設定のピクセル表記を表します。</summary>
		private const string PIXEL_TEXT = "px";

		/// <summary>単位に関連づけられた要素情報を取得します。</summary>
		public static string GetText(Unit value)
		{
			// Any value outside the four defined units yields an empty string.
			switch (value)
			{
				case Unit.Centimeter:
					return CENTI_TEXT;
				case Unit.Inch:
					return INCH_TEXT;
				case Unit.Point:
					return POINT_TEXT;
				case Unit.Pixel:
					return PIXEL_TEXT;
				default:
					return string.Empty;
			}
		}

		/// <summary>指定の単位に変換した数値を取得します。</summary>
		/// <param name="value">変換する値</param>
		/// <param name="srcUnit">変換する単位</param>
		/// <param name="trgUnit">変換後の単位</param>
		public static float ChangeUnit(float value, Unit srcUnit, Unit trgUnit)
		{
			float result = 0f;
			if(srcUnit == trgUnit)
			{
				//単位が同じ場合
				result = value;
			}
			else if(srcUnit == Unit.Centimeter && trgUnit == Unit.Inch)
			{
				//変換元単位:cm , 変換後単位:inch
				result = value / IN_TO_CM;
			}
			else if(srcUnit == Unit.Centimeter && trgUnit == Unit.Point)
			{
				//変換元単位:cm , 変換後単位:point
				result = UnitUtil.ChangeUnit(value, Unit.Centimeter, Unit.Inch);
				// Example: 2.54 cm becomes 1 inch, then 72 points.
				result = UnitUtil.ChangeUnit(result, Unit.Inch, Unit.Point);
			}
			else if(srcUnit == Unit.Inch && trgUnit == Unit.Centimeter)
			{
				//変換元単位:inch , 変換後単位:cm
				result = value * IN_TO_CM;
			}
			else if(srcUnit == Unit.Inch && trgUnit == Unit.Point)
			{
				//変換元単位:inch , 変換後単位:point
				result = value * PT_TO_IN;
			}
			else if(srcUnit == Unit.Point && trgUnit == Unit.Centimeter)
			{
				//変換元単位:point , 変換後単位:cm
				result = UnitUtil.ChangeUnit(value, Unit.Point, Unit.Inch);
				// Example: 72 points becomes 1 inch, then 2.54 cm.
				result = UnitUtil.ChangeUnit(result, Unit.Inch, Unit.Centimeter);
			}
			else if(srcUnit == Unit.Point && trgUnit == Unit.Inch)
			{
				//変換元単位:point , 変換後単位:inch
				result = value / PT_TO_IN;
			}
			else if(srcUnit == Unit.Point && trgUnit == Unit.Pixel)
			{
				//変換元単位:point , 変換後単位:px
				result = value * (DPI / PT_TO_IN);
			}
			else if(srcUnit == Unit.Pixel && trgUnit == Unit.Point)
			{
				//変換元単位:px , 変換後単位:point
				result = value / (DPI / PT_TO_IN);
			}
			else
			{
				// Reached by every pixel pair other than point to pixel and back, such as
				// Centimeter to Pixel; the point branch scales by 96/72, so 72 pt gives 96 px.
				throw new ArgumentException("この単位の組み合わせを変換することはできません。", "srcUnit, trgUnit");
			}
			return result;
		}
	}
}
