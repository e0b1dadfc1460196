/*
 * One row of a report parameter form: a label with the parameter description, plus an input
 * control chosen from the parameter's ParameterType when the control loads. DateTime parameters
 * get a date picker with a computed default time, and DropDownList parameters get a combo box
 * filled by running DefaultValue as SQL on the local terminal. All other types get a text box, and
 * an @Userid parameter is filled with the user id and hidden. ValidateInput must succeed before
 * Parameter holds a SqlParameter built from the input, and ErrorInfo explains the last failure.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Data;

using BELVANIA.Business;
using BELVANIA.Properties;
using System.Data.SqlClient;

namespace BELVANIA.Forms
{
    public class ucParameterItem : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label lblParameterName;
        private System.ComponentModel.IContainer components = null;

        #region 其他
        /// <summary>
        /// The input control sits at (142, 3) and is 235 wide, to the right of the 136-wide label
        /// placed at x = 3.
        /// </summary>
        private readonly Point inputControlPosition = new Point(142, 3);
        private readonly int inputControlWidth = 235;
        #endregion

        private Control inputControl = null;
        private string _userid = string.Empty;
        private ucParameterItem()
        {
            InitializeComponent();
        }
        private ReportParameter _parameter = null;
        /// <summary>
        /// A null parameter throws an ApplicationException with a localized message.
        /// </summary>
        public ucParameterItem(ReportParameter parameter, string UserID)
            : this()
        {
            if (parameter != null)
                _parameter = parameter;
            else
                throw new ApplicationException(Language.Get("ReportParameterIsNull", Resources.ReportParameterIsNull));
            _userid = UserID;
        }

        private string errorInfo = string.Empty;
        /// <summary>
        /// Message from the most recent failed ValidateInput; a later successful call does not
        /// clear it.
        /// </summary>
        public string ErrorInfo
        {
            get
            {
                return errorInfo;
            }
        }

        private void ucParameterItem_Load(object sender, EventArgs e)
        {
            loadInputControl();
        }

        /// <summary>
        /// Runs on Load, so the input control does not exist before the control is loaded;
        /// ValidateInput depends on it.
        /// </summary>
        private void loadInputControl()
        {
            if (_parameter.ParameterType == "System.DateTime")
            {
                DateTimePicker dtp = new DateTimePicker();
                // An empty FormatString keeps the picker's default format.
                if (_parameter.FormatString != string.Empty)
                {
                    dtp.Format = DateTimePickerFormat.Custom;
                    dtp.CustomFormat = _parameter.FormatString;
                }
                DateTime d = DateTime.Today;
                if (_parameter.DefaultValue.Length > 0)
                {
                    try
                    {
                        int Hour = 0;
                        int Minute = 0;
                        int Second = 0;
                        // Same default-time rule as frmReport: "18" gives today at 18:00:00.
                        // Before 06:00, a description containing 开始 moves the time back one day;
                        // from 06:00 on, one containing 结束 uses the current time. Text that cannot
                        // be parsed leaves today at midnight.
                        string[] ts = _parameter.DefaultValue.Split(':', ' ', '：');
                        Hour = Convert.ToInt32(ts[0]);
                        if (ts.Length > 1)
                        {
                            Minute = Convert.ToInt32(ts[1]);
                            if (ts.Length > 2)
                            {
                                Second = Convert.ToInt32(ts[2]);
                            }
                        }
                        d = new DateTime(d.Year, d.Month, d.Day, Hour, Minute, Second);
                        if (DateTime.Now.Hour < 6)
                        {
                            if (_parameter.ParameterDesc.IndexOf("开始") >= 0)
                            {
                                //前一天
                                d = d.AddDays(-1);
                            }
                        }
                        else
                        {
                            if (_parameter.ParameterDesc.IndexOf("结束") >= 0)
                            {
                                //今天
                                d = DateTime.Now;
                            }
                        }
                    }
                    catch { }
                }
                dtp.Value = d;
                inputControl = dtp;
            }
            else if (_parameter.ParameterType.Equals("DropDownList", StringComparison.CurrentCultureIgnoreCase))
            {
                ComboBox cmb = new ComboBox();
                cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                try
                {
                    // DefaultValue holds the SQL for the list, and its result must have columns
                    // named DisplayMember and ValueMember. A query error shows its message and
                    // leaves the combo box unbound.
                    BELVANIA.Data.SqlServer sqlserver = new BELVANIA.Data.SqlServer();
                    sqlserver.ConnectionString = App.LocalTerminal.ConnectionString;
                    if (sqlserver.IsConn())
                    {
                        sqlserver.CmdText = _parameter.DefaultValue;
                        System.Data.DataTable dt = sqlserver.GetTable();
                        string err = sqlserver.Error;
                        if (err.Length > 0)
                        {
                            MessageBox.Show(err);
                        }
                        else
                        {
                            cmb.DataSource = dt;
                            cmb.DisplayMember = "DisplayMember";
                            cmb.ValueMember = "ValueMember";
                        }
                    }
                }
                catch (Exception xe)
                {
                    MessageBox.Show(xe.Message);
                }
                inputControl = cmb;
            }
            else
            {
                inputControl = new TextBox();
            }




            // The @Userid row is filled with the user id and hidden together with its label, so
            // ValidateInput finds text and sends it without the user seeing the row.
            if (_parameter.ParameterName.Equals("@Userid", StringComparison.CurrentCultureIgnoreCase))
            {
                inputControl.Text = _userid;
                lblParameterName.Text = _parameter.ParameterDesc + @":";
                inputControl.Visible = false;
                lblParameterName.Visible = false;
            }
            else
            {
                lblParameterName.Text = _parameter.ParameterDesc + @":";
            }            
            inputControl.Width = inputControlWidth;
            inputControl.Left = inputControlPosition.X;
            inputControl.Top = inputControlPosition.Y;

            this.Controls.Add(inputControl);
        }

        /// <summary>
        /// Null until ValidateInput succeeds; each successful call replaces it.
        /// </summary>
        private SqlParameter parameter = null;
        public SqlParameter Parameter
        {
            get
            {
                return parameter;
            }
        }

        /// <summary>
        /// Rejects blank text first, then builds a SqlParameter whose SqlDbType is parsed from the
        /// parameter's SqlDbType name. Dates come from the picker, drop-down values come from
        /// SelectedValue and strings come from the trimmed text, the last two with Size 50. Any
        /// other ParameterType is resolved with Type.GetType, and its static Parse(string) is
        /// called by reflection; for example, "System.Int32" with "42" gives 42. An unknown type
        /// name returns false with the type error, and any exception returns false with the generic
        /// read error.
        /// </summary>
        public bool ValidateInput()
        {
            if (inputControl.Text.Trim() == string.Empty)
            {              
                errorInfo = Language.Get("PleaseInputParameterValue", Resources.PleaseInputParameterValue);
                inputControl.Focus();
                return false;
            }
            
            try
            {               
                SqlDbType type = (SqlDbType)Enum.Parse(typeof(SqlDbType), _parameter.SqlDbType);
                parameter = new SqlParameter(_parameter.ParameterName, type);
                if (_parameter.ParameterType.Equals("System.DateTime", StringComparison.CurrentCultureIgnoreCase))
                {
                    parameter.Value = ((DateTimePicker)inputControl).Value;
                }
                else if (_parameter.ParameterType.Equals("DropDownList", StringComparison.CurrentCultureIgnoreCase))
                {
                    parameter.Size = 50;
                    parameter.Value = ((ComboBox)inputControl).SelectedValue;
                }
                else if (_parameter.ParameterType.Equals("System.String", StringComparison.CurrentCultureIgnoreCase))
                {
		    parameter.Size = 50;
                    parameter.Value = inputControl.Text.Trim();
                }
                else
                {
                    Type t = Type.GetType(_parameter.ParameterType, false);
                    if (t == null)
                    {                      
                        errorInfo = Language.Get("ParameterTypeError", Resources.ParameterTypeError);
                        inputControl.Focus();
                        return false;
                    }
                    MethodInfo info = t.GetMethod("Parse", new Type[] { typeof(String) });
                    parameter.Value = info.Invoke(null, new object[] { inputControl.Text.Trim() });
                }
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ex.Message;


                errorInfo = Language.Get("ErrorReadingParameterValue", Resources.ErrorReadingParameterValue);
                inputControl.Focus();
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblParameterName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lblParameterName
            //
            this.lblParameterName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblParameterName.Location = new System.Drawing.Point(3, 7);
            this.lblParameterName.Name = "lblParameterName";
            this.lblParameterName.Size = new System.Drawing.Size(136, 14);
            this.lblParameterName.TabIndex = 0;
            this.lblParameterName.Text = "Parameter Name:";
            this.lblParameterName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // ucParameterItem
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblParameterName);
            this.Font = new System.Drawing.Font("宋体", 10F);
            this.Name = "ucParameterItem";
            this.Size = new System.Drawing.Size(380, 28);
            this.Load += new System.EventHandler(this.ucParameterItem_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
