/*
 * Sets up the order screen's bottom toolbar. It resets the merge and move modes and attaches a
 * click handler to each command button. It records each button's starting fore and back colours in
 * btnparams under the button's name. It then uses configuration values and the order style to
 * decide which buttons show. The visible buttons are laid out left to right at equal widths across
 * pnlMenu.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using static BELVANIA.Language;
using Namtuk;
namespace BELVANIA.ValnoLor
{
    public partial class frmValnoLor : Form
    {
        #region 工具栏 MainMenu

        public partial class MainMenu
        {
            public void ShowButton()
            {

                //初始化按钮显示
                Obj.btnAssociate.Text = "拼台";
                // Clears both table modes so the toolbar always starts outside merge and move
                // handling, whatever state a previous use left behind.
                Obj.intelliObject.IsMergeTable = false;
                Obj.intelliObject.IsMoveTable = false;
                Obj.btnMoveTable.ForeColor = Color.Black;


                //绑定按钮事件
                Obj.btnAssociate.Click += new EventHandler(button_Associate_Click);
                Obj.btnMoveTable.Click += new EventHandler(btnMoveTable_Click);
                Obj.btnOrder.Click += new EventHandler(button_Open_Click);
                Obj.btnClearTable.Click += new EventHandler(button_ClearTableClick);
                Obj.btnPrint.Click += new EventHandler(button_Print_Click);
                Obj.btnCheckOut.Click += new EventHandler(buttonCheckOut_Click);


                Obj.btnSpiltBill.Click += new EventHandler(button_SplitBill_Click);

                Obj.btnKT.Click += new EventHandler(btnKT_Click);


                // The array order here is the left-to-right order of the buttons after layout.
                MyCommandButtonNET[] btns = { Obj.btnAssociate, Obj.btnMoveTable, Obj.btnClearTable, Obj.btnKT, Obj.btnOrder, Obj.btnPrint, Obj.btnSpiltBill, Obj.btnCheckOut };
                foreach (MyCommandButtonNET item in btns)
                {
                    Dictionary<string, string> btnparam = new Dictionary<string, string>();
                    // Colours are stored as text through Utility.ColorDecode, before any
                    // visibility change, so they hold each button's designer-time colours.
                    btnparam.Add("ForeColor", Utility.ColorDecode(item.ForeColor));
                    btnparam.Add("BackColor", Utility.ColorDecode(item.BackColor));
                    btnparams.Add(item.Name, btnparam);
                }

                List<MyCommandButtonNET> btnList = new List<MyCommandButtonNET>();
                for (int i = 0; i < btns.Length; i++)
                {
                    // When KaiTaiAutoEnabled is true (default false), the open-table button is
                    // hidden and left out of the layout.
                    if (btns[i].Name.Equals("btnKT", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (AppConfiguration.GetValue("KaiTaiAutoEnabled", false))
                        {
                            btns[i].Visible = false;
                            continue;
                        }
                        else
                        {
                            btns[i].Visible = true;
                            btnList.Add(btns[i]);
                            continue;
                        }
                    }

                    if (btns[i].Name.Equals("btnClearTable", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Defaults to true, so unless configured otherwise the clear-table button
                        // is hidden and kept out of btnList.
                        var FlagCheckOutAndClearTable = AppConfiguration.GetValue("FlagCheckOutAndClearTable", true);
                        if (FlagCheckOutAndClearTable)
                        {
                            btns[i].Visible = false;
                            continue;
                        }
                        else
                        {
                            btns[i].Visible = true;
                            btnList.Add(btns[i]);
                            continue;
                        }
                    }

                    btns[i].Visible = true;
                    btnList.Add(btns[i]);
                }

                // Order style 99 is single-table mode: the associate button, made visible in the
                // loop above, is hidden again and dropped from the layout.
                if (App.OrderStyle == 99)
                {//单桌模式
                    Obj.btnOrder.Text = "下单";
                    Obj.btnAssociate.Visible = false;
                    btnList.Remove(Obj.btnAssociate);

                }


                // Division binds before the subtraction, so an 800-pixel panel with 8 buttons
                // gives 800/8 - 1 = 99. btnList always keeps at least five buttons, so the count
                // is never zero.
                int width = Obj.pnlMenu.Width / btnList.Count - 1;
                int locationX = 3;
                int locationY = 1;
                for (int i = 0; i < btnList.Count; i++)
                {
                    btnList[i].Width = width;
                    btnList[i].Location = new Point(locationX, locationY);
                    // Buttons sit edge to edge from x = 3; with width 99 they start at 3, 102, 201
                    // and so on.
                    locationX += width;
                }
            }

        }

        #endregion
        #region 私有属性
        /// <summary>
        /// Byte-backed enum naming four horizontal positions numbered 1 to 4.
        /// </summary>
        private enum LocationPoint : byte
        {
            HorizontalPositionOne = 1,
            HorizontalPositionTwo = 2,
            HorizontalPositionThree = 3,
            HorizontalPositionFour = 4
        }
        #endregion
    }
}
