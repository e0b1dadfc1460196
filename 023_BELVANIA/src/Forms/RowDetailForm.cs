/*
 * A generic add/edit dialog. The constructor builds one label and text box per column name, and on
 * Load the box texts are copied from the caller's row when editing. OK reads the table's column
 * types from a zero-row query and converts each box to its type. It then runs either an insert
 * that returns SCOPE_IDENTITY or an update by the key column, stores the returned value in Key,
 * and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    /// <summary>
    /// The plain add/edit dialog of one row of a console table, shared by the small detail forms: one
    /// labelled box per edited column, filled from the row the caller passes; OK inserts a new row or
    /// updates the row by its key column, with the values converted to the column types of the table.
    /// Fields listed as defaults are taken over from the caller's row on insert without being shown.
    /// </summary>
    public class RowDetailForm : Form
    {
        private readonly string table;
        private readonly string keyColumn;
        /// <summary>
        /// The caller's row supplies the box texts when editing, the default values on insert and
        /// the key on update.
        /// </summary>
        private DataRow row;
        private bool isNew;
        /// <summary>
        /// These columns get no box; their values are copied from row on insert only.
        /// </summary>
        private readonly string[] defaults;
        /// <summary>
        /// Boxes are keyed by column name, and each name must be a column of the table because OK
        /// looks up its type in the schema by that name.
        /// </summary>
        private readonly Dictionary<string, TextBox> boxes = new Dictionary<string, TextBox>();
        protected readonly Button btnOK = new Button();
        protected readonly Button btnCancel = new Button();

        /// <summary>The key of the row after OK (for a new row, the identity the insert gave).</summary>
        public object Key { get; private set; }

        public RowDetailForm(string table, string keyColumn, DataRow row, bool isNew, string[] columns, params string[] defaults)
        {
            this.table = table;
            this.keyColumn = keyColumn;
            this.row = row;
            // A null row always means insert mode, so edit mode always has a row to read.
            this.isNew = isNew || row == null;
            this.defaults = defaults;
            this.Name = GetType().Name;
            this.Text = table;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = this.MinimizeBox = false;
            // Each column takes 30 pixels: with three columns top ends at 102, so the buttons sit
            // at y 110 and the client area is 390 by 152.
            int top = 12;
            foreach (string col in columns)
            {
                Label lbl = new Label();
                lbl.Name = "lbl" + col;
                lbl.Text = col;
                lbl.SetBounds(12, top + 3, 140, 20);
                TextBox box = new TextBox();
                box.Name = "txt" + col;
                box.SetBounds(156, top, 220, 22);
                // A repeated column name replaces the earlier box in the dictionary, though both
                // boxes are added to the form.
                boxes[col] = box;
                Controls.Add(lbl);
                Controls.Add(box);
                top += 30;
            }
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.SetBounds(196, top + 8, 85, 28);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(291, top + 8, 85, 28);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(390, top + 50);
            this.Load += delegate
            {
                // In edit mode a box is filled only when its column exists in the row and is not
                // null; the other boxes stay empty.
                if (!this.isNew)
                    foreach (KeyValuePair<string, TextBox> b in boxes)
                        if (row.Table.Columns.Contains(b.Key) && row[b.Key] != DBNull.Value) b.Value.Text = Convert.ToString(row[b.Key]);
                Language.Set(this);
            };
        }

        /// <summary>The row edited; set before the form is shown, a row makes the dialog edit it.</summary>
        protected DataRow Row
        {
            get { return row; }
            // Setting null switches the dialog to insert mode and any row switches it to edit
            // mode, overriding the isNew passed to the constructor.
            set { row = value; isNew = value == null; }
        }

        /// <summary>The text of a column's box.</summary>
        public string this[string column]
        {
            // A column with no box throws KeyNotFoundException.
            get { return boxes[column].Text; }
            set { boxes[column].Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SqlServer sql = new SqlServer();
            if (!sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                App.Info(sql.Error);
                return;
            }
            // Top 0 returns no rows, only the column types, which are used both to convert the
            // texts and to type each parameter.
            DataTable schema = sql.GetTable(string.Format("Select Top 0 * From [dbo].[{0}]", table));
            List<string> cols = new List<string>(boxes.Keys);
            Dictionary<string, object> values = new Dictionary<string, object>();
            try
            {
                foreach (string col in cols)
                    values[col] = ToValue(schema.Columns[col].DataType, boxes[col].Text.Trim());
                // Defaults are added only on insert with a row, and they keep the row's values
                // without conversion.
                if (isNew && row != null)
                    foreach (string col in defaults)
                        if (row.Table.Columns.Contains(col)) { cols.Add(col); values[col] = row[col]; }
            }
            catch (FormatException)
            {
                App.Info(Language.Get("InvalidValue", "Invalid value."));
                return;
            }
            if (isNew)
            {
                // With columns Name and Price this reads Insert Into [dbo].[T]([Name],[Price])
                // Values (@Name,@Price); Select SCOPE_IDENTITY(), so GetValue returns the new
                // identity.
                sql.CmdText = string.Format("Insert Into [dbo].[{0}]([{1}]) Values (@{2}); Select SCOPE_IDENTITY()", table,
                    string.Join("],[", cols.ToArray()), string.Join(",@", cols.ToArray()));
            }
            else
            {
                List<string> sets = cols.ConvertAll(c => string.Format("[{0}]=@{0}", c));
                // The trailing Select @Key makes GetValue return the row's key, just as an insert
                // returns its new identity.
                sql.CmdText = string.Format("Update [dbo].[{0}] Set {1} Where [{2}]=@Key; Select @Key", table, string.Join(",", sets.ToArray()), keyColumn);
                // @Key is typed Int when the schema's key column is int and NVarchar otherwise.
                sql.Param("@Key", row[keyColumn], schema.Columns[keyColumn] != null && schema.Columns[keyColumn].DataType == typeof(int) ? SqlServer.DbType.Int : SqlServer.DbType.NVarchar);
            }
            // Each parameter's type comes from the schema column through TypeOf.
            foreach (string col in cols)
                sql.Param("@" + col, values[col], TypeOf(schema.Columns[col].DataType));
            Key = sql.GetValue();
            // The dialog closes with OK only when sql.Error is empty; otherwise the error is shown
            // and the user can correct the values.
            if (sql.Error != null && sql.Error.Length > 0)
            {
                App.Info(sql.Error);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private static object ToValue(Type type, string text)
        {
            // An empty box becomes DBNull for every type except string, which keeps the empty
            // string.
            if (text.Length == 0 && type != typeof(string)) return DBNull.Value;
            // Only "1" and "true" in any case give true; any other text, "yes" included, gives
            // false.
            if (type == typeof(bool)) return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            // Guid text is passed on as text without being parsed.
            if (type == typeof(string) || type == typeof(Guid)) return text;
            // Convert.ChangeType parses with the current culture, for example "12.5" into a
            // decimal column.
            return Convert.ChangeType(text, type);
        }

        /// <summary>
        /// Maps a column's CLR type to a parameter type; anything not listed, including string and
        /// Guid, is sent as NVarchar.
        /// </summary>
        private static SqlServer.DbType TypeOf(Type type)
        {
            if (type == typeof(int) || type == typeof(short) || type == typeof(byte)) return SqlServer.DbType.Int;
            if (type == typeof(long)) return SqlServer.DbType.BigInt;
            if (type == typeof(bool)) return SqlServer.DbType.Bit;
            if (type == typeof(decimal)) return SqlServer.DbType.Decimal;
            if (type == typeof(double) || type == typeof(float)) return SqlServer.DbType.Float;
            if (type == typeof(DateTime)) return SqlServer.DbType.DateTime;
            return SqlServer.DbType.NVarchar;
        }
    }
}
