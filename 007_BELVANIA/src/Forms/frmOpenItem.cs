/*
 * Runs a modal dialog that turns a copy of a template product into a named open-price item and
 * returns it through NewProduct and Qty. Load fills the unit, product-type and price-type lists
 * and wires two on-screen keyboards, which the focus handlers point at whichever field is active.
 * Every close path calls SaveCNS first. Confirming with the OK button validates the input, then
 * registers the product through a stored procedure and reloads it by name. It then attaches the
 * reloaded product to a modifier group, to a combo selection with a computed grid position, or
 * clears the category caches. The keyboard's Enter key only validates and returns the edited copy,
 * with no database writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms.Controls;
using System.Diagnostics;
using System.IO;
using System.Threading;
using BELVANIA;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    public partial class frmOpenItem : Form
    {
        /// <summary>
        /// Set by the caller before the form is shown; a nonzero value skips price entry and makes
        /// OK add the product to that modifier group.
        /// </summary>
        private int _ModifierGroupID = 0;
        /// <summary>
        /// Set by the caller; when nonzero (and the modifier group is zero) price entry is skipped
        /// and OK adds the item to this combo selection and gives it a layout slot.
        /// </summary>
        private int _ComboSelectionID = 0;

        /// <summary>
        /// Both keyboards are created in Load, and the focus handlers dereference them, so they
        /// must exist before any field can take focus.
        /// </summary>
        private ScreenKeyboard keyboard;
        private ScreenNumKeyboard numKeyboard;

        /// <summary>
        /// Holds the clone of the template until a successful OK on the button path replaces it
        /// with the product reloaded from the database.
        /// </summary>
        private Product newProduct = null;
        /// <summary>
        /// Filled by validateInput and read right after by generateProduct, so the two must run in
        /// that order.
        /// </summary>
        private string openItemName;
        private decimal openItemPrice;

        /// <summary>
        /// Only reachable through the public constructor, so every instance gets its controls and
        /// language text before the template is copied.
        /// </summary>
        private frmOpenItem()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
        }


        /// <summary>
        /// The dialog edits product.Clone() rather than the instance passed in; the caller reads
        /// the result back through NewProduct.
        /// </summary>
        public frmOpenItem(Product product)
            : this()
        {
            newProduct = product.Clone();
        }

        /// <summary>
        /// Write-only; checked in validateInput and buttonOK_Click, so it has to be set before the
        /// user confirms.
        /// </summary>
        public int ModifierGroupID
        {
            set { _ModifierGroupID = value; }
        }

        public int ComboSelectionID
        {
            set { _ComboSelectionID = value; }
        }

        #region 事件响应
        /// <summary>
        /// Keyboards are built first because the focus handlers added next assign their
        /// TargetControl.
        /// </summary>
        private void frmOpenItem_Load(object sender, EventArgs e)
        {
            loadKeyboard();
            loadNumberKeyboard();

            // tbOpenItemName also has Enter wired to txt_Focused, so that handler can run twice on
            // one focus; it only reassigns targets, so repeating it changes nothing.
            tbOpenItemName.GotFocus += new EventHandler(txt_Focused);
            tQty.GotFocus += new EventHandler(tQty_Focused);
            tQty.LostFocus += new EventHandler(tQty_LostFocus);
            tbItemPrice.GotFocus += new EventHandler(tbItemPrice_Focused);


            //显示单位
            List<MeasureUnit> units = new MeasureUnit().GetAll();
            this.cmbUnit.DataSource = units;
            this.cmbUnit.ValueMember = "ID";
            this.cmbUnit.DisplayMember = "Name";

            // Preselects the unit whose Id equals the template's ProductUnitID; if none matches,
            // the combo keeps the binding's default selection.
            for (int i = 0; i < units.Count; i++ )
            {
                if (units[i].Id == newProduct.ProductUnitID)
                {
                    this.cmbUnit.SelectedIndex = i;
                    break;
                }
            }

            List<ProductTypeCode> ptList = ProductTypeCode.GetAll();
            this.cmbProductType.DataSource = ptList;
            this.cmbProductType.ValueMember = "ID";
            this.cmbProductType.DisplayMember = "ProductType";
            for (int i = 0; i < ptList.Count; i++)
            {
                if (ptList[i].Id == newProduct.ProductTypeCodeID)
                {
                    this.cmbProductType.SelectedIndex = i;
                    break;
                }
            }

            // The product type is shown for information only; it comes from the template and
            // cannot be changed here.
            this.cmbProductType.Enabled = false;

            // The price-type list is only filled for type code 5; for any other type the combo is
            // hidden and has no data source, so its SelectedValue stays null and the OK path skips
            // the price-type update.
            if (newProduct.ProductTypeCodeID == 5)//时价商品可选择出售价格类型
            {
                // Copies the dictionary values into a list so the combo can bind them; entries
                // come in the dictionary's enumeration order.
                Dictionary<int, ProductPriceType> productPriceTypeList = (new ProductPriceItem()).GetProductPriceTypes();
                List<ProductPriceType> productTypeTypeList = new List<ProductPriceType>();
                foreach (ProductPriceType priceType in productPriceTypeList.Values)
                {
                    productTypeTypeList.Add(priceType);
                }
                this.cmbPriceType.DataSource = productTypeTypeList;
                this.cmbPriceType.ValueMember = "ProductPriceTypeID";
                this.cmbPriceType.DisplayMember = "ProductPriceTypeName";

                //设置默认下拉选择的值
                for (int i = 0; i < productTypeTypeList.Count; i++)
                {
                    // Preselects by display name; if no entry has that exact name, the first bound
                    // entry remains selected.
                    if (productTypeTypeList[i].ProductPriceTypeName == "斤")
                    {
                        this.cmbPriceType.SelectedIndex = i;
                        break;
                    }
                }
            }
            else
            {
                this.cmbPriceType.Visible = false;
            }

            // Quantity starts at 1, matching the fallback that Qty returns when the text cannot be
            // parsed.
            tQty.Text = "1";
        }

        private void loadKeyboard()
        {
            keyboard = new ScreenKeyboard();

            pnlKeyboard.Controls.Add(keyboard);

            // Pressing Enter on the text keyboard confirms through inputIsOK, which does not write
            // to the database.
            keyboard.EnterKeyPressed += inputIsOK;
        }

        private void loadNumberKeyboard()
        {
            numKeyboard = new ScreenNumKeyboard();
            pnlNumberKeyboard.Controls.Add(numKeyboard);
        }


        /// <summary>
        /// Both keyboards type into the focused field, and hand input is allowed only here; the
        /// price and quantity handlers turn it off again.
        /// </summary>
        private void txt_Focused(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            if (control != null)
            {
                keyboard.TargetControl = control;
                numKeyboard.TargetControl = control;
                btnHandInput.Enabled = true;
            }
        }

        private void tbItemPrice_Focused(object sender, EventArgs e)
        {
            numKeyboard.TargetControl = this.tbItemPrice;
            keyboard.TargetControl = this.tbItemPrice;
            btnHandInput.Enabled = false;
        }

        /// <summary>
        /// Same as the price handler: numeric fields target both keyboards and disable hand input.
        /// </summary>
        private void tQty_Focused(object sender, EventArgs e)
        {
            numKeyboard.TargetControl = this.tQty;
            btnHandInput.Enabled = false;


            keyboard.TargetControl = this.tQty;
        }

        private void tQty_LostFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns null unless the dialog ended with OK, so a cancelled dialog never hands back a
        /// half-edited product.
        /// </summary>
        public Product NewProduct
        {
            get
            {
                if (DialogResult == System.Windows.Forms.DialogResult.OK)
                    return newProduct;
                else
                    return null;

            }
        }

        /// <summary>
        /// Parses with the current culture; empty or non-numeric text such as "abc" is caught and
        /// yields 1 instead of throwing.
        /// </summary>
        public decimal Qty
        {
            get
            {
                decimal qty = 1;
                try
                {
                    qty = Convert.ToDecimal(tQty.Text);
                }
                catch { }

                return qty;
            }
        }
        #region 控件事件
        private void btnCancel_Click(object sender, EventArgs e)
        {
            SaveCNS();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Keyboard Enter path: on valid input it sets name and price on the clone and closes with
        /// OK, skipping the stored procedure, layout and cache steps of buttonOK_Click.
        /// </summary>
        private void inputIsOK(object sender, EventArgs e)
        {
            if (validateInput())
            {
                newProduct = generateProduct(openItemName, openItemPrice);
                SaveCNS();
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Returns false on the first failing check, focusing the offending field and showing a
        /// localized message; on success openItemName and openItemPrice hold the values to apply.
        /// </summary>
        private bool validateInput()
        {
            // Clears any earlier message so a passing run leaves no stale error text.
            lblErrMsg.Text = string.Empty;

            openItemName = tbOpenItemName.Text.Trim();

            if (openItemName == string.Empty)
            {
                tbOpenItemName.Focus();
                lblErrMsg.Text = Language.Get("PleaseFirstInputTheItemName", BELVANIA.Properties.Resources.PleaseFirstInputTheItemName);
                return false;
            }
            else
            {
                // Price is only entered for a plain open item; items added to a modifier group or
                // combo selection are forced to price 0.
                if (_ModifierGroupID == 0 && _ComboSelectionID == 0)
                {
                    if (!decimal.TryParse(tbItemPrice.Text.Trim(), out openItemPrice))
                    {
                        tbItemPrice.Focus();
                        lblErrMsg.Text = Language.Get("PleaseInputItemPriceWithLegalFormat", BELVANIA.Properties.Resources.PleaseInputItemPriceWithLegalFormat);
                        return false;
                    }
                    // The constructor parts give 9999999999 with scale 2, so the limit is
                    // 99999999.99; 99999999.98 passes and 99999999.99 is rejected. Only an upper
                    // bound is checked, so negative prices pass.
                    if (openItemPrice >= new decimal(1410065407, 2, 0, false, 2))
                    {
                        tbItemPrice.Focus();
                        lblErrMsg.Text = Language.Get("TheItemPriceIsExtraLarge", BELVANIA.Properties.Resources.TheItemPriceIsExtraLarge);
                        return false;
                    }
                }
                else
                {
                    // Writes "0" back to the box as well, so the screen shows the price that will
                    // be stored.
                    tbItemPrice.Text = "0";
                    openItemPrice = 0;
                }

                return true;
            }

        }

        /// <summary>
        /// Mutates the current newProduct in place and returns the same instance.
        /// </summary>
        private Product generateProduct(string name, decimal price)
        {
            newProduct.Name = name;

            newProduct.SetPrice(price);
            return newProduct;
        }

        /// <summary>
        /// Cycles the sign of the price text: "12" becomes "-12", "-12" becomes "+12", and "+12"
        /// becomes "-12".
        /// </summary>
        private void buttonType_Click(object sender, EventArgs e)
        {
            string curPrice = tbItemPrice.Text.Trim();

            if (curPrice.StartsWith("-"))
            {
                curPrice = curPrice.Replace("-", "+");
            }
            else if (curPrice.StartsWith("+"))
            {
                curPrice = curPrice.Replace("+", "-");
            }
            else
            {
                curPrice = "-" + curPrice;
            }

            tbItemPrice.Text = curPrice;
        }

        /// <summary>
        /// On valid input, OK is set whenever validation passes, whatever the connection or stored
        /// procedure returned; only the follow-up steps depend on the result "1".
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (validateInput())
            {
                newProduct = generateProduct(openItemName, openItemPrice);
                // Connects with the local terminal's connection string; the later button,
                // price-type and layout writes go to the console terminal.
                SqlServer sql = new SqlServer(App.LocalTerminal.ConnectionString);
                if (sql.IsConn())
                {
                    sql.CmdText = "Mobile_AddNewProduct";
                    sql.Param("@CateID",newProduct.ProductCategoryID);
                    sql.Param("@OpenProductID", newProduct.Id);
                    sql.Param("@Name", newProduct.Name,SqlServer.DbType.NVarChar,100);
                    sql.Param("@UnitPrice", newProduct.Price);
                    // The procedure's first returned value is read as text and compared with "1"
                    // to decide whether the follow-up steps run.
                    string msg = sql.GetValue();
                    sql.Dispose();
                    if (msg == "1")
                    {
                        // The stored product is looked up by name, so the returned record is
                        // whichever active product carries that name.
                        Product eproduct = (new Product()).GetActiveProductByName(newProduct.Name);
                        if (eproduct != null)
                        {
                            // From here NewProduct returns the database record instead of the
                            // edited clone.
                            this.newProduct = eproduct;
                            

                            int unitID = 1;
                            int productPriceTypeID = 1;

                            //检查单位设置是不是正确
                            if (cmbUnit != null && cmbUnit.SelectedValue != null && cmbUnit.SelectedValue.ToString().Length > 0)
                            {
                                // Changes the unit only when the selection parses as an int and
                                // differs, then updates it for both the local and the console
                                // terminal.
                                if (int.TryParse(cmbUnit.SelectedValue.ToString(), out unitID))
                                {
                                    if (eproduct.ProductUnitID != unitID)
                                    {
                                        eproduct.ProductUnitID = unitID;

                                        eproduct.Update(App.LocalTerminal.TerminalNumber);

                                        eproduct.Update(App.ConsoleTerminal.TerminalNumber);
                                    }
                                }
                            }

                            //检查时价商品价格类型设置
                            if (this.cmbPriceType != null && this.cmbPriceType.SelectedValue != null
                                && this.cmbPriceType.SelectedValue.ToString().Length > 0)
                            {
                                // Only the first price item is checked and changed; it is saved
                                // for the console terminal first, then for the local terminal.
                                if (int.TryParse(this.cmbPriceType.SelectedValue.ToString(), out productPriceTypeID))
                                {
                                    //取得商品设置的价格信息
                                    ProductPrice productPrice = new ProductPrice(eproduct);

                                    if (productPrice.Items[0].ProductPriceTypeID != productPriceTypeID)
                                    {
                                        productPrice.Items[0].ProductPriceTypeID = productPriceTypeID; //修改价格类型

                                        //更新
                                        productPrice.Items[0].Update(App.ConsoleTerminal.TerminalNumber);
                                        productPrice.Items[0].Update(App.LocalTerminal.TerminalNumber);
                                    }
                                }
                            }
                        }

                        //设置组合商品、加料 -- 去掉开放价格商品
                        if (this._ModifierGroupID > 0)
                        {
                            if (eproduct != null)
                            {
                                // Deletes the product's ProductButton rows in both databases
                                // before adding it to the modifier group.
                                SqlServer sql1 = new SqlServer(App.ConsoleTerminal.ConnectionString);
                                if (sql1.IsConn())
                                {
                                    sql1.CmdText = "delete from IntelliConsole.dbo.ProductButton where [ProductID]=@ProductID;delete from ValnoLor.dbo.ProductButton where [ProductID]=@ProductID;";
                                    sql1.Param("@ProductID", eproduct.Id);
                                    sql1.Execute();

                                }
                                sql1.Dispose();

                                //获得加料分组
                                ModifierGroup modifier = new ModifierGroup();
                                // A missing group returns null, in which case the item is not
                                // added to any group.
                                modifier = modifier.GetModifierGroup(_ModifierGroupID);
                                if (modifier != null)
                                {
                                    //加料
                                    modifier.AddOpenItem(eproduct);
                                }
                            }
                        }
                        else if (this._ComboSelectionID > 0)
                        {
                            if (eproduct != null)
                            {
                                // Deletes the product's ProductButton rows in both databases, then
                                // adds it to the combo selection.
                                SqlServer sql1 = new SqlServer(App.ConsoleTerminal.ConnectionString);
                                if(sql1.IsConn())
                                {
                                    sql1.CmdText = "delete from IntelliConsole.dbo.ProductButton where [ProductID]=@ProductID;delete from ValnoLor.dbo.ProductButton where [ProductID]=@ProductID;";
                                    sql1.Param("@ProductID", eproduct.Id);
                                    sql1.Execute();
                                    
                                }
                                sql1.Dispose();

                                //获得套餐选择
                                ComboSelection select = new ComboSelection().Get(_ComboSelectionID);
                                if (select != null)
                                {
                                    //套餐选择
                                    int comboSelectionProductDetailID = select.AddOpenItem(eproduct);

                                    //给它分配位置
                                    //1.找到最下面、最右边的商品
                                    //2.插新的一行
                                    int rowCount = AppConfiguration.GetValue("ComboLeyoutRowCount", 6); //几排
                                    // Grid size comes from configuration, defaulting to 6 rows by
                                    // 5 columns.
                                    int colCount = AppConfiguration.GetValue("ComboLeyoutColCount", 5); //几列

                                    // These are used as the slot when the selection has no placed
                                    // items yet or the query returns nulls: page 1, row 1, column
                                    // 1.
                                    int page = 1;
                                    int row = 1;
                                    int col = 1;


                                    SqlServer sql2 = new SqlServer(App.ConsoleTerminal.ConnectionString);
                                    if (sql2.IsConn())
                                    {
                                        // Finds the last filled slot: the highest page, then the
                                        // highest X on that page, then the highest Y in that X.
                                        sql2.CmdText = string.Format(@"declare @t table(p int,x int,y int);declare @p int;declare @x int;declare @y int;insert into @t select Page,[X],[Y] from [dbo].[ComboSelectionProductDetailLeyout] where ComboSelectionID={0} and ComboSelectionProductDetailID>0;select @p=Max(p) from @t;select @x=Max(X) from  @t where P=@p;select @y=Max(Y) from  @t where P=@p and X=@x; select @p,@x,@y;", _ComboSelectionID);
                                        DataRow[] rows = sql2.GetRows();
                                        if (rows != null && rows.Length > 0
                                            && rows[0][0] != DBNull.Value && rows[0][1] != DBNull.Value && rows[0][2] != DBNull.Value)
                                        {
                                            page = Convert.ToInt32(rows[0][0]);
                                            row = Convert.ToInt32(rows[0][1]);
                                            col = Convert.ToInt32(rows[0][2]);

                                            // Advances to the next slot with the defaults 6 and 5:
                                            // last at page 1, X 2, Y 3 gives Y 4; Y 5 wraps to X
                                            // 3, Y 1; X 6, Y 5 wraps to page 2, X 1, Y 1.
                                            if (col < colCount)
                                            {
                                                col++;
                                            }
                                            else
                                            {
                                                col = 1;
                                                row++;
                                                if (row > rowCount)
                                                {
                                                    row = 1;
                                                    page++;
                                                }
                                            }
                                        }

                                        sql2.CmdText = @"Insert into [dbo].[ComboSelectionProductDetailLeyout] ( [ComboSelectionID],[ComboSelectionProductDetailID],[Page],[X],[Y],[Color],[FlagIsCategory],[DefaultQty]) Values(@ComboSelectionID,@ComboSelectionProductDetailID,@Page,@X,@Y,@Color,@FlagIsCategory,@DefaultQty)";
                                        sql2.Param("@ComboSelectionID", this._ComboSelectionID);
                                        sql2.Param("@ComboSelectionProductDetailID", comboSelectionProductDetailID);
                                        sql2.Param("@Page", page);
                                        // The row counter is stored in column X and the column
                                        // counter in Y, matching how the query above read them
                                        // back.
                                        sql2.Param("@X", row);
                                        sql2.Param("@Y", col);
                                        sql2.Param("@Color", Utility.ColorDecode(Color.SkyBlue),10);

                                        sql2.Param("@FlagIsCategory", 0);
                                        sql2.Param("@DefaultQty", 0);

                                        sql2.Execute();
                                    }
                                    sql2.Dispose();
                                }
                            }
                        }
                        else
                        {
                            //清缓冲
                            if (Cache.ContainsKey(string.Format("GetProductButtonsByCategory.ID.{0}", newProduct.ProductCategoryID)))
                            {
                                // Without the combo or modifier path, the cached button and
                                // product lists for the category are cleared so they are reloaded
                                // with the new item.
                                Cache.Clear(string.Format("GetProductButtonsByCategory.ID.{0}", newProduct.ProductCategoryID));
                            }

                            if (Cache.ContainsKey(string.Format("GetProductsForPOSByCategory.ID.{0}", newProduct.ProductCategoryID)))
                            {
                                Cache.Clear(string.Format("GetProductsForPOSByCategory.ID.{0}", newProduct.ProductCategoryID));
                            }
                        }

                    }
                }
                sql.Dispose();


                // Keyboard data is saved before closing, as on every other exit path.
                SaveCNS();

                 // Quick-search keys are rebuilt on a separate thread so the dialog can close
                 // without waiting.
                 new System.Threading.Thread(App.InitProductQuickSearchKeys).Start();
                 DialogResult = DialogResult.OK;
            }

        }

        /// <summary>
        /// Same sign toggle as buttonType_Click.
        /// </summary>
        private void lblType_Click(object sender, EventArgs e)
        {
            string curPrice = tbItemPrice.Text.Trim();

            if (curPrice.StartsWith("-"))
            {
                curPrice = curPrice.Replace("-", "+");
            }
            else if (curPrice.StartsWith("+"))
            {
                curPrice = curPrice.Replace("+", "-");
            }
            else
            {
                curPrice = "-" + curPrice;
            }

            tbItemPrice.Text = curPrice;

        }
        /// <summary>
        /// Saves keyboard data, then closes with Cancel, so NewProduct returns null.
        /// </summary>
        private void lblCancel_Click(object sender, EventArgs e)
        {
            SaveCNS();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Starts the hand-input program from the handinput folder under the application base
        /// directory, only if the file exists.
        /// </summary>
        private void btnHandInput_Click(object sender, EventArgs e)
        {
                //调用手写程序
                string path = AppDomain.CurrentDomain.BaseDirectory + "\\handinput\\handinput.exe";
                if (File.Exists(path))
                {
                    Process.Start(path);
                }

            // Clears the target field when it still holds the product's current name so the
            // handwritten text starts fresh; this needs a field to have been focused, so
            // TargetControl is set.
            if (keyboard.TargetControl.Text == newProduct.Name)
            {
                keyboard.TargetControl.Text = string.Empty;
            }
            keyboard.TargetControl.Focus();
        }

        /// <summary>
        /// Deletes the last character of the field the keyboard currently targets; the cast below
        /// assumes that target is a TextBox.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
                string oldString = keyboard.TargetControl.Text;

                // Empty text is left as is, so pressing delete on an empty field does nothing.
                if (oldString.Length > 0)
                    keyboard.TargetControl.Text = oldString.Remove(oldString.Length - 1);

                keyboard.TargetControl.Focus();

                keyboard.TargetControl.Select();

                // The caret position is taken from the length before the deletion, which points to
                // the end of the shortened text.
                int newLeng = oldString.Length;
                ((TextBox)keyboard.TargetControl).SelectionStart = newLeng;
            
        }
        #endregion

        /// <summary>
        /// Run on each close path before DialogResult is set.
        /// </summary>
        private void SaveCNS()
        {
            keyboard.SaveData();
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container when it exists, then the form's own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
