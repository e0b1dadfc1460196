/*
 * Wraps one company record held in a CompanyDAO and exposes its fields as properties that read and
 * write straight through to that DAO, so Update and Insert persist whatever was last set. The same
 * class also serves as its own lookup service: GetAll and GetCurrentCompany make a fresh
 * CompanyDAO to run a query and wrap each returned DAO in a new Company through the private
 * constructor. The logo is stored as a byte array on the DAO and decoded into an Image only when
 * first read. Equality and hashing depend solely on the company ID.
 */
using System;
using System.Collections.Generic;

using BELVANIA.Data;
using System.Windows.Forms;
using System.Drawing;


namespace BELVANIA.Business
{
    public class Company
    {
        private void loadStatus()
        {
        }


        /// <summary>
        /// Cached decoded form of CompanyLogo; while it is null the Logo getter tries to decode the
        /// bytes again on every read.
        /// </summary>
        Image _logo = null;

        /// <summary>
        /// Holds the row data behind every property; a Company built by the public constructor
        /// starts with an empty DAO, while query results get the DAO that the query returned.
        /// </summary>
        private CompanyDAO _companyDAO = null;

        public Company()
        {
            _companyDAO = new CompanyDAO();
        }

        /// <summary>
        /// Used only for query results, so the wrapped DAO is the one the data layer filled rather
        /// than a new one.
        /// </summary>
        private Company(CompanyDAO companyDAO)
        {
            this._companyDAO = companyDAO;
            this.loadStatus();
        }
        #region Public Methods

        public List<Business.Company> GetAll()
        {
            return get(null);
        }

        /// <summary>
        /// Looks up the row whose CompanyID is 1 and returns null when no such row exists, because
        /// getOne returns null on no match.
        /// </summary>
        public Business.Company GetCurrentCompany()
        {
            return Get(1);

        }

        /// <summary>
        /// Builds a separate unsaved Company with its own new DAO and the given Id; nothing is
        /// written until Insert is called on the returned object.
        /// </summary>
        public Business.Company NewCompany(int id)
        {
            return new Company() { Id = id };
        }


        /// <summary>
        /// For companyID 5 the condition text becomes "[CompanyID] = '5'", which the DAO applies as
        /// its filter.
        /// </summary>
        private Business.Company Get(int companyID)
        {
            return this.getOne(String.Format("[CompanyID] = '{0}'", companyID));
        }

        public void Update()
        {
            update();
        }

        public Business.Company Insert()
        {
            return insert();
        }

        #endregion Public Methods
        public override string ToString()
        {
            return "Company ID:" + getIdValue().ToString();
        }

        #region Properties
        public int Id
        {
            get { return this._companyDAO.CompanyID; }
            set { this._companyDAO.CompanyID = value; }
        }

        public string CompanyCode
        {
            get { return this._companyDAO.CompanyCode; }
            set { this._companyDAO.CompanyCode = value; }
        }
        public string Name
        {
            get { return this._companyDAO.CompanyName; }
            set { this._companyDAO.CompanyName = value; }
        }
        /// <summary>
        /// The getter decodes lazily from CompanyLogo; the setter keeps the given image and sets
        /// the DAO's CompanyLogo to null, so afterwards the image lives only in _logo.
        /// </summary>
        public Image Logo
        {
            get
            {
                if (_logo == null)
                    _logo = getLogoImage();
                return this._logo;
            }
            set
            {
                _logo = value;
                CompanyLogo = null;
            }
        }

        /// <summary>
        /// Returns null for missing or zero-length bytes. The MemoryStream is left open because
        /// GDI+ needs the source stream of an Image made by FromStream to stay open while that
        /// image is in use.
        /// </summary>
        private Image getLogoImage()
        {
            if (CompanyLogo == null || CompanyLogo.Length == 0)
                return null;
            System.IO.MemoryStream ms = new System.IO.MemoryStream(CompanyLogo);
            Image image = System.Drawing.Image.FromStream(ms);
            return image;
        }

        /// <summary>
        /// Reads the whole file into a byte array sized from the file length, stores it on the DAO,
        /// then decodes it at once so Logo matches the new bytes; a missing file makes the
        /// FileStream constructor throw before anything changes.
        /// </summary>
        public void SetLogo(string logoFileName)
        {

            System.IO.FileStream fs = new System.IO.FileStream(logoFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            byte[] pictureByte = new byte[fs.Length];
            fs.Read(pictureByte, 0, (int)fs.Length);
            fs.Close();
            CompanyLogo = pictureByte;
            _logo = getLogoImage();
        }

        public void DelLogo()
        {
            _logo = null;
        }

        public byte[] CompanyLogo
        {
            get { return this._companyDAO.CompanyLogo; }
            set { this._companyDAO.CompanyLogo = value; }
        }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Two Company objects are equal when their Ids match, whatever their other fields hold;
        /// GetHashCode uses the same Id so the pair stays consistent for dictionaries and sets.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Company)
            {
                object objValue = getIdValue();
                return (((Business.Company)obj).getIdValue().Equals(objValue));
            }
            return false;
        }

        public override int GetHashCode()
        {
            object objValue = getIdValue();
            return objValue.GetHashCode();
        }

        /// <summary>
        /// Primary key value of this object. We only support single primary key for this object.
        /// </summary>
        /// <returns>Object</returns>
        private object getIdValue()
        {
            return Id;
        }

        /// <summary>
        /// A fresh CompanyDAO runs the query so this instance's own data is left untouched; GetAll
        /// passes a null condition through unchanged.
        /// </summary>
        private List<Company> get(string condition)
        {
            List<CompanyDAO> companyDAOs =
                new CompanyDAO().GetCompanyDAOs(condition);

            List<Company> companyList = new List<Company>();
            foreach (CompanyDAO companyDAO in companyDAOs)
            {
                companyList.Add(new Company(companyDAO));
            }
            return companyList;
        }

        /// <summary>
        /// Same as the one-argument form, but passes count on so the DAO can cap the number of
        /// rows.
        /// </summary>
        private List<Company> get(string condition, int count)
        {
            List<CompanyDAO> companyDAOs =
                new CompanyDAO().GetCompanyDAOs(condition, count);

            List<Company> companyList = new List<Company>();
            foreach (CompanyDAO companyDAO in companyDAOs)
            {
                companyList.Add(new Company(companyDAO));
            }
            return companyList;
        }

        /// <summary>
        /// Returns null rather than an empty Company when no row matches the condition.
        /// </summary>
        private Company getOne(string condition)
        {
            CompanyDAO companyDAO = new CompanyDAO().GetCompanyDAO(condition);

            if (companyDAO != null)
            {
                return new Company(companyDAO);
            }
            return null;
        }

        private void delete(string condition)
        {
            new CompanyDAO().Delete(condition);
        }

        /// <summary>
        /// Removes the row whose CompanyID equals this instance's current Id, using the same
        /// condition format as Get.
        /// </summary>
        private void delete()
        {
            delete(String.Format("[CompanyID] = '{0}'",
                    _companyDAO.CompanyID));
        }

        private Business.Company update()
        {
            _companyDAO.Update();
            return this;
        }

        /// <summary>
        /// Inserts only when no row with this Id exists yet; if one does, nothing is written, no
        /// error is raised and this instance is still returned.
        /// </summary>
        private Business.Company insert()
        {
            if (!new CompanyDAO().IsExist(String.Format("[CompanyID] = '{0}'",
                this.Id)))
                _companyDAO.Insert();
            return this;
        }
        #endregion Methods
    }
}
