/*
 * Shows drink recipes from the Recipes table in a paged list, lets the user filter them by first
 * letter, and prints the selected recipe's ingredients or method. On load the form sizes a page
 * from the grid height, builds the letter buttons, reads every row once into Rows and shows the
 * first page. All later paging and filtering work on that cached array, with RowIndex marking
 * where the next page starts reading. After filling a page, ShowData selects the top row and calls
 * dgv_Click, so the name and detail pane are refreshed for each new page. The two tab labels
 * choose whether the detail pane and printout use the Ingredient or the Recipe column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Data;

namespace BELVANIA.Other
{
    public partial class FrmRecipes : Form
    {
        /// <summary>
        /// Null means no letter filter; ShowData reads this button's Tag as the name prefix to
        /// match.
        /// </summary>
        Button CurBtn = null;//当前选中按钮
        /// <summary>
        /// Advances by 13 on each ShowFiterBtn call and wraps at 26, so the panel alternates
        /// between A–M and N–Z.
        /// </summary>
        int StartIndex = 0;//按钮开始索引
        string[] Letters = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
        /// <summary>
        /// Page size; replaced on load by the grid height divided by the 30-pixel row height, e.g.
        /// 288 / 30 = 9.
        /// </summary>
        int RowCount = 14;
        /// <summary>
        /// Index in Rows where the next page starts scanning; reset to 0 whenever the filter
        /// changes.
        /// </summary>
        int RowIndex = 0;
        /// <summary>
        /// All recipes, cached once by GetData in name order; stays null if no connection was
        /// obtained.
        /// </summary>
        DataRow[] Rows = null;
        public FrmRecipes()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the controls it is given already exist.
            BELVANIA.Language.Set(this);
        }

        private void FrmReceipts_Load(object sender, EventArgs e)
        {
            RowCount = dgv.Height / 30;
            ShowFiterBtn();
            GetData();
            ShowData();
            // Wired here rather than in the designer; ShowData also calls dgv_Click itself after
            // filling a page.
            dgv.Click += dgv_Click;
        }

        /// <summary>
        /// 显示筛选按钮
        /// </summary>
        private void ShowFiterBtn()
        {
            // The old buttons are removed below, so the selection is dropped; the grid keeps its
            // rows until the next ShowData, which then sees no filter.
            CurBtn = null;
            pnlFiter.Controls.Clear();
            int c = 0;
            int y = 0;
            int count = Letters.Length / 2;
            // Thirteen buttons share the panel height evenly, e.g. 226 / 13 = 17 pixels each.
            int h = pnlFiter.Height / count;
            while (c++ < count)
            {
                Button btn = new Button();
                btn.Text = Letters[StartIndex];
                // The Tag is the prefix that ShowData matches against.
                btn.Tag = Letters[StartIndex];
                btn.Size = new Size(158, h);
                btn.Location = new Point(1, y);
                btn.Click += btn_Click;
                pnlFiter.Controls.Add(btn);
                y += h;
                StartIndex++;
            }
            // After N–Z has been built, the next call starts again at A.
            if (StartIndex == Letters.Length)
            {
                StartIndex = 0;
            }
        }
        /// <summary>
        /// 筛选按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btn_Click(object sender, EventArgs e)
        {
            if (CurBtn != null)
            {
                CurBtn.BackColor = Color.Empty;
                // Clicking the selected letter again clears the filter; clicking another letter
                // moves the highlight.
                if (CurBtn == (Button)sender)
                {
                    CurBtn = null;
                }
                else
                {
                    CurBtn = (Button)sender;
                    CurBtn.BackColor = Color.OrangeRed;
                }
            }
            else
            {
                CurBtn = (Button)sender;
                CurBtn.BackColor = Color.OrangeRed;
            }
            // A changed filter always starts again from the first row.
            RowIndex = 0;
            ShowData();
        }
        /// <summary>
        /// 获数据
        /// </summary>
        private void GetData()
        {
            SqlServer Db = new SqlServer();
            System.Data.SqlClient.SqlConnection localConnection = ConnectionPool.ConnectionPool.Get();
            // With no connection Rows keeps its old value, and ShowData does nothing while it is
            // null.
            if (localConnection != null)
            {
                Db.Connection = localConnection;
                // Name order keeps recipes that share a first letter together, so one letter's
                // pages walk a contiguous run of Rows.
                string sql = "select * from dbo.Recipes order by RecipesName";
                Db.CmdText = sql;
                Rows = Db.GetRows();
                // The connection goes back to the pool as soon as the rows are read.
                ConnectionPool.ConnectionPool.Close(localConnection);
            }
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        private void ShowData()
        {
            // Leaves the grid untouched when there is nothing to show.
            if (Rows == null || Rows.Length == 0)
            {
                return;
            }
            string Text = string.Empty;
            if (CurBtn != null) Text = CurBtn.Tag.ToString();
            dgv.Rows.Clear();
            int count = 0;
            int noFiter = 0;
            int Index = 0;
            if (Text == string.Empty)
            {
                // noFiter counts rows that pass the filter; Index counts passing rows up to the
                // end of the page shown.
                noFiter = Rows.Length;
                //没有过滤条件
                while (count < RowCount && RowIndex < Rows.Length)
                {
                    string n = Convert.ToString(Rows[RowIndex]["RecipesName"]);

                    dgv.Rows.Add(new Object[] { n });
                    // The 30-pixel height matches the divisor used for RowCount, so one page fills
                    // the grid.
                    dgv.Rows[count].Height = 30;
                    dgv.Rows[count].Tag = Rows[RowIndex];
                    RowIndex++;
                    count++;
                }
                // Unfiltered, every row passes, so the count up to the page end is RowIndex
                // itself.
                Index = RowIndex;
            }
            else
            {
                // First pass: noFiter counts all matches and Index counts matches before RowIndex,
                // i.e. those on pages already passed.
                for (int i = 0; i < Rows.Length; i++)
                {
                    string n = Convert.ToString(Rows[i]["RecipesName"]);
                    if (n.StartsWith(Text, StringComparison.CurrentCultureIgnoreCase))
                    {
                        noFiter++;
                        if (i < RowIndex)
                        {
                            Index++;
                        }
                    }
                }

                // Second pass fills the page with matches from RowIndex on; RowIndex also moves
                // past non-matching rows, so it ends just after the last row scanned.
                while (count < RowCount && RowIndex < Rows.Length)
                {
                    string m = Convert.ToString(Rows[RowIndex]["RecipesName"]);
                    if (m.StartsWith(Text, StringComparison.CurrentCultureIgnoreCase))
                    {
                        dgv.Rows.Add(new Object[] { m });
                        dgv.Rows[count].Height = 30;
                        dgv.Rows[count].Tag = Rows[RowIndex];
                        count++;
                        Index++;
                    }
                    RowIndex++;
                }
            }
            // Down stays enabled while matches remain beyond this page.
            btnDown.Enabled = Index < noFiter;
            // Up needs more than one page consumed: with 20 rows and RowCount 9, the first page
            // gives Index 9 (disabled), the second 18 (enabled), the third 20 with Down disabled.
            btnUp.Enabled = Index > RowCount && RowIndex > RowCount;
            if (dgv.Rows.Count > 0)
            {
                // Selecting the top row and calling dgv_Click refreshes the name and detail pane
                // for the new page.
                dgv.Rows[0].Cells[0].Selected = true;
                dgv.Rows[0].Selected = true;
                dgv_Click(null, null);
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        /// <summary>
        /// 筛选按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFittler_Click(object sender, EventArgs e)
        {
            // Only swaps the letter set; the list is not refreshed here.
            ShowFiterBtn();
        }

        /// <summary>
        /// 选中行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_Click(object sender, EventArgs e)
        {
            // Rows filled by ShowData carry their DataRow in Tag; any other row is ignored.
            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null)
            {
                DataRow dr = (DataRow)dgv.CurrentRow.Tag;
                LblReceipeName.Text = dr["RecipesName"].ToString();
                ShowRecipes();
            }
        }

        /// <summary>
        /// 向上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Steps back over the shown page and one more page of matching rows, clamping at 0;
            // ShowData then reads forward. Example: RowCount 9 and RowIndex 27 unfiltered give 9.
            string Text = CurBtn != null ? CurBtn.Tag.ToString() : string.Empty;
            // Counts matches before RowIndex, which covers every page up to and including the one
            // shown.
            int matched = 0;
            for (int i = 0; i < RowIndex; i++)
            {
                if (Convert.ToString(Rows[i]["RecipesName"]).StartsWith(Text, StringComparison.CurrentCultureIgnoreCase)) matched++;
            }
            // On a partly filled last page: 20 rows, RowCount 9, RowIndex 20 and 2 rows shown give
            // 20 - 2 - 9 = 9, so rows 9 to 17 come next.
            int target = matched - dgv.Rows.Cast<DataGridViewRow>().Count(r => r.Tag != null) - RowCount;
            int pos = 0;
            // Walks Rows until target matches are passed, leaving pos just after the last of them;
            // a target of zero or less leaves pos at 0.
            while (target > 0)
            {
                if (Convert.ToString(Rows[pos]["RecipesName"]).StartsWith(Text, StringComparison.CurrentCultureIgnoreCase)) target--;
                pos++;
            }
            RowIndex = pos;
            ShowData();
        }

        /// <summary>
        /// 向下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // ShowData resumes at RowIndex, where the previous page stopped scanning.
            ShowData();
        }

        /// <summary>
        /// 成份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblIngredients_Click(object sender, EventArgs e)
        {
            // A white background marks the inactive tab; clicking the active tab does nothing.
            if (lblIngredients.BackColor == Color.White)
            {
                // The tabs swap colours, and that colour is what ShowRecipes and btnPrint_Click
                // read to pick the column.
                lblIngredients.BackColor = lblReceipes.BackColor;
                lblIngredients.ForeColor = lblReceipes.ForeColor;
                lblReceipes.BackColor = Color.White;
                lblReceipes.ForeColor = Color.Black;
                ShowRecipes();
            }
        }
        /// <summary>
        /// 方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblReceipes_Click(object sender, EventArgs e)
        {
            if (lblReceipes.BackColor == Color.White)
            {
                lblReceipes.BackColor = lblIngredients.BackColor;
                lblReceipes.ForeColor = lblIngredients.ForeColor;
                lblIngredients.BackColor = Color.White;
                lblIngredients.ForeColor = Color.Black;
                ShowRecipes();
            }
        }

        /// <summary>
        /// 显示
        /// </summary>
        void ShowRecipes()
        {
            // A white Recipes tab means Ingredients is active; the designer starts with
            // Ingredients active.
            string col = lblReceipes.BackColor == Color.White ? "Ingredient" : "Recipe";

            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null)
            {
                DataRow dr = (DataRow)dgv.CurrentRow.Tag;
                lblShowRecipes.Text = dr[col].ToString();
                // Print is offered only when the chosen column has text.
                btnPrint.Enabled = lblShowRecipes.Text.Length > 0;
            }
        }

        /// <summary>
        /// 清除筛选条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblFitler_Click(object sender, EventArgs e)
        {
            // Clears the filter and returns to the first page without rebuilding the letter
            // buttons.
            if (CurBtn != null)
            {
                CurBtn.BackColor = Color.Empty;
                CurBtn = null;
            }
            RowIndex = 0;
            ShowData();
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            string col = lblReceipes.BackColor == Color.White ? "Ingredient" : "Recipe";

            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null)
            {
                DataRow dr = (DataRow)dgv.CurrentRow.Tag;
                List<String> Cashinout = new List<String>();
                // The heading comes from configuration, with a built-in default.
                Cashinout.Add(BELVANIA.Business.AppConfiguration.GetValue("DrinkRecipeReceiptHeaderName", "Drink Recipe Receipt"));
                Cashinout.Add(dr["RecipesName"].ToString());
                Cashinout.Add("");
                string Ingredient = dr[col].ToString();
                // Splits on CRLF only; text separated by a lone line feed stays on one printed
                // line.
                string[] Lines = Regex.Split(Ingredient, "\r\n", RegexOptions.Singleline);
                foreach (string line in Lines)
                {
                    Cashinout.Add(line);
                }
                print(Cashinout);
            }
        }
        void print(List<String> Cashinout)
        {
            // With no printers mapped, the configuration form opens and nothing is printed; the
            // user has to press Print again.
            if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
            {
                App.PopPrinterConfigForm();
                return;
            }
            BELVANIA.PrintEnginee.PrinterMapping printer = App.GetCheckOutPrinter();
            // Without a checkout printer the job is dropped without notice.
            if (printer == null) return;
            App.PrintEnginee.PrintByCashinout(Cashinout, printer);
        }
    }
}
