/*
 * Dialog that fills in a new DiscountType or edits the one given to the constructor, with a name
 * and a description. On load it either copies the existing object's values into the text boxes or
 * creates a fresh object. OK runs validateInput, which trims both fields, rejects an empty name
 * and a name already held by another active discount type, and only then copies the values into
 * the object and closes with DialogResult.OK. Callers read NewDiscounType after the dialog closes,
 * and it yields the object only for an OK result.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public partial class frmDiscountTypeDetail : Form
    {
        /// <summary>
        /// The object being edited or created. The edit constructor or the add-mode Load handler
        /// sets it, and btnOK_Click changes it only after validation passes.
        /// </summary>
        private DiscountType newDiscounType = null;
        private bool isEditMode = false;
        /// <summary>
        /// Trimmed inputs that validateInput fills in and btnOK_Click then copies into the object.
        /// </summary>
        string discountTypeName;
        string discountTypeDesc;
        public frmDiscountTypeDetail()
        {
            InitializeComponent();
            Language.Set(this);
        }

        public frmDiscountTypeDetail(DiscountType dType)
            : this()
        {
            newDiscounType = dType;
            isEditMode = true;

        }

        /// <summary>
        /// Returns null unless the dialog closed with OK, so a cancelled dialog gives the caller
        /// nothing to save.
        /// </summary>
        public DiscountType NewDiscounType
        {
            get
            {
                if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
                    return newDiscounType;
                else
                    return null;
            }
        }

        private void DiscountTypeDetailForm_Load(object sender, EventArgs e)
        {

            // Edit mode loads the name and description. Add mode creates the object here, so it exists before
            // OK uses it.
            if (isEditMode)
            {
                txtDiscoutTypeName.Text = newDiscounType.Name;
                txtDiscoutTypeDesc.Text = newDiscounType.Description;
            }
            else
            {
                newDiscounType = new DiscountType();

            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.validateInput())
            {
                newDiscounType.Name = discountTypeName;
                newDiscounType.Description = discountTypeDesc;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
           
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private bool validateInput()
        {
            discountTypeName = txtDiscoutTypeName.Text.Trim();
            if (discountTypeName == string.Empty)
            {
                lblErrMsg.Text = Language.Get("PleaseInputAName", Properties.Resources.PleaseInputAName);
                txtDiscoutTypeName.Focus();
                return false;
            }
            // In edit mode a match with the same Id is the item itself, so keeping its own name
            // passes. In add mode any active match is a duplicate.
            DiscountType foundDt=new DiscountType().GetActiveDiscountTypeByName(discountTypeName);
            if (isEditMode)
            {
                if (foundDt != null && foundDt.Id != newDiscounType.Id)
                {
                    lblErrMsg.Text = Language.Get("TheSameNameItemHasExisted", Properties.Resources.TheSameNameItemHasExisted);
                    txtDiscoutTypeName.Focus();
                    return false;
                }
            }
            else
            {
                if (foundDt != null)
                {
                    lblErrMsg.Text = Language.Get("TheSameNameItemHasExisted", Properties.Resources.TheSameNameItemHasExisted);
                    txtDiscoutTypeName.Focus();
                    return false;
                }
            }
            discountTypeDesc = txtDiscoutTypeDesc.Text.Trim();
            return true;
        }
    }
}
