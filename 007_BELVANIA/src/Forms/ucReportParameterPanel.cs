/*
 * Builds one ucParameterItem per report parameter, laid out two per row above the view button.
 * Clicking the button validates every parameter control and collects their SqlParameters. Only if
 * all of them pass does it publish the array through Parameters and raise ViewButtonClick, so
 * handlers can read Parameters inside the event.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>
    /// 报表参数面板
    /// </summary>
    public partial class ucReportParameterPanel : UserControl
    {
        #region 变量定义
        private ReportItem _report = null;
        /// <summary>
        /// Cleared and refilled on each validation; copied into parameters only when every input
        /// passes.
        /// </summary>
        private List<SqlParameter> _parameters = new List<SqlParameter>();
        /// <summary>
        /// Null until the first successful view click; a failed click keeps the previous array.
        /// </summary>
        private SqlParameter[] parameters;
        #endregion

        /// <summary>
        /// 点击[显示]按钮之后激发的事件
        /// </summary>
        public event EventHandler ViewButtonClick = null;

        #region 类构造函数
        /// <summary>
        /// 无参数构造函数，禁止使用
        /// </summary>
        private ucReportParameterPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 有参数构造函数
        /// </summary>
        /// <param name="report">报表对象</param>
        public ucReportParameterPanel(ReportItem report)
            : this()
        {
            _report = report;
            initParameterControl(_report);
        }
        #endregion

        #region 方法定义
        /// <summary>
        /// 动态生成参数控件
        /// </summary>
        /// <param name="report">报表项</param>
        private void initParameterControl(ReportItem report)
        {
            int pCnt = report.Parameters.Count;

            // With no parameters the panel keeps its designed height and holds only the button.
            if (pCnt == 0) return; //不需要初始化控件

            ucParameterItem[] pCtrls = new ucParameterItem[pCnt];

            //初始化参数输入控件
            for (int i = 0; i < pCnt; i++)
            {
                pCtrls[i] = new ucParameterItem(report.Parameters[i], report.Userid);
            }

            // All cells take the first control's size for spacing and row height.
            int width = pCtrls[0].Width;
            int height = pCtrls[0].Height;

            //加高父面板
            int addHeight = (pCnt - 1) / 2 * height;
            // The panel grows by one row for each row beyond the first: 5 parameters need 3 rows,
            // so (5-1)/2*height adds 2 rows, while 1 or 2 parameters add nothing.
            this.Height = this.Height + addHeight;

            //摆放参数输入控件
            for (int i = 0; i < pCnt; i++)
            {
                int left = 0;

                // Even indexes go in the left column and odd ones in the right, so i=3 lands at
                // left=width, top=height.
                if (i % 2 == 0)
                    left = 0;
                else
                    left = width;

                int top = (i / 2) * height;

                pCtrls[i].Left = left;
                pCtrls[i].Top = top;
                this.Controls.Add(pCtrls[i]);
            }
        }

        /// <summary>
        /// 校验用户输入
        /// </summary>
        /// <returns>true or false</returns>
        private bool validateInput()
        {
            _parameters.Clear();//清空列表

            // Scans in the order of the Controls collection; the first control that fails shows
            // its ErrorInfo and stops the scan, leaving _parameters partly filled.
            foreach (Control crl in this.Controls)//查找参数输入控件
            {
                ucParameterItem pCtrl = (crl as ucParameterItem);

                if (pCtrl != null)
                {
                    if (pCtrl.ValidateInput())
                    {
                        _parameters.Add(pCtrl.Parameter);
                    }
                    else
                    {
                        MessageBox.Show(pCtrl.ErrorInfo);
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region 外部属性
        /// <summary>
        /// 取得参数数组
        /// </summary>
        public SqlParameter[] Parameters
        {
            get {
                return this.parameters;
            }
        }
        #endregion

        #region 事件响应，包括"显示"按钮的事件响应
        /// <summary>
        /// 点击"显示"按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnViewReport_Click(object sender, EventArgs e)
        {
            if (validateInput()) //检查用户输入
            {
                parameters = _parameters.ToArray();
                // Raised only after the array has been published, so Parameters already holds the
                // new values.
                if (ViewButtonClick != null) ViewButtonClick(this, new EventArgs());
            }
        }
        #endregion





    }
}
