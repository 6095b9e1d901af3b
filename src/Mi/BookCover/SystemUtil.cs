/*
 * Holds shared constants: a free-text count of five and two guide-line names.
 */
namespace Mi.BookCover
{
	/// <summary>
	/// システムで使用しているユーティリティのクラス
	/// </summary>
	internal static class SystemUtil
	{
		public const int FreeTextCount = 5;
		public const string UpperGuidName = "上ガイド線";
		public const string LowerGuidName = "下ガイド線";
	}
}
