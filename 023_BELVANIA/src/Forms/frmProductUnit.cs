/*
 * Lists measure units in a grid and adds or renames one through a single text box. initData tags
 * each grid row with its MeasureUnit; a row click stores that object in editUnit and sets IsEdit,
 * and OK saves either it or a new unit, then reloads the grid.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Business;
using System.Windows.Forms;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    public partial class frmProductUnit : Form
    {
        /// <summary>
        /// True only between a successful row click and the next save or click; save reads it to
        /// decide whether to reuse editUnit.
        /// </summary>
        private bool IsEdit= false;
        private MeasureUnit editUnit = null;
        public frmProductUnit()
        {
            InitializeComponent();
            Language.Set(this);
        }
        private void CategoryDetailForm_Load(object sender, EventArgs e)
        {
            this.initData();
            dgv_list.Click += new EventHandler(dgv_list_Click);
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.save();
            // Cleared even when save returned early on an empty name or failed, so the next OK
            // without a new row click creates a new unit.
            this.IsEdit = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        private void dgv_list_Click(object sender, EventArgs e)
        {
            this.IsEdit = false;
            this.lblErrMsg.Text = string.Empty;
            if (dgv_list.CurrentRow == null || dgv_list.CurrentRow.Tag == null)
            {
                this.txtTypeName.Text = string.Empty;
            }
            else
            {
                try
                {
                    MeasureUnit unit = (MeasureUnit)dgv_list.CurrentRow.Tag;
                    this.txtTypeName.Text = unit.Name; 
                    this.editUnit = unit;
                    this.IsEdit = true;
                }
                catch (Exception ex)
                {
                    this.lblErrMsg.Text = ex.Message ;
                }
            }
        }
        private void initData()
        {
            List<MeasureUnit> list = new MeasureUnit().GetAll();
            dgv_list.Rows.Clear();
            int index = 0;
            foreach(MeasureUnit unit in list)
            {
                dgv_list.Rows.Add(new object[]{unit.Id,unit.Name });
                dgv_list.Rows[index].Tag = unit;
                index++; 
            }
        }
        private void save()
        {
            try
            {
                MeasureUnit unit = new MeasureUnit();
                if (this.IsEdit)
                {
                    // This is the same object held in the row's Tag, so setting its Name changes
                    // that cached object before the database call.
                    unit = this.editUnit;
                }
                unit.Name = txtTypeName.Text;
                // An empty name returns before any database call and leaves the text box as typed.
                if (unit.Name.Length < 1)
                {
                    return;
                }
                // A positive Id selects Update; any other Id selects AddNew.
                if (unit.Id > 0)
                {
                    new MeasureUnit().Update(unit);
                }
                else
                {
                    new MeasureUnit().AddNew(unit);
                }
                this.txtTypeName.Text = string.Empty;
                this.initData(); 
            }
            catch (Exception ex)
            {
                this.lblErrMsg.Text = ex.Message; 
            }
        }
    }
}
