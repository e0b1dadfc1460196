/*
 * Wraps a CostCentreInfo record as a business object whose properties read and write straight
 * through to that record, and loads cost centres through a shared static data-access object. The
 * static AllCostCentres list is filled from the data layer on its first read and then reused for
 * the life of the process, so later changes in storage are not seen through it. Equals,
 * GetHashCode and the == and != operators all compare by Id alone, so two wrappers with the same
 * Id count as equal even when their other fields differ.
 */
using System;
using System.Collections.Generic;

using BELVANIA.Data;

namespace BELVANIA.Business {
    /// <summary>
    /// Summary description for FP_CostCentre.
    /// </summary>
    /// 
    [Serializable()]
    public class CostCentre {
        #region AutoFields
        private static readonly CostCentreDAL dal = new CostCentreDAL();
        /// <summary>
        /// Filled lazily by AllCostCentres and left null until the first read; nothing in this
        /// class resets it.
        /// </summary>
        private static List<CostCentre> allCostCentres = null;
        private CostCentreInfo costCentre = null;

        /// <summary>
        /// Fixed cost-centre Ids; Table uses ToGo and Delivery to leave those centres out of its
        /// normal-table list.
        /// </summary>
        public const int ToGo = 1;
        public const int Delivery = 2;
        public const int DiningRoom = 3;
        public const int Lounge = 4;
        public const int Patio = 5;
        public const int Bar = 6;

        public CostCentre() {
            this.costCentre = new CostCentreInfo();
        }

        public CostCentre(CostCentreInfo costCentre) {
            this.costCentre = costCentre;
        }

        private CostCentreInfo getInfoObject() {
            return this.costCentre;
        }

        public int Id {
            get { return costCentre.Id; }
            set { costCentre.Id = value; }
        }

        public string Name {
            get { return costCentre.Name; }
            set { costCentre.Name = value; }
        }

        public int StoreID {
            get { return costCentre.StoreID; }
            set { costCentre.StoreID = value; }
        }
        #endregion

        /// <summary>
        /// 每次loading程序时获得所有的CostCentre。
        /// </summary>
        public static List<CostCentre> AllCostCentres {
            get {
                // If GetAll throws, the field stays null, so the next read tries the data layer
                // again.
                if (allCostCentres == null) allCostCentres = GetAll();
                return allCostCentres;
            }
        }

        #region Business Methods

        /// <summary>
        /// return the object that matching the id
        /// </summary>
        /// <param name="costcentreId"></param>
        /// <returns></returns>
        public static CostCentre Get(int costcentreId) {
            try {
                CostCentreInfo info = dal.GetCostCentre(costcentreId);

                return new CostCentre(info);

            } catch (Exception exc) {
                string msg = exc.Message;
                Utility.WriteErrorLog(msg, "CostCentre.Get");
                throw new ApplicationException("Application error:Can't obtain the Costcentre info.");
            }
        }

        /// <summary>
        /// return all objects in the collection
        /// </summary>
        /// <returns></returns>
        public static List<CostCentre> GetAll() {
            try {
                List<CostCentreInfo> lsData = dal.GetAllCostCentre();
                List<CostCentre> lsCostCentre = new List<CostCentre>();

                foreach (CostCentreInfo info in lsData)
                    lsCostCentre.Add(new CostCentre(info));

                return lsCostCentre;

            } catch (Exception exc) {
                string msg = exc.Message;
                Utility.WriteErrorLog(msg, "CostCentre.GetAll");
                throw new ApplicationException("Application error:Can't obtain the Costcentre info.");
            }
        }

        public override string ToString() {
            return this.Name;
        }
        #endregion

      public override bool Equals(object obj) {
         CostCentre objB = obj as CostCentre;
         if (objB == null) return false;
         return this.Id == objB.Id;
      }

      public override int GetHashCode() {
         // Returning the Id itself keeps hashing consistent with Equals, which also compares only
         // Id.
         return this.Id;
      }

      public static bool operator ==(CostCentre cc1, CostCentre cc2) {
         // Object.Equals is used for the null checks because writing cc1 == null here would call
         // this same operator again and recurse without end.
         bool a = Object.Equals(cc1, null);
         bool b = Object.Equals(cc2, null);
         if (a && b) return true;
         else if (a || b) return false;
         else {
            if (cc1.Id == cc2.Id) return true;
            else return false;
         }
      }

      public static bool operator !=(CostCentre cc1, CostCentre cc2) 
      {
          return !(cc1 == cc2);
      }

    }
}
