using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IMS.InventoryBusiness;
using IMS.InventoryEntity;
using IMS.InventoryData;

namespace IMS.InventoryWin.Invoice
{
    partial class InvoiceDataList
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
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
            this.labelRetrieveSupplier = new System.Windows.Forms.Label();
            this.comboBoxVendor = new System.Windows.Forms.ComboBox();
            this.dateTimePickerRetrieveDate = new System.Windows.Forms.DateTimePicker();
            this.labelRetrieveDate = new System.Windows.Forms.Label();
            this.buttonInvoiceEdit = new System.Windows.Forms.Button();
            this.buttonInvoiceNew = new System.Windows.Forms.Button();
            this.dgv_invoice = new System.Windows.Forms.DataGridView();
            this.ChkAllDate = new System.Windows.Forms.CheckBox();
            this.ColumnInvoiceNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPONumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSupplier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInvoiceDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnReceiveDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIsPaid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPaidDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNetAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTotalAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInvoiceDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_invoice)).BeginInit();
            this.SuspendLayout();
            // 
            // labelRetrieveSupplier
            // 
            this.labelRetrieveSupplier.Location = new System.Drawing.Point(317, 11);
            this.labelRetrieveSupplier.Name = "labelRetrieveSupplier";
            this.labelRetrieveSupplier.Size = new System.Drawing.Size(118, 25);
            this.labelRetrieveSupplier.TabIndex = 18;
            this.labelRetrieveSupplier.Text = "Vendor:";
            this.labelRetrieveSupplier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxVendor
            // 
            this.comboBoxVendor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVendor.FormattingEnabled = true;
            this.comboBoxVendor.Location = new System.Drawing.Point(444, 12);
            this.comboBoxVendor.Name = "comboBoxVendor";
            this.comboBoxVendor.Size = new System.Drawing.Size(229, 20);
            this.comboBoxVendor.TabIndex = 16;
            this.comboBoxVendor.SelectedIndexChanged += new System.EventHandler(this.comboBoxVendor_SelectedIndexChanged);
            // 
            // dateTimePickerRetrieveDate
            // 
            this.dateTimePickerRetrieveDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerRetrieveDate.Location = new System.Drawing.Point(136, 13);
            this.dateTimePickerRetrieveDate.Name = "dateTimePickerRetrieveDate";
            this.dateTimePickerRetrieveDate.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerRetrieveDate.TabIndex = 15;
            this.dateTimePickerRetrieveDate.ValueChanged += new System.EventHandler(this.dateTimePickerRetrieveDate_ValueChanged);
            // 
            // labelRetrieveDate
            // 
            this.labelRetrieveDate.Location = new System.Drawing.Point(12, 11);
            this.labelRetrieveDate.Name = "labelRetrieveDate";
            this.labelRetrieveDate.Size = new System.Drawing.Size(118, 25);
            this.labelRetrieveDate.TabIndex = 17;
            this.labelRetrieveDate.Text = "Invoice Date:";
            this.labelRetrieveDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonInvoiceEdit
            // 
            this.buttonInvoiceEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInvoiceEdit.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonInvoiceEdit.Location = new System.Drawing.Point(765, 444);
            this.buttonInvoiceEdit.Name = "buttonInvoiceEdit";
            this.buttonInvoiceEdit.Size = new System.Drawing.Size(85, 35);
            this.buttonInvoiceEdit.TabIndex = 20;
            this.buttonInvoiceEdit.Text = "E&dit";
            this.buttonInvoiceEdit.Click += new System.EventHandler(this.buttonInvoiceEdit_Click);
            // 
            // buttonInvoiceNew
            // 
            this.buttonInvoiceNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInvoiceNew.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonInvoiceNew.Location = new System.Drawing.Point(674, 444);
            this.buttonInvoiceNew.Name = "buttonInvoiceNew";
            this.buttonInvoiceNew.Size = new System.Drawing.Size(85, 35);
            this.buttonInvoiceNew.TabIndex = 19;
            this.buttonInvoiceNew.Text = "&New";
            this.buttonInvoiceNew.Click += new System.EventHandler(this.buttonInvoiceNew_Click);
            // 
            // dgv_invoice
            // 
            this.dgv_invoice.AllowUserToAddRows = false;
            this.dgv_invoice.AllowUserToDeleteRows = false;
            this.dgv_invoice.AllowUserToResizeRows = false;
            this.dgv_invoice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_invoice.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_invoice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_invoice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnInvoiceNumber,
            this.ColumnPONumber,
            this.ColumnSupplier,
            this.ColumnInvoiceDate,
            this.ColumnReceiveDate,
            this.ColumnIsPaid,
            this.ColumnPaidDate,
            this.ColumnNetAmount,
            this.ColumnTotalAmount,
            this.ColumnTax,
            this.ColumnInvoiceDescription});
            this.dgv_invoice.Location = new System.Drawing.Point(14, 52);
            this.dgv_invoice.MultiSelect = false;
            this.dgv_invoice.Name = "dgv_invoice";
            this.dgv_invoice.RowTemplate.Height = 23;
            this.dgv_invoice.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_invoice.Size = new System.Drawing.Size(834, 389);
            this.dgv_invoice.TabIndex = 21;
            // 
            // ChkAllDate
            // 
            this.ChkAllDate.AutoSize = true;
            this.ChkAllDate.Location = new System.Drawing.Point(253, 15);
            this.ChkAllDate.Name = "ChkAllDate";
            this.ChkAllDate.Size = new System.Drawing.Size(72, 16);
            this.ChkAllDate.TabIndex = 22;
            this.ChkAllDate.Text = "All Date";
            this.ChkAllDate.UseVisualStyleBackColor = true;
            this.ChkAllDate.CheckedChanged += new System.EventHandler(this.ChkAllDate_CheckedChanged);
            // 
            // ColumnInvoiceNumber
            // 
            this.ColumnInvoiceNumber.HeaderText = "Number #";
            this.ColumnInvoiceNumber.Name = "ColumnInvoiceNumber";
            this.ColumnInvoiceNumber.ReadOnly = true;
            this.ColumnInvoiceNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnPONumber
            // 
            this.ColumnPONumber.HeaderText = "PO#";
            this.ColumnPONumber.Name = "ColumnPONumber";
            this.ColumnPONumber.ReadOnly = true;
            // 
            // ColumnSupplier
            // 
            this.ColumnSupplier.HeaderText = "Vendor";
            this.ColumnSupplier.Name = "ColumnSupplier";
            this.ColumnSupplier.ReadOnly = true;
            this.ColumnSupplier.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnInvoiceDate
            // 
            this.ColumnInvoiceDate.HeaderText = "InvoiceDate";
            this.ColumnInvoiceDate.Name = "ColumnInvoiceDate";
            this.ColumnInvoiceDate.ReadOnly = true;
            this.ColumnInvoiceDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnReceiveDate
            // 
            this.ColumnReceiveDate.HeaderText = "ReceiveDate";
            this.ColumnReceiveDate.Name = "ColumnReceiveDate";
            this.ColumnReceiveDate.ReadOnly = true;
            this.ColumnReceiveDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnIsPaid
            // 
            this.ColumnIsPaid.HeaderText = "IsPaid";
            this.ColumnIsPaid.Name = "ColumnIsPaid";
            this.ColumnIsPaid.ReadOnly = true;
            this.ColumnIsPaid.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnPaidDate
            // 
            this.ColumnPaidDate.HeaderText = "PaidDate";
            this.ColumnPaidDate.Name = "ColumnPaidDate";
            this.ColumnPaidDate.ReadOnly = true;
            this.ColumnPaidDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnNetAmount
            // 
            this.ColumnNetAmount.HeaderText = "NetAmount";
            this.ColumnNetAmount.Name = "ColumnNetAmount";
            this.ColumnNetAmount.ReadOnly = true;
            this.ColumnNetAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnTotalAmount
            // 
            this.ColumnTotalAmount.HeaderText = "TotalAmount";
            this.ColumnTotalAmount.Name = "ColumnTotalAmount";
            this.ColumnTotalAmount.ReadOnly = true;
            this.ColumnTotalAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnTax
            // 
            this.ColumnTax.HeaderText = "Tax";
            this.ColumnTax.Name = "ColumnTax";
            this.ColumnTax.ReadOnly = true;
            this.ColumnTax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnInvoiceDescription
            // 
            this.ColumnInvoiceDescription.HeaderText = "Description";
            this.ColumnInvoiceDescription.Name = "ColumnInvoiceDescription";
            this.ColumnInvoiceDescription.ReadOnly = true;
            this.ColumnInvoiceDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // InvoiceDataList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 483);
            this.Controls.Add(this.ChkAllDate);
            this.Controls.Add(this.dgv_invoice);
            this.Controls.Add(this.buttonInvoiceEdit);
            this.Controls.Add(this.buttonInvoiceNew);
            this.Controls.Add(this.labelRetrieveSupplier);
            this.Controls.Add(this.comboBoxVendor);
            this.Controls.Add(this.dateTimePickerRetrieveDate);
            this.Controls.Add(this.labelRetrieveDate);
            this.Name = "InvoiceDataList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "InvoiceDataList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.InvoiceDataList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_invoice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelRetrieveSupplier;
        private System.Windows.Forms.ComboBox comboBoxVendor;
        private System.Windows.Forms.DateTimePicker dateTimePickerRetrieveDate;
        private System.Windows.Forms.Label labelRetrieveDate;
        private System.Windows.Forms.Button buttonInvoiceEdit;
        private System.Windows.Forms.Button buttonInvoiceNew;
        private System.Windows.Forms.DataGridView dgv_invoice;
        private System.Windows.Forms.CheckBox ChkAllDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInvoiceNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPONumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSupplier;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInvoiceDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReceiveDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIsPaid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPaidDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNetAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTotalAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInvoiceDescription;
    }
}
