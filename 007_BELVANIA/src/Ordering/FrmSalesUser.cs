/*
 * Lets the operator pick one user from a paged grid of name buttons. The constructors narrow
 * User.GetAll() to users flagged neither FlagBeDeleted nor FlagDeleted that also pass the caller's
 * filter, sorted by FullName. Load then builds a fixed 4 × 5 grid of 20 buttons, and ShowUsers
 * maps the current page onto them. Because users is filled in the constructor, it is ready before
 * Load first calls ShowUsers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms.POS
{
    /// <summary>
    /// Picks a user (sales person, server, order user) from the active users, a page of name buttons at a
    /// time; the touched one is SelectedUser and the dialog closes with OK. departmentID 0 lists every
    /// active user, another value the users of that department.
    /// </summary>
    public partial class FrmSalesUser : Form
    {
        private List<User> users = new List<User>();
        private List<Button> buttonList = new List<Button>();
        /// <summary>
        /// Zero-based page number. ShowUsers enables btnUp and btnDown only when a move stays
        /// within the list.
        /// </summary>
        private int pageIndex = 0;

        public FrmSalesUser(int departmentID)
            : this(Language.Get("SelectUser", "选择员工"), departmentID)
        {
        }

        /// <summary>
        /// The anonymous delegate captures departmentID, so a value of 0 lets every user through
        /// the filter.
        /// </summary>
        public FrmSalesUser(string title, int departmentID)
            : this(title, delegate(User u) { return departmentID == 0 || u.DepartmentID == departmentID; })
        {
        }

        protected FrmSalesUser(string title, Predicate<User> filter)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            lblTitle.Text = title;
            users = User.GetAll().FindAll(delegate(User u) { return !u.FlagBeDeleted && !u.FlagDeleted && filter(u); });
            // Uses a culture-aware compare, so the order follows the current culture's rules for
            // FullName.
            users.Sort(delegate(User a, User b) { return string.Compare(a.FullName, b.FullName, StringComparison.CurrentCulture); });
        }

        public User SelectedUser { get; private set; }

        private void FrmSalesUser_Load(object sender, EventArgs e)
        {
            int cols = 4, rows = 5, gap = 6;
            // Integer division: 622 / 4 − 6 = 149 wide and 400 / 5 − 6 = 74 high.
            int width = pnlUsers.Width / cols - gap;
            int height = pnlUsers.Height / rows - gap;
            for (int i = 0; i < rows * cols; i++)
            {
                Button b = new Button();
                b.Size = new Size(width, height);
                // For i = 6 this gives column 2 and row 1, so the button sits at x = 2 × 155 = 310
                // and y = 1 × 80 = 80.
                b.Location = new Point((i % cols) * (width + gap), (i / cols) * (height + gap));
                b.Font = new Font(this.Font.FontFamily, 14, FontStyle.Bold);
                b.BackColor = Color.Lavender;
                b.Click += new EventHandler(userButton_Click);
                App.DecorateButton(b);
                pnlUsers.Controls.Add(b);
                buttonList.Add(b);
            }
            ShowUsers();
        }

        private void ShowUsers()
        {
            for (int i = 0; i < buttonList.Count; i++)
            {
                // With 20 buttons, page 1 and i = 3 map to users[23].
                int index = pageIndex * buttonList.Count + i;
                buttonList[i].Visible = index < users.Count;
                buttonList[i].Tag = index < users.Count ? users[index] : null;
                // Doubles any "&" so the button shows it as text instead of treating it as a
                // mnemonic prefix.
                buttonList[i].Text = index < users.Count ? users[index].FullName.Replace("&", "&&") : string.Empty;
            }
            btnUp.Enabled = pageIndex > 0;
            // With 45 users, page 0 enables this button (20 < 45) and page 2 disables it (60 < 45
            // is false).
            btnDown.Enabled = (pageIndex + 1) * buttonList.Count < users.Count;
        }

        private void userButton_Click(object sender, EventArgs e)
        {
            User user = ((Button)sender).Tag as User;
            // Buttons past the end of the list carry a null Tag, so touching them does nothing.
            if (user == null) return;
            SelectedUser = user;
            // Setting DialogResult on a form shown modally closes it.
            DialogResult = DialogResult.OK;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            pageIndex--;
            ShowUsers();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            pageIndex++;
            ShowUsers();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
