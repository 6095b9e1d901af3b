/*
 * Shows a property-grid drop-down listing the strings in one static list shared by every instance
 * of this editor, and returns the string the user picks. EditValue fills a ListBox from that list
 * and preselects the entry whose text equals the current value. It shows the box through the
 * editor service and closes it when the box is clicked. If no editor service is available or
 * nothing ends up selected, the original value is handed back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GallaZa.Editors
{
	/// <summary>
	/// ドロップダウン形式のエディタを定義したクラス
	/// </summary>
	public class UITypeEditorDropDown : UITypeEditor
	{
		/// <summary>コンボボックスに表示する項目</summary>
		private static List<string> _items = new List<string>();

		/// <summary>コンボボックスに表示する項目を定義します。</summary>
		/// <value>コンボボックスに表示する項目</value>
		public static List<string> Items
		{
			// The getter hands out the shared list itself, so items must be added through this
			// reference before a drop-down opens, and they then appear in every drop-down of this
			// type.
			get { return _items; }
		}

		/// <summary>ビジュアルインターフェイスエディタの編集スタイルを取得します。</summary>
		/// <param name="context"><see cref="System.ComponentModel.ITypeDescriptorContext"></see>型</param>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>編集値の表示処理を記載します。</summary>
		/// <param name="context"><see cref="System.ComponentModel.ITypeDescriptorContext"/>型</param>
		/// <param name="provider"><see cref="System.IServiceProvider"/>型のサービスプロバイダ</param>
		/// <param name="value">選択オブジェクト</param>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc != null)
            {
                using (ListBox lbox = new ListBox())
                {
                    if (UITypeEditorDropDown.Items != null)
                    {
                        lbox.Items.AddRange(UITypeEditorDropDown.Items.ToArray());
                    }
                    // Matching is by text, so any value whose ToString equals an item is
                    // preselected; a value with no matching item leaves the list unselected.
                    if (value != null && lbox.Items.Contains(value.ToString()))
                    {
                        lbox.SelectedItem = value.ToString();
                    }
                    EventHandler clickHandler = new EventHandler(
                        delegate(object sender, EventArgs e)
                        {
                            edSvc.CloseDropDown();
                        });
                    lbox.Click += clickHandler;
                    // DropDownControl returns only once the drop-down has closed, either through
                    // the click handler or by the user leaving it.
                    edSvc.DropDownControl(lbox);
                    // The handler is detached while the list box still exists, before the using
                    // block disposes it.
                    lbox.Click -= clickHandler;
                    if (lbox.SelectedItem != null)
                    {
                        // The result is the selected string, not an object of the original value's
                        // type.
                        return lbox.SelectedItem;
                    }
                    return value;
                }
            }
			return value;
		}
	}
}
