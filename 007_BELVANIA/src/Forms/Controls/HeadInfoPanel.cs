/*
 * Header strip with order, table and employee fields and two icon buttons. It is set up with a
 * transparent background, and on load both icon buttons are styled through App.DecorateButton.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BELVANIA.Business;
using System.Drawing.Imaging;
using BELVANIA.Business.MTermEngine;


namespace BELVANIA.Forms.Controls
{
    /// <summary>
    /// 头部面板
    /// </summary>
    public partial class HeadInfoPanel : UserControl
    {
        public HeadInfoPanel()
        {
            InitializeComponent();

            // A transparent BackColor is accepted only once SupportsTransparentBackColor is
            // enabled, so this call must come before the colour is assigned.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            this.BackColor = Color.Transparent;
        }

        private void HeadInfoPanel_Load(object sender, EventArgs e)
        {
            App.DecorateButton(this.btnEmployeeIcon,4);
            App.DecorateButton(this.btnTableIcon, 4);
        }
    }
}
