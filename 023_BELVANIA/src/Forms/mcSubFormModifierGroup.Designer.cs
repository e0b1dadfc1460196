namespace BELVANIA.Forms
{
    partial class mcSubFormModifierGroup
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TreeView tvwModifierGroup;
        private System.Windows.Forms.TreeView tvwModifier;
        private System.Windows.Forms.Button btnRelaodModifierTree;
        private System.Windows.Forms.Button btnEditModifierGroup;
        private System.Windows.Forms.Button btnDeleteModifierGroup;
        private System.Windows.Forms.Button btnAddModifierGroup;
        private System.Windows.Forms.ContextMenuStrip cMenuGroupItem;
        private System.Windows.Forms.ToolStripMenuItem muItemRemove;
        private System.Windows.Forms.ToolStripMenuItem muItemSetDefault;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRelaodModifierTree = new System.Windows.Forms.Button();
            this.btnEditModifierGroup = new System.Windows.Forms.Button();
            this.btnDeleteModifierGroup = new System.Windows.Forms.Button();
            this.btnAddModifierGroup = new System.Windows.Forms.Button();
            this.tvwModifier = new System.Windows.Forms.TreeView();
            this.tvwModifierGroup = new System.Windows.Forms.TreeView();
            this.cMenuGroupItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.muItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.muItemSetDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.cMenuGroupItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnRelaodModifierTree);
            this.groupBox1.Controls.Add(this.btnEditModifierGroup);
            this.groupBox1.Controls.Add(this.btnDeleteModifierGroup);
            this.groupBox1.Controls.Add(this.btnAddModifierGroup);
            this.groupBox1.Controls.Add(this.tvwModifier);
            this.groupBox1.Controls.Add(this.tvwModifierGroup);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(840, 651);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Modifier Group";
            // 
            // btnRelaodModifierTree
            // 
            this.btnRelaodModifierTree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRelaodModifierTree.Location = new System.Drawing.Point(761, 611);
            this.btnRelaodModifierTree.Name = "btnRelaodModifierTree";
            this.btnRelaodModifierTree.Size = new System.Drawing.Size(64, 30);
            this.btnRelaodModifierTree.TabIndex = 6;
            this.btnRelaodModifierTree.Text = "Refresh";
            this.btnRelaodModifierTree.UseVisualStyleBackColor = true;
            this.btnRelaodModifierTree.Click += new System.EventHandler(this.btnRelaodModifierTree_Click);
            // 
            // btnEditModifierGroup
            // 
            this.btnEditModifierGroup.Enabled = false;
            this.btnEditModifierGroup.Location = new System.Drawing.Point(336, 611);
            this.btnEditModifierGroup.Name = "btnEditModifierGroup";
            this.btnEditModifierGroup.Size = new System.Drawing.Size(64, 30);
            this.btnEditModifierGroup.TabIndex = 4;
            this.btnEditModifierGroup.Text = "Edit";
            this.btnEditModifierGroup.UseVisualStyleBackColor = true;
            this.btnEditModifierGroup.Click += new System.EventHandler(this.btnEditModifierGroup_Click);
            // 
            // btnDeleteModifierGroup
            // 
            this.btnDeleteModifierGroup.Enabled = false;
            this.btnDeleteModifierGroup.Location = new System.Drawing.Point(252, 611);
            this.btnDeleteModifierGroup.Name = "btnDeleteModifierGroup";
            this.btnDeleteModifierGroup.Size = new System.Drawing.Size(64, 30);
            this.btnDeleteModifierGroup.TabIndex = 3;
            this.btnDeleteModifierGroup.Text = "Delete";
            this.btnDeleteModifierGroup.UseVisualStyleBackColor = true;
            this.btnDeleteModifierGroup.Click += new System.EventHandler(this.btnDeleteModifierGroup_Click);
            // 
            // btnAddModifierGroup
            // 
            this.btnAddModifierGroup.Enabled = false;
            this.btnAddModifierGroup.Location = new System.Drawing.Point(168, 611);
            this.btnAddModifierGroup.Name = "btnAddModifierGroup";
            this.btnAddModifierGroup.Size = new System.Drawing.Size(64, 30);
            this.btnAddModifierGroup.TabIndex = 2;
            this.btnAddModifierGroup.Text = "Add";
            this.btnAddModifierGroup.UseVisualStyleBackColor = true;
            this.btnAddModifierGroup.Click += new System.EventHandler(this.btnAddModifierGroup_Click);
            // 
            // tvwModifier
            // 
            this.tvwModifier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvwModifier.Location = new System.Drawing.Point(440, 47);
            this.tvwModifier.Name = "tvwModifier";
            this.tvwModifier.Size = new System.Drawing.Size(385, 555);
            this.tvwModifier.TabIndex = 5;
            this.tvwModifier.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwModifier_AfterSelect);
            this.tvwModifier.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvwModifier_ItemDrag);
            // 
            // tvwModifierGroup
            // 
            this.tvwModifierGroup.AllowDrop = true;
            this.tvwModifierGroup.ContextMenuStrip = this.cMenuGroupItem;
            this.tvwModifierGroup.Location = new System.Drawing.Point(15, 47);
            this.tvwModifierGroup.Name = "tvwModifierGroup";
            this.tvwModifierGroup.Size = new System.Drawing.Size(385, 555);
            this.tvwModifierGroup.TabIndex = 1;
            this.tvwModifierGroup.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvwModifierGroup_DragDrop);
            this.tvwModifierGroup.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwModifierGroup_AfterSelect);
            this.tvwModifierGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvwModifierGroup_MouseDown);
            this.tvwModifierGroup.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvwModifierGroup_DragEnter);
            // 
            // cMenuGroupItem
            // 
            this.cMenuGroupItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.muItemRemove,
            this.muItemSetDefault});
            this.cMenuGroupItem.Name = "cMenuGroupItem";
            this.cMenuGroupItem.ShowImageMargin = false;
            this.cMenuGroupItem.Size = new System.Drawing.Size(163, 48);
            // 
            // muItemRemove
            // 
            this.muItemRemove.Name = "muItemRemove";
            this.muItemRemove.Size = new System.Drawing.Size(162, 22);
            this.muItemRemove.Text = "Remove";
            this.muItemRemove.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.muItemRemove.Click += new System.EventHandler(this.muItemRemove_Click);
            // 
            // muItemSetDefault
            // 
            this.muItemSetDefault.Name = "muItemSetDefault";
            this.muItemSetDefault.Size = new System.Drawing.Size(162, 22);
            this.muItemSetDefault.Text = "Set As Default Item";
            this.muItemSetDefault.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.muItemSetDefault.Click += new System.EventHandler(this.muItemSetDefault_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(437, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "Modifier Tree:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "Modifier Group Tree:";
            // 
            // mcSubFormModifierGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(860, 671);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("宋体", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormModifierGroup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modifier Group";
            this.Load += new System.EventHandler(this.ProductModifierForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.cMenuGroupItem.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
