/*
 * Shows a dialog for adding or editing one points product and writes it to the
 * CustomerPointProducts table. The constructor fills the two drop-downs from the database through
 * Init. When it is given a DataRow, it copies that row into the boxes and selects the matching
 * combo entries. A null _Row means the form inserts a new product; a non-null one means it updates
 * that row. OK runs checkValue, then Save, and closes with DialogResult.OK only when both succeed.
 * Choosing a type through cmbType changes whether the value box can be edited.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using BELVANIA.Data;

namespace BELVANIA.Forms.Sale
{
    public class FrmCustomerOrderPointProductDetail : Form
    {
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblMemberShipLevel;
        private System.Windows.Forms.TextBox tPoints;
        private System.Windows.Forms.Label lblPoints;
        private System.Windows.Forms.TextBox tValues;
        private System.Windows.Forms.Label lblValues;
        private System.Windows.Forms.TextBox tSecondName;
        private System.Windows.Forms.Label lblSecondName;
        private System.Windows.Forms.TextBox tProductName;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.ComboBox cmbMemberShipLevel;
        private System.Windows.Forms.Label lblErr;
        private System.Windows.Forms.TextBox tTotal;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label lblType;

        /// <summary>
        /// 清除正在使用的任何资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.lblMemberShipLevel = new System.Windows.Forms.Label();
            this.tPoints = new System.Windows.Forms.TextBox();
            this.lblPoints = new System.Windows.Forms.Label();
            this.tValues = new System.Windows.Forms.TextBox();
            this.lblValues = new System.Windows.Forms.Label();
            this.tSecondName = new System.Windows.Forms.TextBox();
            this.lblSecondName = new System.Windows.Forms.Label();
            this.tProductName = new System.Windows.Forms.TextBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.cmbMemberShipLevel = new System.Windows.Forms.ComboBox();
            this.lblErr = new System.Windows.Forms.Label();
            this.tTotal = new System.Windows.Forms.TextBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(222, 315);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(83, 40);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblMemberShipLevel
            // 
            this.lblMemberShipLevel.Location = new System.Drawing.Point(292, 148);
            this.lblMemberShipLevel.Name = "lblMemberShipLevel";
            this.lblMemberShipLevel.Size = new System.Drawing.Size(196, 24);
            this.lblMemberShipLevel.TabIndex = 7;
            this.lblMemberShipLevel.Text = "Level";
            this.lblMemberShipLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tPoints
            // 
            this.tPoints.Location = new System.Drawing.Point(38, 175);
            this.tPoints.Name = "tPoints";
            this.tPoints.Size = new System.Drawing.Size(194, 21);
            this.tPoints.TabIndex = 10;
            // 
            // lblPoints
            // 
            this.lblPoints.Location = new System.Drawing.Point(36, 148);
            this.lblPoints.Name = "lblPoints";
            this.lblPoints.Size = new System.Drawing.Size(196, 24);
            this.lblPoints.TabIndex = 9;
            this.lblPoints.Text = "Points";
            this.lblPoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tValues
            // 
            this.tValues.Location = new System.Drawing.Point(38, 241);
            this.tValues.Name = "tValues";
            this.tValues.Size = new System.Drawing.Size(194, 21);
            this.tValues.TabIndex = 14;
            // 
            // lblValues
            // 
            this.lblValues.Location = new System.Drawing.Point(36, 214);
            this.lblValues.Name = "lblValues";
            this.lblValues.Size = new System.Drawing.Size(196, 24);
            this.lblValues.TabIndex = 13;
            this.lblValues.Text = "Values";
            this.lblValues.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tSecondName
            // 
            this.tSecondName.Location = new System.Drawing.Point(38, 107);
            this.tSecondName.Name = "tSecondName";
            this.tSecondName.Size = new System.Drawing.Size(194, 21);
            this.tSecondName.TabIndex = 12;
            // 
            // lblSecondName
            // 
            this.lblSecondName.Location = new System.Drawing.Point(36, 79);
            this.lblSecondName.Name = "lblSecondName";
            this.lblSecondName.Size = new System.Drawing.Size(196, 24);
            this.lblSecondName.TabIndex = 11;
            this.lblSecondName.Text = "Second Name";
            this.lblSecondName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tProductName
            // 
            this.tProductName.Location = new System.Drawing.Point(38, 47);
            this.tProductName.Name = "tProductName";
            this.tProductName.Size = new System.Drawing.Size(450, 21);
            this.tProductName.TabIndex = 20;
            // 
            // lblProductName
            // 
            this.lblProductName.Location = new System.Drawing.Point(36, 19);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(196, 24);
            this.lblProductName.TabIndex = 19;
            this.lblProductName.Text = "Product Name";
            this.lblProductName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbMemberShipLevel
            // 
            this.cmbMemberShipLevel.FormattingEnabled = true;
            this.cmbMemberShipLevel.Location = new System.Drawing.Point(294, 177);
            this.cmbMemberShipLevel.Name = "cmbMemberShipLevel";
            this.cmbMemberShipLevel.Size = new System.Drawing.Size(194, 20);
            this.cmbMemberShipLevel.TabIndex = 21;
            // 
            // lblErr
            // 
            this.lblErr.ForeColor = System.Drawing.Color.Red;
            this.lblErr.Location = new System.Drawing.Point(36, 284);
            this.lblErr.Name = "lblErr";
            this.lblErr.Size = new System.Drawing.Size(452, 24);
            this.lblErr.TabIndex = 22;
            this.lblErr.Text = "StartDate";
            this.lblErr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tTotal
            // 
            this.tTotal.Location = new System.Drawing.Point(294, 241);
            this.tTotal.Name = "tTotal";
            this.tTotal.Size = new System.Drawing.Size(194, 21);
            this.tTotal.TabIndex = 24;
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(292, 214);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(196, 24);
            this.lblTotal.TabIndex = 23;
            this.lblTotal.Text = "Total";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbType
            // 
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(294, 108);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(194, 20);
            this.cmbType.TabIndex = 26;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(292, 79);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(196, 24);
            this.lblType.TabIndex = 25;
            this.lblType.Text = "Type";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmCustomerOrderPointProductDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 363);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.tTotal);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.lblErr);
            this.Controls.Add(this.cmbMemberShipLevel);
            this.Controls.Add(this.tProductName);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.tValues);
            this.Controls.Add(this.lblValues);
            this.Controls.Add(this.tSecondName);
            this.Controls.Add(this.lblSecondName);
            this.Controls.Add(this.tPoints);
            this.Controls.Add(this.lblPoints);
            this.Controls.Add(this.lblMemberShipLevel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomerOrderPointProductDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CustomerOrderPointProductsDetail";
            this.Load += new System.EventHandler(this.FrmCustomerOrderPointsDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The product row being edited. It stays null for a new product, and Save tests it to
        /// choose between INSERT and UPDATE.
        /// </summary>
        private DataRow _Row = null;
        public FrmCustomerOrderPointProductDetail()
        {
            InitializeComponent();
            Language.Set(this);
            // With no row, the boxes start empty and Init leaves the first entry selected in each
            // combo.
            Init();
        }
        public FrmCustomerOrderPointProductDetail(DataRow Row)
        {
            InitializeComponent();
            Language.Set(this); 
            _Row=Row;
            // Init must run before the boxes are filled, because the combo searches below read the
            // DataSources it binds.
            Init();
            tSecondName.Text=_Row["CustomerPointProductName2"].ToString();
            tProductName.Text = _Row["CustomerPointProductName"].ToString();
            tPoints.Text = _Row["Points"].ToString();
            tValues.Text = _Row["Values"].ToString();
            tTotal.Text = _Row["Total"].ToString();


            // Finds the list position whose level equals the row's level. For example, if the
            // table returns levels 1, 2 and 3, the list is No Limit (-1), 1, 2, 3, so a row at
            // level 2 selects index 2. If nothing matches, the first entry stays selected.
            DataTable dt = (DataTable)cmbMemberShipLevel.DataSource;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (Convert.ToInt32(dt.Rows[i]["MembershipLevel"]) == Convert.ToInt32(_Row["MembershipLevel"]))
                {
                    cmbMemberShipLevel.SelectedIndex = i;
                    break;
                }
            }
            dt = (DataTable)cmbType.DataSource;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (Convert.ToInt32(dt.Rows[i]["CustomerPointProductTypeID"]) == Convert.ToInt32(_Row["CustomerPointProductTypeID"]))
                {
                    // A change of index here runs cmbType_SelectedIndexChanged, which clears
                    // tValues, or sets it to "0" for type 2. Setting the same index again does not
                    // raise the event.
                    cmbType.SelectedIndex = i;
                    if (Convert.ToInt32(cmbType.SelectedValue) != 2)
                    {
                        // Puts back the stored value that the handler just cleared. Type 2 keeps
                        // the handler's "0" and the disabled box.
                        tValues.Text = _Row["Values"].ToString();
                    }
                    break;
                }
            }

        }

        private void FrmCustomerOrderPointsDetail_Load(object sender, EventArgs e)
        {
            // Clears the placeholder text set by the designer, so no error shows when the form
            // opens.
            lblErr.Text = string.Empty;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Validation runs before any database work. If either step fails, the dialog stays
            // open with lblErr showing the reason or with nothing changed.
            if (checkValue())
            {
                if (Save())
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void Init()
        {
            SqlServer sql = new SqlServer();
            // If no connection is made, neither combo gets a DataSource.
            if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                sql.CmdText = "select [MembershipLevel],[MembershipLevelName] from [dbo].[MembershipLevel]  Order by MembershipLevel";
                DataTable dt = sql.GetTable();
                // Adds a first entry with level -1, labelled as no limit. Because of this row the
                // list is never empty, so the count check below always passes.
                DataRow dr = dt.NewRow();
                dr["MembershipLevel"] = -1;
                dr["MembershipLevelName"] = Language.Get("NoLimit", "No Limit");
                dt.Rows.InsertAt(dr, 0);
                cmbMemberShipLevel.DataSource = dt;
                cmbMemberShipLevel.ValueMember = "MembershipLevel";
                cmbMemberShipLevel.DisplayMember = "MembershipLevelName";
                if (dt.Rows.Count > 0)
                {
                    cmbMemberShipLevel.SelectedIndex = 0;
                }
                sql.CmdText = "select [CustomerPointProductTypeID],[CustomerPointProductTypeName] from [dbo].[CustomerPointProductType]  ";
                dt = sql.GetTable();
                cmbType.DataSource = dt;
                cmbType.ValueMember = "CustomerPointProductTypeID";
                cmbType.DisplayMember = "CustomerPointProductTypeName";
                if (dt.Rows.Count > 0)
                {
                    cmbType.SelectedIndex = 0;
                }
                // The handler is attached only after binding and the first selection, so setting
                // up the list does not clear tValues.
                cmbType.SelectedIndexChanged += new EventHandler(cmbType_SelectedIndexChanged);


            }
        }

        private bool Save()
        {
            SqlServer sql = new SqlServer();
            if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                StringBuilder str_Sql = new StringBuilder();
                // The same parameters serve both statements. Only UPDATE also needs
                // @CustomerPointProductID, which is added below when _Row is set.
                if (_Row == null)
                {
                    str_Sql.AppendLine("Insert Into [dbo].[CustomerPointProducts] ([CustomerPointProductName],[CustomerPointProductName2],[CustomerPointProductTypeID],[MembershipLevel],Points,[Values],[Total]) Values(@CustomerPointProductName,@CustomerPointProductName2,@CustomerPointProductTypeID,@MembershipLevel,@Points,@Values,@Total)");
                }
                else
                {
                    str_Sql.AppendLine("Update [dbo].[CustomerPointProducts] set [CustomerPointProductName]=@CustomerPointProductName,[CustomerPointProductName2]=@CustomerPointProductName2,[CustomerPointProductTypeID]=@CustomerPointProductTypeID,[MembershipLevel]=@MembershipLevel,[Points]=@Points,[Values]=@Values,[Total]=@Total Where [CustomerPointProductID]=@CustomerPointProductID");
                }
                sql.CmdText = str_Sql.ToString();
                sql.Param("@CustomerPointProductName",tProductName.Text.Trim(),100);
                sql.Param("@CustomerPointProductName2",tSecondName.Text,100);
                sql.Param("@CustomerPointProductTypeID",Convert.ToInt32(cmbType.SelectedValue));
                sql.Param("@MembershipLevel", Convert.ToDouble(cmbMemberShipLevel.SelectedValue));
                // These conversions rely on checkValue having accepted the same boxes. Otherwise
                // they would throw here.
                sql.Param("@Points", Convert.ToDouble(tPoints.Text));
                sql.Param("@Values", Convert.ToDecimal(tValues.Text.Trim()));
                sql.Param("@Total", Convert.ToInt32(tTotal.Text.Trim()));
                if (_Row != null)
                {
                    sql.Param("@CustomerPointProductID", _Row["CustomerPointProductID"].ToString(), 50);
                }
                int i = sql.Execute();
                // Succeeds only when at least one row was affected. No connection, or an UPDATE
                // that matches no ID, returns false.
                return i > 0;
            }
            return false;

        }

        /// <summary>
        /// Checks fields in order: name, points, total, then value (at least 1 for type 1, a number otherwise). The first
        /// failure shows its message, focuses that box and returns false. Points and total must
        /// parse as whole numbers of at least 1, so "2.5" or "" fail just like "0", with the same
        /// message.
        /// </summary>
        private bool checkValue()
        {
            lblErr.Text = string.Empty;
            try
            {
                if (tProductName.Text.Trim().Length < 1)
                {
                    lblErr.Text = Language.Get("Customer.PointProduct.ProductName","Please input a product name.");
                    tProductName.Focus();
                    return false;
                }
            }
            catch
            {
                lblErr.Text = Language.Get("Customer.PointProduct.ProductName","Please input a product name.");
                tProductName.Focus();
                return false;
            }
            try
            {

                if (Convert.ToInt32(tPoints.Text.Trim()) < 1)
                {
                    lblErr.Text = Language.Get("Customer.PointProduct.Points","Please input the change points.");
                    tPoints.Focus();
                    return false;
                }
            }
            catch
            {
                lblErr.Text = Language.Get("Customer.PointProduct.Points","Please input the change points.");
                tPoints.Focus();
                return false;
            }
            try
            {

                if (Convert.ToInt32(tTotal.Text.Trim()) < 1)
                {
                    lblErr.Text = Language.Get("Customer.PointProduct.Total","Please input the total.");
                    tTotal.Focus();
                    return false;
                }
            }
            catch
            {
                lblErr.Text = Language.Get("Customer.PointProduct.Total","Please input the total.");
                tTotal.Focus();
                return false;
            }
            // Value rules depend on the selected type. Type 1 needs at least 1, and every other
            // type only needs a number, which the "0" forced for type 2 satisfies.
            if (Convert.ToInt32(cmbType.SelectedValue) == 1)
            {

                try
                {

                    if (Convert.ToDouble(tValues.Text.Trim()) < 1)
                    {
                        lblErr.Text = Language.Get("Customer.PointProduct.Value", "Please input the change value.");
                        tValues.Focus();
                        return false;
                    }
                }
                catch
                {
                    lblErr.Text = Language.Get("Customer.PointProduct.Value", "Please input the change value.");
                    tValues.Focus();
                    return false;
                }
            }
            else
            {
                try
                {
                    // The parsed result is thrown away; this only checks that the text converts.
                    Convert.ToDecimal(tValues.Text.Trim());
                }
                catch
                {
                    lblErr.Text = Language.Get("Customer.PointProduct.Value", "Please input the change value.");
                    tValues.Focus();
                    return false;
                }
            }
            return true;

        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guards against an empty type list, where SelectedValue has nothing to convert.
            if (cmbType.Items.Count > 0)
            {
                if (Convert.ToInt32(cmbType.SelectedValue) == 2)
                {
                    tValues.Enabled = false;
                    // Type 2 carries no value of its own, so the box is locked at 0, which passes
                    // validation and is saved as 0.
                    tValues.Text = "0";
                }
                else
                {
                    // Any other type starts with an empty value box that the user must fill in.
                    tValues.Text = string.Empty;
                    tValues.Enabled = true;
                }
            }
        }
    }
}
