/*
 * Load builds one fixed 6 by 5 grid of buttons, and ShowTables refills that same grid from the
 * sorted table list for the current pageIndex, so paging never creates or removes controls. Each
 * visible button's Tag holds its Table, and the click handler reads the choice back from there.
 * The up and down buttons only move pageIndex and repaint. ShowTables enables them only when a
 * further page exists, which keeps pageIndex in range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.QuickMeal
{
    /// <summary>
    /// The table picker of the quick-service screens in table mode: every dining table, a page at a time, each
    /// with the open (unsettled) order it holds on the console terminal, if any, shown with its total. The
    /// touched table is SelectTable, its Order set to that open order (null for a free table), and the dialog
    /// closes with OK.
    /// </summary>
    public partial class TableOrderList : Form
    {
        private List<Table> tables = new List<Table>();
        /// <summary>
        /// Holds the 30 reusable grid buttons; its Count is the page size used by all paging
        /// arithmetic.
        /// </summary>
        private List<Button> buttonList = new List<Button>();
        private int pageIndex = 0;

        public TableOrderList()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
        }

        public Table SelectTable { get; private set; }

        private void TableOrderList_Load(object sender, EventArgs e)
        {
            tables = new Table().NormalTables;
            // Sorting by Id gives each table a fixed page and position across repaints.
            tables.Sort(delegate(Table a, Table b) { return a.Id.CompareTo(b.Id); });
            // Open orders are read once at load, so the colors and totals do not change while the
            // dialog is open.
            List<SalesOrder> orders = new SalesOrder().GetUnCheckSalesOrder(App.ConsoleTerminal.TerminalNumber, 2);
            foreach (Table table in tables)
            {
                // List.Find returns the first order with this table's Id, or null when there is
                // none, and null is what marks a free table.
                table.Order = orders.Find(delegate(SalesOrder o) { return o.TableID == table.Id; });
            }
            int cols = 6, rows = 5, gap = 6;
            // With the 780 by 460 panel: width = 780/6 - 6 = 124 and height = 460/5 - 6 = 86.
            // Button i = 7 sits in column 1, row 1, at (130, 92).
            int width = pnlTable.Width / cols - gap;
            int height = pnlTable.Height / rows - gap;
            for (int i = 0; i < cols * rows; i++)
            {
                Button b = new Button();
                b.Size = new Size(width, height);
                b.Location = new Point((i % cols) * (width + gap), (i / cols) * (height + gap));
                b.Font = new Font(this.Font.FontFamily, 14, FontStyle.Bold);
                b.Click += new EventHandler(tableButton_Click);
                App.DecorateButton(b);
                pnlTable.Controls.Add(b);
                buttonList.Add(b);
            }
            ShowTables();
        }

        private void ShowTables()
        {
            for (int i = 0; i < buttonList.Count; i++)
            {
                // On page 1 with 30 buttons, button 3 shows table 33; buttons past the end of the
                // list are hidden and keep their old Tag.
                int index = pageIndex * buttonList.Count + i;
                Button b = buttonList[i];
                b.Visible = index < tables.Count;
                if (!b.Visible) continue;
                Table table = tables[index];
                b.Tag = table;
                if (table.Order != null)
                {
                    b.Text = string.Format("{0}\r\n{1}", table.Name, table.Order.ShowTotalReceived.ToString("C2"));
                    b.BackColor = Color.OrangeRed;
                    b.ForeColor = Color.White;
                }
                else
                {
                    b.Text = table.Name;
                    b.BackColor = Color.LightGreen;
                    b.ForeColor = Color.Black;
                }
            }
            btnUp.Enabled = pageIndex > 0;
            // With 45 tables, page 0 gives 30 < 45, so down is enabled; page 1 gives 60 < 45, so
            // it is disabled.
            btnDown.Enabled = (pageIndex + 1) * buttonList.Count < tables.Count;
        }

        private void tableButton_Click(object sender, EventArgs e)
        {
            SelectTable = ((Button)sender).Tag as Table;
            // A button that has never been filled has no Tag, so the dialog stays open.
            if (SelectTable == null) return;
            DialogResult = DialogResult.OK;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            pageIndex--;
            ShowTables();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            pageIndex++;
            ShowTables();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
