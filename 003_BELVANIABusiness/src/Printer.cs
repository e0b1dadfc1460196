/*
 * Wraps printer records from PrinterDAL and exposes their settings as properties that read and
 * write the wrapped PrinterInfo directly. Static lookups fetch one record by id or by name, or all
 * records, and wrap each result; nothing is cached besides the static field that All refreshes.
 * Insert works as an upsert keyed on the printer's name, while Update, Delete and IsReferenced
 * hand the wrapped record to the DAL. Failures become ApplicationException: the lookups discard
 * the original exception, and the write methods log its message first.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    [Serializable]
    public class Printer
    {
        /// <summary>
        /// Overwritten by each read of All; nothing else in the class reads it.
        /// </summary>
        private static List<Printer> allPrinters = null;

        private static readonly PrinterDAL dal = new PrinterDAL();

        /// <summary>
        /// Backing record shared by all properties; the private constructor adopts the DAL's
        /// instance rather than building a new one.
        /// </summary>
        private PrinterInfo printer = null;

        #region Constructor
        public Printer()
        {
            printer = new PrinterInfo();
        }

        private Printer(PrinterInfo printer)
        {
            this.printer = printer;
            LoadStatus();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Empty, but the private constructor still calls it, so code added here runs for every
        /// printer loaded from the DAL.
        /// </summary>
        public void LoadStatus()
        {
        }

        public static List<Printer> All
        {
            get
            {
                // Queries the database on every read instead of reusing allPrinters.
                allPrinters = GetAll();
                return allPrinters;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// obtain the specified printer info
        /// </summary>
        /// <returns></returns>
        public static Printer Get(int printerId)
        {
            // A missing printer gives null, while any exception in the lookup is replaced by the
            // fixed ApplicationException with nothing logged.
            try
            {
                PrinterInfo printerInfo = dal.GetPrint(printerId);

                if (printerInfo != null)
                    return new Printer(printerInfo);
                else
                    return null;
            }
            catch
            {
                throw new ApplicationException("Application error:Can't obtain the printer info.");
            }
        }
        /// <summary>
        /// obtain the specified printer of the specified name
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public static Printer Get(string printerName)
        {
            try
            {
                PrinterInfo printerInfo = dal.GetPrintByName(printerName);

                if (printerInfo != null)
                    return new Printer(printerInfo);
                else
                    return null;
            }
            catch
            {
                throw new ApplicationException("Application error:Can't obtain the printer info.");
            }
        }

        public static List<Printer> GetAll()
        {
            try
            {
                List<PrinterInfo> prints = dal.GetAllPrints();
                List<Printer> printers = new List<Printer>();

                foreach (PrinterInfo prtr in prints)
                {
                    // Records with Id 0 are skipped, so they never appear in GetAll or All.
                    if (prtr.Id != 0)
                        printers.Add(new Printer(prtr));
                }

                return printers;
            }
            catch
            {
                throw new ApplicationException("Application error:Can't obtain the printer info.");
            }
        }

        public Printer Insert()
        {
            try
            {
                Printer printer = null;
                // Looks for a stored record with the same name: single quotes are doubled to fit
                // inside the quoted N'...' literal, and a null name is matched as an empty string.
                // Example: the name Bar's becomes PrinterName =N'Bar''s'.
                PrinterInfo prnt = PrinterDAL.GetPrinterInfo("PrinterName =N'" + (this.Name ?? string.Empty).Replace("'", "''") + "'");
                if (prnt != null)
                {
                    // An existing record with this name is overwritten: this object takes that
                    // record's Id so Update targets that row, and this same instance is returned.
                    this.Id = prnt.Id;
                    this.Update();
                    printer = this;
                }
                else
                {
                    // A new name is inserted and the returned record wrapped in a new Printer, so
                    // the caller gets a different instance than this; null comes back if the DAL
                    // returns null.
                    prnt = PrinterDAL.Insert(this.getInfoObject());
                    if (prnt != null)
                        printer = new Printer(prnt);
                }
                return printer;
            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "MC");
                throw new ApplicationException("Application error:Can't insert the printer info.");
            }
        }

        public void Update()
        {
            try
            {
                // Update and Insert go through static PrinterDAL methods, while Get, GetAll,
                // Delete and IsReferenced use the dal instance.
                PrinterDAL.Update(getInfoObject());
            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "MC");
                throw new ApplicationException("Application error:Can't update the printer info.");
            }
        }

        public void Delete()
        {
            try
            {
                // Hands over the whole record; which of its fields identify the row is decided
                // inside PrinterDAL.
                dal.Delete(getInfoObject());
            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "MC");
                throw new ApplicationException("Application error:Can't update the printer info.");
            }
        }

        public bool IsReferenced()
        {
            try
            {
                // The answer comes from PrinterDAL alone; failures are logged and turned into
                // ApplicationException like the other writes.
                return dal.IsReferenced(getInfoObject());
            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "MC");
                throw new ApplicationException("Application error:Can't retrieve the printer info.");
            }
        }

        public override string ToString()
        {
            // Returns Name as stored, which can be null for a record without one.
            return Name;
        }

        #endregion

        #region Private Methods
        private PrinterInfo getInfoObject()
        {
            return printer;
        }
        #endregion

        #region Properties
        /// <summary>
        /// This and the following properties pass straight through to the wrapped PrinterInfo with
        /// no validation or change tracking, so edits reach the database only through Update or
        /// Insert.
        /// </summary>
        public int Id
        {
            get { return printer.Id; }
            set { printer.Id = value; }
        }
        public string IP
        {
            get { return printer.IP; }
            set { printer.IP = value; }
        }
        public string Name
        {
            get { return printer.Name; }
            set { printer.Name = value; }
        }
        public bool FlagDetail
        {
            get { return printer.FlagDetail; }
            set { printer.FlagDetail = value; }
        }
        public bool FlagPrintItemListByProductPrinter
        {
            get { return printer.FlagPrintItemListByProductPrinter; }
            set { printer.FlagPrintItemListByProductPrinter = value; }
        }
        public bool FlagPrintItemListByKitchenPrinter
        {
            get { return printer.FlagPrintItemListByKitchenPrinter; }
            set { printer.FlagPrintItemListByKitchenPrinter = value; }
        }
        public bool FlagPrintItemListByCustomerPrinter
        {
            get { return printer.FlagPrintItemListByCustomerPrinter; }
            set { printer.FlagPrintItemListByCustomerPrinter = value; }
        }
        public int PrintItemListByProductPrinterToSecondPrinter
        {
            get { return printer.PrintItemListByProductPrinterToSecondPrinter; }
            set { printer.PrintItemListByProductPrinterToSecondPrinter = value; }
        }
        public bool FlagKitchenMonitorEnable
        {
            get { return printer.FlagKitchenMonitorEnable; }
            set { printer.FlagKitchenMonitorEnable = value; }
        }
        public string KitchenMonitorAddress
        {
            get { return printer.KitchenMonitorAddress; }
            set { printer.KitchenMonitorAddress = value; }
        }
        public int KitchenMonitorPort
        {
            get { return printer.KitchenMonitorPort; }
            set { printer.KitchenMonitorPort = value; }
        }
        public bool FlagBeDeleted
        {
            get { return printer.FlagBeDeleted; }
            set { printer.FlagBeDeleted = value; }
        }
        public bool FlagSplitPrint
        {
            get { return printer.FlagSplitPrint; }
            set { printer.FlagSplitPrint = value; }
        }
        public string RestartPrintServiceFilePath
        {
            get { return printer.RestartPrintServiceFilePath; }
            set { printer.RestartPrintServiceFilePath = value; }
        }
        public int PrinterType
        {
            get { return printer.PrinterType; }
            set { printer.PrinterType = value; }
        }
        public int PrintMode
        {
            get { return printer.PrintMode; }
            set { printer.PrintMode = value; }
        }
        public int PagerSize
        {
            get { return printer.PagerSize; }
            set { printer.PagerSize = value; }
        }
        public string PhysicalPrinter
        {
            get { return printer.PhysicalPrinter; }
            set { printer.PhysicalPrinter = value; }
        }
        public string ReservePrinter
        {
            get { return printer.ReservePrinter; }
            set { printer.ReservePrinter = value; }
        }
        public bool FlagIncrease
        {
            get
            {
                return printer.FlagIncrease;
            }
            set
            {
                printer.FlagIncrease = value;
            }
        }
        public int PrintReceiptInterval
        {
            get { return printer.PrintReceiptInterval; }
            set { printer.PrintReceiptInterval = value; }
        }
        public bool FlagPrintComboLine
        {
            get
            {
                return printer.FlagPrintComboLine;
            }
            set
            {
                printer.FlagPrintComboLine = value;
            }
        }
       public bool FlagPrintKitchenList
        {
            get { return printer.FlagPrintKitchenList; }
            set { printer.FlagPrintKitchenList = value; }
        }
        public bool FlagPrintCustomerList
        {
            get { return printer.FlagPrintCustomerList; }
            set { printer.FlagPrintCustomerList = value; }
        }
        #endregion
    }
}
