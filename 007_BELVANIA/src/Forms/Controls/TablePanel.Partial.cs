/*
 * Shows a paged list of tables on ten fixed buttons, ten tables per page. On Load, the fonts are
 * built and the buttons collected in order, and then the normal tables are loaded. LoadTableList
 * and the page buttons all go through bindTableToButton, which puts one table on each button,
 * hides the unused buttons, and recolours them. Selection is cleared whenever the page or the list
 * changes, and App.CurrentTable is reset along with it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms.Controls;
using static BELVANIA.Language;

namespace BELVANIA.Forms.Controls
{
    public partial class TablePanel : UserControl
    {
        /// <summary>
        /// Filled once during Load. Button index i shows the table at position page × 10 + i.
        /// </summary>
        private List<Button> buttonList = new List<Button>();
        public List<Table> tableList = null;

        private Table selectedTable = null;
        private Button selectedButton = null;
        private int currentTablePageIndex = 0;
        private int tablePageCount = 1;
        private int lastTableId = -1;

        private POSForm parentForm;
        public Font TableFont;
        private Font selectedTableFont;

        private bool isReplicativeClick = false;

        /// <summary>
        /// 正在交易（是否允许点击餐桌，进行select）
        /// </summary>
        public bool IsLocking = false;

        public TablePanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the default constructor, so the designer controls exist before the parent form
        /// is stored.
        /// </summary>
        public TablePanel(POSForm parent)
            : this()
        {
            parentForm = parent;
        }

        private void TablePanel_Load(object sender, EventArgs e)
        {
            // TableFont must exist before binding, because bindTableToButton assigns it to every
            // visible button.
            this.TableFont = new Font(this.Font.FontFamily, 9.75f, FontStyle.Regular);
            fillButtonList();
            // The selected-table font is one point larger and bold, so 9.75 becomes 10.75.
            this.selectedTableFont = new Font(TableFont.FontFamily, TableFont.Size + 1f, FontStyle.Bold);

            LoadTableList(new Table().NormalTables);
        }

        public void LoadTableList(List<Table> tables)
        {
            try
            {
                this.tableList = tables;

                if (this.selectedButton != null)
                {
                    // The highlighted button is restored to the normal font, and both the panel's
                    // selected table and App.CurrentTable are cleared.
                    App.CurrentTable = this.selectedTable = null;
                    this.selectedButton.Font = TableFont;
                }

                currentTablePageIndex = 0;
                // The page count rounds up with a minimum of one: 23 tables give (23+9)/10 = 3
                // pages, 20 give 2, and 0 give 1.
                tablePageCount = Math.Max(1, (tableList.Count + 9) / 10);

                bindTableToButton();
                setPageUpDownButtonStatus();
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box instead of being thrown, and tableList has
                // already been replaced by then.
                MessageBox.Show(ex.Message, Language.Get("Error", BELVANIA.Properties.Resources.Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void fillButtonList()
        {
            // The order matters: btnTable0, placed at the top of the panel, shows the first table
            // of each page.
            buttonList.Add(btnTable0);
            buttonList.Add(btnTable1);
            buttonList.Add(btnTable2);
            buttonList.Add(btnTable3);
            buttonList.Add(btnTable4);
            buttonList.Add(btnTable5);
            buttonList.Add(btnTable6);
            buttonList.Add(btnTable7);
            buttonList.Add(btnTable8);
            buttonList.Add(btnTable9);
        }

        private void bindTableToButton()
        {
            if (this.tableList == null) return;

            int i = 0;
            for (; i < 10; i++)
            {
                // On the last page of 23 tables, tables 20 to 22 go on buttons 0 to 2, and the
                // loop stops at the first missing table.
                if (currentTablePageIndex * 10 + i < tableList.Count)
                {
                    buttonList[i].Tag = tableList[currentTablePageIndex * 10 + i];
                    buttonList[i].Text = buttonList[i].Tag.ToString();
                    buttonList[i].Font = TableFont;
                    buttonList[i].Visible = true;
                }
                else
                {
                    break;
                }
            }
            // The remaining buttons are emptied and hidden so no table from an earlier page stays
            // on them.
            for (int j = i; j < 10; j++)
            {
                buttonList[j].Tag = null;
                buttonList[j].Text = String.Empty;
                buttonList[j].Visible = false;
            }

            UpdateTableColor();
        }

        public void UpdateTableColor()
        {
            Table tb;
            foreach (Button b in buttonList)
            {
                checkUsedTable(b);
                tb = b.Tag as Table;
                // Hidden buttons have no Tag and keep their colour.
                if (tb != null)
                    b.BackColor = tb.TableBackColor;
            }
        }

        /// <summary>
        /// 更新餐桌的颜色（根据餐桌正在进行的交易的颜色）
        /// </summary>
        public void UpdateTableColor(Table tb)
        {
            if (tb == null) return;
            Button b = getButtonByTable(tb);
            if (b != null) b.BackColor = tb.TableBackColor;
        }

        private void btnPageUp_Click(object sender, EventArgs e)
        {
            // Focus moves to the first table button before the page changes.
            this.btnTable0.Focus();
            if (currentTablePageIndex > 0)
            {
                currentTablePageIndex--;
                // The highlighted button will show a different table after rebinding, so its
                // highlight and the current table are dropped.
                if (this.selectedButton != null)
                {
                    this.selectedButton.Font = TableFont;
                    this.selectedButton = null;
                }
                App.CurrentTable = null;
                bindTableToButton();
                setPageUpDownButtonStatus();
            }
        }

        private void btnPageDown_Click(object sender, EventArgs e)
        {
            this.btnTable0.Focus();
            // The index never passes the last page, which is tablePageCount − 1.
            if (currentTablePageIndex < tablePageCount - 1)
            {
                currentTablePageIndex++;
                if (this.selectedButton != null)
                {
                    this.selectedButton.Font = TableFont;
                    this.selectedButton = null;
                }
                App.CurrentTable = null;
                bindTableToButton();
                setPageUpDownButtonStatus();
            }
        }

        private void setPageUpDownButtonStatus()
        {
            btnPageUp.Enabled = true;
            btnPageDown.Enabled = true;

            // With a single page both tests hold, so both page buttons end up disabled.
            if (currentTablePageIndex == 0)
            {
                btnPageUp.Enabled = false;
            }
            if (currentTablePageIndex == tablePageCount - 1)
            {
                btnPageDown.Enabled = false;
            }
            if (currentTablePageIndex > 0 && currentTablePageIndex < tablePageCount - 1)
            {
                btnPageUp.Enabled = true;
                btnPageDown.Enabled = true;
            }
            setPageUpDownButtonBackImage();

            return;
        }

        private void setPageUpDownButtonBackImage()
        {
        }

        public void tableButton_Click(object sender, EventArgs e)
        {
        }

        private void switchTable(Button tableButton)
        {
        }

        private Button getButtonByTable(Table table)
        {
            Button btnResult = null;
            return btnResult;
        }

        private void checkUsedTable(Button btn)
        {
            
        }

        private void Locking()
        {
        }

        private void UnLock()
        {
            // Page-button states are recomputed so they stay disabled at the first and last page.
            // Then every table button is enabled and IsLocking is cleared.
            btnPageUp.Enabled = btnPageDown.Enabled =  true;
            this.setPageUpDownButtonStatus();          

            foreach (Button btn in buttonList)
            {
                btn.Enabled = true;
            }
            IsLocking = false;
        }

        public void SetTableLocking(SalesOrder order)
        {
        }
    }
}
