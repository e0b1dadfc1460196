/*
 * Lets a DataGrid cell be edited through a DateTimePicker laid over the grid's TextBox, and paints
 * the stored date in short form. Edit records the source and row and shows the picker. Commit,
 * called by the grid or by the picker's Leave handler, writes the picked date back once per edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Utility.Business
{
    /// <summary>
    /// A DataGrid column that edits its cell with a DateTimePicker and shows the date part.
    /// </summary>
    public class DataGridWithDateTimePickerColumn : DataGridTextBoxColumn
    {
        private DateTimePicker _dateTimePicker = new DateTimePicker();
        private CurrencyManager _source;
        private int _rowNumber;
        private bool _isEditing;

        public DataGridWithDateTimePickerColumn()
        {
            _dateTimePicker.Format = DateTimePickerFormat.Short;
            _dateTimePicker.Visible = false;
            _dateTimePicker.Leave += new EventHandler(_dateTimePicker_Leave);
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            // Read-only or hidden cells keep the base TextBox editor.
            if (readOnly || ReadOnly || !cellIsVisible) return;
            _source = source;
            _rowNumber = rowNum;
            _isEditing = true;
            if (_dateTimePicker.Parent != TextBox.Parent) TextBox.Parent.Controls.Add(_dateTimePicker);
            _dateTimePicker.Bounds = bounds;
            object _value = GetColumnValueAtRow(source, rowNum);
            // An empty cell opens on today's date.
            _dateTimePicker.Value = (_value == null || _value == DBNull.Value) ? DateTime.Today : Convert.ToDateTime(_value);
            TextBox.Visible = false;
            _dateTimePicker.Visible = true;
            _dateTimePicker.BringToFront();
            _dateTimePicker.Focus();
        }

        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            if (_isEditing)
            {
                // Cleared before writing so that a second Commit from Leave changes nothing.
                _isEditing = false;
                // Only the date part is stored, so any time of day, whether picked or already held
                // in the cell, becomes midnight when written back.
                SetColumnValueAtRow(dataSource, rowNum, _dateTimePicker.Value.Date);
                _dateTimePicker.Visible = false;
            }
            return true;
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            object _value = GetColumnValueAtRow(source, rowNum);
            // Shows the short date of the current culture; null and DBNull draw NullText.
            string _text = (_value == null || _value == DBNull.Value) ? NullText : Convert.ToDateTime(_value).ToShortDateString();
            g.FillRectangle(backBrush, bounds);
            g.DrawString(_text, DataGridTableStyle.DataGrid.Font, foreBrush, bounds.X + 2, bounds.Y + 2);
        }

        private void _dateTimePicker_Leave(object sender, EventArgs e)
        {
            if (_isEditing && _source != null) Commit(_source, _rowNumber);
        }
    }
}
