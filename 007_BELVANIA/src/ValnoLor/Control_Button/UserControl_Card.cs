/*
 * Builds a fixed-size card tile. It shows a card's face value on a disabled button, its sale price
 * and its validity period, and exposes these values and an optional discount through read-only
 * properties. The constructors that take values fill the backing fields and the validity label
 * right after the controls are created. The Load handler later turns the stored amounts into text,
 * so values must be passed at construction to appear.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
namespace BELVANIA.ValnoLor.Control_Button
{
    public class UserControl_Card : UserControl
    {
        private Button btnCard;
        private Label lblPrice;
        private Label lblInDate;
        private Label lblPriceTitle;
        private Label lblExpiryTitle;
        /// <summary>
        /// Stays null unless a positive discount id was passed; Load checks it to decide whether to
        /// append the discount name.
        /// </summary>
        private Discount _Discount = null;
        private decimal _CardValue = 0.0m;
        private decimal _SalesAmount = 0.0m;
        /// <summary>
        /// Keeps the construction-time clock value unless SetExpiryDate replaces it, so the
        /// string-based constructor reports its creation moment here.
        /// </summary>
        private DateTime _ExpiryDate = DateTime.Now;
        private System.ComponentModel.IContainer components = null;

        public UserControl_Card()
        {
            InitializeComponent();
            Language.Set(this);
        }


        public UserControl_Card(decimal cardValue, decimal salesAmount,int Num, int UnitType, int discount)
        {
            InitializeComponent();
            _CardValue = cardValue;
            _SalesAmount = salesAmount;
            // Must run after InitializeComponent because it writes to lblInDate.
            SetExpiryDate(Num, UnitType);
            if (discount > 0)
            {
                _Discount = new Discount().Get(discount);
            }
        }

        public UserControl_Card(decimal cardValue, decimal salesAmount, string ExpiryDateName ,int discount)
        {
            InitializeComponent();
            _CardValue = cardValue;
            _SalesAmount = salesAmount;
            lblInDate.Text = ExpiryDateName;
            if (discount > 0)
            {
                _Discount = new Discount().Get(discount);
            }
        }

        private void btnCard_Click(object sender, EventArgs e)
        {
        }

        public Discount DiscountValue
        {
            get
            {
                return _Discount;
            }
        }
        public Decimal CardValue
        {
            get { return _CardValue; }
        }

        public Decimal SalesAmount
        {
            get { return _SalesAmount; }
        }

        public DateTime ExpiryDate
        {
            get { return _ExpiryDate; }
        }
        public string ExpiryDateName
        {
            get { return lblInDate.Text; }
        }

        /// <summary>
        /// Turns a count and a unit code into an absolute expiry, counted from the current clock,
        /// and a label. Unit 1 adds years, 2 adds months and 3 adds days. For example, Num=6 and
        /// UnitType=2 set the expiry six months from now and the label to 6 followed by the
        /// localized month text. A unit code above 3 matches no case, so the construction-time date
        /// and the designer label text remain.
        /// </summary>
        private void SetExpiryDate(int Num, int UnitType)
        {
            if (Num < 1 || UnitType < 1)
            {
                _ExpiryDate = new DateTime(2500, 1, 1);
                lblInDate.Text = "N/A";
            }
            else
            {
                switch (UnitType)
                {
                    case 1:
                        _ExpiryDate = DateTime.Now.AddYears(Num);
                        lblInDate.Text = string.Format("{0} {1}", Num, Language.Get("Year", "Year"));
                        break;
                    case 2:
                        _ExpiryDate = DateTime.Now.AddMonths(Num);
                        lblInDate.Text = string.Format("{0} {1}", Num, Language.Get("Month", "Month"));
                        break;
                    case 3:
                        _ExpiryDate = DateTime.Now.AddDays(Num);
                        lblInDate.Text = string.Format("{0} {1}", Num, Language.Get("Day", "Day"));
                        break;
                }
            }
        }
        private void UserControl_Card_Load(object sender, EventArgs e)
        {
            // C0 formats currency with no decimals in the current culture, so 500 becomes $500
            // under en-US. With a discount, its name follows in parentheses.
            btnCard.Text=_Discount  != null  ? string.Format("   {0}    ({1})", _CardValue.ToString("C0"), _Discount.Name)                                       : _CardValue.ToString("C0");
            lblPrice.Text = _SalesAmount.ToString("C0");
        }

        private void lblInDate_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCard = new Button();
            this.lblPrice = new Label();
            this.lblInDate = new Label();
            this.lblPriceTitle = new Label();
            this.lblExpiryTitle = new Label();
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
            this.btnCard.Location = new Point(11, 4);
            this.btnCard.Name = "btnCard";
            this.btnCard.Size = new Size(128, 67);
            this.btnCard.TabIndex = 7;
            this.btnCard.Text = "500";
            this.btnCard.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.btnCard.UseVisualStyleBackColor = false;
            this.btnCard.Click += new EventHandler(this.btnCard_Click);
            // 
            // lblPrice
            // 
            this.lblPrice.Anchor = AnchorStyles.Top;
            this.lblPrice.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblPrice.ForeColor = Color.White;
            this.lblPrice.Location = new Point(57, 72);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new Size(106, 23);
            this.lblPrice.TabIndex = 8;
            this.lblPrice.Text = "$50";
            this.lblPrice.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblInDate
            // 
            this.lblInDate.Anchor = AnchorStyles.Top;
            this.lblInDate.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblInDate.ForeColor = Color.White;
            this.lblInDate.Location = new Point(61, 99);
            this.lblInDate.Name = "lblInDate";
            this.lblInDate.Size = new Size(102, 23);
            this.lblInDate.TabIndex = 9;
            this.lblInDate.Text = "50Day";
            this.lblInDate.TextAlign = ContentAlignment.MiddleLeft;
            this.lblInDate.Click += new EventHandler(this.lblInDate_Click);
            // 
            // lblPriceTitle
            // 
            this.lblPriceTitle.Anchor = AnchorStyles.Top;
            this.lblPriceTitle.BackColor = Color.Transparent;
            this.lblPriceTitle.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblPriceTitle.ForeColor = Color.White;
            this.lblPriceTitle.Location = new Point(-7, 72);
            this.lblPriceTitle.Name = "lblPriceTitle";
            this.lblPriceTitle.Size = new Size(65, 23);
            this.lblPriceTitle.TabIndex = 10;
            this.lblPriceTitle.Text = "售价:";
            this.lblPriceTitle.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblExpiryTitle
            // 
            this.lblExpiryTitle.Anchor = AnchorStyles.Top;
            this.lblExpiryTitle.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblExpiryTitle.ForeColor = Color.White;
            this.lblExpiryTitle.Location = new Point(-4, 99);
            this.lblExpiryTitle.Name = "lblExpiryTitle";
            this.lblExpiryTitle.Size = new Size(62, 23);
            this.lblExpiryTitle.TabIndex = 11;
            this.lblExpiryTitle.Text = "有效期:";
            this.lblExpiryTitle.TextAlign = ContentAlignment.MiddleRight;
            // 
            // UserControl_Card
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.ForestGreen;
            this.Controls.Add(this.lblExpiryTitle);
            this.Controls.Add(this.lblPriceTitle);
            this.Controls.Add(this.lblInDate);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.btnCard);
            this.Name = "UserControl_Card";
            this.Size = new Size(150, 130);
            this.Load += new EventHandler(this.UserControl_Card_Load);
            this.ResumeLayout(false);
        }
    }
}
