using System;
using System.Data;
using System.Data.SqlClient;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Data;
using Xunit;
using Pool = BELVANIA.ConnectionPool.ConnectionPool;

namespace BELVANIA.Core.Tests
{
    // The POS's pinyin search keys: a product saved without one gets the first letters of its name's
    // readings (every combination for a character with several readings) when the products are loaded,
    // and keeps them in the database. The readings come from the converters' stand-in (Unihan data).
    [Collection("Database")]
    public class PinyinTests
    {
        [Fact]
        public void AChineseProductNameGetsItsPinyinSearchKeys()
        {
            string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";
            Pool.Add("PINYIN", "Data Source=127.0.0.1," + port + ";Database=ValnoLor;Uid=sa;Pwd=Velrebex2026;Connect Timeout=5");
            Pool.DefaultTerminalNumber = "PINYIN";
            Pool.LocalTerminalNumber = Pool.ConsoleTerminalNumner = "PINYIN";
            ProductInfo saved = new ProductDAL().Insert(new ProductInfo { ProductNumber = "PY1", ProductName = "牛肉炒乐面",
                PinYin = "", ProductCategoryID = 1, FlagActiveProduct = true, CreateDate = DateTime.Now, UpdateDate = DateTime.Now });
            Cache.Clear();

            Product loaded = Product.GetProductAllForPOSByCategory().Find(p => p.Id == saved.ProductID);

            // 乐 reads LE or YUE: both keys are kept
            Assert.Equal("NRCLM,NRCYM", loaded.PinYin);
            Assert.Equal("NRCLM,NRCYM", new ProductDAL().GetProductInfo("[ProductID]=" + saved.ProductID).PinYin);
            // traditional characters are looked up as simplified ones
            Assert.Equal("NRM", Language.GetFirstPinyin("牛肉麵"));
        }
    }
}
