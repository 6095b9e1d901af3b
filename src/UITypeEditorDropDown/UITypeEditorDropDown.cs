/*
 * Shows a drop-down list of the nine BookData text-field names and returns the one picked.
 * GetEditStyle reports DropDown, and EditValue fills a ListBox, then blocks inside the editor
 * service until a click closes the drop-down.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace UITypeEditorDropDown
{
    class UITypeEditorDropDown : System.Drawing.Design.UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The as cast yields null when the provider lacks this service.
            IWindowsFormsEditorService svc = provider.GetService( 
                typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (svc != null)
            {
                using (ListBox lst = new ListBox())
                {
                    lst.Items.Add("BookName");
                    lst.Items.Add("WriteName");
                    lst.Items.Add("DeveloperName");
                    lst.Items.Add("ISBNCode");
                    lst.Items.Add("FreeText1");
                    lst.Items.Add("FreeText2");
                    lst.Items.Add("FreeText3");
                    lst.Items.Add("FreeText4");
                    lst.Items.Add("FreeText5");

                    // The current value is preselected only when it matches a listed name; otherwise,
                    // and when there is no value, the list opens with nothing selected.
                    if (value != null && lst.Items.Contains(value.ToString()))
                    {
                        lst.SelectedItem = value.ToString();
                    }

                    // Closing on click makes a single click both select and commit.
                    EventHandler clickHandler = delegate(object sender, EventArgs e)
                    {
                        svc.CloseDropDown();
                    };

                    lst.Click += clickHandler;

                    // Blocks until CloseDropDown runs or the user dismisses the drop-down.
                    svc.DropDownControl(lst);

                    // Detached before the list is disposed.
                    lst.Click -= clickHandler;

                    // A dismissed drop-down with nothing selected keeps the incoming value.
                    if (lst.SelectedItem == null)
                        return value;
                    else
                        return lst.SelectedItem;
                }
            }
            // Without the service no list is shown and the value is unchanged.
            return value;
        }
    }
}
