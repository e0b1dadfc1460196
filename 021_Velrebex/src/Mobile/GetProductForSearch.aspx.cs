/*
 * Writes a JavaScript payload describing the cached product catalogue grouped by category.
 * Page_Load checks the login and emits HiddenOption, and Search reads the Product table from
 * application state. ShowListBySearch walks the cached Category table and builds one array per
 * category, whose last element is the product list made by getProduct. getProduct collapses
 * consecutive rows of the same product into one entry carrying all its price types, and falls back
 * to the ProductPrice cache for a single zero price. When the Product cache is empty, only
 * HiddenOption is written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
namespace Velrebex.Mobile
{
    public partial class GetProductForSearch : System.Web.UI.Page
    {
        private UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            // This is written in Page_Load, before the page renders, so it comes ahead of any
            // markup the page produces.
            Response.Write(string.Format("var HiddenOption='{0}';", u.FlagHiddenOption));
            Search();
        }
        private void Search()
        {
            object o = Application.Get("Product");
            if (o != null)
            {
                ShowListBySearch((DataTable)o);
            }
        }
        private void ShowListBySearch(DataTable dtProduct)
        {
            bool FlagHiddenByCustomer, FlagHiddenOption;

            StringBuilder sb = new StringBuilder();
            DataTable dt = dtProduct.Copy();
            DataTable dtCategory = (DataTable)Application.Get("Category");
            DataRow[] crows = dtCategory.Select();
            // The first category is always emitted, even when it has no products, and it opens the
            // Datas literal. A failed TryParse leaves the flag false, so it is written as 0.
            bool.TryParse(string.Format("{0}", crows[0]["FlagHiddenByCustomerInMobile"]), out FlagHiddenByCustomer);
            bool.TryParse(string.Format("{0}", crows[0]["FlagHiddenOptionInMobile"]), out FlagHiddenOption);
            int FlagHiddenByCustomerInt = FlagHiddenByCustomer ? 1 : 0;
            int FlagHiddenOptionInt = FlagHiddenOption ? 1 : 0;
            // Each category becomes [ID,'name','hiddenByCustomer','hiddenOption',[products]], for
            // example [3,'Drinks','0','1',[...]]. The flags are quoted, so client code receives
            // them as strings.
            sb.AppendFormat("var Datas=[[{0},'{1}','{2}','{3}',[{4}]]"
                , crows[0]["ProductCategoryID"], System.Web.HttpUtility.JavaScriptStringEncode(Convert.ToString(crows[0]["ProductCategoryName"]))
                , FlagHiddenByCustomerInt, FlagHiddenOptionInt, getProduct(dt.Select(string.Format("ProductCategoryID='{0}'", crows[0]["ProductCategoryID"]), "ProductName ASC")));
            for (int i = 1; i < crows.Length; i++)
            {
                try
                {
                    int ProductCategoryID = Convert.ToInt32(crows[i]["ProductCategoryID"]);
                    string ProductCategoryName = System.Web.HttpUtility.JavaScriptStringEncode(crows[i]["ProductCategoryName"].ToString());
                    // Sorting by ProductName places all price rows of one product next to each
                    // other, and getProduct needs that adjacency to merge them.
                    DataRow[] Crows = dt.Select(string.Format("ProductCategoryID='{0}'", ProductCategoryID), "ProductName ASC");
                    string Prducts = getProduct(Crows);
                    // Later categories are skipped when their product string is 10 characters or
                    // shorter. Any product entry is longer than that, so only categories with no
                    // products are dropped.
                    if (Prducts.Length > 10)
                    {
                        bool.TryParse(string.Format("{0}", crows[i]["FlagHiddenByCustomerInMobile"]), out FlagHiddenByCustomer);
                        bool.TryParse(string.Format("{0}", crows[i]["FlagHiddenOptionInMobile"]), out FlagHiddenOption);
                        FlagHiddenByCustomerInt = FlagHiddenByCustomer ? 1 : 0;
                        FlagHiddenOptionInt = FlagHiddenOption ? 1 : 0;
                        sb.AppendFormat(",[{0},'{1}','{2}','{3}',[{4}]]", ProductCategoryID, ProductCategoryName, FlagHiddenByCustomerInt, FlagHiddenOptionInt, Prducts);
                    }
                }
                catch
                {
                }
            }
            Response.Write(sb.ToString());
            Response.Write("];");
        }
        private string getProduct(DataRow[] Crows)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Crows.Length; i++)
            {
                try
                {
                    int pptID = Convert.ToInt32(Crows[i]["ProductPriceTypeID"]);
                    string pptName = Crows[i]["ProductPriceTypeName"].ToString();
                    double pPrice = Convert.ToDouble(Crows[i]["Price"]);
                    if (pPrice < 0) pPrice = 0;
                    int pID = Convert.ToInt32(Crows[i]["ProductID"]);
                    bool hisMultiPrice = false;
                    string Prices = string.Empty;
                    int e = i;
                    // Scans ahead over rows with the same ProductID. For example, rows (pID 5,
                    // type 1, price 10) and (pID 5, type 2, price 8) give Prices
                    // [1,10,'name1'],[2,8,'name2'].
                    while (++e < Crows.Length)
                    {
                        int ecID = Convert.ToInt32(Crows[e]["ProductID"]);
                        if (pID != ecID)
                            break;
                        if (!hisMultiPrice)
                        {
                            Prices = string.Format("[{0},{1},'{2}']", pptID, pPrice, pptName);
                        }
                        pptID = Convert.ToInt32(Crows[e]["ProductPriceTypeID"]);
                        pptName = Crows[e]["ProductPriceTypeName"].ToString();
                        pPrice = Convert.ToDouble(Crows[e]["Price"]);
                        if (pPrice < 0) pPrice = 0;
                        Prices += string.Format(",[{0},{1},'{2}']", pptID, pPrice, pptName);
                        hisMultiPrice = true;
                        // Advancing i along with e makes the outer loop skip the merged rows and
                        // leaves i on the last one, whose name, image and flags are then used.
                        i++;
                    }
                    if (!hisMultiPrice)
                    {
                        //All Price are Zero ,get Product Price CacheData
                        if (pPrice < 0.01)
                        {
                            // A product with a single price row below 0.01 takes its price from
                            // the ProductPrice dictionary in application state, if that dictionary
                            // holds its ID. Products with several price rows never use this cache.
                            object oProductPrice = Application.Get("ProductPrice");
                            if (oProductPrice != null)
                            {
                                Dictionary<int, decimal> productPrice = (Dictionary<int, decimal>)oProductPrice;
                                if (productPrice.ContainsKey(pID))
                                {
                                    pPrice = Convert.ToDouble(productPrice[pID]);
                                    if (pPrice < 0) pPrice = 0;
                                }
                            }
                        }
                        Prices = string.Format("[{0},{1},'{2}']", pptID, pPrice, pptName);
                    }
                    string Name = System.Web.HttpUtility.JavaScriptStringEncode(Crows[i]["ProductName"].ToString());
                    string imgFile = string.Format("{0}", Crows[i]["ImageFile"]);
                    // Image names shorter than 3 characters, or not found under img/Product, fall
                    // back to Product.jpg. The file check hits the disk for every product on each
                    // request.
                    if (imgFile.Length < 3 || !System.IO.File.Exists(Server.MapPath("img/Product/" + imgFile)))
                    {
                        imgFile = "Product.jpg";
                    }
                    int ModifierFlag = Convert.ToBoolean(Crows[i]["FlagModifier"]) ? 1 : 0;
                    int FlagIsCombo = Convert.ToBoolean(Crows[i]["FlagIsCombo"]) ? 1 : 0;
                    string PinYin = Crows[i]["PinYin"].ToString();
                    String DefaultOptionCategoryID = Crows[i]["DefaultOptionCategoryID"].ToString();

                    // Every entry starts with a comma. Its layout is
                    // ['pinyin',id,'name',modifier,combo,'image',[prices],'defaultOptionCategory'].
                    sb.AppendFormat(",['{0}',{1},'{2}',{3},{4},'{5}',[{6}],'{7}']"
                        , PinYin, pID, Name, ModifierFlag, FlagIsCombo, imgFile, Prices, DefaultOptionCategoryID);
                }
                catch
                {
                }
            }
            // Removes the leading comma of the first entry. A result of 10 characters or fewer
            // only occurs when no entry was written and sb is empty, so it is returned unchanged.
            if (sb.Length > 10)
            {
                sb.Remove(0, 1);
            }
            return sb.ToString();
        }
    }
}
