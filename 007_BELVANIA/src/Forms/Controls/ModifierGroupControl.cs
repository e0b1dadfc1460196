/*
 * Lays out one ModifierGroup's products as a grid of buttons inside a group box and grows the
 * control by one row for each extra grid line. Selection is held in two places: each button's back
 * colour and modifierButtonSelectedList, whose Product tags become SelectedModifiers. A normal
 * click toggles a button, and the oldest pick is dropped once MaximumSelection is passed. In
 * sold-out dispatch mode a click instead passes the product to App.AppPos.SetSoldOut, reloads the
 * sold-out ids and rebuilds the buttons. Open items show FrmOpenProduct and raise AddNewChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;
using System.Drawing;
using BELVANIA.Forms.POS;

namespace BELVANIA.Forms.Controls
{
    public partial class ModifierGroupControl : UserControl
    {
        #region 构造函数

        private ModifierGroupControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters. setHeight and showModifier read modifierCount, _ColCount and SoldOut,
        /// so those are set first, and the default can only be selected once the buttons exist.
        /// </summary>
        public ModifierGroupControl(ModifierGroup mg, bool initDefault,int ColCount,List<int> _SoldOut)
            : this()
        {
            _ColCount = ColCount;
            SoldOut = _SoldOut;
            this.modifierGroup = mg;
            this.minSelect = mg.MinimumSelection;
            this.maxSelect = mg.MaximumSelection;
            this.modifierCount = mg.Modifiers.Count;

            gpBox.Text = Language.Get("Modifier", "Modifier") + ": " + mg.Name;
            setHeight();
            showModifier();

            if (initDefault)
                selectDefaultModifier();
        }
        /// <summary>
        /// Raised after the open-item dialog closes, so a host can react to items added there.
        /// </summary>
        public event EventHandler AddNewChanged = null;
        #endregion

        #region 属性和变量

        int modifierCount;
        List<int> SoldOut = new List<int>();
        private int _ColCount = 4; 
        ModifierGroup modifierGroup = null;

        /// <summary>
        /// 最小可选数量
        /// </summary>
        int minSelect = 0;

        /// <summary>
        /// 最大可选数量
        /// </summary>
        int maxSelect = 1;

        /// <summary>
        /// 当前已选数量
        /// </summary>
        int selectedCount = 0;

        /// <summary>
        /// 所有的modifier按钮
        /// </summary>
        List<Button> modifierButtonList = new List<Button>();

        /// <summary>
        /// 已选择的modifier区域
        /// </summary>
        List<Button> modifierButtonSelectedList = new List<Button>();

        /// <summary>
        /// ModifierGroup实体
        /// </summary>
        public ModifierGroup ModifierGroup
        {
            get { return modifierGroup; }
        }

        /// <summary>
        /// 已选modifier列表
        /// </summary>
        public List<Product> SelectedModifiers
        {
            get { return getSelectedModifier(); }
        }

        /// <summary>
        /// 输入是否合法
        /// </summary>
        public bool InputValid
        {
            get
            {
                // The count is refreshed from the selected list on every read. With min 1 and max
                // 2, zero picks gives false, while one or two gives true.
                selectedCount = modifierButtonSelectedList.Count;
                if (selectedCount >= minSelect && selectedCount <= maxSelect)
                    return true;
                else
                    return false;
            }
        }

        #endregion

        #region Public Method



        /// <summary>
        /// 通过product选择
        /// </summary>
        /// <param name="product"></param>
        public void SelectModifier(Product product)
        {
            Product p = null;
            // Every button whose Product Id matches is selected, and matching is by Id rather than
            // by reference.
            foreach (Button btn in modifierButtonList)
            {
                p = btn.Tag as Product;
                if (p != null && p.Id == product.Id)
                    selectModifierBtn(btn);
            }
        }

        public override string ToString()
        {
            return gpBox.Text;
        }

        #endregion

        public void ClickModifier(ModifierControl mc)
        {
        }

        #region Helper Method
        void setHeight()
        {
            // This gives the number of grid lines beyond the first. With 4 columns, 9 modifiers
            // gives 9/4=2 with remainder 1, so 2 extra lines (3 in all). 8 modifiers gives 2 with
            // remainder 0, which drops to 1 extra line (2 in all).
            int lineCount = modifierCount / _ColCount;
            if ((modifierCount % _ColCount) == 0)
                lineCount--;

            // The control and the docked group box both grow by 70 pixels per extra line, on top
            // of the designer height of 100.
            this.Height += lineCount * modifierControlHeight;
            gpBox.Height += lineCount * modifierControlHeight;
        }

        /// <summary>
        /// 显示modifier列表
        /// </summary>
        void showModifier()
        {
            // Clearing first allows this method to be called again, as the sold-out click does,
            // without stacking old buttons in the box.
            gpBox.Controls.Clear();
            Button btn = null;
            int top, left, line;
            int i = 0;
            int j = 0;

            for (line = i = 0; i < modifierCount; i++)
            {
                j = i % _ColCount;
                line = i / _ColCount;
                top = 15 + line * modifierControlHeight;     //控件高度
                left = 20 + j * modifierControlWidth;          //控件宽度

                if (i < modifierGroup.Modifiers.Count && modifierGroup.Modifiers[i] != null)
                {
                    btn = generateModifierButton(modifierGroup.Modifiers[i], top + 9, left + 10);     //偏移量
                    gpBox.Controls.Add(btn);
                    modifierButtonList.Add(btn);
                    btn.Enabled = true;
                    // Applies the sold-out marking for this product using the current SoldOut id
                    // list.
                    App.SetSoldOut(btn, SoldOut, modifierGroup.Modifiers[i]);

                }
            }

            gpBox.Update();
            gpBox.Refresh();
        }

        /// <summary>
        /// These cell sizes match the 90 by 70 size of ModifierControl.
        /// </summary>
        static int modifierControlHeight = 70;
        static int modifierControlWidth = 90;

        /// <summary>
        /// 显示单个modifier
        /// </summary>
        /// <param name="modifier"></param>
        /// <param name="top"></param>
        /// <param name="left"></param>
        /// <returns></returns>
        private Button generateModifierButton(Product modifier, int top, int left)
        {
            Button btn = new Button();
            btn.Size = new Size(75, 52);
            btn.Text = modifier.Name;
            btn.FlatStyle = FlatStyle.Flat;

            btn.Top = top;
            btn.Left = left;
            btn.Tag = modifier;
            btn.Click += new EventHandler(modifierButton_Click);
            // Colours are read from a new Product instance. The same selected colour is compared
            // in the click handler, so the colour itself acts as the selection flag.
            btn.BackColor = new Product().OriginalBackColor;
            return btn;
        }

        /// <summary>
        /// 选择一个按钮表示被选, 再次选择则表示取消选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void modifierButton_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            // In sold-out mode a click does not pick a modifier; it passes the product and the
            // current user's Id to SetSoldOut.
            if (App.OrderDispatchMode == DispatchMode.SoldOut)
            {
                Product m = btn.Tag as Product;
                if (m != null)
                {
                    App.AppPos.SetSoldOut(m, App.CurrentUser.Id);

                    // The id list is reloaded and the buttons rebuilt, so every button shows the
                    // refreshed sold-out state.
                    SoldOut = new Product().GetSlodOut();

                    showModifier();
                    if (SoldOut.Contains(m.Id))
                    {

                        // Products now in the list are shown as selected with struck-out text; the
                        // others are unselected.
                        selectModifierBtn(btn);
                        btn.Font = new Font(btn.Font, System.Drawing.FontStyle.Strikeout);
                    }
                    else
                    {
                        unselectModifierBtn(btn);
                    }
                }

            }
            else
            {
                Product pp = btn.Tag as Product;
                // Open items do not toggle. They open a modal dialog tied to this group, reload
                // the group status once it closes, raise AddNewChanged and return with the
                // selection unchanged.
                if (pp.FlagOpenItem)
                {
                    
                    FrmOpenProduct frm = new FrmOpenProduct(pp);
                    frm.ModifierGroupID = this.ModifierGroup.Id;
                    frm.ShowDialog();
                    ModifierGroup.LoadStatus();
                    //当弹窗消失时 触发AddNewChanged事件
                    if (AddNewChanged != null)
                    {
                        AddNewChanged(sender, e);
                    }

                    return;
                }
                // Any colour other than the selected one counts as unselected.
                if (btn.BackColor != new Product().IsSelectedBackColor)
                    selectModifierBtn(btn);
                else
                    unselectModifierBtn(btn);
            }
        }

        /// <summary>
        /// 选择单个modifier
        /// </summary>
        /// <param name="btn"></param>
        void selectModifierBtn(Button btn)
        {
            try
            {
                // Moves focus to the OK button of the pnlBottom panel two levels up. If that
                // hierarchy is not present, the lookup yields null and the exception is swallowed,
                // so selection still proceeds.
                Control c = this.Parent.Parent;
                c = c.Controls["pnlBottom"];
                c = c.Controls["btnOK"];
                c.Focus();
            }
            catch
            {
            }

            btn.BackColor = new Product().IsSelectedBackColor;
            modifierButtonSelectedList.Add(btn);

            // The list keeps click order, so index 0 is the oldest pick. With MaximumSelection 1,
            // selecting A then B gives [A, B], and A is unselected, leaving [B]. Sold-out mode
            // skips this limit.
            if (App.OrderDispatchMode != DispatchMode.SoldOut)
            if (modifierButtonSelectedList.Count > modifierGroup.MaximumSelection)
            {
                unselectModifierBtn(modifierButtonSelectedList[0]);
            }
        }

        /// <summary>
        /// 取消选择单个modifier
        /// </summary>
        /// <param name="btn"></param>
        void unselectModifierBtn(Button btn)
        {
            btn.BackColor = new Product().OriginalBackColor;
            modifierButtonSelectedList.Remove(btn);
        }

        List<Product> getSelectedModifier()
        {
            List<Product> modifierList = new List<Product>();
            Product modifier = null;
            foreach (Button btn in modifierButtonSelectedList)
            {
                // Products come back in selection order, and each one gets this group written into
                // RelatedModifierGroup before it is added.
                modifier = btn.Tag as Product;
                if (modifier != null)
                {
                    modifier.RelatedModifierGroup = modifierGroup;
                    modifierList.Add(modifier);
                }
            }

            return modifierList;
        }

        /// <summary>
        /// 选择默认按钮
        /// </summary>
        private void selectDefaultModifier()
        {
            // With no default set, the group starts with nothing selected.
            if (modifierGroup.DefaultModifier != null)
            {
                SelectModifier(modifierGroup.DefaultModifier);
            }
        }
        #endregion
    }
}
