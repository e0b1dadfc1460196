using System;
using System.Data.SqlClient;
using Xunit;

namespace Velrebex.Web.Tests
{
    /// <summary>The combo dialogs (GetCombo.aspx, RepeatCombo.aspx) of a combo whose parts are not set up yet.</summary>
    [Collection("Site")]
    public class ComboDialogTests
    {
        readonly SiteFixture site;
        public ComboDialogTests(SiteFixture site) { this.site = site; }

        // a combo product with no selections: each dialog shows the product with its OK key, not the site's start page
        [Fact]
        public void AComboWithNoSelectionsOpensItsDialogs()
        {
            int set = Convert.ToInt32(site.Scalar("insert into dbo.Product (ProductName, FlagIsCombo, FlagBeDeleted) values (@n, 1, 0); select scope_identity()",
                new SqlParameter("@n", "Test Party Set")));
            try
            {
                var w = new Browser(site);
                w.LogIn("1", "1234");
                string page = w.Get("GetCombo.aspx?ProductID=" + set + "&Qty=1&FlagToGo=false&UnitPrice=20&ProductPriceTypeID=1&OrderID=&CateID=1&backfile=OrderOld.aspx");
                Assert.Null(w.Location);
                Assert.Contains("Test Party Set", page);
                page = w.Get("RepeatCombo.aspx?ItemID=" + Guid.NewGuid() + "&ProductID=" + set);
                Assert.Null(w.Location);
                Assert.Contains("Test Party Set", page);
            }
            finally { site.Scalar("update dbo.Product set FlagBeDeleted = 1 where ProductID = @p", new SqlParameter("@p", set)); }
        }
    }
}
