/*
 * A borderless dialog that shows tables as a paged grid of buttons and lets the user toggle any
 * number of them into a selection, read back through SelectTables after OK. On load, Init fetches
 * reservation orders from the console terminal's database when it is reachable, takes the
 * floorplan's table list and sorts it by Id, then ShowTable lays out the first page. ShowTable and
 * the two paging buttons share the _Index and _Prov cursor, and _IsHasOrder decides which tables
 * get buttons. OrderTime and IsHasOrder must be set before the form loads, because the first
 * ShowTable reads them.
 */
namespace BELVANIA
{
    using BELVANIA.Business;
    using BELVANIA.Data;
    using BELVANIA.ValnoLor;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmSelectTables : Form
    {
        private Button btnMove;
        private Label lblTableName;
        private Panel pnlTable;
        private Button btnUp;
        private Button btnDown;
        private Button btnCancel;
        /// <summary>
        /// Defaults to this moment one day earlier; ReserveTable marks orders whose time lies
        /// within the configured interval of this value.
        /// </summary>
        private DateTime _OrderTime = DateTime.Now.AddDays(-1.0);
        private bool _IsSelectMore = false;
        /// <summary>
        /// 0 shows every table, 1 only tables with no entry in the used-table map, 2 only tables
        /// with one; any other value shows no buttons.
        /// </summary>
        private int _IsHasOrder = 0;
        /// <summary>
        /// The constructor overload stores the caller's list itself, so clicks add to and remove
        /// from that same list.
        /// </summary>
        private List<Table> _SelectTables = new List<Table>();
        /// <summary>
        /// A page holds _Cols × _Rows = 60 buttons.
        /// </summary>
        private int _Cols = 10;
        private int _Rows = 6;
        /// <summary>
        /// Position in TableList where the next page starts scanning; ShowTable moves it past every
        /// table it examines, shown or skipped.
        /// </summary>
        private int _Index = 0;
        /// <summary>
        /// Value of _Index at the start of the page currently on screen.
        /// </summary>
        private int _Prov = 0;
        /// <summary>
        /// Init replaces this with frmValnoLor.FloorplanUsedTable and sorts that list in place.
        /// </summary>
        private List<Table> TableList = new List<Table>();
        /// <summary>
        /// Stays null when no terminal connection is made; ReserveTable then returns an empty map.
        /// </summary>
        private DataTable dtOrders = null;
        private System.ComponentModel.IContainer components = null;

        public FrmSelectTables()
        {
            this.InitializeComponent();
        }

        public FrmSelectTables(List<Table> Tables)
        {
            this.InitializeComponent();
            this._SelectTables = Tables;
        }

        private void btn_Click(object sender, EventArgs e)
        {
            Button button = (Button) sender;
            Table tag = (Table) button.Tag;
            // A table counts as selected if it is in the list by Equals or shares an Id with an
            // entry.
            if (this.CheckTable(tag))
            {
                button.BackColor = Color.Empty;
                button.ForeColor = Color.Black;
                // Removes every entry with this Id, so duplicates from a preset list are all
                // cleared.
                this._SelectTables.RemoveAll(t => t.Id == tag.Id);
            }
            else
            {
                button.BackColor = Color.OrangeRed;
                button.ForeColor = Color.White;
                this._SelectTables.Add(tag);
            }
        }

        /// <summary>
        /// Colours a table button in btn_Click's colours: a selected table is focused and shown
        /// white on orange-red, any other in the default colours.
        /// </summary>
        private void ShowSelection(Button button)
        {
            if (this.CheckTable((Table) button.Tag))
            {
                button.Focus();
                button.Select();
                button.BackColor = Color.OrangeRed;
                button.ForeColor = Color.White;
            }
            else
            {
                button.BackColor = Color.Empty;
                button.ForeColor = Color.Black;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // On a modal form this closes the dialog with Cancel.
            base.DialogResult = DialogResult.Cancel;
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // _Index is left where the last page stopped, so ShowTable simply continues from
            // there.
            this.ShowTable();
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Steps back 60 entries from the current page start, e.g. a page starting at 60 goes
            // back to 0. Because filtered modes skip entries, the new start counts entries, not
            // buttons shown.
            this._Index = this._Prov - (this._Rows * this._Cols);
            if (this._Index < 0)
            {
                this._Index = 0;
            }
            this.ShowTable();
        }

        /// <summary>
        /// The first check uses List.Contains (Equals); the loop then matches by Id so another
        /// Table instance for the same table also counts.
        /// </summary>
        private bool CheckTable(Table t)
        {
            bool flag = false;
            if (this._SelectTables.Contains(t))
            {
                return true;
            }
            foreach (Table table in this._SelectTables)
            {
                if (table.Id == t.Id)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmSelectTables_Load(object sender, EventArgs e)
        {
            this.Init();
        }

        private void Init()
        {
            // The reservation query runs only when a terminal exists and reports itself
            // connectable.
            if ((App.ConsoleTerminal != null) && App.ConsoleTerminal.Connectable)
            {
                SqlServer server = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (server.IsConn())
                {
                    // Only the first result table of the stored procedure is kept.
                    DataSet dataSet = server.GetDataSet("[dbo].[Reserve_GetOrderListByAll]");
                    this.dtOrders = dataSet.Tables[0];
                }
                // The server object is disposed whether or not the connection check succeeded.
                server.Dispose();
            }
            this.TableList = frmValnoLor.FloorplanUsedTable;
            // Exchange sort ascending by Id: each position i gets the smallest Id from i onward,
            // e.g. Ids 5,2,9 become 2,5,9.
            for (int i = 0; i < this.TableList.Count; i++)
            {
                for (int j = i + 1; j < this.TableList.Count; j++)
                {
                    if (this.TableList[i].Id > this.TableList[j].Id)
                    {
                        Table item = this.TableList[i];
                        this.TableList[i] = this.TableList[j];
                        this.TableList[j] = item;
                    }
                }
            }
            this.ShowTable();
        }

        /// <summary>
        /// Designer layout: title label at the top, close button at top right, the table panel in
        /// the middle, and the paging and OK buttons along the bottom; Load is wired to Init.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnMove = new Button();
            this.lblTableName = new Label();
            this.pnlTable = new Panel();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.btnMove.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnMove.Font = new Font("宋体", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnMove.Location = new Point(0x16c, 0x293);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new Size(0x162, 0x4a);
            this.btnMove.TabIndex = 90;
            this.btnMove.Text = "确定";
            this.btnMove.UseVisualStyleBackColor = true;
            this.btnMove.Click += new EventHandler(this.btnMove_Click);
            this.lblTableName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTableName.Font = new Font("宋体", 26.25f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblTableName.Location = new Point(0xcf, 9);
            this.lblTableName.Name = "lblTableName";
            this.lblTableName.Size = new Size(0x23e, 0x38);
            this.lblTableName.TabIndex = 0x5b;
            this.lblTableName.Text = "选择厢房或餐台";
            this.lblTableName.TextAlign = ContentAlignment.MiddleCenter;
            this.pnlTable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlTable.Location = new Point(0x22, 0x47);
            this.pnlTable.Name = "pnlTable";
            this.pnlTable.Size = new Size(0x3bf, 0x23b);
            this.pnlTable.TabIndex = 0x5c;
            this.btnUp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnUp.Font = new Font("宋体", 26.25f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnUp.Location = new Point(0x22, 0x293);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(120, 0x4a);
            this.btnUp.TabIndex = 0x5d;
            this.btnUp.Text = "<";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            this.btnDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDown.Font = new Font("宋体", 26.25f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnDown.Location = new Point(0x36b, 0x293);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(0x76, 0x4a);
            this.btnDown.TabIndex = 0x5e;
            this.btnDown.Text = ">";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.Font = new Font("宋体", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnCancel.Location = new Point(0x36c, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x75, 0x38);
            this.btnCancel.TabIndex = 0x5f;
            this.btnCancel.Text = "关闭";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = System.Drawing.SystemColors.Control;
            base.ClientSize = new Size(0x3fc, 760);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnDown);
            base.Controls.Add(this.btnUp);
            base.Controls.Add(this.pnlTable);
            base.Controls.Add(this.lblTableName);
            base.Controls.Add(this.btnMove);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmSelectTables";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FormCheckQuery";
            base.Load += new EventHandler(this.FrmSelectTables_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Builds a map from table Id to order time for every order within the configured minutes
        /// (default 120) of _OrderTime, before or after.
        /// </summary>
        private Dictionary<int, DateTime> ReserveTable()
        {
            Dictionary<int, DateTime> dictionary = new Dictionary<int, DateTime>();
            if ((this.dtOrders != null) && (this.dtOrders.Rows.Count > 0))
            {
                int minute = AppConfiguration.GetValue("ReserveTableIntervalTime.Minute", 120);
                foreach (DataRow row in this.dtOrders.Select())
                {
                    DateTime time = Convert.ToDateTime(row["OrderDateTime"]);
                    // With _OrderTime 18:00, an order at 19:30 (90 minutes) is kept and one at
                    // 20:00 (exactly 120) is not, since the test is strict.
                    if (Math.Abs((time - this._OrderTime).TotalMinutes) < minute)
                    {
                        // TableIDs is a comma-separated list; empty pieces are dropped, and a
                        // non-numeric piece makes Convert.ToInt32 throw.
                        foreach (string str in Convert.ToString(row["TableIDs"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            int key = Convert.ToInt32(str);
                            // When several orders name the same table, the first one read keeps
                            // its time.
                            if (!dictionary.ContainsKey(key))
                            {
                                dictionary.Add(key, time);
                            }
                        }
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Rebuilds the panel with one page of buttons starting at _Index, records that start in
        /// _Prov, and updates the paging buttons.
        /// </summary>
        private void ShowTable()
        {
            this.pnlTable.Controls.Clear();
            this._Prov = this._Index;
            int num = this._Rows * this._Cols;
            int num2 = 10;
            // At the designer panel size 959 × 571, each cell is 959/10 − 10 = 85 px wide and
            // 571/6 − 10 = 85 px high, leaving a 10 px gap.
            int width = (this.pnlTable.Width / this._Cols) - num2;
            int height = (this.pnlTable.Height / this._Rows) - num2;
            int x = 0;
            int y = 0;
            int num6 = 0;
            int num7 = 0;
            int count = this.TableList.Count;
            // Fetched once per page; modes 1 and 2 check each table against its values.
            Dictionary<int, UsedTable> dictionary = App.MonkeyUsedTable.GetAll();
            Dictionary<int, DateTime> dictionary2 = this.ReserveTable();
            switch (this._IsHasOrder)
            {
                case 0:
                    // Mode 0 places every table in order, appending any reserved time on its own
                    // lines.
                    while ((num7 < num) && (this._Index < count))
                    {
                        Button button = new Button {
                            Text = this.TableList[this._Index].Name,
                            Tag = this.TableList[this._Index]
                        };
                        button.Click += new EventHandler(this.btn_Click);
                        if (dictionary2.ContainsKey(this.TableList[this._Index].Id))
                        {
                            button.Text = button.Text + Environment.NewLine + Environment.NewLine + string.Format("已订:{0}", dictionary2[this.TableList[this._Index].Id].ToString("HH:mm"));
                        }
                        button.Size = new Size(width, height);
                        button.Location = new Point(x, y);
                        this.ShowSelection(button);
                        this.pnlTable.Controls.Add(button);
                        // After the tenth button in a row, x returns to 0 and y moves down one
                        // cell plus gap.
                        if (++num6 >= this._Cols)
                        {
                            x = 0;
                            y += height + num2;
                            num6 = 0;
                        }
                        else
                        {
                            x += width + num2;
                        }
                        this._Index++;
                        num7++;
                    }
                    break;

                case 1:
                    while ((num7 < num) && (this._Index < count))
                    {
                        // A linear scan of all used-table entries decides whether this table is in
                        // use.
                        bool flag = false;
                        foreach (UsedTable table in dictionary.Values)
                        {
                            if (table.TableID == this.TableList[this._Index].Id)
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            Button button3 = new Button();
                            button3.Text = this.TableList[this._Index].Name;
                            if (dictionary2.ContainsKey(this.TableList[this._Index].Id))
                            {
                                button3.Text += string.Format("          [已订:{0}]", dictionary2[this.TableList[this._Index].Id].ToString("HH:mm"));
                            }
                            button3.Click += new EventHandler(this.btn_Click);
                            button3.Tag = this.TableList[this._Index];
                            button3.Size = new Size(width, height);
                            button3.Location = new Point(x, y);
                            this.ShowSelection(button3);
                            this.pnlTable.Controls.Add(button3);
                            if (++num6 >= this._Cols)
                            {
                                x = 0;
                                y += height + num2;
                                num6 = 0;
                            }
                            else
                            {
                                x += width + num2;
                            }
                            // Only shown buttons count toward the 60-button page, while _Index
                            // advances for every table examined, so one page can scan more than 60
                            // entries.
                            num7++;
                        }
                        this._Index++;
                    }
                    break;

                case 2:
                    while ((num7 < num) && (this._Index < count))
                    {
                        bool flag2 = false;
                        foreach (UsedTable table2 in dictionary.Values)
                        {
                            if (table2.TableID == this.TableList[this._Index].Id)
                            {
                                flag2 = true;
                                break;
                            }
                        }
                        // Mode 2 is the inverse of mode 1: only tables found in the used-table map
                        // get buttons.
                        if (flag2)
                        {
                            Button button4 = new Button();
                            button4.Text = this.TableList[this._Index].Name;
                            if (dictionary2.ContainsKey(this.TableList[this._Index].Id))
                            {
                                button4.Text += string.Format("          [已订:{0}]", dictionary2[this.TableList[this._Index].Id].ToString("HH:mm"));
                            }
                            button4.Click += new EventHandler(this.btn_Click);
                            button4.Tag = this.TableList[this._Index];
                            button4.Size = new Size(width, height);
                            button4.Location = new Point(x, y);
                            this.ShowSelection(button4);
                            this.pnlTable.Controls.Add(button4);
                            if (++num6 >= this._Cols)
                            {
                                x = 0;
                                y += height + num2;
                                num6 = 0;
                            }
                            else
                            {
                                x += width + num2;
                            }
                            num7++;
                        }
                        this._Index++;
                    }
                    break;
            }
            // Next stays enabled while unscanned entries remain; in filtered modes those entries
            // may all be skipped, giving an empty page.
            this.btnDown.Enabled = this._Index < count;
            // Previous is enabled whenever the current page did not start at entry 0.
            this.btnUp.Enabled = this._Prov > 0;
        }

        /// <summary>
        /// Write-only; ReserveTable reads the value on every ShowTable.
        /// </summary>
        public DateTime OrderTime
        {
            set
            {
                this._OrderTime = value;
            }
        }

        public bool IsSelectMore
        {
            set
            {
                this._IsSelectMore = value;
            }
        }

        /// <summary>
        /// Write-only; takes effect at the next ShowTable.
        /// </summary>
        public int IsHasOrder
        {
            set
            {
                this._IsHasOrder = value;
            }
        }

        /// <summary>
        /// Returns the live selection list, not a copy.
        /// </summary>
        public List<Table> SelectTables
        {
            get
            {
                return this._SelectTables;
            }
        }
    }
}
