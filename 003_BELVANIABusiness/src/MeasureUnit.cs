using System;
using System.Collections.Generic;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    /// <summary>
    /// Wrapper class for sql data access <code>MeasureUnitDAL</code>.
    /// </summary>
    [Serializable]
    public class MeasureUnit
    {
        /// <summary>
        /// Load the info in the class.
        /// </summary>
        public void LoadStatus()
        {

        }

        #region Public method
        #region static method
        /// <summary>
        /// Get all MeasureUnit information.
        /// </summary>
        /// <returns>List of MeasureUnit</returns>
        public List<MeasureUnit> GetAll()
        {
            try
            {
                List<MeasureUnitInfo> MeasureUnit = dal.GetAllMeasureUnit();
                List<MeasureUnit> Units = new List<MeasureUnit>();
                foreach (MeasureUnitInfo unit in MeasureUnit)
                {
                    Units.Add(new MeasureUnit(unit));
                }
                return Units;
            }

            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "MC");
                throw new ApplicationException("Application error:Can't obtain the product unit info.");
            }
        }

        #endregion
        #region dynamic method
        /// <summary>
        /// Add an new record correspond to the current info being store in the class.
        /// </summary>
        public void AddNew(MeasureUnit Unit)
        {
            // Saves the argument's info, not this instance's; any value returned by the DAL is
            // ignored. Errors are not wrapped and reach the caller as thrown.
            MeasureUnitDAL.Insert(Unit.getInfoObject());
        }
        /// <summary>
        /// Update a record correspond to the current info being store in the class.
        /// </summary>
        public void Update(MeasureUnit Unit)
        {
            // Like AddNew, acts on the argument's info and lets DAL exceptions propagate
            // unchanged.
            MeasureUnitDAL.Update(Unit.getInfoObject());
        }

        #endregion
        #endregion

        #region Information Object
        private readonly MeasureUnitDAL dal = new MeasureUnitDAL();
        private MeasureUnitInfo measureUnit = null;
        public MeasureUnit()
        {
            measureUnit = new MeasureUnitInfo();
        }
        /// <summary>
        /// Uses the given info object as is, so later property changes write into that same
        /// instance.
        /// </summary>
        public MeasureUnit(MeasureUnitInfo measureUnit)
        {
            this.measureUnit = measureUnit;
            LoadStatus();
        }
        private MeasureUnitInfo getInfoObject()
        {
            return measureUnit;
        }
        #endregion

        #region Op
        #region Exposed Properties

        public int Id
        {
            get { return measureUnit.MeasureUnitID; }
            set { measureUnit.MeasureUnitID = value; }
        }

        public string Name
        {
            get { return measureUnit.MeasureUnitName; }
            set { measureUnit.MeasureUnitName = value; }
        }

        #endregion
        #endregion

        #region Override
        /// <summary>
        /// Returns Name directly, which is null when no name was set.
        /// </summary>
        public override string ToString()
        { return Name; }

        #endregion
    }
}
