/*
 * An editor over the PriorityMessage table. The list box is bound to the rows not flagged deleted,
 * and each add or delete runs one statement on a freshly connected SqlServer and then reloads the
 * whole list from the database. Rows are never removed, only flagged. Both writes set
 * FlagSyncToServer to 0, the same value a new row gets.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Data;

namespace BELVANIA.Forms.Config
{
    /// <summary>
    /// The stock order messages (table PriorityMessage) that the POS's FrmPriority offers: the list,
    /// a new one added, the selected one marked deleted (FlagBeDeleted).
    /// </summary>
    public class FrmPriorityMessage : Form
    {
        private readonly ListBox lstMessages = new ListBox();
        private readonly TextBox txtMessage = new TextBox();
        private readonly Button btnAdd = new Button();
        private readonly Button btnDelete = new Button();
        private readonly Button btnClose = new Button();

        public FrmPriorityMessage()
        {
            this.Name = "FrmPriorityMessage";
            this.Text = Language.Get("PriorityMessage", "Priority Message");
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(420, 360);
            lstMessages.SetBounds(10, 10, 400, 260);
            // These names match the two columns of the query in LoadMessages, so SelectedValue is
            // the PriorityMessageID of the selected row.
            lstMessages.DisplayMember = "Message";
            lstMessages.ValueMember = "PriorityMessageID";
            txtMessage.SetBounds(10, 280, 400, 24);
            btnAdd.SetBounds(10, 315, 120, 32);
            btnDelete.SetBounds(150, 315, 120, 32);
            btnClose.SetBounds(290, 315, 120, 32);
            btnAdd.Text = Language.Get("Add", "Add");
            btnDelete.Text = Language.Get("Delete", "Delete");
            btnClose.Text = Language.Get("Close", "Close");
            btnAdd.Click += btnAdd_Click;
            btnDelete.Click += btnDelete_Click;
            btnClose.Click += delegate { DialogResult = DialogResult.Cancel; };
            this.CancelButton = btnClose;
            this.Controls.AddRange(new Control[] { lstMessages, txtMessage, btnAdd, btnDelete, btnClose });
            // Loading in the constructor fills the list before the form is first shown.
            LoadMessages();
        }

        /// <summary>
        /// Each statement gets its own SqlServer, connected with the application connection string.
        /// </summary>
        private SqlServer Sql()
        {
            SqlServer sql = new SqlServer();
            sql.IsConn(DatabaseHelper.GetDatabaseConnectionString());
            return sql;
        }

        private void LoadMessages()
        {
            // Assigning a new DataTable replaces the list's whole contents with the current
            // undeleted rows in ID order.
            lstMessages.DataSource = Sql().GetTable("Select [PriorityMessageID],[Message] From [dbo].[PriorityMessage] Where [FlagBeDeleted]=0 Order By PriorityMessageID");
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string message = txtMessage.Text.Trim();
            // Empty or whitespace-only text adds nothing and leaves the box as it is.
            if (message.Length == 0)
                return;
            SqlServer sql = Sql();
            sql.CmdText = "Insert Into [dbo].[PriorityMessage] ([Message],[FlagBeDeleted],[FlagSyncToServer]) Values (@Message,0,0)";
            // The message is passed as a parameter sized 500 instead of being joined into the SQL
            // text.
            sql.Param("@Message", message, 500);
            sql.Execute();
            txtMessage.Text = string.Empty;
            LoadMessages();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With nothing selected, for example when the list is empty, the click does nothing.
            if (lstMessages.SelectedValue == null)
                return;
            SqlServer sql = Sql();
            // This is a soft delete: the row stays in the table with FlagBeDeleted set to 1, which
            // is what drops it from the next LoadMessages.
            sql.CmdText = "Update [dbo].[PriorityMessage] Set [FlagBeDeleted]=1,[FlagSyncToServer]=0 Where [PriorityMessageID]=@ID";
            sql.Param("@ID", Convert.ToInt32(lstMessages.SelectedValue));
            sql.Execute();
            LoadMessages();
        }
    }
}
