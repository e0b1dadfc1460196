/*
 * A single modifier button tied to one Product. Clicking it toggles a selected flag, switches the
 * button between the product's selected and original back colours, and reports every change to the
 * owning ModifierGroupControl through ClickModifier.
 */
using System;
using System.Windows.Forms;

namespace BELVANIA.Forms.Controls
{
    public partial class ModifierControl : UserControl
    {
        private ModifierControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Besides the designer layout, this stores the owning group and the product and shows the
        /// product Name on the button.
        /// </summary>
        public ModifierControl(ModifierGroupControl container, BELVANIA.Business.Product modifier)
            : this()
        {
            parentContrainer = container;
            relatedProduct = modifier;
            btn.Text = modifier.Name;
        }

        #region Properties

        ModifierGroupControl parentContrainer = null;
        BELVANIA.Business.Product relatedProduct = null;
        bool selected = false;

        /// <summary>
        /// 与当前ModifierControl关联的Modifier实例
        /// </summary>
        public BELVANIA.Business.Product Product
        {
            get { return relatedProduct; }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            // Assigning the property runs the same routine as a click, so the colour is set and
            // the group is notified even when the value does not change.
            set
            {
                if (value)
                    selectSelf();
                else
                    unSelectSelf();
            }
        }

        #endregion

        #region Method

        void selectSelf()
        {
            btn.BackColor = this.Product.IsSelectedBackColor;
            selected = true;
            parentContrainer.ClickModifier(this);
        }

        void unSelectSelf()
        {
            btn.BackColor = this.Product.OriginalBackColor;
            selected = false;
            parentContrainer.ClickModifier(this);
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// The stored flag, not the button colour, decides which way a click toggles.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            if (selected)
                unSelectSelf();
            else
                selectSelf();
        }

        #endregion

        public override string ToString()
        {
            return btn.Text;
        }
    }
}
