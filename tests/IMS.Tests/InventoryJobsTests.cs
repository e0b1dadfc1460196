using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IMS.InventoryBusiness;
using IMS.InventoryData;
using IMS.InventoryEntity;
using IMS.InventoryWin;
using Utility.Entity;
using Xunit;

namespace IMS.Tests
{
    /// <summary>The menu jobs of the IMS, through its forms and classes, against the stand-in with the project's scripts.</summary>
    [Collection("Database")]
    public class InventoryJobsTests
    {
        const string Server = "Data Source=127.0.0.1;User ID=sa;Password=Velrebex2026;Initial Catalog=IntelliInventory";
        readonly FrmMain main;
        readonly TableSystemConstants sc;

        public InventoryJobsTests()
        {
            // The session the IMS main window builds from its arguments.
            main = new FrmMain(new[] { "127.0.0.1", "sa", "Velrebex2026" });
            sc = (TableSystemConstants)Field(main, "_systemConstants");
        }

        static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);

        static object Scalar(string sql, params SqlParameter[] ps)
        {
            using (var cn = new SqlConnection(Server))
            using (var cmd = new SqlCommand(sql, cn))
            {
                cmd.Parameters.AddRange(ps);
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>A material of the category kept in kilograms, bought by the case and used in grams.</summary>
        static int NewMaterial(string name, int category)
        {
            Scalar("INSERT INTO Inv.MaterialData (englishName, unicodeName, materialDescription, codeMaterialCategoryID, codeMaterialTypeID, codeMaterialUnitIDInStock, isActive) VALUES (@n, N'', N'', @c, 1, 3, 1)",
                new SqlParameter("@n", name), new SqlParameter("@c", category));
            int id = Convert.ToInt32(Scalar("SELECT MAX(materialDataID) FROM Inv.MaterialData"));
            Scalar("INSERT INTO Inv.InventoryUnitConversion (MaterialDataID, UPCCode, CaseUnitID, InventoryUnitID, QtyCaseToInventory, RecipeUnitID, QtyInventoryToRecipe, Yield) VALUES (@m, N'', 1, 3, 10, 6, 1000, 1)",
                new SqlParameter("@m", id));
            return id;
        }

        static decimal Stock(int material) =>
            Convert.ToDecimal(Scalar("SELECT currentLevelsInventory FROM Inv.MaterialData WHERE materialDataID = @m", new SqlParameter("@m", material)));

        [Fact]
        public void AnInvoiceWithLinesRaisesStock()
        {
            // Invoices without a purchase order are entered only when the setting turns purchase orders off.
            using (var cn = new SqlConnection("Data Source=127.0.0.1;User ID=sa;Password=Velrebex2026;Initial Catalog=IntelliConsole"))
            using (var cmd = new SqlCommand("UPDATE dbo.Configuration SET ConfigValue = N'true' WHERE ConfigItem = N'FlagInvPODisabled'", cn))
            { cn.Open(); cmd.ExecuteNonQuery(); }
            int material = NewMaterial("Test Beef " + DateTime.Now.Ticks, 1);
            Scalar("INSERT INTO Inv.SupplierData (supplierEnglishName, supplierUnicodeName, codeSupplierCategoryID, codeCityID, tradePaymentTypeID, isActive) VALUES (N'Test Meats', N'', 1, 1, 1, 1)");
            int supplier = Convert.ToInt32(Scalar("SELECT MAX(supplierDataID) FROM Inv.SupplierData"));
            string number = "T" + DateTime.Now.Ticks;

            using (var form = new IMS.InventoryWin.Invoice.InvoiceDataAdd(sc))
            {
                form.Show();
                ((TextBox)Field(form, "textBoxInvoiceNumber")).Text = number;
                ((ComboBox)Field(form, "comboBoxInvoiceSupplier")).SelectedValue = supplier.ToString();
                var categories = (ComboBox)Field(form, "comboBoxCategory");
                categories.SelectedIndex = categories.Items.Cast<DataRowView>().ToList().FindIndex(c => c["EnglishName"].ToString() == "Meat");
                var materials = (DataGridView)Field(form, "dgv_MaterialList");
                DataGridViewRow row = materials.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(((DataRow)r.Tag)["MaterialDataID"]) == material);
                materials.CurrentCell = row.Cells[0];
                Call(form, "dgv_MaterialList_Click", materials, EventArgs.Empty);
                var lines = (DataGridView)Field(form, "dataGridViewInvoiceDetail");
                lines.CurrentCell = lines.Rows[0].Cells[4];
                lines.Rows[0].Cells[4].Value = 12m;
                lines.CurrentCell = lines.Rows[0].Cells[5];
                lines.Rows[0].Cells[5].Value = 60m;
                Call(form, "buttonInvoiceSave_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(12m, Stock(material));
            Assert.Equal(60m, Convert.ToDecimal(Scalar("SELECT d.Amount FROM Inv.InvoiceDetail d INNER JOIN Inv.Invoice i ON i.InvoiceID = d.InvoiceID WHERE i.invoiceNumber = @n", new SqlParameter("@n", number))));
        }

        [Fact]
        public void AnAdjustmentIsPosted()
        {
            int material = NewMaterial("Test Lettuce " + DateTime.Now.Ticks, 2);
            using (var form = new IMS.InventoryWin.Inventory.FrmQuickInv(sc))
            {
                form.Show();
                var categories = (DataGridView)Field(form, "dgvCate");
                int produce = categories.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Tag) == 2).Index;
                Call(form, "dgvCate_CellClick", categories, new DataGridViewCellEventArgs(0, produce));
                var products = (DataGridView)Field(form, "dgvProduct");
                DataGridViewRow row = products.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(((DataRow)r.Tag)["MaterialDataID"]) == material);
                row.Cells[1].Value = "2.5";
                row.Cells[3].Value = "4";
                Call(form, "btnOK_Click", null, EventArgs.Empty);
            }
            Assert.Equal(4m, Stock(material));
            Assert.Equal(2.5m, Convert.ToDecimal(Scalar("SELECT Price FROM Inv.InventoryTransaction WHERE MaterialID = @m AND InventoryTransactionTypeID = 9", new SqlParameter("@m", material))));
        }

        [Fact]
        public void AMaterialIsAddedWithUnitsAndConversions()
        {
            string unit = "Test Tray " + DateTime.Now.Ticks;
            Assert.Null(EntryMaterialData._SaveToCodeMaterialUnit(sc, ProgressModes.Modes.Add, "0", "1", unit, "", "", "", "1"));
            DataRow tray = EntryMaterialData._RetrieveAllMaterialUnit(sc, 1).Select().First(r => r["EnglishName"].ToString() == unit);

            MaterialData data = MaterialData._InitializeMaterialData();
            data._EnglishName = "Test Flour " + DateTime.Now.Ticks;
            data._CodeMaterialCategoryID = 3;
            data._CodeMaterialTypeID = 1;
            data._CodeMaterialUnitIDInStock = 3;
            Assert.Null(EntryMaterialData._SaveToCodeMaterialData(sc, ProgressModes.Modes.AddMode, data));
            int material = Convert.ToInt32(EntryMaterialData._RetrieveAllMaterialByCategory(3, sc).Select().First(r => r["materialName"].ToString() == data._EnglishName)["MaterialDataID"]);

            var conversion = new InventoryUnitConversion { MaterialDataID = material, UPCCode = "", CaseUnitID = Convert.ToInt32(tray["CodeMaterialUnitID"]),
                InventoryUnitID = 3, QtyCaseToInventory = 25, RecipeUnitID = 6, QtyInventoryToRecipe = 1000, Yield = 1 };
            Assert.Null(EntryMaterialData._SaveToInventoryUnitConversion(sc, ProgressModes.Modes.ADD, conversion));

            DataTable units = TableMaterialData._RetrieveMaterialDataUnitConversionByMaterialID(material, sc)._RetrieveDataSet.Tables[0];
            Assert.Equal(3, units.Rows.Count);
            Assert.Contains(units.Select(), r => r["UnitName"].ToString() == unit + "(Case)");
        }

        [Fact]
        public void ARecipeIsSetAndSalesDeductItsMaterial()
        {
            int material = NewMaterial("Test Rice " + DateTime.Now.Ticks, 3);
            Scalar("UPDATE Inv.MaterialData SET currentLevelsInventory = 1000 WHERE materialDataID = @m", new SqlParameter("@m", material));
            int product = 900000 + (int)(DateTime.Now.Ticks % 10000);
            TableProductMaterialConversion._InsertProductMaterialComversion(sc, product.ToString(), material.ToString(), "6", "150", "1");
            string message;
            DataTable recipe = EntryProductMaterialComversion._RetrieveProductMaterialComversionByProductID(sc, product, 1, out message);
            Assert.Equal(150m, Convert.ToDecimal(recipe.Select().Single()["QuantityPerUnit"]));

            Scalar("INSERT INTO IntelliConsole.dbo.SalesOrderDetail (SalesOrderDetailGuid, SalesOrderID, ProductID, Quantity, OrderTime, PriceTypeID, FlagBeDeleted, FlagDeletion) VALUES (NEWID(), N'T1', @p, 2, GETDATE(), 1, 0, 0)",
                new SqlParameter("@p", product));
            // The console's report panel calculates from a hundred years back; the IMS from the last calculation.
            Assert.Null(TableInventoryTransactionData._CalculateInventoryFromSalesOrderDetail(sc, DateTime.Now.AddYears(-100)));
            Assert.Equal(700m, Stock(material));
            InventoryTransaction._CalculateInventoryFromSalesOrderDetail(sc);
            Assert.Equal(700m, Stock(material));
        }

        [Fact]
        public void ACountSheetIsCountedAndPosted()
        {
            int material = NewMaterial("Test Salt " + DateTime.Now.Ticks, 3);
            string name = "Test Sheet " + DateTime.Now.Ticks;
            Assert.Null(TableInventoryTransactionData._InsertNewInventoryCountSheet(sc, new InventoryCountSheet { CountSheetName = name }));
            int sheet = Convert.ToInt32(TableInventoryTransactionData._GetInventoryCountSheet(sc).Select().First(r => r["CountSheetName"].ToString() == name)["CountSheetID"]);
            Assert.Null(TableInventoryTransactionData._InsertNewInventoryCountSheetDetail(sc, sheet, material, 2, 1, 1, 1, 3));
            DataRow line = TableInventoryTransactionData._GetInventoryCountSheetDetailByCountSheetID(sheet, sc).Select().Single();

            var batch = new InventoryCountBatch { InventoryCountDateTime = DateTime.Now, UserID = 0 };
            Assert.Null(TableInventoryTransactionData._InsertNewInventoryCountBatch(sc, batch));
            batch.InventoryCountBatchID = Convert.ToInt32(TableInventoryTransactionData._GetInventoryCountBatch(sc).Rows[0]["InventoryCountBatchID"]);
            Assert.Null(TableInventoryTransactionData._InsertNewInventoryCount(sc, new InventoryCount { CountSheetDetailID = Convert.ToInt32(line["CountSheetDetailID"]),
                MaterialDataID = material, InventoryCountBatchID = batch.InventoryCountBatchID, LocationID = 1, AreaID = 1, CountUnitTypeID = 2, CodeMaterialUnitID = 3, Quantity = 7 }));

            batch.PostDateTime = DateTime.Now;
            Assert.Null(TableInventoryTransactionData._UpdateInventoryCountBatch(sc, batch));
            Assert.Equal(7m, Convert.ToDecimal(Scalar("SELECT Quantity FROM Inv.InventoryTransaction WHERE MaterialID = @m AND InventoryTransactionTypeID = 7", new SqlParameter("@m", material))));
        }

        [Fact]
        public void AVendorIsAdded()
        {
            string name = "Test Produce Co " + DateTime.Now.Ticks;
            using (var form = new IMS.InventoryWin.Supplier.FrmSupplier_Add(sc))
            {
                form.Show();
                var boxes = (System.Collections.Generic.Dictionary<string, TextBox>)Field(form, "textBoxes");
                boxes["SupplierEnglishName"].Text = name;
                boxes["PhoneAreaCode"].Text = "416";
                boxes["PhoneNumber"].Text = "5550100";
                Call(form, "buttonSave_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            DataRow vendor = EntrySupplierData._RetrieveAllSupplierDataForEdit(sc).Select().Single(r => r["SupplierEnglishName"].ToString() == name);
            Assert.Equal("(416)555-0100", vendor["Phone"].ToString().Replace(" ", ""));
        }

        [Fact]
        public void TheInventoryReportIsShown()
        {
            NewMaterial("Test Report Item " + DateTime.Now.Ticks, 4);
            // The form reads BaseDirectory + "Report\\"; under the test runner BaseDirectory has no closing slash.
            string folder = AppDomain.CurrentDomain.BaseDirectory + "Report";
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(FrmMain).Assembly.Location), "Report", "InventoryLevels.rdlc"),
                System.IO.Path.Combine(folder, "InventoryLevels.rdlc"), true);
            // The Reports entry of the menu lists the reports of module Inventory.
            Call(main, "menu_Button_Click", "Report", "Reports");
            Form list = Application.OpenForms.Cast<Form>().Single(f => f.Name == "FrmReportList");
            var item = (BELVANIA.Forms.ucReportItem)list.Controls[0].Controls[0];
            var report = (BELVANIA.Business.ReportItem)Field(item, "_report");
            Assert.Equal("InventoryLevels.rdlc", report.ReportFileName);
            list.Close();
            using (var form = new BELVANIA.Forms.frmReport(report))
            {
                form.Show();
                var viewer = (Microsoft.Reporting.WinForms.ReportViewer)Field(form, "reportViewer");
                var table = (DataTable)viewer.LocalReport.DataSources.Single().Value;
                Assert.Contains(table.Select(), r => r["Material"].ToString().StartsWith("Test Report Item"));
            }
        }
    }
}
