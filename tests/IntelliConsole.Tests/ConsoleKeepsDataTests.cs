/*
 * Checks what the console keeps when a job is refused or repeated. Product deletes are refused by
 * a message box that mentions combo, two new categories each get a picture, and a chair is built
 * on a scaled floor. Test rows such as a promotion and categories are made through Scalar and
 * removed in finally. The floor plan test sets ObjectUtility's static form sizes and restores them
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Forms;
using Xunit;
using static IntelliConsole.Tests.ConsoleJobsTests;

namespace IntelliConsole.Tests
{
    /// <summary>What the console keeps when a job is refused or repeated: a product's links, each category's picture, a chair's size.</summary>
    [Collection("Database")]
    public class ConsoleKeepsDataTests
    {
        /// <summary>Fried Rice, which the seeded Lunch Set offers, with a promotion of its own; the promotion's id.</summary>
        static object PromoteFriedRice()
        {
            // SCOPE_IDENTITY in the same batch returns the new promotion's id, and the promotion
            // runs for 30 days from now.
            object promotion = Scalar("INSERT INTO Promotion (PromotionName, PromotionTypeID, StartDate, EndDate, FlagIsDeleted, FlagBeDeleted) VALUES (@n, 1, GETDATE(), DATEADD(day, 30, GETDATE()), 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)",
                new SqlParameter("@n", "Test Rice Deal " + DateTime.Now.Ticks % 100000));
            // The product numbered 102 is linked to the promotion at a price of 8.
            Scalar("INSERT INTO PromotionProductDetail (PromotionID, ProductID, IndividualProductPrice, FlagBeDeleted) SELECT @pr, ProductID, 8, 0 FROM Product WHERE ProductNumber = N'102'", new SqlParameter("@pr", promotion));
            return promotion;
        }

        /// <summary>
        /// Only the promotion's links that are not flagged deleted are counted.
        /// </summary>
        const string Promoted = "SELECT COUNT(*) FROM PromotionProductDetail WHERE PromotionID = @pr AND ISNULL(FlagBeDeleted, 0) = 0";

        /// <summary>
        /// The links are deleted before the promotion that they refer to.
        /// </summary>
        static void Unpromote(object promotion) =>
            Scalar("DELETE FROM PromotionProductDetail WHERE PromotionID = @pr; DELETE FROM Promotion WHERE PromotionID = @pr", new SqlParameter("@pr", promotion));

        [Fact]
        public void AProductInAComboKeepsItsPromotionWhenItsDeleteIsRefused()
        {
            object promotion = PromoteFriedRice();
            try
            {
                FromMenu<mcSubFormProduct>("Product", form =>
                {
                    UserInput.Click((TreeView)Field(form, "tvwCategory"));
                    UserInput.Key("Home", "Down");   // Mains
                    Row((ListView)Field(form, "lvwProducts"), "Fried Rice");
                    // The OK answer waits for a box whose text holds "combo". The Yes answer takes
                    // the first box that shows, which is the confirmation.
                    ConsoleMenuJobsTests.OnMessageBox(DialogResult.OK, saying: "combo");
                    ConsoleMenuJobsTests.OnMessageBox(DialogResult.Yes);   // the delete confirmed
                    UserInput.Click((Button)Field(form, "btnDeleteProduct"));
                });
                // No row of product 102 is flagged deleted, so the refusal kept the product.
                Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Product WHERE ProductNumber = N'102' AND ISNULL(FlagBeDeleted, 0) = 1")));
                // The promotion's link is still live after the refused delete.
                Assert.Equal(1, Convert.ToInt32(Scalar(Promoted, new SqlParameter("@pr", promotion))));
            }
            finally
            {
                Unpromote(promotion);
            }
        }

        [Fact]
        public void AProductInAComboKeepsItsPromotionWhenTheDeleteOfTheTwentyFiveButtonLayoutIsRefused()
        {
            object promotion = PromoteFriedRice();
            try
            {
                // The handler is registered before the call, because the refusal box opens during
                // DeleteProduct.
                ConsoleMenuJobsTests.OnMessageBox(DialogResult.OK, saying: "combo");
                // A false result means the delete was refused.
                Assert.False(ProductManagement25.DeleteProduct(new Product().Get(Convert.ToInt32(Scalar("SELECT ProductID FROM Product WHERE ProductNumber = N'102'")))));
                Assert.Equal(1, Convert.ToInt32(Scalar(Promoted, new SqlParameter("@pr", promotion))));
            }
            finally
            {
                Unpromote(promotion);
            }
        }

        [Fact]
        public void TwoNewCategoriesKeepAPictureEach()
        {
            // One stamp is shared by both names and by the cleanup that finds them.
            string stamp = (DateTime.Now.Ticks % 100000).ToString();
            string[] names = { "Test Soups " + stamp, "Test Salads " + stamp };
            try
            {
                foreach (string name in names)
                {
                    // a picture of its own for each: the Browse button's file dialog hands its path to the box, as here
                    string picture = Path.Combine(Path.GetTempPath(), name.Replace(' ', '_') + ".png");
                    using (var bmp = new Bitmap(64, 48))
                    {
                        // Red and blue give the two files different content as well as different
                        // names.
                        using (Graphics g = Graphics.FromImage(bmp)) g.Clear(name.Contains("Soups") ? Color.Red : Color.Blue);
                        bmp.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    FromMenu<mcSubFormCategory>("Category", form =>
                    {
                        UserInput.Click((TreeView)Field(form, "tvwProductCategory"));
                        // Home selects the root node.
                        UserInput.Key("Home");   // the root: the new category goes under it
                        OnDialog<frmCategoryDetail>(d =>
                        {
                            UserInput.Click((TextBox)Field(d, "txtCategoryName"));
                            UserInput.Type(name);
                            ((TextBox)Field(d, "tImg")).Text = picture;
                            // OK is the button of the dialog's fromKeyBoard1 member.
                            UserInput.Click((Button)Field(Field(d, "fromKeyBoard1"), "btnOK"));
                        });
                        UserInput.Click((Button)Field(form, "btnNewCategory"));
                    });
                }
                // Convert.ToString turns a missing row's null into an empty string.
                string[] files = names.Select(n => Convert.ToString(Scalar("SELECT ImageFile FROM ProductCategory WHERE ProductCategoryName = @n", new SqlParameter("@n", n)))).ToArray();
                Assert.All(files, f => Assert.EndsWith(".png", f));
                // Different file names show that each category kept a picture of its own.
                Assert.NotEqual(files[0], files[1]);
            }
            finally
            {
                foreach (string name in names)
                {
                    string file = Convert.ToString(Scalar("SELECT ImageFile FROM ProductCategory WHERE ProductCategoryName = @n", new SqlParameter("@n", name)));
                    // A missing row or an empty ImageFile skips the file deletes.
                    if (file.Length > 0)
                        foreach (string saved in new[] { @"Mobile\img\Category\", @"Mobile\img\Category\\i\" })
                            File.Delete(AppDomain.CurrentDomain.BaseDirectory + saved + file);
                    Scalar("DELETE FROM ProductCategory WHERE ProductCategoryName = @n", new SqlParameter("@n", name));
                }
            }
        }

        [Fact]
        public void AChairOnAFloorWiderThanTheDesignKeepsItsSizeScaled()
        {
            var utility = new ObjectUtility();
            Func<string, object[], object> call = (name, args) =>
                typeof(ObjectUtility).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(utility, args);
            try
            {
                // a floor twice the design's width and height: the ratio is a half
                ObjectUtility.FormWidth = 20;
                ObjectUtility.FormHeight = 20;
                // The ratio is computed from the 20 by 20 sizes set just above. The sizes are
                // static, so finally sets them back to 10 and computes the ratio again.
                call("CalculateDesignRatio", new object[0]);
                // The chair's attributes are parsed into the utility before CreateObject reads
                // them.
                call("GetObjectAttributes", new object[] { "Name = Chair; Location = 500,100; Size = 60,50; Angle = 0; ID = 1" });
                utility.AttributeType = "reload";
                var panel = new IntelliFloorPlanPanel();
                var chair = (Control)call("CreateObject", new object[] { string.Empty, panel, new Dictionary<object, double[]>(), true, false });
                // At a ratio of a half, a size of 60 by 50 becomes 30 by 25.
                Assert.Equal(new Size(30, 25), chair.Size);
            }
            finally
            {
                // the designer's own floor again
                ObjectUtility.FormWidth = 10;
                ObjectUtility.FormHeight = 10;
                call("CalculateDesignRatio", new object[0]);
            }
        }
    }
}
