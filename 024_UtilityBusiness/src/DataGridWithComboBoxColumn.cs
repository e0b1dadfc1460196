/*
 * Lets a DataGrid cell be edited through a drop-down list laid over it, and paints the list's
 * display text instead of the raw stored value. Edit remembers the source and row, hides the
 * grid's own TextBox and shows the combo box in its place. Commit writes the selected value back
 * to that row, and leaving the combo box calls Commit itself. Paint maps each stored value to an
 * item's text through _DisplayText and _ItemValue, so the list needs its items before the grid
 * draws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Utility.Business
{
    /// <summary>
    /// A DataGrid column that edits its cell with a drop-down list (_comboBoxInDataGrid, bound by
    /// the caller) and shows the list's display text for the stored value.
    /// </summary>
    public class DataGridWithComboBoxColumn : DataGridTextBoxColumn
    {
        /// <summary>
        /// Public so the caller can set its DataSource, DisplayMember and ValueMember; the column
        /// itself only reads SelectedValue and the items.
        /// </summary>
        public ComboBox _comboBoxInDataGrid = new ComboBox();
        private CurrencyManager _source;
        private int _rowNumber;
        private bool _isEditing;

        public DataGridWithComboBoxColumn()
        {
            _comboBoxInDataGrid.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboBoxInDataGrid.Visible = false;
            _comboBoxInDataGrid.Leave += new EventHandler(_comboBoxInDataGrid_Leave);
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            // A read-only or hidden cell keeps the TextBox editing that base.Edit has already set
            // up.
            if (readOnly || ReadOnly || !cellIsVisible) return;
            _source = source;
            _rowNumber = rowNum;
            _isEditing = true;
            // The combo box joins the grid's controls only on the first edit; later edits just
            // move it to the new bounds.
            if (_comboBoxInDataGrid.Parent != TextBox.Parent) TextBox.Parent.Controls.Add(_comboBoxInDataGrid);
            _comboBoxInDataGrid.Bounds = bounds;
            object _value = GetColumnValueAtRow(source, rowNum);
            // A null or DBNull cell leaves the current selection as it is.
            if (_value != null && _value != DBNull.Value) _comboBoxInDataGrid.SelectedValue = _value;
            TextBox.Visible = false;
            _comboBoxInDataGrid.Visible = true;
            _comboBoxInDataGrid.BringToFront();
            _comboBoxInDataGrid.Focus();
        }

        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            if (_isEditing)
            {
                // Cleared before writing so that the Leave handler, which also calls Commit,
                // writes nothing a second time for the same edit.
                _isEditing = false;
                if (_comboBoxInDataGrid.SelectedValue != null) SetColumnValueAtRow(dataSource, rowNum, _comboBoxInDataGrid.SelectedValue);
                _comboBoxInDataGrid.Visible = false;
            }
            return true;
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            object _value = GetColumnValueAtRow(source, rowNum);
            string _text = _DisplayText(_value);
            g.FillRectangle(backBrush, bounds);
            g.DrawString(_text, DataGridTableStyle.DataGrid.Font, foreBrush, bounds.X + 2, bounds.Y + 2);
        }

        private string _DisplayText(object _value)
        {
            // Items are matched as strings. A stored 3 and an item whose value member reads 3 both
            // give "3", so that item's text is drawn; with no matching item, the raw "3" is drawn.
            if (_value == null || _value == DBNull.Value) return NullText;
            foreach (object _item in _comboBoxInDataGrid.Items)
            {
                if (_comboBoxInDataGrid.GetItemText(_item) != null && _ItemValue(_item).Equals(_value.ToString()))
                    return _comboBoxInDataGrid.GetItemText(_item);
            }
            return _value.ToString();
        }

        private string _ItemValue(object _item)
        {
            if (string.IsNullOrEmpty(_comboBoxInDataGrid.ValueMember)) return _comboBoxInDataGrid.GetItemText(_item);
            System.ComponentModel.PropertyDescriptor _property = System.ComponentModel.TypeDescriptor.GetProperties(_item).Find(_comboBoxInDataGrid.ValueMember, true);
            return _property == null ? "" : Convert.ToString(_property.GetValue(_item));
        }

        private void _comboBoxInDataGrid_Leave(object sender, EventArgs e)
        {
            if (_isEditing && _source != null) Commit(_source, _rowNumber);
        }
    }
}
