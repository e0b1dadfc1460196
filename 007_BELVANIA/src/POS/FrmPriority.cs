/*
 * Shows a picker of priority messages, read from the local terminal's PriorityMessage table and
 * laid out as a grid of buttons that narrows as the user types on the on-screen keyboard. Clicking
 * a button, or pressing the keyboard's OK, stores the text in SelectMessage and closes with OK;
 * the cancel button or the keyboard's close button closes with Cancel. The table is loaded once on
 * Load, and each text change rebuilds the buttons from that in-memory copy. Callers read
 * SelectMessage after ShowDialog returns OK.
 */
using System;
using System.Text;

namespace BELVANIA.POS
{
    public partial class FrmPriority : System.Windows.Forms.Form
    {
        public string SelectMessage
        {
            get { return _SelectMessage; }
        }
        /// <summary>
        /// Grid shape: each button is one seventh of the panel's width and one fifth of its height,
        /// so at the designer size of 741 by 248 a button is 105 by 49.
        /// </summary>
        private int RowCount = 5;
        private int ColCount = 7;
        private string _SelectMessage = string.Empty;
        /// <summary>
        /// Holds the loaded messages; it stays an empty table if no connection could be obtained.
        /// </summary>
        private System.Data.DataTable dt = new System.Data.DataTable();
        private string Keyword = string.Empty;

        public FrmPriority()
        {
            InitializeComponent();
            // The parameterless form shows no title, replacing the designer's text.
            lblTitle.Text = string.Empty;
        }
        public FrmPriority(string Title)
        {
            InitializeComponent();
            lblTitle.Text = Title;
        }

        private void FrmPriority_Load(object sender, EventArgs e)
        {
            // Handlers are attached on Load, before the data is read, and then the full list is
            // shown with an empty keyword.
            KeyBoard.KeyBoardType = 2;
            KeyBoard.TextChanged += new EventHandler(KeyBoard_TextChanged);
            KeyBoard.OKClick += new EventHandler(KeyBoard_OKClick);
            KeyBoard.CloseClick += new EventHandler(KeyBoard_CloseClick);
            GetSelectReason();
            DisplaySelectReason();
        }

        private void GetSelectReason()
        {
            BELVANIA.Data.SqlServer sqlServer = new BELVANIA.Data.SqlServer();
            System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get(BELVANIA.App.LocalTerminal.TerminalNumber, "AuditLog.GetSelectReason");
            if (connection != null)
            {
                sqlServer.Connection = connection;
                // Only messages not flagged as deleted are read, in id order, which is also the
                // order the buttons appear in.
                sqlServer.CmdText = "Select [Message] From [dbo].[PriorityMessage] Where [FlagBeDeleted]=0 Order By PriorityMessageID";
                dt = sqlServer.GetTable();
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void KeyBoard_TextChanged(object sender, EventArgs e)
        {
            // The sender's string form becomes the filter; an empty string shows every message.
            Keyword = sender.ToString();
            DisplaySelectReason();
        }

        private void KeyBoard_OKClick(object sender, EventArgs e)
        {
            // Typed text is accepted as the message even if it matches no button.
            _SelectMessage = KeyBoard.KeyValue;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void KeyBoard_CloseClick(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btn_Click(object sender, EventArgs e)
        {
            _SelectMessage = ((System.Windows.Forms.Control)sender).Text;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Escapes text for a DataTable.Select LIKE pattern: the wildcards * and % and both
        /// brackets are wrapped in brackets, and a single quote is doubled so it stays inside the
        /// quoted literal. For example, 50%'s becomes 50[%]''s.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']') sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'') sb.Append("''");
                else sb.Append(ch);
            }
            return sb.ToString();
        }

        private void DisplaySelectReason()
        {
            pnlList.Controls.Clear();
            System.Data.DataRow[] rows = null;
            if (string.IsNullOrEmpty(Keyword))
            {
                rows = dt.Select();
            }
            else
            {
                // Matches the keyword anywhere in the message.
                rows = dt.Select(string.Format("Message like '%{0}%'", EscapeLikeValue(Keyword)));
            }
            int col = 0;
            int left = 0;
            int top = 0;
            System.Drawing.Size buttonSize = new System.Drawing.Size(pnlList.Width / ColCount, pnlList.Height / RowCount);
            for (int i = 0; i < rows.Length; i++)
            {
                string message = rows[i][0].ToString();
                // Messages that start with @ are never shown. A leading # or @ is trimmed from the
                // button text, so #Rush shows as Rush and clicking it returns Rush.
                if (message.StartsWith("@"))
                {
                    continue;
                }
                System.Windows.Forms.Button btn = new System.Windows.Forms.Button();
                btn.Size = buttonSize;
                btn.Text = message.TrimStart('#', '@');
                btn.Location = new System.Drawing.Point(left, top);
                btn.Click += new EventHandler(btn_Click);
                pnlList.Controls.Add(btn);
                // Fills the grid left to right and wraps to a new row after ColCount buttons;
                // skipped messages do not take a cell.
                col++;
                if (col == ColCount)
                {
                    left = 0;
                    top += buttonSize.Height;
                    col = 0;
                }
                else
                {
                    left += buttonSize.Width;
                }
            }
        }
    }
}
