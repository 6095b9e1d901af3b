/*
 * Opens a font dialog from the property grid and turns the chosen font into a ReportFont that
 * carries only the family name. The dialog is created on first use and kept on the instance, so
 * later edits reuse it. An existing ReportFont value seeds the dialog with its font name, and
 * cancelling returns the value untouched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using GallaZa;

namespace GallaZa.Editors
{
	/// <summary>
	/// フォント選択に使用するダイアログを表示するクラス
	/// </summary>
	public class UITypeEditorFont : UITypeEditor
	{
		/// <summary>フォントの選択に使用するダイアログ</summary>
		private FontDialog fontDialog;

		/// <summary>UITYpeEditorFontの新しいインスタンスの初期化</summary>
		public UITypeEditorFont() : base()
		{
		}

		/// <summary>エディタを呼び出します。</summary>
		/// <param name="context"><see cref="System.ComponentModel.ITypeDescriptorContext"/>型</param>
		/// <param name="provider"><see cref="System.IServiceProvider"/>型</param>
		/// <param name="value">オブジェクト</param>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (this.fontDialog == null)
			{
				this.fontDialog = new FontDialog();
				this.fontDialog.ShowEffects = false;
			}
			if (value is ReportFont)
			{
				ReportFont reportFont = (ReportFont)value;
				// Size and style are fixed because only the family name is read back after the
				// dialog closes.
				fontDialog.Font = new Font(reportFont.FontName, 10f, FontStyle.Regular);
			}
			if (this.fontDialog.ShowDialog() == DialogResult.OK)
			{
				return new ReportFont(this.fontDialog.Font.FontFamily.Name);
			}
			else
			{
				return value;
			}
		}

		/// <summary>ビジュアルインターフェイスエディタの編集スタイルを取得します。</summary>
		/// <param name="context"><see cref="System.ComponentModel.ITypeDescriptorContext"></see>型</param>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
