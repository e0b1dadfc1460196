using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BELVANIA;
using BELVANIA.Forms;
using BELVANIA.Forms.Controls;
using BELVANIA.Business;
using static BELVANIA.Business.Terminal;
using BELVANIA.Forms.POS;
using BELVANIA.Data;
using BELVANIA.Business.MTermEngine;
#if JPOS
using BELVANIA.Forms.JPOS;
#endif
using System.Windows.Forms.VisualStyles;


namespace BELVANIA.QuickMeal
{
	public partial class POSFormBakery : System.Windows.Forms.Form
	{ 
		private void Pimg_Product_Click(System.Object sender, System.EventArgs e)
		{
			BELVANIA.Forms.Controls.ProductImage Product = (BELVANIA.Forms.Controls.ProductImage)sender;

			int iProdID = Product.ID;
			BELVANIA.Business.Product PT = new BELVANIA.Business.Product().Get(iProdID);
                          
            if (PT.FlagIsShortcut)
            {
                Dictionary<int, int> ListShortcut = PT.GetShortcut();

                if (App.POS.QuantityDefault > 0)
                {
                    foreach (int Key in ListShortcut.Keys)
                    {
                        BELVANIA.Business.Product PT2 = new BELVANIA.Business.Product().Get(Key);
                        SetProduct(ref CurrentSalesOrder, PT2, (decimal)ListShortcut[Key] * App.POS.QuantityDefault);
                    }
                }
                else
                {
                    foreach (int Key in ListShortcut.Keys)
                    {
                        BELVANIA.Business.Product PT2 = new BELVANIA.Business.Product().Get(Key);
                        SetProduct(ref CurrentSalesOrder, PT2, (decimal)ListShortcut[Key]);
                    }
                }
            }
            else
			    SetProduct(ref CurrentSalesOrder, PT);
			
			if (this.TopLevelControl is POSFormBakery)
			{
                ((POSFormBakery)this.TopLevelControl).SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                ((POSFormBakery)this.TopLevelControl).posNumberPad.ClearQuantity();
			}
            else if (this.TopLevelControl is POSForm2)
			{
                ((POSForm2)this.TopLevelControl).SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                ((POSForm2)this.TopLevelControl).posNumberPad.ClearQuantity();
            }
            else if(this.TopLevelControl is POSForm3)
			{
                ((POSForm3)this.TopLevelControl).SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                ((POSForm3)this.TopLevelControl).posNumberPad.ClearQuantity();
			}else if(this.TopLevelControl is POSForm5)
			{
				if(PT.FlagShowRelatedProduct)
				{
					((POSForm5)this.TopLevelControl).RelatedProductPaneContainer.LoadProductList(PT);
					((POSForm5)this.TopLevelControl).CategoryContainer.Visible = false;
				}else
				{
					((POSForm5)this.TopLevelControl).RelatedProductPaneContainer.Visible = false;
					((POSForm5)this.TopLevelControl).CategoryContainer.Visible = true;
				}

				((POSForm5)this.TopLevelControl).SalesOrderContainer.DisplayNew(CurrentSalesOrder);
				((POSForm5)this.TopLevelControl).posNumberPad.ClearQuantity();
			}else if(this.TopLevelControl is POSFormBar)
			{
				if(PT.FlagShowRelatedProduct)
				{
					((POSFormBar)this.TopLevelControl).RelatedProductPaneContainer.LoadProductList(PT);
					((POSFormBar)this.TopLevelControl).CategoryContainer.Visible = false;
				}else
				{
					((POSFormBar)this.TopLevelControl).RelatedProductPaneContainer.Visible = false;
					((POSFormBar)this.TopLevelControl).CategoryContainer.Visible = true;
				}

				((POSFormBar)this.TopLevelControl).SalesOrderContainer.DisplayNew(CurrentSalesOrder);
				((POSFormBar)this.TopLevelControl).posNumberPad.ClearQuantity();
			}
		}

		public void SetProduct(ref BELVANIA.Business.SalesOrder CurrentSalesOrder, BELVANIA.Business.Product PT)
		{
			if (PT.FlagOpenItem)
			{
				FrmOpenProduct OpenProduct = new FrmOpenProduct(PT);
				DialogResult Result = OpenProduct.ShowDialog();
				if (Result == DialogResult.OK)
				{
					BELVANIA.Business.Product PT2 = OpenProduct.NewProduct;
					App.AppPos.OrderProduct(ref CurrentSalesOrder, PT2, 1);
				}
				OpenProduct.Dispose();

			}
			else
				App.AppPos.OrderProduct(ref CurrentSalesOrder, PT);

			SetButtonStatus(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
			ShowTableNumber();
		}

        private void SetProduct(ref BELVANIA.Business.SalesOrder CurrentSalesOrder, BELVANIA.Business.Product PT, decimal Quantity)
        {
            if (PT.FlagOpenItem)
            {
                FrmOpenProduct OpenProduct = new FrmOpenProduct(PT);
                DialogResult Result = OpenProduct.ShowDialog();
                if (Result == DialogResult.OK)
                {
                    BELVANIA.Business.Product PT2 = OpenProduct.NewProduct;
                    App.AppPos.OrderProduct(ref CurrentSalesOrder, PT2, Quantity);
                }
                OpenProduct.Dispose();

            }
            else
                App.AppPos.OrderProduct(ref CurrentSalesOrder, PT, Quantity);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
