/*
 * Holds the receipt and kitchen-ticket print settings (fonts, footer messages, split lines and
 * on/off switches) in one lazily created shared object. The first GetInstance call builds it and
 * copies values from Business.AppConfiguration through Load, and later calls return that same
 * object. Callers read or change the properties and then call Save to copy every field back into
 * Business.AppConfiguration. The field initializers are the fallback values, and they stay in
 * place for any setting Load did not reach.
 */
using System;
using System.Drawing;
namespace BELVANIA.Forms
{
	/// <summary>
	/// 小票打印设置
	/// </summary>
	public class ReceiptPrintConfig
	{
		#region 构造方法
		/// <summary>
		/// 构造方法
		/// </summary>
		private ReceiptPrintConfig() { }
		#endregion
		#region 变量
		/// <summary>
		/// Stays null until the first GetInstance call and is then reused for the rest of the
		/// process.
		/// </summary>
		private static ReceiptPrintConfig instance;
		/// <summary>
		/// Default Calibri 11 pt, kept when Load fails before it assigns this field.
		/// </summary>
		private Font mainFont = new Font("Calibri", 11f);
		private Font bigFont = new Font("Calibri", 16.0f);
		private bool printProductName2Enable = true;
		private string receiptMessage1 = string.Empty;
		private string receiptMessage2 = string.Empty;
		private string receiptSplitLine = string.Empty;
		private Font kitchenMainFont = new Font("Calibri", 11f);
		private string kitchenReceiptSplitLine = string.Empty;
		private bool printKitchenReceiptHeader = true;
		#endregion
		#region 方法
		/// <summary>
		/// 获取ReceiptPrintConfig的唯一实例
		/// </summary>
		/// <returns></returns>
		public static ReceiptPrintConfig GetInstance()
		{
			// Only the first call creates and loads the object, so property changes made through
			// one caller are seen by every later caller.
			if (instance == null)
			{
				instance = new ReceiptPrintConfig();
				instance.Load();
			}
			return instance;
		}
		/// <summary>
		/// 菜单名字的字体
		/// </summary>
		public Font MainFont
		{
			get { return mainFont; }
			set { mainFont = value; }
		}
		/// <summary>
		/// 表头大字体
		/// </summary>
		public Font BigFont
		{
			get { return bigFont; }
			set { bigFont = value; }
		}
		/// <summary>
		/// 是否打印菜名2
		/// </summary>
		public Boolean PrintProductName2Enable
		{
			get { return printProductName2Enable; }
			set { printProductName2Enable = value; }
		}
		/// <summary>
		/// 小票备注1
		/// </summary>
		public String ReceiptMessage1
		{
			get { return receiptMessage1; }
			set { receiptMessage1 = value; }
		}
		/// <summary>
		/// 小票备注2
		/// </summary>
		public String ReceiptMessage2
		{
			get { return receiptMessage2; }
			set { receiptMessage2 = value; }
		}
		/// <summary>
		/// 打印分割线
		/// </summary>
		public String ReceiptSplitLine
		{
			get { return receiptSplitLine; }
			set { receiptSplitLine = value; }
		}
		/// <summary>
		/// 厨单菜名字体
		/// </summary>
		public Font KitchenMainFont
		{
			get { return kitchenMainFont; }
			set { kitchenMainFont = value; }
		}
		/// <summary>
		/// 厨单打印分割线
		/// </summary>
		public String KitchenReceiptSplitLine
		{
			get { return kitchenReceiptSplitLine; }
			set { kitchenReceiptSplitLine = value; }
		}
		/// <summary>
		/// 是否打印厨单头
		/// </summary>
		public Boolean PrintKitchenReceiptHeader
		{
			get { return printKitchenReceiptHeader; }
			set { printKitchenReceiptHeader = value; }
		}

		/// <summary>
		/// 加载打印设置
		/// </summary>
		private void Load()
		{
			// The empty catch swallows any error, and the order matters: fields assigned before
			// the failing line keep the configured values and the rest keep their defaults. For
			// example, if the big font cannot be built, mainFont is loaded but the remaining
			// fields stay at their defaults.
			try
			{
				// Sizes are stored as decimal and cast to float, so 11.5 becomes an 11.5 pt font,
				// because this Font constructor takes points.
				mainFont = new Font(Business.AppConfiguration.ReceiptMainFontName, (float)Business.AppConfiguration.ReceiptMainFontSize);
				bigFont = new Font(Business.AppConfiguration.ReceiptBigFontName, (float)Business.AppConfiguration.ReceiptBigFontSize);
				printProductName2Enable = Business.AppConfiguration.PrintProductName2Enable;
				receiptMessage1 = Business.AppConfiguration.ReceiptMessage1;
				receiptMessage2 = Business.AppConfiguration.ReceiptMessage2;
				receiptSplitLine = Business.AppConfiguration.ReceiptSplitLine;
				kitchenMainFont = new Font(Business.AppConfiguration.KitchenReceiptMainFontName, (float)Business.AppConfiguration.KitchenReceiptMainFontSize);
				kitchenReceiptSplitLine = Business.AppConfiguration.KitchenReceiptSplitLine;
				printKitchenReceiptHeader = Business.AppConfiguration.PrintKitchenReceiptHeaderEnable;
			}
			catch { }
		}
		/// <summary>
		/// 保存打印设置
		/// </summary>
		public void Save()
		{
			// Save writes back every setting, including the ones the caller did not change.
			Business.AppConfiguration.ReceiptMainFontName = mainFont.Name;
			// SizeInPoints converts a font made in another unit to points, which matches the
			// point-based fonts that Load rebuilds.
			Business.AppConfiguration.ReceiptMainFontSize = (Decimal)mainFont.SizeInPoints;

			Business.AppConfiguration.ReceiptBigFontName = bigFont.Name;
			Business.AppConfiguration.ReceiptBigFontSize = (Decimal)bigFont.SizeInPoints;

			Business.AppConfiguration.PrintProductName2Enable = printProductName2Enable;
			Business.AppConfiguration.ReceiptMessage1 = receiptMessage1;
			Business.AppConfiguration.ReceiptMessage2 = receiptMessage2;
			Business.AppConfiguration.ReceiptSplitLine = receiptSplitLine;

			Business.AppConfiguration.KitchenReceiptMainFontName = kitchenMainFont.Name;
			Business.AppConfiguration.KitchenReceiptMainFontSize = (Decimal)kitchenMainFont.SizeInPoints;
			Business.AppConfiguration.KitchenReceiptSplitLine = kitchenReceiptSplitLine;

			Business.AppConfiguration.PrintKitchenReceiptHeaderEnable = printKitchenReceiptHeader;
		}
		#endregion
	}
}
