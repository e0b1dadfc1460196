/*
 * Binds a DataTable to a WinForms ComboBox and selects the item whose value equals a given
 * integer. The selection routine reads SelectedValue, so it expects the binding made by the first
 * method, with a ValueMember whose values convert to Int32.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace Utility.Business
{
    /// <summary>
    /// 设置表到ComboBox编辑栏
    /// </summary>
    public class DataTableSetWinComboBox : DataGridTextBoxColumn
    {
        /// <summary>
        /// 设置表到ComboBox编辑框(只能单个设置)
        /// </summary>
        /// <param name="_inWindowsComboBox">Windows的ComboBox对象</param>
        /// <param name="_dataSourceTable">数据源表</param>
        /// <param name="_displayMemberNameInTable">显示成员名称</param>
        /// <param name="_valueMemberNameInTable">值成员名称</param>
        public static void _SetComboBoxInWindows(ComboBox _inWindowsComboBox, DataTable _dataSourceTable, string _displayMemberNameInTable, string _valueMemberNameInTable)
        {
            // The combo box binds to the table's DefaultView rather than the table, so sorting or
            // filtering that view changes which items are listed.
            _inWindowsComboBox.DataSource = _dataSourceTable.DefaultView;
            _inWindowsComboBox.DisplayMember = _displayMemberNameInTable;
            _inWindowsComboBox.ValueMember = _valueMemberNameInTable;
        }
        /// <summary>
        /// 设置ComboBox编辑框的选中项
        /// </summary>
        /// <param name="_inWindowsComboBox">Window的ComboBox对象</param>
        /// <param name="_comboBoxSelectedValue">选中项(值)</param>
        public static void _SetComboBoxSeletedIndex(ComboBox _inWindowsComboBox, int _comboBoxSelectedValue)
        {
            bool flag = false;
            for (int i = 0; i < _inWindowsComboBox.Items.Count; i++)
            {
                // Each item is made current in turn so that SelectedValue can be read for it; any
                // SelectedIndexChanged handlers run once per step.
                _inWindowsComboBox.SelectedIndex = i;
                // The value goes through its string form before conversion, so it must parse as an
                // Int32; for example "7" matches 7.
                if (Convert.ToInt32(_inWindowsComboBox.SelectedValue.ToString()) == _comboBoxSelectedValue)
                {
                    flag = true;
                    break;
                }
            }
            // If no item matched, the loop has left the last item selected, so this resets the
            // selection to the first item; an empty list is left unchanged.
            if ((!flag) && (_inWindowsComboBox.Items.Count > 0))
            {
                _inWindowsComboBox.SelectedIndex = 0;
            }
        }
    }
}
