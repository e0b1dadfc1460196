/*
 * Wraps rows from ReportDAL as ReportItem objects. Each static query method asks the shared DAL
 * for one set of ReportInfo rows, copies them into a new list of ReportItem, and turns any
 * exception into an ApplicationException with a fixed message. Each ReportItem holds one
 * ReportInfo value object and exposes its fields through pass-through properties, so every write
 * goes straight into that object. Report parameters are fetched on the first read of Parameters
 * through ReportParameter.Get, then cached for the life of the item.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    [Serializable()]
    public class ReportItem 
    {
        /// <summary>
        /// Load status
        /// </summary>
        public void LoadStatus()
        {
        }

        /// <summary>
        /// One DAL instance is shared by every static query method. Its result list is cleared and
        /// refilled on each call, so each method copies the rows into its own new list before
        /// returning.
        /// </summary>
        private static readonly ReportDAL dal = new ReportDAL();
        private static readonly ReportDAL dal1 = new ReportDAL();
        private static readonly ReportDAL dal2 = new ReportDAL();
        private static readonly ReportDAL dal3 = new ReportDAL();
        /// <summary>
        /// Get all report
        /// </summary>
        /// <returns>All report</returns>
        public static List<ReportItem> GetAllByRole()
        {
            try
            {
                List<ReportInfo> reportList = dal.GetAllByRole();
                // The new list keeps the DAL's order, PanelID then SortOrder. An empty row list
                // gives an empty list, not null.
                List<ReportItem> reportItemList = new List<ReportItem>();
                foreach (ReportInfo report in reportList)
                {
                    reportItemList.Add(new ReportItem(report));
                }
                return reportItemList;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;

                // Any exception that leaves the DAL reaches callers only as this fixed message.
                // The original exception is not attached as an inner exception.
                throw new ApplicationException("Application error:Can't obtain the report info.");
            }

        }

        /// <summary>
        /// Returns the reports whose Module is 'Sales', using the same copy-and-wrap steps as
        /// GetAllByRole. Unlike that method, the DAL query here has no FlagBeDeleted condition.
        /// </summary>
        public static List<ReportItem> GetAll()
        {
            try
            {
                List<ReportInfo> reportList = dal.GetAll();
                List<ReportItem> reportItemList = new List<ReportItem>();
                foreach (ReportInfo report in reportList)
                {
                    reportItemList.Add(new ReportItem(report));
                }
                return reportItemList;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;

                throw new ApplicationException("Application error:Can't obtain the report info.");
            }
        }

        /// <summary>
        /// Same pattern for Module 'Product', through ReportDAL.GetAllP.
        /// </summary>
        public static List<ReportItem> GetProductReports()
        {
            try
            {
                List<ReportInfo> reportList = dal.GetAllP();
                List<ReportItem> reportItemList = new List<ReportItem>();
                foreach (ReportInfo report in reportList)
                {
                    reportItemList.Add(new ReportItem(report));
                }
                return reportItemList;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;

                throw new ApplicationException("Application error:Can't obtain the report info.");
            }

        }




        /// <summary>
        /// Same pattern for Module 'HR', through ReportDAL.GetAllH.
        /// </summary>
        public static List<ReportItem> GetHRReports()
        {
            try
            {
                List<ReportInfo> reportList = dal.GetAllH();
                List<ReportItem> reportItemList = new List<ReportItem>();
                foreach (ReportInfo report in reportList)
                {
                    reportItemList.Add(new ReportItem(report));
                }
                return reportItemList;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;

                throw new ApplicationException("Application error:Can't obtain the report info.");
            }

        }

        /// <summary>
        /// Same pattern for Module 'Inventory', through ReportDAL.GetAllI.
        /// </summary>
        public static List<ReportItem> GetInventoryReports()
        {
            try
            {
                List<ReportInfo> reportList = dal.GetAllI();
                List<ReportItem> reportItemList = new List<ReportItem>();
                foreach (ReportInfo report in reportList)
                {
                    reportItemList.Add(new ReportItem(report));
                }
                return reportItemList;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;

                throw new ApplicationException("Application error:Can't obtain the report info.");
            }

        }



        #region Class Variables
        /// <summary>
        /// Cache behind Parameters. getParameters replaces it as a whole rather than changing its
        /// contents.
        /// </summary>
        private List<ReportParameter> _parameters = new List<ReportParameter>();
        /// <summary>
        /// Set once the parameters have loaded and never cleared in this class. Changing Id or
        /// other fields afterwards does not reload them.
        /// </summary>
        private bool paramsIsUpdated=false;
        /// <summary>
        /// Backing value object for every pass-through property, so it must be non-null before any
        /// of them is used. The default constructor ensures this by creating an empty ReportInfo.
        /// </summary>
        private ReportInfo report = null; // value object
        /// <summary>
        /// Database name a new item starts with, which can be changed through DataBase.
        /// </summary>
        private string _DataBase = "IntelliConsole";
        #endregion


        public string Userid=string.Empty;
        public List<ReportParameter> Parameters
        {
            get
            {
                // The first read loads the parameters and later reads return the cached list, even
                // when it came back empty.
                if (!paramsIsUpdated) getParameters();
                return _parameters;
            }
        }

        private void getParameters()
        {
            // The flag is set only after Get returns. If Get throws, paramsIsUpdated stays false
            // and the next read of Parameters tries again.
            _parameters = ReportParameter.Get(this);
            paramsIsUpdated=true;
        }

        public ReportItem()
        {
            report = new ReportInfo();
        }

        /// <summary>
        /// Keeps a reference to the given ReportInfo, so setters on this item also change the
        /// caller's object. Passing null makes every property accessor throw.
        /// </summary>
        public ReportItem(ReportInfo report)
        {
            this.report = report;
            LoadStatus();
        }

        public string DataBase
        {
            set
            {
                _DataBase = value;
            }

            get
            {
                return _DataBase;
            }
        }
        private ReportInfo getInfoObject()
        {
            return report;
        }


        /// <summary>
        /// Id and the properties below read and write the ReportInfo value object directly, with no
        /// validation.
        /// </summary>
        public int Id
        {
            get
            {
                return report.Id;
            }
            set
            {
                report.Id = value;
            }
        }

        public string Name
        {
            get
            {
                return report.Name;
            }
            set
            {
                report.Name = value;
            }
        }

        public string Description
        {
            get
            {
                return report.Description;
            }
            set
            {
                report.Description = value;
            }
        }

        public string ReportFileName
        {
            get
            {
                return report.ReportFileName;
            }
            set
            {
                report.ReportFileName = value;
            }
        }
        public string Module
        {
            get
            {
                return report.Module;
            }
            set
            {
                report.Module = value;
            }
        }

        public int SortOrder
        {
            get
            {
                return report.SortOrder;
            }
            set
            {
                report.SortOrder = value;
            }
        }

        public int PanelID
        {
            get
            {
                return report.PanelID;
            }
            set
            {
                report.PanelID = value;
            }
        }
    }
}
