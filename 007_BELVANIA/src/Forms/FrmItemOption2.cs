/*
 * Lets the user attach options to one sales order item. Catalog options are paged across a grid of
 * buttons grouped by category. An optional instruction button prefixes the chosen option's name
 * and picks which price column applies, and free-text open items come from a dialog or the on-form
 * keyboard. Chosen options are held in OptionItems, the list taken from the order item, and
 * mirrored row for row in dataGridViewOption, with TotalPrice kept as their running sum. Load must
 * run in order: InitButton creates empty button pools, loadOptionCategory splits the categories,
 * then the Band methods fill pages by reusing those pools rather than creating buttons.
 */
using BELVANIA.Business;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Forms.POS;
using System.Data.SqlClient;
using System.Data;

namespace BELVANIA.Forms
{
	/// <summary>
	/// Modal dialog; every close path sets DialogResult to OK, so callers read the edited options
	/// list rather than a cancel result.
	/// </summary>
	public class FrmItemOption2 : Form
    {
        private Label lblTableAndItemName;
        private DataGridViewTextBoxColumn OptionName;
        private DataGridViewTextBoxColumn Price;
        private GroupBox gpOptionCategory;
        private Button btnDownForCategory;
        private Button btnUpForCategory;
        private Panel pnlOptionCategory;
        private GroupBox gpOption;
        private Panel pnlOption;
        private Button btnDownForOption;
        private Button btnUpForOption;
        private Button btnCancel;
        private Button btnClear;
        private Button btnDelete;
        private Panel pnlInstruction;
        /// <summary>
        /// Selected options for the order item; replaced in the constructor by orderItem.Options,
        /// so every add, remove and clear below acts on that list object. Its order must match the
        /// grid rows, because deletions remove by row index.
        /// </summary>
        public List<OptionItem> OptionItems = new List<OptionItem>();
        private Button btnOpenOption;
        private DataGridView dataGridViewOption;
        private Label lblTotal;
        private Label lblSetting;
        private Button btnOpenList;
        private Button btnNinus;
        private Button btnAdd;
        private Panel panel1;
        private FromKeyBoard KeyBoard;
        #region Fields

        /// <summary>
        /// Only categories whose FlagisInstruction is 0; instruction categories become buttons in
        /// pnlInstruction instead and never appear here.
        /// </summary>
        List<OptionCategory> Categorys = new List<OptionCategory>();
        /// <summary>
        /// Options that can currently be shown as buttons, filtered per page by category or
        /// keyword; btnOpenList_Click replaces its contents with open items.
        /// </summary>
        List<OptionItem> Options = new List<OptionItem>();
        SalesOrderItem orderItem = null;
        /// <summary>
        /// Starts at -100 so that no category is selected; any value of 0 or below makes
        /// BandOptionToButton show every option when no keyword is set.
        /// </summary>
        int CurrentCtaegroyID = -100;
        /// <summary>
        /// Running sum of the Price of each entry in OptionItems; every add, remove and quantity
        /// change adjusts it and then refreshes lblTotal through showOptionTotal.
        /// </summary>
        decimal TotalPrice = 0;
        /// <summary>
        /// Text of the instruction button to preselect on load; overwritten from configuration in
        /// InitButton, and an empty value skips the preselection.
        /// </summary>
        string InstructionDefault = "Empty";
        /// <summary>
        /// Layout defaults used only as fallbacks; InitButton replaces each with its configured
        /// value before any button is created.
        /// </summary>
        float FontSize = 12;
        int RowCount = 9;
        int ColCount = 5;
        int btnHeight = 70;
        int Span = 3;

        /// <summary>
        /// Paging cursors: Current* is the next item to place, Previous* is where the page on
        /// screen started; the Up handlers step back from Previous*, the Down handlers continue
        /// from Current*.
        /// </summary>
        private int CurrentCategoryIndex = 0;
        private int PreviousCategoryIndex = 0;
        private int PreviousOptionIndex = 0;
        private int CurrentOptionIndex = 0;
        /// <summary>
        /// Search text from the keyboard; when non-empty it overrides category filtering and is
        /// upper-cased in place by BandOptionToButton.
        /// </summary>
        string KeyWord = string.Empty;

        #endregion

        /// <summary>
        /// Instruction button that was switched off when a category without instructions was
        /// chosen, kept so Category_Click can switch it back on later.
        /// </summary>
        private Button CurrentBtnInstruction_Cate = null;
        /// <summary>
        /// Active instruction button, or null; its Tag OptionCategory supplies the InstructionID,
        /// the name prefix and the PriceNumber used for new options.
        /// </summary>
        private Button CurrentBtnInstruction = null;

        private Button CurrentBtnCategory = null;

        /// <summary>
        /// The designer-only constructor; the public one must be used so that orderItem is set
        /// before Load runs.
        /// </summary>
        private FrmItemOption2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the private constructor first so the grid exists before its font is replaced.
        /// </summary>
        public FrmItemOption2(SalesOrderItem item)
            : this()
        {
            orderItem = item;
            OptionItems = orderItem.Options;

            dataGridViewOption.Font = new Font(Font.FontFamily, 12);
        }

        private void FrmItemOption_Load(object sender, EventArgs e)
        {
            // Loads the full option catalog and strips '#' from both ends of each name, so buttons
            // and keyword matches see the trimmed text.
            Options = new OptionItem().GetAll();

            Options.ForEach(d => d.OptionItemName = d.OptionItemName.Trim('#'));

            // Keyboard events are wired here rather than in the designer; KeyBoardType is set as
            // given.
            KeyBoard.TextChanged += KeyBoard_TextChanged;
            KeyBoard.OKClick += KeyBoard_OKClick;
            KeyBoard.CloseClick += KeyBoard_CloseClick;
            KeyBoard.KeyBoardType = 2;

            // The order matters: InitButton must create the button pools before loadOptionCategory
            // and BandCategoryToButton fill them.
            setTitle();
            setControlsStatus();
            InitButton();
            loadOptionCategory();
            BandCategoryToButton();

            // A product default category is selected and its page located by FindCatePage;
            // otherwise the first category button is clicked, which with no categories only
            // highlights an untagged button and returns.
            if (orderItem.RelatedProduct.DefaultOptionCategoryID > 0)
            {
                CurrentCtaegroyID = orderItem.RelatedProduct.DefaultOptionCategoryID;

                loadOptionButton();
                RefreshOption();
                FindCatePage();
            }
            else
            {
                if (pnlOptionCategory.Controls.Count > 0)
                {
                    Category_Click(pnlOptionCategory.Controls[0], null);
                }
            }

            // Matches the configured default against each instruction button's displayed text,
            // which is the localized name, and selects the first match without toggling through
            // Instruction_Click.
            if (InstructionDefault.Length > 0)
            {
                foreach (Control c in pnlInstruction.Controls)
                {
                    if (c.Text == InstructionDefault)
                    {
                        CurrentBtnInstruction = c as Button;
                        CurrentBtnInstruction.BackColor = Color.OrangeRed;
                        CurrentBtnInstruction.ForeColor = Color.White;
                        RefreshOption();
                        break;
                    }
                }
            }

            // Fills the grid from the existing options last, so TotalPrice starts from 0 and row
            // indexes line up with OptionItems.
            showOption();

            // Hooked after showOption so the initial fill does not run through the click handler.
            dataGridViewOption.Click += dataGridViewOption_Click;
        }

        /// <summary>
        /// Walks the category buttons looking for CurrentCtaegroyID and highlights its button. If
        /// it is not on the shown page, it bands the next page and recurses. It stops at the first
        /// untagged button or once all categories have been paged, leaving the last page showing.
        /// </summary>
        private void FindCatePage()
        {
            foreach (Control control in pnlOptionCategory.Controls)
            {
                if (control.Tag == null) return;
                OptionCategory c = (OptionCategory)control.Tag;
                if (c.OptionCategoryID == CurrentCtaegroyID)
                {
                    CurrentBtnCategory = (Button)control;
                    CurrentBtnCategory.BackColor = Color.OrangeRed;
                    CurrentBtnCategory.ForeColor = Color.White;
                    return;
                }
            }

            if (CurrentCategoryIndex < Categorys.Count)
            {
                BandCategoryToButton();
                FindCatePage();
            }
        }

        #region Event Handling

        /// <summary>
        /// Shows the product name as the title; any failure is logged and closes the dialog.
        /// </summary>
        private void setTitle()
        {
            try
            {
                string text = string.Format("{0}", orderItem.ProductName);
                lblTableAndItemName.Text = text;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message + " " + ex.InnerException, "ItemOptionSetTitle");
                Close();
            }
        }

        /// <summary>
        /// Options already sent to the kitchen are locked; Option_Click checks the same flag.
        /// Delete, plus and minus wait for a grid row to be selected.
        /// </summary>
        private void setControlsStatus()
        {
            btnOpenOption.Enabled = !orderItem.FlagSentToKitchen;
            btnClear.Enabled = !orderItem.FlagSentToKitchen;
            btnDelete.Enabled = false;
            btnAdd.Enabled = false;
            btnNinus.Enabled = false;
        }

        /// <summary>
        /// Rebuilds both button pools from the configured sizes. Option buttons share btnHeight,
        /// which is pnlOption.Height / RowCount - Span; with a 221-pixel panel and 9 rows that is
        /// 24 - 3 = 21. Category buttons reuse that height.
        /// </summary>
        private void InitButton()
        {
            FontSize = AppConfiguration.GetValue("Option.Button.FontSize", FontSize);
            RowCount = AppConfiguration.GetValue("Option.Row.Count", RowCount);
            ColCount = AppConfiguration.GetValue("Option.Column.Count", ColCount);
            InstructionDefault = AppConfiguration.GetValue("Option.Instruction.DefaultValue", InstructionDefault);

            btnHeight = pnlOption.Height / RowCount - Span;
            pnlOption.Controls.Clear();

            pnlOptionCategory.Controls.Clear();

            int PageSize = GetOptionPageSize();
            int LooperID = -1;

            int X = 0;
            int Y = 0;
            int Counter = 0;

            int btnWidth = pnlOption.Width / ColCount - Span;

            // LooperID starts at -1 and is tested before incrementing, so this creates PageSize +
            // 1 buttons; with 9 x 5 that is 46, laid out left to right and wrapping after each
            // ColCount buttons.
            while ((LooperID++) < PageSize)
            {
                Button obj = CreateBtn(string.Empty);
                obj.Size = new Size(btnWidth, btnHeight);
                obj.Font = new Font(obj.Font.FontFamily, FontSize);
                obj.Click += Option_Click;
                obj.Location = new Point(X, Y);
                obj.Visible = false;
                pnlOption.Controls.Add(obj);

                if ((++Counter) == ColCount)
                {
                    Counter = 0;
                    X = 0;
                    Y += btnHeight + Span;
                }
                else
                {
                    X += btnWidth + Span;
                }
            }

            // Category page size is pnlOptionCategory.Height / btnHeight; with a 221-pixel panel
            // and btnHeight 21 that gives 10 buttons stacked in one column.
            PageSize = GetCategoryPageSize();
            LooperID = 0;

            X = Span;
            Y = 0;

            btnWidth = pnlOptionCategory.Width - Span * 2;

            while ((LooperID++) < PageSize)
            {
                Button obj = CreateBtn(string.Empty);
                obj.Size = new Size(btnWidth, btnHeight);
                obj.Click += new EventHandler(Category_Click);
                obj.Location = new Point(X, Y);
                obj.Visible = false;
                pnlOptionCategory.Controls.Add(obj);
                Y += btnHeight + Span;
            }
        }
        #endregion

        /// <summary>
        /// sender's ToString is taken as the typed text; each change restarts paging at the first
        /// match.
        /// </summary>
        private void KeyBoard_TextChanged(object sender, EventArgs e)
        {
            CurrentOptionIndex = 0;
            KeyWord = sender.ToString();
            BandOptionToButton();
        }

        /// <summary>
        /// Adds the typed text as a zero-priced open item unless a catalog option has exactly that
        /// name; KeyWord has already been upper-cased by BandOptionToButton at this point.
        /// </summary>
        private void KeyBoard_OKClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(KeyWord))
            {
                if (!Options.Exists(d => d.OptionItemName == KeyWord))
                {
                    NewOpenItem(0, KeyWord);
                }
            }
        }

        private void KeyBoard_CloseClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
        #region Create Control
        private Button CreateBtn(string Text)
        {
            Button obj = new Button();
            obj.Text = Text;

            return obj;
        }
        #endregion
        #region Show Button

        /// <summary>
        /// Sorts categories by FlagisInstruction: 0 goes to Categorys for paging, 1 becomes an
        /// instruction button with a localized caption, and other values are skipped.
        /// </summary>
        private void loadOptionCategory()
        {
            List<Button> ButtonList = new List<Button>();

            foreach (OptionCategory o in new OptionCategory().GetAll())
            {
                switch (o.FlagisInstruction)
                {
                    case 0:
                        Categorys.Add(o);
                        break;

                    case 1:
                        Button obj = CreateBtn(Language.Get(string.Format("Option.Instruction.{0}", o.OptionCategoryID), o.OptionCategoryName));
                        obj.Font = new Font(obj.Font.FontFamily, FontSize + 3, FontStyle.Bold);
                        obj.BackColor = Color.LightBlue;
                        obj.Tag = o;
                        obj.Click += Instruction_Click;
                        ButtonList.Add(obj);
                        pnlInstruction.Controls.Add(obj);
                        break;
                }
            }
            // Instruction buttons share the panel width equally; with 532 pixels and 4 buttons
            // each is 532 / 4 - 3 = 130 wide, placed at x 0, 133, 266 and 399.
            int count = ButtonList.Count;
            if (count > 0)
            {
                int btnWidth = pnlInstruction.Width / count - Span;
                int x = 0;
                int btnHeight = pnlInstruction.Height - 1;

                for (int i = 0; i < count; i++)
                {
                    ButtonList[i].Size = new Size(btnWidth, btnHeight);
                    ButtonList[i].Location = new Point(x, 1);
                    x += btnWidth + Span;
                }
            }
        }

        /// <summary>
        /// Shows the first page of the current filter.
        /// </summary>
        private void loadOptionButton()
        {
            CurrentOptionIndex = 0;
            BandOptionToButton();
        }

        /// <summary>
        /// Fills category buttons from CurrentCategoryIndex onward, up to one per pool button, and
        /// hides the rest. It highlights the button whose category equals CurrentCtaegroyID and
        /// resets the others that were left highlighted. It records the page start in
        /// PreviousCategoryIndex for the Up button.
        /// </summary>
        private void BandCategoryToButton()
        {
            PreviousCategoryIndex = CurrentCategoryIndex;
            int Counter = 0;
            int itemCount = pnlOptionCategory.Controls.Count;
            int categroyCount = Categorys.Count;
            int controlIndex = 0;

            while (CurrentCategoryIndex < categroyCount
                && (Counter++) < itemCount)
            {
                Button btn = (Button)pnlOptionCategory.Controls[controlIndex];

                btn.Visible = true;
                btn.Text = Language.Get(string.Format("Option.Category.{0}", Categorys[CurrentCategoryIndex].OptionCategoryID), Categorys[CurrentCategoryIndex].OptionCategoryName);
                btn.Tag = Categorys[CurrentCategoryIndex];

                if (CurrentCtaegroyID == Categorys[CurrentCategoryIndex].OptionCategoryID)
                {
                    btn.BackColor = Color.OrangeRed;
                    btn.ForeColor = Color.White;
                }
                else
                {
                    if (btn.ForeColor == Color.White)
                    {
                        btn.BackColor = Color.Empty;
                        btn.ForeColor = Color.Black;
                    }
                }
                CurrentCategoryIndex++;

                controlIndex++;
            }

            while (controlIndex < itemCount)
            {
                pnlOptionCategory.Controls[controlIndex].Visible = false;
                controlIndex++;
            }

            // Up is enabled only once the cursor has passed more than one page of buttons; with 10
            // buttons, a first page ends at index 10 and leaves Up disabled.
            if (CurrentCategoryIndex > itemCount)
            {
                btnUpForCategory.Enabled = true;
            }
            else
            {
                btnUpForCategory.Enabled = false;
            }

            if (CurrentCategoryIndex < categroyCount)
            {
                btnDownForCategory.Enabled = true;
            }
            else
            {
                btnDownForCategory.Enabled = false;
            }
        }

        private int GetCategoryPageSize()
        {
            int totalHeight = pnlOptionCategory.Height;
            int size = totalHeight / btnHeight;

            return size;
        }

        /// <summary>
        /// Steps back one page from the start of the shown page, clamped at 0; for example a page
        /// starting at 20 with size 10 goes back to 10.
        /// </summary>
        private void btnUpForCategory_Click(object sender, EventArgs e)
        {
            int PageSize = GetCategoryPageSize();
            CurrentCategoryIndex = PreviousCategoryIndex - PageSize;
            if (CurrentCategoryIndex < 0) CurrentCategoryIndex = 0;
            BandCategoryToButton();
        }

        /// <summary>
        /// The cursor already points past the shown page, so banding again shows the next one.
        /// </summary>
        private void btnDownForCategory_Click(object sender, EventArgs e)
        {
            BandCategoryToButton();
        }

        /// <summary>
        /// Redraws the current page in place, for example after the selection or instruction
        /// changes.
        /// </summary>
        private void RefreshOption()
        {
            CurrentOptionIndex = PreviousOptionIndex;
            BandOptionToButton();
        }

        /// <summary>
        /// Chooses the options to show (keyword match, else the current category, else all), then
        /// fills the option buttons from CurrentOptionIndex. Each button is colored OrangeRed when
        /// OptionItems already holds the same category, instruction and item; otherwise it is
        /// colored Pink when the price under the active price column is nonzero.
        /// </summary>
        private void BandOptionToButton()
        {
            List<OptionItem> ShowOptions = new List<OptionItem>();

            if (string.IsNullOrEmpty(KeyWord))
            {
                if (CurrentCtaegroyID > 0)
                {
                    ShowOptions = Options.FindAll(d => d.OptionCategoryID == CurrentCtaegroyID);
                }
                else
                {
                    ShowOptions = Options;
                }
            }
            else
            {
                // The keyword is upper-cased before the substring search, while option names are
                // searched as stored.
                KeyWord = KeyWord.ToUpper();
                ShowOptions = Options.FindAll(d => d.OptionItemName.IndexOf(KeyWord) >= 0);
            }

            PreviousOptionIndex = CurrentOptionIndex;
            int LooperID = 0;
            int itemCount = pnlOption.Controls.Count;

            int OptionCount = ShowOptions.Count;
            int controlIndex = 0;

            int iCate = 0;
            // With no instruction active, iCate stays 0, which matches options added without an
            // instruction.
            int kPriceNumber = 0;

            if (CurrentBtnInstruction != null)
            {
                OptionCategory o = (OptionCategory)CurrentBtnInstruction.Tag;
                iCate = o.OptionCategoryID;
                kPriceNumber = o.PriceNumber;
            }

            // LooperID is pre-incremented against itemCount, so at most itemCount - 1 buttons are
            // filled; with the 46-button pool that is 45, matching GetOptionPageSize.
            while (CurrentOptionIndex < OptionCount && (++LooperID) < itemCount)
            {
                Button btn = (Button)pnlOption.Controls[controlIndex];
                btn.Text = ShowOptions[CurrentOptionIndex].OptionItemName;
                btn.Tag = ShowOptions[CurrentOptionIndex];
                btn.Visible = true;

                bool Found = false;
                foreach (OptionItem oi in OptionItems)
                {
                    if (oi.OptionCategoryID == ShowOptions[CurrentOptionIndex].OptionCategoryID
                        && oi.InstructionID == iCate
                        && oi.OptionItemID == ShowOptions[CurrentOptionIndex].OptionItemID)
                    {
                        Found = true;
                        break;
                    }
                }

                if (Found)
                {
                    btn.BackColor = Color.OrangeRed;
                    btn.ForeColor = Color.White;
                }
                else
                {
                    btn.ForeColor = Color.Black;
                    btn.BackColor = Color.Empty;

                    if (ShowOptions[CurrentOptionIndex].OptionItemID != 0)
                    {
                        // Case 0 marks a priced option only when no instruction is active; an
                        // instruction whose PriceNumber is 0 leaves every option unmarked.
                        switch (kPriceNumber)
                        {
                            case 0:
                                if (CurrentBtnInstruction == null
                                && ShowOptions[CurrentOptionIndex].UnitPrice != 0)
                                {
                                    btn.BackColor = Color.Pink;
                                }
                                break;

                            case 1:
                                if (ShowOptions[CurrentOptionIndex].UnitPrice != 0)
                                {
                                    btn.BackColor = Color.Pink;
                                }
                                break;

                            case 2:
                                if (ShowOptions[CurrentOptionIndex].Price2 != 0)
                                {
                                    btn.BackColor = Color.Pink;
                                }
                                break;

                            case 3:
                                if (ShowOptions[CurrentOptionIndex].Price3 != 0)
                                {
                                    btn.BackColor = Color.Pink;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Open-list items carry item ID 0 and category -1, so they are marked by
                        // their own Price instead of a price column.
                        if (ShowOptions[CurrentOptionIndex].OptionCategoryID == -1 && ShowOptions[CurrentOptionIndex].Price != 0)
                        {
                            btn.BackColor = Color.Pink;
                        }
                    }


                }

                CurrentOptionIndex++;
                controlIndex++;
            }

            while (controlIndex < pnlOption.Controls.Count)
            {
                pnlOption.Controls[controlIndex].Visible = false;
                controlIndex++;
            }

            // Same rule as for categories: Up is enabled only after the cursor passes more than
            // one full pool.
            if (CurrentOptionIndex > itemCount)
            {
                btnUpForOption.Enabled = true;
            }
            else
            {
                btnUpForOption.Enabled = false;
            }

            if (CurrentOptionIndex < OptionCount)
            {
                btnDownForOption.Enabled = true;
            }
            else
            {
                btnDownForOption.Enabled = false;
            }
        }

        /// <summary>
        /// Rows times columns, 45 by default; used as the step for Up and as the fetch size for the
        /// open list.
        /// </summary>
        private int GetOptionPageSize()
        {
            int totalSize = RowCount * ColCount;

            return totalSize;
        }

        /// <summary>
        /// Steps back one page from the shown page's start, clamped at 0; a page starting at 90
        /// goes back to 45.
        /// </summary>
        private void btnUpForOption_Click(object sender, EventArgs e)
        {
            int PageSize = GetOptionPageSize();
            CurrentOptionIndex = PreviousOptionIndex - PageSize;
            if (CurrentOptionIndex < 0) CurrentOptionIndex = 0;
            BandOptionToButton();
            btnDownForOption.Enabled = true;
        }

        private void btnDownForOption_Click(object sender, EventArgs e)
        {
            BandOptionToButton();
            btnUpForOption.Enabled = true;
        }

        #endregion

        /// <summary>
        /// Removes every selected option at once and resets the total to 0, then redraws so no
        /// button stays highlighted.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            dataGridViewOption.Rows.Clear();
            OptionItems.Clear();
            TotalPrice = 0;
            showOptionTotal();
            btnDelete.Enabled = false;
            btnAdd.Enabled = false;
            btnNinus.Enabled = false;
            RefreshOption();
        }

        /// <summary>
        /// Removes the selected row and the OptionItems entry at the same index, which keeps the
        /// two aligned, then subtracts its price. Errors are logged and the last row is reselected
        /// either way.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewOption.CurrentRow != null)
                    if (dataGridViewOption.CurrentRow.Selected)
                    {
                        OptionItem oi = dataGridViewOption.CurrentRow.Tag as OptionItem;
                        OptionItems.RemoveAt(dataGridViewOption.CurrentRow.Index);
                        dataGridViewOption.Rows.Remove(dataGridViewOption.CurrentRow);
                        TotalPrice -= oi.Price;

                        showOptionTotal();

                        RefreshOption();
                    }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "Option:btnClear");
            }
            SetSelectOption();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Enables delete and plus for a selected row; minus needs a '×' after the first character
        /// of the name. It is also called with null arguments to refresh these buttons, and a row
        /// without an OptionItem tag ends in the catch, which disables all three.
        /// </summary>
        private void dataGridViewOption_Click(object sender, EventArgs e)
        {
            if (dataGridViewOption.CurrentRow != null && dataGridViewOption.CurrentRow.Selected)
                {
                    try
                    {
                        OptionItem oi = dataGridViewOption.CurrentRow.Tag as OptionItem;
                        btnDelete.Enabled = true;
                        btnAdd.Enabled = true;
                        btnNinus.Enabled = oi.OptionItemName.IndexOf('×') > 0;
                    }
                    catch
                    {
                        btnDelete.Enabled = false;
                        btnAdd.Enabled = false;
                        btnNinus.Enabled = false;
                    }
                }
                else
                {
                    btnDelete.Enabled = false;
                    btnAdd.Enabled = false;
                    btnNinus.Enabled = false;
                }
        }

        /// <summary>
        /// Highlights the clicked category and shows its options. If the category does not use
        /// instructions, any active instruction is remembered and switched off. If it does and none
        /// is active, a remembered instruction is switched back on.
        /// </summary>
        private void Category_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            if (CurrentBtnCategory != null)
            {
                CurrentBtnCategory.BackColor = Color.Empty;
                CurrentBtnCategory.ForeColor = Color.Black;
            }
            CurrentBtnCategory = btn;
            CurrentBtnCategory.BackColor = Color.OrangeRed;
            CurrentBtnCategory.ForeColor = Color.White;

            // Untagged buttons still take the highlight but change nothing else.
            if (CurrentBtnCategory.Tag == null) return;

            OptionCategory oc = (OptionCategory)CurrentBtnCategory.Tag;

            CurrentCtaegroyID = oc.OptionCategoryID;

            loadOptionButton();

            if (oc.FlagUseInstruction)
            {
                if (CurrentBtnInstruction_Cate != null
                && CurrentBtnInstruction == null)
                {
                    Instruction_Click(CurrentBtnInstruction_Cate, null);
                    CurrentBtnInstruction_Cate = null;
                }

            }
            else
            {
                if(CurrentBtnInstruction != null)
                {
                    CurrentBtnInstruction_Cate = CurrentBtnInstruction;
                    Instruction_Click(CurrentBtnInstruction, null);
                }
            }
        }

        /// <summary>
        /// Toggles instructions: clicking the active one clears it, and clicking another moves the
        /// highlight. Both rebuild the option page from the start, because the active instruction
        /// changes which options count as selected and which price column applies.
        /// </summary>
        private void Instruction_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            if (CurrentBtnInstruction != null)
            {
                CurrentBtnInstruction.BackColor = Color.Empty;
                CurrentBtnInstruction.ForeColor = Color.Black;

                if (CurrentBtnInstruction.Equals(btn))
                {
                    CurrentBtnInstruction = null;

                    CurrentOptionIndex = 0;

                    BandOptionToButton();
                    return;
                }
            }

            CurrentBtnInstruction = btn;

            CurrentBtnInstruction.BackColor = Color.OrangeRed;
            CurrentBtnInstruction.ForeColor = Color.White;

            CurrentOptionIndex = 0;
            BandOptionToButton();
        }

        /// <summary>
        /// For catalog items the button color is the state: OrangeRed means already chosen, so the
        /// click removes it; any other color adds it. Items with ID 0 open a dialog to enter a name
        /// and price as a new open item.
        /// </summary>
        private void Option_Click(object sender, EventArgs e)
        {
            if (orderItem.FlagSentToKitchen) return;

            Button btn = (Button)sender;

            OptionItem oi = (OptionItem)btn.Tag;

            if (oi.OptionItemID != 0)
            {
                if (btn.BackColor == Color.OrangeRed)
                {
                    int iCate = 0;
                    int kPriceNumber = 0;

                    if (CurrentBtnInstruction != null)
                    {
                        OptionCategory o = (OptionCategory)CurrentBtnInstruction.Tag;
                        iCate = o.OptionCategoryID;
                        kPriceNumber = o.PriceNumber;
                    }

                    // Finds the matching entry by category, instruction and item ID. When found,
                    // remove_idx equals rr; when not, rr ends at Count while remove_idx stays -1,
                    // so nothing is removed.
                    int remove_idx = -1;
                    int rr = -1;
                    while ((++rr) < OptionItems.Count)
                    {
                        if (OptionItems[rr].OptionCategoryID == oi.OptionCategoryID
                            && OptionItems[rr].InstructionID == iCate
                            && OptionItems[rr].OptionItemID == oi.OptionItemID)
                        {
                            remove_idx = rr;
                            break;
                        }
                    }

                    if (remove_idx == rr)
                    {
                        TotalPrice -= OptionItems[remove_idx].Price;
                        OptionItems.RemoveAt(remove_idx);
                        // The grid row at the same index is removed, relying on OptionItems and
                        // the rows being in the same order.
                        dataGridViewOption.Rows.RemoveAt(remove_idx);
                        showOptionTotal();
                    }

                    btn.BackColor = Color.Empty;
                    btn.ForeColor = Color.Black;

                    // Restores the Pink marking after removal, treating PriceNumber 0 like 1 here.
                    switch (kPriceNumber)
                    {
                        case 0:
                        case 1:
                            if (oi.UnitPrice != 0)
                            {
                                btn.BackColor = Color.Pink;
                            }
                            break;

                        case 2:
                            if (oi.Price2 != 0)
                            {
                                btn.BackColor = Color.Pink;
                            }
                            break;

                        case 3:
                            if (oi.Price3 != 0)
                            {
                                btn.BackColor = Color.Pink;
                            }
                            break;
                    }

                    dataGridViewOption_Click(null, null);
                }
                else
                {
                    btn.BackColor = Color.OrangeRed;
                    btn.ForeColor = Color.White;
                    OptionItem option = new OptionItem();

                    option.OptionCategoryID = oi.OptionCategoryID;
                    option.OptionItemID = oi.OptionItemID;
                    option.OptionItemName = oi.OptionItemName;
                    option.SalesOrderDetailGuid = oi.SalesOrderDetailGuid;

                    // The new row's index is the row count before adding, used below to size and
                    // tag it.
                    int RowIndex = dataGridViewOption.Rows.Count;

                    decimal price = 0;

                    if (CurrentBtnInstruction != null)
                    {
                        OptionCategory o = (OptionCategory)CurrentBtnInstruction.Tag;

                        // With an instruction, the stored name is the instruction category name, a
                        // space, then the option name, and InstructionID records that category so
                        // later lookups can match it.
                        option.OptionItemName = string.Format("{0} {1}", o.OptionCategoryName, oi.OptionItemName);
                        option.InstructionID = o.OptionCategoryID;

                        switch (o.PriceNumber)
                        {
                            case 0:
                            case 1:
                                price = oi.UnitPrice;
                                break;

                            case 2:
                                price = oi.Price2;
                                break;

                            case 3:
                                price = oi.Price3;
                                break;
                        }
                    }
                    else
                    {
                        price = oi.UnitPrice;
                    }

                    option.Price = price; 

                    // Only the single fixed name tested in CheckAllowGift can be refused; a
                    // refusal stops before anything is added.
                    if (CheckAllowGift(option.OptionItemName) == false)
                    {
                        App.POSInfo("此产品不允许赠送");
                        btn.BackColor = Color.Empty;
                        return;
                    }

                    OptionItems.Add(option);

                    dataGridViewOption.Rows.Add(new object[] { option.OptionItemName, option.Price.ToString("f2") });

                    dataGridViewOption.Rows[RowIndex].Height = 48;

                    dataGridViewOption.Rows[RowIndex].Tag = option;

                    TotalPrice += price;

                    SetSelectOption();
                }
            }
            else
            {
                // Prefills the open-item dialog with this button's name and price; a cancel or an
                // empty name adds nothing.
                FrmItemOpenOption frm = new FrmItemOpenOption(orderItem.ProductName, oi.OptionItemName, oi.Price);
                if (frm.ShowDialog() == DialogResult.Cancel)
                {
                    frm.Dispose();
                }
                else
                {
                    string name = frm.OptionName;
                    decimal price = frm.OptionPrice;
                    frm.Dispose();
                    if (name.Length == 0)
                        return;

                    if (CheckAllowGift(name) == false) 
                    {
                        return;
                    }

                    // Open items have category, item and instruction IDs of 0 and are tied to this
                    // order item's GUID rather than a catalog entry.
                    OptionItem option = new OptionItem();
                    option.FlagBeDeleted = false;
                    option.InstructionID = 0;
                    option.OptionCategoryID = 0;
                    option.OptionItemID = 0;
                    option.OptionItemName = name;
                    option.Price = price;
                    option.SalesOrderDetailGuid = orderItem.GUID;

                    OptionItems.Add(option);

                    int RowIndex = dataGridViewOption.Rows.Count;
                    dataGridViewOption.Rows.Add(new object[] { option.OptionItemName, option.Price.ToString("f2") });

                    dataGridViewOption.Rows[RowIndex].Height = 48;

                    dataGridViewOption.Rows[RowIndex].Tag = option;

                    TotalPrice += price;

                    SetSelectOption();

                }

            }
        }

        /// <summary>
        /// With two or more rows, only the last row is selected and made current; with one row or
        /// none, selection is left as it is. It then refreshes the row buttons and the total.
        /// </summary>
        private void SetSelectOption()
        {

            int iLastIndex = this.dataGridViewOption.Rows.Count - 1;

            //设置最后一行背景色

            if (iLastIndex > 0)
            {


                //将当前行（正在编辑的那行）的背景色设置为与其它行一样！

                for (int i = 0; i < iLastIndex; i++)
                {

                    this.dataGridViewOption.Rows[i].Selected = false;

                }

                //设置最后一行的背景色设置为不同为颜色显示

                this.dataGridViewOption.Rows[iLastIndex].Selected = true;

                this.dataGridViewOption.CurrentCell = this.dataGridViewOption.Rows[iLastIndex].Cells[0];

            }
            dataGridViewOption_Click(null, null);
            showOptionTotal();
        }

        /// <summary>
        /// Label text is the localized words for option and total, then TotalPrice in currency
        /// format.
        /// </summary>
        private void showOptionTotal()
        {
            lblTotal.Text = string.Format("{0} {1}:{2}", Language.Get("Option", "Option"),Language.Get("Total","Total"),TotalPrice.ToString("C2"));
        }

        /// <summary>
        /// Asks for a free-text option with its price; cancel or an empty name adds nothing.
        /// </summary>
        private void btnOpenOption_Click(object sender, EventArgs e)
        {
            FrmItemOpenOption frm = new FrmItemOpenOption(orderItem.ProductName);
            if (frm.ShowDialog() == DialogResult.Cancel)
            {
                frm.Dispose();
            }
            else
            {
                decimal price = frm.OptionPrice;
                string name = frm.OptionName;
                frm.Dispose();
                if (name.Length == 0)
                    return;

                NewOpenItem(price, name);
            }
        }

        /// <summary>
        /// Appends an open item to both OptionItems and the grid, keeping them aligned, adds its
        /// price to the total, and selects the new last row.
        /// </summary>
        private void NewOpenItem(decimal price, string name)
        {

            if (CheckAllowGift(name) == false) 
            {
                return;
            }

            OptionItem option = new OptionItem();
            option.FlagBeDeleted = false;
            option.InstructionID = 0;
            option.OptionCategoryID = 0;
            option.OptionItemID = 0;
            option.OptionItemName = name;
            option.Price = price;
            option.SalesOrderDetailGuid = orderItem.GUID;

            OptionItems.Add(option);

            int RowIndex = dataGridViewOption.Rows.Count;
            dataGridViewOption.Rows.Add(new object[] { option.OptionItemName, option.Price.ToString("f2") });

            dataGridViewOption.Rows[RowIndex].Height = 48;

            dataGridViewOption.Rows[RowIndex].Tag = option;

            TotalPrice += price;

            SetSelectOption();
        }

        /// <summary>
        /// Only the one fixed name is checked; any other name returns true. That name needs the
        /// product's gift flag, and then either the user's "Allow Gift" permission or a successful
        /// authentication dialog.
        /// </summary>
        private bool CheckAllowGift(string Name)
        {
            bool isSuccess = true;

            if (Name == "赠送")
            {
                isSuccess = orderItem.RelatedProduct.FlagAllowGift;
                if (isSuccess)
                {
                    if (App.HasPermission("Allow Gift", PermissionType.Execution) == false)
                    {
                        if (FrmOperationAuth.Authenticate("Allow Gift") == false)
                        {
                            isSuccess = false;
                        }
                    }
                }



            }

            return isSuccess;
        }

        /// <summary>
        /// Copies the existing options into the grid once at load; row index and list index match
        /// because the grid starts empty, and TotalPrice accumulates from its initial 0.
        /// </summary>
        private void showOption()
        {
            if (OptionItems.Count > 0)
            {
                int idx = 0;
                foreach (OptionItem oi in OptionItems)
                {
                    dataGridViewOption.Rows.Add(new object[] { oi.OptionItemName, oi.Price.ToString("c2") });

                    dataGridViewOption.Rows[idx].Height = 48;

                    dataGridViewOption.Rows[idx].Tag = oi;

                    TotalPrice += oi.Price;

                    idx++;
                }
            }


            SetSelectOption();
        }

        /// <summary>
        /// Passes the current layout values and the instruction categories to the settings dialog.
        /// On OK, both button pools are rebuilt from configuration and both pages restart from the
        /// beginning; instruction buttons are left as they are.
        /// </summary>
        private void lblSetting_Click(object sender, EventArgs e)
        {
            List<OptionCategory> l = new List<OptionCategory>();
            foreach (Control c in pnlInstruction.Controls)
            {
                l.Add(c.Tag as OptionCategory);
            }

            FrmItemOptionSetting frm = new FrmItemOptionSetting(RowCount,ColCount,FontSize, InstructionDefault,l);

            if (DialogResult.OK == frm.ShowDialog())
            {
                InitButton();
                CurrentOptionIndex = 0;
                BandOptionToButton();

                CurrentCategoryIndex = 0;
                BandCategoryToButton();

            }

            frm.Dispose();
        }

        private void btnOpenList_Click(object sender, EventArgs e)
        {
            // Uses the console terminal's number when one is set and reachable, else the local
            // terminal's.
            string TID = App.LocalTerminal.TerminalNumber;
            if (App.ConsoleTerminal != null &&  App.ConsoleTerminal.Connectable)
            {
                TID = App.ConsoleTerminal.TerminalNumber;
            }
            // Returns without changes when the lookup yields null; otherwise the catalog in
            // Options is replaced by the fetched open items, at most one page of them.
            IList<IDictionary<string, string>> list = new SalesOrderDetailOptionItem().GetOpenOptionItems(GetOptionPageSize(),TID);
            if (list == null) return;

            Options.Clear();
            CurrentOptionIndex = 0;
            int Counter = list.Count;
            // The list is read from its end backwards, so Options holds the fetched items in
            // reverse order.
            while ((Counter--) > 0)
            {

                OptionItem option = new OptionItem();

                // The "0" prefix turns an empty price into "0"; "12.5" becomes "012.5", which
                // parses as 12.5.
                option.Price = Convert.ToDecimal("0"+list[Counter]["OptionPrice"]);
                option.OptionItemName = list[Counter]["OptionName"];
                option.OptionItemID = 0;
                option.InstructionID = 0;
                // Category -1 with item ID 0 marks these as open-list items for the coloring and
                // click logic.
                option.OptionCategoryID =-1;

                Options.Add(option);
            }

            BandOptionToButton();

        }

        /// <summary>
        /// Raises the quantity held in the name after '×'. "Egg×3" priced 6 gives a unit price of 2
        /// and becomes "Egg×4" priced 8; a name without '×', such as "Egg" priced 2, becomes
        /// "Egg×2" priced 4. This reads CurrentRow and assumes the button is enabled only for a
        /// selected row.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            OptionItem option = dataGridViewOption.CurrentRow.Tag as OptionItem;
            string[] S = option.OptionItemName.Split('×');

            decimal optPrice = option.Price;
            if (S.Length == 2)
            {                               
                int num = Convert.ToInt32(S[1]);
                optPrice = option.Price / num;
                option.OptionItemName = string.Format("{0}×{1}", S[0], num + 1);
            }
            else
            {
                option.OptionItemName = string.Format("{0}×{1}", S[0], 2);
            }

            option.Price += optPrice;
            TotalPrice += optPrice;
            showOptionTotal();

            dataGridViewOption.CurrentRow.Cells[0].Value = option.OptionItemName;
            dataGridViewOption.CurrentRow.Cells[1].Value = option.Price.ToString("c2");
            dataGridViewOption_Click(null, null);
        }

        /// <summary>
        /// Lowers the quantity in the name. "Egg×3" priced 6 becomes "Egg×2" priced 4, and "Egg×2"
        /// priced 4 becomes plain "Egg" priced 2. Names that do not split into exactly two parts at
        /// '×' are left unchanged.
        /// </summary>
        private void btnNinus_Click(object sender, EventArgs e)
        {
            OptionItem option = dataGridViewOption.CurrentRow.Tag as OptionItem;
            string[] S = option.OptionItemName.Split('×');

            if (S.Length == 2)
            {                               
                int num = Convert.ToInt32(S[1]);
                if (num > 2)
                {
                    option.OptionItemName = string.Format("{0}×{1}", S[0], num - 1);
                }
                else
                {
                    option.OptionItemName = S[0];
                }

                decimal unitPrice = option.Price / num;
                option.Price -= unitPrice;
                TotalPrice -= unitPrice;
                showOptionTotal();

                dataGridViewOption.CurrentRow.Cells[0].Value = option.OptionItemName;
                dataGridViewOption.CurrentRow.Cells[1].Value = option.Price.ToString("c2");
                dataGridViewOption_Click(null, null);
            }




        }


        /// <summary>
        /// Container for designer components, released in Dispose.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout of the fixed controls; the option, category and instruction buttons are
        /// created at run time by InitButton and loadOptionCategory.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTableAndItemName = new System.Windows.Forms.Label();
            this.OptionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gpOptionCategory = new System.Windows.Forms.GroupBox();
            this.pnlOptionCategory = new System.Windows.Forms.Panel();
            this.btnDownForCategory = new System.Windows.Forms.Button();
            this.btnUpForCategory = new System.Windows.Forms.Button();
            this.gpOption = new System.Windows.Forms.GroupBox();
            this.pnlOption = new System.Windows.Forms.Panel();
            this.btnDownForOption = new System.Windows.Forms.Button();
            this.btnUpForOption = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.pnlInstruction = new System.Windows.Forms.Panel();
            this.btnOpenOption = new System.Windows.Forms.Button();
            this.dataGridViewOption = new System.Windows.Forms.DataGridView();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblSetting = new System.Windows.Forms.Label();
            this.btnOpenList = new System.Windows.Forms.Button();
            this.btnNinus = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.KeyBoard = new BELVANIA.Forms.FromKeyBoard();
            this.gpOptionCategory.SuspendLayout();
            this.gpOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOption)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTableAndItemName
            // 
            this.lblTableAndItemName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTableAndItemName.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblTableAndItemName.Location = new System.Drawing.Point(12, 22);
            this.lblTableAndItemName.Name = "lblTableAndItemName";
            this.lblTableAndItemName.Size = new System.Drawing.Size(314, 33);
            this.lblTableAndItemName.TabIndex = 103;
            this.lblTableAndItemName.Text = "产品名称";
            this.lblTableAndItemName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OptionName
            // 
            this.OptionName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.OptionName.HeaderText = "名称";
            this.OptionName.Name = "OptionName";
            this.OptionName.ReadOnly = true;
            // 
            // Price
            // 
            this.Price.HeaderText = "价格";
            this.Price.Name = "Price";
            this.Price.ReadOnly = true;
            this.Price.Width = 68;
            // 
            // gpOptionCategory
            // 
            this.gpOptionCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpOptionCategory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpOptionCategory.Controls.Add(this.pnlOptionCategory);
            this.gpOptionCategory.ForeColor = System.Drawing.Color.SteelBlue;
            this.gpOptionCategory.Location = new System.Drawing.Point(815, 70);
            this.gpOptionCategory.Name = "gpOptionCategory";
            this.gpOptionCategory.Size = new System.Drawing.Size(188, 244);
            this.gpOptionCategory.TabIndex = 105;
            this.gpOptionCategory.TabStop = false;
            this.gpOptionCategory.Text = "类别";
            // 
            // pnlOptionCategory
            // 
            this.pnlOptionCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOptionCategory.Location = new System.Drawing.Point(3, 20);
            this.pnlOptionCategory.Name = "pnlOptionCategory";
            this.pnlOptionCategory.Size = new System.Drawing.Size(182, 221);
            this.pnlOptionCategory.TabIndex = 57;
            // 
            // btnDownForCategory
            // 
            this.btnDownForCategory.AllowDrop = true;
            this.btnDownForCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownForCategory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDownForCategory.Enabled = false;
            this.btnDownForCategory.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnDownForCategory.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDownForCategory.Location = new System.Drawing.Point(912, 320);
            this.btnDownForCategory.Name = "btnDownForCategory";
            this.btnDownForCategory.Size = new System.Drawing.Size(90, 35);
            this.btnDownForCategory.TabIndex = 56;
            this.btnDownForCategory.Text = ">>";
            this.btnDownForCategory.UseVisualStyleBackColor = true;
            this.btnDownForCategory.Click += new System.EventHandler(this.btnDownForCategory_Click);
            // 
            // btnUpForCategory
            // 
            this.btnUpForCategory.AllowDrop = true;
            this.btnUpForCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpForCategory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUpForCategory.Enabled = false;
            this.btnUpForCategory.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnUpForCategory.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUpForCategory.Location = new System.Drawing.Point(819, 320);
            this.btnUpForCategory.Name = "btnUpForCategory";
            this.btnUpForCategory.Size = new System.Drawing.Size(90, 35);
            this.btnUpForCategory.TabIndex = 55;
            this.btnUpForCategory.Text = "<<";
            this.btnUpForCategory.UseVisualStyleBackColor = true;
            this.btnUpForCategory.Click += new System.EventHandler(this.btnUpForCategory_Click);
            // 
            // gpOption
            // 
            this.gpOption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpOption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpOption.Controls.Add(this.pnlOption);
            this.gpOption.ForeColor = System.Drawing.Color.SteelBlue;
            this.gpOption.Location = new System.Drawing.Point(277, 70);
            this.gpOption.Name = "gpOption";
            this.gpOption.Size = new System.Drawing.Size(532, 244);
            this.gpOption.TabIndex = 105;
            this.gpOption.TabStop = false;
            this.gpOption.Text = "列表";
            // 
            // pnlOption
            // 
            this.pnlOption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOption.Location = new System.Drawing.Point(5, 20);
            this.pnlOption.Name = "pnlOption";
            this.pnlOption.Size = new System.Drawing.Size(524, 221);
            this.pnlOption.TabIndex = 57;
            // 
            // btnDownForOption
            // 
            this.btnDownForOption.AllowDrop = true;
            this.btnDownForOption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownForOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDownForOption.Enabled = false;
            this.btnDownForOption.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnDownForOption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDownForOption.Location = new System.Drawing.Point(713, 320);
            this.btnDownForOption.Name = "btnDownForOption";
            this.btnDownForOption.Size = new System.Drawing.Size(90, 35);
            this.btnDownForOption.TabIndex = 56;
            this.btnDownForOption.Text = ">>";
            this.btnDownForOption.UseVisualStyleBackColor = true;
            this.btnDownForOption.Click += new System.EventHandler(this.btnDownForOption_Click);
            // 
            // btnUpForOption
            // 
            this.btnUpForOption.AllowDrop = true;
            this.btnUpForOption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpForOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUpForOption.Enabled = false;
            this.btnUpForOption.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpForOption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUpForOption.Location = new System.Drawing.Point(617, 320);
            this.btnUpForOption.Name = "btnUpForOption";
            this.btnUpForOption.Size = new System.Drawing.Size(90, 35);
            this.btnUpForOption.TabIndex = 55;
            this.btnUpForOption.Text = "<<";
            this.btnUpForOption.UseVisualStyleBackColor = true;
            this.btnUpForOption.Click += new System.EventHandler(this.btnUpForOption_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Font = new System.Drawing.Font("宋体", 11.5F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(862, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(139, 55);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "返回";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClear.Font = new System.Drawing.Font("宋体", 11.5F, System.Drawing.FontStyle.Bold);
            this.btnClear.Location = new System.Drawing.Point(12, 602);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(62, 45);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Font = new System.Drawing.Font("宋体", 11.5F, System.Drawing.FontStyle.Bold);
            this.btnDelete.Location = new System.Drawing.Point(72, 602);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(62, 45);
            this.btnDelete.TabIndex = 111;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // pnlInstruction
            // 
            this.pnlInstruction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlInstruction.Location = new System.Drawing.Point(277, 4);
            this.pnlInstruction.Name = "pnlInstruction";
            this.pnlInstruction.Size = new System.Drawing.Size(532, 58);
            this.pnlInstruction.TabIndex = 112;
            // 
            // btnOpenOption
            // 
            this.btnOpenOption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenOption.Font = new System.Drawing.Font("宋体", 11.5F, System.Drawing.FontStyle.Bold);
            this.btnOpenOption.Location = new System.Drawing.Point(398, 320);
            this.btnOpenOption.Name = "btnOpenOption";
            this.btnOpenOption.Size = new System.Drawing.Size(128, 35);
            this.btnOpenOption.TabIndex = 114;
            this.btnOpenOption.Text = "Open Option";
            this.btnOpenOption.UseVisualStyleBackColor = true;
            this.btnOpenOption.Visible = false;
            this.btnOpenOption.Click += new System.EventHandler(this.btnOpenOption_Click);
            // 
            // dataGridViewOption
            // 
            this.dataGridViewOption.AllowUserToAddRows = false;
            this.dataGridViewOption.AllowUserToDeleteRows = false;
            this.dataGridViewOption.AllowUserToResizeColumns = false;
            this.dataGridViewOption.AllowUserToResizeRows = false;
            this.dataGridViewOption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridViewOption.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewOption.CausesValidation = false;
            this.dataGridViewOption.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewOption.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OptionName,
            this.Price});
            this.dataGridViewOption.EnableHeadersVisualStyles = false;
            this.dataGridViewOption.Location = new System.Drawing.Point(12, 69);
            this.dataGridViewOption.Name = "dataGridViewOption";
            this.dataGridViewOption.RowHeadersVisible = false;
            this.dataGridViewOption.RowTemplate.Height = 23;
            this.dataGridViewOption.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewOption.Size = new System.Drawing.Size(242, 499);
            this.dataGridViewOption.TabIndex = 115;
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTotal.Location = new System.Drawing.Point(25, 571);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(221, 33);
            this.lblTotal.TabIndex = 117;
            this.lblTotal.Text = "总计:{0}";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSetting
            // 
            this.lblSetting.AutoSize = true;
            this.lblSetting.BackColor = System.Drawing.Color.LightGray;
            this.lblSetting.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSetting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSetting.Location = new System.Drawing.Point(4, 4);
            this.lblSetting.Name = "lblSetting";
            this.lblSetting.Size = new System.Drawing.Size(35, 14);
            this.lblSetting.TabIndex = 118;
            this.lblSetting.Text = "设置";
            this.lblSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSetting.Click += new System.EventHandler(this.lblSetting_Click);
            // 
            // btnOpenList
            // 
            this.btnOpenList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenList.Font = new System.Drawing.Font("宋体", 11.5F, System.Drawing.FontStyle.Bold);
            this.btnOpenList.Location = new System.Drawing.Point(279, 320);
            this.btnOpenList.Name = "btnOpenList";
            this.btnOpenList.Size = new System.Drawing.Size(120, 35);
            this.btnOpenList.TabIndex = 119;
            this.btnOpenList.Text = "Open List";
            this.btnOpenList.UseVisualStyleBackColor = true;
            this.btnOpenList.Visible = false;
            this.btnOpenList.Click += new System.EventHandler(this.btnOpenList_Click);
            // 
            // btnNinus
            // 
            this.btnNinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNinus.Font = new System.Drawing.Font("宋体", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNinus.Location = new System.Drawing.Point(192, 602);
            this.btnNinus.Name = "btnNinus";
            this.btnNinus.Size = new System.Drawing.Size(62, 45);
            this.btnNinus.TabIndex = 121;
            this.btnNinus.Text = "-";
            this.btnNinus.UseVisualStyleBackColor = true;
            this.btnNinus.Click += new System.EventHandler(this.btnNinus_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Font = new System.Drawing.Font("宋体", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Location = new System.Drawing.Point(132, 602);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(62, 45);
            this.btnAdd.TabIndex = 120;
            this.btnAdd.Text = "+";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.KeyBoard);
            this.panel1.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel1.Location = new System.Drawing.Point(282, 356);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(720, 294);
            this.panel1.TabIndex = 122;
            // 
            // KeyBoard
            // 
            this.KeyBoard.BackColor = System.Drawing.Color.Black;
            this.KeyBoard.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.KeyBoard.KeySource = "";
            this.KeyBoard.KeyValue = "";
            this.KeyBoard.Location = new System.Drawing.Point(0, 0);
            this.KeyBoard.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.KeyBoard.Name = "KeyBoard";
            this.KeyBoard.Size = new System.Drawing.Size(718, 318);
            this.KeyBoard.TabIndex = 0;
            // 
            // FrmItemOption2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.ClientSize = new System.Drawing.Size(1015, 659);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnNinus);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnOpenList);
            this.Controls.Add(this.lblSetting);
            this.Controls.Add(this.btnOpenOption);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.dataGridViewOption);
            this.Controls.Add(this.pnlInstruction);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnDownForCategory);
            this.Controls.Add(this.btnDownForOption);
            this.Controls.Add(this.btnUpForCategory);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnUpForOption);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gpOption);
            this.Controls.Add(this.gpOptionCategory);
            this.Controls.Add(this.lblTableAndItemName);
            this.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmItemOption2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmItemOption_Load);
            this.gpOptionCategory.ResumeLayout(false);
            this.gpOption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOption)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
