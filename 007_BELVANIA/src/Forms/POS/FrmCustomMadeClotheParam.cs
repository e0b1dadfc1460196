/*
 * Lets the user pick, add or delete the values of one parameter type stored in the
 * CustomMadeClotheParams table, and hands the chosen text back to the caller. The constructor
 * stores the type, the delete permission and the current value. Load then shows that value in the
 * text box, points the on-screen keyboard at it and calls init, which reloads the grid from the
 * database and selects the row matching _ParemName. Add and delete each write to the database and
 * then call init again, so the grid always shows the table rather than local edits.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Forms.POS
{
    /// <summary>
    /// Picker of a garment ticket's parameter values (type 1 sex, 2 body type, 3 material, 4 colour,
    /// 5 jacket style, 6 trouser style), kept in CustomMadeClotheParams by type. A new value is added
    /// from the box; deleting is allowed only when the caller allows it. OK returns the chosen value
    /// in ParemName.
    /// </summary>
    public partial class FrmCustomMadeClotheParam : Form
    {
        private int _Type = 0;
        private bool _AllowDel = true;
        private string _ParemName = string.Empty;

        public string ParemName { get { return _ParemName; } }

        public FrmCustomMadeClotheParam(int Type, bool AllowDel, string ParemName)
        {
            _Type = Type;
            _AllowDel = AllowDel;
            // Null becomes empty, so the Load assignment to tParam and the string comparison in
            // init never see null.
            _ParemName = ParemName ?? string.Empty;
            InitializeComponent();
            Language.Set(this);
        }

        private void FrmCustomMadeClotheParam_Load(object sender, EventArgs e)
        {
            btnDel.Visible = _AllowDel;
            tParam.Text = _ParemName;
            screenKeyboard1.TargetControl = tParam;
            init();
        }

        private void init()
        {
            // The rows are cleared first because init runs again after every add and delete;
            // without this the list would repeat.
            dgv.Rows.Clear();
            SqlServer data = new SqlServer(App.ConsoleTerminal.ConnectionString);
            // If the connection fails, the grid simply stays empty and nothing is shown to the
            // user.
            if (data.IsConn())
            {
                data.CmdText = "select [CustomMadeClotheParamsID],[ParamValue] from [dbo].[CustomMadeClotheParams] where [ParamType]=@ParamType order by [CustomMadeClotheParamsID]";
                data.Param("@ParamType", _Type.ToString(), 50);
                foreach (DataRow r in data.GetRows())
                {
                    int i = dgv.Rows.Add(r["ParamValue"]);
                    // The row Tag keeps the table key so that btnDel_Click deletes by ID rather
                    // than by the displayed text.
                    dgv.Rows[i].Tag = r["CustomMadeClotheParamsID"];
                    dgv.Rows[i].Height = 45;
                    // The match is exact and case-sensitive; if several rows hold the same text,
                    // the last one becomes the current cell.
                    if (r["ParamValue"].ToString() == _ParemName)
                        dgv.CurrentCell = dgv.Rows[i].Cells[0];
                }
            }
            data.Dispose();
        }

        private void dgv_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow != null)
                tParam.Text = string.Format("{0}", dgv.CurrentRow.Cells[0].Value);
        }

        private void dgv_DoubleClick(object sender, EventArgs e)
        {
            // Running dgv_Click first puts the clicked row's text into tParam before btnOK_Click
            // reads it.
            dgv_Click(sender, e);
            btnOK_Click(sender, e);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string value = tParam.Text.Trim();
            // Whitespace-only input is ignored, and text already present in the grid is not
            // inserted again, so adding "Blue" twice gives one row.
            if (value.Length == 0) return;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (string.Format("{0}", row.Cells[0].Value) == value) return;
            }
            SqlServer data = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (data.IsConn())
            {
                data.CmdText = "insert into [dbo].[CustomMadeClotheParams] ([ParamType],[ParamValue],[FlagSyncToServer]) values (@ParamType,@ParamValue,0)";
                data.Param("@ParamType", _Type.ToString(), 50);
                data.Param("@ParamValue", value, 100);
                data.Execute();
            }
            data.Dispose();
            // Setting _ParemName before init makes the reload select the row just added.
            _ParemName = value;
            init();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // _AllowDel is checked again here even though Load already hides the button when
            // deletion is not allowed.
            if (!_AllowDel || dgv.CurrentRow == null || dgv.CurrentRow.Tag == null) return;
            SqlServer data = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (data.IsConn())
            {
                data.CmdText = "delete from [dbo].[CustomMadeClotheParams] where [CustomMadeClotheParamsID]=@ID";
                data.Param("@ID", Convert.ToInt32(dgv.CurrentRow.Tag));
                data.Execute();
            }
            data.Dispose();
            init();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _ParemName = tParam.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
