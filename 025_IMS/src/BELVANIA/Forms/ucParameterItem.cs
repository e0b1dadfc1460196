/*
 * Builds one labelled input row for a report parameter and turns the user's entry into a
 * SqlParameter. The constructor stores the ReportParameter and user id. On Load, the control type
 * is chosen from ParameterType: a DateTimePicker, a ComboBox filled by running DefaultValue as
 * SQL, or a TextBox. The input control is then placed beside the label. ValidateInput reads that
 * control back and builds the value exposed through Parameter, or sets ErrorInfo on failure. It
 * depends on Load having run first, because inputControl stays null until then.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Business;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

namespace BELVANIA.Forms
{
    public class ucParameterItem : System.Windows.Forms.UserControl 
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// The label spans x 3 to 139, so the input starts at 142 and, being 235 wide, ends at 377,
        /// inside the 380-pixel-wide control.
        /// </summary>
        private readonly Point inputControlPosition = new Point(142,3);
        private readonly int inputControlWidth = 235;
        private Control inputControl=null;
        private string _userid=string.Empty;
        /// <summary>
        /// Never null after construction, because the public constructor throws on a null argument.
        /// </summary>
        private ReportParameter _parameter=null;
        private string errorInfo=string.Empty;
        /// <summary>
        /// 参数值
        /// </summary>
        private SqlParameter parameter=null;

        private ucParameterItem()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Rejects a null parameter with an ApplicationException so that later code can use
        /// _parameter without null checks.
        /// </summary>
        public ucParameterItem(BELVANIA.Business.ReportParameter parameter,string UserID):this()
        {
            if(parameter!=null)
                _parameter = parameter;
            else
                throw new System.ApplicationException(BELVANIA.Language.Get("ReportParameterIsNull","Report Parameter Is Null"));
            _userid = UserID;
        }
        /// <summary>
        /// 事件类
        /// </summary>
        public event EventHandler ComboBox_SelectedIndexChanged;
        public string ErrorInfo
        {
            get{ return errorInfo;}
        }
        private void ucParameterItem_Load(object sender, System.EventArgs e)
        {
            loadInputControl();
        }
        private void cb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ComboBox_SelectedIndexChanged != null)
            {
                ComboBox_SelectedIndexChanged(sender, e);
            }
        }
        /// <summary>
        /// Runs once from Load and leaves inputControl set in every path that does not throw,
        /// including the early return.
        /// </summary>
        private void loadInputControl()
        {
            // This check is an exact, case-sensitive match, while the DropDownList check below
            // ignores case.
            if(_parameter.ParameterType=="System.DateTime")
            {
                DateTimePicker dtPicker = new DateTimePicker();
                // An empty FormatString keeps the picker's default format.
                if(_parameter.FormatString!=string.Empty)
                {
                    dtPicker.Format = DateTimePickerFormat.Custom;
                    dtPicker.CustomFormat = _parameter.FormatString;
                }
                inputControl =dtPicker;
            }
            else if (_parameter.ParameterType.Equals("DropDownList", StringComparison.CurrentCultureIgnoreCase))
            {
                ComboBox cb = new ComboBox();
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                try
                {
                    string strConn="";
                    //检查数据库是否存在及是否可正常访问
                    if (!Language.IsExistsDataBase(out strConn))
                    {
                        // The return leaves the whole method, so the empty combo becomes
                        // inputControl but is not sized, placed or added, and the label keeps its
                        // designer text.
                        MessageBox.Show("Can not find the inv database.ConnString:" + strConn);
                        inputControl = cb;
                        return;
                    }


                    SqlConnection conn = new SqlConnection(strConn);
                    try
                    {
                        // For example, a ParameterName of "@Store" gives the combo the Name
                        // "Store". The handler is attached before the data is bound, so
                        // subscribers can be notified while the list is filled.
                        if (_parameter.FlagDefaultValue)
                        {
                            cb.Name = _parameter.ParameterName.Substring(1); 
                            cb.Tag = _parameter;
                            cb.SelectedIndexChanged += new System.EventHandler(this.cb_SelectedIndexChanged);
                        }
                        // DefaultValue holds the SQL for the list; if it contains "@", no query
                        // runs and the combo stays empty.
                        if (_parameter.DefaultValue.IndexOf("@") < 0)
                        {
                            SqlCommand cmd = conn.CreateCommand();
                            cmd.CommandText = _parameter.DefaultValue;
                            SqlDataAdapter da = new SqlDataAdapter();
                            da.SelectCommand = cmd;
                            DataSet ds = new DataSet();
                            conn.Open();
                            // The SqlDbType text is used here as a database name; when it is
                            // empty, the fixed IntelliInventory database is used.
                            if (_parameter.SqlDbType.Length > 0)
                            {
                                conn.ChangeDatabase(_parameter.SqlDbType);
                            }
                                
                            else
                            {
                                conn.ChangeDatabase("IntelliInventory");
                            }
                                
                            da.Fill(ds);
                            if (ds != null && ds.Tables.Count > 0)
                            {
                                DataTable dt = ds.Tables[0];
                                // The query's result must have columns named DisplayMember and
                                // ValueMember, or the binding cannot find them.
                                cb.DataSource = dt;
                                cb.DisplayMember = "DisplayMember";
                                cb.ValueMember = "ValueMember";
                                if (cb.Items.Count > 0)
                                {
                                    // Preselects the first row, so a filled list always has a
                                    // value before ValidateInput reads it.
                                    cb.SelectedIndex = 0;
                                }

                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        conn.Dispose();
                    }
                }
                catch (System.Exception exp)
                {
                    MessageBox.Show(exp.Message);
                }
                inputControl = cb;
            }
            else
            {
                inputControl = new TextBox();
            }

            // The @Userid parameter (matched ignoring case) is filled with the caller's user id
            // and hidden together with its label, so the user never edits it.
            if(_parameter.ParameterName.Equals("@Userid",StringComparison.CurrentCultureIgnoreCase))
            {
                inputControl.Text = _userid;
                this.lblParameterName.Text = _parameter.ParameterDesc+":";
                inputControl.Visible = false;
                this.lblParameterName.Visible = false;
            }
            else
            {
                this.lblParameterName.Text = _parameter.ParameterDesc+":";
            }
            inputControl.Width = inputControlWidth;
            inputControl.Left = inputControlPosition.X;
            inputControl.Top = inputControlPosition.Y;
            this.Controls.Add(inputControl);
        }
        public SqlParameter Parameter
        {
            get{ return parameter;}
        }

        /// <summary>
        /// Returns true after storing a new SqlParameter. On failure it sets ErrorInfo, focuses the
        /// input and returns false. Requires Load to have run.
        /// </summary>
        public bool ValidateInput()
        {
            // A whitespace-only entry counts as empty. A hidden @Userid row also fails here if the
            // user id was empty.
            if(inputControl.Text.Trim()==string.Empty)
            {
                errorInfo = Language.Get("PleaseInputParameterValue","Please Input Parameter Value");
                inputControl.Focus();
                return false;
            }
            else
            {
                try
                {
                    SqlDbType type;
                    if(_parameter.ParameterType.Equals("System.String",StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Enum.Parse matches SqlDbType names with case, so "NVarChar" works and a
                        // name that does not match throws into the catch below.
                        type = (SqlDbType)System.Enum.Parse(typeof(SqlDbType),_parameter.SqlDbType);
                        parameter = new SqlParameter(_parameter.ParameterName,type);
                        parameter.Value = inputControl.Text.Trim();
                    }
                    else if(_parameter.ParameterType.Equals("System.DateTime",StringComparison.CurrentCultureIgnoreCase))
                    {
                        type = (SqlDbType)System.Enum.Parse(typeof(SqlDbType),_parameter.SqlDbType);
                        parameter = new SqlParameter(_parameter.ParameterName,type);
                        // The date comes from the picker's Value, not its text, so FormatString
                        // does not affect the stored value.
                        parameter.Value =((DateTimePicker)inputControl).Value;
                    }
                        //classing for dropdownlist
                    else if (_parameter.ParameterType.Equals("DropDownList", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Goes through the (name, value) constructor, so the SqlDbType is inferred
                        // from the type of the selected value.
                        parameter = new SqlParameter(_parameter.ParameterName,((ComboBox)inputControl).SelectedValue);
                    }
                    else
                    {
                        // For example, "System.Int32" resolves and Int32.Parse("42") gives 42. An
                        // unknown type name returns null instead of throwing.
                        Type type2 = Type.GetType(_parameter.ParameterType,false);
                        if(type2==null)
                        {
                            errorInfo = Language.Get("ParameterTypeError","Parameter Type Error");
                            inputControl.Focus();
                            return false;
                        }
                        else
                        {
                            // A Type argument matches the (string, object) overload, so the Type
                            // is first stored as the value and replaced on the next line; the
                            // SqlDbType then follows the parsed value.
                            parameter = new SqlParameter(_parameter.ParameterName,type2);
                            // A type without a public static Parse(string) leaves m null, and the
                            // Invoke call then throws into the catch.
                            MethodInfo m = type2.GetMethod("Parse",new Type[]{typeof(string)});
                            parameter.Value = m.Invoke(null,new object[]{inputControl.Text.Trim()});
                        }
                    }
                    return true;
                }
                catch(Exception exp)
                {
                    errorInfo = exp.Message;
                    errorInfo = Language.Get("ErrorReadingParameterValue","Reading Parameter Value Error");
                    inputControl.Focus();
                    return false;
                }
            }
        }

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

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

        private System.Windows.Forms.Label lblParameterName;
    }
}
