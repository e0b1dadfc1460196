/*
 * Wraps one OptionCategoryDAO and exposes its columns as properties. The query methods turn each
 * lookup into a WHERE clause string for the DAO and wrap every returned DAO in a new instance.
 * Delete is a soft delete that sets FlagBeDeleted and saves through the update path, while Insert
 * writes the DAO and then reads its ID back. Equality and hashing use OptionCategoryID alone.
 */
using System;
using System.Collections.Generic;
using BELVANIA.ConnectionPool;
using BELVANIA.Data;

namespace BELVANIA.Business
{
	/// <summary>
	/// Summary description for OptionCategory.
	/// </summary>
	public class OptionCategory
	{
		#region Object Context and Status Mangent

		private void loadStatus()
		{
            
        }

		#endregion

		#region Query Map Interface

		public List<OptionCategory> GetAll()
		{
			// No condition is passed and none is added here, so the DAO alone decides whether
			// deleted rows come back.
			return get(null);
		}

        public OptionCategory Get(int optionCategoryID)
		{
            // The id is written between quotes in the clause. An int cannot contain a quote, so no
            // escaping is done.
            return getOne(String.Format("[OptionCategoryID] = '{0}'", optionCategoryID));
		}
		
		public OptionCategory GetByName(string optionCategoryName)
		{
			// A null name becomes empty, and each single quote is doubled so it stays inside the
			// quoted literal. For example, Kid's becomes [OptionCategoryName] = 'Kid''s'.
			return getOne(String.Format("[OptionCategoryName] = '{0}'", (optionCategoryName ?? string.Empty).Replace("'", "''")));
		}

		#endregion

		#region Command Map Interface

		public void Delete()
		{
			delete();
		}

		#endregion

		#region Update Map Interface

		public void Update()
		{
			update();
        }

        #endregion

        #region Insert Map Interface

        public void Insert()
        {
            // insert() returns this instance, so the assignment re-reads the OptionCategoryID that
            // _optionCategoryDAO holds once its Insert has run.
            OptionCategoryID = insert().OptionCategoryID;
        }
        #endregion

        #region Data Access Layer Fields

        private OptionCategoryDAO _optionCategoryDAO = null;

        #endregion

        #region Constructor Sections

        public OptionCategory()
        {
            _optionCategoryDAO = new OptionCategoryDAO();
        }
        /// <summary>
        /// Used by the query helpers to wrap a DAO that is already filled from the database.
        /// </summary>
        private OptionCategory(OptionCategoryDAO optionCategoryDAO)
        {
            _optionCategoryDAO = optionCategoryDAO;
            loadStatus();
        }
		#endregion
 
		#region Factory Method

		/// <summary>
		/// Returns a new, empty category backed by a fresh DAO. The instance it is called on plays
		/// no part.
		/// </summary>
		public OptionCategory NewOptionCategory()
		{
			OptionCategory optionCategory = new OptionCategory();
			return optionCategory;
		}

		#endregion
        #region Properties

        /// <summary>
        /// For information expose...
        /// </summary>
        public int OptionCategoryID
        {
            get { return _optionCategoryDAO.OptionCategoryID; }
            set { _optionCategoryDAO.OptionCategoryID = value; }
        }
        
        public int SortOrder
        {
            get { return _optionCategoryDAO.SortOrder; }
            set { _optionCategoryDAO.SortOrder = value; }
        }
        public int FlagisInstruction
        {
            get { return _optionCategoryDAO.FlagisInstruction; }
            set { _optionCategoryDAO.FlagisInstruction = value; }
        }
        public bool FlagUseInstruction
        {
            get { return _optionCategoryDAO.FlagUseInstruction; }
            set { _optionCategoryDAO.FlagUseInstruction = value; }
        }
        public int PriceNumber
        {
            get { return _optionCategoryDAO.PriceNumber; }
            set { _optionCategoryDAO.PriceNumber = value; }
        }
        public string OptionCategoryName
        {
            get { return _optionCategoryDAO.OptionCategoryName; }
            set { _optionCategoryDAO.OptionCategoryName = value; }
        }
        public bool FlagBeDeleted
        {
            get { return _optionCategoryDAO.FlagBeDeleted; }
            set { _optionCategoryDAO.FlagBeDeleted = value; }
        }

        #endregion
        #region Functions
        public override bool Equals(object obj)
		{
			// Two categories with the same OptionCategoryID are equal even if their other fields
			// differ. The boxed int id also supplies the hash.
			if (obj is OptionCategory)
			{
				object id = getIdValue();
				return ((OptionCategory)obj).getIdValue().Equals(id);
			}
			return false;
		}
		public override int GetHashCode()
		{
			object id = getIdValue();
			return id.GetHashCode();
		}
		private object getIdValue()
		{
            return OptionCategoryID;
		}
        #endregion
        #region Paticular Operator Interface

        private List<OptionCategory> get(string condition)
		{			
			List<OptionCategoryDAO> optionCategorys = 
				new OptionCategoryDAO().GetOptionCategoryDAOs(condition);
			List<OptionCategory> optionCategories = new List<OptionCategory>();
			foreach(OptionCategoryDAO optionCategory in optionCategorys)
			{
				optionCategories.Add(new OptionCategory(optionCategory));
			}
			return optionCategories;
		}
        /// <param name="condition">where condition</param>
        /// <param name="count">The current count of OptionCategory have already obtained.</param>
        private List<OptionCategory> get(string condition, int count)
        {
            List<OptionCategoryDAO> optionCategorys = 
                new OptionCategoryDAO().GetOptionCategoryDAOs(condition, count);
            List<OptionCategory> optionCategories = new List<OptionCategory>();
            foreach (OptionCategoryDAO optionCategory in optionCategorys)
            {
                optionCategories.Add(new OptionCategory(optionCategory));
            }
            return optionCategories;
        }

        /// <summary>
        /// Returns null when the DAO finds no row for the condition.
        /// </summary>
        private OptionCategory getOne(string condition)
		{
			OptionCategoryDAO optionCategoryDAO =
				new OptionCategoryDAO().GetOptionCategoryDAO(condition);
			if (optionCategoryDAO != null)
				return new OptionCategory(optionCategoryDAO);
			else
				return null;
		}

		private void delete()
		{
            // The row is only flagged, not removed, and the change is written through the normal
            // update path.
            FlagBeDeleted = true;
            update();
		}
		private OptionCategory update()
		{
            _optionCategoryDAO.Update();
			return this;
		}
		private OptionCategory insert()
		{
            _optionCategoryDAO.Insert();
			return this;
		}

        #endregion

        /// <summary>
        /// return info
        /// </summary>
        public override string ToString()
        {
            return "OptionCategory ID:" + getIdValue().ToString();
        }
	}
}
