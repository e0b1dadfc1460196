/*
 * Shows one registered card's stored details from a data row in a tall tile of title and value
 * labels. The constructor only keeps the row. The Load handler reads fixed column names, converts
 * amounts and dates, and writes them into the value labels. Without a row, every label keeps its
 * designer placeholder text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace BELVANIA.ValnoLor.Control_Button
{
    public class UserControl_RegisteredCard : UserControl
    {
        private Button btnCard;
        private Label lblCardNumber;
        private Label vExpiry;
        private Label lblExpiryTitle;
        private Label lblCustomer;
        private Label vCustomer;
        private Label lblBirthDay;
        private Label vBirthday;
        private Label lblPhone;
        private Label vPhone;
        private Label lblMobile;
        private Label vMobile;
        private Label lblEmail;
        private Label vEmail;
        private Label lblBalance;
        private Label vBalance;

        private DataRow _Dr = null;
        private System.ComponentModel.IContainer components = null;

        public UserControl_RegisteredCard()
        {
            InitializeComponent();
            Language.Set(this);
        }
        /// <summary>
        /// Chains to the parameterless constructor so the controls exist and are localized before
        /// the row is stored.
        /// </summary>
        public UserControl_RegisteredCard(DataRow Dr)
            : this()
        {
            _Dr = Dr;
        }

        private void UserControl_RegisteredCard_Load(object sender, EventArgs e)
        {
            if (_Dr != null)
            {
                // Each column name must exist in the row. A DBNull in CardValue, GiftCardBalance,
                // InDate or DateOfBirth makes its Convert call throw.
                lblCardNumber.Text = _Dr["CardNumber"].ToString();
                btnCard.Text = Convert.ToDouble(_Dr["CardValue"]).ToString("C0");
                // The face value is shown whole (C0) but the balance keeps two decimals (C2), so
                // 50 and 12.5 display as $50 and $12.50 under en-US.
                vBalance.Text = Convert.ToDouble(_Dr["GiftCardBalance"]).ToString("C2");
                vExpiry.Text = App.GetExpiry(Convert.ToDateTime(_Dr["InDate"]));
                vMobile.Text = _Dr["Mobile"].ToString();
                vPhone.Text = _Dr["Phone"].ToString();
                vEmail.Text = _Dr["Email"].ToString();
                vCustomer.Text = string.Format("{0} {1}", _Dr["FirstName"], _Dr["LastName"]);
                vBirthday.Text = App.GetBirthDay(Convert.ToDateTime(_Dr["DateOfBirth"]));
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Title labels are right-aligned, and x plus width is 91 for every row (11+80, or 2+89 for
        /// the wider cell phone title), so their text ends at one shared edge.
        /// </summary>
        private static void SetupTitleLabel(Label label, string name, int x, int y, int width, int tabIndex, string text)
        {
            label.Anchor = AnchorStyles.Top;
            label.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            label.ForeColor = Color.White;
            label.Location = new Point(x, y);
            label.Name = name;
            label.Size = new Size(width, 23);
            label.TabIndex = tabIndex;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// All value labels share x 89 and width 188, so only the row position, font size and text
        /// differ.
        /// </summary>
        private static void SetupValueLabel(Label label, string name, int y, float fontSize, int tabIndex, string text)
        {
            label.Anchor = AnchorStyles.Top;
            label.Font = new Font("Microsoft Sans Serif", fontSize, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label.ForeColor = Color.White;
            label.Location = new Point(89, y);
            label.Name = name;
            label.Size = new Size(188, 23);
            label.TabIndex = tabIndex;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleLeft;
        }

        private void InitializeComponent()
        {
            this.btnCard = new Button();
            this.lblCardNumber = new Label();
            this.vExpiry = new Label();
            this.lblExpiryTitle = new Label();
            this.lblCustomer = new Label();
            this.vCustomer = new Label();
            this.lblBirthDay = new Label();
            this.vBirthday = new Label();
            this.lblPhone = new Label();
            this.vPhone = new Label();
            this.lblMobile = new Label();
            this.vMobile = new Label();
            this.lblEmail = new Label();
            this.vEmail = new Label();
            this.lblBalance = new Label();
            this.vBalance = new Label();
            this.SuspendLayout();
            // 
            // btnCard
            // 
            this.btnCard.Anchor = AnchorStyles.Top;
            this.btnCard.BackColor = Color.White;
            this.btnCard.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCard.Enabled = false;
            this.btnCard.Font = new Font("Microsoft Sans Serif", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCard.ForeColor = Color.Black;
            this.btnCard.Location = new Point(18, 31);
            this.btnCard.Name = "btnCard";
            this.btnCard.Size = new Size(245, 65);
            this.btnCard.TabIndex = 7;
            this.btnCard.Text = "500";
            this.btnCard.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.btnCard.UseVisualStyleBackColor = false;
            // 
            // lblCardNumber
            // 
            this.lblCardNumber.Anchor = AnchorStyles.Top;
            this.lblCardNumber.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblCardNumber.ForeColor = Color.White;
            this.lblCardNumber.Location = new Point(30, 4);
            this.lblCardNumber.Name = "lblCardNumber";
            this.lblCardNumber.Size = new Size(220, 23);
            this.lblCardNumber.TabIndex = 8;
            this.lblCardNumber.Text = "CardNumber";
            this.lblCardNumber.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // value and title labels
            // 
            SetupValueLabel(this.vExpiry, "vExpiry", 124, 9F, 9, "50Day");
            SetupTitleLabel(this.lblExpiryTitle, "lblExpiryTitle", 11, 124, 80, 11, "Expiry:");
            SetupTitleLabel(this.lblCustomer, "lblCustomer", 11, 148, 80, 13, "Customer:");
            SetupValueLabel(this.vCustomer, "vCustomer", 147, 10.5F, 12, "Customer");
            SetupTitleLabel(this.lblBirthDay, "lblBirthDay", 11, 172, 80, 15, "Birthday:");
            SetupValueLabel(this.vBirthday, "vBirthday", 172, 9F, 14, "BirthDay");
            SetupTitleLabel(this.lblPhone, "lblPhone", 11, 196, 80, 17, "Phone:");
            SetupValueLabel(this.vPhone, "vPhone", 196, 10.5F, 16, "Phone");
            SetupTitleLabel(this.lblMobile, "lblMobile", 2, 220, 89, 19, "Cell phone:");
            SetupValueLabel(this.vMobile, "vMobile", 220, 10.5F, 18, "Mobile");
            SetupTitleLabel(this.lblEmail, "lblEmail", 11, 244, 80, 21, "Email:");
            SetupValueLabel(this.vEmail, "vEmail", 244, 10.5F, 20, "Email");
            SetupTitleLabel(this.lblBalance, "lblBalance", 11, 100, 80, 23, "Balance:");
            this.lblBalance.BackColor = Color.Transparent;
            SetupValueLabel(this.vBalance, "vBalance", 100, 10.5F, 22, "$50");
            // 
            // UserControl_RegisteredCard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.ForestGreen;
            this.Controls.Add(this.lblBalance);
            this.Controls.Add(this.vBalance);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.vEmail);
            this.Controls.Add(this.lblMobile);
            this.Controls.Add(this.vMobile);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.vPhone);
            this.Controls.Add(this.lblBirthDay);
            this.Controls.Add(this.vBirthday);
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.vCustomer);
            this.Controls.Add(this.lblExpiryTitle);
            this.Controls.Add(this.vExpiry);
            this.Controls.Add(this.lblCardNumber);
            this.Controls.Add(this.btnCard);
            this.Name = "UserControl_RegisteredCard";
            this.Size = new Size(280, 300);
            this.Load += new EventHandler(this.UserControl_RegisteredCard_Load);
            this.ResumeLayout(false);
        }
    }
}
