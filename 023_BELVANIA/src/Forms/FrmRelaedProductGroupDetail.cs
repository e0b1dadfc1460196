/*
 * Opened for one group together with the caller's current detail rows. The constructor loads all
 * live, active products and lists only those whose ProductID is not already among the details.
 * Accept inserts one RelatedProductGroupDetails row per ticked product. The caller's details table
 * is only read and never updated, so the caller must reload it to see the new rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    /// <summary>
    /// Adds products to a related-product group (RelatedProductGroupDetails): the active products not yet in
    /// the group are listed, the ticked ones are added after the group's last sort order.
    /// </summary>
    public class FrmRelaedProductGroupDetail : DetailDialog
    {
        private readonly int groupId;
        private readonly DataTable details;
        private readonly CheckedListBox clbProducts = new CheckedListBox();
        private readonly DataTable products;

        public FrmRelaedProductGroupDetail(int relatedProductGroupId, DataTable details)
        {
            this.Name = "FrmRelaedProductGroupDetail";
            this.Text = Language.Get("RelatedProductGroup", "Related Product Group");
            this.groupId = relatedProductGroupId;
            this.details = details;
            SqlServer sql = new SqlServer();
            sql.IsConn(DatabaseHelper.GetDatabaseConnectionString());
            // ISNULL treats a missing deleted flag as not deleted and a missing active flag as
            // active.
            products = sql.GetTable("Select [ProductID],[ProductName] From [Product] Where ISNULL([FlagBeDeleted],0)=0 And ISNULL([FlagActiveProduct],1)=1 Order By [ProductName]");
            foreach (DataRow p in products.Rows)
                if (details.Select("ProductID='" + p["ProductID"] + "'").Length == 0)
                    clbProducts.Items.Add(new ProductItem(Convert.ToInt32(p["ProductID"]), Convert.ToString(p["ProductName"])));
            // CheckOnClick ticks an item with a single click instead of one click to select and a
            // second to tick.
            clbProducts.CheckOnClick = true;
            AddField("clbProducts", Language.Get("Product", "Product"), clbProducts);
        }

        protected override bool Accept()
        {
            SqlServer sql = new SqlServer();
            if (!sql.IsConn(DatabaseHelper.GetDatabaseConnectionString())) return false;
            // The count starts from the highest SortOrder in the details, or 0 when there are none
            // or no such column. With existing orders 1, 2 and 5, the ticked products get 6, 7 and
            // 8 in their list order.
            int sort = 0;
            foreach (DataRow d in details.Rows)
                if (d.Table.Columns.Contains("SortOrder") && d["SortOrder"] != DBNull.Value) sort = Math.Max(sort, Convert.ToInt32(d["SortOrder"]));
            foreach (ProductItem p in clbProducts.CheckedItems)
            {
                sql.CmdText = "Insert Into [RelatedProductGroupDetails]([RelatedProductGroupID],[ProductID],[SortOrder],[Color],[FlagSyncToServer]) Values (@RelatedProductGroupID,@ProductID,@SortOrder,@Color,0)";
                sql.Param("@RelatedProductGroupID", groupId);
                sql.Param("@ProductID", p.ProductID);
                sql.Param("@SortOrder", ++sort);
                // New entries are stored with an empty Color string.
                sql.Param("@Color", string.Empty, 200);
                sql.Execute();
            }
            // Returns true even when nothing was ticked, in which case no row is written.
            return true;
        }

        /// <summary>
        /// A list entry that shows the product name and carries its ID for the insert.
        /// </summary>
        private class ProductItem
        {
            public readonly int ProductID;
            private readonly string name;
            public ProductItem(int id, string name) { ProductID = id; this.name = name; }
            public override string ToString() { return name; }
        }
    }
}
