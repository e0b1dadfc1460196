/*
 * Turns floor-plan text records into positioned, image-backed IntelliButtons and keeps the table
 * buttons in step with the shared used-table store. GetControls parses each record into scratch
 * fields, CreateObject turns those fields into a button, and BindTable ties dining and chair
 * buttons to Table objects kept in IntelliButtonTable by table id. CheckTableStatus and
 * InitTableStatus copy each row of App.MonkeyUsedTable onto its button, link or unlink associated
 * tables, and repaint through SetTableBackgroundImage. PickTable and SelectTable load a table's
 * sales order from the owning terminal or the console terminal and settle lock states. MergeTable
 * and the association methods change which tables share an order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Text;
using BELVANIA.Business;
using BELVANIA.ConnectionPool;
using BELVANIA.AuditLog;
using BELVANIA.ValnoLor;
using System.Text.RegularExpressions;
using static BELVANIA.Language;

using System.Drawing.Imaging;

namespace BELVANIA.KitchenTracking
{
    /// <summary>
    /// Builds floor-plan controls from App.FloorPlans records and binds table buttons to Table
    /// objects. It keeps their images in step with App.MonkeyUsedTable and handles picking, merging
    /// and associating tables. Each instance serves one frmValnoLor.
    /// </summary>
    public class IntelliObject
    {
        private frmValnoLor FrmValnoLor;
        /// <summary>
        /// Scratch button that CreateObject fills. It is replaced on every call, so it only refers
        /// to the object built most recently.
        /// </summary>
        private IntelliButton btnNew;
        /// <summary>
        /// Raw X value from the record. When IsPos is true it is a percentage of the panel width,
        /// otherwise a pixel offset, and SetLocationOfObject applies that choice.
        /// </summary>
        private double positionX = 0;
        private double positionY = 0;
        /// <summary>
        /// Shared scratch image. The builders and SetTableBackgroundImage each write it before
        /// handing it to a button, so its value only means something right after one of them sets
        /// it.
        /// </summary>
        private System.Drawing.Image img;
        /// <summary>
        /// Angle of the record being built. GetObjectAttributesForDesign sets it and
        /// SetBackgroundImage reads it through ObjectAngle.
        /// </summary>
        private EnumObjectAngle objAngle = EnumObjectAngle.Zero;
        private Random ran = new Random();
        /// <summary>
        /// Type name of the record being built, for example DinningR4. It becomes the prefix of the
        /// button Name and selects the resource image.
        /// </summary>
        private string objName = string.Empty;
        /// <summary>
        /// Table buttons keyed by Table.Id. GetControls clears and refills it, and the status,
        /// merge and association methods look buttons up here through the indexer, so those lookups
        /// require the table to be bound.
        /// </summary>
        public Dictionary<int, IntelliButton> IntelliButtonTable = new Dictionary<int, IntelliButton>();
        /// <summary>
        /// True when every record's coordinates are percentages. GetControls clears it if any
        /// record has a three-digit coordinate.
        /// </summary>
        private bool IsPos = true;
        /// <summary>
        /// Private cache read only by GetByTableID. The picking and status methods query
        /// App.MonkeyUsedTable instead.
        /// </summary>
        private Dictionary<int, UsedTable> UsedTableList = new Dictionary<int, UsedTable>();
        /// <summary>
        /// Table id from the record's fifth field, or 0 when that field is blank.
        /// </summary>
        private int objId;
        /// <summary>
        /// Fields of the current record after splitting on ';'.
        /// </summary>
        private string[] tempAttributes = null;
        /// <summary>
        /// Width and height parsed from the record's third field, in that order.
        /// </summary>
        private double[] objSize1;
        /// <summary>
        /// Location computed by SetLocationOfObject and copied to the button by
        /// SetObjectCommonProperties, so the two must run in that order.
        /// </summary>
        private System.Drawing.Point point;
        /// <summary>
        /// Two-state switch for SetTableBackgroundImage. With 0 it shows the plain image, with 1 it
        /// shows the status image, and each call flips the value.
        /// </summary>
        public int type = 0;

        /// <summary>
        /// Table button the user picked last. RemoveUsedTable and CheckTableStatus set it back to
        /// null.
        /// </summary>
        public IntelliButton CurrentSelectTable = null;
        public bool IsSearch = false;

        public bool IsMoveTable = false;

        /// <summary>
        /// Merge mode gate. MergeTable does nothing unless this is true, and clears it once an
        /// attempt gets past the status and confirmation checks.
        /// </summary>
        public bool IsMergeTable = false;
        /// <summary>
        /// Prefix placed before the main table's name in the text of an associated table button.
        /// </summary>
        private string AssonciateLogin = "@";
        public bool IsAssociate = false;

        /// <summary>
        /// Stores the owning form. The panel size and the display methods used later all come from
        /// it.
        /// </summary>
        public IntelliObject(frmValnoLor fi)
        {
            this.FrmValnoLor = fi;
        }

        public double PositionX
        {
            get { return this.positionX; }
        }
        public double PositionY
        {
            get { return this.positionY; }
        }  

        public EnumObjectAngle ObjectAngle
        {
            get { return this.objAngle; }
            set { this.objAngle = value; }
        } 

        /// <summary>
        /// Builds one control per record of App.FloorPlans[fileName], in record order, so each
        /// array index matches its record index. An unknown fileName throws from the dictionary
        /// indexer, and an empty record array gives an empty result. The call also resets the
        /// binding state: IntelliButtonTable is emptied and is refilled only when
        /// App.OrderDispatchMode is PickTable.
        /// </summary>
        public Control[] GetControls(string fileName)
        {
            Control[] tempControls = new Control[App.FloorPlans[fileName].Length];
            // The coordinate scale is chosen once for the whole plan. If any record has a Location
            // with exactly three digits on either axis, every record is treated as pixels. For
            // example, Location = 50,25; keeps percentages, while Location = 120,40; in any one
            // record switches all records to pixels. A four-digit value such as 1200 matches
            // neither alternative.
            IsPos = true;
            for (int i = 0; i < App.FloorPlans[fileName].Length; i++)
            {
                if (Regex.IsMatch(App.FloorPlans[fileName][i].ToString(), @"(Location = \d{3},\d{1,3};)|(Location = \d{1,3},\d{3};)"))
                {
                    IsPos = false;
                    break;
                }
            }
            // Parsing and building share the scratch fields, so each GetObjectAttributesForDesign
            // call must come directly before its CreateObject.
            for (int i = 0; i < App.FloorPlans[fileName].Length; i++)
            {
                GetObjectAttributesForDesign(App.FloorPlans[fileName][i].ToString());
                tempControls[i] = CreateObject();
            }

            // Clearing after the build drops the buttons of a previous plan before the new ones
            // are bound.
            IntelliButtonTable.Clear();
            if (App.OrderDispatchMode == DispatchMode.PickTable)
            {
                BindTable(tempControls, frmValnoLor.TableList);
            }
            // Drops any previous selection and sets App.CurrentTable to null, because the old
            // selected button belongs to the replaced plan.
            RemoveUsedTable();
            return tempControls;
        }

        /// <summary>
        /// Builds a button from whatever the last GetObjectAttributesForDesign call left in the
        /// scratch fields. It then stamps the button with objId, which BindTable later uses as the
        /// table id.
        /// </summary>
        internal IntelliButton CreateObject()
        {
            btnNew = new IntelliButton();
            BuildObject(ref btnNew);
            btnNew.ID = this.objId;

            return btnNew;
        }

        /// <summary>
        /// Order matters here. The location is computed first, the common step copies it and sets
        /// the name, and the type step sets size and image last.
        /// </summary>
        private void BuildObject(ref IntelliButton btnNew)
        {
            SetLocationOfObject();
            SetObjectCommonProperties(ref btnNew);
            SetObjectInduvidualProperties(this.objName, ref btnNew);
        }
        /// <summary>
        /// Only buttons whose Name begins with Dinning or Chair are candidates. A candidate is
        /// bound when TableList holds its ID and no other button has claimed that table yet, so the
        /// first button in array order wins. Later duplicates and unknown IDs get blank text and no
        /// handlers, so they stay inert. A bound button carries its Table in Tag, which every
        /// status method casts back.
        /// </summary>
        private void BindTable(Control[] tempControls, Dictionary<int, Table> TableList)
        {
            for (int i = 0; i < tempControls.Length; i++)
            {
                string prefixName = tempControls[i].Name;
                IntelliButton btn = (IntelliButton)tempControls[i];

                if ((prefixName.StartsWith("Dinning") || prefixName.StartsWith("Chair")))
                {
                    int id = btn.ID;
                    if (TableList.ContainsKey(id) && !IntelliButtonTable.ContainsKey(TableList[id].Id))
                    {
                        Table table = TableList[id];
                        btn.Text = table.Name;
                        btn.Tag = table;
                        // DoubleClick goes to an empty handler. Click opens the kitchen tracking
                        // dialog.
                        btn.DoubleClick += new EventHandler(Dinning_DoubleClick);
                        btn.Click += new EventHandler(Dinning_Clicked);
                        IntelliButtonTable.Add(table.Id, btn);
                    }
                    else
                    {
                        btn.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Picks the size and resource image from the exact type name. Sizes pass through
        /// Convert.ToInt32, which rounds halves to even, so 80.5 becomes 80 and 81.5 becomes 82.
        /// Table, chair and Direction objects also get a bold black font, and Delivery and Reserve
        /// also get click handlers. A name not listed here leaves the button at its default size.
        /// </summary>
        internal void SetObjectInduvidualProperties(string strObjectType, ref IntelliButton btnNew)
        {
            if (strObjectType == "Chair")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                img = BELVANIA.Properties.Resources.Chair;
            }
            else if (strObjectType == "DinningR2")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                img = BELVANIA.Properties.Resources.DinningSetR2;
            }
            else if (strObjectType == "DinningH2")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                img = BELVANIA.Properties.Resources.DinningSetH2;
            }
            else if (strObjectType == "DinningV2")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                img = BELVANIA.Properties.Resources.DinningSetV2;
            }
            else if (strObjectType == "DinningR4")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                img = BELVANIA.Properties.Resources.DinningSetR4;
            }
            else if (strObjectType == "DinningH4")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                img = BELVANIA.Properties.Resources.DinningSetH4;
            }
            else if (strObjectType == "DinningV4")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                img = BELVANIA.Properties.Resources.DinningSetV4;
            }
            else if (strObjectType == "DinningR6")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                img = BELVANIA.Properties.Resources.DinningSetR6;
            }
            else if (strObjectType == "DinningH6")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                img = BELVANIA.Properties.Resources.DinningSetH6;
            }
            else if (strObjectType == "DinningV6")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                img = BELVANIA.Properties.Resources.DinningSetV6;
            }
            else if (strObjectType == "PartitionH")
            {
                img = BELVANIA.Properties.Resources.PartitionH;
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
            }
            else if (strObjectType == "PartitionV")
            {
                img = BELVANIA.Properties.Resources.PartitionV;
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
            }
            else if (strObjectType == "Door")
            {
                img = BELVANIA.Properties.Resources.Door;
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
            }
            else if (strObjectType == "WallH")
            {
                img = BELVANIA.Properties.Resources.WallH;
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
            }
            else if (strObjectType == "WallV")
            {
                img = BELVANIA.Properties.Resources.WallV;
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
            }
            else if (strObjectType == "Staircase")
            {
                img = BELVANIA.Properties.Resources.Staircase;
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                
            }
            else if (strObjectType == "FlowerPot")
            {
                img = BELVANIA.Properties.Resources.FlowerPot;
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
            }
            else if (strObjectType == "LCD")
            {
                img = BELVANIA.Properties.Resources.LCD;
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
            }

            else if (strObjectType == "Delivery")
            {
                img = BELVANIA.Properties.Resources.Delivery;
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                btnNew.Click += new EventHandler(this.Delivery_Clicked);
            }
            else if (strObjectType == "WaitList")
            {
                img = BELVANIA.Properties.Resources.WaitList;
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
            }
            else if (strObjectType == "Reserve")
            {
                img = BELVANIA.Properties.Resources.Reserve;
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                btnNew.Click += new EventHandler(this.ReserveTable_Clicked);
            }
            else if (strObjectType == "Waiter")
            {
                img = BELVANIA.Properties.Resources.Waiter;
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
            }
            else if (strObjectType == "Direction")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(this.objSize1[0]), Convert.ToInt32(this.objSize1[1]));
                img = BELVANIA.Properties.Resources.Direction;
            }
            // Rotation is applied last, after img holds the type's resource, and the result
            // becomes the button background.
            btnNew.BackgroundImage = SetBackgroundImage(strObjectType, img);
        }

        /// <summary>
        /// The name joins the type and a fresh GUID. That keeps names unique, and
        /// SetTableBackgroundImage recovers the type as the text before the first '-', so type
        /// names are expected to contain no '-'.
        /// </summary>
        private void SetObjectCommonProperties(ref IntelliButton btnNew)
        {
            btnNew.Name = objName + "-" + Guid.NewGuid().ToString();
           
            btnNew.Location = this.point;
            btnNew.ObjectAngle = this.ObjectAngle;
            btnNew.FlatStyle = FlatStyle.Flat;
            // Stretch scales the resource image to the record's size instead of the image's own
            // size.
            btnNew.BackgroundImageLayout = ImageLayout.Stretch;
            btnNew.AllowDrop = false;
            btnNew.AutoSize = false;
            btnNew.Cursor = Cursors.Hand;
            btnNew.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Copies the current font with Bold added, keeping its family and size, and sets the text
        /// to black.
        /// </summary>
        private void SetFontAndColor(ref IntelliButton btnNew)
        {
            btnNew.Font = new Font(btnNew.Font, btnNew.Font.Style | FontStyle.Bold);
            btnNew.ForeColor = Color.Black;
            
        }

        /// <summary>
        /// In percentage mode the position is scaled by the panel's current size. For example, X =
        /// 50 and Y = 25 on an 800 by 600 panel gives (400, 150). In pixel mode the parsed values
        /// are used directly, rounded by Convert.ToInt32. For percentages to land correctly, the
        /// panel must already have its final size.
        /// </summary>
        private void SetLocationOfObject()
        {
            if (IsPos)
            {
                this.point = new System.Drawing.Point(Convert.ToInt32(PositionX * FrmValnoLor.pnlFloorPlan.Width / 100), Convert.ToInt32(this.PositionY * FrmValnoLor.pnlFloorPlan.Height / 100));
            }
            else
            {
                this.point = new System.Drawing.Point(Convert.ToInt32(this.positionX), Convert.ToInt32(this.positionY));
            }
        }
        /// <summary>
        /// Rotates the given image in place with Image.RotateFlip and returns that same instance,
        /// so the caller's img changes too. Direction, Door, LCD and Chair use the full angle
        /// mapping, while Staircase is rotated only for Ninty. Dining sets are never rotated here,
        /// because SetObjectInduvidualProperties already picks a separate resource per variant.
        /// Rotate180FlipX has the same value as RotateNoneFlipY, which is a vertical mirror.
        /// </summary>
        internal Image SetBackgroundImage(string objectTypeImg, System.Drawing.Image img)
        {
            if (objectTypeImg == "Direction" || objectTypeImg == "Door" || objectTypeImg == "LCD")
            {
                if (this.ObjectAngle == EnumObjectAngle.Zero)
                {
                }
                else if (this.ObjectAngle == EnumObjectAngle.Ninty)
                    img.RotateFlip(RotateFlipType.Rotate270FlipX);
                else if (this.ObjectAngle == EnumObjectAngle.OneHundredEighty)
                    img.RotateFlip(RotateFlipType.Rotate180FlipX);
                else if (this.ObjectAngle == EnumObjectAngle.TwoHunderdSeventy)
                    img.RotateFlip(RotateFlipType.Rotate90FlipX);
            }
            else if (objectTypeImg == "Partition" || objectTypeImg == "Wall" || objectTypeImg == "Staircase")
            {
                if (this.ObjectAngle == EnumObjectAngle.Ninty)
                    img.RotateFlip(RotateFlipType.Rotate270FlipX);
            }
            else if (objectTypeImg == "Chair")
            {
                if (this.ObjectAngle == EnumObjectAngle.Zero)
                {
                }
                else if (this.ObjectAngle == EnumObjectAngle.Ninty)
                    img.RotateFlip(RotateFlipType.Rotate270FlipX);
                else if (this.ObjectAngle == EnumObjectAngle.OneHundredEighty)
                    img.RotateFlip(RotateFlipType.Rotate180FlipX);
                else if (this.ObjectAngle == EnumObjectAngle.TwoHunderdSeventy)
                    img.RotateFlip(RotateFlipType.Rotate90FlipX);
            }
            return img;
        }

        /// <summary>
        /// Parses one record of ';'-separated key = value fields by position and ignores the key
        /// text. Field 0 is the type name, field 1 the location x,y, field 2 the size w,h, field 3
        /// the angle as a byte and field 4 the table id. For example, a = DinningR4; Location =
        /// 10,20; b = 80,60; c = 1; d = 7 gives type DinningR4, position (10,20), size 80 by 60,
        /// angle Ninty and id 7. Fewer than five fields, or a field without '=', throws
        /// IndexOutOfRangeException. Numbers are read with the current culture.
        /// </summary>
        internal void GetObjectAttributesForDesign(string tempData)
        { 
            char firstDelimiter = ';';
            char secondDelimiter = '=';
            char thirdDelimiter = ',';
            tempAttributes = tempData.Split(firstDelimiter);
            this.objName = tempAttributes[0].Split(secondDelimiter).GetValue(1).ToString().Trim();
            //set the location of the table
            string[] strPoint = tempAttributes[1].Split(secondDelimiter)[1].Split(thirdDelimiter);
            this.positionX = Convert.ToDouble( strPoint[0].Trim());
            this.positionY = Convert.ToDouble( strPoint[1].Trim());
            //get the size of the table
            string[] objSize = tempAttributes[2].Split(secondDelimiter)[1].Split(thirdDelimiter);
            this.objSize1 = new double[] { Convert.ToDouble(objSize[0].Trim()), Convert.ToDouble(objSize[1].Trim()) };
            //get the angel
            this.objAngle = (EnumObjectAngle)Convert.ToByte(tempAttributes[3].Split(secondDelimiter).GetValue(1).ToString().Trim());
            //get the table id
            if(!string.IsNullOrEmpty(tempAttributes[4].Split(secondDelimiter).GetValue(1).ToString()
                .Trim()))
                objId = Convert.ToInt32(tempAttributes[4].Split(secondDelimiter).GetValue(1).ToString().Trim());
            else
                objId = 0;
        }        

        /// <summary>
        /// ReserveTable_Clicked, Delivery_Clicked, Waiting_List_Clicked, TableStatus_Clicked and
        /// AssignWaiter_Clicked run this same reload, so pointer entry and those clicks have one
        /// shared effect on the form.
        /// </summary>
        public void btnNew_MouseEnter(object sender, EventArgs e)
        {
            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        #region Functions
        /// <summary>
        /// Attached to Reserve objects by SetObjectInduvidualProperties. Its only effect is the
        /// reload described at btnNew_MouseEnter.
        /// </summary>
        private void ReserveTable_Clicked(object sender, EventArgs e)
        {
            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        /// <summary>
        /// BindTable attaches this only to bound table buttons, so the sender is an IntelliButton
        /// whose Tag is a Table. The checks cover a null sender or a button whose Tag was cleared.
        /// The dialog is modal, so the floor plan waits until the kitchen tracking form for that
        /// table id closes.
        /// </summary>
        public void Dinning_Clicked(object sender, EventArgs e)
        {
            IntelliButton btn = (IntelliButton)sender;
            if (btn == null || btn.Tag == null)
                return;
            Table tb = btn.Tag as Table;
            if (tb == null)
                return;

            FrmKitchenTracking frm = new FrmKitchenTracking();
            frm.TableID = tb.Id;
            frm.ShowDialog();
        }

        public void Dinning_DoubleClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Routes on the table's CostCentreID. Code 1 shows screen 0, code 2 shows screen 1, and
        /// code 6 only raises the flag. Every other code, including -2 and -1, changes nothing. The
        /// exit value is set to -1 while this runs and reloaded from App.ExitFloorPlanTime
        /// afterwards. The result is true exactly for codes 1, 2 and 6. The Tag cast requires a
        /// bound table button.
        /// </summary>
        private bool EventClick(IntelliButton bt)
        {
            FrmValnoLor.ExitFloorPlanStayDateTime = -1;
            bool flag_DestroyTimer = false;
            Table tb = (Table)bt.Tag;
            switch (tb.CostCentreID)
            {
                case -2:
                    break;
                case -1:
                    break;
                case 1:
                    flag_DestroyTimer = true;
                    FrmValnoLor.ShowScreen(0);
                    break;
                case 2:
                    flag_DestroyTimer = true;
                    FrmValnoLor.ShowScreen(1);
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5: break;
                case 6:
                    flag_DestroyTimer = true;
                    break;
                case 7:
                    break;
                case 8:
                    break;
            }
            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            return flag_DestroyTimer;
        }

        /// <summary>
        /// Always reports success, so DinningInit never stops at this check.
        /// </summary>
        private bool CheckLocalSqlServer()
        {
            return true;
        }

        /// <summary>
        /// Resets order-entry globals before a table is picked. The multi-order number goes to 0,
        /// any delivery customer is dropped, and dispatch mode becomes PickTable, the mode
        /// GetControls checks before binding tables.
        /// </summary>
        private bool DinningInit(IntelliButton bt)
        {
            App.MultOrderNumber = 0;
            App.CurrentDeliveryCustomer = null;
            App.OrderDispatchMode = DispatchMode.PickTable;
            if (!CheckLocalSqlServer())
                return false;
            return true;
        }

        /// <summary>
        /// Always true, so Dinning always continues past this step.
        /// </summary>
        private bool DinningFunc(IntelliButton bt)
        {
            return true;
        }
        
        /// <summary>
        /// Full click path for choosing a table. Globals are reset and the form's table info is
        /// cleared. An Empty table turns Picked and is repainted, a different previously selected
        /// table is released, and PickTable then loads the order. Clicking the table that is
        /// already selected skips the release, so its status is kept. Exceptions are logged and
        /// leave whatever state had been reached.
        /// </summary>
        public void Dinning(IntelliButton bt)  //used for Dinning-Set-View
        {
            if (!DinningInit(bt))
                return;
            try
            {
                if (!DinningFunc(bt))
                    return;
                FrmValnoLor.ShowTableInfo(null, null, null);
                if (bt.Status == TableStaus.Empty)
                    bt.Status = TableStaus.Picked;
                SetTableBackgroundImageByTable(bt);
                // RemoveUsedTable clears CurrentSelectTable and App.CurrentTable, so it must run
                // before the new selection is stored. PickTable then sets App.CurrentTable again.
                if (this.CurrentSelectTable != null && this.CurrentSelectTable.ID != bt.ID)
                {
                    this.RemoveUsedTable();
                }

                this.CurrentSelectTable = bt;
                PickTable(false);
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "IntelliObject:Dinning");
            }
        }

        /// <summary>
        /// Reads the order header, without details, for a table from the shared used-table store.
        /// It returns null when the table is null, has no used row, is an associated table, or has
        /// a SalesOrderID of seven characters or fewer. Otherwise it asks the owning terminal first
        /// and falls back to the console terminal. The console fallback also sets the order's
        /// Server to the console; an order loaded from the owner keeps whatever Server it came
        /// with.
        /// </summary>
        public SalesOrder GetSalesOrderByTable(Table currentTable)
        {
            if (currentTable == null)
                return null;

            UsedTable currentUsedTable = App.MonkeyUsedTable.GetByTableID(currentTable.Id);
            if (currentUsedTable == null)
            {
                return null;
            }
            else if (currentUsedTable.TableStatus == TableStaus.Associate)
            {
                return null;
            }
            else
            {
                Terminal sourceTerminal = null;
                SalesOrder sourceOrder = null;
                // Only IDs longer than seven characters are fetched. Shorter ones fall through,
                // and the method returns null.
                if (currentUsedTable.SalesOrderID.Length > 7)
                {
                    if (currentUsedTable.TerminalNumber == App.LocalTerminal.TerminalNumber)
                    {
                        sourceTerminal = App.LocalTerminal;
                    }
                    else
                    {
                        // Unlike in PickTable, this search does not require FlagOnLine; the first
                        // remote with the same number is used.
                        foreach (Terminal t in App.RemoteTerminals)
                        {
                            if (currentUsedTable.TerminalNumber == t.TerminalNumber)
                            {
                                sourceTerminal = t; break;
                            }
                        }
                    }
                    // Gives up when neither the owner nor the console can be reached. If no owner
                    // was found, this test is skipped and the console fallback is tried directly.
                    if (sourceTerminal != null && !sourceTerminal.Connectable)
                    {
                        if (App.ConsoleTerminal != null && !App.ConsoleTerminal.Connectable)
                        {
                            return null;
                        }
                    } 
                    if (sourceTerminal != null)
                    {
                        if (sourceTerminal.Connectable)
                        {
                            try
                            {
                                sourceOrder = new SalesOrder().GetSalesOrderNonDetailsByID(sourceTerminal.TerminalNumber, currentUsedTable.SalesOrderID);
                            }
                            catch { Utility.WriteErrorLog(string.Format("get the order {0} from Terminal {1} was ERROR .", currentUsedTable.IDS, sourceTerminal.TerminalNumber), "SelectTable-getOrder"); }
                        }
                        else
                            Utility.WriteLog(string.Format("Terminal {0} is offine,cannot get the order {1} .", sourceTerminal.TerminalNumber, currentUsedTable.IDS), "SelectTable-getOrder");
                    }
                    // The console fallback also covers an owner that threw, returned null, or was
                    // unreachable while the console is reachable.
                    if (sourceOrder == null )
                    {
                        if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                        {
                            try
                            {
                                 sourceOrder = new SalesOrder().GetSalesOrderNonDetailsByID(App.ConsoleTerminal.TerminalNumber, currentUsedTable.SalesOrderID);
                                 if (sourceOrder != null)
                                 {
                                     sourceOrder.Server = App.ConsoleTerminal.TerminalNumber;
                                 }
                                 else
                                     Utility.WriteLog(string.Format("get the order {0} from {1} fail.", currentUsedTable.IDS, App.ConsoleTerminal.TerminalNumber), "SelectTable:getOrder ");
                            }
                            catch { Utility.WriteErrorLog(string.Format("get the order {0} from Terminal {1} was ERROR .", currentUsedTable.IDS, App.ConsoleTerminal.TerminalNumber), "SelectTable:getOrder "); }
                        }
                        else
                            Utility.WriteLog(string.Format("Terminal {0} is offine,Cannot get the order {1} .", App.ConsoleTerminal.TerminalNumber, currentUsedTable.IDS), "SelectTable:getOrder ");
                    }
                    
                }
                return sourceOrder;
                
            }
        }

        /// <summary>
        /// Repaints every button listed in the form's Warnings through IntelliButton's own
        /// SetTableBackgroundImage. It then pumps the message queue with DoEvents so the new images
        /// appear at once. Any exception is discarded, and that also ends the loop over the
        /// remaining buttons.
        /// </summary>
        public void SetTableBackgroundImageByStatus()
        {
            try
            {
                if (this.FrmValnoLor.Warnings.Count > 0)
                {
                    foreach (IntelliButton btnlist in FrmValnoLor.Warnings.Values)
                    {
                        btnlist.SetTableBackgroundImage();
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            catch { }
        }

        /// <summary>
        /// Forces the status path. Setting type to 1 first makes SetTableBackgroundImage pick the
        /// image for the button's current status and then reset type to 0. Every call to
        /// SetTableBackgroundImage in this class goes through here.
        /// </summary>
        public void SetTableBackgroundImageByTable(IntelliButton btnTable)
        {
            type = 1;
            SetTableBackgroundImage(btnTable);
        }

        /// <summary>
        /// Recovers the object type from the prefix of the button Name and chooses an image. With
        /// type 0 it shows the plain resource and sets type to 1. With type 1 it maps the status
        /// and sets type to 0, so two direct calls alternate between plain and status images. Empty
        /// gives the plain image, Ordered gives the _g variant, Temporary and Settling give _y, and
        /// Picked, Locked, WaitingToPClose, Printed, CallPaper and Associate give _red. For Chair
        /// and DinningR2, an Associate status leaves type at 1.
        /// </summary>
        public void SetTableBackgroundImage(IntelliButton btnTable)
        {
            try
            {
                if (btnTable == null)
                    return;
                TableStaus tableStatus = btnTable.Status; 
                // Names without '-' were not built by SetObjectCommonProperties, so those buttons
                // are left unchanged.
                int index = btnTable.Name.IndexOf("-");
                if (index < 0)
                    return;
                string s = btnTable.Name.Substring(0, index);
            
                switch (s)
                {
                    case "Chair":
                        if (type == 0)
                        {
                            img = BELVANIA.Properties.Resources.Chair;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    img = BELVANIA.Properties.Resources.Chair;
                                    break;
                                case TableStaus.Picked:
                                    img = BELVANIA.Properties.Resources.Chair_red;
                                    break;
                                case TableStaus.Locked:
                                case TableStaus.WaitingToPClose:
                                    img = BELVANIA.Properties.Resources.Chair_red;
                                    break;
                                case TableStaus.Printed:
                                    img = BELVANIA.Properties.Resources.Chair_red;
                                    break;
                                case TableStaus.Ordered:
                                    img = BELVANIA.Properties.Resources.Chair_g;
                                    break;
                                case TableStaus.Temporary:
                                    img = BELVANIA.Properties.Resources.Chair_y;
                                    break;
                                case TableStaus.Settling:
                                    img = BELVANIA.Properties.Resources.Chair_y;
                                    break;
                                case TableStaus.CallPaper:
                                    img = BELVANIA.Properties.Resources.Chair_red;
                                    break;
                                case TableStaus.Associate:
                                    img = BELVANIA.Properties.Resources.Chair_red;
                                    type = 1;
                                    break;
                                default:
                                    break;
                            }
                        }
                       
                        break;
                    case "DinningR2":
                        if (type == 0)
                        {
                            img = BELVANIA.Properties.Resources.DinningSetR2;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    img = BELVANIA.Properties.Resources.DinningSetR2;
                                    break;
                                case TableStaus.Picked:
                                    img = BELVANIA.Properties.Resources.DinningSetR2_red;
                                    break;
                                case TableStaus.Locked:
                                case TableStaus.WaitingToPClose:
                                    img = BELVANIA.Properties.Resources.DinningSetR2_red;
                                    break;
                                case TableStaus.Printed:
                                    img = BELVANIA.Properties.Resources.DinningSetR2_red;
                                    break;
                                case TableStaus.Ordered:
                                    img = BELVANIA.Properties.Resources.DinningSetR2_g;
                                    break;
                                case TableStaus.Temporary:
                                    img = BELVANIA.Properties.Resources.DinningSetR2_y;
                                    break;
                                case TableStaus.Settling:
                                    img = BELVANIA.Properties.Resources.DinningSetR2_y;
                                    break;
                                case TableStaus.CallPaper:
                                    img = BELVANIA.Properties.Resources.DinningSetR2_red;
                                    break;
                                case TableStaus.Associate:
                                    img = BELVANIA.Properties.Resources.DinningSetR2_red;
                                    type = 1;
                                    break;
                                default:
                                    break;
                            }
                        }
                        
                        break;
                    case "DinningH2":
                        if (type == 0)
                        {
                            img = BELVANIA.Properties.Resources.DinningSetH2;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    img = BELVANIA.Properties.Resources.DinningSetH2;
                                    break;
                                case TableStaus.Picked:
                                    img = BELVANIA.Properties.Resources.DinningSetH2_red;
                                    break;
                                case TableStaus.Locked:
                                case TableStaus.WaitingToPClose:
                                    img = BELVANIA.Properties.Resources.DinningSetH2_red;
                                    break;
                                case TableStaus.Printed:
                                    img = BELVANIA.Properties.Resources.DinningSetH2_red;
                                    break;
                                case TableStaus.Ordered:
                                    img = BELVANIA.Properties.Resources.DinningSetH2_g;
                                    break;
                                case TableStaus.Temporary:
                                    img = BELVANIA.Properties.Resources.DinningSetH2_y;
                                    break;
                                case TableStaus.Settling:
                                    img = BELVANIA.Properties.Resources.DinningSetH2_y;
                                    break;
                                case TableStaus.CallPaper:
                                    img = BELVANIA.Properties.Resources.DinningSetH2_red;
                                    break;
                                case TableStaus.Associate:
                                    img = BELVANIA.Properties.Resources.DinningSetH2_red;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "DinningV2":
                        if (type == 0)
                        {
                            img = BELVANIA.Properties.Resources.DinningSetV2;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    img = BELVANIA.Properties.Resources.DinningSetV2;
                                    break;
                                case TableStaus.Picked:
                                    img = BELVANIA.Properties.Resources.DinningSetV2_red;
                                    break;
                                case TableStaus.Locked:
                                case TableStaus.WaitingToPClose:
                                    img = BELVANIA.Properties.Resources.DinningSetV2_red;
                                    break;
                                case TableStaus.Printed:
                                    img = BELVANIA.Properties.Resources.DinningSetV2_red;
                                    break;
                                case TableStaus.Ordered:
                                    img = BELVANIA.Properties.Resources.DinningSetV2_g;
                                    break;
                                case TableStaus.Temporary:
                                    img = BELVANIA.Properties.Resources.DinningSetV2_y;
                                    break;
                                case TableStaus.Settling:
                                    img = BELVANIA.Properties.Resources.DinningSetV2_y;
                                    break;
                                case TableStaus.CallPaper:
                                    img = BELVANIA.Properties.Resources.DinningSetV2_red;
                                    break;
                                case TableStaus.Associate:
                                    img = BELVANIA.Properties.Resources.DinningSetV2_red;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "DinningR4":
                        if (type == 0)
                        {
                            img = BELVANIA.Properties.Resources.DinningSetR4;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    img = BELVANIA.Properties.Resources.DinningSetR4;
                                    break;
                                case TableStaus.Picked:
                                    img = BELVANIA.Properties.Resources.DinningSetR4_red;
                                    break;
                                case TableStaus.Locked:
                                case TableStaus.WaitingToPClose:
                                    img = BELVANIA.Properties.Resources.DinningSetR4_red;
                                    break;
                                case TableStaus.Printed:
                                    img = BELVANIA.Properties.Resources.DinningSetR4_red;
                                    break;
                                case TableStaus.Ordered:
                                    img = BELVANIA.Properties.Resources.DinningSetR4_g;
                                    break;
                                case TableStaus.Temporary:
                                    img = BELVANIA.Properties.Resources.DinningSetR4_y;
                                    break;
                                case TableStaus.Settling:
                                    img = BELVANIA.Properties.Resources.DinningSetR4_y;
                                    break;
                                case TableStaus.CallPaper:
                                    img = BELVANIA.Properties.Resources.DinningSetR4_red;
                                    break;
                                case TableStaus.Associate:
                                    img = BELVANIA.Properties.Resources.DinningSetR4_red;
                                    break;
                                default:
                                    break;
                            }
                        }

                        break;
                    case "DinningH4":
                        if (type == 0)
                        {
                            img = BELVANIA.Properties.Resources.DinningSetH4;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    img = BELVANIA.Properties.Resources.DinningSetH4;
                                    break;
                                case TableStaus.Picked:
                                    img = BELVANIA.Properties.Resources.DinningSetH4_red;
                                    break;
                                case TableStaus.Locked:
                                case TableStaus.WaitingToPClose:
                                    img = BELVANIA.Properties.Resources.DinningSetH4_red;
                                    break;
                                case TableStaus.Printed:
                                    img = BELVANIA.Properties.Resources.DinningSetH4_red;
                                    break;
                                case TableStaus.Ordered:
                                    img = BELVANIA.Properties.Resources.DinningSetH4_g;
                                    break;
                                case TableStaus.Temporary:
                                    img = BELVANIA.Properties.Resources.DinningSetH4_y;
                                    break;
                                case TableStaus.Settling:
                                    img = BELVANIA.Properties.Resources.DinningSetH4_y;
                                    break;
                                case TableStaus.CallPaper:
                                    img = BELVANIA.Properties.Resources.DinningSetH4_red;
                                    break;
                                case TableStaus.Associate:
                                    img = BELVANIA.Properties.Resources.DinningSetH4_red;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "DinningV4":
                        if (type == 0)
                        {
                            img = BELVANIA.Properties.Resources.DinningSetV4;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    img = BELVANIA.Properties.Resources.DinningSetV4;
                                    break;
                                case TableStaus.Picked:
                                    img = BELVANIA.Properties.Resources.DinningSetV4_red;
                                    break;
                                case TableStaus.Locked:
                                case TableStaus.WaitingToPClose:
                                    img = BELVANIA.Properties.Resources.DinningSetV4_red;
                                    break;
                                case TableStaus.Printed:
                                    img = BELVANIA.Properties.Resources.DinningSetV4_red;
                                    break;
                                case TableStaus.Ordered:
                                    img = BELVANIA.Properties.Resources.DinningSetV4_g;
                                    break;
                                case TableStaus.Temporary:
                                    img = BELVANIA.Properties.Resources.DinningSetV4_y;
                                    break;
                                case TableStaus.Settling:
                                    img = BELVANIA.Properties.Resources.DinningSetV4_y;
                                    break;
                                case TableStaus.CallPaper:
                                    img = BELVANIA.Properties.Resources.DinningSetV4_red;
                                    break;
                                case TableStaus.Associate:
                                    img = BELVANIA.Properties.Resources.DinningSetV4_red;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "DinningR6":
                        if (type == 0)
                        {
                            img = BELVANIA.Properties.Resources.DinningSetR6;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    img = BELVANIA.Properties.Resources.DinningSetR6;
                                    break;
                                case TableStaus.Picked:
                                    img = BELVANIA.Properties.Resources.DinningSetR6_red;
                                    break;
                                case TableStaus.Locked:
                                case TableStaus.WaitingToPClose:
                                    img = BELVANIA.Properties.Resources.DinningSetR6_red;
                                    break;
                                case TableStaus.Printed:
                                    img = BELVANIA.Properties.Resources.DinningSetR6_red;
                                    break;
                                case TableStaus.Ordered:
                                    img = BELVANIA.Properties.Resources.DinningSetR6_g;
                                    break;
                                case TableStaus.Temporary:
                                    img = BELVANIA.Properties.Resources.DinningSetR6_y;
                                    break;
                                case TableStaus.Settling:
                                    img = BELVANIA.Properties.Resources.DinningSetR6_y;
                                    break;
                                case TableStaus.CallPaper:
                                    img = BELVANIA.Properties.Resources.DinningSetR6_red;
                                    break;
                                case TableStaus.Associate:
                                    img = BELVANIA.Properties.Resources.DinningSetR6_red;
                                    break;
                                default:
                                    break;
                            }
                        }

                        break;
                    case "DinningH6":
                        if (type == 0)
                        {
                            img = BELVANIA.Properties.Resources.DinningSetH6;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    img = BELVANIA.Properties.Resources.DinningSetH6;
                                    break;
                                case TableStaus.Picked:
                                    img = BELVANIA.Properties.Resources.DinningSetH6_red;
                                    break;
                                case TableStaus.Locked:
                                case TableStaus.WaitingToPClose:
                                    img = BELVANIA.Properties.Resources.DinningSetH6_red;
                                    break;
                                case TableStaus.Printed:
                                    img = BELVANIA.Properties.Resources.DinningSetH6_red;
                                    break;
                                case TableStaus.Ordered:
                                    img = BELVANIA.Properties.Resources.DinningSetH6_g;
                                    break;
                                case TableStaus.Temporary:
                                    img = BELVANIA.Properties.Resources.DinningSetH6_y;
                                    break;
                                case TableStaus.Settling:
                                    img = BELVANIA.Properties.Resources.DinningSetH6_y;
                                    break;
                                case TableStaus.CallPaper:
                                    img = BELVANIA.Properties.Resources.DinningSetH6_red;
                                    break;
                                case TableStaus.Associate:
                                    img = BELVANIA.Properties.Resources.DinningSetH6_red;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "DinningV6":
                        if (type == 0)
                        {
                            img = BELVANIA.Properties.Resources.DinningSetV6;
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                            switch (tableStatus)
                            {
                                case TableStaus.Empty:
                                    img = BELVANIA.Properties.Resources.DinningSetV6;
                                    break;
                                case TableStaus.Picked:
                                    img = BELVANIA.Properties.Resources.DinningSetV6_red;
                                    break;
                                case TableStaus.Locked:
                                case TableStaus.WaitingToPClose:
                                    img = BELVANIA.Properties.Resources.DinningSetV6_red;
                                    break;
                                case TableStaus.Printed:
                                    img = BELVANIA.Properties.Resources.DinningSetV6_red;
                                    break;
                                case TableStaus.Ordered:
                                    img = BELVANIA.Properties.Resources.DinningSetV6_g;
                                    break;
                                case TableStaus.Temporary:
                                    img = BELVANIA.Properties.Resources.DinningSetV6_y;
                                    break;
                                case TableStaus.Settling:
                                    img = BELVANIA.Properties.Resources.DinningSetV6_y;
                                    break;
                                case TableStaus.CallPaper:
                                    img = BELVANIA.Properties.Resources.DinningSetV6_red;
                                    break;
                                case TableStaus.Associate:
                                    img = BELVANIA.Properties.Resources.DinningSetV6_red;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                }
                // The image is applied once, after the switch, so an exception earlier keeps the
                // old background and is only logged.
                btnTable.BackgroundImage = img;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "IntelliObject:SetTableBackgroundImage");
            }
        }

        /// <summary>
        /// Periodic sync from App.MonkeyUsedTable to the bound buttons. It runs only when
        /// ConnectionPool.Get returns a connection for the console terminal. Each button is handled
        /// in its own try, so one bad row does not stop the others, and every button is repainted
        /// at the end of its turn, even after an error.
        /// </summary>
        public void CheckTableStatus()
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "FrmKitchenTracking.SetStatus");
            if (conn != null)
            {
                try
                {
                    // One snapshot serves the whole loop, so rows that change during the loop are
                    // picked up on the next call.
                    Dictionary<int, UsedTable> UALL = App.MonkeyUsedTable.GetAll();
                    foreach (IntelliButton IB in IntelliButtonTable.Values)
                    {
                        try
                        {
                            // BindTable set every bound button's Tag to its Table.
                            int id = ((Table)IB.Tag).Id;
                            if (UALL.ContainsKey(id))
                            {
                                UsedTable UT = UALL[id];
                                IB.TerminalNumber = UT.TerminalNumber;
                                
                                // ShowRemoting runs while IB.Status still holds the old value, so
                                // it can undo the old association before the new status is copied
                                // in.
                                if (IB.Status != UT.TableStatus)  
                                {
                                    
                                    try
                                    {
                                        ShowRemoting(IB, UT);
                                    }
                                    catch (Exception ex)
                                    {
                                        Utility.WriteErrorLog(ex.Message + " " + ex.InnerException?.ToString(), "ShowRemoting - Update Table Status");
                                    }
                                }
                                IB.Status = UT.TableStatus;
                                // For an associated row, SalesOrderID holds the main table id. The
                                // id is added to the main table's TableAssociation once, and the
                                // button text becomes '@' plus the main table's name. For example,
                                // table 12 linked to main table 3 named A3 shows @A3.
                                if (IB.Status == TableStaus.Associate)
                                {
                                    IB.AssoniatiolID = Convert.ToInt32(UT.SalesOrderID);
                                    // Here frmValnoLor is the form type, so TableList is shared
                                    // across forms, unlike the FrmValnoLor instance field.
                                    if (!frmValnoLor.TableList[IB.AssoniatiolID].TableAssociation.Contains(IB.ID))
                                    {
                                        frmValnoLor.TableList[IB.AssoniatiolID].TableAssociation.Add(IB.ID);
                                    }
                                    IB.Text = this.AssonciateLogin + frmValnoLor.TableList[IB.AssoniatiolID].Name;
                                }
                                // The dining time image and the order count both come from the
                                // same row; the count is the number of order ids on it.
                                FrmValnoLor.SetDinningTimeBackImg(IB, UT);
                                FrmValnoLor.SetOrderCount(IB, UT.SalesOrderIDs.Count);
                            }
                            else
                            {
                                // No used row means the table is free: the dining time and order
                                // count are cleared, and the cached Table.Order is dropped.
                                FrmValnoLor.SetDinningTimeBackImg(IB, null);
                                FrmValnoLor.SetOrderCount(IB,0);
                                ((Table)IB.Tag).Order = null;
                                IB.TerminalNumber = string.Empty;
                                // Active states fall back to Empty and release the selection if it
                                // is this table. Empty, Picked and CallPaper are kept, so a local
                                // pick survives. An associated table is first unlinked and saved
                                // as Empty by BreakAssoniation.
                                switch (IB.Status)
                                {
                                    case TableStaus.Empty:
                                    case TableStaus.Picked:
                                        break;
                                    case TableStaus.Locked:
                                    case TableStaus.Printed:
                                    case TableStaus.Ordered:
                                    case TableStaus.Temporary:
                                    case TableStaus.Settling:
                                    case TableStaus.WaitingToPClose:
                                        if (this.CurrentSelectTable != null && IB.ID == this.CurrentSelectTable.ID)
                                        {
                                            this.CurrentSelectTable = null;
                                        }
                                        IB.Status = TableStaus.Empty;
                                        break;
                                    case TableStaus.CallPaper:
                                        break;
                                    case TableStaus.Associate:
                                        BreakAssoniation(IB);
                                        IB.Status = TableStaus.Empty;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.WriteErrorLog(ex.Message + " " + ex.InnerException?.ToString(), string.Format("CheckTableStatus:{0}:", IB.Text));
                        }
                        SetTableBackgroundImageByTable(IB);
                   }
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "CheckTableStatus");
                }
            }
        }
        /// <summary>
        /// Applies an association change to one button. If the button is currently associated, its
        /// id is removed from the old main table's list and its own name is restored. If the new
        /// row is Associate, the main table id is read from SalesOrderID, and SetAssociationStatus
        /// links the two buttons and saves the Associate status. The main table needs a bound
        /// button, because the lookup uses the indexer.
        /// </summary>
        private void ShowRemoting(IntelliButton IB, UsedTable UT)
        {
            if (IB != null && IB.Status == TableStaus.Associate)
            {
                frmValnoLor.TableList[IB.AssoniatiolID].TableAssociation.Remove(IB.ID);
                IB.Text = ((Table)IB.Tag).Name;
            }
            if (IB != null && UT != null && UT.TableStatus == TableStaus.Associate)
            {
                int mainid = Convert.ToInt32(UT.SalesOrderID);
                IntelliButton mainIB = IntelliButtonTable[frmValnoLor.TableList[mainid].Id];
                SetAssociationStatus(mainIB, IB);
            }
        }
        
        /// <summary>
        /// One-shot version of CheckTableStatus for a freshly bound plan. Each button takes its
        /// row's status, association, dining time and order count, and buttons without a row become
        /// Empty. No connection check is made. A single try wraps the whole loop, so one exception
        /// stops the remaining buttons.
        /// </summary>
        public void InitTableStatus()
        {
            try
            {
                Dictionary<int, UsedTable> UALL = App.MonkeyUsedTable.GetAll();

                foreach (IntelliButton IB in IntelliButtonTable.Values)
                {
                    int id = ((Table)IB.Tag).Id;
                    if (UALL.ContainsKey(id))
                    {
                        UsedTable UT = UALL[id];
                        ShowRemoting(IB, UT);
                        IB.Status = UT.TableStatus;
                        SetTableBackgroundImageByTable(IB);
                        FrmValnoLor.SetDinningTimeBackImg(IB, UT);
                        FrmValnoLor.SetOrderCount(IB, UT.SalesOrderIDs.Count);
                    }
                    else
                    {
                        IB.Status = TableStaus.Empty;
                        SetTableBackgroundImageByTable(IB);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message + " " + ex.InnerException?.ToString(), "InitTableStatus");
            }
           
            
        }
        #endregion

        /// <summary>
        /// Releases the local selection. App.CurrentTable is always cleared. A selected button that
        /// is Picked goes back to Empty, any other status is kept, and the button is repainted
        /// before the selection is dropped.
        /// </summary>
        public void RemoveUsedTable()
        {
            try
            {
                App.CurrentTable = null;
                if (this.CurrentSelectTable != null)
                {
                    this.CurrentSelectTable.Status = this.CurrentSelectTable.Status == TableStaus.Picked ? TableStaus.Empty : this.CurrentSelectTable.Status;
                    SetTableBackgroundImageByTable(this.CurrentSelectTable);
                    this.CurrentSelectTable = null;
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "IntelliObject:RemoveUsedTable");
            }
        }

        /// <summary>
        /// Looks up the private UsedTableList and returns null for an unknown id. The other methods
        /// here query App.MonkeyUsedTable.GetByTableID instead.
        /// </summary>
        public UsedTable GetByTableID(int TableID)
        {
            if (UsedTableList.ContainsKey(TableID))
                return UsedTableList[TableID];
            return null;
        }

        /// <summary>
        /// Its only effect is the reload described at btnNew_MouseEnter.
        /// </summary>
        private void Waiting_List_Clicked(object sender, EventArgs e)
        {
            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        /// <summary>
        /// Attached to Delivery objects by SetObjectInduvidualProperties. Its only effect is the
        /// reload described at btnNew_MouseEnter.
        /// </summary>
        private void Delivery_Clicked(object sender, EventArgs e)
        {
            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        /// <summary>
        /// Its only effect is the reload described at btnNew_MouseEnter.
        /// </summary>
        private void TableStatus_Clicked(object sender, EventArgs e)
        {
            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        /// <summary>
        /// Handles a waiter choice from a table's context menu. The sender must be a MenuItem
        /// nested as waiter item, then parent item, then a ContextMenu whose SourceControl is the
        /// table button; any other sender only reloads the exit value. The label is found or
        /// created in the first pnlFloorPlan found under the button's grandparent. Its name is lbl
        /// plus the button name, so there is at most one waiter label per table.
        /// </summary>
        private void AssignWaiter_Clicked(object sender, EventArgs e)
        {
            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            if (sender.GetType() == typeof(MenuItem))
            {
                MenuItem waiterItem = (MenuItem)sender;
                MenuItem parentItem = (MenuItem)waiterItem.Parent;
                ContextMenu contextMenu = (ContextMenu)parentItem.Parent;
                IntelliButton tableButton = (IntelliButton)contextMenu.SourceControl;
                Control floorPanel = tableButton.Parent;
                Control mainControl = floorPanel.Parent;
                Control[] floorPlans = mainControl.Controls.Find("pnlFloorPlan", true);
                floorPlans[0].SuspendLayout();
                tableButton.ServantID = 5;
                Label waiterLabel = new Label();
                waiterLabel.Name = "lbl" + tableButton.Name;
                if (!floorPlans[0].Controls.ContainsKey(waiterLabel.Name))
                {
                    // The button goes behind the other controls so the label added next is drawn
                    // above it.
                    tableButton.SendToBack();
                    waiterLabel.Name = "lbl" + tableButton.Name;
                    waiterLabel.Text = waiterItem.Text;
                    waiterLabel.Font = new Font(waiterLabel.Font, FontStyle.Bold | FontStyle.Underline);
                    waiterLabel.AutoSize = true;
                    waiterLabel.BackColor = Color.Transparent;
                    // Centres the label over the button, 15 pixels above it. For example, a button
                    // at (100, 200) that is 80 wide, with a 40-wide label, puts the label at (120,
                    // 185).
                    waiterLabel.Location = new System.Drawing.Point(tableButton.Location.X + tableButton.Size.Width / 2 - waiterLabel.Size.Width / 2, tableButton.Location.Y - 15);
                    waiterLabel.ForeColor = Color.Blue;
                    tableButton.ForeColor = Color.Blue;
                    waiterLabel.BringToFront();
                    floorPlans[0].Controls.Add(waiterLabel);
                    floorPlans[0].ResumeLayout();
                }
                else
                {
                    // Reusing the existing label keeps one label per table. A later choice
                    // replaces the text and switches both colours from blue to red.
                    Control[] labels = mainControl.Controls.Find("lbl" + tableButton.Name, true);
                    waiterLabel = (Label)labels[0];
                    waiterLabel.Location = new System.Drawing.Point(tableButton.Location.X + tableButton.Size.Width / 2 - waiterLabel.Size.Width / 2, tableButton.Location.Y - 15);
                    waiterLabel.Text = waiterItem.Text;
                    waiterLabel.ForeColor = Color.Red;
                    tableButton.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Makes CurrentSelectTable the current table and loads its order into the form. It returns
        /// false with nothing set when there is no selection, IsNew is true, or the button has no
        /// Table. A table with no used row becomes Picked locally and returns true. Otherwise the
        /// owner terminal is found, and the order is fetched from the console first and the owner
        /// second. Lock states are then settled, and the order is shown and cached in Table.Order.
        /// Each later false return leaves App.CurrentTable set.
        /// </summary>
        public bool PickTable(bool IsNew)
        {
            // The non-short-circuit | evaluates both operands; with bool operands the result is
            // the same as ||.
            if (this.CurrentSelectTable == null | IsNew)
                return false;
            Table table = (Table)this.CurrentSelectTable.Tag;
            if (table == null)
                return false;

            App.CurrentTable = table;
            App.OrderDispatchMode = DispatchMode.PickTable;
            App.POS pos = App.AppPos;
            try
            {
                UsedTable usedTable = App.MonkeyUsedTable.GetByTableID(table.Id);
                if (usedTable == null)
                {
                    this.CurrentSelectTable.Status = TableStaus.Picked;
                    usedTable = new UsedTable(table.Id, TableStaus.Picked, App.LocalTerminal.TerminalNumber);
                }
                else
                {
                    if (usedTable.TableStatus == TableStaus.Associate)
                        return false;

                    Terminal sourceTerminal = null;
                    SalesOrder sourceOrder = null;
                    // A table holding several orders goes to ShowTableInfo with a null order, and
                    // the pick stops there.
                    if (usedTable.SalesOrderIDs.Count > 1)
                    {
                        FrmValnoLor.ShowTableInfo(usedTable, table, sourceOrder);
                        return false;
                    }
                    // Owner lookup: the local terminal if the numbers match, otherwise the first
                    // remote with that number that is FlagOnLine. An offline owner leaves
                    // sourceTerminal null.
                    if (usedTable.TerminalNumber == App.LocalTerminal.TerminalNumber)
                    {
                        sourceTerminal = App.LocalTerminal;
                    }
                    else
                    {
                        foreach (Terminal t in App.RemoteTerminals)
                        {
                            if (usedTable.TerminalNumber == t.TerminalNumber && t.FlagOnLine)
                            {
                                sourceTerminal = t; break;
                            }
                        }
                    }
                    // Stops early only when both the owner and the console are unreachable. An
                    // unknown owner skips this test.
                    if (sourceTerminal != null && !sourceTerminal.Connectable)
                    {
                        if (App.ConsoleTerminal != null && !App.ConsoleTerminal.Connectable)
                        {
                            App.POSInfo(string.Format(Language.Get("PleaseCheckTheConnectionBetweenAnd", "Please check the connection between {0} and {1}"), usedTable.TerminalNumber, App.LocalTerminal.TerminalNumber));
                            return false;
                        }
                    }
                    usedTable.TableID = table.Id;
                    // Orders are looked up only for IDs longer than seven characters. Shorter ones
                    // go straight to the null-order handling below.
                    if (usedTable.SalesOrderID.Length > 7)
                    {
                        // The console is tried first, with full details, and becomes the order's
                        // Server. This path requires App.ConsoleTerminal to be set.
                        SalesOrder consoleOrder = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, usedTable.SalesOrderID);
                        if (consoleOrder != null)
                        {
                            sourceOrder = consoleOrder;
                            sourceOrder.Server = App.ConsoleTerminal.TerminalNumber;
                        }
                        else if (sourceTerminal != null)
                        {
                            if (sourceTerminal.Connectable)
                            {
                                try
                                {
                                    // On a multi-screen setup only the order header is read, the
                                    // same split the console retry below uses.
                                    if (Screen.AllScreens.Length > 1)
                                    {
                                        Utility.WriteLog(App.CurrentTable.Name + " is Picked. Read Order(" + usedTable.IDS + ") without details from " + sourceTerminal.TerminalNumber + ".", "PickTable.");
                                        sourceOrder = new SalesOrder().GetSalesOrderNonDetailsByID(sourceTerminal.TerminalNumber, usedTable.IDS);
                                    }
                                    else
                                    {
                                        Utility.WriteLog(App.CurrentTable.Name + " is Picked. Read Order(" + usedTable.IDS + ") with details from " + sourceTerminal.TerminalNumber + ".", "PickTable.");
                                        sourceOrder = new SalesOrder().GetSalesOrderAndDetailsByID(sourceTerminal.TerminalNumber, usedTable.IDS);
                                    }
                                }
                                catch { Utility.WriteErrorLog(string.Format("get the order {0} from Terminal {1} was ERROR .", usedTable.IDS, sourceTerminal.TerminalNumber), "SelectTable-getOrder"); }
                            }
                            else
                                Utility.WriteLog(string.Format("Terminal {0} is offine,cannot get the order {1} .", sourceTerminal.TerminalNumber, usedTable.IDS), "SelectTable-getOrder");
                        }
                        if (sourceOrder == null)
                        {
                            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                            {
                                try
                                {
                                    if (Screen.AllScreens.Length > 1)
                                    {
                                        Utility.WriteLog(App.CurrentTable.Name + " is Picked. Read Order(" + usedTable.IDS + ") without details from " + App.ConsoleTerminal.TerminalNumber + ".", "PickTable.");
                                        sourceOrder = new SalesOrder().GetSalesOrderNonDetailsByID(App.ConsoleTerminal.TerminalNumber, usedTable.IDS);
                                    }
                                    else
                                    {
                                        Utility.WriteLog(App.CurrentTable.Name + " is Picked. Read Order(" + usedTable.IDS + ") with details from " + App.ConsoleTerminal.TerminalNumber + ".", "PickTable.");
                                        sourceOrder = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, usedTable.IDS);
                                    }
                                    if (sourceOrder != null)
                                        sourceOrder.Server = App.ConsoleTerminal.TerminalNumber;
                                    else
                                        Utility.WriteLog(string.Format("get the order {0} from {1} fail.", usedTable.IDS, App.ConsoleTerminal.TerminalNumber), "SelectTable:getOrder ");
                                }
                                catch { Utility.WriteErrorLog(string.Format("get the order {0} from Terminal {1} was ERROR .", usedTable.IDS, App.ConsoleTerminal.TerminalNumber), "SelectTable:getOrder "); }
                            }
                            else
                                Utility.WriteLog(string.Format("Terminal {0} is offine,Cannot get the order {1} .", App.ConsoleTerminal.TerminalNumber, usedTable.IDS), "SelectTable:getOrder ");
                        }
                    }

                    // No order found. A reachable owner means another terminal holds the table, so
                    // the pick is refused. An unreachable owner gets two prompts. Confirming the
                    // first prompt cancels the pick. Declining it leads to the removal prompt, and
                    // confirming that frees the table as Empty, saves it, and continues to return
                    // true.
                    if (sourceOrder == null)
                    {
                        if (sourceTerminal != null)
                        {
                            if (sourceTerminal.Connectable)
                            {
                                App.POSInfo(string.Format(Language.Get("TheTableIsBeingUsedByTerminal", "The table is being used by terminal {0}."), usedTable.TerminalNumber));
                                return false;
                            }
                            if (App.POSConfirm(string.Format(Language.Get("TheTableIsBeingUsedByTerminal", "The table is being used by terminal {0}."), sourceTerminal.TerminalNumber)))
                                return false;
                            if (App.POSConfirm(string.Format(Language.Get("DoYouWantToRemoveTheOrderFrom", "Do you want to remove the order from {0} on {1}?"), usedTable.TableID, usedTable.TerminalNumber)))
                            {
                                usedTable.TableStausID = (int)TableStaus.Empty;
                                pos.SaveTableStatus(table, usedTable.TableStatus, usedTable.SalesOrderID);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            // No owner was found at all, for example because the remote is
                            // offline, so the pick is refused with the connection message.
                            App.POSInfo(string.Format(Language.Get("PleaseCheckTheConnectionBetweenAnd", "Please check the connection between {0} and {1}"), usedTable.TerminalNumber, App.LocalTerminal.TerminalNumber));
                            return false;
                        }
                    }
                    else
                    {
                        // The order is re-addressed before use: DataTerminal keeps the owner,
                        // TargetTerminal becomes the console, TerminalNumber becomes this
                        // terminal, and the order is bound to this table id.
                        sourceOrder.DataTerminal = usedTable.TerminalNumber;
                        sourceOrder.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
                        sourceOrder.TerminalNumber = App.LocalTerminal.TerminalNumber;
                        sourceOrder.TableID = table.Id;
                        // Only rows owned by this terminal can be unlocked in this block.
                        if (usedTable.TerminalNumber == App.LocalTerminal.TerminalNumber)
                        {
                            switch (usedTable.TableStatus)
                            {
                                case TableStaus.Locked:
                                case TableStaus.WaitingToPClose:
                                    // With no remote terminals, a Locked or WaitingToPClose row is
                                    // set back to Ordered and saved without asking.
                                    if (App.RemoteTerminals.Count == 0)
                                    {
                                        usedTable.TableStausID = (int)TableStaus.Ordered;
                                        pos.SaveTableStatus(table, usedTable.TableStatus, usedTable.SalesOrderID);
                                    }
                                    else
                                    {
                                        bool disconnected = false;
                                        bool offline = false;
                                        bool inUse = false;
                                        // Each remote is classed as offline, reachable or
                                        // disconnected, and reachable ones check whether the
                                        // table's row in App.MonkeyUsedTable is Locked. For
                                        // example, one offline remote plus one online but
                                        // unreachable remote sets both offline and disconnected,
                                        // so the offline-terminal prompt appears. If every remote
                                        // is reachable, no prompt is shown and the row is left as
                                        // it is.
                                        foreach (Terminal t in App.RemoteTerminals)
                                        {
                                            if (!t.FlagOnLine)
                                            {
                                                offline = true;
                                            }
                                            else if (t.Connectable)
                                            {
                                                UsedTable remoteTable = App.MonkeyUsedTable.Get(usedTable.TableID);
                                                if (remoteTable != null && remoteTable.TableStatus == TableStaus.Locked)
                                                    inUse = true;
                                            }
                                            else
                                            {
                                                disconnected = true;
                                            }
                                        }
                                        // inUse only shows a message; it does not stop the pick.
                                        if (inUse)
                                            App.POSInfo(Language.Get("TheTableIsInUsedByAnotherTerminal", "The table  is in used by another terminal."));
                                        // Without a disconnected remote no unlock is offered, even
                                        // if some remote is offline.
                                        if (disconnected)
                                        {
                                            if (offline)
                                            {
                                                if (App.POSConfirm(string.Format(Language.Get("ThisTableCouldBeLockedByAnOfflineTerminalDoYouWantToUnlockIt", "This table could be locked by an Offline Terminal, do you want to unlock it?"))))
                                                {
                                                    usedTable.TableStausID = (int)TableStaus.Ordered;
                                                    pos.SaveTableStatus(table, usedTable.TableStatus, usedTable.SalesOrderID);
                                                }
                                            }
                                            else
                                            {
                                                if (App.POSConfirm(string.Format(Language.Get("ThisErrorCouldBeCausedByAcrashDoYouWantToUnlockIt", "This error could be caused by a crash, do you want to unlock it?"))))
                                                {
                                                    usedTable.TableStausID = (int)TableStaus.Ordered;
                                                    pos.SaveTableStatus(table, usedTable.TableStatus, usedTable.SalesOrderID);
                                                }
                                            }
                                        }
                                    }
                                    break;
                                // Settling is reset to Ordered only on a terminal with no remotes.
                                case TableStaus.Settling:
                                    if (App.RemoteTerminals.Count == 0)
                                    {
                                        usedTable.TableStausID = (int)TableStaus.Ordered;
                                        pos.SaveTableStatus(table, usedTable.TableStatus, usedTable.SalesOrderID);
                                    }
                                    break;
                            }
                        }
                        else if (usedTable.TableStatus == TableStaus.Locked || usedTable.TableStatus == TableStaus.WaitingToPClose || usedTable.TableStatus == TableStaus.Settling || usedTable.TableStatus == TableStaus.CallPaper)
                        {
                            // Rows owned by another terminal that are Locked, WaitingToPClose,
                            // Settling or CallPaper are refused. Other states are picked as they
                            // are.
                            App.POSInfo(Language.Get("TheTableIsBeingUsedByAnotherTerminal", "The table  is being used by another terminal."));
                            return false;
                        }
                        // With a second screen, the order is also shown through
                        // Program.ADSDisplay.
                        if (Screen.AllScreens.Length > 1)
                        {
                            Program.ADSDisplay.Display(sourceOrder);
                        }
                        // The loaded order is cached on the Table. CheckTableStatus clears this
                        // cache when the table's row disappears.
                        table.Order = sourceOrder;
                        FrmValnoLor.ShowTableInfo(usedTable, table, sourceOrder);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message + " " + ex.InnerException?.ToString(), "PickTable");
                return false;
            }
        }

        /// <summary>
        /// Variant of PickTable that prepares the current table and its order state without caching
        /// or showing the order. Here the connection check comes before the multi-order check, and
        /// several orders trigger a refresh instead of ShowTableInfo. Orders are always read with
        /// details, and an owner order with no items is discarded. WaitingToPClose is not treated
        /// as locked, and the current user id is stamped on the order.
        /// </summary>
        public bool SelectTable()
        {
            if (this.CurrentSelectTable == null)
                return false;
            Table table = (Table)this.CurrentSelectTable.Tag;
            if (table == null)
                return false;

            App.CurrentTable = table;
            App.OrderDispatchMode = DispatchMode.PickTable;
            Terminal sourceTerminal = null;
            SalesOrder sourceOrder = null;
            UsedTable usedTable = App.MonkeyUsedTable.GetByTableID(table.Id);
            try
            {
                if (usedTable == null)
                {
                    this.CurrentSelectTable.Status = TableStaus.Picked;
                    usedTable = new UsedTable(table.Id, TableStaus.Picked, App.LocalTerminal.TerminalNumber);
                }
                else
                {
                    if (usedTable.TableStatus == TableStaus.Associate)
                        return false;
                    if (usedTable.TerminalNumber == App.LocalTerminal.TerminalNumber)
                    {
                        sourceTerminal = App.LocalTerminal;
                    }
                    else
                    {
                        foreach (Terminal t in App.RemoteTerminals)
                        {
                            if (usedTable.TerminalNumber == t.TerminalNumber && t.FlagOnLine)
                            {
                                sourceTerminal = t; break;
                            }
                        }
                    }
                    if (sourceTerminal != null && !sourceTerminal.Connectable)
                    {
                        if (App.ConsoleTerminal != null && !App.ConsoleTerminal.Connectable)
                        {
                            App.POSInfo(string.Format(Language.Get("PleaseCheckTheConnectionBetweenAnd", "Please check the connection between {0} and {1}"), usedTable.TerminalNumber, App.LocalTerminal.TerminalNumber));
                            return false;
                        }
                    }
                    // Several orders on one table: the timer is stopped while App.CurrentTable is
                    // cleared and a UDP refresh is requested, then restarted, and the selection is
                    // refused.
                    if (usedTable.SalesOrderIDs.Count > 1)
                    {
                        FrmValnoLor.timer.Stop();
                        App.CurrentTable = null;
                        App.MultipleEngine.UDP.IsRefresh = true;
                        FrmValnoLor.timer.Start();
                        return false;
                    }
                    usedTable.TableID = table.Id;
                    if (usedTable.SalesOrderID.Length > 7)
                    {
                        SalesOrder consoleOrder = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, usedTable.SalesOrderID);
                        if (consoleOrder != null)
                        {
                            sourceOrder = consoleOrder;
                            sourceOrder.Server = App.ConsoleTerminal.TerminalNumber;
                        }
                        else if (sourceTerminal != null)
                        {
                            if (sourceTerminal.Connectable)
                            {
                                try
                                {
                                    Utility.WriteLog(table.Name + " is Picked. Read Order(" + usedTable.IDS + ") with details from " + sourceTerminal.TerminalNumber + ".", "SelectTable.");
                                    sourceOrder = new SalesOrder().GetSalesOrderAndDetailsByID(sourceTerminal.TerminalNumber, usedTable.IDS);
                                    // An owner order with no items is dropped so that the console
                                    // is asked instead.
                                    if (sourceOrder != null)
                                    {
                                        if (sourceOrder.Items.Count > 0)
                                            sourceOrder.Server = sourceTerminal.TerminalNumber;
                                        else
                                            sourceOrder = null;
                                    }
                                }
                                catch { Utility.WriteErrorLog(string.Format("get the order {0} from Terminal {1} was ERROR .", usedTable.IDS, sourceTerminal.TerminalNumber), "SelectTable-getOrder"); }
                            }
                            else
                                Utility.WriteLog(string.Format("Terminal {0} is offine,cannot get the order {1} .", sourceTerminal.TerminalNumber, usedTable.IDS), "SelectTable-getOrder");
                        }
                        // Console fallback, skipped when no console terminal is configured.
                        if (sourceOrder == null && App.ConsoleTerminal != null)
                        {
                            if (App.ConsoleTerminal.Connectable)
                            {
                                try
                                {
                                    Utility.WriteLog(table.Name + " is Picked. Read Order(" + usedTable.IDS + ") with details from " + App.ConsoleTerminal.TerminalNumber + ".", "SelectTable.");
                                    sourceOrder = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, usedTable.IDS);
                                    if (sourceOrder != null)
                                        sourceOrder.Server = App.ConsoleTerminal.TerminalNumber;
                                    else
                                        Utility.WriteLog(string.Format("get the order {0} from {1} fail.", usedTable.IDS, App.ConsoleTerminal.TerminalNumber), "SelectTable:getOrder ");
                                }
                                catch { Utility.WriteErrorLog(string.Format("get the order {0} from Terminal {1} was ERROR .", usedTable.IDS, App.ConsoleTerminal.TerminalNumber), "SelectTable:getOrder "); }
                            }
                            else
                                Utility.WriteLog(string.Format("Terminal {0} is offine,Cannot get the order {1} .", App.ConsoleTerminal.TerminalNumber, usedTable.IDS), "SelectTable:getOrder ");
                        }
                    }
                    // This inner try logs errors from the prompts and lock handling and returns
                    // false, separately from the outer try.
                    try
                    {
                        if (sourceOrder == null)
                        {
                            if (sourceTerminal != null)
                            {
                                if (sourceTerminal.Connectable)
                                {
                                    App.POSInfo(string.Format(Language.Get("TheTableIsBeingUsedByTerminal", "The table is being used by terminal {0}."), usedTable.TerminalNumber));
                                    return false;
                                }
                                if (App.POSConfirm(string.Format(Language.Get("TheTableIsBeingUsedByTerminal", "The table is being used by terminal {0}."), sourceTerminal.TerminalNumber)))
                                    return false;
                                if (App.POSConfirm(string.Format(Language.Get("DoYouWantToRemoveTheOrderFrom", "Do you want to remove the order from {0} on {1}?"), usedTable.TableID, usedTable.TerminalNumber)))
                                {
                                    usedTable.TableStausID = (int)TableStaus.Empty;
                                    App.AppPos.SaveTableStatus(table, usedTable.TableStatus, usedTable.SalesOrderID);
                                }
                                else
                                    return false;
                            }
                            else
                            {
                                App.POSInfo(string.Format(Language.Get("PleaseCheckTheConnectionBetweenAnd", "Please check the connection between {0} and {1}"), usedTable.TerminalNumber, App.LocalTerminal.TerminalNumber));
                                return false;
                            }
                        }
                        else
                        {
                            sourceOrder.TerminalNumber = App.LocalTerminal.TerminalNumber;
                            sourceOrder.TableID = table.Id;
                            sourceOrder.ActionUserID = App.CurrentUser.Id;
                            if (usedTable.TerminalNumber == App.LocalTerminal.TerminalNumber)
                            {
                                switch (usedTable.TableStatus)
                                {
                                    case TableStaus.Locked:
                                        // With no remotes the row is saved even when the order has
                                        // no items. Only an order with items moves to Ordered, so
                                        // an empty order keeps Locked as the saved status.
                                        if (App.RemoteTerminals.Count == 0)
                                        {
                                            if (sourceOrder.Items.Count > 0)
                                                usedTable.TableStausID = (int)TableStaus.Ordered;
                                            App.AppPos.SaveTableStatus(table, usedTable.TableStatus, usedTable.SalesOrderID);
                                        }
                                        else
                                        {
                                            bool disconnected = false;
                                            bool offline = false;
                                            bool inUse = false;
                                            foreach (Terminal t in App.RemoteTerminals)
                                            {
                                                if (!t.FlagOnLine)
                                                {
                                                    offline = true;
                                                }
                                                else if (t.Connectable)
                                                {
                                                    UsedTable remoteTable = App.MonkeyUsedTable.Get(usedTable.TableID);
                                                    if (remoteTable != null && remoteTable.TableStatus == TableStaus.Locked)
                                                        inUse = true;
                                                }
                                                else
                                                {
                                                    disconnected = true;
                                                }
                                            }
                                            if (inUse)
                                                App.POSInfo(Language.Get("TheTableIsInUsedByAnotherTerminal", "The table  is in used by another terminal."));
                                            if (disconnected)
                                            {
                                                if (offline)
                                                {
                                                    if (App.POSConfirm(string.Format(Language.Get("ThisTableCouldBeLockedByAnOfflineTerminalDoYouWantToUnlockIt", "This table could be locked by an Offline Terminal, do you want to unlock it?"))))
                                                    {
                                                        usedTable.TableStausID = (int)TableStaus.Ordered;
                                                        App.AppPos.SaveTableStatus(table, usedTable.TableStatus, usedTable.SalesOrderID);
                                                    }
                                                }
                                                else
                                                {
                                                    if (App.POSConfirm(string.Format(Language.Get("ThisErrorCouldBeCausedByAcrashDoYouWantToUnlockIt", "This error could be caused by a crash, do you want to unlock it?"))))
                                                    {
                                                        usedTable.TableStausID = (int)TableStaus.Ordered;
                                                        App.AppPos.SaveTableStatus(table, usedTable.TableStatus, usedTable.SalesOrderID);
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    case TableStaus.Settling:
                                        if (App.RemoteTerminals.Count == 0)
                                        {
                                            usedTable.TableStausID = (int)TableStaus.Ordered;
                                            App.AppPos.SaveTableStatus(table, usedTable.TableStatus, usedTable.SalesOrderID);
                                        }
                                        break;
                                }
                            }
                            else if (usedTable.TableStatus == TableStaus.Locked || usedTable.TableStatus == TableStaus.Settling || usedTable.TableStatus == TableStaus.CallPaper)
                            {
                                // Unlike in PickTable, a WaitingToPClose row owned by another
                                // terminal is not refused here.
                                App.POSInfo(Language.Get("TheTableIsBeingUsedByAnotherTerminal", "The table  is being used by another terminal."));
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteErrorLog(ex.Message + " " + ex.InnerException?.ToString(), "SelectTable.Init.Order");
                        return false;
                    }
                }
                // The table is selected when it has no used row or passed every check, and
                // App.CurrentTable stays set.
                return true;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message + " " + ex.InnerException?.ToString(), "SelectTable");
                return false;
            }
        }

        /// <summary>
        /// Reconciles a used row whose order now names a different table; when the order's TableID
        /// matches tb, nothing happens. Otherwise the target is found through the shared
        /// frmValnoLor.FloorplanUsedTable list and App.MonkeyUsedTable. With no target row, a new
        /// row is saved with ut's status and terminal and the order id. If the target already holds
        /// one of ut's order ids, nothing is added. If the target belongs to the same terminal,
        /// ut's SalesOrderID is appended when missing. In these three cases ut is deleted and true
        /// is returned.
        /// </summary>
        private bool CheckTableID(SalesOrder RemtingOrder, UsedTable ut, Table tb)
        {
            bool moved = false;
            if (RemtingOrder.TableID != tb.Id)
            {
                UsedTable targetTable = null;
                int targetTableId = 0;
                Table floorTable = BELVANIA.ValnoLor.frmValnoLor.FloorplanUsedTable.Find(d => d.Id == RemtingOrder.TableID);
                if (floorTable != null)
                {
                    targetTableId = floorTable.Id;
                    targetTable = App.MonkeyUsedTable.Get(targetTableId);
                }
                if (targetTable == null)
                {
                    targetTable = new UsedTable(targetTableId, ut.TableStatus, ut.TerminalNumber, RemtingOrder.Id);
                    targetTable.Save();
                    ut.Delete();
                    moved = true;
                }
                else if (targetTable.CheckOrderID(ut.SalesOrderIDs))
                {
                    ut.Delete();
                    moved = true;
                }
                else if (targetTable.TerminalNumber == ut.TerminalNumber)
                {
                    if (!targetTable.SalesOrderIDs.Contains(ut.SalesOrderID))
                    {
                        targetTable.SalesOrderIDs.Add(ut.SalesOrderID);
                        targetTable.Save();
                    }
                    ut.Delete();
                    moved = true;
                }
            }
            return moved;
        }

        private void CheckMoveTable(Dictionary<int, UsedTable> UALL)
        {
        }

        /// <summary>
        /// Moves the order of selectTable onto MergeToTable while merge mode is on. Both tables
        /// must already have rows in App.MonkeyUsedTable. Both rows are saved as Locked before the
        /// user confirms. A cancel, a refused status, a failed merge or an exception then saves
        /// both UsedTable objects back, while a successful merge saves only the target.
        /// </summary>
        public void MergeTable(IntelliButton selectTable, IntelliButton MergeToTable)
        {
            if (!IsMergeTable)
                return;

            // This check relies on enum order. A target status before Printed or after Settling is
            // refused silently, and merge mode stays on.
            if (MergeToTable.Status < TableStaus.Printed || MergeToTable.Status > TableStaus.Settling)
            {
                return;
            }
            
            Table sourceTable = (Table)selectTable.Tag;
            Table toTable = (Table)MergeToTable.Tag;

            try
            {
                FrmValnoLor.ShowPrinterError(string.Format( Language.Get("MergingTableFromTo", "Merging table from {0} to {1}"), sourceTable.Name, toTable.Name));
            }
            catch { }


            // The statuses are captured before locking, and they decide the target's final status
            // after the merge.
            TableStaus SourceTableStatus;
            TableStaus ToTableStatus;

            UsedTable SourceTable = App.MonkeyUsedTable.Get(sourceTable.Id);
            UsedTable ToTable = App.MonkeyUsedTable.Get(toTable.Id);
            SourceTableStatus = SourceTable.TableStatus;
            ToTableStatus = ToTable.TableStatus;
            // Locked is a state that PickTable and SelectTable refuse for rows owned by another
            // terminal.
            App.AppPos.SaveTableStatus(sourceTable, TableStaus.Locked, SourceTable.SalesOrderID, SourceTable.FlagPrinted);
            App.AppPos.SaveTableStatus(toTable, TableStaus.Locked, ToTable.SalesOrderID, ToTable.FlagPrinted);

            string TableStrMatch = Language.Get("TableNumberName", "Table#:"); string strMessageBoxContent;
            strMessageBoxContent = string.Format("{0}{1}-->{0}{2}", TableStrMatch, sourceTable.Name, toTable.Name) + Environment.NewLine + Environment.NewLine;
            strMessageBoxContent =strMessageBoxContent   + Language.Get("AreYouSureToMERGE", "Are you sure to MERGE?") + Environment.NewLine;
            InfoForm frm = new InfoForm(Language.Get("MergeTable", "Merge Table"), strMessageBoxContent , InformationType.WarnAndConfirm);
            
            frm.TopMost = true;

            // Cancel happens before the background process is stopped, so this branch does not
            // restart it. IsMergeTable stays on so another target can be chosen.
            if(frm.ShowDialog()== DialogResult.Cancel)
            {
                App.AppPos.SaveTableStatus(SourceTable);
                App.AppPos.SaveTableStatus(ToTable);
                FrmValnoLor.ShowPrinterError(Language.Get("ChooseaTableToMergerTo", "Choose a Table to merger to "));
                frm.Dispose();
                return;
            }
            frm.Dispose();
            Utility.WriteLog("Attempt to merge order from " + sourceTable.Id.ToString() + " to " + toTable.Id.ToString(), "Merge Table");
            Utility.WriteLog("Merge table action is acquiring a lock", "Merge Table");

            // Background work is stopped for the merge itself. Each later early return restarts it
            // before leaving, and the normal end restarts it once.
            FrmValnoLor.StopBackgroundProcess("MergeTable");
            Utility.WriteLog("Merge table gets the lock", "Merge Table");

            Utility.WriteLog("Merge table action starts", "Merge Table");
            try
            {
                // A manager user set on the form is recorded in place of the current user.
                int UserID = FrmValnoLor.ManageUser != null ? FrmValnoLor.ManageUser.Id : App.CurrentUser.Id;
                // Both tables must be Ordered, Temporary or Printed, as held in the UsedTable
                // objects fetched at the start. Otherwise an error box is shown, both rows are
                // saved back and merge mode stays on.
                if (SourceTable.TableStatus != TableStaus.Ordered && SourceTable.TableStatus != TableStaus.Temporary && SourceTable.TableStatus != TableStaus.Printed)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(  Language.Get("CannotMergeTable", "The table is being used.Cannot Merge the table."));
                    
                    InfoForm frmBox = new InfoForm(Language.Get("MergeTable", "Merge Table"), sb.ToString(), InformationType.Error);
                    frmBox.TopMost = true;
                    frmBox.ShowDialog();


                    App.AppPos.SaveTableStatus(SourceTable);
                    App.AppPos.SaveTableStatus(ToTable);
                    FrmValnoLor.ShowPrinterError(Language.Get("ChooseaTableToMergerTo", "Choose a Table to merger to "));
                    FrmValnoLor.StartBackgroundProcess();
                    frmBox.Dispose();
                    return;
                }

                else if (ToTable.TableStatus != TableStaus.Ordered && ToTable.TableStatus != TableStaus.Temporary && ToTable.TableStatus != TableStaus.Printed)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(Language.Get("CannotMergeTable", "The table is being used.Cannot Merge the table."));
                    InfoForm frmBox = new InfoForm(Language.Get("MergeTable", "Merge Table"), sb.ToString(), InformationType.Error);
                    frmBox.TopMost = true;
                    frmBox.ShowDialog();


                    App.AppPos.SaveTableStatus(SourceTable);
                    App.AppPos.SaveTableStatus(ToTable);
                    FrmValnoLor.ShowPrinterError(Language.Get("ChooseaTableToMergerTo", "Choose a Table to merger to "));
                    FrmValnoLor.StartBackgroundProcess();
                    frmBox.Dispose();
                    return;

                }

                // After MultipleEngine.MergeOrder succeeds, the target becomes Printed if either
                // table was Printed before the lock, otherwise Ordered, and FlagPrinted is cleared
                // in both cases. For example, source Ordered with target Printed gives Printed,
                // while source Temporary with target Ordered gives Ordered.
                if (App.MultipleEngine.MergeOrder(SourceTable, ToTable, UserID))
                {
                    if(SourceTableStatus == TableStaus.Printed || ToTableStatus == TableStaus.Printed)
                    {
                        ToTable.TableStatus = TableStaus.Printed;
                        ToTable.FlagPrinted = false;
                    }
                    else
                    {
                        ToTable.TableStatus = TableStaus.Ordered;
                        ToTable.FlagPrinted = false;
                    }
                    App.AppPos.SaveTableStatus(ToTable);

                    // Two audit entries are written. The first, of type MergeTable, is filed
                    // against the target's order, and its text lists terminal, table name, table
                    // id and order id for both sides. The second, of type 2, is filed against the
                    // source's order and names the target order.
                    AuditLog.AuditLog auditLog = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.MergeTable, UserID, Language.Get("MergeTable", "Merge Table"), ToTable.SalesOrderID, System.Guid.Empty,decimal.Zero);
                    auditLog.TopMost = true;
                    auditLog.SaveAuditLog(string.Format("移台 {0}.{6}({1}).{2} 到 {3}.{7}({4}).{5} ", SourceTable.TerminalNumber, SourceTable.TableID, SourceTable.SalesOrderID, ToTable.TerminalNumber,ToTable.TableID, ToTable.SalesOrderID,sourceTable.Name,toTable.Name));
   
                    auditLog.Dispose();
                    auditLog = new AuditLog.AuditLog(2, UserID, Language.Get("MergeTable", "Merge Table"), SourceTable.SalesOrderID, System.Guid.Empty,decimal.Zero);
                    auditLog.TopMost = true;
                    auditLog.SaveAuditLog(string.Format("移台# {0} ", ToTable.SalesOrderID));

                    // Refreshes every bound button from the store so both tables show their new
                    // states.
                    CheckTableStatus();
                    auditLog.Dispose();
                    
                }
                else
                {
                    Utility.WriteErrorLog("Merge fail...", "Merge Table");
                    App.AppPos.SaveTableStatus(SourceTable);
                    App.AppPos.SaveTableStatus(ToTable);
                }
            }
            catch (Exception ex) { Utility.WriteErrorLog(ex.Message, "Merge Table");
                    App.AppPos.SaveTableStatus(SourceTable);
                    App.AppPos.SaveTableStatus(ToTable);
            }

            // Reached after success, failure or exception: a UDP refresh is requested, merge mode
            // ends and background work restarts.
            App.MultipleEngine.UDP.IsRefresh = true;
            this.IsMergeTable = false;
            FrmValnoLor.StartBackgroundProcess();
            Utility.WriteLog("Merge table action ends", "Merge Table");
        }

        /// <summary>
        /// Re-applies a main table's associations by linking its button with the button of each id
        /// in table.TableAssociation. The main table and every associated table need bound buttons;
        /// a missing one is logged and ends the loop.
        /// </summary>
        public void SetAssociationStatus(Table table)
        {
            try{
            int count = table.TableAssociation.Count;
            if (count == 0)
                return;

            IntelliButton mainIB = IntelliButtonTable[table.Id];
            foreach(int tid in table.TableAssociation)
            {
                IntelliButton AssociateIB = IntelliButtonTable[frmValnoLor.TableList[tid].Id];
                SetAssociationStatus(mainIB, AssociateIB);
            }
            }
            catch(Exception ex)
            {
                Utility.WriteErrorLog(ex.Message + " " + ex.InnerException?.ToString(), "SetAssociationStatus");
            }
        }

        /// <summary>
        /// Links one table to a main table and saves the link. It returns false when either button
        /// is untagged, both show the same text, the associated button's status is above Locked in
        /// enum order, the associated table has associations of its own, or the main table id is
        /// below 1. On success the id is added to the main list once, and the button shows '@' plus
        /// the main name. The Associate status is saved with the main table id as its order id,
        /// which CheckTableStatus later reads back.
        /// </summary>
        public bool SetAssociationStatus(IntelliButton MainButton, IntelliButton AssociationButton)
        {
            try
            {
                if (MainButton.Tag == null || AssociationButton.Tag == null || MainButton.Text == AssociationButton.Text)
                {
                    return false;
                }
                Table AssTable = (Table)AssociationButton.Tag;
                if (AssociationButton.Status > TableStaus.Locked)
                {
                    return false;
                }

                // Refusing a table that is itself a main table keeps associations one level deep.
                if (AssTable != null && AssTable.TableAssociation.Count > 0)
                { return false; }
                if (AssTable != null)
                {

                    Table mainTable = (Table)MainButton.Tag;
                    if (mainTable.Id < 1)
                        return false;
                    if (!mainTable.TableAssociation.Contains(AssTable.Id))
                    {
                        mainTable.TableAssociation.Add(AssTable.Id);
                    }
                    AssociationButton.Status = TableStaus.Associate;
                    AssociationButton.AssoniatiolID = mainTable.Id;
                    AssociationButton.Text = this.AssonciateLogin + mainTable.Name;
                    SetTableBackgroundImageByTable(AssociationButton);
                    App.AppPos.SaveTableStatus(AssTable, TableStaus.Associate, mainTable.Id.ToString());
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "IntelliObject:SetAssociationStatus");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlinks every table associated with this one, one per recursive call. The first listed
        /// id is broken, which removes it from its main table's list, and the call repeats until
        /// the list is empty. For example, [5, 9] becomes [9] and then [], ending the recursion.
        /// Each associated button's AssoniatiolID must name this table so that the list shrinks on
        /// every call.
        /// </summary>
        public void ClearAssoniationByTable(Table table)
        {
            if (table.TableAssociation.Count == 0)
                return;

            int Assoicationid = frmValnoLor.TableList[table.TableAssociation[0]].Id;
            IntelliButton AssoicationIB = IntelliButtonTable[Assoicationid];
            BreakAssoniation(AssoicationIB);
            ClearAssoniationByTable(table);
        }
        /// <summary>
        /// Unlinks the currently selected table; CurrentSelectTable must not be null.
        /// </summary>
        public void BreakAssoniation()
        {
            BreakAssoniation(this.CurrentSelectTable);
        }
        /// <summary>
        /// Returns an associated table to its plain state. The row is saved as Empty with the
        /// table's own id as its order id, and the button gets back its own name and plain image.
        /// The id is then removed from the main table's TableAssociation, read through the shared
        /// frmValnoLor.TableList, so AssoniatiolID must name a table in that list.
        /// </summary>
        public void BreakAssoniation(IntelliButton IB)
        {
                int ABMainTableID = IB.AssoniatiolID;
                int abid = IB.ID;
                Table tb = (Table)IB.Tag;
                App.AppPos.SaveTableStatus(tb, TableStaus.Empty, abid.ToString());
                IB.Text = tb.Name;
                IB.Status = TableStaus.Empty;
                SetTableBackgroundImageByTable(IB);
                if (frmValnoLor.TableList[ABMainTableID].TableAssociation.Contains(abid))
                {
                    frmValnoLor.TableList[ABMainTableID].TableAssociation.Remove(abid);
                }
        }



        /// <summary>
        /// Only turns search mode off, and only while a table is selected.
        /// </summary>
        public void SearchTable(Table tb)
        {
            if (CurrentSelectTable != null)
            {
                this.IsSearch = false;
            }
        }

        /// <summary>
        /// Stored as a byte. GetObjectAttributesForDesign maps the record's angle values 0 to 3
        /// onto these members in declaration order, so reordering them changes how saved plans
        /// rotate.
        /// </summary>
        public enum EnumObjectAngle: byte { Zero, Ninty, OneHundredEighty, TwoHunderdSeventy }
    }
}
