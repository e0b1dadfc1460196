/*
 * A dialog on DetailDialog that opens with the given table button's current text and hands back
 * the trimmed new name through TableName. Accept refuses an empty name with a prompt, and applying
 * the name to the button is left to the caller.
 */
using System.Windows.Forms;
using BELVANIA.Forms;

namespace BELVANIA
{
    /// <summary>Asks the new name (number) of a table placed on the floor plan (TableName, at most 20 characters).</summary>
    public class frmTableNo : DetailDialog
    {
        private readonly TextBox txtTableName = new TextBox();

        public frmTableNo(IntelliButton table)
        {
            this.Name = "frmTableNo";
            this.Text = Language.Get("ResetObjectNo", "Reset Object No");
            txtTableName.MaxLength = 20;
            txtTableName.Text = table.Text;
            AddField("txtTableName", Language.Get("TableName", "Table Name"), txtTableName);
        }

        public string TableName
        {
            // Because the name is trimmed, whitespace-only input is refused and surrounding spaces
            // never reach the caller.
            get { return txtTableName.Text.Trim(); }
        }

        protected override bool Accept()
        {
            if (TableName.Length > 0) return true;
            App.Info(Language.Get("PleaseInputTheName", "Please input the name."));
            return false;
        }
    }
}
