using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>
    /// The "other" group of frmConfig: one shared instance, loaded from AppConfiguration on the
    /// first GetInstance call, written back by Save (the keys the POS reads in App.cs).
    /// </summary>
    public class OtherConfig
    {
        private static OtherConfig instance;

        private bool _canAddItemAfterPrinted = true;

        private bool _tipsStatistical = false;

        private OtherConfig() { }

        public static OtherConfig GetInstance() {
            if (instance == null) {
                instance = new OtherConfig();
                instance._canAddItemAfterPrinted = AppConfiguration.GetValue("CanAddItemAfterPrinted", true);
                instance._tipsStatistical = AppConfiguration.GetValue("TipsStatistical", false);
            }

            return instance;
        }

        public void Save() {
            AppConfiguration.SetValue("CanAddItemAfterPrinted", _canAddItemAfterPrinted);
            AppConfiguration.SetValue("TipsStatistical", _tipsStatistical);
        }

        public bool CanAddItemAfterPrinted {
            get { return _canAddItemAfterPrinted; }
            set { _canAddItemAfterPrinted = value; }
        }

        public bool TipsStatistical {
            get { return _tipsStatistical; }
            set { _tipsStatistical = value; }
        }
    }
}
