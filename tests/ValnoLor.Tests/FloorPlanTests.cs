using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    // The floor plan (J18) as Program.Main opens it after the administrator's login.
    [Collection("POS")]
    public class FloorPlanTests
    {
        [Fact]
        public void ShowsTheSeededTablesAndStaysOpen()
        {
            BELVANIA.ValnoLor.frmValnoLor form = FloorPlan();
            Pump(1000);
            Assert.True(form.Visible);
            string[] tables = form.pnlFloorPlan.Controls.OfType<BELVANIA.ValnoLor.IntelliButton>()
                .Select(b => b.Tag as Table).Where(t => t != null).Select(t => t.Name).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "1", "2", "3", "4" }, tables);
        }

        // §9: an entry of the management panel runs through the panel's dispatch (DoFunc, as its button does)
        // (kaitaiauto toggles the setting KaiTaiAutoEnabled for this terminal and the console; twice, back).
        [Fact]
        public void TheManagementPanelRunsAnEntry()
        {
            using (var panel = new BELVANIA.ValnoLor.ManagePanel(FloorPlan()))
            {
                panel.Show();
                Pump(500);
                bool before = AppConfiguration.GetValue("KaiTaiAutoEnabled", false);
                Call(typeof(BELVANIA.ValnoLor.ManagePanel), panel, "DoFunc", "kaitaiauto");
                Assert.NotEqual(before, AppConfiguration.GetValue("KaiTaiAutoEnabled", false));
                Call(typeof(BELVANIA.ValnoLor.ManagePanel), panel, "DoFunc", "kaitaiauto");
                Assert.Equal(before, AppConfiguration.GetValue("KaiTaiAutoEnabled", false));
            }
        }
    }
}
