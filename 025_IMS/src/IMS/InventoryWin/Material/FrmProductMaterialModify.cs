/*
 * Dialog for changing the unit and quantity of a material used in a product. The caller passes a
 * unit table, the current unit ID, display labels and the starting quantity. After the dialog
 * returns OK, the caller reads UnitName, UnitID and Quantity. The quantity box strips every
 * character except digits and dots as the user types.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace IMS.InventoryWin.Material
{
	public class FrmProductMaterialModify : Form
	{
		private Label lblProductTitle;
		private Label lblMaterialTitle;
		private Label lblProductName;
		private Label lblMaterialName;
		private Label lblUnitTitle;
		private Label lblQtyTitle;
		private TextBox txtQty;
		private Button btnOk;
		private Label lblPriceType;
		private ComboBox cmbUnit;
		private Label lblPriceTypeValue;
		private IContainer components = null;
		private DataTable _dtUnit = null;
		private DataTable _dtPriceType = null;
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.lblProductTitle = new Label();
			this.lblMaterialTitle = new Label();
			this.lblProductName = new Label();
			this.lblMaterialName = new Label();
			this.lblUnitTitle = new Label();
			this.lblQtyTitle = new Label();
			this.txtQty = new TextBox();
			this.btnOk = new Button();
			this.lblPriceType = new Label();
			this.cmbUnit = new ComboBox();
			this.lblPriceTypeValue = new Label();
			base.SuspendLayout();
			this.lblProductTitle.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
			this.lblProductTitle.Location = new Point(7, 35);
			this.lblProductTitle.Name = "lblProductTitle";
			this.lblProductTitle.Size = new Size(100, 23);
			this.lblProductTitle.TabIndex = 0;
			this.lblProductTitle.Text = "Product:";
			this.lblProductTitle.TextAlign = ContentAlignment.MiddleRight;
			this.lblMaterialTitle.Font = new Font("宋体", 9f, FontStyle.Bold);
			this.lblMaterialTitle.Location = new Point(7, 92);
			this.lblMaterialTitle.Name = "lblMaterialTitle";
			this.lblMaterialTitle.Size = new Size(100, 23);
			this.lblMaterialTitle.TabIndex = 1;
			this.lblMaterialTitle.Text = "Material:";
			this.lblMaterialTitle.TextAlign = ContentAlignment.MiddleRight;
			this.lblProductName.Location = new Point(113, 36);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new Size(209, 23);
			this.lblProductName.TabIndex = 2;
			this.lblProductName.Text = "ProductName";
			this.lblProductName.TextAlign = ContentAlignment.MiddleLeft;
			this.lblMaterialName.Location = new Point(113, 93);
			this.lblMaterialName.Name = "lblMaterialName";
			this.lblMaterialName.Size = new Size(209, 23);
			this.lblMaterialName.TabIndex = 3;
			this.lblMaterialName.Text = "MaterialName";
			this.lblMaterialName.TextAlign = ContentAlignment.MiddleLeft;
			this.lblUnitTitle.Font = new Font("宋体", 9f, FontStyle.Bold);
			this.lblUnitTitle.Location = new Point(7, 124);
			this.lblUnitTitle.Name = "lblUnitTitle";
			this.lblUnitTitle.Size = new Size(100, 23);
			this.lblUnitTitle.TabIndex = 4;
			this.lblUnitTitle.Text = "Unit:";
			this.lblUnitTitle.TextAlign = ContentAlignment.MiddleRight;
			this.lblQtyTitle.Font = new Font("宋体", 9f, FontStyle.Bold);
			this.lblQtyTitle.Location = new Point(7, 160);
			this.lblQtyTitle.Name = "lblQtyTitle";
			this.lblQtyTitle.Size = new Size(100, 23);
			this.lblQtyTitle.TabIndex = 5;
			this.lblQtyTitle.Text = "Quantity:";
			this.lblQtyTitle.TextAlign = ContentAlignment.MiddleRight;
			this.txtQty.Location = new Point(115, 162);
			this.txtQty.Name = "txtQty";
			this.txtQty.Size = new Size(171, 21);
			this.txtQty.TabIndex = 6;
			this.txtQty.TextChanged += new EventHandler(this.txtQty_TextChanged);
			this.btnOk.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
			this.btnOk.Location = new Point(130, 225);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(75, 34);
			this.btnOk.TabIndex = 8;
			this.btnOk.Text = "ok";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			this.lblPriceType.Font = new Font("宋体", 9f, FontStyle.Bold);
			this.lblPriceType.Location = new Point(7, 63);
			this.lblPriceType.Name = "lblPriceType";
			this.lblPriceType.Size = new Size(100, 23);
			this.lblPriceType.TabIndex = 10;
			this.lblPriceType.Text = "Type:";
			this.lblPriceType.TextAlign = ContentAlignment.MiddleRight;
			this.cmbUnit.FormattingEnabled = true;
			this.cmbUnit.Location = new Point(116, 126);
			this.cmbUnit.Name = "cmbUnit";
			this.cmbUnit.Size = new Size(171, 20);
			this.cmbUnit.TabIndex = 13;
			this.lblPriceTypeValue.Location = new Point(113, 64);
			this.lblPriceTypeValue.Name = "lblPriceTypeValue";
			this.lblPriceTypeValue.Size = new Size(209, 23);
			this.lblPriceTypeValue.TabIndex = 14;
			this.lblPriceTypeValue.Text = "ProductName";
			this.lblPriceTypeValue.TextAlign = ContentAlignment.MiddleLeft;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(334, 280);
			base.Controls.Add(this.lblPriceTypeValue);
			base.Controls.Add(this.cmbUnit);
			base.Controls.Add(this.lblPriceType);
			base.Controls.Add(this.btnOk);
			base.Controls.Add(this.txtQty);
			base.Controls.Add(this.lblQtyTitle);
			base.Controls.Add(this.lblUnitTitle);
			base.Controls.Add(this.lblMaterialName);
			base.Controls.Add(this.lblProductName);
			base.Controls.Add(this.lblMaterialTitle);
			base.Controls.Add(this.lblProductTitle);
			base.FormBorderStyle = FormBorderStyle.Fixed3D;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FrmProductMaterialModify";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "FrmProductMaterialModify";
			base.TopMost = true;
			base.Load += new EventHandler(this.FrmProductMaterialModify_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		public FrmProductMaterialModify()
		{
			this.InitializeComponent();
			BELVANIA.Language.Set(this);
		}
		public FrmProductMaterialModify(DataTable dtUnit, string CurUnit, string PriceType, string ProductName, string MaterialName, string Qty) : this()
		{
			this._dtUnit = dtUnit;
			this.lblProductName.Text = ProductName;
			this.lblMaterialName.Text = MaterialName;
			this.txtQty.Text = Qty;
			this.lblPriceTypeValue.Text = PriceType;
			// Stays 0 when CurUnit matches no row, which selects the first unit. If several rows
			// match, the last one wins.
			int num = 0;
			for (int num2 = 0; num2 < dtUnit.Rows.Count; num2++)
			{
				// Rewrites the caller's DataTable in place. For example, unit "Box" with type 2
				// becomes "Box[2]".
				dtUnit.Rows[num2]["UnitName"] = string.Format("{0}[{1}]", dtUnit.Rows[num2]["UnitName"], dtUnit.Rows[num2]["CountUnitType"]);
				// Convert.ToInt32 throws if CurUnit is not an integer string.
				if (Convert.ToInt32(dtUnit.Rows[num2]["UnitID"]) == Convert.ToInt32(CurUnit))
				{
					num = num2;
				}
			}
			this.cmbUnit.DataSource = dtUnit;
			this.cmbUnit.DisplayMember = "UnitName";
			this.cmbUnit.ValueMember = "UnitID";
			this.cmbUnit.Refresh();
			this.cmbUnit.SelectedIndex = num;
		}
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (this.txtQty.Text.Trim().Length < 1)
			{
				MessageBox.Show("Please input the quantity.");
				this.txtQty.Focus();
				return;
			}
			if (this.cmbUnit.SelectedValue == null)
			{
				MessageBox.Show("Please select the unit.");
				this.cmbUnit.Focus();
				return;
			}
			// Reached only after both checks pass, so UnitID can read a non-null SelectedValue
			// afterwards.
			base.DialogResult = DialogResult.OK;
		}
		private void txtQty_TextChanged(object sender, EventArgs e)
		{
			// "1a2.5" becomes "12.5", but several dots such as "1..2" still pass. Setting Text
			// raises this handler again, and that second pass stops because nothing is left to
			// strip. The caret is moved to the end.
			string text = "0123456789.";
			string text2 = this.txtQty.Text.Trim();
			string text3 = string.Empty;
			for (int i = 0; i < text2.Length; i++)
			{
				if (text.IndexOf(text2[i]) >= 0)
				{
					text3 += text2[i].ToString();
				}
			}
			if (text2 != text3)
			{
				this.txtQty.Text = text3;
				this.txtQty.SelectionStart = text3.Length;
			}
		}
		public string UnitName
		{
			get
			{
				return this.cmbUnit.Text;
			}
		}
		public string UnitID
		{
			get
			{
				// Throws if no unit is selected, which btnOk_Click guards against before returning
				// OK.
				return this.cmbUnit.SelectedValue.ToString();
			}
		}
		public string Quantity
		{
			get
			{
				return this.txtQty.Text.Trim();
			}
		}
		private void FrmProductMaterialModify_Load(object sender, EventArgs e)
		{
		}
	}
}
