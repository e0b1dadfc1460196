/*
 * Wraps one staging-table publish-status row (a StgTablePublishStatuInfo) and moves it to and from
 * storage through StgTablePublishStatuDAL. Reads pass a condition string to the DAL and wrap each
 * returned Info object in an instance through the private constructor. Writes pass the wrapped
 * Info object back to the DAL. Two instances count as the same when their TableName matches, and
 * ToString shows it. Every DAL call that fails is logged with only its message and then replaced
 * by an ApplicationException with a fixed text.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Data;
namespace BELVANIA.Business
{
    [Serializable]
    public class StgTablePublishStatu
    {
        #region Private Members
        /// <summary>
        /// Backing record that every property reads and writes directly. The public constructor
        /// starts it empty; the private one adopts a row returned by the DAL without copying it, so
        /// edits go straight to that object.
        /// </summary>
        private StgTablePublishStatuInfo stgTablePublishStatu = null;
        /// <summary>
        /// Only the FlagDefaultPushStatus setter sets this, and only when the value actually
        /// changes; edits to TableName or FlagPushStatus leave it false. Update() clears it after a
        /// successful write.
        /// </summary>
        private bool dataChanged = false;

        #endregion

        #region Constructors And Destructor
        public StgTablePublishStatu()
        {
            stgTablePublishStatu = new StgTablePublishStatuInfo();
        }

        /// <summary>
        /// Used by every read path and by insert() to wrap a DAL row; the instance keeps a
        /// reference to the given Info object.
        /// </summary>
        private StgTablePublishStatu(StgTablePublishStatuInfo stgTablePublishStatu)
        {
            this.stgTablePublishStatu = stgTablePublishStatu;

            LoadStatus();

        }

        private StgTablePublishStatuInfo getInfoObject()
        {
            return stgTablePublishStatu;

        }

        #endregion

        #region StgTablePublishStatu Properties
        public string TableName
        {
            set
            {
                stgTablePublishStatu.TableName = value;

            }
            get
            {
                return stgTablePublishStatu.TableName;
            }
        }
        public bool FlagDefaultPushStatus
        {
            set
            {
                // Comparing first keeps DataChanged false when the current value is assigned
                // again, e.g. setting true on a row that is already true.
                if (stgTablePublishStatu.FlagDefaultPushStatus != value)
                {
                    stgTablePublishStatu.FlagDefaultPushStatus = value;
                    dataChanged = true;
                }
            }
            get
            {
                return stgTablePublishStatu.FlagDefaultPushStatus;
            }
        }
        public bool FlagPushStatus
        {
            set
            {
                stgTablePublishStatu.FlagPushStatus = value;

            }
            get
            {
                return stgTablePublishStatu.FlagPushStatus;
            }
        }

        #endregion

        #region Private Methods and Functions

        /// <summary>
        ///  get  stgTablePublishStatuResultSet bye the condition
        /// </summary>
        /// <param name="condition">query condition</param>
        /// <returns></returns>

        private static List<StgTablePublishStatu> get(string condition)
        {
            List<StgTablePublishStatu> ret;
            try
            {
                // A null condition, as passed by GetAll, goes to the DAL unchanged. Any failure,
                // including one while wrapping rows, is logged and rethrown as an
                // ApplicationException that does not carry the original exception.
                List<StgTablePublishStatuInfo> all = StgTablePublishStatuDAL.GetStgTablePublishStatuInfos(condition);
                ret = new List<StgTablePublishStatu>();

                foreach (StgTablePublishStatuInfo item in all)
                {
                    ret.Add(new StgTablePublishStatu(item));
                }
                return ret;
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "StgTablePublishStatu");
                throw new System.ApplicationException("Application error:Can't obtain the stgTablePublishStatu info.");
            }
        }



        private static List<StgTablePublishStatu> get(string condition, int count)
        {
            List<StgTablePublishStatu> ret;
            try
            {
                // Same flow as get(condition), but count is also handed to the DAL along with the
                // condition.
                List<StgTablePublishStatuInfo> all = StgTablePublishStatuDAL.GetStgTablePublishStatuInfos(condition, count);
                ret = new List<StgTablePublishStatu>();

                foreach (StgTablePublishStatuInfo item in all)
                {
                    ret.Add(new StgTablePublishStatu(item));
                }
                return ret;
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "StgTablePublishStatu");
                throw new System.ApplicationException("Application error:Can't obtain the stgTablePublishStatu info.");
            }
        }

        /// <summary>
        /// get StgTablePublishStatusResult  by the condition
        /// </summary>
        /// <param name="condition">query condition</param>
        /// <returns></returns>
        private static StgTablePublishStatu getOne(string condition)
        {
            try
            {
                StgTablePublishStatuInfo stgTablePublishStatu = StgTablePublishStatuDAL.GetStgTablePublishStatuInfo(condition);
                // When the DAL finds no row this returns null instead of throwing, so callers of
                // Get must check the result.
                if (stgTablePublishStatu != null)
                    return new StgTablePublishStatu(stgTablePublishStatu);
                else
                    return null;
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "StgTablePublishStatu");
                throw new System.ApplicationException("Application error:Can't obtain the stgTablePublishStatu info.");
            }

        }
        /// <summary>
        /// delete stgTablePublishStatu's info which fulfil with the condition
        /// </summary>
        /// <param name="condition"></param>
        private static void delete(string condition)
        {
            try
            {
                StgTablePublishStatuDAL.Delete(condition);
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "StgTablePublishStatu");
                throw new System.ApplicationException("Application error:Can't delete the stgTablePublishStatu info.");
            }

        }


        private void update()
        {
            try
            {
                // Writes the current Info object as it is; dataChanged is not consulted, so
                // unchanged rows are written too.
                StgTablePublishStatuDAL.Update(this.getInfoObject());
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "StgTablePublishStatu");
                throw new System.ApplicationException("Application error:Can't update the stgTablePublishStatu info.");
            }

        }

        private StgTablePublishStatu insert()
        {
            try
            {
                // The DAL returns an Info object for the inserted row, and a new wrapper is built
                // around it. The caller's instance is not replaced, and its DataChanged flag is
                // left as it was.
                StgTablePublishStatuInfo stgTablePublishStatu = StgTablePublishStatuDAL.Insert(this.getInfoObject());
                return new StgTablePublishStatu(stgTablePublishStatu);
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "StgTablePublishStatu");
                throw new System.ApplicationException("Application error:Can't update the stgTablePublishStatu info.");
            }


        }

        #endregion

        #region Override Functions
        public override bool Equals(object obj)
        {
            // Any object that is not a StgTablePublishStatu gives false. If the other instance has
            // a null TableName, calling Equals on it throws NullReferenceException.
            if (obj is StgTablePublishStatu)
            {
                object idValue = this.getIdValue();
                return ((StgTablePublishStatu)obj).getIdValue().Equals(idValue);

            }
            else
                return false;


        }

        public override int GetHashCode()
        {
            // Hashes TableName so it agrees with Equals. A null TableName throws here, so an
            // instance without a name cannot be used as a hash key.
            object idValue = getIdValue();
            return idValue.GetHashCode();

        }

        private object getIdValue()
        {
            return this.TableName;

        }
        public override string ToString()
        {
            return this.getIdValue().ToString();
        }

        #endregion

        #region Public Methods and Functions

        public static StgTablePublishStatu NewStgTablePublishStatu()
        {
            StgTablePublishStatu stgTablePublishStatu = new StgTablePublishStatu();

            return stgTablePublishStatu;
        }
        #endregion

        #region StgTablePublishStatu Static Funtions
        private void LoadStatus()
        {

        }




        /// <summary>
        /// get  stgTablePublishStatu records.
        /// </summary>
        /// <returns></returns>
        public static List<StgTablePublishStatu> GetAll()
        {
            return get(null);
        }
        public static StgTablePublishStatu Get(string tableName)
        {
            // Single quotes are doubled before the name is embedded, so O'Brien becomes
            // [TableName] = 'O''Brien'. A null name formats as an empty quoted value.
            return getOne(string.Format("[TableName] = '{0}'", tableName == null ? null : tableName.Replace("'", "''")));


        }

        public StgTablePublishStatu Update()
        {
            this.update();
            // Reached only after update() returns; if the write throws, the exception propagates
            // and the flag stays set.
            dataChanged = false; 
            return this;
        }

        public static StgTablePublishStatu Update(StgTablePublishStatu stgTablePublishStatu)
        {
            // Delegates to the instance method, so dataChanged is reset the same way. A null
            // argument throws NullReferenceException.
            stgTablePublishStatu.Update();
            return stgTablePublishStatu;
        }




        public StgTablePublishStatu Insert()
        {
            // Returns the new wrapper built by insert(), not this instance.
            return this.insert();
        }
        public static StgTablePublishStatu Insert(StgTablePublishStatu stgTablePublishStatu)
        {
            return stgTablePublishStatu.Insert();

        }
        #endregion

        public bool DataChanged
        {
            get
            {
                return dataChanged;
            }
        }
    }
}
