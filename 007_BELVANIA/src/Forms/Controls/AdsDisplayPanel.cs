/*
 * Extends SalesOrderPanel in view mode with a payment label docked under the order. The
 * one-argument SetSalesOrder hides that label, so a plain order update clears earlier checkout
 * lines. The three-argument overload writes one line per tender plus a change line and sizes the
 * label to fit.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms.Controls
{
    /// <summary>
    /// The order shown on the customer's second screen (AdsDisplay): the order's items as SalesOrderPanel
    /// lists them, and at checkout the tenders received and the change due under them.
    /// </summary>
    public class AdsDisplayPanel : SalesOrderPanel
    {
        private readonly Label lblPayment = new Label();

        public AdsDisplayPanel()
            : base(OrderDisplayMode.View)
        {
            this.Dock = DockStyle.Fill;
            lblPayment.Dock = DockStyle.Bottom;
            lblPayment.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            lblPayment.TextAlign = ContentAlignment.MiddleRight;
            lblPayment.Visible = false;
            this.Controls.Add(lblPayment);
        }

        /// <summary>
        /// Because this hides the base method with new, a call through a SalesOrderPanel reference
        /// runs the base version and leaves the label as it was.
        /// </summary>
        public new void SetSalesOrder(SalesOrder salesOrder)
        {
            lblPayment.Visible = false;
            base.SetSalesOrder(salesOrder);
        }

        public void SetSalesOrder(SalesOrder salesOrder, List<Settlement> settlements, decimal change)
        {
            base.SetSalesOrder(salesOrder);
            StringBuilder text = new StringBuilder();
            // Null settlements still give the change line.
            if (settlements != null)
                foreach (Settlement settlement in settlements)
                    text.AppendFormat("{0}: {1:0.00}\r\n", settlement.TypeName, settlement.ReceivedAmount);
            text.AppendFormat("{0}: {1:0.00}", Language.Get("Change", "Change"), change);
            lblPayment.Text = text.ToString();
            // Each line gets the font height plus 2, and 8 is added once. With two tenders the
            // text has three lines, so a font height of 22 gives (22+2)*3+8 = 80.
            lblPayment.Height = (lblPayment.Font.Height + 2) * (text.ToString().Split('\n').Length) + 8;
            lblPayment.Visible = true;
        }
    }
}
