/*
 * Maintains modifier groups in a Windows Forms window: the left pane lists the groups and the
 * members of the chosen group, and the right pane lists categories holding modifier products and
 * the modifiers of the chosen category. On load the group and category lists are filled, and the
 * member and modifier lists stay empty until something is selected. Selecting a group stores it in
 * selectedModifierGroup, which every later member action (drop, removal, default toggle) works on.
 * Dragging a modifier onto the member list adds it to that group; dragging members back onto the
 * modifier list, or pressing the member delete button, removes them. Add, edit and delete open a
 * detail dialog or act through the business objects, and clicking a member toggles it as the
 * group's default.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;
using System.Collections.Generic;
using System.Drawing;

namespace BELVANIA.Forms
{
    /// <summary>
    /// Summary description for mcSubFormModifierGroup2.
    /// </summary>
    public class mcSubFormModifierGroup2 : Form
    {
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Shows the selected group's members; it accepts dropped Product objects and is also the
        /// drag source for removing members.
        /// </summary>
        private ListView lvwGroupMembers;
        private ListView lvwModifierGroup;
        private Label lblMemberTitle;
        private Label label1;
        private Button btnEditModifierGroup;
        private Button btnDeleteModifierGroup;
        private Button btnAddModifierGroup;
        private ListView lvwCategory;
        private Label label2;
        /// <summary>
        /// Lists the modifier products of the selected category; it is the drag source for adding
        /// members and the drop target for removing them.
        /// </summary>
        private ListView lvwModifier;
        private Label label3;
        private Label label4;
        private Button btnMemberDelete;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container is disposed only on an explicit Dispose call; base cleanup
            // runs in every case.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Texts, sizes and positions come from the form's resource file through ApplyResources,
        /// and this method wires up most of the event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormModifierGroup2));
            this.splitContainer1 = new SplitContainer();
            this.groupBox1 = new GroupBox();
            this.btnMemberDelete = new Button();
            this.btnEditModifierGroup = new Button();
            this.btnDeleteModifierGroup = new Button();
            this.btnAddModifierGroup = new Button();
            this.lblMemberTitle = new Label();
            this.label1 = new Label();
            this.lvwGroupMembers = new ListView();
            this.lvwModifierGroup = new ListView();
            this.groupBox2 = new GroupBox();
            this.label4 = new Label();
            this.lvwModifier = new ListView();
            this.lvwCategory = new ListView();
            this.label3 = new Label();
            this.label2 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnMemberDelete);
            this.groupBox1.Controls.Add(this.btnEditModifierGroup);
            this.groupBox1.Controls.Add(this.btnDeleteModifierGroup);
            this.groupBox1.Controls.Add(this.btnAddModifierGroup);
            this.groupBox1.Controls.Add(this.lblMemberTitle);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lvwGroupMembers);
            this.groupBox1.Controls.Add(this.lvwModifierGroup);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnMemberDelete
            // 
            resources.ApplyResources(this.btnMemberDelete, "btnMemberDelete");
            this.btnMemberDelete.Name = "btnMemberDelete";
            this.btnMemberDelete.UseVisualStyleBackColor = true;
            this.btnMemberDelete.Click += new EventHandler(this.btnMemberDelete_Click);
            // 
            // btnEditModifierGroup
            // 
            resources.ApplyResources(this.btnEditModifierGroup, "btnEditModifierGroup");
            this.btnEditModifierGroup.Name = "btnEditModifierGroup";
            this.btnEditModifierGroup.UseVisualStyleBackColor = true;
            this.btnEditModifierGroup.Click += new EventHandler(this.btnEditModifierGroup_Click);
            // 
            // btnDeleteModifierGroup
            // 
            resources.ApplyResources(this.btnDeleteModifierGroup, "btnDeleteModifierGroup");
            this.btnDeleteModifierGroup.Name = "btnDeleteModifierGroup";
            this.btnDeleteModifierGroup.UseVisualStyleBackColor = true;
            this.btnDeleteModifierGroup.Click += new EventHandler(this.btnDeleteModifierGroup_Click);
            // 
            // btnAddModifierGroup
            // 
            resources.ApplyResources(this.btnAddModifierGroup, "btnAddModifierGroup");
            this.btnAddModifierGroup.Name = "btnAddModifierGroup";
            this.btnAddModifierGroup.UseVisualStyleBackColor = true;
            this.btnAddModifierGroup.Click += new EventHandler(this.btnAddModifierGroup_Click);
            // 
            // lblMemberTitle
            // 
            resources.ApplyResources(this.lblMemberTitle, "lblMemberTitle");
            this.lblMemberTitle.Name = "lblMemberTitle";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lvwGroupMembers
            // 
            this.lvwGroupMembers.AllowDrop = true;
            resources.ApplyResources(this.lvwGroupMembers, "lvwGroupMembers");
            this.lvwGroupMembers.Name = "lvwGroupMembers";
            this.lvwGroupMembers.UseCompatibleStateImageBehavior = false;
            this.lvwGroupMembers.ItemDrag += new ItemDragEventHandler(this.lvwGroupMembers_ItemDrag);
            this.lvwGroupMembers.SelectedIndexChanged += new EventHandler(this.lvwGroupMembers_SelectedIndexChanged);
            this.lvwGroupMembers.DragDrop += new DragEventHandler(this.lvwGroupMembers_DragDrop);
            this.lvwGroupMembers.DragEnter += new DragEventHandler(this.lvwGroupMembers_DragEnter);
            // 
            // lvwModifierGroup
            // 
            resources.ApplyResources(this.lvwModifierGroup, "lvwModifierGroup");
            this.lvwModifierGroup.MultiSelect = false;
            this.lvwModifierGroup.Name = "lvwModifierGroup";
            this.lvwModifierGroup.UseCompatibleStateImageBehavior = false;
            this.lvwModifierGroup.SelectedIndexChanged += new EventHandler(this.lvwModifierGroup_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.lvwModifier);
            this.groupBox2.Controls.Add(this.lvwCategory);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lvwModifier
            // 
            this.lvwModifier.AllowDrop = true;
            resources.ApplyResources(this.lvwModifier, "lvwModifier");
            this.lvwModifier.MultiSelect = false;
            this.lvwModifier.Name = "lvwModifier";
            this.lvwModifier.UseCompatibleStateImageBehavior = false;
            this.lvwModifier.ItemDrag += new ItemDragEventHandler(this.lvwModifier_ItemDrag);
            this.lvwModifier.DragDrop += new DragEventHandler(this.lvwModifier_DragDrop);
            this.lvwModifier.DragEnter += new DragEventHandler(this.lvwModifier_DragEnter);
            // 
            // lvwCategory
            // 
            resources.ApplyResources(this.lvwCategory, "lvwCategory");
            this.lvwCategory.MultiSelect = false;
            this.lvwCategory.Name = "lvwCategory";
            this.lvwCategory.UseCompatibleStateImageBehavior = false;
            this.lvwCategory.SelectedIndexChanged += new EventHandler(this.lvwCategory_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mcSubFormModifierGroup2
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormModifierGroup2";
            this.Load += new EventHandler(this.mcSubFormModifierGroup2_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public mcSubFormModifierGroup2()
		{
			InitializeComponent();
            // Runs after InitializeComponent so that every control it is given already exists.
            Language.Set(this);
        }

        #region "Public"
        /// <summary>
        /// Selection state shared by the handlers; the group and its list row are set together on
        /// selection and cleared together after a delete.
        /// </summary>
        private ModifierGroup selectedModifierGroup = null;
        private ListViewItem selectedModifierGroupListviewItem = null;
        private ProductCategory selectedCategory = null;
        /// <summary>
        /// Set at the start of each drag from the modifier list.
        /// </summary>
        private Product selectedModifier = null;
        /// <summary>
        /// Reused buffer: it is cleared at each member drag start, and this same list instance is
        /// the drag payload.
        /// </summary>
        private List<ModifierGroupItem> selectedModifierGroupItems = new List<ModifierGroupItem>();
        #endregion

        private void mcSubFormModifierGroup2_Load(object sender, EventArgs e)
        {
            // Groups load first, then categories; neither depends on the other.
            loadModifierGroupList();
            LoadCategoryList();
        }

        private void loadModifierGroupList()
        {
            initModifierGroupListview();
            // Fetches all groups from the business layer on each call.
            fillModifierGroupList(new ModifierGroup().GetAll());
        }

        private void initModifierGroupListview()
        {
            lvwModifierGroup.View = View.Details;
            lvwModifierGroup.AllowColumnReorder = false;
            lvwModifierGroup.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvwModifierGroup.FullRowSelect = true;
            // Clearing columns first keeps a repeated call from adding duplicate headers.
            lvwModifierGroup.Columns.Clear();
            lvwModifierGroup.Columns.Add(Language.Get("Name", Properties.Resources.Name), 125, HorizontalAlignment.Left);
            lvwModifierGroup.Columns.Add(Language.Get("MinSelection", "最少"), 80, HorizontalAlignment.Right);
            lvwModifierGroup.Columns.Add(Language.Get("MaxSelection", "最多"), 80, HorizontalAlignment.Right);
            lvwModifierGroup.Columns.Add(Language.Get("Description", Properties.Resources.Description), 80, HorizontalAlignment.Left);
        }

        private void fillModifierGroupList(List<ModifierGroup> mgList)
        {

            // Clearing first makes the view show exactly the given list.
            lvwModifierGroup.Items.Clear();
            ListViewItem onDisplay;
            foreach (ModifierGroup modifyGroup in mgList)
            {
                onDisplay = generateModifierGroupListviewItem(modifyGroup);
                lvwModifierGroup.Items.Add(onDisplay);
            }
        }

        /// <summary>
        /// The subitems follow the four column headers (name, minimum, maximum, description), and
        /// Tag keeps the ModifierGroup so selection handlers can recover it.
        /// </summary>
        private ListViewItem generateModifierGroupListviewItem(ModifierGroup mg)
        {
            return new ListViewItem(mg.Name)
            {
                SubItems = 
                {
                    mg.MinimumSelection.ToString(),
                    mg.MaximumSelection.ToString(),
                    mg.Description
                },
                Tag = mg
            };
        }

        public void LoadCategoryList()
        {
            initCategoryListview(lvwCategory);
            // The filter keeps only categories that have at least one product with FlagModifier=1
            // and FlagBeDeleted=0.
            fillCategoryList(lvwCategory, ProductCategory.GetAll("ProductCategoryID in(select ProductCategoryID from dbo.Product where FlagModifier=1 and FlagBeDeleted=0)"));
        }

        private void initCategoryListview(ListView lvw)
        {
            lvw.View = View.Details;
            lvw.AllowColumnReorder = false;
            lvw.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvw.FullRowSelect = true;
            // The attached lvw_DoubleClick has an empty body, so a double-click does nothing.
            lvw.DoubleClick += new EventHandler(lvw_DoubleClick);
            lvw.Columns.Clear();
            lvw.Columns.Add(Language.Get("Name", Properties.Resources.Name), 200, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("Description", Properties.Resources.Description), 100, HorizontalAlignment.Left);
        }

        private void fillCategoryList(ListView lvw, List<ProductCategory> cats)
        {
            lvw.Items.Clear();
            // A null category list leaves the view empty instead of failing.
            if (cats == null) return;
            ListViewItem onDisplay;

            foreach (ProductCategory cat in cats)
            {
                onDisplay = generateCategoryListviewItem(cat);
                lvw.Items.Add(onDisplay);
            }
        }

        private ListViewItem generateCategoryListviewItem(ProductCategory cat)
        {
            return new ListViewItem(cat.Name)
            {
                SubItems = 
                {
                    cat.Description
                },
                Tag = cat
            };
        }

        /// <summary>
        /// The dialog builds NewModifierGroup; only an OK result inserts it, and the row is built
        /// from the object Insert returns, so Tag holds that instance. Cancel changes nothing.
        /// </summary>
        private void btnAddModifierGroup_Click(object sender, EventArgs e)
        {
            frmModifierGroupDetail fm = new frmModifierGroupDetail();
            if (fm.ShowDialog() == DialogResult.OK)
            {
                ModifierGroup mg = fm.NewModifierGroup;
                mg = mg.Insert();
                lvwModifierGroup.Items.Add(generateModifierGroupListviewItem(mg));
            }
        }

        private void btnDeleteModifierGroup_Click(object sender, EventArgs e)
        {
            // Without a selected group the button does nothing at all.
            if (selectedModifierGroup != null)
            {
                if (App.Confirm(Language.Get("ConfirmDeletingTheModifierGroup", Properties.Resources.ConfirmDeletingTheModifierGroup)))
                {
                    // Deletion needs two guards: the group has no items, and GetAssociaton finds
                    // no product linked to it; otherwise an info message is shown and nothing is
                    // removed.
                    if (selectedModifierGroup.Items.Count == 0)
                    {
                        if (ProductModifierGroupDetail.GetAssociaton(selectedModifierGroup).Count == 0)
                        {
                            selectedModifierGroup.Delete();
                            selectedModifierGroupListviewItem.Remove();
                            // The selection fields are cleared here so later handlers do not act
                            // on the deleted group.
                            selectedModifierGroupListviewItem = null;
                            selectedModifierGroup = null;
                            setModifierGroupButtonStatus();
                        }
                        else
                        {
                            App.Info(Language.Get("CanTDeleteTheModifierGroupWhichHasBeenReferencedByAProduct", Properties.Resources.CanTDeleteTheModifierGroupWhichHasBeenReferencedByAProduct));
                        }
                    }
                    else
                    {
                        App.Info(Language.Get("CanTDeleteTheGroupWhichHasContainsModifierItem", Properties.Resources.CanTDeleteTheGroupWhichHasContainsModifierItem));
                    }
                }
                // Runs on every path, including a declined confirmation, to refresh the button
                // state.
                setModifierGroupButtonStatus();
            }
        }

        private void btnEditModifierGroup_Click(object sender, EventArgs e)
        {
            if (selectedModifierGroup != null)
            {
                // The dialog starts from the selected group, and the saved result is whatever the
                // dialog returns as NewModifierGroup.
                frmModifierGroupDetail fm = new frmModifierGroupDetail(selectedModifierGroup);
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    ModifierGroup mg = fm.NewModifierGroup;
                    mg.Update();
                    // The old row is removed and a new one appended, so an edited group moves to
                    // the end of the list; the selection fields are pointed at the new row and
                    // object.
                    selectedModifierGroupListviewItem.Remove();
                    selectedModifierGroupListviewItem = generateModifierGroupListviewItem(mg);
                    selectedModifierGroup = mg;
                    lvwModifierGroup.Items.Add(selectedModifierGroupListviewItem);
                }
                setModifierGroupButtonStatus();
            }
        }

        /// <summary>
        /// Buttons start disabled, a selection enables both, and the permission checks can only
        /// disable them; for example, with a selection, Write granted and Delete denied, Edit is on
        /// and Delete is off. The Add button is not touched.
        /// </summary>
        private void setModifierGroupButtonStatus()
        {
            btnDeleteModifierGroup.Enabled = btnEditModifierGroup.Enabled = false;
            if (selectedModifierGroup != null)
            {
                btnDeleteModifierGroup.Enabled = btnEditModifierGroup.Enabled = true;
            }
            if (!App.HasPermission("Modifier Group", PermissionType.Delete)) btnDeleteModifierGroup.Enabled = false;
            if (!App.HasPermission("Modifier Group", PermissionType.Write)) btnEditModifierGroup.Enabled = false;
        }

        private void lvwModifierGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // MultiSelect is off, so at most one row is selected; the as cast yields null for
                // a Tag that is not a ModifierGroup.
                if (lvwModifierGroup.SelectedItems.Count >= 1)
                {
                    selectedModifierGroupListviewItem = lvwModifierGroup.SelectedItems[0];
                    selectedModifierGroup = selectedModifierGroupListviewItem.Tag as ModifierGroup;
                }
                else
                {
                    selectedModifierGroupListviewItem = null;
                    selectedModifierGroup = null;
                }

                setModifierGroupButtonStatus();
                // Refills the members for the new selection, or empties them when nothing is
                // selected.
                loadModifierGroupMembersList(selectedModifierGroup);
            }
            catch (Exception exception)
            {
                // Any exception from the refresh is shown to the user instead of propagating.
                MessageBox.Show(exception.Message);
            }
        }

        private void loadModifierGroupMembersList(ModifierGroup mg)
        {
            initModifierGroupMemberListview(lvwGroupMembers);
            if (mg != null)
            {
                // The title shows the localized word for members followed by the group name in
                // brackets and a colon.
                lblMemberTitle.Text = string.Format("{0} [{1}]:", Language.Get("Members", Properties.Resources.Members), mg.Name);
                fillModifierGroupMemberList(lvwGroupMembers, mg.Items);
            }
            else
            {
                lblMemberTitle.Text = string.Empty;
                // Passing null clears the member rows.
                fillModifierGroupMemberList(lvwGroupMembers, null);
            }
        }

        private void initModifierGroupMemberListview(ListView lvw)
        {
            lvw.View = View.Details;
            lvw.AllowColumnReorder = false;
            lvw.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvw.FullRowSelect = true;
            lvw.Columns.Clear();
            lvw.Columns.Add(Language.Get("Name", Properties.Resources.Name), 170, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("Price", Properties.Resources.Price), 60, HorizontalAlignment.Right);
            lvw.Columns.Add(Language.Get("Default", "Default"), 60, HorizontalAlignment.Right);
            lvw.Columns.Add(Language.Get("Description", Properties.Resources.Description), 100, HorizontalAlignment.Left);
        }

        private void fillModifierGroupMemberList(ListView lvw, List<ModifierGroupItem> mgiList)
        {
            lvw.Items.Clear();
            // A null item list leaves the view empty.
            if (mgiList == null) return;
            ListViewItem onDisplay;
            foreach (ModifierGroupItem mgi in mgiList)
            {
                onDisplay = generateModifierGroupMemberListviewItem(mgi);
                lvw.Items.Add(onDisplay);
            }
        }

        /// <summary>
        /// The subitem order (name, price, default mark, description) matches the member columns;
        /// the price uses the "C2" format, the current culture's currency with two decimals.
        /// </summary>
        private ListViewItem generateModifierGroupMemberListviewItem(ModifierGroupItem mgi)
        {
            ListViewItem item = new ListViewItem(mgi.RelatedProduct.Name);
            item.SubItems.Add(mgi.RelatedProduct.Price.ToString("C2"));
            item.Tag = mgi;
            // Compares against selectedModifierGroup, so the default row is marked correctly only
            // while that field holds the group being listed, which holds for the selection and
            // drop paths.
            if ((selectedModifierGroup != null) && (mgi.Id == selectedModifierGroup.DefaultModifierID))
            {
                item.BackColor = Color.OrangeRed;
                item.ForeColor = Color.White;
                item.SubItems.Add(" Y ");
            }
            else
            {
                item.SubItems.Add(" ");
            }
            item.SubItems.Add(mgi.RelatedProduct.Description);
            return item;
        }

        private void lvwCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selected row the category becomes null, which clears the modifier list.
            if (lvwCategory.SelectedItems.Count > 0) selectedCategory = lvwCategory.SelectedItems[0].Tag as ProductCategory;
            else selectedCategory = null;
            loadModifierList(selectedCategory);
        }

        private void loadModifierList(ProductCategory pCat)
        {
            initModifierListview(lvwModifier);
            fillModifierList(lvwModifier, pCat);
        }

        private void initModifierListview(ListView lvw)
        {
            lvw.View = View.Details;
            lvw.AllowColumnReorder = false;
            lvw.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvw.FullRowSelect = true;
            lvw.Columns.Clear();
            lvw.Columns.Add(Language.Get("Name", Properties.Resources.Name), 200, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("Price", Properties.Resources.Price), 90, HorizontalAlignment.Right);
            lvw.Columns.Add(Language.Get("Description", Properties.Resources.Description), 100, HorizontalAlignment.Left);
        }

        private void fillModifierList(ListView lvw, ProductCategory pCat)
        {
            lvw.Items.Clear();
            // No category means an empty list and no product query.
            if (pCat == null) return;
            ListViewItem onDisplay;
            // Modifiers are fetched again from the business layer on each category selection.
            List<Product> products = new Product().GetModifiersByCategory(pCat);
            foreach (Product product in products)
            {
                onDisplay = generateModifierListviewItem(product);
                lvw.Items.Add(onDisplay);
            }
        }

        private ListViewItem generateModifierListviewItem(Product product)
        {
            return new ListViewItem(product.Name)
            {
                SubItems = 
                {
                    product.Price.ToString("C2"),
                    product.Description
                },
                Tag = product
            };
        }

        private void lvwModifier_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Right-button drags are ignored.
            if (e.Button == MouseButtons.Right) return;
            ListViewItem item = e.Item as ListViewItem;
            if (item != null)
            {
                selectedModifier = item.Tag as Product;
                // The payload is the Product itself with the Copy effect, which matches what the
                // member list's DragEnter allows.
                if (selectedModifier != null) lvwModifier.DoDragDrop(selectedModifier, DragDropEffects.Copy);
            }
        }

        private void lvwGroupMembers_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts any drag as a copy; the drop handler filters by payload type.
            e.Effect = DragDropEffects.Copy;
        }

        private void lvwGroupMembers_DragDrop(object sender, DragEventArgs e)
        {
            // A member list dragged onto its own view is not a Product, so GetData returns null
            // and the drop is ignored; a drop with no selected group is ignored too.
            Product p = e.Data.GetData(typeof(Product)) as Product;
            if (p != null && selectedModifierGroup != null)
            {
                // A null result is reported as the group already holding that item; otherwise the
                // new row is appended without reloading the list.
                ModifierGroupItem mgi = selectedModifierGroup.AddItem(p);
                if (mgi != null)
                {
                    ListViewItem item = generateModifierGroupMemberListviewItem(mgi);
                    lvwGroupMembers.Items.Add(item);
                }
                else
                {
                    App.Info(Language.Get("TheGroupHasContainsTheSameItem", Properties.Resources.TheGroupHasContainsTheSameItem));
                }
            }
        }

        private void lvwGroupMembers_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Right) return;
            // Every selected member row goes into the payload, which is then dragged with the Move
            // effect.
            selectedModifierGroupItems.Clear();
            foreach (ListViewItem item in lvwGroupMembers.SelectedItems)
            {
                selectedModifierGroupItems.Add(item.Tag as ModifierGroupItem);
            }
            if (selectedModifierGroupItems.Count > 0) lvwGroupMembers.DoDragDrop(selectedModifierGroupItems, DragDropEffects.Move);
        }

        private void lvwModifier_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts any drag as a move; only a member list payload survives the type check in
            // the drop handler.
            e.Effect = DragDropEffects.Move;
        }

        private void lvwModifier_DragDrop(object sender, DragEventArgs e)
        {
            // A Product dragged from this view onto itself is not a member list, so the cast
            // yields null and nothing happens.
            List<ModifierGroupItem> mis = e.Data.GetData(typeof(List<ModifierGroupItem>)) as List<ModifierGroupItem>;
            if (mis == null) return;
            foreach (ModifierGroupItem mi in mis)
            {
                // Items are first removed from the group, then the rows still selected in the
                // member view are removed; the two match because the rows that were dragged are
                // the selected ones.
                selectedModifierGroup.RemoveItem(mi);
            }
            foreach (ListViewItem item in lvwGroupMembers.SelectedItems)
            {
                item.Remove();
            }
        }

        /// <summary>
        /// A click toggles the default: if the clicked member is already the default,
        /// DefaultModifierID becomes 0, otherwise it becomes the member's Id; each change is saved
        /// with Update and the row colours are redrawn. When the selection becomes empty,
        /// SelectedItems[0] throws and the empty catch ignores it, so deselecting changes nothing.
        /// </summary>
        private void lvwGroupMembers_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ModifierGroupItem selectedMGIItem = (ModifierGroupItem)lvwGroupMembers.SelectedItems[0].Tag;

                if (selectedMGIItem.Id == selectedModifierGroup.DefaultModifierID)
                {
                    selectedModifierGroup.DefaultModifierID = 0;
                    selectedModifierGroup.Update();

                    for (int i = 0; i < lvwGroupMembers.Items.Count; i++)
                    {
                        lvwGroupMembers.Items[i].BackColor = Color.White;
                        lvwGroupMembers.Items[i].ForeColor = Color.Black;
                    }
                    // Only the clicked row carried the " Y " mark, so blanking its default column
                    // clears the mark.
                    lvwGroupMembers.SelectedItems[0].SubItems[2].Text = "   ";
                }
                else
                {
                    selectedModifierGroup.DefaultModifierID = selectedMGIItem.Id;
                    selectedModifierGroup.Update();

                    for (int i = 0; i < lvwGroupMembers.Items.Count; i++)
                    {
                        lvwGroupMembers.Items[i].BackColor = Color.White;
                        lvwGroupMembers.Items[i].ForeColor = Color.Black;
                        // Every default column is blanked before the clicked row is marked, so at
                        // most one row shows " Y ".
                        lvwGroupMembers.Items[i].SubItems[2].Text = "  ";
                    }
                    lvwGroupMembers.SelectedItems[0].BackColor = Color.OrangeRed;
                    lvwGroupMembers.SelectedItems[0].ForeColor = Color.White;
                    lvwGroupMembers.SelectedItems[0].SubItems[2].Text = " Y ";
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// Attached to the category list by initCategoryListview.
        /// </summary>
        private void lvw_DoubleClick(object sender, EventArgs e)
        {
        }

        private void btnMemberDelete_Click(object sender, EventArgs e)
        {
            // Each selected row is removed from the view and its ModifierGroupItem from the
            // selected group.
            foreach (ListViewItem item in lvwGroupMembers.SelectedItems)
            {
                item.Remove();
                ModifierGroupItem mgi = (ModifierGroupItem)item.Tag;
                selectedModifierGroup.RemoveItem(mgi);
            }
        }
    }
}
