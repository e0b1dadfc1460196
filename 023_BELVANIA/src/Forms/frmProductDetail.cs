/*
 * Declares a Windows Forms window's state as fields only: plain values for a product's text,
 * identifiers, flags and quantity limits, followed by the controls that make up its tabbed layout.
 * No method appears here, so nothing in these lines reads or writes any field. Every field starts
 * at its language default: null for strings and controls, 0 for numbers and false for flags.
 * Because the class is declared partial, these fields belong to the same object as any other
 * declaration of frmProductDetail in the BELVANIA.Forms namespace. All of them except
 * dataGridView_Data are reachable only from inside that class.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    public partial class frmProductDetail : Form
    {
        /// <summary>
        /// Categoryid and productCategoryId are separate ints, and the String fields are separate
        /// from the text boxes declared below. Storing a value in one never changes another field
        /// or any control, so any syncing between fields and controls has to be written explicitly.
        /// </summary>
        private int Categoryid;
        /// <summary>
        /// String fields start as null, not as text, so calling a member such as Length on one
        /// before it is assigned throws NullReferenceException.
        /// </summary>
        private String Category;
        private String KitchenName;
        private String productNumber;
        private String productName;
        private String productName2;
        private String productDescription;
        private String productBarCodeNumber;
        private String productPrintColor;
        /// <summary>
        /// These int identifiers, like taxgroupId and printerId further down, read 0 until
        /// assigned. From these fields alone, an unassigned value cannot be told apart from a
        /// stored value of 0.
        /// </summary>
        private int productCategoryId;
        private int productTypeId;
        private int productSizeId;
        private int productUnitId;
        /// <summary>
        /// The field is kept by the name was; as an int it holds whole numbers only and starts at
        /// 0.
        /// </summary>
        private int was;
        private int OptionCategoryId;
        /// <summary>
        /// Boolean is the same type as bool. Each of these flags starts false, so a flag that is
        /// never set reads as off.
        /// </summary>
        private Boolean productIsActive;
        private Boolean productIsDiscountAllowed;
        private Boolean productIsAddPriceToCombo;
        private Boolean newModifierFlag;
        private Boolean FlagPrintSeparately;
        private Boolean oldModifierFlag;
        private Boolean FlagQuantityDisplay;
        private Boolean FlagIsShortcut;
        private Boolean FlagDisableKitchenPrinting;
        private Boolean FlagTracking;
        private Boolean flagDisplayOption;
        private Boolean FlagPrintToProduct;
        private Boolean FlagQualifyingPreparedFoodAndBeverage;
        private Boolean FlagCombinationWithQualifyingProduct;
        /// <summary>
        /// decimal keeps base-10 values exactly, so a limit such as 2.5 stays 2.5 instead of a
        /// binary approximation. Both limits start at 0m.
        /// </summary>
        private decimal MaxQtyCustomer;
        private decimal MaxQtyTable;
        private int taxgroupId;
        private int printerId;
        /// <summary>
        /// Being static, this one field is shared by every instance of the form rather than created
        /// per window, and it keeps its value across windows. As a delegate reference it is null
        /// until assigned, and invoking it while null throws.
        /// </summary>
        static Predicate<Printer> ax;

        /// <summary>
        /// The control fields from here down are references that start null. Each must be
        /// constructed and added to a parent's Controls collection before it is shown, and using
        /// one while still null throws NullReferenceException.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// TabPage controls such as tpPrice, tpCombo, tpBaseInfo, tbOther, tbShortcut, tbRelation,
        /// tabRelatedProducts, tabPageProductGroup and tpModifier appear as tabs only once placed
        /// in a TabControl's TabPages collection, such as that of tabProduct.
        /// </summary>
        private System.Windows.Forms.TabPage tpPrice;
        private System.Windows.Forms.GroupBox gpDailyPrice;
        private System.Windows.Forms.Button btnPriceClear;
        private System.Windows.Forms.Button btnPriceEdit;
        private System.Windows.Forms.Button btnPriceDelete;
        private System.Windows.Forms.Button btnPriceAdd;
        /// <summary>
        /// ListView rows are ListViewItem objects whose first column is the item text and whose
        /// later columns are SubItems. Each of these list views keeps its own separate item
        /// collection.
        /// </summary>
        private System.Windows.Forms.ListView lvwProductPrices;
        private System.Windows.Forms.TabPage tpCombo;
        private System.Windows.Forms.Button btnRemoveFromCombo;
        private System.Windows.Forms.Button btnAddToCombo;
        private System.Windows.Forms.ComboBox cbbProductCategoryList2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ListView lvwProduct;
        private System.Windows.Forms.Button btnNewComboSelection;
        private System.Windows.Forms.Label lblSelectionTitle;
        private System.Windows.Forms.ListView lvwSelectionItem;
        private System.Windows.Forms.ListView lvwComboSelection;
        private System.Windows.Forms.TabPage tpBaseInfo;
        private System.Windows.Forms.GroupBox gpBaseInfo;
        private System.Windows.Forms.Button btnMoreProductUnit;
        private System.Windows.Forms.CheckBox ckbDiscountAllowed;
        private System.Windows.Forms.CheckBox ckbModifier;
        private System.Windows.Forms.ComboBox cbbProductUnitList;
        private System.Windows.Forms.ComboBox cbbProductTypeList;
        private System.Windows.Forms.ComboBox cbbProductCategoryList;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtProductName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtProductNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gpTaxation;
        private System.Windows.Forms.CheckBox ckFreeTax;
        private System.Windows.Forms.TextBox txtTaxExemptCode;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbTaxGroups;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox gpOther;
        private System.Windows.Forms.ComboBox cbbPrinters;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TabControl tabProduct;
        /// <summary>
        /// PrintSeparately is a CheckBox, while FlagPrintSeparately is a Boolean field. Ticking the
        /// box does not change the field, nor the other way round.
        /// </summary>
        private System.Windows.Forms.CheckBox PrintSeparately;
        private System.Windows.Forms.TabPage tbOther;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtMaxQtyTable;
        private System.Windows.Forms.TextBox txtMaxQtyCustomer;
        private System.Windows.Forms.Label MaxQtyTablelabel;
        private System.Windows.Forms.Label MaxQtyCustomerlabel;
        private System.Windows.Forms.Label PrintColorlabel;
        /// <summary>
        /// Despite the txt prefix, txtbtnPrintColor is a ComboBox, so it offers an item list and a
        /// selected index as well as Text.
        /// </summary>
        private System.Windows.Forms.ComboBox txtbtnPrintColor;
        private System.Windows.Forms.TabPage tbShortcut;
        private System.Windows.Forms.CheckBox BoxProductShortcut;
        /// <summary>
        /// txtProduct is a Label, not a TextBox, so the user cannot type into it; it only shows
        /// whatever Text is assigned.
        /// </summary>
        private System.Windows.Forms.Label txtProduct;
        private System.Windows.Forms.Label Productlabel;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// Each DataGridView keeps its own rows and columns. When a DataSource is bound, columns
        /// can be generated from that source; otherwise rows are added to Rows directly.
        /// </summary>
        private System.Windows.Forms.DataGridView ProductCategoryGridView;
        private System.Windows.Forms.Button buttonRight;
        private System.Windows.Forms.Button buttonLeft;
        private System.Windows.Forms.DataGridView ProductGridView;
        private System.Windows.Forms.DataGridView ProductsShortcutGridView;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button buttonEditQuantity;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cbbPrinters3;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cbbPrinters2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TabPage tbRelation;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label LblRelationProduct;
        private System.Windows.Forms.TextBox txtMaterialQuantity;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cbCategory;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cbMaterial;
        private System.Windows.Forms.Button btnRelation_Add;
        private System.Windows.Forms.Button btnRelationDelete;
        private System.Windows.Forms.TextBox txtRelationQuantity;
        /// <summary>
        /// dataGridView_Data is the only public field here, so code outside the class can read and
        /// replace it, and also change its rows, directly.
        /// </summary>
        public System.Windows.Forms.DataGridView dataGridView_Data;
        private System.Windows.Forms.CheckBox ChkFlagDisableKitchenPrinting;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label23;
        /// <summary>
        /// These DataGridViewTextBoxColumn fields are column objects, not cells. A column does
        /// nothing until it is added to a grid's Columns collection, and it can belong to only one
        /// grid at a time.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn RelProductName;
        private System.Windows.Forms.DataGridViewTextBoxColumn RelQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn RelParentQuantity;
        private System.Windows.Forms.CheckBox chkFlagCombinationWithQualifying;
        private System.Windows.Forms.CheckBox chkFlagQualifyingPrepared;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnDeleteComboSelection;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnEditComboSelection;
        private System.Windows.Forms.ComboBox cmbDefaultOptionCategory;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.CheckBox chkDisplayOption;
        private System.Windows.Forms.Button btnComboDetailLeyout;
        private System.Windows.Forms.CheckBox chkPrintfollowproduct;
        private System.Windows.Forms.TabPage tabRelatedProducts;
        private System.Windows.Forms.GroupBox gbGroup;
        private System.Windows.Forms.GroupBox gbGroupDetail;
        private System.Windows.Forms.DataGridView dgv_Ingredient_groupDetail;
        private System.Windows.Forms.DataGridView dgv_Ingredient_group;
        private System.Windows.Forms.Button btn_Ingredient_edit;
        private System.Windows.Forms.Button btn_Ingredient_add;
        private System.Windows.Forms.Button btn_Ingredient_detail_add;
        private System.Windows.Forms.TabPage tabPageProductGroup;
        private System.Windows.Forms.Button btn_edit_ProductGroup;
        private System.Windows.Forms.Button btn_add_ProductGroup;
        private System.Windows.Forms.DataGridView dgv_ProductGroup;
        /// <summary>
        /// Check-box column cells hold bool values, or CheckState values when ThreeState is on. A
        /// cell in a new row can have a null Value instead of false, so reads need a null check.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgv_producugroup_chkbox;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_producugroup_name1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_producugroup_name2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_producugroup_color;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgv_producugroup_isdeleted;
        /// <summary>
        /// Column10 is a check-box column, while Column11 to Column13 are text columns. The
        /// numbered names say nothing about what the cells hold.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUnitName;
        private System.Windows.Forms.Label lblPriceTypeSelected;
        private System.Windows.Forms.ComboBox cmbPriceTypeSlected;
        private System.Windows.Forms.ComboBox cmbComboPriceType;
        private System.Windows.Forms.Label lblComboPriceType;
        private System.Windows.Forms.CheckBox chkKitchenTracking;
        private System.Windows.Forms.Button btnCate;
        private System.Windows.Forms.CheckBox ChkFlagNetShopEnabled;
        private System.Windows.Forms.CheckBox ckbIsActive;
        private System.Windows.Forms.TextBox tUnitPrice;
        private System.Windows.Forms.Label lblUnitPrice;
        private System.Windows.Forms.CheckBox chkPrintfollowConfirm;
        private System.Windows.Forms.TabPage tpModifier;
        private System.Windows.Forms.GroupBox gpModifierGroup;
        /// <summary>
        /// A CheckedListBox keeps checked state apart from selection. CheckedItems lists the ticked
        /// entries, which need not include SelectedItem.
        /// </summary>
        private System.Windows.Forms.CheckedListBox clbModifierGroups;
        private System.Windows.Forms.Button btnAddModifier;
        private System.Windows.Forms.TextBox tSearch;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.CheckBox chkCombo;
        private System.Windows.Forms.CheckBox chkOpenItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.GroupBox gbImage;
        private System.Windows.Forms.Button btnPicRefresh;
        private System.Windows.Forms.GroupBox pnlPic;
        /// <summary>
        /// Assigning a new Image to a PictureBox does not dispose the previous Image. Each image
        /// given to pic1, pic2, pic3 or picImg therefore stays alive until it is disposed or
        /// collected.
        /// </summary>
        private System.Windows.Forms.PictureBox pic3;
        private System.Windows.Forms.PictureBox pic2;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.TextBox txtProductDescription;
        private System.Windows.Forms.Label lblPicDesc;
        private System.Windows.Forms.Button btnBrowser;
        private System.Windows.Forms.TextBox tImg;
        private System.Windows.Forms.PictureBox picImg;
        private System.Windows.Forms.TextBox tSpendtime;
        private System.Windows.Forms.Label lblSpendtime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblGL;
        private System.Windows.Forms.CheckBox chkAllowGift;
        private System.Windows.Forms.TextBox txtKitchenName;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtProductBarCodeNumber;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtSecondName;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cbbProductSizeList;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox ckAyce;
        private System.Windows.Forms.GroupBox gpPromotion;
        private System.Windows.Forms.CheckBox ckNoPromotion;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cbPromotionType;
        private System.Windows.Forms.ComboBox cbPromotion;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtPromotionDiscountvalue;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// fromKeyBoard1 is typed as FromKeyBoard rather than as a System.Windows.Forms control, so
        /// its behaviour comes from that class.
        /// </summary>
        private FromKeyBoard fromKeyBoard1;
        /// <summary>
        /// A Button raises Click on mouse or keyboard activation. These OK buttons do nothing until
        /// a handler is attached, and one becomes the form's AcceptButton only if explicitly
        /// assigned to it.
        /// </summary>
        private System.Windows.Forms.Button btnOKPrice;
        private System.Windows.Forms.Button btnOKModifier;
        private System.Windows.Forms.Button btnOKCombo;
        private System.Windows.Forms.Button btnOKOther;
        /// <summary>
        /// QuantityDisplay is a CheckBox, while FlagQuantityDisplay is a Boolean field. Their
        /// Checked state and flag value are independent unless copied.
        /// </summary>
        private System.Windows.Forms.CheckBox QuantityDisplay;
        private System.Windows.Forms.CheckBox ckbAddpricetocombo;
        /// <summary>
        /// TextBox.Text is a string even for a numeric-looking box. tUnitPrice, tMemberPrice,
        /// txtMaxQtyTable and txtMaxQtyCustomer yield numbers only after parsing, which can fail on
        /// blank or non-numeric input.
        /// </summary>
        private System.Windows.Forms.TextBox tMemberPrice;
        private System.Windows.Forms.Label lblMemberPrice;
    }
}
