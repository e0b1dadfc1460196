/*
 * Wraps a SettlementTypeInfo record whose properties pass straight through to it. Static GetAll
 * and Get load records through one shared SettlementTypeDAL, and Update and AddNew write them
 * back. Image prefers the stored Img bytes and otherwise falls back to a bitmap file under the
 * application's Image\CheckOutButton folder, chosen by Id. Read failures are logged and rethrown
 * as ApplicationException, while Update and AddNew let DAL exceptions pass through unchanged.
 */
using System;
using System.Collections.Generic;

using BELVANIA.Data;
namespace BELVANIA.Business
{
    [Serializable]
    public class SettlementType
    {
        private static readonly SettlementTypeDAL dal = new SettlementTypeDAL();
        /// <summary>
        /// The record all properties read and write. The second constructor stores whatever it is
        /// given, null included.
        /// </summary>
        private SettlementTypeInfo settlementType = null;

        public SettlementType()
        {
            
            settlementType = new SettlementTypeInfo();
        }

        public SettlementType(SettlementTypeInfo settlementType)
        {
            this.settlementType = settlementType;
            LoadStatus();
        }

        private SettlementTypeInfo getInfoObject()
        {
            return settlementType;
        }

        public int Id
        {
            set { settlementType.SettlementTypeID = value; }
            get { return settlementType.SettlementTypeID; }
        }

        public string Name
        {
            set { settlementType.SettlementTypeName = value; }
            get { return settlementType.SettlementTypeName; }
        }

        public bool FlagPrintOnPaymentSummary
        {
            set { settlementType.FlagPrintOnPaymentSummary = value; }
            get { return settlementType.FlagPrintOnPaymentSummary; }
        }

        public bool FlagRoundChangAmount
        {
            set { settlementType.FlagRoundChangAmount = value; }
            get { return settlementType.FlagRoundChangAmount; }
        }

        public bool FlagOpenCashDraw
        {
            set { settlementType.FlagOpenCashDraw = value; }
            get { return settlementType.FlagOpenCashDraw; }
        }

        public bool Enabled
        {
            set { settlementType.Enabled = value; }
            get { return settlementType.Enabled; }
        }
        public bool FlagIncome
        {
            set { settlementType.FlagIncome = value; }
            get { return settlementType.FlagIncome; }
        }

        public bool FlagCalcPoints
        {
            set { settlementType.FlagCalcPoints = value; }
            get { return settlementType.FlagCalcPoints; }
        }

        public bool FlagSaleInfo
        {
            set { settlementType.FlagSaleInfo = value; }
            get { return settlementType.FlagSaleInfo; }
        }

        public byte[] Img
        {
            set { settlementType.Img = value; }
            get { return settlementType.Img; }
        }
        public int SortOrder
        {
            set { settlementType.SortOrder = value; }
            get { return settlementType.SortOrder; }
        }
        public int AccountID
        {
            set { settlementType.AccountID = value; }
            get { return settlementType.AccountID; }
        }
        /// <summary>
        /// Builds a new Image on every get, so the caller owns and should dispose each result.
        /// Stored bytes win. Without them, only Id below 16 looks for a file, named after the
        /// SettlementTypeEnum member for Id. An Id with no matching member uses the number itself,
        /// so Id 15 could map to 15.bmp. A missing file or a larger Id gives null.
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                if (Img == null || Img.Length == 0)
                {
                    if (Id < 16)
                    {
                        string path = string.Format("{0}\\Image\\CheckOutButton\\{1}.bmp", AppDomain.CurrentDomain.BaseDirectory, (SettlementTypeEnum)Id);                       
                        if (System.IO.File.Exists(path))
                        {
                            // Image.FromFile keeps the file locked until the returned image is
                            // disposed.
                            return System.Drawing.Image.FromFile(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return BELVANIA.Common.ImageHelper.BytesToImage(Img);
                }
            }
        }

        public void LoadStatus()
        {
        }


        
        /// <summary>
        /// Cond is handed to the DAL unchanged, so its format is whatever SettlementTypeDAL.GetAll
        /// expects.
        /// </summary>
        public static List<SettlementType> GetAll(string Cond)
        {
            try
            {
                List<SettlementTypeInfo> settlementTypeList = dal.GetAll(Cond);
                List<SettlementType> returnList = new List<SettlementType>();

                foreach (SettlementTypeInfo st in settlementTypeList)
                {
                    returnList.Add(new SettlementType(st));
                }
                return returnList;
            }
            catch (Exception ex)
            {
                string strex = ex.Message;
                Utility.WriteErrorLog(strex, "SettlementType.GetAll");
                throw new ApplicationException("Application error:Can't retrieve the settlement type info.");
            }
        }
        /// <summary>
        /// Returns null, not an exception, when the DAL finds no record for the id.
        /// </summary>
        public static SettlementType Get(int settlementTypeId)
        {
            try
            {
                SettlementTypeInfo st = dal.Get(settlementTypeId);
                if (st != null)
                    return new SettlementType(st);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string strex = ex.Message;
                Utility.WriteErrorLog(strex, "SettlementType.Get");
                throw new ApplicationException("Application error:Can't retrieve the settlement type info.");
            }
        }
        
        public static void Update(SettlementType st)
        {
            // Sends the wrapped record itself, so changes made through the properties are what
            // gets written.
            dal.Update(st.getInfoObject());
        }
        /// <summary>
        /// Copies the Id assigned by the insert back onto st so that later Update calls target the
        /// new row. If Insert returns null, the next line throws.
        /// </summary>
        public static void AddNew(SettlementType st)
        {
            SettlementTypeInfo sti =  dal.Insert(st.getInfoObject());
            st.Id = sti.SettlementTypeID;
        }

    }
}
