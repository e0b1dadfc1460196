/*
 * Builds the floor-plan buttons from plan text lines and runs every table action on them: seating,
 * order lookup, move, merge, join and search. GetControls parses one line into shared fields and
 * at once turns them into an IntelliButton, so parsing and building must alternate line by line.
 * Dining buttons are bound to App.Tables entries and kept in IntelliButtonTable, which
 * CheckTableStatus and InitTableStatus repaint from UsedTable records. Clicks pass through
 * EventClick and then DinningFunc, whose mode flags turn two clicks into a source held in
 * CurrentSelectTable and a target; with no flag set, SelectTable or PickTable load the table's
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// One instance serves one frmValnoLor. Many methods share instance fields (parse results, the
    /// current selection, the mode flags, the image toggle) and depend on the order in which those
    /// are set, so most methods here read state that an earlier call must already have written.
    /// </summary>
    public class IntelliObject
    {
        #region "FUNCTION FOR FORM DESGIN"

        /// <summary>
        /// Only buttons bound by BindTable are kept here, each with a Table in its Tag. GetControls
        /// clears the list before binding, and binding happens only in dining dispatch mode, so in
        /// other modes the list stays empty and the refresh, join and lookup code that searches it
        /// finds nothing.
        /// </summary>
        public List<IntelliButton> IntelliButtonTable = new List<IntelliButton>();

        /// <summary>
        /// Form that owns the floor plan; used here for the panel size, dialogs, status text, menu
        /// state, the timer and pausing background work.
        /// </summary>
        private frmValnoLor FrmValnoLor;

        private Random ran = new Random();

        /// <summary>
        /// Each CreateObject call replaces this with a fresh button, so it only refers to the last
        /// one built.
        /// </summary>
        private IntelliButton btnNew;

        /// <summary>
        /// Position read from the current plan line. SetLocationOfObject treats it as a percentage
        /// of the panel or as pixels, depending on IsPos.
        /// </summary>
        private double positionX;
        private double positionY;
        /// <summary>
        /// Last picture chosen or loaded by SetTableBackgroundImage; it is shared state for the
        /// whole instance, not kept per button.
        /// </summary>
        private Image img;
        /// <summary>
        /// Table id from the fifth segment of the current line; a blank value gives 0.
        /// </summary>
        private int objId;
        /// <summary>
        /// Copied to the new button's text by CreateObject; GetObjectAttributesForDesign assigns it
        /// only when objId matches an App.Tables entry.
        /// </summary>
        private String objText = String.Empty;
        /// <summary>
        /// Segments of the current plan line split on ';'. The parser reads indexes 0 to 4, so a
        /// line with fewer than five segments throws.
        /// </summary>
        private String[] tempAttributes;
        private String objName = String.Empty;
        /// <summary>
        /// Width and height parsed from the third segment; they become pixel sizes through
        /// Convert.ToInt32, which rounds halves to even, so 80.5 becomes 80 and 81.5 becomes 82.
        /// </summary>
        private double[] objSize1;
        /// <summary>
        /// Angle parsed from the fourth segment and copied to each new button by
        /// SetObjectCommonProperties; SetBackgroundImage also reads it.
        /// </summary>
        private EnumObjectAngle objAngle = EnumObjectAngle.Zero;

        /// <summary>
        /// True when plan positions are percentages of the panel, false when they are pixels.
        /// GetControls sets it back to true and decides it once per plan before any button is
        /// built.
        /// </summary>
        private Boolean IsPos = true;

        /// <summary>
        /// Keeps the form reference that nearly every method here dereferences, so it must not be
        /// null.
        /// </summary>
        public IntelliObject(frmValnoLor fi)
        {
            this.FrmValnoLor = fi;
        }

        /// <summary>
        /// Exposes the parsed X value; there is no setter, so only GetObjectAttributesForDesign
        /// changes it.
        /// </summary>
        public double PositionX
        {
            get { return positionX; }
        }

        public double PositionY
        {
            get { return positionY; }
        }

        /// <summary>
        /// Read by SetObjectCommonProperties and SetBackgroundImage; setting it affects the next
        /// button built or the next rotation.
        /// </summary>
        public EnumObjectAngle ObjectAngle
        {
            get { return objAngle; }
            set { objAngle = value; }
        }

        /// <summary>
        /// Turns the lines of App.FloorPlans[fileName] into buttons, with the array index matching
        /// the line index. The coordinate mode is decided over the whole plan first, because a
        /// single pixel-style line switches every line of the plan to pixels; then each line is
        /// parsed and built before the next one is read.
        /// </summary>
        public Control[] GetControls(string fileName)
        {
            // The array is sized to the plan's line count and filled in order by the second loop.
            Control[] tempControls = new Control[App.FloorPlans[fileName].Length];
            // Every plan starts as percentages; the scan below can only switch that off.
            IsPos = true;
            for (int i = 0; i < App.FloorPlans[fileName].Length; i++)
            {
                // A match means at least one coordinate on the line has exactly three digits. For
                // example 'Location = 120,40;' matches and turns IsPos off for the whole plan,
                // while 'Location = 25,40;' does not. The text must have one space on each side of
                // '=' and a ';' right after the Y value for the pattern to match.
                if (Regex.IsMatch(App.FloorPlans[fileName][i].ToString(), @"(Location = \d{3},\d{1,3};)|(Location = \d{1,3},\d{3};)"))
                {
                    IsPos = false;
                    break;
                }
            }
            // Parsing must come just before CreateObject, since the new button takes its position,
            // size, angle, id and text from fields the parse has just written.
            for (int i = 0; i < App.FloorPlans[fileName].Length; i++)
            {
                GetObjectAttributesForDesign(App.FloorPlans[fileName][i].ToString());
                tempControls[i] = CreateObject();
            }
            // Buttons of the previous plan are dropped before binding so the refresh loops only
            // see this plan's tables.
            IntelliButtonTable.Clear();
            switch (App.OrderDispatchMode)
            {
                case DispatchMode.Dinning: BindTable(tempControls); break;
                default: break;
            }
            // Releases whatever table was selected before the plan was loaded and clears
            // App.CurrentTable, so no selection keeps pointing at a button from the old plan.
            RemoveUsedTable();
            return tempControls;
        }

        /// <summary>
        /// Builds one button from the fields set by the last GetObjectAttributesForDesign call; ID
        /// and Text are assigned after BuildObject has set location, style, size and picture.
        /// </summary>
        internal IntelliButton CreateObject()
        {
            btnNew = new IntelliButton();
            BuildObject(ref btnNew);
            btnNew.ID = objId;
            btnNew.Text = objText;
            return btnNew;
        }

        /// <summary>
        /// Screen location computed by SetLocationOfObject and read by SetObjectCommonProperties
        /// within the same BuildObject call.
        /// </summary>
        Point point;
        /// <summary>
        /// Steps run in a fixed order: the location must be computed before the common properties
        /// copy it into the button, and the image toggle is reset before the type-specific step so
        /// the first picture an object gets is its '_Normal' one.
        /// </summary>
        private void BuildObject(ref IntelliButton btnNew)
        {
            #region Location Of Object
            SetLocationOfObject();
            #endregion

            #region Building Common Properties Of Object
            SetObjectCommonProperties(ref btnNew);
            #endregion

            #region Building Induvidual Properties Of Object
            // With type at 0, SetTableBackgroundImage picks the '{key}_Normal' file and flips type
            // to 1; an old value left here would load a status picture instead.
            type = 0;
            SetObjectInduvidualProperties(objName, ref btnNew);
            #endregion
        }

        //绑定当前平面图桌号
        private void BindTable(Control[] tempControls)
        {
            // Every control came from CreateObject, so the cast to IntelliButton holds for each
            // element.
            for (int i = 0; i < tempControls.Length; i++)
            {
                string objName = tempControls[i].Name;
                IntelliButton i_btn = (IntelliButton)tempControls[i];
                // Button names have the form '<type>-<guid>', so this test matches every Dinning
                // variant (DinningR2, DinningH4 and so on) and Chair. Other objects such as walls
                // and doors get their text cleared and no handlers.
                if (objName.StartsWith("Dinning") || objName.StartsWith("Chair"))
                {
                    int tableIndex = i_btn.ID;
                    // Only ids found in App.Tables are bound. An unmatched id leaves a blank,
                    // unbound button that is not added to IntelliButtonTable and is therefore
                    // never refreshed.
                    if (App.Tables.Exists(d => d.Id == tableIndex))
                    {
                        Table _table = App.Tables.Find(d => d.Id == tableIndex);
                        i_btn.Text = _table.Name;
                        // The Table object in Tag is what every click handler and refresh loop
                        // casts back.
                        i_btn.Tag = _table;
                        // Both events are wired; in single-click mode Dinning_DoubleClick returns
                        // at once, so only Dinning_Clicked acts.
                        i_btn.DoubleClick += new EventHandler(Dinning_DoubleClick);
                        i_btn.Click += new EventHandler(Dinning_Clicked);
                        IntelliButtonTable.Add(i_btn);
                    }
                    else
                    {
                        i_btn.Text = "";
                    }
                }
                else
                {
                    i_btn.Text = "";
                }
            }
        }

        /// <summary>
        /// Applies the size and picture for one object type, compared case-sensitively against the
        /// exact names below. A name not in the list keeps the default size and gets no background
        /// picture. Table, chair and Direction types also get bold black text; Delivery and Reserve
        /// also get click handlers.
        /// </summary>
        internal void SetObjectInduvidualProperties(String strObjectType, ref IntelliButton btnNew)
        {
            if (strObjectType == "Chair")
            {
                SetFontAndColor(ref btnNew);
                // Sizes from the plan are pixels whatever IsPos says; only the location is scaled
                // to the panel.
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
                // Runs with type 0 as set in BuildObject, so it loads '{key}_Normal' and leaves
                // type at 1; a table's status picture comes later through
                // SetTableBackgroundImageByTable.
                SetTableBackgroundImage(btnNew);
            }
            else if (strObjectType == "DinningR2")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
                SetTableBackgroundImage(btnNew);
            }
            else if (strObjectType == "DinningH2")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
                SetTableBackgroundImage(btnNew);
            }
            else if (strObjectType == "DinningV2")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
                SetTableBackgroundImage(btnNew);
            }
            else if (strObjectType == "DinningR4")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
                SetTableBackgroundImage(btnNew);
            }
            else if (strObjectType == "DinningH4")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
                SetTableBackgroundImage(btnNew);
            }
            else if (strObjectType == "DinningV4")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
                SetTableBackgroundImage(btnNew);
            }
            else if (strObjectType == "DinningR6")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
                SetTableBackgroundImage(btnNew);
            }
            else if (strObjectType == "DinningH6")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
                SetTableBackgroundImage(btnNew);
            }
            else if (strObjectType == "DinningV6")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
                SetTableBackgroundImage(btnNew);
            }
            else if (strObjectType == "PartitionH")
            {
                // Fixtures such as partitions, doors and walls only get a picture and a size;
                // their names don't start with Dinning or Chair, so BindTable never ties them to a
                // table.
                SetTableBackgroundImage(btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
            }
            else if (strObjectType == "PartitionV")
            {
                SetTableBackgroundImage(btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
            }
            else if (strObjectType == "Door")
            {
                SetTableBackgroundImage(btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
            }
            else if (strObjectType == "WallH")
            {
                SetTableBackgroundImage(btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
            }
            else if (strObjectType == "WallV")
            {
                SetTableBackgroundImage(btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
            }
            else if (strObjectType == "Staircase")
            {
                SetTableBackgroundImage(btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
            }
            else if (strObjectType == "FlowerPot")
            {
                SetTableBackgroundImage(btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
            }
            else if (strObjectType == "LCD")
            {
                SetTableBackgroundImage(btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
            }
            else if (strObjectType == "Delivery")
            {
                SetTableBackgroundImage(btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
                // Delivery_Clicked only restores the floor-plan stay time; no order handling is
                // attached to this button here.
                btnNew.Click += new System.EventHandler(Delivery_Clicked);
            }
            else if (strObjectType == "WaitList")
            {
                SetTableBackgroundImage(btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
            }
            else if (strObjectType == "Reserve")
            {
                SetTableBackgroundImage(btnNew);
                btnNew.Size = new System.Drawing.Size(System.Convert.ToInt32(objSize1[0]), System.Convert.ToInt32(objSize1[1]));
                // ReserveTable_Clicked likewise only restores the floor-plan stay time.
                btnNew.Click += new System.EventHandler(ReserveTable_Clicked);
            }
            else if (strObjectType == "Waiter")
            {
                SetTableBackgroundImage(btnNew);
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
            }
            else if (strObjectType == "Direction")
            {
                SetFontAndColor(ref btnNew);
                btnNew.Size = new System.Drawing.Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                SetTableBackgroundImage(btnNew);
            }
        }

        /// <summary>
        /// Sets what all object types share. The name gets a fresh GUID after a hyphen, which makes
        /// every button name unique even for two objects of the same type; SetTableBackgroundImage
        /// later reads the text before the first hyphen as the picture key, so the type name itself
        /// must not contain a hyphen.
        /// </summary>
        private void SetObjectCommonProperties(ref IntelliButton btnNew)
        {
            btnNew.Name = objName + "-" + System.Guid.NewGuid().ToString();
            // Copies the point computed by SetLocationOfObject for this same object.
            btnNew.Location = point;
            btnNew.ObjectAngle = ObjectAngle;
            btnNew.FlatStyle = FlatStyle.Flat;
            btnNew.BackgroundImageLayout = ImageLayout.Stretch;
            btnNew.AllowDrop = false;
            btnNew.AutoSize = false;
            btnNew.Cursor = System.Windows.Forms.Cursors.Hand;
            btnNew.TextAlign = System.Drawing.ContentAlignment.MiddleCenter; 
        }

        /// <summary>
        /// Bold is added to whatever style the button's current font already has.
        /// </summary>
        private void SetFontAndColor(ref IntelliButton btnNew)
        {
            btnNew.Font = new Font(btnNew.Font, btnNew.Font.Style | FontStyle.Bold);
            btnNew.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// With IsPos on, the parsed values are percentages: X 25 on an 800-pixel-wide panel gives
        /// 25 * 800 / 100 = 200, and Y 40 on a 600-pixel-high panel gives 240. With IsPos off the
        /// values are used as pixels directly. The panel's size at the moment of the call is what
        /// counts.
        /// </summary>
        private void SetLocationOfObject()
        {
            if (IsPos)
            {
                point = new System.Drawing.Point(
                    Convert.ToInt32((PositionX) * (FrmValnoLor.pnlFloorPlan.Width) / 100),
                    Convert.ToInt32((PositionY) * (FrmValnoLor.pnlFloorPlan.Height) / 100));
            }
            else
            {
                point = new System.Drawing.Point(
                    Convert.ToInt32(positionX),
                    Convert.ToInt32(positionY));
            }
        }

        /// <summary>
        /// Rotates the given image in place with Image.RotateFlip and returns that same instance,
        /// so every holder of that Image sees the change. Zero leaves it untouched; each other
        /// angle applies a rotation combined with a flip on the X axis.
        /// </summary>
        internal Image SetBackgroundImage(String objectTypeImg, Image img)
        {
            if (ObjectAngle == EnumObjectAngle.Zero)
            { }
            else if (ObjectAngle == EnumObjectAngle.Ninty)
                img.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipX);
            else if (ObjectAngle == EnumObjectAngle.OneHundredEighty)
                img.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);
            else if (ObjectAngle == EnumObjectAngle.TwoHunderdSeventy)
                img.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipX);
            return img;
        }

        /// <summary>
        /// Backed by a byte; the parser casts the plan's numeric value straight to it, so 0 to 3
        /// map to these members in declaration order.
        /// </summary>
        public enum EnumObjectAngle : byte
        {
            Zero,
            Ninty,
            OneHundredEighty,
            TwoHunderdSeventy
        }

        /// <summary>
        /// Reads one plan line: segments separated by ';', each holding a label and a value
        /// separated by '=', with two numbers separated by ','. Only the text after '=' is used and
        /// the labels are never checked; for example a second segment 'Location = 25,40' yields
        /// positionX 25 and positionY 40, and a third segment with value '80,60' gives a size of 80
        /// by 60.
        /// </summary>
        internal void GetObjectAttributesForDesign(String tempData)
        {
            char splitMarkObj = ';';
            char splitMark = '=';
            char splitMarkLocSiz = ',';
            tempAttributes = tempData.Split(splitMarkObj);

            // GetValue(1) throws when the first segment has no '=', so one malformed line stops
            // the whole GetControls call.
            objName = tempAttributes[0].Split(splitMark).GetValue(1).ToString().Trim();

            String[] tempLocation = tempAttributes[1].Split(splitMark)[1].Split(splitMarkLocSiz);
            positionX = Convert.ToDouble(tempLocation[0].Trim());
            positionY = Convert.ToDouble(tempLocation[1].Trim());

            String[] tempSize = tempAttributes[2].Split(splitMark)[1].Split(splitMarkLocSiz);
            objSize1 = new double[] { Convert.ToDouble(tempSize[0].Trim()), Convert.ToDouble(tempSize[1].Trim()) };

            // Convert.ToByte throws for text that is not a number from 0 to 255; values 0 to 3
            // correspond to the enum members.
            objAngle = (EnumObjectAngle)Convert.ToByte(tempAttributes[3].Split(splitMark).GetValue(1).ToString().Trim());

            // An empty id value gives 0, which leaves the button unbound unless App.Tables holds a
            // table with id 0.
            if (!String.IsNullOrEmpty(tempAttributes[4].Split(splitMark).GetValue(1).ToString().Trim()))
                objId = Convert.ToInt32(tempAttributes[4].Split(splitMark).GetValue(1).ToString().Trim());
            else
                objId = 0;

            // The matching table's name becomes the button's first text; BindTable sets the text
            // again for bound buttons anyway.
            Table table = App.Tables.Find(d => d.Id == objId);

            if (table != null)
            {
                objText = table.Name;
            }
        }
        #endregion

        #region GroupsOfControls

        /// <summary>
        /// Restores the form's ExitFloorPlanStayDateTime to App.ExitFloorPlanTime, as many handlers
        /// here do when touched.
        /// </summary>
        public void btnNew_MouseEnter(object sender, EventArgs e)
        {
            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        private void ReserveTable_Clicked(object sender, EventArgs e)
        {
            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }
        
        /// <summary>
        /// Click handler for bound dining buttons. It resets dispatch state, lets EventClick
        /// consume function tables, looks up the table's UsedTable record, and then takes one of
        /// two paths: in single-click mode it seats or acts on the table right away, otherwise it
        /// hands over to Dinning for the two-click flow.
        /// </summary>
        public void Dinning_Clicked(object sender, EventArgs e)
        {
            App.OrderDispatchMode = DispatchMode.Dinning;

            SalesOrder _o = null;

            // Any delivery customer left from an earlier action is cleared before a dining table
            // is handled.
            App.CurrentDeliveryCustomer = null;

            if (Program.ADSDisplay != null)
            {
                // The ADS display is given null whenever a table is clicked; PickTable later
                // passes it the table's order.
                Program.ADSDisplay.Display(null);
            }

            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;

            IntelliButton bt = (IntelliButton)sender;

            // Unbound buttons carry no Table, so they are ignored before any cast of Tag.
            if (bt == null || bt.Tag == null)
            {
                return;
            }

            // True means the table stands for a screen or form function that EventClick has
            // already opened, so no seating happens.
            if (EventClick(bt))
            {
                return;
            }

            Table currentTable = (Table)bt.Tag;

            UsedTable usedTable = null;
            // The UDP lookup is tried first; a return value of 0 sends the lookup to
            // App.MonkeyUsedTable instead. usedTable stays null for a table with no record.
            if (App.MultipleEngine.UDP.GetObject<UsedTable>("Get", "UsedTable#TableID", currentTable.Id.ToString(), ref usedTable) == 0)
            {
                usedTable = App.MonkeyUsedTable.GetByTableID(currentTable.Id);
            }

            // The setting defaults to false when absent, so the two-click Dinning path is the
            // default.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                // DinningInit always returns true; DinningFunc returns true only when no join,
                // move, merge or search mode is active, so in those modes this handler just feeds
                // the click to that mode.
                if (DinningInit(bt))
                {
                    if (DinningFunc(bt))
                    {
                        CurrentSelectTable = bt;
                        // Cache.CurrentButton holds a pending action chosen before the table; its
                        // Tag text picks what to do with the table, and the button is set back to
                        // black and cleared after use so the action applies once.
                        if (Cache.CurrentButton != null)
                        {
                            String tag = Cache.CurrentButton.Tag.ToString();

                            // 'Add' opens the POS for another order on this table. When the table
                            // already has a record, MultOrderNumber is taken from the owner
                            // terminal first.
                            if (tag.Equals("Add", StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (usedTable != null)
                                {
                                    App.MultOrderNumber = new SalesOrder().GetMultOrderNumber(usedTable.TerminalNumber, currentTable.Id);
                                }
                                TableStaus tableStatus = CurrentSelectTable.Status;
                                try
                                {
                                    App.CurrentTable = currentTable;
                                    FrmValnoLor.ShowPos(usedTable, _o);
                                    // The record is read again after ShowPos returns, so the side
                                    // panel reflects whatever the POS changed.
                                    usedTable = App.MonkeyUsedTable.GetByTableID(currentTable.Id);
                                    FrmValnoLor.ShowTableInfo(usedTable, currentTable, null);
                                }
                                catch (Exception ex_)
                                {
                                    // A failure inside the POS is logged under 'Order', and the
                                    // pending button is still cleared below.
                                    Utility.WriteErrorLog(ex_.Message + " " + ex_.InnerException, "Order");
                                }
                                if (Cache.CurrentButton != null)
                                {
                                    Cache.CurrentButton.ForeColor = Color.Black;
                                    Cache.CurrentButton = null;
                                }
                                return;
                            }
                        }
                        // SelectTable refuses busy, joined or unreachable tables with its own
                        // message; on success it fills _o when the table has an order.
                        if (!SelectTable(usedTable, out _o))
                        {
                            return;
                        }

                        if (_o != null)
                        {
                            // A held order goes straight back to the POS whatever action is
                            // pending.
                            if (_o.FlagHold())
                            {
                                FrmValnoLor.ShowPos(usedTable, _o);
                            }
                            else if (Cache.CurrentButton != null)
                            {
                                String tag = Cache.CurrentButton.Tag.ToString();
                                // 'Order' and 'Ayce' both open the POS; 'Print', 'CheckOut' and
                                // 'SplitBill' act on the existing order without it. Any other tag
                                // does nothing except clearing the pending button.
                                if (tag.Equals("Order", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    FrmValnoLor.ShowPos(usedTable, _o);
                                }
                                else if (tag.Equals("Ayce", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    FrmValnoLor.ShowPos(usedTable, _o);
                                }
                                else if (tag.Equals("Print", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    FrmValnoLor.Print(_o);
                                }
                                else if (tag.Equals("CheckOut", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    FrmValnoLor.CheckOrder(_o, false);
                                }
                                else if (tag.Equals("SplitBill", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    FrmValnoLor.SplitBills(_o, false);
                                }
                                if (Cache.CurrentButton != null)
                                {
                                    Cache.CurrentButton.ForeColor = Color.Black;
                                    Cache.CurrentButton = null;
                                }
                            }
                            else
                            {
                                // With no pending action, users allowed to execute CheckOut go to
                                // checkout and everyone else to the POS.
                                if (App.HasPermission("CheckOut", PermissionType.AccessAndExecute))
                                {
                                    FrmValnoLor.CheckOrder(_o, false);
                                }
                                else
                                {
                                    FrmValnoLor.ShowPos(usedTable, _o);
                                }
                            }
                        }
                        else
                        {
                            // No order yet: the POS opens with a null order for this table's
                            // record.
                            FrmValnoLor.ShowPos(usedTable, _o);
                        }
                    }
                }
            }
            else
            {
                // Two-click mode: Dinning marks the table and shows its state, and a double-click
                // opens the POS.
                Dinning(bt, usedTable);
            }
        }

        /// <summary>
        /// Double-click handler that opens the POS in two-click mode. It cancels every pending
        /// move, merge, join or search, refuses tables in certain states, loads the order through
        /// SelectTable and then calls ShowPos. Errors anywhere inside the try, including an unbound
        /// button, are logged.
        /// </summary>
        public void Dinning_DoubleClick(object sender, EventArgs e)
        {
            App.OrderDispatchMode = DispatchMode.Dinning;
     
            // In single-click mode Dinning_Clicked has already handled the click, so the
            // double-click does nothing.
            if (AppConfiguration.GetValue("FlagFloorPlanSingleClickMode", false))
            {
                return;
            }  
            SalesOrder _o = null;
            // Set to 0 here, unlike the 'Add' path in Dinning_Clicked, which takes a number from
            // the owner terminal.
            App.MultOrderNumber = 0;

            App.CurrentDeliveryCustomer = null;

            if (Program.ADSDisplay != null)
            {
                Program.ADSDisplay.Display(null);
            }

            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            // A double-click always ends any two-click mode, so a half-finished move, merge or
            // join is dropped rather than completed on this table.
            IsMoveTable = false;
            IsMergeTable = false;
            IsAssociate = false;//stop Associate
            IsSearch = false;
            try
            {
                IntelliButton bt = (IntelliButton)sender;

                if (EventClick(bt))
                {
                    return;
                }

                // Reserve, Ordering, CheckingOut and Associate tables are not opened; AfterPrinted
                // tables open only when App.CanAddItemAfterPrinted is set. Every other status
                // continues.
                switch (bt.Status)
                {
                    case TableStaus.UnManaged:
                        break;
                    case TableStaus.NotSeated:
                        break;
                    case TableStaus.Reserve:
                        return;
                    case TableStaus.Ordering:
                        return;
                    case TableStaus.ItemSentToKitchen:
                        break;
                    case TableStaus.ItemPrinted:
                        break;
                    case TableStaus.AfterPrinted:
                        if (!App.CanAddItemAfterPrinted)
                        {
                            return;
                        }
                        break;
                    case TableStaus.CheckingOut:
                        return;
                    case TableStaus.MakingBill:
                        break;
                    case TableStaus.Associate:
                        return;
                    default:
                        break;
                }

                CurrentSelectTable = bt;

                // EventClick above has already cast Tag and read its cost centre, so an unbound
                // button has thrown into the catch block before this point.
                App.CurrentTable = (Table)CurrentSelectTable.Tag;

                UsedTable usedTable = null;
                // Same lookup order as in Dinning_Clicked: UDP first, then the local copy when it
                // returns 0.
                if (App.MultipleEngine.UDP.GetObject<UsedTable>("Get", "UsedTable#TableID", App.CurrentTable.Id.ToString(), ref usedTable) == 0)
                {
                    usedTable = App.MonkeyUsedTable.GetByTableID(App.CurrentTable.Id);
                }
                if (!SelectTable(usedTable, out _o))
                {
                    return;
                }

                // The Table's IsAyce flag follows App.OrderMode each time the table is opened.
                if (App.OrderMode == (int)DiningOderModeType.Ayce && App.CurrentTable != null)
                {
                    App.CurrentTable.IsAyce = true;
                }
                else
                {
                    App.CurrentTable.IsAyce = false;
                }

                // A table with no record gets a NotSeated record owned by this terminal, so
                // ShowPos always receives a record.
                if (usedTable == null)
                {
                    usedTable = new UsedTable(App.CurrentTable.Id, TableStaus.NotSeated, App.LocalTerminal.TerminalNumber);
                }
                FrmValnoLor.ShowPos(usedTable, _o);
            }
            catch (Exception ex_)
            {
                Utility.WriteErrorLog(ex_.Message, "IntelliObject:Dinning_DoubleClick");
            }
        }

        /// <summary>
        /// Checked last among the modes in DinningFunc; SearchTable sets it back to false after its
        /// dialog closes.
        /// </summary>
        public Boolean IsSearch = false;//检查是否查找台的状态，为了避免查找台和正常台之间的冲突
        /// <summary>
        /// Cleared by MoveTable, MergeTable and Dinning_DoubleClick; DinningFunc's join path sets
        /// it together with IsMergeTable before calling MergeTable.
        /// </summary>
        public Boolean IsMoveTable = false;//换台状态检查
        /// <summary>
        /// Checked after IsMoveTable in DinningFunc, so with both set the move branch handles the
        /// click.
        /// </summary>
        public Boolean IsMergeTable = false;//并台检查
        /// <summary>
        /// Prefix placed before the main table's name on each joined button, both when joining and
        /// when CheckTableStatus redraws a joined table.
        /// </summary>
        private String AssonciateLogin = "拼";
        /// <summary>
        ///界面中自定义功能的按钮（厨房屏幕、操作台等）先在此处理
        /// </summary>
        /// <param name="bt">从界面控件绑定而来</param>
        /// <returns>true则不再执行后面的就坐操作，false继续执行就坐</returns>
        private Boolean EventClick(IntelliButton bt)
        {
            // ExitFloorPlanStayDateTime is -1 while the switch runs, including the whole time a
            // modal form below is open, and is restored afterwards.
            FrmValnoLor.ExitFloorPlanStayDateTime = -1;
            Boolean result = false;

            // The table's CostCentreID doubles as a function code. Only three codes consume the
            // click; -2, -1 and every other value return false and the normal seating flow goes
            // on.
            Table Tag = (Table)bt.Tag;

            switch (Tag.CostCentreID)
            {
                case -2://退出
                    break;
                case -1:
                    break;
                case (int)TableSelectFunctionNO.NormalKitchenScreen:
                    result = true;
                    // ShowScreen is given 0 for the normal kitchen screen and 1 for the KDS
                    // screen.
                    FrmValnoLor.ShowScreen(0);
                    break;
                case (int)TableSelectFunctionNO.ShowKDSScreen:
                    result = true;
                    FrmValnoLor.ShowScreen(1);
                    break;
                case (int)TableSelectFunctionNO.GotoStaffRoom:
                    break;
                case (int)TableSelectFunctionNO.WasteSwitch:
                    break;
                case (int)TableSelectFunctionNO.PageReturn:
                    break;
                case (int)TableSelectFunctionNO.FormBar: //开启操作台
                    result = true;
                    // The form is modal and disposed by the using block before the stay time is
                    // restored.
                    using (POSFormBar fpb = new POSFormBar(this.FrmValnoLor, null))
                    {
                        fpb.ShowDialog();
                    }
                    break;
                case (int)TableSelectFunctionNO.Exit: //退出Intelli
                    break;
                case (int)TableSelectFunctionNO.FastFoodOrder:
                    break;
                default:
                    break;
            }

            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            return result;
        }

        /// <summary>
        /// Resets order state for dining: no multi-order number, no delivery customer, dining
        /// dispatch mode. It always returns true.
        /// </summary>
        private Boolean DinningInit(IntelliButton bt)
        {
            App.MultOrderNumber = 0;
            App.CurrentDeliveryCustomer = null;
            App.OrderDispatchMode = DispatchMode.Dinning;
            return true;
        }

        /// <summary>
        /// Interprets a click according to the active mode, checked in the order join, move, merge,
        /// search. Each mode but search uses two clicks: the first stores the source in
        /// CurrentSelectTable, the second names the target and runs the action. Every mode branch
        /// returns false so the caller stops; true comes back only when no mode is active and the
        /// click should seat the table.
        /// </summary>
        private Boolean DinningFunc(IntelliButton bt)
        {
            if (IsAssociate)//选择拼台按钮后
            {
                // A button with no Table can't take part in a join and is ignored.
                if (bt.Tag == null) return false;

                Table tb = (Table)bt.Tag;

                if (tb == null)
                {
                    return false;
                }
                // First click of a join: the button becomes the main table and the status line
                // shows a prompt; no status check is made on this first table.
                if (CurrentSelectTable == null)
                {
                    CurrentSelectTable = bt;
                    FrmValnoLor.ShowPrinterError("选择要拼入的台....");
                    return false;
                }
                else if (bt.Equals(CurrentSelectTable))
                {
                    // Clicking the first table again is ignored and keeps it as the choice.
                    return false;
                }
                else if (tb.TableAssociation.Count > 0 || bt.Status > TableStaus.NotSeated)
                {
                    if (bt.Equals(CurrentSelectTable))
                    {
                        return false;
                    }
                    // Statuses are compared by their numeric enum values; the target must lie
                    // between Ordering and CheckingOut inclusive.
                    if ((int)bt.Status < (int)TableStaus.Ordering || (int)bt.Status > (int)TableStaus.CheckingOut)
                    {
                        return false;
                    }
                    UsedTable ut = App.MonkeyUsedTable.Get(tb.Id);
                    // A table with several orders is refused, and one with no order fails the
                    // lookup that follows.
                    if (ut.SalesOrderIDs.Count > 1)
                    {
                        App.POSInfo(Language.Get("CannotMergeOrder", "Cannot Merge this table,There are more than one order in this table ..."));
                        return false;
                    }
                    SalesOrder order = GetSalesOrderByTable(tb);
                    if (order == null)
                    {
                        App.POSInfo(Language.Get("CannotGetTheOrder", "Cannot get the order..."));
                        return false;
                    }
                    // An order whose CheckoutStatus contains ',4;' is refused with the paid-bill
                    // message.
                    if (order.CheckoutStatus.IndexOf(",4;") > -1)
                    {
                        App.POSInfo(Language.Get("ThisOrderHasPaidTheBillCannotMerger", "This order has paid the bill, cannot merger ."));
                        return false;
                    }
                    // Both flags are set because MergeTable does nothing unless at least one of
                    // them is on.
                    IsMoveTable = true;
                    IsMergeTable = true;
                    MergeTable(CurrentSelectTable, bt);
                }
                else
                {
                    // A target at or below NotSeated with no joined tables is joined to the first
                    // table; SetAssociationStatus clears IsAssociate and the selection on success.
                    SetAssociationStatus(CurrentSelectTable, bt);
                }

                return false;
            }

            else if (IsMoveTable)
            {
                try
                {
                    if (bt.Tag == null) return false;

                    Table tb = (Table)bt.Tag;

                    if (tb == null)
                    {
                        return false;
                    }
                    if (CurrentSelectTable == null)
                    {
                        // First click of a move: only tables between ItemSentToKitchen and
                        // CheckingOut by enum value can be the source; others are ignored without
                        // a message.
                        if ((int)bt.Status < (int)TableStaus.ItemSentToKitchen || (int)bt.Status > (int)TableStaus.CheckingOut)
                        {
                            return false;
                        }
                        CurrentSelectTable = bt;

                        FrmValnoLor.ShowPrinterError(Language.Get("ChooseaTableToMoveTo", "Choose a Table to move to "));
                        return false;
                    }
                    else if (bt.Equals(CurrentSelectTable))
                    {
                        return false;
                    }

                    // A target below Ordering receives the order through MoveTable; an occupied
                    // target is merged instead, which MergeTable only carries out when the target
                    // lies between ItemSentToKitchen and CheckingOut.
                    if ((int)bt.Status < (int)TableStaus.Ordering)
                    {
                        MoveTable(CurrentSelectTable, bt);
                    }
                    else
                    {
                        MergeTable(CurrentSelectTable, bt);
                    }
                }
                catch (Exception ex_)
                {
                    // Errors here are logged and the mode stays on, so the next click is still
                    // read as a move target.
                    BELVANIA.Business.Utility.WriteErrorLog("Move table error :" + ex_.Message, "Move table error");
                }

                return false;
            }

            else if (IsMergeTable)
            {
                try
                {
                    if (bt.Tag == null) return false;

                    Table tb = (Table)bt.Tag;

                    if (tb == null)
                    {
                        return false;
                    }
                    UsedTable utTemp = null;
                    // The first click of a merge runs the same range, single-order, order-found
                    // and not-paid checks that the target gets below, so both ends are checked
                    // before anything is locked.
                    if (CurrentSelectTable == null)
                    {
                        if ((int)bt.Status < (int)TableStaus.Ordering || (int)bt.Status > (int)TableStaus.CheckingOut)
                        {
                            return false;
                        }
                        utTemp = App.MonkeyUsedTable.Get(tb.Id);
                        if (utTemp.SalesOrderIDs.Count > 1)
                        {
                            App.POSInfo(Language.Get("CannotMergeOrder", "Cannot Merge this table,There are more than one order in this table ..."));
                            return false;
                        }
                        SalesOrder order = GetSalesOrderByTable(tb);
                        if (order == null)
                        {
                            App.POSInfo(Language.Get("CannotGetTheOrder", "Cannot get the order..."));
                            return false;
                        }
                        if (order.CheckoutStatus.IndexOf(",4;") > -1)
                        {
                            App.POSInfo(Language.Get("ThisOrderHasPaidTheBillCannotMerger", "This order has paid the bill, cannot merger ."));
                            return false;
                        }
                        CurrentSelectTable = bt;
                        FrmValnoLor.ShowPrinterError(Language.Get("ChooseaTableToMergerTo", "Choose a Table to merger to "));
                        return false;
                    }
                    else if (bt.Equals(CurrentSelectTable))
                    {
                        return false;
                    }

                    // The target gets the same status range and order checks as the source.
                    if ((int)bt.Status < (int)TableStaus.Ordering || (int)bt.Status > (int)TableStaus.CheckingOut)
                    {
                        return false;
                    }

                    utTemp = App.MonkeyUsedTable.Get(tb.Id);
                    if (utTemp.SalesOrderIDs.Count > 1)
                    {
                        App.POSInfo(Language.Get("CannotMergeOrder", "Cannot Merge this table,There are more than one order in this table ..."));
                        return false;
                    }
                    SalesOrder ord = GetSalesOrderByTable(tb);
                    if (ord == null)
                    {
                        App.POSInfo(Language.Get("CannotGetTheOrder", "Cannot get the order..."));
                        return false;
                    }
                    if (ord.CheckoutStatus.IndexOf(",4;") > -1)
                    {
                        App.POSInfo(Language.Get("ThisOrderHasPaidTheBillCannotMerger", "This order has paid the bill, cannot merger ."));
                        return false;
                    }

                    // MergeTable repeats its own status checks and asks for confirmation before
                    // merging.
                    MergeTable(CurrentSelectTable, bt);
                }
                catch (Exception ex_)
                {
                    BELVANIA.Business.Utility.WriteErrorLog("Merge table error :" + ex_.Message, "Merge table error");
                }

                return false;
            }

            else if (IsSearch)
            {
                try
                {
                    if (bt.Tag == null) return false;

                    Table tb = (Table)bt.Tag;

                    if (tb == null)
                    {
                        return false;
                    }
                    else
                    {
                        // Search takes a single click: the clicked table becomes the selection and
                        // the search dialog opens for it.
                        CurrentSelectTable = bt;
                        SearchTable(tb);
                    }
                }
                catch (Exception ex_)
                {
                    BELVANIA.Business.Utility.WriteErrorLog("Search table error :" + ex_.Message, "Search table error");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// The table chosen first in a two-click action, or last picked for seating.
        /// RemoveUsedTable clears it when no mode is pending, SetAssociationStatus clears it after
        /// a join, and CheckTableStatus clears it when that table turns out to be free.
        /// </summary>
        public IntelliButton CurrentSelectTable;
        
        /// <summary>
        /// Two-click seating path: marks the clicked table as selected, releases any previously
        /// selected one and fills the side panel through PickTable. Errors are logged and leave the
        /// selection as it was at the moment of failure.
        /// </summary>
        public void Dinning(IntelliButton bt, UsedTable usedTable)
        {
            if (!DinningInit(bt))
                return;

            try
            {
                if (!DinningFunc(bt))
                    return;

                // The table panel is emptied first so details of the last table don't stay if
                // PickTable stops early.
                FrmValnoLor.ShowTableInfo(null, null, null);

                // A free table turns NotSeated only on screen here, which gives it the selected
                // picture; RemoveUsedTable turns it back to UnManaged once another table is
                // picked.
                if (bt.Status == TableStaus.UnManaged)
                    bt.Status = TableStaus.NotSeated;

                SetTableBackgroundImageByTable(bt);

                // A different, previously selected table is released first, while
                // CurrentSelectTable still points at it.
                if (!(CurrentSelectTable == null || CurrentSelectTable.ID == bt.ID))
                {
                    RemoveUsedTable();
                }
                CurrentSelectTable = bt;
                // IsNew is false, so PickTable goes on to load the table's record and order.
                PickTable(false, usedTable);
            }
            catch (Exception ex_)
            {
                Utility.WriteErrorLog(ex_.Message, "IntelliObject:Dinning");
            }
        }

        /// <summary>
        /// 通过桌子获取订单
        /// 单台订单，远程取得，本机取订单
        /// </summary>
        /// <param name="currentTable">桌</param>
        /// <returns></returns>
        public SalesOrder GetSalesOrderByTable(Table currentTable)
        {
            // Fetches an order header without details from the terminal that owns the table, or
            // failing that from the console terminal. Null comes back for a null table, a table
            // with no record, a joined table, an order id of seven characters or fewer, or when no
            // reachable terminal returns the order.
            if (currentTable == null)
                return null;

            UsedTable currentUseTable = App.MonkeyUsedTable.GetByTableID(currentTable.Id);

            if (currentUseTable == null)
            {
                return null;
            }

            if (currentUseTable.TableStatus == TableStaus.Associate)
            {
                return null;
            }

            Terminal t = null;

            SalesOrder curOrder = null;

            // Only order ids longer than seven characters are looked up; a shorter value falls
            // straight through to return null.
            if (currentUseTable.SalesOrderID.Length > 7)
            {
                // The owner is this terminal or the remote terminal with the same number; if none
                // matches, t stays null and only the console is tried.
                if (currentUseTable.TerminalNumber == App.LocalTerminal.TerminalNumber)
                {
                    t = App.LocalTerminal;
                }
                else
                {
                    foreach (Terminal item in App.RemoteTerminals)
                    {
                        if (currentUseTable.TerminalNumber == item.TerminalNumber)
                        {
                            t = item;
                            break;
                        }
                    }
                }

                if (t != null)
                {
                    // When both the owner and the console can't be reached there is no one to ask,
                    // so null comes back at once; a missing console doesn't stop the lookup.
                    if (!t.Connectable)
                    {
                        if (App.ConsoleTerminal != null)
                        {
                            if (!App.ConsoleTerminal.Connectable)
                            {
                                return null;
                            }
                        }
                    }
                }

                if (t != null)
                {
                    if (t.Connectable)
                    {
                        try
                        {
                            // A failed remote call is logged and curOrder stays null, which leads
                            // to the console attempt below.
                            curOrder = new SalesOrder().GetSalesOrderNonDetailsByID(t.TerminalNumber, currentUseTable.SalesOrderID);
                        }
                        catch
                        {
                            Utility.WriteErrorLog(string.Format("get the order {0} from Terminal {1} was ERROR .", currentUseTable.IDS, t.TerminalNumber), "SelectTable-getOrder");
                        }
                    }
                    else
                    {
                        Utility.WriteLog(string.Format("Terminal {0} is offine,cannot get the order {1} .", t.TerminalNumber, currentUseTable.IDS), "SelectTable-getOrder");
                    }
                }

                if (curOrder == null)
                {
                    if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                    {
                        try
                        {
                            curOrder = new SalesOrder().GetSalesOrderNonDetailsByID(App.ConsoleTerminal.TerminalNumber, currentUseTable.SalesOrderID);
                            if (curOrder != null)
                            {
                                // An order obtained from the console is marked with the console as
                                // its server.
                                curOrder.Server = App.ConsoleTerminal.TerminalNumber;
                            }
                            else
                            {
                                Utility.WriteLog(string.Format("get the order {0} from {1} fail.", currentUseTable.IDS, App.ConsoleTerminal.TerminalNumber), "SelectTable:getOrder ");
                            }
                        }
                        catch
                        {
                            Utility.WriteErrorLog(string.Format("get the order {0} from Terminal {1} was ERROR .", currentUseTable.IDS, App.ConsoleTerminal.TerminalNumber), "SelectTable:getOrder ");
                        }
                    }
                    else
                    {
                        Utility.WriteLog(string.Format("Terminal {0} is offine,Cannot get the order {1} .", App.ConsoleTerminal.TerminalNumber, currentUseTable.IDS), "SelectTable:getOrder ");
                    }
                }
            }
            return curOrder;
        }

        /// <summary>
        /// Uses the current value of type as it stands, so which picture it loads depends on the
        /// previous image call.
        /// </summary>
        public void SetTableBackgroundImageByStatus()
        {
            SetTableBackgroundImage(CurrentSelectTable);
        }

        /// <summary>
        /// Forces the status picture: type 1 makes SetTableBackgroundImage build '{key}_{status}',
        /// after which type is back to 0.
        /// </summary>
        public void SetTableBackgroundImageByTable(IntelliButton btnTable)
        {
            type = 1;
            SetTableBackgroundImage(btnTable);
        }

        /// <summary>
        /// Toggle shared by all image calls: 0 selects the '_Normal' picture, 1 the status picture,
        /// and SetTableBackgroundImage flips it each time it picks a file name.
        /// </summary>
        public int type = 0;

        /// <summary>
        /// 界面里的桌图片缓存字典
        /// </summary>
        Dictionary<String, Image> tableimg = new Dictionary<string, Image>();

        /// <summary>
        /// Empties the picture cache so the next image call for each name reads the file again; the
        /// Image objects themselves are not disposed here.
        /// </summary>
        public void ClearTableImg() {
            tableimg.Clear();
        }
        /// <summary>
        /// 设置界面里桌的图片
        /// </summary>
        /// <param name="btnTable"></param>
        public void SetTableBackgroundImage(IntelliButton btnTable)
        {
            // Chooses and caches a picture for a button from its type, its table's cost centre,
            // the floor-plan skin, the toggle in type and the button status. Any error, such as a
            // missing file, is logged and the button keeps its previous picture.
            try
            {
                String file = String.Empty;

                if (btnTable == null)
                    return;
                TableStaus ts = btnTable.Status;
                Table t = null;
                try { t = btnTable.Tag as Table; }
                catch { }
                //通过桌名取得图片名称
                int p = btnTable.Name.IndexOf("-");
                // A name without a hyphen has no type key, so such a button is left alone.
                if (p < 0) return;
                string skinType = Program.FrmMain.FloorPlanTableStyle;
                string key = btnTable.Name.Substring(0, p);
                // In the 'haohua' skin, App.OrderStyle 99 draws every table and chair as
                // DinningH2; otherwise Patio tables and chairs draw as DinningH4, and other H2 and
                // H4 tables use the R2 and R4 pictures.
                if (skinType == "haohua")
                {
                    if (App.OrderStyle == 99)
                    {
                        if (key.StartsWith("Dinning", StringComparison.CurrentCultureIgnoreCase)
                             || key.StartsWith("Chair", StringComparison.CurrentCultureIgnoreCase))
                            key = "DinningH2";
                    }
                    else if (t != null && t.CostCentreID == CostCentre.Patio)
                    {
                        if (key.StartsWith("Dinning", StringComparison.CurrentCultureIgnoreCase)
                        || key.StartsWith("Chair", StringComparison.CurrentCultureIgnoreCase))
                            key = "DinningH4";
                    }
                    else if (key.Equals("DinningH2", StringComparison.CurrentCultureIgnoreCase))
                    {
                        key = "DinningR2";
                    }
                    else if (key.Equals("DinningH4", StringComparison.CurrentCultureIgnoreCase))
                    {
                        key = "DinningR4";
                    }
                }
                else if (skinType == "jianjie")
                {
                    // The 'jianjie' skin only remaps Patio tables and chairs to DinningH4.
                    if (t != null && t.CostCentreID == CostCentre.Patio)
                    {
                        if (key.StartsWith("Dinning", StringComparison.CurrentCultureIgnoreCase)
                        || key.StartsWith("Chair", StringComparison.CurrentCultureIgnoreCase))
                            key = "DinningH4";
                    }
                }
                // Example: button 'DinningR4-<guid>' with status ItemPrinted. With type 0 the file
                // is 'DinningR4_Normal' and type becomes 1; with type 1 it is
                // 'DinningR4_ItemPrinted', the enum member name, and type returns to 0.
                if (type == 0)
                {
                    file = String.Format("{0}_Normal", key);
                    type = 1;
                }
                else
                {
                    file = String.Format("{0}_{1}", key, ts);
                    type = 0;
                }
                // The cache is keyed by file name only, not by skin, and one Image instance is
                // shared by every button that uses that name.
                if (tableimg.ContainsKey(file))
                {
                    img = tableimg[file];
                }
                else
                {
                    //文字模式的桌不使用图片，其他模式根据台状态改变图片
                    if (skinType == "text")
                    {
                        // The 'text' skin draws tables and chairs without a picture and takes all
                        // other objects from the 'HaoHua' folder.
                        if (file.StartsWith("Dinning") || file.StartsWith("Chair_"))
                        {
                            img = null;
                        }
                        else
                        {
                            img = Image.FromFile(
                                       String.Format("{0}\\Image\\{1}\\{2}.png",
                                           Application.StartupPath, "HaoHua", file).Replace('\\', System.IO.Path.DirectorySeparatorChar)
                                           );
                        }
                    }
                    else
                    {
                        img = Image.FromFile(
                       String.Format("{0}\\Image\\{1}\\{2}.png",
                           Application.StartupPath, skinType, file).Replace('\\', System.IO.Path.DirectorySeparatorChar)
                           );
                    }
                    // A null from the text skin is cached too, so the next call for that name
                    // skips the file check; a name is added only once because of the lookup above.
                    tableimg.Add(file, img);
                }

                btnTable.BackgroundImage = img;
            }
            catch (Exception ex_)
            {
                Utility.WriteErrorLog(ex_.Message, "IntelliObject:SetTableBackgroundImage");
            }
        }

        /// <summary>
        /// Refreshes every bound button from the shared UsedTable records plus database facts.
        /// Records whose orders are deleted, or also settled when FlagCheckOutAndClearTable is on,
        /// are removed; reservation times and running party names are gathered; then each button
        /// gets its terminal, status, text, time picture and status picture. A database that can't
        /// be reached only skips the queries, and the button loop still runs against the records.
        /// </summary>
        public void CheckTableStatus()
        {
            try
            {
                Dictionary<int, String> Party = new Dictionary<int, String>();
                // The UDP call fills App.MultipleEngine.CurrentUsedTables through ref; when it
                // returns 0, the full local copy from App.MonkeyUsedTable replaces the dictionary.
                if (App.MultipleEngine.UDP.GetObject<Dictionary<int, UsedTable>>("Get", "UsedTable#All", "", ref App.MultipleEngine.CurrentUsedTables) == 0)
                {
                    App.MultipleEngine.CurrentUsedTables = App.MonkeyUsedTable.GetAll();
                }
                System.Data.DataTable dt = new System.Data.DataTable();
                System.Data.DataTable dt2 = new System.Data.DataTable();
                System.Data.DataTable dtUsedTalbe = new System.Data.DataTable();
                System.Data.DataTable dtPartySally = new System.Data.DataTable();
                System.Data.DataTable partying = new System.Data.DataTable();
                Data.SqlServer sqlBase = new Data.SqlServer(App.LocalTerminal.ConnectionString);


                if (sqlBase.IsConn())
                {
                    // Builds a quoted id list for the IN clause, seeded with '0' so it is never
                    // empty. Example: ids A1 and B'2 give '0','A1','B''2', the single quote
                    // doubled for SQL.
                    string _o = "'0'";
                    foreach (UsedTable _u in App.MultipleEngine.CurrentUsedTables.Values)
                    {
                        // Only records whose status id is 3 through 7 are checked for deleted or
                        // settled orders.
                        if (_u.TableStausID > 2 && _u.TableStausID < 8)
                        {
                            _o += String.Format(",'{0}'", String.Format("{0}", _u.SalesOrderID).Replace("'", "''"));
                        }
                    }
                    _o = _o.TrimEnd(',');

                    StringBuilder sql = new StringBuilder();
                    // Five statements run in one batch and their results are read by position, so
                    // ds.Tables[0] to [4] depend on this order: mobile orders, mobile items with a
                    // quantity, table ids of removable orders, customer orders from today on, and
                    // open party names with their tables.
                    sql.Append("select TableID,FlagSentToKitchen from dbo.Mobile_Orders;");
                    sql.Append("select [TableID],[UserID] from dbo.Mobile_Items where Qty> 0;");
                    // With FlagCheckOutAndClearTable on, settled orders also count, so a table is
                    // freed once its order is settled.
                    if (AppConfiguration.GetValue("FlagCheckOutAndClearTable", false))
                    {
                        sql.AppendFormat("select TableID from dbo.SalesOrder where (FlagBeDeleted=1 OR FlagOrderSettled=1) and SalesOrderID in({0});", _o);
                    }
                    else
                    {
                        sql.AppendFormat("select TableID from dbo.SalesOrder where FlagBeDeleted=1 and SalesOrderID in({0});",_o);
                    }
                    // Customer orders with status 0, 1 or 5 dated today or later, sorted by time
                    // so each table's times are appended in order.
                    sql.Append("select [TableIDs],[OrderDateTime] FROM [IntelliConsole].[dbo].[CustomerOrder] where [Status] in(0,1,5) And datediff(day,getdate(),orderdatetime)>=0 order by orderdatetime;");
                    // Customer orders with status 2 are joined through their order links to sales
                    // orders that are neither settled nor deleted, giving one row per table with
                    // the order name.
                    sql.AppendLine("select TableID,OrderName from ( ");
                    sql.AppendLine("select CustomerOrderID,OrderName from IntelliConsole.dbo.CustomerOrder where [Status]=2 ");
                    sql.AppendLine(") a ");
                    sql.AppendLine("inner join IntelliConsole.dbo.CustomerOrderID b on a.CustomerOrderID=b.CustomerOrderID ");
                    sql.AppendLine("inner join IntelliConsole.dbo.SalesOrder s on b.SalesOrderID=s.SalesOrderID and s.FlagOrderSettled=0 and s.FlagBeDeleted=0;");
                    DataSet ds = new DataSet();
                    ds = sqlBase.GetDataSet(sql.ToString());
                    dt = ds.Tables[0];
                    dt2 = ds.Tables[1];
                    dtUsedTalbe = ds.Tables[2];

                    dtPartySally = ds.Tables[3];
                    partying = ds.Tables[4];


                    //修改UsedTable中之前关闭app未改变状态的餐台。
                    DataRow[] drs = dtUsedTalbe.Select();
                    // Each table id in the removable-order result has its record deleted and
                    // dropped from the dictionary, so the button loop below treats that table as
                    // free.
                    if (drs != null && drs.Length > 0)
                    {
                        foreach (DataRow dr in drs)
                        {
                            int id;
                            if (int.TryParse(String.Format("{0}", dr["TableID"]), out id))
                            {
                                if (App.MultipleEngine.CurrentUsedTables.ContainsKey(id))
                                {
                                    App.MultipleEngine.CurrentUsedTables[id].Delete();
                                    App.MultipleEngine.CurrentUsedTables.Remove(id);
                                }
                            }
                        }
                    }

                    //准备宴会桌号
                    drs = dtPartySally.Select();
                    // TableIDs holds a comma-separated list. Example: rows '3,5' at 18:00 and '5'
                    // at 19:30 give Party[3] = '18:00' and Party[5] = '18:00  19:30', times joined
                    // by two spaces.
                    foreach (DataRow dr in drs)
                    {
                        String tableids = String.Format("{0}", dr["TableIDs"]);
                        String[] ids = tableids.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (ids.Length > 0 && ids[0].Length > 0)
                        {
                            foreach (String id in ids)
                            {
                                int tableid;
                                if (int.TryParse(id, out tableid))
                                {
                                    if (!Party.ContainsKey(tableid))
                                    {
                                        Party.Add(tableid, Convert.ToDateTime(dr["OrderDateTime"]).ToString("HH:mm"));
                                    }
                                    else
                                    {
                                        Party[tableid] = Party[tableid] + "  " + Convert.ToDateTime(dr["OrderDateTime"]).ToString("HH:mm");
                                    }
                                }
                            }
                        }
                    }

                    // Partying is only added to here, never cleared, so a name stays until
                    // GetPartys replaces the dictionary, and a table already listed keeps its
                    // first name.
                    drs = partying.Select();
                    foreach (DataRow dr in drs)
                    {
                        int tableid;
                        if (int.TryParse(String.Format("{0}", dr["TableID"]), out tableid))
                        {
                            if (!Partying.ContainsKey(tableid))
                            {
                                Partying.Add(tableid, String.Format("{0}", dr["OrderName"]));
                            }
                        }
                    }
                }
                sqlBase.Dispose();

                // Each bound button is handled in its own try, so one bad record only skips that
                // button's update and is logged with its table id; the status picture is still set
                // for it.
                foreach (IntelliButton obj in IntelliButtonTable)
                {
                    Table tbl = (Table)obj.Tag;

                    try
                    {
                        if (App.MultipleEngine.CurrentUsedTables.ContainsKey(tbl.Id))
                        {
                            UsedTable ut = App.MultipleEngine.CurrentUsedTables[tbl.Id];

                            obj.TerminalNumber = ut.TerminalNumber;

                            // ShowRemoting runs only when the shown status differs from the
                            // record, undoing or redoing a join on screen before the new status is
                            // applied.
                            if (obj.Status != ut.TableStatus)
                            {
                                try
                                {
                                    ShowRemoting(obj, ut);
                                }
                                catch (Exception ex)
                                {
                                    Utility.WriteErrorLog(ex.Message + " " + ex.InnerException, "ShowRemoting - Update Table Status");
                                }
                            }

                            obj.Status = ut.TableStatus;
                            // For a joined table the record's SalesOrderID holds the main table
                            // id, as written by SetAssociationStatus; the button is added to that
                            // table's association list and labelled with the prefix and the main
                            // table's name.
                            if (obj.Status == TableStaus.Associate)
                            {
                                obj.AssoniatiolID = Convert.ToInt32(ut.SalesOrderID);
                                Table t = App.Tables.Find(d => d.Id == obj.AssoniatiolID);
                                if (!t.TableAssociation.Contains(obj.ID))
                                {
                                    t.TableAssociation.Add(obj.ID);
                                }
                                obj.Text = AssonciateLogin + t.Name;
                            }
                            else
                            {
                                obj.Text = string.Empty;
                                // Occupied tables get their time picture from the query results
                                // and reservation times.
                                FrmValnoLor.SetDinningTimeBackImg(obj, ut, dt, dt2, Party);
                            }
                            // A running party name replaces any text set above.
                            if (Partying != null && Partying.ContainsKey(tbl.Id))
                            {
                                obj.Text = Partying[tbl.Id];
                            }
                        }
                        else
                        {
                            // No record means the table is free, so text, merge label, order
                            // count, cached order and owner terminal are cleared.
                            obj.Text = String.Empty;
                            obj.MergeOrderTableName = string.Empty;
                            FrmValnoLor.SetDinningTimeBackImg(obj, null, dt, dt2, Party);
                            FrmValnoLor.SetOrderCount(obj, "");
                            ((Table)obj.Tag).Order = null;
                            obj.TerminalNumber = String.Empty;
                            switch (obj.Status)
                            {
                                case TableStaus.UnManaged:
                                case TableStaus.NotSeated:
                                    break;
                                case TableStaus.Ordering:
                                case TableStaus.ItemSentToKitchen:
                                case TableStaus.ItemPrinted:
                                case TableStaus.AfterPrinted:
                                case TableStaus.CheckingOut:
                                case TableStaus.Reserve:
                                    // Busy tables become UnManaged; if one of them is the
                                    // selection, the selection is dropped so a two-click action
                                    // can't continue on a freed table.
                                    if (CurrentSelectTable != null && obj.ID == CurrentSelectTable.ID)
                                    {
                                        CurrentSelectTable = null;
                                    }
                                    obj.Status = TableStaus.UnManaged;
                                    break;
                                // MakingBill keeps its status even without a record.
                                case TableStaus.MakingBill:
                                    break;
                                case TableStaus.Associate:
                                    // A joined table without a record is unlinked from its main
                                    // table and saved as UnManaged by BreakAssoniation.
                                    BreakAssoniation(obj);
                                    obj.Status = TableStaus.UnManaged;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteErrorLog(ex.Message + " " + ex.InnerException, String.Format("CheckTableStatus:{0}:", tbl.Id));
                    }
                    SetTableBackgroundImageByTable(obj);
                }
            }
            catch (Exception ex_)
            {
                Utility.WriteErrorLog(ex_.Message, "CheckTableStatus");
            }
        }
        
        /// <summary>
        /// Replaces Partying with the set returned by the UDP engine.
        /// </summary>
        public void GetPartys()
        {
            Partying = App.MultipleEngine.UDP.GetPartys();
        }

        /// <summary>
        /// Table id to running party name, added to by CheckTableStatus and replaced by GetPartys.
        /// </summary>
        public Dictionary<int, String> Partying = new Dictionary<int, String>();

        public int PartyCount = 0;

        /// <summary>
        /// 判断此台是否是有宴会的台，如果有，判断是否为多台
        /// </summary>
        /// <param name="TableID"></param>
        /// <returns></returns>
        public bool PartyIsMutilTables(int TableID)
        {
            // A table with no party entry never counts as part of a multi-table party.
            if (Partying.ContainsKey(TableID))
            {
                return PartyIsMutilTables(Partying[TableID]);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Counts entries whose name contains OrderName as a substring, so 'Gala' also counts a
        /// table named 'Gala Dinner'; more than one match means the party spans several tables.
        /// </summary>
        public bool PartyIsMutilTables(string OrderName)
        {
            return Partying.Count(d => d.Value.Contains(OrderName)) > 1 ? true : false;
        }

        #region 拼桌相关功能

        /// <summary>
        /// Keeps a button's join state in line with a record whose status changed. CheckTableStatus
        /// calls it only on a change, InitTableStatus for every table that has a record.
        /// </summary>
        private void ShowRemoting(IntelliButton IB, UsedTable UT)
        {
            // A button still shown as joined is unlinked on screen first, and the next step
            // re-joins it if the record still says Associate.
            if (IB != null && IB.Status == TableStaus.Associate)//拼台线程未刷新状态
            {
                Table mainTb = App.Tables.Find(d => d.Id == IB.AssoniatiolID);
                if (mainTb != null && mainTb.TableAssociation.Contains(IB.ID))
                {
                    mainTb.TableAssociation.Remove(IB.ID);
                }
                IB.Text = String.Empty;
                IB.Status = TableStaus.UnManaged;
            }
            if (IB != null && UT != null && UT.TableStatus == TableStaus.Associate)//拼台线程未刷新状态
            {
                // A joined record stores the main table id in SalesOrderID, and the main button is
                // found by that id. If no button has it, null is passed on and
                // SetAssociationStatus logs the error and returns false.
                int TableID = Convert.ToInt32(UT.SalesOrderID);
                IntelliButton Table = IntelliButtonTable.Find(d => d.ID == TableID);
                SetAssociationStatus(Table, IB);
            }
        }

        /// <summary>
        /// Sets every bound button from the local App.MonkeyUsedTable copy only, without the UDP
        /// engine or the database queries that CheckTableStatus uses. Tables with a record get
        /// their join state, status, status picture and time picture; the rest become UnManaged.
        /// Errors are logged and stop the loop.
        /// </summary>
        public void InitTableStatus()
        {
            try
            {
                Dictionary<int, UsedTable> tbs = App.MonkeyUsedTable.GetAll();
                foreach (IntelliButton btn in IntelliButtonTable)
                {
                    int tableid = ((Table)btn.Tag).Id;
                    if (tbs.ContainsKey(tableid))
                    {
                        UsedTable ut = tbs[tableid];
                        ShowRemoting(btn, ut);
                        btn.Status = ut.TableStatus;
                        SetTableBackgroundImageByTable(btn);
                        // No query results or party times are passed here, unlike in
                        // CheckTableStatus.
                        FrmValnoLor.SetDinningTimeBackImg(btn, ut, null, null, null);
                    }
                    else
                    {
                        btn.Status = TableStaus.UnManaged;
                        SetTableBackgroundImageByTable(btn);
                    }
                }
            }
            catch (Exception ex_)
            {
                Utility.WriteErrorLog(ex_.Message + " " + ex_.InnerException, "InitTableStatus");
            }
        }

        /// <summary>
        /// 把此台在floorPlaan清空
        /// </summary>
        public void RemoveUsedTable()
        {
            try
            {
                // App.CurrentTable is cleared first so nothing afterwards treats the released
                // table as current.
                App.CurrentTable = null;

                if (CurrentSelectTable != null)
                {
                    // Only the provisional NotSeated set by Dinning is undone; any other status
                    // stays.
                    CurrentSelectTable.Status = CurrentSelectTable.Status == TableStaus.NotSeated ? TableStaus.UnManaged : CurrentSelectTable.Status;
                    SetTableBackgroundImageByTable(CurrentSelectTable);
                    // While a join, merge or move is pending the selection is that action's
                    // source, so it is kept.
                    if (!IsAssociate && !IsMergeTable && !IsMoveTable)
                    {
                        CurrentSelectTable = null;
                    }
                }
            }
            catch (Exception ex_)
            {
                Utility.WriteErrorLog(ex_.Message, "IntelliObject:RemoveUsedTable");
            }
        }

        #endregion

        #region Fast Food Buttons

        /// <summary>
        /// Only restores the floor-plan stay time.
        /// </summary>
        private void Waiting_List_Clicked(object sender, EventArgs e)
        {
            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        /// <summary>
        /// Only restores the floor-plan stay time; the Delivery button is wired to it when built.
        /// </summary>
        private void Delivery_Clicked(object sender, EventArgs e)
        {

            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        /// <summary>
        /// Only restores the floor-plan stay time.
        /// </summary>
        private void TableStatus_Clicked(object sender, EventArgs e)
        {
            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        /// <summary>
        /// Assigns the waiter named by a context-menu item to the button the menu was opened on and
        /// draws that name in a label above the button. Senders other than a MenuItem do nothing
        /// beyond restoring the stay time.
        /// </summary>
        private void AssignWaiter_Clicked(object sender, EventArgs e)
        {
            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;

            if (sender.GetType() == typeof(System.Windows.Forms.MenuItem))
            {
                MenuItem mItem = (MenuItem)sender;
                // The menu is expected to be nested one level: the item's parent is a MenuItem
                // whose parent is the ContextMenu; any other shape fails these casts.
                MenuItem parentItem = (MenuItem)mItem.Parent;
                ContextMenu cmn = (ContextMenu)parentItem.Parent;

                // SourceControl is the button the context menu was opened on.
                IntelliButton btnToolWaiter = (IntelliButton)cmn.SourceControl;

                Control c1 = btnToolWaiter.Parent;
                Control c2 = c1.Parent;

                // The floor-plan panel is found by name, searching downward from the button's
                // grandparent.
                Control[] obj = c2.Controls.Find("pnlFloorPlan", true);
                obj[0].SuspendLayout();

                // ServantID is set to 5 whatever item was chosen.
                btnToolWaiter.ServantID = 5;

                Label lblWaiterName = new Label();
                // The label's name ties it to this button, so a later assignment finds and reuses
                // the same label.
                lblWaiterName.Name = "lbl" + btnToolWaiter.Name;

                if (!obj[0].Controls.ContainsKey(lblWaiterName.Name))
                {
                    btnToolWaiter.SendToBack();
                    lblWaiterName.Name = "lbl" + btnToolWaiter.Name;
                    lblWaiterName.Text = mItem.Text;
                    lblWaiterName.Font = new Font(lblWaiterName.Font, FontStyle.Bold | FontStyle.Underline);
                    lblWaiterName.AutoSize = true;
                    lblWaiterName.BackColor = Color.Transparent;
                    // Centred over the button and 15 pixels above it: a button at (100, 200) that
                    // is 60 wide with a 40-wide label gives (100 + 30 - 20, 200 - 15) = (110,
                    // 185).
                    lblWaiterName.Location = new Point(btnToolWaiter.Location.X + (btnToolWaiter.Size.Width / 2) - (lblWaiterName.Size.Width / 2), btnToolWaiter.Location.Y - 15);
                    lblWaiterName.ForeColor = Color.Blue;
                    btnToolWaiter.ForeColor = Color.Blue;
                    lblWaiterName.BringToFront();
                    obj[0].Controls.Add(lblWaiterName);
                    obj[0].ResumeLayout();
                }
                else
                {
                    // On a later assignment the existing label is moved and renamed, and both
                    // label and button turn red instead of blue.
                    Control[] control = c2.Controls.Find("lbl" + btnToolWaiter.Name, true);
                    lblWaiterName = (Label)control[0];
                    lblWaiterName.Location = new Point(btnToolWaiter.Location.X + (btnToolWaiter.Size.Width / 2) - (lblWaiterName.Size.Width / 2), btnToolWaiter.Location.Y - 15);
                    lblWaiterName.Text = mItem.Text;
                    lblWaiterName.ForeColor = Color.Red;
                    btnToolWaiter.ForeColor = Color.Red;
                }
            }
        }
        #endregion
        /// <summary>
        /// 场景一：
        /// 点击空闲的餐台，不弹出开台界面
        /// 1.启动时设置台状态为“未就坐”
        /// 2.已点单的台，则弹出点单界面
        /// 3.已打印号单的台，则显示弹出结账界
        /// </summary>
        public bool PickTable(Boolean IsNew, UsedTable usedTable)
        {
            // Loads and shows a table's state for the two-click path, returning true when the side
            // panel and menu were updated. It stops with false for no selection, IsNew, a joined
            // table, several orders, a table held elsewhere, an unreachable owner, a paid order
            // closed by CheckPay, pending mobile items, or any error.
            if (CurrentSelectTable == null || IsNew)
            {
                return false;
            }
            Table t = (Table)CurrentSelectTable.Tag;
            if (t == null)
            {
                return false;
            }
            // App.CurrentTable and dining mode are set before anything else so later calls see
            // this table.
            App.CurrentTable = t;
            App.OrderDispatchMode = DispatchMode.Dinning;//单击进如界面后存在已经绑定OrderDispatchMode的特殊状态

            try
            {
                // No record: the table is shown as NotSeated with a fresh record owned by this
                // terminal; nothing is saved.
                if (usedTable == null)
                {
                    CurrentSelectTable.Status = TableStaus.NotSeated;
                    usedTable = new UsedTable(t.Id, TableStaus.NotSeated, App.LocalTerminal.TerminalNumber);
                    FrmValnoLor.MenuButtom.SetTableStatus(usedTable, null);
                }
                else//就坐状态
                {
                    // A joined table has no order of its own, so only the menu state is shown.
                    if (usedTable.TableStatus == TableStaus.Associate)
                    {
                        FrmValnoLor.MenuButtom.SetTableStatus(usedTable, null);
                        return false;
                    }
                    bool FlagMobilOrdered = false;
                    // With MobileEnabled on and the table in Ordering, pending mobile items are
                    // counted, through UDP first and then by a direct query; a count above 0 sets
                    // FlagMobilOrdered, which changes the handling below.
                    if (AppConfiguration.GetValue("MobileEnabled", false))
                    {
                        if (usedTable.TableStatus == TableStaus.Ordering)
                        {
                            try
                            {
                                String sql = string.Empty;
                                if (App.MultipleEngine.UDP.GetValue("Get", "MobileItemCount#TableID", t.Id.ToString(), out sql) == 0)
                                {
                                    // The count query takes the table id as a parameter; a failure
                                    // in either lookup is swallowed and the flag stays false.
                                    object obj = SqlHelper.ExecuteScalar(ConnectionPool.ConnectionPool.Get(), CommandType.Text, "select Isnull(count(*),0) [Count] from dbo.Mobile_Items where Qty> 0 and tableid=@TableID;", new SqlParameter("@TableID", t.Id));
                                    if (obj != null)
                                    {
                                        sql = String.Format("{0}", obj);
                                    }
                                }
                                if (sql.Length > 0 && Convert.ToInt32(sql) > 0)//平板有未提交的产品
                                {
                                    FlagMobilOrdered = true;
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                    Terminal terminalTemp = null;

                    SalesOrder curOrder = null;

                    // A table with several orders only gets its info panel and menu state updated
                    // here.
                    if (usedTable.SalesOrderIDs.Count > 1)
                    {
                        FrmValnoLor.ShowTableInfo(usedTable, t, curOrder);
                        FrmValnoLor.MenuButtom.SetTableStatus(usedTable, curOrder);
                        return false;
                    }

                    // Without pending mobile items, Ordering and CheckingOut mean another terminal
                    // holds the table. The dialog offers an unlock, and OK calls the menu's
                    // table-status button handler; either way the method stops.
                    if (!FlagMobilOrdered)
                    {
                        if (usedTable.TableStatus == TableStaus.Ordering)
                        {
                            FrmValnoLor.MenuButtom.SetTableStatus(usedTable, null);
                            InfoForm ifm = new InfoForm(Language.Get("TheTableIsOrderingByAnotherTerminal", "此台正在其他终端下单...."), InformationType.Confirm);
                            ifm.OKText = Language.Get("UnLockTable.Button.OK.Text", "解锁");
                            ifm.CancelText = Language.Get("UnLockTable.Button.Cancel.Text", "取消");
                            if (ifm.ShowDialog() == DialogResult.OK)
                            {
                                Program.FrmMain.MenuButtom.btnTableStatus_Click(null,null);
                            }
                            return false;
                        }
                        if (usedTable.TableStatus == TableStaus.CheckingOut)
                        {
                            FrmValnoLor.MenuButtom.SetTableStatus(usedTable, null);
                            InfoForm ifm = new InfoForm(Language.Get("TheTableIsCheckingByAnotherTerminal", "此台正在其他终端结账...."), InformationType.Confirm);
                            ifm.OKText = Language.Get("UnLockTable.Button.OK.Text", "解锁");
                            ifm.CancelText = Language.Get("UnLockTable.Button.Cancel.Text", "取消");
                            if (ifm.ShowDialog() == DialogResult.OK)
                            {
                                Program.FrmMain.MenuButtom.btnTableStatus_Click(null,null);
                            }
                            return false;
                        }
                    }

                    //主要检查台终端状态
                    if (usedTable.TerminalNumber == App.LocalTerminal.TerminalNumber)
                    {
                        // The owner is this terminal or a remote terminal with the same number
                        // that is also flagged online; an owner not flagged online leaves
                        // terminalTemp null.
                        terminalTemp = App.LocalTerminal;
                    }
                    else
                    {
                        foreach (Terminal item in App.RemoteTerminals)
                        {
                            if (usedTable.TerminalNumber == item.TerminalNumber && item.FlagOnLine)
                            {
                                terminalTemp = item;///获取到远程台位拥有者
                                break;
                            }
                        }
                    }

                    // An unreachable owner is tolerated only while a console terminal exists and
                    // is reachable; with no console at all the flow continues.
                    if (terminalTemp != null && !terminalTemp.Connectable)
                    {
                        if (App.ConsoleTerminal != null)
                        {
                            if (!App.ConsoleTerminal.Connectable)
                            {
                                App.POSInfo(string.Format(Language.Get("PleaseCheckTheConnectionBetweenAnd", "Please check the connection between {0} and {1}"), usedTable.TerminalNumber, App.LocalTerminal.TerminalNumber));
                                return false;
                            }
                        }
                    }

                    usedTable.TableID = t.Id;
                    // The order lookup runs only for ids longer than seven characters.
                    if (usedTable.SalesOrderID.Length > 7)
                    {
                        SalesOrder onlinOrder = null;
                        SalesOrder curSalesOrder = null;
                        // All orders of the table on the owner terminal are fetched. With exactly
                        // one it is taken; with several, the one matching the record's
                        // SalesOrderID is taken and the others are examined.
                        List<SalesOrder> so = new SalesOrder().GetSalesOrderAndDetailsByTableID(usedTable.TerminalNumber, usedTable.TableID);

                        if (so != null)
                        {//根据当前台取得订单列表
                            if (so.Count == 1)
                            {
                                curSalesOrder = so[0];
                            }
                            else if (so.Count > 1)//如果是多个订单检查是否有重复订单的关系，重复的话修复
                            {
                                curSalesOrder = so.Find(d => d.Id == usedTable.SalesOrderID);
                                foreach (SalesOrder item in so)
                                {
                                    if (item.Id != curSalesOrder.Id)
                                    {
                                        // Deleted or settled extra orders are skipped; others are
                                        // logged as a table with several orders.
                                        if (item.FlagBeDeleted || item.FlagOrderSettled)
                                        {
                                            continue;
                                        }
                                        Utility.WriteErrorLog("出现一桌多单的情况" + curSalesOrder.Id + " " + item.Id, "PickTable");
                                        List<Settlement> list = new Settlement().Get(item);
                                        if (list.Count > 0)
                                        {
                                            decimal _se;
                                            _se = 0;
                                            list.ForEach(d => _se += d.ReceivedAmount);
                                            // An extra order whose settlements add up to its
                                            // received amount plus rounding is marked settled and
                                            // saved. Example: settlements 30 + 20 = 50 against
                                            // 49.5 + 0.5 = 50 closes it; against 48 + 0.5 = 48.5
                                            // it stays open.
                                            if (item.TotalReceivedAmount + item.RoundAmount == _se)
                                            {
                                                item.FlagOrderSettled = true;
                                                App.AppPos.SalesOrderSave(item);
                                            }
                                        }
                                        else if (Math.Abs((curSalesOrder.OrderStartDateTime - item.OrderStartDateTime).TotalHours) < 1)
                                        {
                                            // With no settlements, an extra order opened within an
                                            // hour of the current one is logged a second time.
                                            Utility.WriteErrorLog("出现一桌多单的情况" + curSalesOrder.Id + " " + item.Id, "PickTable");
                                        }
                                    }
                                }
                                // The current order is saved after the extra orders have been
                                // examined.
                                curSalesOrder.Save();
                            }
                        }

                        // If the table lookup gave nothing, the UDP engine is asked for the order
                        // by id, and on a 0 result the owner terminal is asked directly.
                        if (curSalesOrder == null && App.MultipleEngine.UDP.GetObject<SalesOrder>("Get", "SalesOrder#SalesOrderID", usedTable.SalesOrderID, ref curSalesOrder) == 0)
                        {
                            curSalesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(usedTable.TerminalNumber, usedTable.SalesOrderID);
                        }

                        // Still nothing: the console terminal is asked, and a found order keeps
                        // the record's terminal number.
                        if (curSalesOrder == null)//本机没有从服务器取一次
                        {
                            onlinOrder = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, usedTable.SalesOrderID);
                            if (onlinOrder != null)
                            {
                                curSalesOrder = onlinOrder;
                                curSalesOrder.TerminalNumber = usedTable.TerminalNumber;
                            }
                        }
                        else if (onlinOrder != null)
                        {
                            if (onlinOrder.FlagOrderSettled && !curSalesOrder.FlagOrderSettled)
                            {
                                curSalesOrder = onlinOrder;
                                curSalesOrder.TerminalNumber = usedTable.TerminalNumber;
                            }
                        }

                        if (curSalesOrder != null)
                        {
                            // With FlagCheckOutAndClearTable on, CheckPay closes an order that is
                            // already paid and frees the table; the engine is told to refresh and
                            // the method stops.
                            if (AppConfiguration.GetValue("FlagCheckOutAndClearTable", false))//如果配置文字存在，收银完空闲台，如果此台收银未完成处理
                            {
                                if (CheckPay(usedTable, curSalesOrder))
                                {
                                    App.MultipleEngine.UDP.IsRefresh = true;
                                    return false;
                                }
                            }
                            // The found order is marked with the owner terminal as its server and
                            // recalculated before it is shown.
                            curOrder = curSalesOrder;
                            if (terminalTemp != null)
                                curOrder.Server = terminalTemp.TerminalNumber;
                            curOrder.calculate();
                        }

                        if (curOrder == null)
                        {
                            if (onlinOrder != null)
                            {
                                if (AppConfiguration.GetValue("FlagCheckOutAndClearTable", false))//如果配置文字存在，收银完空闲台，如果此台收银未完成处理
                                {
                                    if (CheckPay(usedTable, onlinOrder))
                                    {
                                        return false;
                                    }
                                }
                                curOrder = onlinOrder;
                                curOrder.Server = App.ConsoleTerminal.TerminalNumber;
                                curOrder.calculate();
                            }
                        }
                    }
                    // Pending mobile items: the panel and menu are updated and a three-way dialog
                    // opens. OK confirms the mobile order to the kitchen through
                    // Mobile_OrderConfirm; the Retry result, after a second confirmation, clears
                    // the mobile items through Mobile_ClearTable and calls PickTable again; any
                    // other result does nothing. The method returns false in all cases, and
                    // database errors are swallowed.
                    if (FlagMobilOrdered)
                    {
                        FrmValnoLor.ShowTableInfo(usedTable, t, curOrder);
                        FrmValnoLor.MenuButtom.SetTableStatus(usedTable, curOrder);
                        InfoForm m = new InfoForm("此台正在使用移动设备点餐中...\r\n点击 送厨 把已点的产品发送到厨房\r\n点击 清台 清空已点的产品\r\n点击 取消 退出不进行操作", InformationType.Confirm2);
                        m.OKText = "送厨";
                        m.OtherText = "清台";
                        DialogResult dialogResult = m.ShowDialog();
                        m.Close();
                        m.Dispose();
                        if (dialogResult == DialogResult.OK)
                        {
                            try
                            {
                                SqlParameter[] parameters = {
                               new SqlParameter("@UserID", App.CurrentUser.Id),
                               new SqlParameter("@TableID", t.Id),
                               new SqlParameter("@OrderStyle", App.OrderStyle),
                               new SqlParameter("@SessionID", Guid.NewGuid()),
                               new SqlParameter("@OrderID", usedTable.SalesOrderID),
                               new SqlParameter("@FlagIsSent", true),
                               new SqlParameter("@FlagSentToKitchen", true),
                                };
                                SqlHelper.ExecuteNonQuery(ConnectionPool.ConnectionPool.Get(), CommandType.StoredProcedure, "[dbo].[Mobile_OrderConfirm]", parameters);
                                App.MultipleEngine.UDP.IsRefresh = true;
                            }
                            catch
                            {

                            }
                        }
                        else if (dialogResult == DialogResult.Retry)
                        {
                            if (App.POSConfirm("确定要清空已点的产品吗？"))
                            {
                                try {
                                SqlParameter[] Mobileparameters = {
                                new SqlParameter("@TableID", t.Id),
                                };
                                SqlHelper.ExecuteNonQuery(ConnectionPool.ConnectionPool.Get(), CommandType.StoredProcedure, "[Mobile_ClearTable]", Mobileparameters);
                                // The repeated call sees the table after the clear; if mobile
                                // items are still counted the dialog opens again.
                                PickTable(IsNew,usedTable);
                                App.MultipleEngine.UDP.IsRefresh = true;
                                }
                                catch
                                {

                                }
                            
                            }
                        }
                        return false;
                    }

                    // No order was found although the record may name one.
                    if (curOrder == null)
                    {
                        if (terminalTemp != null)
                        {
                            // With no remote terminals, the record is saved back as UnManaged
                            // unless App.CheckKaiTaiAutoEnabled returns true for this table; in
                            // both cases the method goes on to show the table.
                            if (App.RemoteTerminals.Count < 1)
                            {
                                if (!App.CheckKaiTaiAutoEnabled(t.Id))
                                {
                                    usedTable.TableStausID = (Int32)TableStaus.UnManaged;
                                    App.AppPos.SaveTableStatus(t, usedTable.TableStatus, usedTable.SalesOrderID);
                                }
                            }
                            else
                            {
                                // A reachable owner still uses the table, so seating here is
                                // refused.
                                if (terminalTemp.Connectable)//使用中的终端可以通信是还在使用此台，此就坐无效
                                {
                                    App.POSInfo(String.Format(Language.Get("TheTableIsBeingUsedByTerminal", "The table is being used by terminal {0}."), usedTable.TerminalNumber));
                                    return false;
                                }
                                else
                                {
                                    // Unreachable owner: the first prompt says the table is in
                                    // use, and accepting it stops. Declining leads to a second
                                    // prompt that, when accepted, frees the table by saving it as
                                    // UnManaged.
                                    if (App.POSConfirm(String.Format(Language.Get("TheTableIsBeingUsedByTerminal", "The table is being used by terminal {0}."), terminalTemp.TerminalNumber)))//提示其他终端在使用
                                    {
                                        return false;
                                    }
                                    else if (App.POSConfirm(String.Format(Language.Get("DoYouWantToRemoveTheOrderFrom", "Do you want to remove the order from {0} on {1}?"), usedTable.TableID, usedTable.TerminalNumber)))
                                    {
                                        usedTable.TableStausID = (Int32)TableStaus.UnManaged;
                                        App.AppPos.SaveTableStatus(t, usedTable.TableStatus, usedTable.SalesOrderID);
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        else  //用户已经不存在于terminals中                                                
                        {
                            // No owner among the online terminals: the connection message is shown
                            // and the method stops.
                            App.POSInfo(string.Format(Language.Get("PleaseCheckTheConnectionBetweenAnd", "Please check the connection between {0} and {1}"), usedTable.TerminalNumber, App.LocalTerminal.TerminalNumber));
                            return false;
                        }
                    }
                    else //有订单                                                       
                    {
                        // The order records the owner as data terminal, the console as target
                        // terminal and this terminal as its own.
                        curOrder.DataTerminal = usedTable.TerminalNumber;
                        curOrder.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
                        curOrder.TerminalNumber = App.LocalTerminal.TerminalNumber;
                        //设置了桌子所属终端后检查下状态
                        if (usedTable.TerminalNumber == App.LocalTerminal.TerminalNumber)
                        {
                            // Status reset for tables this terminal owns. Ordering or Reserve with
                            // no remote terminals becomes ItemPrinted and is saved; with remote
                            // terminals each one is checked before an unlock is offered.
                            switch (usedTable.TableStatus)
                            {
                                case TableStaus.Ordering:
                                case TableStaus.Reserve:
                                    if (App.RemoteTerminals.Count == 0)
                                    {
                                        usedTable.TableStausID = (int)TableStaus.ItemPrinted;
                                        App.AppPos.SaveTableStatus(t, usedTable.TableStatus, usedTable.SalesOrderID);
                                    }
                                    else
                                    {
                                        bool hasOfflineTerminal = false;
                                        bool hasOfflineConnectTerminal = false;
                                        bool hasOnlineTerminal = false;
                                        // Remote terminals not flagged online set
                                        // hasOfflineConnectTerminal and online but unreachable
                                        // ones set hasOfflineTerminal; for each online, reachable
                                        // one the table's own record is read again, and an
                                        // Ordering status sets hasOnlineTerminal.
                                        foreach (Terminal item in App.RemoteTerminals)
                                        {
                                            if (!item.FlagOnLine)
                                            {
                                                hasOfflineConnectTerminal = true;
                                                continue;
                                            }
                                            if (item.Connectable)
                                            {
                                                UsedTable _UT = App.MonkeyUsedTable.Get(usedTable.TableID);
                                                if (_UT != null && _UT.TableStatus == TableStaus.Ordering)
                                                {
                                                    hasOnlineTerminal = true;
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                hasOfflineTerminal = true;
                                            }
                                        }
                                        // A table busy on an online terminal only gets a message;
                                        // it is not unlocked.
                                        if (hasOnlineTerminal)
                                        {
                                            App.POSInfo(Language.Get("TheTableIsInUsedByAnotherTerminal", "The table  is in used by another terminal."));
                                        }

                                        // An unlock is offered only when some online terminal
                                        // can't be reached; the wording depends on whether
                                        // terminals not flagged online exist too. Accepting saves
                                        // ItemPrinted.
                                        if (hasOfflineTerminal)
                                        {
                                            if (hasOfflineConnectTerminal)
                                            {
                                                if (App.POSConfirm(String.Format(Language.Get("ThisTableCouldBeLockedByAnOfflineTerminalDoYouWantToUnlockIt", "This table could be locked by an Offline Terminal, do you want to unlock it?"))))
                                                {
                                                    usedTable.TableStausID = (Int32)TableStaus.ItemPrinted;
                                                    App.AppPos.SaveTableStatus(t, usedTable.TableStatus, usedTable.SalesOrderID);
                                                }
                                            }
                                            else
                                            {
                                                if (App.POSConfirm(String.Format(Language.Get("ThisErrorCouldBeCausedByAcrashDoYouWantToUnlockIt", "This error could be caused by a crash, do you want to unlock it?"))))
                                                {
                                                    usedTable.TableStausID = (int)TableStaus.ItemPrinted;
                                                    App.AppPos.SaveTableStatus(t, usedTable.TableStatus, usedTable.SalesOrderID);
                                                }
                                            }
                                        }
                                    }
                                    break;
                                // CheckingOut is reset to ItemPrinted only when there are no
                                // remote terminals at all.
                                case TableStaus.CheckingOut:
                                    if (App.RemoteTerminals.Count == 0)
                                    {
                                        usedTable.TableStausID = (int)TableStaus.ItemPrinted;
                                        App.AppPos.SaveTableStatus(t, usedTable.TableStatus, usedTable.SalesOrderID);
                                    }
                                    break;
                            }
                        }

                        if (Program.ADSDisplay != null)
                        {
                            Program.ADSDisplay.Display(curOrder);
                        }
                        // The order is kept on the Table, where CheckTableStatus clears it when
                        // the table becomes free and the menu call below reads it.
                        t.Order = curOrder;
                        FrmValnoLor.ShowTableInfo(usedTable, t, curOrder);
                    }
                }
                //统一设置就座提示功能，
                if (IsMoveTable || IsMergeTable)
                {
                    // During a move or merge the menu state is left unchanged.
                    return true;
                }
                // Uses t.Order, which holds the order found on this call or one kept from an
                // earlier call.
                FrmValnoLor.MenuButtom.SetTableStatus(usedTable, t.Order);
                return true;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message + " " + ex.InnerException, "PickTable");
            }
            return false;
        }

        /// <summary>
        /// Join mode flag; checked first in DinningFunc and cleared by SetAssociationStatus after a
        /// successful join and by Dinning_DoubleClick.
        /// </summary>
        public Boolean IsAssociate = false;//拼台状态标记

        /// <summary>
        /// Checks that the selected table can be opened and finds its order, returning true when
        /// the caller may go on to the POS or an action. CurrentSalesOrder stays null for a free
        /// table or when no order is found. Unlike PickTable, a table in Ordering or CheckingOut is
        /// refused outright with a message, and a table with several orders opens FrmMultipleOrder
        /// and always returns false.
        /// </summary>
        public Boolean SelectTable(UsedTable usedTable, out SalesOrder CurrentSalesOrder)
        {
            CurrentSalesOrder = null;
            if (CurrentSelectTable == null)
            {
                return false;
            }
            Table t = (Table)CurrentSelectTable.Tag;

            if (t == null)
            {
                return false;
            }
            App.CurrentTable = t;
            App.OrderDispatchMode = DispatchMode.Dinning;//单击进如界面后存在已经绑定OrderDispatchMode的特殊状态

            try
            {
                Terminal terminalTemp = null;
                if (usedTable == null)
                {
                    // A table with no record gets a NotSeated record in memory only; nothing is
                    // saved here.
                    CurrentSelectTable.Status = TableStaus.NotSeated;

                    usedTable = new UsedTable(t.Id, TableStaus.NotSeated, App.LocalTerminal.TerminalNumber);
                    FrmValnoLor.MenuButtom.SetTableStatus(usedTable, null);
                }
                else//就坐状态
                {
                    // A joined table has no order of its own, so only the menu state is shown and
                    // the caller stops.
                    if (usedTable.TableStatus == TableStaus.Associate)
                    {
                        FrmValnoLor.MenuButtom.SetTableStatus(usedTable, null);
                        return false;
                    }
                    if (usedTable.TableStatus == TableStaus.Ordering)
                    {
                        FrmValnoLor.MenuButtom.SetTableStatus(usedTable, null);
                        App.POSInfo(Language.Get("TheTableIsOrderingByAnotherTerminal", "此台正在其他终端下单...."));
                        return false;
                    }
                    if (usedTable.TableStatus == TableStaus.CheckingOut)
                    {
                        FrmValnoLor.MenuButtom.SetTableStatus(usedTable, null);
                        App.POSInfo(Language.Get("TheTableIsCheckingByAnotherTerminal", "此台正在其他终端结账...."));
                        return false;
                    }
                    //主要检查台终端状态
                    if (usedTable.TerminalNumber == App.LocalTerminal.TerminalNumber)
                    {
                        terminalTemp = App.LocalTerminal;
                    }
                    else
                    {
                        foreach (Terminal item in App.RemoteTerminals)
                        {
                            if (usedTable.TerminalNumber == item.TerminalNumber && item.FlagOnLine)
                            {
                                terminalTemp = item;///获取到远程台位拥有者
                                break;
                            }
                        }
                    }

                    if (terminalTemp != null)
                    {
                        if (!terminalTemp.Connectable)
                        {
                            if (App.ConsoleTerminal != null)
                            {
                                if (!App.ConsoleTerminal.Connectable)
                                {
                                    App.POSInfo(string.Format(Language.Get("PleaseCheckTheConnectionBetweenAnd", "Please check the connection between {0} and {1}"), usedTable.TerminalNumber, App.LocalTerminal.TerminalNumber));
                                    return false;
                                }
                            }
                        }
                    }

                    if (usedTable.SalesOrderIDs.Count > 1)
                    {
                        // The form's timer is stopped while the modal order list is open and
                        // restarted afterwards, whether or not the dialog throws.
                        FrmValnoLor.timer.Stop();
                        try
                        {
                            FrmMultipleOrder fmo = new FrmMultipleOrder(FrmValnoLor, usedTable, CurrentSalesOrder);
                            fmo.ShowDialog();
                            // If the dialog left the table in MakingBill, the button is shown as
                            // free and the menu is reset to a new NotSeated record.
                            if (usedTable.TableStatus == TableStaus.MakingBill)
                            {
                                CurrentSelectTable.Status = TableStaus.UnManaged;
                                FrmValnoLor.SetDinningTimeBackImg(CurrentSelectTable, null, null, null, null);
                                usedTable = new UsedTable(t.Id, TableStaus.NotSeated, App.LocalTerminal.TerminalNumber);
                                FrmValnoLor.MenuButtom.SetTableStatus(usedTable, CurrentSalesOrder);
                            }
                            // The record is read again after the dialog and shown in the panel.
                            usedTable = App.MonkeyUsedTable.Get(t.Id);
                            FrmValnoLor.ShowTableInfo(usedTable, t, null);
                            fmo.Dispose();
                        }
                        catch (Exception ex)
                        {
                            Utility.WriteErrorLog(ex.Message, "SelectTable.FrmMultipleOrder");
                            FrmValnoLor.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                        }
                        // The order choice happens in the dialog, so this path returns false with
                        // no order and no current table, and asks the engine to refresh.
                        CurrentSalesOrder = null;
                        App.CurrentTable = null;
                        App.MultipleEngine.UDP.IsRefresh = true;
                        FrmValnoLor.timer.Start();
                        return false;
                    }

                    usedTable.TableID = t.Id;
                    if (usedTable.SalesOrderID.Length > 7)
                    {
                        SalesOrder onlinOrder = null;
                        SalesOrder curSalesOrder = null;
                        // The order lookup follows the same steps as in PickTable: by table on the
                        // owner terminal with the check of extra orders, then by id through UDP,
                        // the owner and finally the console.
                        List<SalesOrder> so = new SalesOrder().GetSalesOrderAndDetailsByTableID(usedTable.TerminalNumber, usedTable.TableID);

                        if (so != null)
                        {//根据当前台取得订单列表
                            if (so.Count == 1)
                            {
                                curSalesOrder = so[0];
                            }
                            else if (so.Count > 1)//如果是多个订单检查是否有重复订单的关系，重复的话修复
                            {
                                curSalesOrder = so.Find(d => d.Id == usedTable.SalesOrderID);
                                foreach (SalesOrder item in so)
                                {
                                    if (item.Id != curSalesOrder.Id)
                                    {
                                        if (item.FlagBeDeleted || item.FlagOrderSettled)
                                        {
                                            continue;
                                        }
                                        Utility.WriteErrorLog("出现一桌多单的情况" + curSalesOrder.Id + " " + item.Id, "SelectTable");
                                        List<Settlement> list = new Settlement().Get(item);
                                        if (list.Count > 0)
                                        {
                                            decimal _se;
                                            _se = 0;
                                            list.ForEach(d => _se += d.ReceivedAmount);
                                            if (item.TotalReceivedAmount + item.RoundAmount == _se)
                                            {
                                                item.FlagOrderSettled = true;
                                                App.AppPos.SalesOrderSave(item);
                                            }
                                        }
                                        else if (Math.Abs((curSalesOrder.OrderStartDateTime - item.OrderStartDateTime).TotalHours) < 1)
                                        {
                                            Utility.WriteErrorLog("出现一桌多单的情况" + curSalesOrder.Id + " " + item.Id, "SelectTable");
                                        }
                                    }
                                }
                                curSalesOrder.Save();
                            }
                        }

                        if (curSalesOrder == null && App.MultipleEngine.UDP.GetObject<SalesOrder>("Get", "SalesOrder#SalesOrderID", usedTable.SalesOrderID, ref curSalesOrder) == 0)
                        {
                            curSalesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(usedTable.TerminalNumber, usedTable.SalesOrderID);
                        }

                        if (curSalesOrder == null)//本机没有从服务器取
                        {
                            onlinOrder = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, usedTable.SalesOrderID);
                            if (onlinOrder != null)
                            {
                                curSalesOrder = onlinOrder;
                                curSalesOrder.TerminalNumber = usedTable.TerminalNumber;
                            }
                        }
                        else if (onlinOrder != null)
                        {
                            if (onlinOrder.FlagOrderSettled && !curSalesOrder.FlagOrderSettled)
                            {
                                curSalesOrder = onlinOrder;
                                curSalesOrder.TerminalNumber = usedTable.TerminalNumber;
                            }
                        }

                        if (curSalesOrder != null)
                        {
                            // A found order is handed out through the out parameter, marked with
                            // the owner as its server.
                            CurrentSalesOrder = curSalesOrder;
                            if (terminalTemp != null)
                                CurrentSalesOrder.Server = terminalTemp.TerminalNumber;
                        }
                    }

                    try
                    {
                        // No order: a reachable owner blocks seating unless
                        // App.CheckKaiTaiAutoEnabled returns true for the current table; an
                        // unreachable owner gets the same two prompts as in PickTable; an unknown
                        // owner gets the connection message.
                        if (CurrentSalesOrder == null)
                        {
                            if (terminalTemp != null)
                            {
                                if (terminalTemp.Connectable)//使用中的终端可以通信是还在使用此台，此就坐无效
                                {
                                    if (App.CurrentTable != null && !App.CheckKaiTaiAutoEnabled(App.CurrentTable.Id))
                                    {
                                        App.POSInfo(String.Format(Language.Get("TheTableIsBeingUsedByTerminal", "The table is being used by terminal {0}."), usedTable.TerminalNumber));
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (App.POSConfirm(String.Format(Language.Get("TheTableIsBeingUsedByTerminal", "The table is being used by terminal {0}."), terminalTemp.TerminalNumber)))//提示其他终端在使用
                                    {
                                        return false;
                                    }
                                    else if (App.POSConfirm(String.Format(Language.Get("DoYouWantToRemoveTheOrderFrom", "Do you want to remove the order from {0} on {1}?"), usedTable.TableID, usedTable.TerminalNumber)))
                                    {
                                        usedTable.TableStausID = (Int32)TableStaus.UnManaged;
                                        App.AppPos.SaveTableStatus(t, usedTable.TableStatus, usedTable.SalesOrderID);
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                            else  //用户已经不存在于terminals中                                                
                            {
                                App.POSInfo(string.Format(Language.Get("PleaseCheckTheConnectionBetweenAnd", "Please check the connection between {0} and {1}"), usedTable.TerminalNumber, App.LocalTerminal.TerminalNumber));
                                return false;
                            }
                        }
                        else //有订单
                        {
                            // The order is taken over by this terminal, placed on this table and
                            // stamped with the current user.
                            CurrentSalesOrder.TerminalNumber = App.LocalTerminal.TerminalNumber;//此时订单终端被置为目标终端
                            CurrentSalesOrder.TableID = t.Id;
                            CurrentSalesOrder.ActionUserID = App.CurrentUser.Id;
                            //设置了桌子所属终端后检查下状态
                            if (usedTable.TerminalNumber == App.LocalTerminal.TerminalNumber)
                            {
                                // For tables owned here, Ordering with no remote terminals becomes
                                // ItemPrinted only when the order has items; the status is saved
                                // either way.
                                switch (usedTable.TableStatus)
                                {
                                    case TableStaus.Ordering://这里解锁已经点数了的台
                                        if (App.RemoteTerminals.Count == 0)
                                        {
                                            if (CurrentSalesOrder.Items.Count > 0)
                                            {
                                                usedTable.TableStausID = (int)TableStaus.ItemPrinted;
                                            }
                                            App.AppPos.SaveTableStatus(t, usedTable.TableStatus, usedTable.SalesOrderID);
                                        }
                                        else
                                        {
                                            bool hasOfflineTerminal = false;
                                            bool hasOfflineConnectTerminal = false;
                                            bool hasOnlineTerminal = false;
                                            // Same three flags as in PickTable: not flagged
                                            // online, online but unreachable, or online with the
                                            // table's record in Ordering.
                                            foreach (Terminal item in App.RemoteTerminals)
                                            {
                                                if (!item.FlagOnLine)
                                                {
                                                    hasOfflineConnectTerminal = true;
                                                    continue;
                                                }
                                                if (item.Connectable)
                                                {
                                                    UsedTable _UT = App.MonkeyUsedTable.Get(usedTable.TableID);
                                                    if (_UT != null && _UT.TableStatus == TableStaus.Ordering)
                                                    {
                                                        hasOnlineTerminal = true;
                                                        continue;
                                                    }
                                                }
                                                else
                                                {
                                                    hasOfflineTerminal = true;
                                                }
                                            }
                                            if (hasOnlineTerminal)
                                            {
                                                App.POSInfo(Language.Get("TheTableIsInUsedByAnotherTerminal", "The table  is in used by another terminal."));
                                            }

                                            if (hasOfflineTerminal)
                                            {
                                                if (hasOfflineConnectTerminal)
                                                {
                                                    if (App.POSConfirm(String.Format(Language.Get("ThisTableCouldBeLockedByAnOfflineTerminalDoYouWantToUnlockIt", "This table could be locked by an Offline Terminal, do you want to unlock it?"))))
                                                    {
                                                        usedTable.TableStausID = (Int32)TableStaus.ItemPrinted;
                                                        App.AppPos.SaveTableStatus(t, usedTable.TableStatus, usedTable.SalesOrderID);
                                                    }
                                                }
                                                else
                                                {
                                                    if (App.POSConfirm(String.Format(Language.Get("ThisErrorCouldBeCausedByAcrashDoYouWantToUnlockIt", "This error could be caused by a crash, do you want to unlock it?"))))
                                                    {
                                                        usedTable.TableStausID = (Int32)TableStaus.ItemPrinted;
                                                        App.AppPos.SaveTableStatus(t, usedTable.TableStatus, usedTable.SalesOrderID);
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    case TableStaus.CheckingOut:
                                        if (App.RemoteTerminals.Count == 0)
                                        {
                                            usedTable.TableStausID = (int)TableStaus.ItemPrinted;
                                            App.AppPos.SaveTableStatus(t, usedTable.TableStatus, usedTable.SalesOrderID);
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                // Tables owned by another terminal are refused while they are in
                                // Ordering, CheckingOut or MakingBill.
                                if (usedTable.TableStatus == TableStaus.Ordering || usedTable.TableStatus == TableStaus.CheckingOut || usedTable.TableStatus == TableStaus.MakingBill)
                                {
                                    App.POSInfo(Language.Get("TheTableIsBeingUsedByAnotherTerminal", "The table  is being used by another terminal."));
                                    return false;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors in the order checks return false.
                        Utility.WriteErrorLog(ex.Message + " " + ex.InnerException, "SelectTable.Init.Order");
                        return false;
                    }
                }
                // Success updates the menu with the record and the order found, which may be null.
                FrmValnoLor.MenuButtom.SetTableStatus(usedTable, CurrentSalesOrder);
                return true;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message + " " + ex.InnerException, "SelectTable");
            }
            return false;
        }

        /// <summary>
        /// Reconciles records when an order's TableID differs from the table it was found on,
        /// returning true once ut has been deleted. The order's table record is created from ut
        /// when missing, left as is when it already covers ut's orders, or given ut's order id when
        /// both belong to the same terminal; a different terminal returns false and keeps both
        /// records.
        /// </summary>
        private bool CheckTableID(SalesOrder RemtingOrder, UsedTable ut, Table tb)
        {
            bool result = false;
            if (RemtingOrder.TableID != tb.Id)
            {
                int _tempTableID = 0;
                UsedTable _ut = null;
                // The order's table is looked up in frmValnoLor.FloorplanUsedTable; if it isn't
                // there, the id stays 0 and no record is read.
                Table _t = frmValnoLor.FloorplanUsedTable.Find(d => d.Id == RemtingOrder.TableID);
                if (_t != null)
                {
                    _tempTableID = _t.Id;
                    _ut = App.MonkeyUsedTable.Get(_tempTableID);
                }

                if (_ut == null)
                {
                    // Missing record: one is created for that table with ut's status, ut's
                    // terminal and the order's id, saved, and ut is deleted.
                    _ut = new UsedTable(_tempTableID, ut.TableStatus, ut.TerminalNumber, RemtingOrder.Id);
                    _ut.Save();
                    ut.Delete();
                    result = true;
                }
                else
                {
                    if (_ut.CheckOrderID(ut.SalesOrderIDs))
                    {
                        // The existing record already covers ut's orders, so only ut is deleted.
                        ut.Delete();
                        result = true;
                    }
                    else
                    {
                        // Same terminal: ut's order id is added to the existing record if missing,
                        // then ut is deleted; on a different terminal nothing changes and false is
                        // returned.
                        if (_ut.TerminalNumber == ut.TerminalNumber)
                        {
                            if (!_ut.SalesOrderIDs.Contains(ut.SalesOrderID))
                            {
                                _ut.SalesOrderIDs.Add(ut.SalesOrderID);
                                _ut.Save();
                            }
                            ut.Delete();
                            result = true;
                        }
                    }
                }
            }
            return result;
        }
        //换台
        public void MoveTable(IntelliButton selectTable,IntelliButton moveToTable)
        {
            // Moves a table's order to another table, in move mode only. Both tables are locked by
            // saving them as Ordering and then putting the original status back in memory, so each
            // later SaveTableStatus on these records writes the original status and unlocks; every
            // cancel and error path relies on that. On success the target's status follows its
            // order, the source is freed or given a new status, an audit entry and optional
            // receipt are made, and move mode ends.
            if (IsMoveTable)
            {
                Table selTable = (Table)selectTable.Tag;
                UsedTable selUTable = App.MonkeyUsedTable.Get(selTable.Id);

                // Only ItemSentToKitchen, ItemPrinted and AfterPrinted sources can move; anything
                // else shows an error and leaves move mode on.
                if (selUTable.TableStatus != TableStaus.ItemPrinted && selUTable.TableStatus != TableStaus.AfterPrinted && selUTable.TableStatus != TableStaus.ItemSentToKitchen)
                {
                    StringBuilder sbMessage = new StringBuilder();
                    sbMessage.AppendLine(Language.Get("CannotMoveTable", "The table is being used.Cannot move the table."));
                    InfoForm ifrm = new InfoForm(Language.Get("MoveTable", "Move Table"), sbMessage.ToString(), InformationType.Error);
                    ifrm.ShowDialog();
                    ifrm.Dispose();
                    return;
                }

                // The owner terminal is used when reachable, otherwise the console; if that can't
                // be reached either, the move stops with a network message.
                Terminal currentTerminal = App.MultipleEngine.GetTerminalByNumber(selUTable.TerminalNumber);
                if (currentTerminal == null || !currentTerminal.Connectable)
                    currentTerminal = App.ConsoleTerminal;

                if (!currentTerminal.Connectable)
                {
                    StringBuilder sbMessage = new StringBuilder();
                    sbMessage.AppendLine(Language.Get("CannotMoveTable", "Cannot get the order,please check the network."));
                    InfoForm ifrm = new InfoForm(Language.Get("MoveTable", "Move Table"), sbMessage.ToString(), InformationType.Error);
                    ifrm.ShowDialog();
                    ifrm.Dispose();
                    return;
                }

                Table movTable = (Table)moveToTable.Tag;
                UsedTable movUTable = App.MonkeyUsedTable.Get(movTable.Id);
                // A free target gets a new UnManaged record copying the source's terminal,
                // creation time and printed flag. A target held by another terminal ends the move
                // without a message and leaves move mode on.
                if (movUTable == null)
                {
                    movUTable = new UsedTable(movTable.Id, TableStaus.UnManaged, selUTable.TerminalNumber);
                    movUTable.TerminalNumber = selUTable.TerminalNumber;
                    movUTable.CreatedDate = selUTable.CreatedDate;
                    movUTable.FlagPrinted = selUTable.FlagPrinted;
                }
                else if (selUTable.TerminalNumber != movUTable.TerminalNumber)
                {
                    return;
                }
                selUTable.TableID = selTable.Id;
                movUTable.TableID = movTable.Id;
                Utility.WriteLog("Attempt to move order from " + selTable.Id.ToString() + " to " + movTable.Id.ToString(), "Change Table");

                try
                {
                    FrmValnoLor.ShowPrinterError(string.Format(Language.Get("MovingTableFromTo", "Moving table from {0} to {1}"), selTable.Name, movTable.Name));
                }
                catch
                { }

                Utility.WriteLog("Change table action is acquiring a lock", "Change Table");
                // Background processing stops before the tables are locked and is restarted on
                // every exit after this point.
                FrmValnoLor.StopBackgroundProcess("MoveTable");
                Utility.WriteLog("Change table gets the lock", "Change Table");

                Utility.WriteLog("Change table action starts", "Change Table");
                try
                {
                    Utility.WriteLog("Lock the table " + selTable.Name, "Move Table For Lock Table");
                    TableStaus tsStaus = selUTable.TableStatus;
                    // Lock step for the source: save it as Ordering, then restore the original
                    // status in memory only; the target is handled the same way next.
                    selUTable.TableStausID = (int)TableStaus.Ordering;
                    App.AppPos.SaveTableStatus(selUTable);
                    selUTable.TableStausID = (int)tsStaus;
                    Utility.WriteLog("Lock the table " + movTable.Name, "Move Table For Lock Table");
                    tsStaus = movUTable.TableStatus;
                    movUTable.TableStausID = (int)TableStaus.Ordering;
                    App.AppPos.SaveTableStatus(movUTable);
                    movUTable.TableStausID = (int)tsStaus;
                    string posTable = Language.Get("TableNumberName", "Table#:");
                    StringBuilder message = new StringBuilder();
                    message.AppendFormat("{0}{1}-->{0}{2}", posTable, selTable.Name, movTable.Name);
                    message.AppendLine();
                    message.AppendLine();
                    message.AppendLine(Language.Get("AreYouSureToMOVE", "Are you sure to MOVE?"));

                    InfoForm ifm = new InfoForm(Language.Get("MoveTable", "Move Table"), message.ToString(), InformationType.WarnAndConfirm);
                    ifm.TopMost = true;
                    // Cancel unlocks both tables by saving their original statuses and leaves move
                    // mode on, asking for another target.
                    if (ifm.ShowDialog() == DialogResult.Cancel)
                    {
                        FrmValnoLor.StartBackgroundProcess();

                        App.AppPos.SaveTableStatus(selUTable);
                        App.AppPos.SaveTableStatus(movUTable);
                        FrmValnoLor.ShowPrinterError(Language.Get("ChooseaTableToMoveTo", "Choose a Table to move to "));
                        ifm.Dispose();
                        return;
                    }
                    ifm.Dispose();
                    Utility.WriteLog("Start to move the table " + selTable.Name + " to " + movTable.Name, "Moving Table");

                    decimal orderCount;
                    orderCount = 0;
                    SalesOrder order;
                    // With several orders on the source, the user picks one and only the first
                    // selected order moves. With one order it is fetched without details, and all
                    // of the source's order ids pass to the target.
                    if (selUTable.SalesOrderIDs.Count > 1)
                    {
                        Utility.WriteLog("This table has more than one order,then select one", "Select order for move table");

                        FrmSelectOrder frmSelOrder = new FrmSelectOrder(selUTable, movUTable);
                        if (frmSelOrder.ShowDialog() == DialogResult.Cancel)
                        {
                            App.AppPos.SaveTableStatus(selUTable);
                            App.AppPos.SaveTableStatus(movUTable);
                            FrmValnoLor.StartBackgroundProcess();
                            frmSelOrder.Dispose();
                            return;
                        }

                        Utility.WriteLog("Get the select order and change the order tableid form " + selTable.Id.ToString() + " to " + movTable.Id.ToString(), "Change Table ID");

                        order = frmSelOrder.SelectedOrders[0];
                        orderCount += order.TotalAmount;
                        App.AppPos.ChangeTableID(order, movTable.Id);
                        frmSelOrder.Dispose();
                    }
                    else
                    {
                        Utility.WriteLog("Get the order and change the order tableid form " + selTable.Id.ToString() + " to " + movTable.Id.ToString(), "Change Table ID");
                        order = new SalesOrder().GetSalesOrderNonDetailsByID(currentTerminal.TerminalNumber, selUTable.SalesOrderID);
                        // If the order can't be fetched, both tables are unlocked and the move
                        // ends with move mode still on.
                        if (order == null)
                        {
                            App.AppPos.SaveTableStatus(selUTable);
                            App.AppPos.SaveTableStatus(movUTable);
                            FrmValnoLor.StartBackgroundProcess();
                            return;
                        }
                        orderCount += order.TotalAmount;
                        App.AppPos.ChangeTableID(order, movTable.Id);
                        movUTable.SalesOrderIDs.AddRange(selUTable.SalesOrderIDs);
                        selUTable.SalesOrderIDs.Clear();
                    }
                    Utility.WriteLog("Unlock the table " + movTable.Name, "Unlock Table");
                    // Target status from its order: held gives ItemSentToKitchen, a CheckoutStatus
                    // containing ',3;' gives AfterPrinted with the printed flag, anything else
                    // ItemPrinted. With several orders on the target only the ',3;' case changes
                    // it.
                    if (movUTable.SalesOrderIDs.Count == 1)
                    {
                        if (order.FlagHold())
                        {
                            movUTable.TableStausID = (int)TableStaus.ItemSentToKitchen;
                            movUTable.FlagPrinted = false;
                        }
                        else if (order.CheckoutStatus.IndexOf(",3;") > 0)
                        {
                            movUTable.TableStausID = (int)TableStaus.AfterPrinted;
                            movUTable.FlagPrinted = true;
                        }
                        else
                        {
                            movUTable.TableStausID = (int)TableStaus.ItemPrinted;
                            movUTable.FlagPrinted = false;
                        }
                    }
                    else
                    {
                        if (order.CheckoutStatus.IndexOf(",3;") > 0)
                        {
                            movUTable.TableStausID = (int)TableStaus.AfterPrinted;
                            movUTable.FlagPrinted = true;
                        }
                    }
                    

                    Utility.WriteLog("Unlock the table " + selTable.Name, "Unlock Table");
                    // A source with no orders left is freed; with one left, that order is fetched
                    // with details and the same status mapping applies.
                    if (selUTable.SalesOrderIDs.Count < 1)
                    {
                        selUTable.TableStatus = TableStaus.UnManaged;
                    }
                    else if (selUTable.SalesOrderIDs.Count == 1)
                    {
                        order = new SalesOrder().GetSalesOrderAndDetailsByID(currentTerminal.TerminalNumber, selUTable.IDS);
                        if (order == null)
                        {
                            App.AppPos.SaveTableStatus(selUTable);
                            App.AppPos.SaveTableStatus(movUTable);
                            FrmValnoLor.StartBackgroundProcess();
                            return;
                        }
                        if (selUTable.SalesOrderIDs.Count == 1)
                        {
                            if (order.FlagHold())
                            {
                                selUTable.TableStausID = (int)TableStaus.ItemSentToKitchen;
                                selUTable.FlagPrinted = false;
                            }
                            else if (order.CheckoutStatus.IndexOf(",3;") > 0)
                            {
                                selUTable.TableStausID = (int)TableStaus.AfterPrinted;
                                selUTable.FlagPrinted = true;
                            }
                            else
                            {
                                selUTable.TableStausID = (int)TableStaus.ItemPrinted;
                                selUTable.FlagPrinted = false;
                            }
                        }
                        else
                        {
                            if (order.CheckoutStatus.IndexOf(",3;") > 0)
                            {
                                selUTable.TableStausID = (int)TableStaus.AfterPrinted;
                                selUTable.FlagPrinted = true;
                            }
                        }
                    }
                    // The target record is saved here; the source record goes to the engine's
                    // MoveUsedTable.
                    App.AppPos.SaveTableStatus(movUTable);
                    App.MultipleEngine.MoveUsedTable(selUTable);

                    //重设台颜色
                    Utility.WriteLog("set the table color in the foorplan", "Set Table Color");
                    // The audit entry names the managing user when one is set, otherwise the
                    // current user, and records the moved order's total.
                    int _temp_userid = FrmValnoLor.ManageUser != null ? FrmValnoLor.ManageUser.Id : App.CurrentUser.Id;
                    AuditLog.AuditLog _al = new AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.MoveTable, _temp_userid, Language.Get("MoveTable", "Move Table"), movUTable.SalesOrderID, Guid.Empty, orderCount);

                    _al.SaveAuditLog(string.Format("Moved  the order {0} from {3}({1}) to {4}({2}) . ", new object[] { selUTable.IDS, selTable.Id, movTable.Id, selTable.Name, movTable.Name }));

                    Utility.WriteLog("move table end...", "Move table");

                    // Buttons are refreshed from the records before the labels are copied below.
                    this.CheckTableStatus();

                    // The receipt is printed by default; an order fetched without details is
                    // fetched again with them from the console first.
                    if (AppConfiguration.GetValue("FlagPrintMoveTableReceipt", true))
                    {
                        if (order.Items.Count < 1)
                        {
                            order = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, order.Id);
                        }
                        order.TerminalNumber = App.LocalTerminal.TerminalNumber;
                        new Instruction.Order().PrintChangeTableList(order, selTable.Name, movTable.Name);
                    }

                    // The source's text moves to the target, and the source's merge label and text
                    // are cleared.
                    moveToTable.Text = selectTable.Text;
                    selectTable.MergeOrderTableName = String.Empty;
                    selectTable.Text = String.Empty;
                }
                catch (Exception ex)
                {
                    // Any error unlocks both tables by saving their original statuses.
                    Utility.WriteErrorLog(ex.Message, "MoveTable");
                    App.AppPos.SaveTableStatus(selUTable);
                    App.AppPos.SaveTableStatus(movUTable);
                }

                App.MultipleEngine.UDP.IsRefresh = true;
                FrmValnoLor.StartBackgroundProcess();

                // Move mode ends after a completed move and after an error caught above.
                IsMoveTable = false;

                FrmValnoLor.ShowPrinterError(String.Empty);

                Utility.WriteLog("Move table action ends", "Move table");
            }
        }


        /// <summary>
        /// Merges the source table's order into the target's. Both tables are locked as Ordering,
        /// the user confirms, background work stops, both original statuses are checked, and the
        /// engine merges the orders; on success the target gets a combined status and merge label,
        /// a receipt and two audit entries are made, and the buttons are refreshed.
        /// </summary>
        public void MergeTable(IntelliButton selectTable, IntelliButton MergeToTable)
        {
            // MergeTable acts only in move or merge mode (the associate path in DinningFunc sets
            // both before calling it).
            if (!IsMoveTable && !IsMergeTable)
            {
                return;
            }

            // The target must lie between ItemSentToKitchen and CheckingOut by enum value;
            // otherwise nothing happens and nothing is locked.
            if ((int)MergeToTable.Status < (int)TableStaus.ItemSentToKitchen || (int)MergeToTable.Status > (int)TableStaus.CheckingOut)
            {
                return;
            }

            Table selTable = (Table)selectTable.Tag;
            Table mergeTable = (Table)MergeToTable.Tag;

            try
            {
                FrmValnoLor.ShowPrinterError(string.Format(Language.Get("MergingTableFromTo", "Merging table from {0} to {1}"), selTable.Name, mergeTable.Name));
            }
            catch
            { }

            // The original statuses decide the merged table's status after a successful merge.
            TableStaus oriSelStatus;
            TableStaus oriMergeStatus;
            UsedTable selUTable = App.MonkeyUsedTable.Get(selTable.Id);
            UsedTable mergeUTable = App.MonkeyUsedTable.Get(mergeTable.Id);
            oriSelStatus = selUTable.TableStatus;
            oriMergeStatus = mergeUTable.TableStatus;

            // Both tables are locked as Ordering; later SaveTableStatus calls with the UsedTable
            // records write their original statuses back on cancel or failure.
            App.AppPos.SaveTableStatus(selTable, TableStaus.Ordering, selUTable.SalesOrderID, selUTable.FlagPrinted);
            App.AppPos.SaveTableStatus(mergeTable, TableStaus.Ordering, mergeUTable.SalesOrderID, mergeUTable.FlagPrinted);



            string posTable = Language.Get("TableNumberName", "Table#:");
            StringBuilder message = new StringBuilder();
            message.AppendFormat("{0}{1}-->{0}{2}", posTable, selTable.Name, mergeTable.Name);
            message.AppendLine();
            message.AppendLine();
            message.AppendLine(Language.Get("AreYouSureToMERGE", "Are you sure to MERGE?"));

            InfoForm ifm = new InfoForm(Language.Get("MergeTable", "Merge Table"), message.ToString(), InformationType.WarnAndConfirm);
            ifm.TopMost = true;
            // Cancel unlocks both tables and keeps the mode on with a prompt for another target;
            // background work hasn't been stopped yet, so it isn't restarted.
            if (ifm.ShowDialog() == DialogResult.Cancel)
            {
                App.AppPos.SaveTableStatus(selUTable);
                App.AppPos.SaveTableStatus(mergeUTable);

                FrmValnoLor.ShowPrinterError(Language.Get("ChooseaTableToMergerTo", "Choose a Table to merger to "));
                ifm.Dispose();
                return;
            }
            ifm.Dispose();

            Utility.WriteLog("Attempt to merge order from " + selTable.Id.ToString() + " to " + mergeTable.Id.ToString(), "Merge Table");
            Utility.WriteLog("Merge table action is acquiring a lock", "Merge Table");
            // Background processing stops only after the confirmation, unlike MoveTable, and is
            // restarted at the end of every later path.
            FrmValnoLor.StopBackgroundProcess("MergeTable");
            Utility.WriteLog("Merge table gets the lock", "Merge Table");

            Utility.WriteLog("Merge table action starts", "Merge Table");
            try
            {
                int _temp_userid = FrmValnoLor.ManageUser != null ? FrmValnoLor.ManageUser.Id : App.CurrentUser.Id;

                #region 开启标志位设置开始
                // Both tables must be in ItemSentToKitchen, ItemPrinted or AfterPrinted; otherwise
                // an error is shown, both are unlocked and background work resumes.
                if (selUTable.TableStatus != TableStaus.ItemPrinted && selUTable.TableStatus != TableStaus.AfterPrinted && selUTable.TableStatus != TableStaus.ItemSentToKitchen)
                {
                    StringBuilder sbMessage = new StringBuilder();
                    sbMessage.AppendLine(Language.Get("CannotMergeTable", "The table is being used.Cannot Merge the table."));
                    InfoForm ifrm = new InfoForm(Language.Get("MergeTable", "Merge Table"), sbMessage.ToString(), InformationType.Error);
                    ifrm.TopMost = true;
                    ifrm.ShowDialog();
                    App.AppPos.SaveTableStatus(selUTable);
                    App.AppPos.SaveTableStatus(mergeUTable);
                    FrmValnoLor.ShowPrinterError(Language.Get("ChooseaTableToMergerTo", "Choose a Table to merger to "));
                    FrmValnoLor.StartBackgroundProcess();
                    ifrm.Dispose();
                    return;
                }

                if (mergeUTable.TableStatus != TableStaus.ItemPrinted && mergeUTable.TableStatus != TableStaus.AfterPrinted && mergeUTable.TableStatus != TableStaus.ItemSentToKitchen)
                {
                    StringBuilder sbMessage = new StringBuilder();
                    sbMessage.AppendLine(Language.Get("CannotMergeTable", "The table is being used.Cannot Merge the table."));
                    InfoForm ifrm = new InfoForm(Language.Get("MergeTable", "Merge Table"), sbMessage.ToString(), InformationType.Error);
                    ifrm.TopMost = true;
                    ifrm.ShowDialog(); App.AppPos.SaveTableStatus(selUTable);
                    App.AppPos.SaveTableStatus(mergeUTable);
                    FrmValnoLor.ShowPrinterError(Language.Get("ChooseaTableToMergerTo", "Choose a Table to merger to "));
                    FrmValnoLor.StartBackgroundProcess();
                    ifrm.Dispose();
                    return;
                }
                #endregion

                // The engine merges the source's order into the target's; its result decides
                // between the success path and an unlock.
                if (App.MultipleEngine.MergeOrder(selUTable, mergeUTable, _temp_userid))
                {
                    // The merged table is ItemSentToKitchen if either side was, otherwise
                    // ItemPrinted, and in both cases not printed.
                    if (oriSelStatus == TableStaus.ItemSentToKitchen || oriMergeStatus == TableStaus.ItemSentToKitchen)
                    {
                        mergeUTable.TableStatus = TableStaus.ItemSentToKitchen;
                        mergeUTable.FlagPrinted = false;
                    }
                    else
                    {
                        mergeUTable.TableStatus = TableStaus.ItemPrinted;
                        mergeUTable.FlagPrinted = false;
                    }
                    App.AppPos.SaveTableStatus(mergeUTable);

                    //检查label属性，如果有，根据情况追加
                    if (selectTable.MergeOrderTableName.Length > 0)
                    {
                        // The target's merge label collects the source name and the source's own
                        // label. Example: source T5 labelled 'T6' merged into a target labelled
                        // 'T1' gives 'T1 T5 T6'; the source label is then cleared.
                        if (MergeToTable.MergeOrderTableName.Length > 0)
                        {
                            MergeToTable.MergeOrderTableName = String.Format("{0} {1} {2}", MergeToTable.MergeOrderTableName, selTable.Name, selectTable.MergeOrderTableName);
                        }
                        else
                        {
                            MergeToTable.MergeOrderTableName = String.Format("{0} {1}", selTable.Name, selectTable.MergeOrderTableName);
                        }
                    }
                    else
                    {
                        if (MergeToTable.MergeOrderTableName.Length > 0)
                        {
                            MergeToTable.MergeOrderTableName = String.Format("{0} {1}", MergeToTable.MergeOrderTableName, selTable.Name);
                        }
                        else
                        {
                            MergeToTable.MergeOrderTableName = String.Format("{0}", selTable.Name);
                        }
                    }
                    selectTable.MergeOrderTableName = String.Empty;

                    // The receipt, printed by default, uses the merged order fetched with details
                    // from the console.
                    if (AppConfiguration.GetValue("FlagPrintMoveTableReceipt", true))
                    {
                        SalesOrder order = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber,mergeUTable.SalesOrderID);
                        order.TerminalNumber = App.LocalTerminal.TerminalNumber;
                        new Instruction.Order().PrintChangeTableList(order, selTable.Name, mergeTable.Name);
                    }

                    // Two audit entries are written, one against the merged order and one against
                    // the source's order.
                    AuditLog.AuditLog _log = new AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.MergeTable, _temp_userid, Language.Get("MergeTable", "Merge Table"), mergeUTable.SalesOrderID, Guid.Empty, 0);
                    _log.TopMost = true;
                    _log.SaveAuditLog(string.Format("移台 {0}.{6}({1}).{2} 到 {3}.{7}({4}).{5} ", new object[] { selUTable.TerminalNumber,selUTable.TableID, selUTable.SalesOrderID, mergeUTable.TerminalNumber,mergeUTable.TableID, mergeUTable.SalesOrderID, selTable.Name, mergeTable.Name }));
                    _log.Dispose();

                    _log = new AuditLog.AuditLog(2, _temp_userid, Language.Get("MergeTable", "Merge Table"), selUTable.SalesOrderID, Guid.Empty, 0);
                    _log.TopMost = true;
                    _log.SaveAuditLog(string.Format("移台# {0} ", mergeUTable.SalesOrderID));
                    // Buttons are refreshed from the records before the second audit entry is
                    // disposed.
                    this.CheckTableStatus();
                    _log.Dispose();
                }
                else
                {
                    Utility.WriteErrorLog("Merge fail...", "Merge Table");
                    App.AppPos.SaveTableStatus(selUTable);
                    App.AppPos.SaveTableStatus(mergeUTable);
                }
            }
            catch (Exception ex)
            {
                // Errors unlock both tables.
                Utility.WriteErrorLog(ex.Message, "Merge Table");
                App.AppPos.SaveTableStatus(selUTable);
                App.AppPos.SaveTableStatus(mergeUTable);
            }


            App.MultipleEngine.UDP.IsRefresh = true;
            // Move mode ends after the merge, whether it succeeded or not.
            IsMoveTable = false;

            FrmValnoLor.ShowPrinterError(String.Empty);
            FrmValnoLor.StartBackgroundProcess();
            Utility.WriteLog("Merge table action ends", "Merge Table");
        }

        /// <summary>
        ///通过选择的台，把属于拼台的台拼在一起，用于拼台的合台的操作。
        /// </summary>
        /// <param name="table"></param>
        public void SetAssociationStatus(Table table)
        {
            // Re-applies the join on screen for every table id in table.TableAssociation, with the
            // table's own button as main. Errors are logged, not thrown.
            try
            {
                int _count = table.TableAssociation.Count;

                // A table with no joined tables needs nothing.
                if (_count == 0)
                    return;

                IntelliButton MainButton = IntelliButtonTable.Find(d => d.ID == table.Id);

                foreach (int AssID in table.TableAssociation)
                {
                    IntelliButton AssociationButton = IntelliButtonTable.Find(d => d.ID == AssID);
                    // An id without a button passes null on, which the two-button overload catches
                    // and reports as false.
                    SetAssociationStatus(MainButton, AssociationButton);
                }
            }
            catch (Exception ex_)
            {
                Utility.WriteErrorLog(ex_.Message + " " + ex_.InnerException, "SetAssociationStatus");
            }
        }
        /// <summary>
        /// 拼台操作
        /// </summary>
        /// <param name="MainButton">被拼台</param>
        /// <param name="AssociationButton">拼台</param>
        /// <returns></returns>
        public Boolean SetAssociationStatus(IntelliButton MainButton, IntelliButton AssociationButton)
        {
            // Joins AssociationButton's table to MainButton's table. It returns false without
            // change when either button has no Table, both are the same button, the joining table
            // is past Ordering by enum value or has joined tables of its own, or the main table id
            // is below 1. On success the link is kept in the main table's list and saved as an
            // Associate record; join mode and the selection are cleared.
            try
            {
                if (!(MainButton.Tag != null && AssociationButton.Tag != null) || MainButton.Name == AssociationButton.Name)
                {
                    return false;
                }

                Table Associationtb = (Table)AssociationButton.Tag;

                if ((int)AssociationButton.Status > (int)TableStaus.Ordering)
                {
                    return false;
                }

                // No chains: a table that already has tables joined to it can't itself join
                // another.
                if (Associationtb.TableAssociation.Count > 0)
                {
                    return false;
                }

                Table Maintb = (Table)MainButton.Tag;
                if (Maintb.Id < 1)
                {
                    return false;
                }
                // The id is added only once, so joining the same pair twice doesn't duplicate it.
                if (!Maintb.TableAssociation.Contains(Associationtb.Id))
                {
                    Maintb.TableAssociation.Add(Associationtb.Id);
                }
                FrmValnoLor.ShowPrinterError("拼台成功!!!");
                AssociationButton.Status = TableStaus.Associate;
                AssociationButton.AssoniatiolID = Maintb.Id;
                AssociationButton.Text = AssonciateLogin + Maintb.Name;

                SetTableBackgroundImageByTable(AssociationButton);
                FrmValnoLor.UC.SetAssociateButtonColor(false);
                // The record's order id field carries the main table id as text; CheckTableStatus
                // and ShowRemoting read it back with Convert.ToInt32.
                App.AppPos.SaveTableStatus(Associationtb, TableStaus.Associate, Maintb.Id.ToString());
                IsAssociate = false;
                App.MultipleEngine.UDP.IsRefresh = true;
                CurrentSelectTable = null;
            }
            catch (Exception ex_)
            {
                Utility.WriteErrorLog(ex_.Message, "IntelliObject:SetAssociationStatus");
                return false;
            }
            CurrentSelectTable = null;
            return true;
        }

        /// <summary>
        /// 清空显示效果但去掉清空台(退出时调用)
        /// </summary>
        /// <param name="table"></param>
        public void ClearAssoniationByTable(Table table)
        {
            // Unlinks every table joined to this one, taking the first entry each time. The
            // recursion ends only because BreakAssoniation removes that id from this table's list,
            // which needs the joined button's AssoniatiolID to equal table.Id. Example: [4, 7]
            // becomes [7], then [], then the call returns.
            if (table.TableAssociation.Count == 0)
            {
                return;
            }
            IntelliButton obj = IntelliButtonTable.Find(d => d.ID == table.TableAssociation[0]);
            BreakAssoniation(obj);
            ClearAssoniationByTable(table);
        }

        /// <summary>
        /// 拼台的row取消拼台
        /// </summary>
        public void BreakAssoniation()
        {
            // Unlinks the currently selected table; CurrentSelectTable must be set.
            BreakAssoniation(CurrentSelectTable);
        }
        /// <summary>
        /// 插桌状态取消
        /// </summary>
        /// <param name="IB"></param>
        public void BreakAssoniation(IntelliButton IB)
        {
            // The main table id and the button's own id are read before the button is reset.
            int MainID = IB.AssoniatiolID;
            int ID = IB.ID;

            Table tb = (Table)IB.Tag;
            // The table is saved as UnManaged with its own id in the order id field, replacing the
            // main table id stored while it was joined.
            App.AppPos.SaveTableStatus(tb, TableStaus.UnManaged, ID.ToString());
            IB.Text = String.Empty;

            IB.Status = TableStaus.UnManaged;
            SetTableBackgroundImageByTable(IB);
            // The link is removed from the main table's list only if that table exists and still
            // lists this id.
            Table t = App.Tables.Find(d => d.Id == MainID);
            if (t != null && t.TableAssociation.Contains(ID))
            {
                t.TableAssociation.Remove(ID);
            }
        }
        #endregion

        /// <summary>
        /// 查找台
        /// </summary>
        /// <param name="tb"></param>
        public void SearchTable(Table tb)
        {
            // Opens the search dialog only when a table is selected, then ends search mode; with
            // no selection, search mode stays on.
            if (CurrentSelectTable != null)
            {
                Recently.FrmSearch fs = new Recently.FrmSearch(FrmValnoLor, tb);
                fs.ShowDialog();
                fs.Dispose();
                IsSearch = false;
            }
        }

        /// <summary>
        /// Decides whether an order counts as paid and, if so, settles it and frees the table,
        /// returning true. Paid means FlagOrderSettled is already set, or the settlements add up to
        /// within 0.5 of TotalReceivedAmount: 20 + 30.2 = 50.2 against 50 differs by 0.2 and
        /// counts, 49 against 50 does not. No settlements and no flag means unpaid.
        /// </summary>
        private Boolean CheckPay(UsedTable ut, SalesOrder _o)
        {
            bool result = false;
            bool val = false;
            if (_o.FlagOrderSettled)
            {
                val = true;
            }
            else
            {
                if (_o.Settlements != null && _o.Settlements.Count > 0)
                {
                    decimal _se;
                    _se = 0;
                    foreach (Settlement se in _o.Settlements)
                    {
                        _se += se.ReceivedAmount;
                    }
                    val = (Math.Abs(_se - _o.TotalReceivedAmount)) < 0.5m;
                }
            }
            if (val)
            {
                _o.FlagOrderSettled = true;
                // The order is checked out and the table record saved as UnManaged.
                App.AppPos.SalesOrderCheckOut(_o, null);
                ut.TableStatus = TableStaus.UnManaged;
                App.AppPos.SaveTableStatus(ut);
                result = val;
            }
            return result;
        }
    }
}
