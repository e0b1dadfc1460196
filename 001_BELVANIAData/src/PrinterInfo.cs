/*
 * Carries one printer's settings as a serializable data object, built from explicit values, from a
 * reader row, or by setting properties one at a time. The fields start with defaults such as print
 * mode 1, printer type 2, paper width 80, a receipt interval of 100 and most list flags true.
 * Those defaults survive wherever the reader returns NULL. The reader path fills fields by fixed
 * column position 0 to 22, so the query behind it must return its columns in exactly that order.
 * Every public property is a plain get and set over one field with no checks.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using BELVANIA.Data;

namespace BELVANIA.Data
{
    [Serializable()]
    public class PrinterInfo
    {
        #region Constructors

        public PrinterInfo()
        {
            // default constructor        
        }

        /// <summary>
        /// This constructor leaves the identifier, printer type, paper width, receipt interval, the
        /// item-list flags and target, the combo-line flag and the kitchen and customer list flags
        /// at their field defaults; only the reader or the setters change them.
        /// </summary>
        public PrinterInfo(
            string printerName,
            bool flagDetail,
            bool flagKitchenMonitorEnable,
            string kitchenMonitorAddress,
            int kitchenMonitorPort,
            bool flagBeDeleted,
            bool FlagSplitPrint,
            string RestartPrintServiceFilePath,
            int PrintMode,
            string physicalPrinter,
            string reservePrinter,
            bool FlagIncrease)

        {
            _printerName = printerName;
            _flagDetail = flagDetail;
            _flagKitchenMonitorEnable = flagKitchenMonitorEnable;
            _kitchenMonitorAddress = kitchenMonitorAddress;
            _kitchenMonitorPort = kitchenMonitorPort;
            _flagBeDeleted = flagBeDeleted;
            _FlagSplitPrint = FlagSplitPrint;
            _RestartPrintServiceFilePath = RestartPrintServiceFilePath;
            _PrintMode = PrintMode;


            _printerName = printerName;
            _physicalPrinter = physicalPrinter;
            _reservePrinter = reservePrinter;
            _FlagIncrease = FlagIncrease;
        }

        /// <summary>
        /// Used inside this assembly to build a printer straight from a query row; LoadFromReader
        /// sets the column layout it expects.
        /// </summary>
        internal PrinterInfo(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }
        #endregion

        #region protected member variables

        /// <summary>
        /// Zero until the reader's column 0 or the Id setter fills it; neither public constructor
        /// assigns it.
        /// </summary>
        protected int _printerID;
        protected bool _flagDetail = false;
        protected bool _flagKitchenMonitorEnable = false;
        protected int _kitchenMonitorPort;
        protected bool _flagBeDeleted = false;
        protected bool _FlagSplitPrint = false;//分店打印时是否分岗打印
        protected string _printerName = string.Empty;
        protected string _kitchenMonitorAddress = string.Empty;
        protected string _RestartPrintServiceFilePath = string.Empty;
        protected int _PrintMode = 1;//1:打印机打印模式  2：打印预览模式
        protected int _PrinterType = 2;//1:厨房打印(KP) 2：客户打印(CP)
        protected bool _FlagIncrease = true;
        private string _physicalPrinter = string.Empty;
        private bool _FlagPrintItemListByProductPrinter = true;
        private bool _FlagPrintItemListByKitchenPrinter = false;
        private bool _FlagPrintItemListByCustomerPrinter = false;
        private int _PrintItemListByProductPrinterToSecondPrinter = 0;
        private string _reservePrinter = string.Empty;
        private int _PrintReceiptInterval = 100;
        protected bool _FlagPrintComboLine = true;
        protected int _PagerSize = 80;//默认打印纸宽度为80mm
        protected bool _FlagPrintKitchenList = true;
        protected bool _FlagPrintCustomerList = true;
        /// <summary>
        /// The value behind IP is filled only through its setter: no constructor and no reader
        /// column sets it, so a printer loaded from the database reports an empty string.
        /// </summary>
        private string _ip = string.Empty;
        #endregion

        #region protected methods

        /// <summary>
        /// Reads the reader's current row without calling Read, so the caller must have advanced it
        /// first; a null or closed reader leaves all fields at their defaults. Each column is
        /// tested for NULL before the typed getter runs, because GetString, GetInt32 or GetBoolean
        /// on a NULL column throws. A column whose type differs from the getter used also throws.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0))
                    _printerID = reader.GetInt32(0);
                if (!reader.IsDBNull(1))
                    _printerName = reader.GetString(1);
                if (!reader.IsDBNull(2))
                    _flagDetail = reader.GetBoolean(2);
                if (!reader.IsDBNull(3))
                    _flagKitchenMonitorEnable = reader.GetBoolean(3);
                if (!reader.IsDBNull(4))
                    _kitchenMonitorAddress = reader.GetString(4);
                if (!reader.IsDBNull(5))
                    _kitchenMonitorPort = reader.GetInt32(5);
                if (!reader.IsDBNull(6))
                    _flagBeDeleted = reader.GetBoolean(6);

                if (!reader.IsDBNull(7))
                    _FlagSplitPrint = reader.GetBoolean(7);

                if (!reader.IsDBNull(8))
                    _RestartPrintServiceFilePath = reader.GetString(8);

                // A NULL mode column keeps the default of 1 rather than 0.
                if (!reader.IsDBNull(9))
                    _PrintMode = reader.GetInt32(9);

                if (!reader.IsDBNull(10))
                    _physicalPrinter = reader.GetString(10);

                if (!reader.IsDBNull(11))
                    _reservePrinter = reader.GetString(11);

                if (!reader.IsDBNull(12))
                    _FlagIncrease = reader.GetBoolean(12);

                // NULL here keeps the receipt interval at 100.
                if (!reader.IsDBNull(13))
                    _PrintReceiptInterval = reader.GetInt32(13);

                if (!reader.IsDBNull(14))
                    _FlagPrintComboLine = reader.GetBoolean(14);

                if (!reader.IsDBNull(15))
                    _FlagPrintItemListByProductPrinter = reader.GetBoolean(15);

                if (!reader.IsDBNull(16))
                    _FlagPrintItemListByKitchenPrinter = reader.GetBoolean(16);

                if (!reader.IsDBNull(17))
                    _FlagPrintItemListByCustomerPrinter = reader.GetBoolean(17);

                if (!reader.IsDBNull(18))
                    _FlagPrintKitchenList = reader.GetBoolean(18);

                if (!reader.IsDBNull(19))
                    _FlagPrintCustomerList = reader.GetBoolean(19);

                // Unlike its neighbours this column is read as an integer, not a flag, and NULL
                // leaves it at 0.
                if (!reader.IsDBNull(20))
                    _PrintItemListByProductPrinterToSecondPrinter = reader.GetInt32(20);

                // A NULL width keeps the 80 default; no range is checked, so any integer from the
                // database is taken as is.
                if (!reader.IsDBNull(21))
                    _PagerSize = reader.GetInt32(21);
                // Column 22 is the last one read and later columns are ignored. A query returning
                // fewer than 23 columns throws when the missing index is reached, after the
                // earlier fields have already been set.
                if (!reader.IsDBNull(22))
                    _PrinterType = reader.GetInt32(22);
            }
        }

        #endregion

        #region public Properties

        public int Id
        {
            get { return _printerID; }
            set { _printerID = value; }
        }

        public string Name
        {
            get { return _printerName; }
            set { _printerName = value; }
        }

        public string IP
        {
            get { return _ip; }
            set { _ip = value; }
        }

        public bool FlagDetail
        {
            get { return _flagDetail; }
            set { _flagDetail = value; }
        }

        public bool FlagKitchenMonitorEnable
        {
            get { return _flagKitchenMonitorEnable; }
            set { _flagKitchenMonitorEnable = value; }
        }

        public bool FlagPrintItemListByProductPrinter
        {
            get { return _FlagPrintItemListByProductPrinter; }
            set { _FlagPrintItemListByProductPrinter = value; }
        }

        public bool FlagPrintItemListByKitchenPrinter
        {
            get { return _FlagPrintItemListByKitchenPrinter; }
            set { _FlagPrintItemListByKitchenPrinter = value; }
        }

        public bool FlagPrintItemListByCustomerPrinter
        {
            get { return _FlagPrintItemListByCustomerPrinter; }
            set { _FlagPrintItemListByCustomerPrinter = value; }
        }

        /// <summary>
        /// 厨房打印机名称
        /// </summary>
        public string PhysicalPrinter
        {
            get { return _physicalPrinter; }
            set { _physicalPrinter = value; }
        }

        public int PrintItemListByProductPrinterToSecondPrinter
        {
            get { return _PrintItemListByProductPrinterToSecondPrinter; }
            set { _PrintItemListByProductPrinterToSecondPrinter = value; }
        }

        public string KitchenMonitorAddress
        {
            get { return _kitchenMonitorAddress; }
            set { _kitchenMonitorAddress = value; }
        }

        public int KitchenMonitorPort
        {
            get { return _kitchenMonitorPort; }
            set { _kitchenMonitorPort = value; }
        }

        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set { _flagBeDeleted = value; }
        }

        public bool FlagSplitPrint
        {
            get { return _FlagSplitPrint; }
            set { _FlagSplitPrint = value; }
        }

        public string RestartPrintServiceFilePath
        {
            get { return _RestartPrintServiceFilePath; }
            set { _RestartPrintServiceFilePath = value; }
        }

        public int PrintMode
        {
            get { return _PrintMode; }
            set { _PrintMode = value; }
        }

        /// <summary>
        /// Holds whatever number the database or caller gives; nothing here limits it to the two
        /// values listed at its field.
        /// </summary>
        public int PrinterType
        {
            get { return _PrinterType; }
            set { _PrinterType = value; }
        }

        public int PagerSize
        {
            get { return _PagerSize; }
            set { _PagerSize = value; }
        }

        public string ReservePrinter
        {
            get { return _reservePrinter; }
            set { _reservePrinter = value; }
        }

        public bool FlagIncrease
        {
            get { return _FlagIncrease; }
            set { _FlagIncrease = value; }
        }

        /// <summary>
        /// The setter accepts any integer, including zero or negatives, and the reader fills it
        /// from column 13.
        /// </summary>
        public Int32 PrintReceiptInterval
        {
            get { return _PrintReceiptInterval; }
            set { _PrintReceiptInterval = value; }
        }

        public Boolean FlagPrintComboLine
        {
            get { return _FlagPrintComboLine; }
            set { _FlagPrintComboLine = value; }
        }

        public Boolean FlagPrintKitchenList
        {
            get { return _FlagPrintKitchenList; }
            set { _FlagPrintKitchenList = value; }
        }

        public Boolean FlagPrintCustomerList
        {
            get { return _FlagPrintCustomerList; }
            set { _FlagPrintCustomerList = value; }
        }

        #endregion
    }
}
