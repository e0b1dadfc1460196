/*
 * Holds the point-of-sale category and product layout switches and their page counts as a single,
 * lazily created instance. The first GetInstance call copies the values from AppConfiguration. The
 * property setters change only this in-memory copy, and nothing is written until Save copies the
 * values back.
 */
using BELVANIA.Business;
using System.Xml.Serialization;

namespace BELVANIA.Forms
{
    public class POSLayoutConfig
    {
        private static POSLayoutConfig instance;

        /// <summary>
        /// These defaults stay in effect for any value that load fails to read.
        /// </summary>
        private bool _enableCategoryLayout = true;

        private bool _enableProductLayout = true;

        private int _productLayoutPageCount = 3;

        private int _categoryLayoutPageCount = 3;

        #region Constructor
        private POSLayoutConfig() { }

        public static POSLayoutConfig GetInstance() {
            if (instance == null) {
                instance = new POSLayoutConfig();
                instance.load();
            }

            return instance;
        }

        private void load() {
            // The assignments run in order, and any exception is swallowed. Values read before a
            // failing one keep what was loaded, and the rest keep their defaults.
            try {
                _enableCategoryLayout = AppConfiguration.CustomCategoryLayout;
                _enableProductLayout = AppConfiguration.CustomProductLayout;
                // load and Save pair the product page count with CustomCategoryLayoutPageNum and
                // the category page count with CustomProductLayoutPageNum. Because both use the
                // same pairing, the values round-trip unchanged.
                _productLayoutPageCount = AppConfiguration.CustomCategoryLayoutPageNum;
                _categoryLayoutPageCount = AppConfiguration.CustomProductLayoutPageNum;
            }
            catch {
            }
        }

        /// <summary>
        /// There is no try block here, so an exception from AppConfiguration reaches the caller.
        /// </summary>
        public void Save() {
            AppConfiguration.CustomCategoryLayout = _enableCategoryLayout;
            AppConfiguration.CustomProductLayout = _enableProductLayout;
            AppConfiguration.CustomCategoryLayoutPageNum = _productLayoutPageCount;
            AppConfiguration.CustomProductLayoutPageNum = _categoryLayoutPageCount;
        }
        #endregion

        #region Properties
        public bool EnableCategoryLayout {
            get { return _enableCategoryLayout; }
            set { _enableCategoryLayout = value; }
        }

        public bool EnableProductLayout {
            get { return _enableProductLayout; }
            set { _enableProductLayout = value; }
        }

        public int ProductLayoutPageCount {
            get { return _productLayoutPageCount; }
            set { _productLayoutPageCount = value; }
        }

        public int CategoryLayoutPageCount {
            get { return _categoryLayoutPageCount; }
            set { _categoryLayoutPageCount = value; }
        }
        #endregion
    }
}
