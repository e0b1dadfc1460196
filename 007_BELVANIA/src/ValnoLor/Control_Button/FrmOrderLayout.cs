using System;
using System.Windows.Forms;
using static BELVANIA.FloorPlan.Commom;

namespace BELVANIA.ValnoLor.Control_Button
{
    public partial class FrmOrderLayout : Form
    {

        public FrmOrderLayout()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Saves the code as text under "OrderStyle", then sets App.OrderStyle, and only then sets
        /// DialogResult, so the caller sees the new value once the modal dialog returns OK.
        /// </summary>
        void ChangeLayout(int OrderStyle)
        {
            Function.SaveValueToConfig("OrderStyle", OrderStyle.ToString());
            App.OrderStyle = OrderStyle;
            this.DialogResult = DialogResult.OK;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the modal dialog without touching the saved setting or App.OrderStyle.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnHotel_Click(object sender, EventArgs e)
        {
            // Each button passes its own fixed code, and the codes are not consecutive: 1, 2, 8,
            // 9, 88, 89, 98, 99.
            ChangeLayout(1);
        }

        private void btnCanting_Click(object sender, EventArgs e)
        {
            ChangeLayout(2);
        }

        private void btnQuickmeal_Click(object sender, EventArgs e)
        {
            ChangeLayout(8);
        }

        private void btnBakery_Click(object sender, EventArgs e)
        {
            ChangeLayout(9);
        }

        private void btnSPA_Click(object sender, EventArgs e)
        {
            ChangeLayout(99);
        }

        private void btnWashing_Click(object sender, EventArgs e)
        {
            ChangeLayout(98);
        }

        private void FrmOrderLayout_Load(object sender, EventArgs e)
        {

        }

        private void btnBrinoVia_Click(object sender, EventArgs e)
        {
            ChangeLayout(88);
        }

        private void btnAyce_Click(object sender, EventArgs e)
        {
            ChangeLayout(89);
        }
    }
}
