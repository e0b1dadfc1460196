/*
 * Reads the ID request value as a long, using 0 when it is missing or not an integer, and emits a
 * script block that calls Pic(1, id).
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Velrebex
{
    public partial class CImg : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string nn = string.Format("{0}", Request["ID"]);
            if (nn.Length < 1)
            {
                nn = "0";
            }

            long id;
            if (!long.TryParse(nn, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
            {
                id = 0;
            }

            // Because id is a long, only digits and a sign reach the script; "12abc" gives
            // Pic(1,0).
            script.InnerHtml = string.Format(CultureInfo.InvariantCulture, "<script>Pic(1,{0});</script>",  id);
        }
    }
}
