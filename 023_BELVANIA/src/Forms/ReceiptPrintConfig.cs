/*
 * Holds receipt and kitchen-receipt print settings as one lazily created shared instance. It
 * copies them from AppConfiguration on first access and writes them back when Save is called.
 * GetInstance builds the object and runs load once; later calls return the same object, so changes
 * made through the properties are seen by every caller before they are saved. The separator line
 * for each receipt is kept both as text and as an index into SpliteLines. load recovers the index
 * by matching the first character of the stored line, and Save writes back the SpliteLines entry
 * chosen by the index rather than the text field.
 */
using System;
using System.Drawing;
using BELVANIA.Business;
using BELVANIA.Data;
using static BELVANIA.Language;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
    public class ReceiptPrintConfig
    {
        #region 变量定义
        
        /// <summary>
        /// Shared instance created by GetInstance; null until the first call.
        /// </summary>
        static ReceiptPrintConfig instance;
        /// <summary>
        /// Separator choices; each entry begins with a different character, which is how load maps
        /// a stored line back to its index.
        /// </summary>
        public static string[] SpliteLines ={ "=================================================",
            "-------------------------------------------------", "*************************************************",
            "#################################################"};

        /// <summary>
        /// These defaults stay in effect for any setting that load does not reach before an
        /// exception.
        /// </summary>
        Font mainFont = new Font("Calibri", 11);
        Font bigFont = new Font("Calibri", 16);
        bool printProductName2Enable = true;
        bool _PrintStoreLogo = true;
        string receiptMessage1 = string.Empty;
        string receiptMessage2 = string.Empty;
        string receiptSplitLine = string.Empty;
        string kitchenReceiptSplitLine = string.Empty;
        Font kitchenMainFont = new Font("Calibri", 11);
        bool printKitchenReceiptHeaderEnable = true;
        bool _StatisticalFishProducts=true;
        /// <summary>
        /// Indexes into SpliteLines; they stay 0 when no stored line matches.
        /// </summary>
        int kitchenReceiptSpliteLineIndex = 0;
        int spliteLineIndex = 0;
        int _DeliveryTime = 60;
        #endregion

        #region 构造函数
        
        private ReceiptPrintConfig()
        {

        }

        /// <summary>
        /// Creates the instance and loads it from AppConfiguration only on the first call; later
        /// calls return the same object without reloading, so values changed in AppConfiguration
        /// afterwards are not picked up here.
        /// </summary>
        public static ReceiptPrintConfig GetInstance()
        {
            if (instance == null)
            {
                instance = new ReceiptPrintConfig();
                instance.load();
            }

            return instance;
        }
        
        #endregion

        #region 属性

        public Font MainFont
        {
            get { return mainFont; }
            set { mainFont = value; }
        }

        public Font BigFont
        {
            get { return bigFont; }
            set { bigFont = value; }
        }



        public bool PrintProductName2Enable
        {
            get { return printProductName2Enable; }
            set { printProductName2Enable = value; }
        }

        public bool PrintStoreLogo
        {
            get { return _PrintStoreLogo; }
            set { _PrintStoreLogo = value; }
        }


        public string ReceiptMessage1
        {
            get { return receiptMessage1; }
            set { receiptMessage1 = value; }
        }

        public string ReceiptMessage2
        {
            get { return receiptMessage2; }
            set { receiptMessage2 = value; }
        }

        /// <summary>
        /// Setting this text directly does not change ReceiptSpliteLineIndex, and Save writes the
        /// line chosen by the index, so text set only here is not persisted.
        /// </summary>
        public string ReceiptSplitLine
        {
            get { return receiptSplitLine; }
            set { receiptSplitLine = value; }
        }

        public string KitchenReceiptSplitLine
        {
            get { return kitchenReceiptSplitLine; }
            set { kitchenReceiptSplitLine = value; }
        }

        public Font KitchenMainFont
        {
            get { return kitchenMainFont; }
            set { kitchenMainFont = value; }
        }


        public bool PrintKitchenReceiptHeaderEnable
        {
            get { return printKitchenReceiptHeaderEnable; }
            set { printKitchenReceiptHeaderEnable = value; }
        }

        public bool StatisticalFishProducts
        {
            get { return  _StatisticalFishProducts ; }
            set { _StatisticalFishProducts=value; }
        }
        /// <summary>
        /// Valid range is 0 to SpliteLines.Length - 1, that is 0 to 3, and an out-of-range value
        /// throws before anything changes; a valid index also replaces the kitchen line text, so 2
        /// selects the asterisk line.
        /// </summary>
        public int KitchenReceiptSpliteLineIndex
        {
            get { return kitchenReceiptSpliteLineIndex; }
            set
            {
                if (value >= ReceiptPrintConfig.SpliteLines.Length || value < 0)
                    throw new System.ApplicationException(Language.Get("TheLineIndexValueIsOutOfRange", Resources.TheLineIndexValueIsOutOfRange));
                kitchenReceiptSpliteLineIndex = value;
                kitchenReceiptSplitLine = ReceiptPrintConfig.SpliteLines[value];
            }
        }

        /// <summary>
        /// Same range check as the kitchen index; for example, 1 sets the receipt line to the dash
        /// line.
        /// </summary>
        public int ReceiptSpliteLineIndex
        {
            get { return spliteLineIndex; }
            set
            {
                if (value >= ReceiptPrintConfig.SpliteLines.Length || value < 0)
                    throw new System.ApplicationException(Language.Get("TheLineIndexValueIsOutOfRange", Resources.TheLineIndexValueIsOutOfRange)); ;

                spliteLineIndex = value;
                receiptSplitLine = ReceiptPrintConfig.SpliteLines[value];
            }
        }

        public int DeliveryTime 
        {
            get { return _DeliveryTime; }
            set { _DeliveryTime = value; }
        }
        
        #endregion

        #region 私有方法

        /// <summary>
        /// Copies each setting from AppConfiguration in order inside a single try. Because the
        /// catch is empty, a failure part way leaves that setting and all later ones at their
        /// defaults; examples are a font that cannot be created, or an empty stored separator line
        /// that makes Substring throw.
        /// </summary>
        private void load()
        {
            try
            {
                mainFont = new Font(AppConfiguration.ReceiptMainFontName, (float)AppConfiguration.ReceiptMainFontSize);
                bigFont = new Font(AppConfiguration.ReceiptBigFontName, (float)AppConfiguration.ReceiptBigFontSize);
                printProductName2Enable = AppConfiguration.PrintProductName2Enable;
                // Goes through the property, unlike the neighbouring lines, but the setter only
                // assigns the field.
                PrintStoreLogo = AppConfiguration.PrintStoreLogo;
                receiptMessage1 = AppConfiguration.ReceiptMessage1;
                receiptMessage2 = AppConfiguration.ReceiptMessage2;
                receiptSplitLine = AppConfiguration.ReceiptSplitLine;

                kitchenMainFont = new Font(AppConfiguration.KitchenReceiptMainFontName, (float)AppConfiguration.KitchenReceiptMainFontSize);
                kitchenReceiptSplitLine = AppConfiguration.KitchenReceiptSplitLine;
                printKitchenReceiptHeaderEnable = AppConfiguration.PrintKitchenReceiptHeaderEnable;
                _StatisticalFishProducts = AppConfiguration.StatisticalFishProducts;
                _DeliveryTime = AppConfiguration.DeliveryTime;
                // Picks the first index whose entry starts with the same character as the stored
                // line, so a stored line beginning with '*' gives index 2; with no match the index
                // stays 0 while receiptSplitLine keeps the stored text.
                string beginChar = AppConfiguration.ReceiptSplitLine.Substring(0, 1);
                for (int i = 0; i < SpliteLines.Length; i++)
                {
                    if (beginChar == SpliteLines[i].Substring(0, 1))
                    {
                        spliteLineIndex = i;
                        break;
                    }
                }
                string kitchenBeginChar = AppConfiguration.KitchenReceiptSplitLine.Substring(0, 1);
                for (int i = 0; i < SpliteLines.Length; i++)
                {
                    if (kitchenBeginChar == SpliteLines[i].Substring(0, 1))
                    {
                        kitchenReceiptSpliteLineIndex = i;
                        break;
                    }
                }
            }
            catch { }
        }

        #endregion

        #region 外部调用方法

        /// <summary>
        /// Writes every setting back to AppConfiguration, with font sizes converted to decimal from
        /// SizeInPoints. The receipt line is taken from SpliteLines by index, so after a load that
        /// found no match it is saved as entry 0.
        /// </summary>
        public void Save()
        {
            AppConfiguration.ReceiptMainFontName = mainFont.Name;
            AppConfiguration.ReceiptMainFontSize = Convert.ToDecimal(mainFont.SizeInPoints);
            AppConfiguration.ReceiptBigFontName = bigFont.Name;
            AppConfiguration.ReceiptBigFontSize = Convert.ToDecimal(bigFont.SizeInPoints);
            AppConfiguration.PrintProductName2Enable = printProductName2Enable;
            AppConfiguration.PrintStoreLogo = PrintStoreLogo;
            AppConfiguration.ReceiptMessage1 = receiptMessage1;
            AppConfiguration.ReceiptMessage2 = receiptMessage2;
            AppConfiguration.ReceiptSplitLine = SpliteLines[ReceiptSpliteLineIndex];

            AppConfiguration.KitchenReceiptMainFontName = kitchenMainFont.Name;
            AppConfiguration.KitchenReceiptMainFontSize = Convert.ToDecimal(kitchenMainFont.SizeInPoints);
            // Load derives this index from the stored kitchen line by its first character.
            AppConfiguration.KitchenReceiptSplitLine = SpliteLines[KitchenReceiptSpliteLineIndex];
            AppConfiguration.PrintKitchenReceiptHeaderEnable = printKitchenReceiptHeaderEnable;
            AppConfiguration.StatisticalFishProducts = _StatisticalFishProducts;
            AppConfiguration.DeliveryTime = _DeliveryTime;
        }

        #endregion
    }
}
