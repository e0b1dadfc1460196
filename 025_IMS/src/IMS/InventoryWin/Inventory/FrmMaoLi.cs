/*
 * Shows a gross-profit view with material categories in the left grid and their materials in the
 * right grid. On load, initCate fills the category grid and caches the whole quick-inventory table
 * in dtInv. Clicking a category filters that cached table in memory and rebuilds the product grid.
 * Each product row shows purchase, sales, SH, KZ and net figures as text with amounts and a
 * percentage. Double-clicking a product row opens InventoryDetail for that material.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Utility.Entity;
namespace IMS.InventoryWin.Inventory
{
	public class FrmMaoLi : Form
	{
		private DataGridView dgvCate;
		private DataGridView dgvProduct;
		private DataGridViewTextBoxColumn ColumnCateName;
		private DataGridViewTextBoxColumn ColumnProduct;
		private DataGridViewTextBoxColumn ColumnInvUnit;
		private DataGridViewTextBoxColumn ColumnInvQty;
		private DataGridViewTextBoxColumn ColumnSalesQty;
		private DataGridViewTextBoxColumn ColumnSH;
		private DataGridViewTextBoxColumn ColumnQty;
		private DataGridViewTextBoxColumn ColumnML;
		private TableSystemConstants _systemConstants = TableSystemConstants._InitializeTableSystemConstants();
		/// <summary>
		/// Holds every quick-inventory row for all categories, so each category click filters
		/// locally instead of querying again.
		/// </summary>
		private DataTable dtInv = new DataTable();
		private IContainer components = null;
		public FrmMaoLi(TableSystemConstants _systemConstants)
		{
			this.InitializeComponent();
			base.Size = new Size(1024, 768);
			this._systemConstants = _systemConstants;
			// Sets _ClassName on the passed constants object before any data call in this form
			// uses it.
			this._systemConstants._ClassName = "FrmMaoLi";
		}
		private void FrmQuickInv_Load(object sender, EventArgs e)
		{
			this.dgvCate.CellClick += new DataGridViewCellEventHandler(this.dgvCate_CellClick);
			// Only a double-click, not a single click, opens a product's detail.
			this.dgvProduct.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvProduct_CellClick);
			this.initCate();
		}
		private void initCate()
		{
			DataTable dataTable = IMS.InventoryBusiness.EntryMaterialData._RetrieveAllMaterialCategory(this._systemConstants);
			DataRow[] array = dataTable.Select();
			for (int i = 0; i < array.Length; i++)
			{
				this.dgvCate.Rows.Add(new object[]
				{
					array[i]["EnglishName"]
				});
				// Index i matches the row just added because initCate runs once and users cannot
				// add rows. The Tag holds the category ID that dgvCate_CellClick reads back.
				this.dgvCate.Rows[i].Tag = array[i]["CodeMaterialCategoryID"];
				this.dgvCate.Rows[i].Height = 40;
			}
			// Loaded after the categories, so it is in place before any category click can filter
			// it.
			this.dtInv = IMS.InventoryBusiness.EntryMaterialData._RetrieveAllQuickInv(this._systemConstants);
		}
		private void dgvProduct_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				return;
			}
			// Rows added by dgvCate_CellClick carry their source DataRow in Tag, which supplies
			// the ID and name below.
			if (this.dgvProduct.Rows[e.RowIndex].Tag == null)
			{
				return;
			}
			// Any failure converting the ID or showing the dialog is caught and ignored.
			try
			{
				DataRow dataRow = this.dgvProduct.Rows[e.RowIndex].Tag as DataRow;
				int num = Convert.ToInt32(dataRow["MaterialDataID"]);
				new InventoryDetail(this._systemConstants, dataRow["MaterialDataName"].ToString(), num).ShowDialog();
			}
			catch
			{
			}
		}
		private void dgvCate_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				return;
			}
			// Formatting a null Tag gives an empty string, which the length check then rejects.
			string text = string.Format("{0}", this.dgvCate.Rows[e.RowIndex].Tag);
			if (text.Length <= 0)
			{
				return;
			}
			this.dgvProduct.Rows.Clear();
			DataRow[] array = this.dtInv.Select(string.Format("codeMaterialCategoryID='{0}'", text));
			// The grid was just cleared, so num is the index of each newly added row.
			int num = 0;
			DataRow[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				DataRow dataRow = array2[i];
				string text2 = string.Format("{0}", dataRow["MaterialDataName"]);
				string text3 = string.Format("{0}", dataRow["Unit"]);
				string text4 = string.Empty;
				// A DBNull amount formats as an empty string, so the price is appended only when
				// present. For example, CGQty 5 with CGAmount 120 gives "5   ￥120".
				if (string.Format("{0}", dataRow["CGAmount"]).Length > 0)
				{
					text4 = string.Format("￥{0}", dataRow["CGAmount"]);
				}
				string text5 = string.Format("{0}   {1}", dataRow["CGQty"], text4);
				text4 = string.Empty;
				if (string.Format("{0}", dataRow["SalesAmount"]).Length > 0)
				{
					text4 = string.Format("￥{0}", dataRow["SalesAmount"]);
				}
				string text6 = string.Format("{0}  {1}", dataRow["SalesQty"], text4);
				text4 = string.Empty;
				if (string.Format("{0}", dataRow["SHAmount"]).Length > 0)
				{
					text4 = string.Format("￥{0}", dataRow["SHAmount"]);
				}
				string text7 = string.Format("{0}  {1}", dataRow["SHQty"], text4);
				text4 = string.Empty;
				if (string.Format("{0}", dataRow["KZAmount"]).Length > 0)
				{
					text4 = string.Format("￥{0}", dataRow["KZAmount"]);
				}
				string text8 = string.Format("{0}  {1}", dataRow["KZQty"], text4);
				text4 = string.Empty;
				if (string.Format("{0}", dataRow["PerAmount"]).Length > 0)
				{
					// The ratio is scaled, truncated and rescaled to two decimals. For example,
					// 0.12345 becomes 1234.5, then 1234, then 12.34, shown as "12.34%".
					text4 = string.Format("{0}%", (int)(Convert.ToDouble(dataRow["PerAmount"]) * 10000.0) / 100.0);
				}
				string text9 = string.Format("{0}  {1}", dataRow["NetAmount"], text4);
				this.dgvProduct.Rows.Add(new object[]
				{
					text2,
					text3,
					text5,
					text6,
					text7,
					text8,
					text9
				});
				// Stored so the double-click handler can read MaterialDataID and MaterialDataName.
				this.dgvProduct.Rows[num].Tag = dataRow;
				this.dgvProduct.Rows[num].Height = 30;
				num++;
			}
		}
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
			this.dgvCate = new DataGridView();
			this.ColumnCateName = new DataGridViewTextBoxColumn();
			this.dgvProduct = new DataGridView();
			this.ColumnProduct = new DataGridViewTextBoxColumn();
			this.ColumnInvUnit = new DataGridViewTextBoxColumn();
			this.ColumnInvQty = new DataGridViewTextBoxColumn();
			this.ColumnSalesQty = new DataGridViewTextBoxColumn();
			this.ColumnSH = new DataGridViewTextBoxColumn();
			this.ColumnQty = new DataGridViewTextBoxColumn();
			this.ColumnML = new DataGridViewTextBoxColumn();
			((ISupportInitialize)this.dgvCate).BeginInit();
			((ISupportInitialize)this.dgvProduct).BeginInit();
			base.SuspendLayout();
			this.dgvCate.AllowUserToAddRows = false;
			this.dgvCate.AllowUserToDeleteRows = false;
			this.dgvCate.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
			this.dgvCate.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvCate.Columns.AddRange(new DataGridViewColumn[]
			{
				this.ColumnCateName
			});
			this.dgvCate.Location = new Point(2, 2);
			this.dgvCate.Name = "dgvCate";
			this.dgvCate.RowHeadersVisible = false;
			this.dgvCate.ScrollBars = ScrollBars.Vertical;
			this.dgvCate.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvCate.Size = new Size(195, 397);
			this.dgvCate.TabIndex = 0;
			this.ColumnCateName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnCateName.HeaderText = "分类";
			this.ColumnCateName.Name = "ColumnCateName";
			this.ColumnCateName.ReadOnly = true;
			this.dgvProduct.AllowUserToAddRows = false;
			this.dgvProduct.AllowUserToDeleteRows = false;
			this.dgvProduct.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.dgvProduct.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvProduct.Columns.AddRange(new DataGridViewColumn[]
			{
				this.ColumnProduct,
				this.ColumnInvUnit,
				this.ColumnInvQty,
				this.ColumnSalesQty,
				this.ColumnSH,
				this.ColumnQty,
				this.ColumnML
			});
			this.dgvProduct.Location = new Point(194, 2);
			this.dgvProduct.Name = "dgvProduct";
			this.dgvProduct.RowHeadersVisible = false;
			this.dgvProduct.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this.dgvProduct.Size = new Size(807, 397);
			this.dgvProduct.TabIndex = 1;
			this.ColumnProduct.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnProduct.HeaderText = "材料名称";
			this.ColumnProduct.Name = "ColumnProduct";
			this.ColumnProduct.ReadOnly = true;
			this.ColumnInvUnit.HeaderText = "单位";
			this.ColumnInvUnit.Name = "ColumnInvUnit";
			this.ColumnInvUnit.ReadOnly = true;
			this.ColumnInvUnit.Width = 60;
			this.ColumnInvQty.HeaderText = "采购";
			this.ColumnInvQty.Name = "ColumnInvQty";
			this.ColumnInvQty.ReadOnly = true;
			this.ColumnInvQty.Width = 120;
			this.ColumnSalesQty.HeaderText = "销售";
			this.ColumnSalesQty.Name = "ColumnSalesQty";
			this.ColumnSalesQty.ReadOnly = true;
			this.ColumnSalesQty.Width = 120;
			this.ColumnSH.HeaderText = "损耗";
			this.ColumnSH.Name = "ColumnSH";
			this.ColumnSH.ReadOnly = true;
			this.ColumnSH.Width = 120;
			this.ColumnQty.HeaderText = "库存";
			this.ColumnQty.Name = "ColumnQty";
			this.ColumnQty.Width = 120;
			this.ColumnML.HeaderText = "毛利";
			this.ColumnML.Name = "ColumnML";
			this.ColumnML.ReadOnly = true;
			this.ColumnML.Width = 90;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(1004, 401);
			base.Controls.Add(this.dgvProduct);
			base.Controls.Add(this.dgvCate);
			base.Name = "FrmMaoLi";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "毛利分析";
			base.Load += new EventHandler(this.FrmQuickInv_Load);
			((ISupportInitialize)this.dgvCate).EndInit();
			((ISupportInitialize)this.dgvProduct).EndInit();
			base.ResumeLayout(false);
		}
	}
}
