/*
 * Builds DataGrid column styles (text, checkbox, combo box and date picker) and appends each one
 * to a DataGridTableStyle supplied by the caller, returning that same style so calls can be nested
 * or chained. Every overload creates a new column object, sets its mapping name, header text and
 * width, optionally sets read-only and alignment, and then adds it to the style. Alignment strings
 * are matched against LEFT, RIGHT and CENTER ignoring case, and any other text centres the column.
 * The combo overloads also bind the column's embedded combo box to a DataTable view and overwrite
 * the style's preferred row height with that combo's height. The order of calls fixes the order of
 * the columns.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Utility.Business
{
    /// <summary>
    /// WinForm中数据表格数据表样式
    /// </summary>
    public class DataTableStyleInWinDataGrid
    {
        /// <summary>
        /// 设置文本列
        /// (列字段名,列名称,列宽)
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetTextColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid,
            string _columnFieldName , 
            string _columnHeaderText , 
            int _columnWidth)
        {
            // A new column object is created on each call; nothing already in the style is looked
            // up or changed, so this method only ever appends.
            System.Windows.Forms.DataGridColumnStyle _dataGridColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            // MappingName must equal a column name in the bound table for this style to show that
            // field's data; for example "Price" maps to a DataTable column named Price.
            _dataGridColumn.MappingName = _columnFieldName;
            _dataGridColumn.HeaderText = _columnHeaderText;
            _dataGridColumn.Width = _columnWidth;
            // Columns appear in the order they are added to GridColumnStyles, so the sequence of
            // these calls sets the left-to-right layout.
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridColumn);
            // The caller's own style instance is returned, not a copy, so the result can be passed
            // straight into the next call.
            return _tableStyleInDataGrid;
        }
        /// <summary>
        /// 设置文本列（自定义是否只读）
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <param name="_columnIsReadOnly"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetTextColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid,
            string _columnFieldName, 
            string _columnHeaderText,
            int _columnWidth,
            bool _columnIsReadOnly)
        {
            // This matches the plain text overload, except that the caller also chooses whether
            // cells in this column can be edited.
            System.Windows.Forms.DataGridColumnStyle _dataGridColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            _dataGridColumn.MappingName = _columnFieldName;
            _dataGridColumn.HeaderText = _columnHeaderText;
            _dataGridColumn.Width = _columnWidth;
            // ReadOnly applies to this column only; other columns in the same style keep their own
            // setting.
            _dataGridColumn.ReadOnly = _columnIsReadOnly;
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridColumn);
            return _tableStyleInDataGrid;
        }
        /// <summary>
        /// 设置文本列（自定义对齐方式）
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <param name="_columnAlignment"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetTextColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid,
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth, 
            string _columnAlignment)
        {
            // The alignment variant of the text column; ReadOnly is not set here, so the column
            // keeps the default of its type.
            System.Windows.Forms.DataGridColumnStyle _dataGridColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            _dataGridColumn.MappingName = _columnFieldName;
            _dataGridColumn.HeaderText = _columnHeaderText;
            _dataGridColumn.Width = _columnWidth;
            // ToUpper makes the match ignore case, so "right", "Right" and "RIGHT" all give Right
            // alignment. A null alignment string throws here, before the column is added.
            switch (_columnAlignment.ToUpper())
            {
                case "LEFT":
                    _dataGridColumn.Alignment = HorizontalAlignment.Left;
                    break;
                case "RIGHT":
                    _dataGridColumn.Alignment = HorizontalAlignment.Right;
                    break;
                case "CENTER":
                    _dataGridColumn.Alignment = HorizontalAlignment.Center;
                    break;
                // Any string not listed, for example "middle" or an empty string, gives the same
                // Center alignment as "CENTER".
                default:
                    _dataGridColumn.Alignment = HorizontalAlignment.Center;
                    break;
            }
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridColumn);
            return _tableStyleInDataGrid;
        }
        /// <summary>
        /// 设置文本列（自定义是否只读,自定义对齐方式）
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <param name="_columnAlignment"></param>
        /// <param name="_columnIsReadOnly"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetTextColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid, 
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth, 
            string _columnAlignment,
            bool _columnIsReadOnly)
        {
            // This variant combines a caller-chosen read-only flag with text alignment, and
            // otherwise builds the column the same way.
            System.Windows.Forms.DataGridColumnStyle _dataGridColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            _dataGridColumn.MappingName = _columnFieldName;
            _dataGridColumn.HeaderText = _columnHeaderText;
            _dataGridColumn.Width = _columnWidth;
            // ReadOnly and Alignment are separate properties, so setting one before the other does
            // not change the result.
            _dataGridColumn.ReadOnly = _columnIsReadOnly;
            switch (_columnAlignment.ToUpper())
            {
                case "LEFT":
                    _dataGridColumn.Alignment = HorizontalAlignment.Left;
                    break;
                case "RIGHT":
                    _dataGridColumn.Alignment = HorizontalAlignment.Right;
                    break;
                case "CENTER":
                    _dataGridColumn.Alignment = HorizontalAlignment.Center;
                    break;
                default:
                    // As in the other overloads, any text not recognised falls back to centred.
                    _dataGridColumn.Alignment = HorizontalAlignment.Center;
                    break;
            }
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridColumn);
            return _tableStyleInDataGrid;
        }

        /// <summary>
        /// 设置组合列
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <param name="_dataSourceTableInComboBox"></param>
        /// <param name="_displayMemberNameInDataSourceTable"></param>
        /// <param name="_valueMemberNameInDataSourceTable"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetComboBoxColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid,
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth, 
            DataTable _dataSourceTableInComboBox,
            string _displayMemberNameInDataSourceTable, 
            string _valueMemberNameInDataSourceTable)
        {
            // DataGridWithComboBoxColumn is used instead of a text column; its _comboBoxInDataGrid
            // field is the combo box configured below.
            DataGridWithComboBoxColumn _dataGridWithComboBoxColumn = new DataGridWithComboBoxColumn();
            _dataGridWithComboBoxColumn.MappingName = _columnFieldName;
            _dataGridWithComboBoxColumn.HeaderText = _columnHeaderText;
            _dataGridWithComboBoxColumn.Width = _columnWidth;
            // The embedded combo lists the rows of the table's DefaultView, so a filter applied to
            // that view limits the choices. DisplayMember names the column that is shown, and
            // ValueMember names the column that supplies each item's value.
            _dataGridWithComboBoxColumn._comboBoxInDataGrid.DataSource = _dataSourceTableInComboBox.DefaultView;
            _dataGridWithComboBoxColumn._comboBoxInDataGrid.DisplayMember = _displayMemberNameInDataSourceTable;
            _dataGridWithComboBoxColumn._comboBoxInDataGrid.ValueMember = _valueMemberNameInDataSourceTable;
            // This overload always leaves the column editable, whatever the table style's own
            // read-only setting is.
            _dataGridWithComboBoxColumn.ReadOnly = false;
            // PreferredRowHeight belongs to the whole table style, so every row takes the combo's
            // height. When several combo columns are added, the last one added sets the value.
            _tableStyleInDataGrid.PreferredRowHeight = _dataGridWithComboBoxColumn._comboBoxInDataGrid.Height;
            // The combo column is added only after its combo box is bound, so it is complete when
            // it joins the style.
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridWithComboBoxColumn);
            return _tableStyleInDataGrid;
        }
        /// <summary>
        /// 设置组合列（自定义是否只读）
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <param name="_columnIsReadOnly"></param>
        /// <param name="_dataSourceTableInComboBox"></param>
        /// <param name="_displayMemberNameInDataSourceTable"></param>
        /// <param name="_valueMemberNameInDataSourceTable"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetComboBoxColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid,
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth, 
            bool _columnIsReadOnly,
            DataTable _dataSourceTableInComboBox, 
            string _displayMemberNameInDataSourceTable, 
            string _valueMemberNameInDataSourceTable)
        {
            // This matches the previous combo overload, except that the read-only flag is the
            // caller's choice.
            DataGridWithComboBoxColumn _dataGridWithComboBoxColumn = new DataGridWithComboBoxColumn();
            _dataGridWithComboBoxColumn.MappingName = _columnFieldName;
            _dataGridWithComboBoxColumn.HeaderText = _columnHeaderText;
            _dataGridWithComboBoxColumn.Width = _columnWidth;
            _dataGridWithComboBoxColumn._comboBoxInDataGrid.DataSource = _dataSourceTableInComboBox.DefaultView;
            _dataGridWithComboBoxColumn._comboBoxInDataGrid.DisplayMember = _displayMemberNameInDataSourceTable;
            _dataGridWithComboBoxColumn._comboBoxInDataGrid.ValueMember = _valueMemberNameInDataSourceTable;
            // When this is true, the combo column cannot be edited, although its combo box is
            // still bound to the data source.
            _dataGridWithComboBoxColumn.ReadOnly = _columnIsReadOnly;
            // The row height is overwritten here as well, so a later combo column added with a
            // different height will replace it.
            _tableStyleInDataGrid.PreferredRowHeight = _dataGridWithComboBoxColumn._comboBoxInDataGrid.Height;
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridWithComboBoxColumn);
            return _tableStyleInDataGrid;
        }
        /// <summary>
        /// 设置组合列（自定义对齐方式）
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <param name="_columnAlignment"></param>
        /// <param name="_dataSourceTableInComboBox"></param>
        /// <param name="_displayMemberNameInDataSourceTable"></param>
        /// <param name="_valueMemberNameInDataSourceTable"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetComboBoxColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid,
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth, 
            string _columnAlignment,
            DataTable _dataSourceTableInComboBox, 
            string _displayMemberNameInDataSourceTable, 
            string _valueMemberNameInDataSourceTable)
        {
            // The alignment variant of the combo column; the read-only flag is fixed to false
            // further down.
            DataGridWithComboBoxColumn _dataGridWithComboBoxColumn = new DataGridWithComboBoxColumn();
            _dataGridWithComboBoxColumn.MappingName = _columnFieldName;
            _dataGridWithComboBoxColumn.HeaderText = _columnHeaderText;
            _dataGridWithComboBoxColumn.Width = _columnWidth;
            // The alignment string is matched the same way as for text columns: case is ignored
            // and anything not recognised centres the column.
            switch (_columnAlignment.ToUpper())
            {
                case "LEFT":
                    _dataGridWithComboBoxColumn.Alignment = HorizontalAlignment.Left;
                    break;
                case "RIGHT":
                    _dataGridWithComboBoxColumn.Alignment = HorizontalAlignment.Right;
                    break;
                case "CENTER":
                    _dataGridWithComboBoxColumn.Alignment = HorizontalAlignment.Center;
                    break;
                default:
                    _dataGridWithComboBoxColumn.Alignment = HorizontalAlignment.Center;
                    break;
            }
            // The data source is bound after alignment is set; the two steps do not depend on each
            // other.
            _dataGridWithComboBoxColumn._comboBoxInDataGrid.DataSource = _dataSourceTableInComboBox.DefaultView;
            _dataGridWithComboBoxColumn._comboBoxInDataGrid.DisplayMember = _displayMemberNameInDataSourceTable;
            _dataGridWithComboBoxColumn._comboBoxInDataGrid.ValueMember = _valueMemberNameInDataSourceTable;
            // As in the first combo overload, the column is always left editable here.
            _dataGridWithComboBoxColumn.ReadOnly = false;
            // Each combo overload resets the shared row height, so the value from the last call is
            // the one that takes effect.
            _tableStyleInDataGrid.PreferredRowHeight = _dataGridWithComboBoxColumn._comboBoxInDataGrid.Height;
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridWithComboBoxColumn);
            return _tableStyleInDataGrid;
        }
        /// <summary>
        /// 设置组合列（自定义是否只读,对齐方式）
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <param name="_columnAlignment"></param>
        /// <param name="_columnIsReadOnly"></param>
        /// <param name="_dataSourceTableInComboBox"></param>
        /// <param name="_displayMemberNameInDataSourceTable"></param>
        /// <param name="_valueMemberNameInDataSourceTable"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetComboBoxColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid,
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth, 
            string _columnAlignment,
            bool _columnIsReadOnly, 
            DataTable _dataSourceTableInComboBox, 
            string _displayMemberNameInDataSourceTable, 
            string _valueMemberNameInDataSourceTable)
        {
            // This combo variant lets the caller set both alignment and the read-only flag, and
            // otherwise builds the column like the others.
            DataGridWithComboBoxColumn _dataGridWithComboBoxColumn = new DataGridWithComboBoxColumn();
            _dataGridWithComboBoxColumn.MappingName = _columnFieldName;
            _dataGridWithComboBoxColumn.HeaderText = _columnHeaderText;
            _dataGridWithComboBoxColumn.Width = _columnWidth;
            // For example, "Left" gives Left alignment and "justify" falls through to Center.
            switch (_columnAlignment.ToUpper())
            {
                case "LEFT":
                    _dataGridWithComboBoxColumn.Alignment = HorizontalAlignment.Left;
                    break;
                case "RIGHT":
                    _dataGridWithComboBoxColumn.Alignment = HorizontalAlignment.Right;
                    break;
                case "CENTER":
                    _dataGridWithComboBoxColumn.Alignment = HorizontalAlignment.Center;
                    break;
                default:
                    _dataGridWithComboBoxColumn.Alignment = HorizontalAlignment.Center;
                    break;
            }
            _dataGridWithComboBoxColumn._comboBoxInDataGrid.DataSource = _dataSourceTableInComboBox.DefaultView;
            _dataGridWithComboBoxColumn._comboBoxInDataGrid.DisplayMember = _displayMemberNameInDataSourceTable;
            _dataGridWithComboBoxColumn._comboBoxInDataGrid.ValueMember = _valueMemberNameInDataSourceTable;
            // The caller's flag is applied after binding, so a read-only combo column still shows
            // the display text for each value.
            _dataGridWithComboBoxColumn.ReadOnly = _columnIsReadOnly;
            // With two combo columns whose combo heights are 21 and 24, the height of whichever
            // was added last is the one kept.
            _tableStyleInDataGrid.PreferredRowHeight = _dataGridWithComboBoxColumn._comboBoxInDataGrid.Height;
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridWithComboBoxColumn);
            return _tableStyleInDataGrid;
        }

        /// <summary>
        /// 设置布尔列
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetBoolColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid,
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth)
        {
            // DataGridBoolColumn draws a check box, so the mapped field is expected to hold
            // boolean values.
            System.Windows.Forms.DataGridColumnStyle _dataGridColumn = new System.Windows.Forms.DataGridBoolColumn();
            _dataGridColumn.MappingName = _columnFieldName;
            _dataGridColumn.HeaderText = _columnHeaderText;
            _dataGridColumn.Width = _columnWidth;
            // Unlike the combo overloads, the check box column leaves the style's preferred row
            // height unchanged.
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridColumn);
            return _tableStyleInDataGrid;
        }
        /// <summary>
        /// 设置布尔列（自定义是否只读）
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <param name="_columnIsReadOnly"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetBoolColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid,
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth, 
            bool _columnIsReadOnly)
        {
            // This matches the first check box overload, except that the caller also decides
            // whether the box can be toggled.
            System.Windows.Forms.DataGridColumnStyle _dataGridColumn = new System.Windows.Forms.DataGridBoolColumn();
            _dataGridColumn.MappingName = _columnFieldName;
            _dataGridColumn.HeaderText = _columnHeaderText;
            _dataGridColumn.Width = _columnWidth;
            // When this is true, the check box is shown but cannot be changed in this column.
            _dataGridColumn.ReadOnly = _columnIsReadOnly;
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridColumn);
            return _tableStyleInDataGrid;
        }
        /// <summary>
        /// 设置布尔列（自定义对齐方式）
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <param name="_columnAlignment"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetBoolColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid, 
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth, 
            string _columnAlignment)
        {
            // The alignment variant of the check box column; the read-only flag is left at its
            // default.
            System.Windows.Forms.DataGridColumnStyle _dataGridColumn = new System.Windows.Forms.DataGridBoolColumn();
            _dataGridColumn.MappingName = _columnFieldName;
            _dataGridColumn.HeaderText = _columnHeaderText;
            _dataGridColumn.Width = _columnWidth;
            // A null string throws here because ToUpper is called on it; strings that are not
            // recognised centre the column.
            switch (_columnAlignment.ToUpper())
            {
                case "LEFT":
                    _dataGridColumn.Alignment = HorizontalAlignment.Left;
                    break;
                case "RIGHT":
                    _dataGridColumn.Alignment = HorizontalAlignment.Right;
                    break;
                case "CENTER":
                    _dataGridColumn.Alignment = HorizontalAlignment.Center;
                    break;
                default:
                    _dataGridColumn.Alignment = HorizontalAlignment.Center;
                    break;
            }
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridColumn);
            return _tableStyleInDataGrid;
        }
        /// <summary>
        /// 设置布尔列（自定义是否只读,对齐方式）
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <param name="_columnAlignment"></param>
        /// <param name="_columnIsReadOnly"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetBoolColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid,
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth, 
            string _columnAlignment,
            bool _columnIsReadOnly)
        {
            // This check box variant takes both alignment and a read-only flag.
            System.Windows.Forms.DataGridColumnStyle _dataGridColumn = new System.Windows.Forms.DataGridBoolColumn();
            _dataGridColumn.MappingName = _columnFieldName;
            _dataGridColumn.HeaderText = _columnHeaderText;
            _dataGridColumn.Width = _columnWidth;
            _dataGridColumn.ReadOnly = _columnIsReadOnly;
            // The same LEFT, RIGHT and CENTER matching as the other overloads, with Center as the
            // fallback.
            switch (_columnAlignment.ToUpper())
            {
                case "LEFT":
                    _dataGridColumn.Alignment = HorizontalAlignment.Left;
                    break;
                case "RIGHT":
                    _dataGridColumn.Alignment = HorizontalAlignment.Right;
                    break;
                case "CENTER":
                    _dataGridColumn.Alignment = HorizontalAlignment.Center;
                    break;
                default:
                    _dataGridColumn.Alignment = HorizontalAlignment.Center;
                    break;
            }
            // The finished check box column is added at the end of the style's existing columns.
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridColumn);
            return _tableStyleInDataGrid;
        }
        /// <summary>
        /// 设置DateTimePicker列
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetDateTimePickerColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid, 
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth)
        {
            // DataGridWithDateTimePickerColumn is used for date fields; this method sets only
            // mapping, header and width on it.
            DataGridWithDateTimePickerColumn _dataGridColumn = new DataGridWithDateTimePickerColumn();
            _dataGridColumn.MappingName = _columnFieldName;
            _dataGridColumn.HeaderText = _columnHeaderText;
            _dataGridColumn.Width = _columnWidth;
            // No row height is set for date columns, so the style keeps whatever height an earlier
            // call or the caller set.
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridColumn);
            return _tableStyleInDataGrid;
        }
        /// <summary>
        /// 设置DateTimePicker列（自定义是否只读）
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <param name="_columnIsReadOnly"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetDateTimePickerColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid,
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth, 
            bool _columnIsReadOnly)
        {
            // This matches the first date overload, except that the caller also controls whether
            // cells can be edited.
            DataGridWithDateTimePickerColumn _dataGridColumn = new DataGridWithDateTimePickerColumn();
            _dataGridColumn.MappingName = _columnFieldName;
            _dataGridColumn.HeaderText = _columnHeaderText;
            _dataGridColumn.Width = _columnWidth;
            // When this is true, the date column cannot be edited, while other columns keep their
            // own setting.
            _dataGridColumn.ReadOnly = _columnIsReadOnly;
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridColumn);
            return _tableStyleInDataGrid;
        }
        /// <summary>
        /// 设置DateTimePicker列（自定义对齐方式）
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <param name="_columnAlignment"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetDateTimePickerColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid, 
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth, 
            string _columnAlignment)
        {
            // The alignment variant of the date column; the read-only flag is not touched.
            DataGridWithDateTimePickerColumn _dataGridColumn = new DataGridWithDateTimePickerColumn();
            _dataGridColumn.MappingName = _columnFieldName;
            _dataGridColumn.HeaderText = _columnHeaderText;
            _dataGridColumn.Width = _columnWidth;
            // The alignment string is matched ignoring case, so "CENTER", "center" or an unknown
            // value all centre the column.
            switch (_columnAlignment.ToUpper())
            {
                case "LEFT":
                    _dataGridColumn.Alignment = HorizontalAlignment.Left;
                    break;
                case "RIGHT":
                    _dataGridColumn.Alignment = HorizontalAlignment.Right;
                    break;
                case "CENTER":
                    _dataGridColumn.Alignment = HorizontalAlignment.Center;
                    break;
                default:
                    _dataGridColumn.Alignment = HorizontalAlignment.Center;
                    break;
            }
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridColumn);
            return _tableStyleInDataGrid;
        }
        /// <summary>
        /// 设置DateTimePicker列（自定义对齐方式,是否只读）
        /// </summary>
        /// <param name="_tableStyleInDataGrid"></param>
        /// <param name="_columnFieldName"></param>
        /// <param name="_columnHeaderText"></param>
        /// <param name="_columnWidth"></param>
        /// <param name="_columnAlignment"></param>
        /// <param name="_columnIsReadOnly"></param>
        /// <returns></returns>
        public static System.Windows.Forms.DataGridTableStyle _SetDateTimePickerColumnStyle(
            DataGridTableStyle _tableStyleInDataGrid,
            string _columnFieldName, 
            string _columnHeaderText, 
            int _columnWidth, 
            string _columnAlignment, 
            bool _columnIsReadOnly)
        {
            // This date variant takes both alignment and a read-only flag, and its steps run in
            // the same order as in the text and check box variants.
            DataGridWithDateTimePickerColumn _dataGridColumn = new DataGridWithDateTimePickerColumn();
            _dataGridColumn.MappingName = _columnFieldName;
            _dataGridColumn.HeaderText = _columnHeaderText;
            _dataGridColumn.Width = _columnWidth;
            // The read-only flag is set before alignment; because the two properties are
            // independent, the order has no effect.
            _dataGridColumn.ReadOnly = _columnIsReadOnly;
            switch (_columnAlignment.ToUpper())
            {
                case "LEFT":
                    _dataGridColumn.Alignment = HorizontalAlignment.Left;
                    break;
                case "RIGHT":
                    _dataGridColumn.Alignment = HorizontalAlignment.Right;
                    break;
                case "CENTER":
                    _dataGridColumn.Alignment = HorizontalAlignment.Center;
                    break;
                default:
                    _dataGridColumn.Alignment = HorizontalAlignment.Center;
                    break;
            }
            _tableStyleInDataGrid.GridColumnStyles.Add(_dataGridColumn);
            // Like every method here, it returns the same table style it was given, so calls can
            // be nested to add several columns in one expression.
            return _tableStyleInDataGrid;
        }
    }
}
