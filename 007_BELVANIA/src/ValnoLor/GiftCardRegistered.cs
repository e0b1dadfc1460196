/*
 * A borderless dialog shows gift card rows as cards, up to six per page in up to three columns,
 * and lets the user pick one. The constructor sizes the window from the row count. The Load
 * handler and the arrow buttons then call ShowCardList, which moves StartIndex past each card it
 * draws, so afterwards StartIndex points at the first row not yet shown. Clicking a selectable
 * card stores it and enables Select, and after an OK result the caller reads RowIndex.
 */
namespace BELVANIA.ValnoLor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using BELVANIA.ValnoLor.Control_Button;

    public class GiftCardRegistered : Form
    {
        private GroupBox gbCardList;
        private Button btnOK;
        private Button btnClose;
        private int CardMaxCol = 3;
        private int CardWith = 280;
        private int CardHeight = 300;
        private int CardSpace = 10;
        private DataRow[] Rows = null;
        private int StartIndex = 0;
        private int PageSize = 6;
        private Button btnDown;
        private Button btnUp;
        private UserControl_RegisteredCard Obj = null;
        private IContainer components = null;

        public GiftCardRegistered(DataRow[] CardRows)
        {
            this.InitializeComponent();
            Language.Set(this);
            this.Rows = CardRows;
            // The paging buttons only appear when the rows do not fit on one page.
            if (this.Rows.Length > this.PageSize)
            {
                this.btnUp.Visible = true;
                this.btnDown.Visible = true;
            }
            else
            {
                this.btnUp.Visible = false;
                this.btnDown.Visible = false;
            }
            // The designer layout holds one card, so the form grows by one card step for each
            // extra column and row. With 8 rows, columns is 3 and rowCount is ceil(6 / 3) = 2,
            // which adds 580 to the width and 310 to the height.
            int columns = Math.Max(1, (this.Rows.Length >= this.CardMaxCol) ? this.CardMaxCol : this.Rows.Length);
            int rowCount = Math.Max(1, (int)Math.Ceiling(Convert.ToDouble(Math.Min(this.Rows.Length, this.PageSize)) / Convert.ToDouble(columns)));
            this.Width += (columns - 1) * (this.CardWith + this.CardSpace);
            this.Height += (rowCount - 1) * (this.CardHeight + this.CardSpace);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            this.ShowCardList();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // StartIndex is one past the last card shown, so this finds the start of the current
            // page, and subtracting a page goes back one. With 8 rows and cards 6 and 7 shown,
            // StartIndex is 8, giving (7 / 6) * 6 = 6 and then 0.
            int currentPageStart = ((this.StartIndex - 1) / this.PageSize) * this.PageSize;
            this.StartIndex = currentPageStart - this.PageSize;
            if (this.StartIndex < 0)
            {
                this.StartIndex = 0;
            }
            this.ShowCardList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void GiftCardRegistered_Load(object sender, EventArgs e)
        {
            this.ShowCardList();
        }

        private void InitializeComponent()
        {
            this.gbCardList = new GroupBox();
            this.btnOK = new Button();
            this.btnClose = new Button();
            this.btnDown = new Button();
            this.btnUp = new Button();
            base.SuspendLayout();
            this.gbCardList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.gbCardList.BackColor = Color.White;
            this.gbCardList.Location = new Point(0x18, 0x19);
            this.gbCardList.Name = "gbCardList";
            this.gbCardList.Size = new Size(0x127, 0x152);
            this.gbCardList.TabIndex = 0x39;
            this.gbCardList.TabStop = false;
            this.gbCardList.Text = "Registered Card List";
            this.btnOK.Anchor = AnchorStyles.Bottom;
            this.btnOK.Enabled = false;
            this.btnOK.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnOK.Location = new Point(0x92, 0x171);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x52, 50);
            this.btnOK.TabIndex = 0x3a;
            this.btnOK.Text = "Select";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnClose.Anchor = AnchorStyles.Bottom;
            this.btnClose.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnClose.Location = new Point(240, 0x171);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x52, 50);
            this.btnClose.TabIndex = 0x3b;
            this.btnClose.Text = "Exit";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnDown.Anchor = AnchorStyles.Bottom;
            this.btnDown.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnDown.Location = new Point(0x51, 0x171);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(60, 50);
            this.btnDown.TabIndex = 0x3d;
            this.btnDown.Text = "∨";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            this.btnUp.Anchor = AnchorStyles.Bottom;
            this.btnUp.Enabled = false;
            this.btnUp.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnUp.Location = new Point(0x16, 0x171);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(60, 50);
            this.btnUp.TabIndex = 0x3c;
            this.btnUp.Text = "∧";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x156, 0x1b4);
            base.Controls.Add(this.btnDown);
            base.Controls.Add(this.btnUp);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.gbCardList);
            base.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.LightSalmon;
            base.Name = "GiftCardRegistered";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.Load += new EventHandler(this.GiftCardRegistered_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Tag holds the card's index into the constructor's row array. With no card chosen this is
        /// 0, the same as the first row, so check the dialog result first.
        /// </summary>
        public int RowIndex =>
            ((this.Obj != null) ? Convert.ToInt32(this.Obj.Tag) : 0);

        private void ShowCardList()
        {
            // With no rows nothing is drawn, and the buttons keep their designer states.
            if (this.Rows.Length != 0)
            {
                this.gbCardList.Controls.Clear();
                int columnsLeft = this.CardMaxCol;
                int left = 8;
                int top = 0x23;
                int stepX = this.CardWith + this.CardSpace;
                int stepY = this.CardHeight + this.CardSpace;
                int shown = 0;
                // The post-increment compares before counting, so at most PageSize cards are drawn
                // per call.
                while ((this.StartIndex < this.Rows.Length) && (shown++ < this.PageSize))
                {
                    int index = this.StartIndex;
                    this.StartIndex++;
                    UserControl_RegisteredCard card = new UserControl_RegisteredCard(this.Rows[index]) {
                        Location = new Point(left, top),
                        Size = new Size(this.CardWith, this.CardHeight),
                        Tag = index
                    };
                    this.gbCardList.Controls.Add(card);
                    DateTime inDate = Convert.ToDateTime(this.Rows[index]["InDate"]);
                    decimal balance = Convert.ToDecimal(this.Rows[index]["GiftCardBalance"]);
                    // Cards with a balance under 0.01, an inactive flag or an InDate already past
                    // are grayed and get no click handler, so they cannot be selected.
                    if (((balance < 0.01M) || !Convert.ToBoolean(this.Rows[index]["FlagActive"])) || (DateTime.Now > inDate))
                    {
                        card.BackColor = Color.Gray;
                    }
                    else
                    {
                        card.Click += new EventHandler(this.UCard_Click);
                    }
                    left += stepX;
                    // After CardMaxCol cards, placement wraps to the left edge of the next row.
                    if (--columnsLeft == 0)
                    {
                        columnsLeft = this.CardMaxCol;
                        top += stepY;
                        left = 8;
                    }
                }
                // Up stays disabled while StartIndex is at most one page in, which covers the
                // first page. Down stays enabled while unshown rows remain.
                this.btnUp.Enabled = this.StartIndex > this.PageSize;
                this.btnDown.Enabled = this.StartIndex < this.Rows.Length;
            }
        }

        private void UCard_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.gbCardList.Controls)
            {
                // Gray cards keep their color. Every other card is reset to green before the
                // clicked one is highlighted.
                if (control.BackColor != Color.Gray)
                {
                    control.BackColor = Color.ForestGreen;
                }
            }
            this.Obj = (UserControl_RegisteredCard) sender;
            this.Obj.BackColor = Color.OrangeRed;
            this.btnOK.Enabled = true;
        }
    }
}
