/*
 * A dialog for building modifier groups: the user drags modifier products from a category tree
 * onto group nodes, and can add, edit and delete groups and remove items or pick a group's default
 * item. On load it fills two trees. The group tree has a root, then groups, then their items. The
 * modifier tree has a root, then categories, then modifier products. Selection and mouse handlers
 * record the chosen product, group, group item and owning group in four fields. The button, drop
 * and context-menu handlers act on those fields and then patch the tree nodes in place rather than
 * reloading. Each node's Tag carries its business object, so a node's depth decides which type the
 * casts find.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using BELVANIA.Business;
using System.Drawing.Drawing2D;

using BELVANIA.Data;
using System.Data.SqlClient;

namespace BELVANIA.Forms
{
    public partial class mcSubFormModifierGroup : System.Windows.Forms.Form
    {
        #region Instance Variables

        /// <summary>
        /// Holds the context menu created in InitializeComponent so that Dispose releases it with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Selected Modifier from Modifier tree
        private Product selectedModifier = null;

        // Selected ModifierGroupItem from Modifier tree
        private ModifierGroupItem selectedModifierGroupItem = null;

        // Current selected ModifierGroup for which ModifierGroupItem is performing operation
        private ModifierGroup currentModifierGroup = null;

        // Selected ModifierGroup from ModifierGroup tree
        private ModifierGroup selectedModifierGroup = null;

        #endregion

        #region Constructor

        public mcSubFormModifierGroup()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the controls it is given already exist.
            Language.Set(this);
        }

        #endregion
        #region Event Handler

        #region Form Event

        /// <summary>
        /// Load all Modifier and ModifierGroup to trees
        /// </summary>
        private void ProductModifierForm_Load(object sender, EventArgs e)
        {
            // Each loader clears its tree before refilling it, so running them again drops the
            // current selection and node state.
            LoadModifierGroupTree();
            LoadModifierTree();
        }

        #endregion

        #region Source Control Event

        /// <summary>
        /// Set current selected Modifier
        /// </summary>
        private void tvwModifier_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Root and category nodes carry no Product, so selecting them sets selectedModifier to
            // null and disables dragging until a modifier node is chosen.
            TreeNode currentNode = tvwModifier.SelectedNode;
            selectedModifier = (currentNode.Tag as Product);
        }


        /// <summary>
        /// Beging dragging
        /// </summary>
        private void tvwModifier_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Without Create permission on "Modifier Group" no drag starts, so a user without it
            // cannot add items by dropping.
            if (!App.HasPermission("Modifier Group", PermissionType.Create)) return;
            if (e.Button == MouseButtons.Right) return; //Avoid rightClick to drag items 
            // The payload is the modifier recorded by the last AfterSelect, not e.Item, so a node
            // dragged without first being selected carries the previous selection.
            if (selectedModifier != null)
                this.DoDragDrop(selectedModifier, DragDropEffects.Copy);
        }

        #endregion

        #region Destination Control Event

        /// <summary>
        /// Accept dragged data as copy
        /// </summary>
        private void tvwModifierGroup_DragEnter(object sender, DragEventArgs e)
        {
            // Any dragged data is shown as a copy here; the drop handler filters it by node type
            // and payload type.
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Add modifier to modifier group
        /// </summary>
        private void tvwModifierGroup_DragDrop(object sender, DragEventArgs e)
        {
            Point p = new Point(e.X, e.Y); //Position on dest tree
            // DragEventArgs coordinates are in screen space, and GetNodeAt needs client
            // coordinates.
            p = tvwModifierGroup.PointToClient(p); //Trans to local position
            TreeNode node = tvwModifierGroup.GetNodeAt(p); //Node at the position
            if (node == null) return;

            // Only group nodes qualify; a drop on the root or on an item node does nothing because
            // their Tag is not a ModifierGroup.
            ModifierGroup t = node.Tag as ModifierGroup;
            if (t != null)
            {
                // Reads back the Product passed to DoDragDrop; data from other sources gives null
                // and is ignored.
                Product a = e.Data.GetData(typeof(Product)) as Product;
                if (a != null)
                {
                    // A null result is reported below with the message for a group that already
                    // holds this item, and the tree is left unchanged.
                    ModifierGroupItem itm = t.AddItem(a);
                    if (itm != null)
                    {
                        TreeNode child = new TreeNode(a.Name);
                        child.Tag = itm;
                        node.Nodes.Add(child);
                        if (!node.IsExpanded)
                            node.Expand();
                        // Selecting the new child raises AfterSelect, which records it as the
                        // selected item and updates the buttons.
                        tvwModifierGroup.SelectedNode = child;
                        tvwModifierGroup.Focus();
                    }
                    else
                    {
                        App.Info(Language.Get("TheGroupHasContainsTheSameItem", BELVANIA.Properties.Resources.TheGroupHasContainsTheSameItem));
                    }
                }
            }
        }

        /// <summary>
        /// Remove selected ModifierGroupItem fromn tree
        /// </summary>
        private void muItemRemove_Click(object sender, EventArgs e)
        {
            // Both fields are set by MouseDown when an item node is selected, so this acts only on
            // item nodes.
            if (selectedModifierGroupItem != null && currentModifierGroup != null)
            {
                string message = Language.Get("ConfirmRemoveTheItemFromTheGroup", BELVANIA.Properties.Resources.ConfirmRemoveTheItemFromTheGroup);
                if (App.Confirm(message))
                {   //Confirmed

                    currentModifierGroup.RemoveItem(selectedModifierGroupItem);
                    // The selected node is the one whose item was captured, because the menu
                    // entries are shown only when the right-clicked node is the selected item
                    // node.
                    tvwModifierGroup.SelectedNode.Remove();
                }
            }
        }

        /// <summary>
        /// Set selected ModifierGroupItem as default item
        /// </summary>
        private void muItemSetDefault_Click(object sender, EventArgs e)
        {
            if (selectedModifierGroupItem != null && currentModifierGroup != null)
            {
                string message = Language.Get("ConfirmSettingTheItemAsDefaultItemOfTheGroup", BELVANIA.Properties.Resources.ConfirmSettingTheItemAsDefaultItemOfTheGroup);
                if (App.Confirm(message))
                {   //Confirmed

                    // The node fonts are then updated so that only one child of the group shows
                    // italic, matching how LoadModifierGroupTree marks the default.
                    currentModifierGroup.SetDefaultItem(selectedModifierGroupItem);

                    //Reset all nodes
                    foreach (TreeNode child in tvwModifierGroup.SelectedNode.Parent.Nodes)
                        child.NodeFont = tvwModifierGroup.Font;

                    //Set new default as italic
                    tvwModifierGroup.SelectedNode.NodeFont = new Font(tvwModifierGroup.Font, FontStyle.Italic);
                }
            }
        }

        #endregion

        #endregion

        #region Public Methods

        /// <summary>
        /// Load Modifier from database and display modifier tree view
        /// </summary>
        public void LoadModifierTree()
        {
            // A fixed root node holds the category nodes. Dropping onto this tree does nothing
            // because it does not allow drops.
            TreeNode root = new TreeNode(Language.Get("Root", BELVANIA.Properties.Resources.Root));
            tvwModifier.Nodes.Clear();
            tvwModifier.Nodes.Add(root);

            List<ProductCategory> categories = ProductCategory.GetActiveCategoriesByParentCategory(0);
            // This starting list is replaced on each pass of the loop, so only the per-category
            // lists are used.
            List<Product> modifiers = new List<Product>();
            foreach (ProductCategory c in categories)
            {
                TreeNode node = new TreeNode(c.Name);
                node.Tag = c;
                root.Nodes.Add(node);

                // Categories with no modifiers still appear as childless nodes.
                modifiers = new Product().GetModifiersByCategory(c);
                foreach (Product m in modifiers)
                {
                    TreeNode child = new TreeNode(m.Name);
                    child.Tag = m;
                    node.Nodes.Add(child);
                }
            }
            tvwModifier.ExpandAll();
        }


        /// <summary>
        /// Load Modifier Group from database and display modifier tree view
        /// </summary>
        public void LoadModifierGroupTree()
        {
            // The root is Nodes[0], which btnAddModifierGroup_Click relies on when appending new
            // groups.
            TreeNode root = new TreeNode(Language.Get("Menu_ModifierGroup", BELVANIA.Properties.Resources.Menu_ModifierGroup));
            tvwModifierGroup.Nodes.Clear();
            tvwModifierGroup.Nodes.Add(root);

            List<ModifierGroup> groups = new ModifierGroup().GetAll();
            foreach (ModifierGroup g in groups)
            {
                TreeNode node = new TreeNode(g.Name);
                node.Tag = g;
                root.Nodes.Add(node);

                foreach (ModifierGroupItem item in g.Items)
                {
                    TreeNode child = new TreeNode(item.RelatedProduct.Name);
                    // Compares the item's own Id, not its product's, with DefaultModifierID; the
                    // match is shown in italic.
                    if (item.Id == g.DefaultModifierID)
                        child.NodeFont = new Font(tvwModifierGroup.Font, FontStyle.Italic);
                    child.Tag = item;
                    node.Nodes.Add(child);
                }
            }
            tvwModifierGroup.ExpandAll();
        }

        #endregion

        private void btnRelaodModifierTree_Click(object sender, EventArgs e)
        {
            LoadModifierTree();
        }

        private void tvwModifierGroup_MouseDown(object sender, MouseEventArgs e)
        {
            // Both entries start hidden on every press, so the context menu shows them only when
            // the checks below pass.
            muItemRemove.Visible = muItemSetDefault.Visible = false;
            if (tvwModifierGroup.SelectedNode != null)
            {
                selectedModifierGroupItem = tvwModifierGroup.SelectedNode.Tag as ModifierGroupItem;
                if (selectedModifierGroupItem != null)
                {
                    // An item node's parent is always its group node, so this gives the group that
                    // owns the item.
                    currentModifierGroup = tvwModifierGroup.SelectedNode.Parent.Tag as ModifierGroup;
                    if (e.Button == MouseButtons.Right)
                    {
                        Point p = e.Location;
                        TreeNode node = tvwModifierGroup.GetNodeAt(p);
                        // A right-click does not move a TreeView's selection by itself, so the
                        // entries appear only when the node under the pointer is already the
                        // selected item.
                        if (node == tvwModifierGroup.SelectedNode)
                        {
                            muItemRemove.Visible = muItemSetDefault.Visible = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the buttons from the current selection. With the root selected both fields are null
        /// and only Add is enabled. With a group selected, Edit is enabled, and Delete is enabled
        /// only with Create permission. With an item selected, all three stay disabled.
        /// </summary>
        void setGroupButtonStatus()
        {
            btnAddModifierGroup.Enabled = btnDeleteModifierGroup.Enabled = btnEditModifierGroup.Enabled = false;
            if (selectedModifierGroup == null && selectedModifierGroupItem == null)
            {
                btnAddModifierGroup.Enabled = true;
            }
            else
            {
                if (selectedModifierGroup != null)
                {
                    if (App.HasPermission("Modifier Group", PermissionType.Create)) btnDeleteModifierGroup.Enabled = true;
                    btnEditModifierGroup.Enabled = true;
                }
            }
        }

        private void btnAddModifierGroup_Click(object sender, EventArgs e)
        {
            frmModifierGroupDetail dlg = new frmModifierGroupDetail();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ModifierGroup NewModifierGroup = dlg.NewModifierGroup;
                // Insert's return value replaces the dialog's object, so the node's Tag holds what
                // Insert returned.
                NewModifierGroup = NewModifierGroup.Insert();//Commit change to Database

                TreeNode newNode = new TreeNode(NewModifierGroup.Name);
                newNode.Tag = NewModifierGroup;
                // The new group is appended at the end under the root without items. Its order may
                // differ from GetAll after a reload.
                tvwModifierGroup.Nodes[0].Nodes.Add(newNode);
            }
            tvwModifierGroup.Focus();
        }

        private void btnDeleteModifierGroup_Click(object sender, EventArgs e)
        {
            if (selectedModifierGroup != null)
            {
                if (App.Confirm(Language.Get("ConfirmDeletingTheModifierGroup", BELVANIA.Properties.Resources.ConfirmDeletingTheModifierGroup)))
                {
                    // A group can be deleted only when it has no items and no product links. Items
                    // are checked first, and each case shows its own message.
                    if (selectedModifierGroup.Items.Count == 0)
                    {
                        if (ProductModifierGroupDetail.GetAssociaton(selectedModifierGroup).Count == 0)
                        {
                            selectedModifierGroup.Delete(); //Commit change To Database
                            tvwModifierGroup.SelectedNode.Remove();//Update Tree View: ModifierGroup Tree 
                            // The selection fields may still refer to the deleted group until the
                            // next AfterSelect updates them.
                            setGroupButtonStatus();
                        }
                        else
                        {
                            App.Info(Language.Get("CanTDeleteTheModifierGroupWhichHasBeenReferencedByAProduct", BELVANIA.Properties.Resources.CanTDeleteTheModifierGroupWhichHasBeenReferencedByAProduct));
                        }
                    }
                    else
                    {
                        App.Info(Language.Get("CanTDeleteTheGroupWhichHasContainsSomeModifierItem", BELVANIA.Properties.Resources.CanTDeleteTheGroupWhichHasContainsSomeModifierItem));
                    }
                }
                tvwModifierGroup.Focus();
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectAModifierGroup", BELVANIA.Properties.Resources.PleaseFirstSelectAModifierGroup));
            }
        }

        private void btnEditModifierGroup_Click(object sender, EventArgs e)
        {
            if (selectedModifierGroup != null)
            {
                frmModifierGroupDetail dlg = new frmModifierGroupDetail(selectedModifierGroup);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ModifierGroup UpdatedModifierGroup = dlg.NewModifierGroup;
                    // The dialog's group object replaces the node's Tag. selectedModifierGroup
                    // keeps the reference it held before the edit until the selection changes.
                    UpdatedModifierGroup.Update(); //Commit change to Database

                    TreeNode node = tvwModifierGroup.SelectedNode;
                    node.Text = UpdatedModifierGroup.Name;
                    node.Tag = UpdatedModifierGroup;
                }
                tvwModifierGroup.Focus();
            }
        }

        private void tvwModifierGroup_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // At most one cast succeeds: a group node sets only selectedModifierGroup, an item
            // node only selectedModifierGroupItem, and the root leaves both null.
            selectedModifierGroupItem = tvwModifierGroup.SelectedNode.Tag as ModifierGroupItem;
            selectedModifierGroup = tvwModifierGroup.SelectedNode.Tag as ModifierGroup;
            setGroupButtonStatus();
        }
    }
}
