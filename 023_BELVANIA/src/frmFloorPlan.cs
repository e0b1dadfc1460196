/*
 * Lets the user lay out a floor plan by dragging toolbox buttons onto pnlFloorPlan, where
 * ObjectUtility turns each button's Tag into an IntelliButton that can then be moved, rotated,
 * renumbered and deleted. Plans are stored as text rows in the FloorPlan table: at load their
 * names and text are read into FloorPlans and the Open submenu, opening one parses its text line
 * by line into buttons, and saving writes one line per button back through Db.SaveFloorPlan.
 * floorPlanControls and dictObjectName track the same objects as pnlFloorPlan.Controls and are
 * added to, removed from and cleared together with it. isDesignSaved drives the closing prompt,
 * and currentFloorplan names the plan that Save, Save As and Delete act on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using BELVANIA.FloorPlan;
using BELVANIA.Data;

namespace BELVANIA
{
    /// <summary>
    /// Design Floor Plan appearance comonent.
    /// </summary>
    /// <remarks>
    /// This component is used to set design Floor Plan.
    /// </remarks>
    public partial class frmFloorPlan : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="frmFloorPlan"/> class.
        /// </summary>
        public frmFloorPlan()
        {
            // InitializeComponent has to run first so every designer control exists before
            // Language.Set receives the form.
            InitializeComponent();
            Language.Set(this);
            // The timer object comes from a field initializer; it only gets its handler and
            // interval here. The MouseLeave handlers start it, and the MouseEnter handlers and its
            // own tick stop it, so the toolbox hides 3000 ms after the pointer leaves it.
            tmrShowToolbox.Tick += new EventHandler(tmrShowToolbox_Tick);
            tmrShowToolbox.Interval = 3000;
        } // End

        /// <summary>
        /// Handle the form load event.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>

        private void frmFloorPlan_Load(object sender, EventArgs e)
        {
            // To get Object attributes, width, hieght, Image, etc
            this.selectObject = new SelectObject();
            // selectObject and objUtility are created here rather than in the constructor, and
            // FormInitialization and every later handler depend on them, so they must be assigned
            // before the calls below.
            this.objUtility = new ObjectUtility();
            // The screen size is stored in static members of ObjectUtility, so every ObjectUtility
            // instance sees the same values; they are set before FormInitialization calls
            // CalculateDesignRatio.
            ObjectUtility.ScreenWidth = Screen.PrimaryScreen.WorkingArea.Width;
            ObjectUtility.ScreenHeight = Screen.PrimaryScreen.WorkingArea.Height;

            this.FormInitialization();
            this.FloorPlanMenuInitialization();
            // Save stays disabled until a stored plan is opened. FloorPlanMenuItem_Click enables
            // it, and NewDesignMenuItem_Click disables it again, because Save writes under
            // currentFloorplan.
            this.saveDesignToolStripMenuItem.Enabled = false;

        } // End

        /// <summary>
        /// Initializes the floor plan menu.
        /// </summary>
        private void FloorPlanMenuInitialization()
        {
            // Layout is suspended while the Open submenu is filled and resumed once, after all
            // items are added.
            mnuFloorPlan.SuspendLayout();
            BELVANIA.Data.SqlServer db = new BELVANIA.Data.SqlServer();

            // The query only runs when the connection check passes. Otherwise FloorPlans and the
            // Open submenu stay empty, and the form still works for new designs.
            if (db.IsConn(@Data.DatabaseHelper.GetDatabaseConnectionString()))
            {

                // Rows come back sorted by Sort in descending order, and the submenu items are
                // added in that same order.
                db.CmdText = @"select [Name],[Value] from dbo.[FloorPlan] Order By Sort Desc";
                System.Data.DataRow[] rows = db.GetRows();

                string floorPlanName;
                foreach (System.Data.DataRow drFloorPlan in rows)
                {
                    // string.Format with "{0}" turns a DBNull column into an empty string instead
                    // of throwing.
                    floorPlanName = string.Format("{0}", drFloorPlan["Name"]);
                    // FloorPlans maps each plan name to its stored layout text. LoadSavedFloorPlan
                    // later looks up that text by the menu item's Text.
                    this.FloorPlans.Add(floorPlanName, string.Format("{0}", drFloorPlan["Value"]));
                    // Every item shares one handler, which tells the plans apart only by the
                    // clicked item's Text.
                    this.openToolStripMenuItem.DropDownItems.Add(floorPlanName, null, new System.EventHandler(this.FloorPlanMenuItem_Click));
                }

            }

            mnuFloorPlan.ResumeLayout();
        } // End

        /// <summary>
        /// Handle FloorPlan Menu
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>

        private void FloorPlanMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem submenu = (ToolStripMenuItem)sender;
            // Loading clears the panel first and rebuilds it from FloorPlans. GetObjectNos is then
            // given the rebuilt panel.
            this.LoadSavedFloorPlan(this.objUtility, submenu.Text);
            this.objUtility.GetObjectNos(pnlFloorPlan);

            // The chosen plan is marked with a green-yellow background and a check mark; the loop
            // below removes that mark from every other item.
            submenu.BackColor = Color.GreenYellow;
            submenu.Checked = true;

            System.Collections.IEnumerator myEnumerator = this.openToolStripMenuItem.DropDownItems.GetEnumerator();
            this.saveDesignToolStripMenuItem.Enabled = true;
            while (myEnumerator.MoveNext())
            {

                // Only exact ToolStripMenuItem entries are compared, and they are matched by Text,
                // so two items with the same text would both stay marked.
                if (myEnumerator.Current.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem))
                {

                    System.Windows.Forms.ToolStripMenuItem mnu = (System.Windows.Forms.ToolStripMenuItem)myEnumerator.Current;
                    if (mnu.Text != submenu.Text)
                    {
                        mnu.BackColor = Color.FromName("Control");
                        mnu.Checked = false;
                    }
                }
            }

            // currentFloorplan is set last. From here on Save, Save As and Delete act on this plan
            // name.
            currentFloorplan = submenu.Text;
        } // End

        /// <summary>
        /// Set for the Object attributes to design all objects.
        /// </summary>
        /// <param name="objUtil">USetting Object Utilities.</param>
        /// <param name="FloorPlan">Setting floor plan id.</param>
        private void LoadSavedFloorPlan(ObjectUtility objUtil, string FloorPlan)
        {
            try
            {
                // Layout stays suspended while all the objects are created and is resumed after
                // the single AddRange below.
                pnlFloorPlan.SuspendLayout();
                // Clearing first empties dictObjectName and floorPlanControls, so the new objects'
                // names cannot collide with those of the previous plan and index i below lines up
                // with the list.
                ClearFloorPlanDesign();
                //Loding the floor plan
                this.tsStatuslbl.Visible = true;
                // Splitting on both CR and LF with RemoveEmptyEntries copes with Windows line
                // endings; for example "A\r\nB\r\n" becomes exactly ["A", "B"], one entry per
                // saved object line.
                string[] arrObject = FloorPlans[FloorPlan].Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // Controls are collected here and only added to the panel after the loop, so a
                // failure partway through leaves the panel without any of this plan's objects.
                Control[] controls = new Control[arrObject.Length];
                bool multipleObjSelect = false;
                for (int i = 0; i < arrObject.Length; i++)
                {
                    // GetObjectAttributes parses one saved line into objUtil's state. CreateObject
                    // then builds from that state, which is why an empty type string is passed.
                    objUtil.GetObjectAttributes(arrObject[i]);
                    // AttributeType is set to "reload" for each object and reset in the finally
                    // block, so buttons created later by drag and drop do not see it.
                    objUtil.AttributeType = "reload";
                    IntelliButton btn = objUtil.CreateObject(string.Empty, ref pnlFloorPlan, dictObjectName, true, multipleObjSelect);
                    this.floorPlanControls.Add(btn);

                    // Because floorPlanControls was cleared, floorPlanControls[i] is the button
                    // just created. Its Name is the key, and the value holds the static
                    // ObjectWidth and ObjectLength left by the parse.
                    this.dictObjectName.Add(((System.Windows.Forms.Control)this.floorPlanControls[i]).Name, new double[] { ObjectUtility.ObjectWidth, ObjectUtility.ObjectLength });
                    // AddEvent attaches selection, drag, overlap, context menu and delete
                    // handling, so reloaded objects behave the same as newly dropped ones.
                    this.AddEvent(this.floorPlanControls[i]);
                    controls[i] = (Control)this.floorPlanControls[i];
                } // End
                pnlFloorPlan.Controls.AddRange(controls);
                pnlFloorPlan.ResumeLayout();

            }
            catch (Exception objError)
            {
                // Debug.Assert(false, ...) only shows a dialog in debug builds. The message box
                // below is what the user sees in every build.
                Debug.Assert(false, objError.Message.ToString());
                MessageBox.Show(Language.Get("Couldnotdisplaythefloorplan", "Could not display the floor plan ") + currentFloorplan, Language.Get("LoadingFloorPlan", "Loading Floor Plan ") + currentFloorplan, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Reset the variable
                objUtil.AttributeType = string.Empty;
            }
        } // End

        /// <summary>
        /// Form Initialization.
        /// </summary>
        private void FormInitialization()
        {
            // Set the design saved value to false at the start of the design
            this.isDesignSaved = false;

            // The form size is fixed at 10 by 10 in ObjectUtility's static fields before
            // CalculateDesignRatio reads them.
            ObjectUtility.FormWidth = 10;
            ObjectUtility.FormHeight = 10;
            this.objUtility.CalculateDesignRatio();
            // The relative path is resolved against the current directory. The file exists only
            // after a background has been chosen through ResetBackgroundImage_Clicked, which
            // copies the picture there.
            if (System.IO.File.Exists(destinationFileName))
            {
                try
                {
                    // Image.FromFile keeps its file locked while the image lives. Copying it into
                    // a new Bitmap and disposing the original frees the file, so a later File.Copy
                    // can overwrite it.
                    using (Image image = Image.FromFile(destinationFileName))
                    {
                        Bitmap bmp = new Bitmap(image);
                        pnlFloorPlan.BackgroundImage = bmp;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure to read the image is ignored, and the background from
                    // InitializeComponent stays in place.
                    ex.Message.ToString();
                }
            }

        } // End

        /// <summary>
        /// Method to Add event on each button if selected in the panel
        /// </summary>
        private void AddEvent(Object sender)
        {
            // The exact type test means only IntelliButton instances, and not subclasses or other
            // controls, get the handlers.
            if (sender.GetType() == typeof(IntelliButton))
            {
                IntelliButton btn = (IntelliButton)sender;
                // SelectObject is given the button first, and then the form's own mouse and key
                // handlers are added.
                this.selectObject.WireControl(btn);
                btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
                btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_MouseUp);
                btn.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
                btn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btn_KeyPress);
                btn.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btn_PreviewKeyDown);
            }
        } // End

        /// <summary>
        /// Asks for confirmation before the form closes.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event handler</param>
        private void frmFloorPlan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting Cancel to true keeps the form open. This happens only when the user answers
            // No in FloorPlanClosing.
            e.Cancel = this.FloorPlanClosing();
        } // End

        /// <summary>
        /// Asks whether to exit when the design has not been saved.
        /// </summary>
        /// <returns>The value</returns>
        private bool FloorPlanClosing()
        {
            bool isCancel = false;
            // After a successful Save or Save As no question is asked. Any mouse press on an
            // object or the panel, or any removal, sets isDesignSaved back to false.
            if (!isDesignSaved)
            {
                DialogResult result;
                // The two branches differ only in the wording of the prompt. More than one control
                // gets the "without saving" text; 0 or 1 controls get the plain exit question.
                if (pnlFloorPlan.Controls.Count > 1)
                {
                    result = MessageBox.Show(Language.Get("Doyouwanttoexittheapplicationwithoutsaving", "Do you want to exit the application without saving?"), Language.Get("CloseApplication", "Close Application"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Only No cancels the close. Yes returns false and the form closes.
                    isCancel = (result == DialogResult.No);
                }
                else if (pnlFloorPlan.Controls.Count <= 1)
                {
                    result = MessageBox.Show(Language.Get("Doyouwanttoexittheapplication", "Do you want to exit the application?"), Language.Get("CloseApplication", "Close Application"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    isCancel = (result == DialogResult.No);
                }
            }
            return isCancel;
        } // End

        //This function is used for exiting the floor plan part
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing on open forms, so the unsaved-design prompt
            // above still runs and can stop the exit.
            Application.Exit();
        } // End

        /// <summary>
        /// Hides the toolbox when it is open and not focused.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void tmrShowToolbox_Tick(object sender, EventArgs e)
        {
            // Width 90 is the value Toolbox_MouseEnter sets, so the check tells that the toolbox
            // is showing. While the strip has focus the tick does nothing and the timer fires
            // again 3000 ms later.
            if ((this.tsToolbox.Width == 90) && (!this.tsToolbox.Focused))
            {
                // The tab label's raised border from SetControlDisplayStyle is removed first, and
                // then the strip collapses to width 0.
                this.ReSetControlDisplayStyle(this.tSSToolbox, e);
                this.tsToolbox.Width = 0;
                this.tsToolbox.Visible = false;
                this.tsToolbox.SendToBack();
                // This resumes the panel layout that Toolbox_MouseEnter suspended when the toolbox
                // was shown.
                this.pnlFloorPlan.ResumeLayout();
                this.pnlFloorPlan.BringToFront();
                this.tSSToolbox.BackColor = Color.FromName("Wheat");
                // The timer is stopped only after a hide succeeds, so an unsuccessful tick leaves
                // it running to retry.
                this.tmrShowToolbox.Stop();
                this.Refresh();
            }
        } // End

        /// <summary>
        /// Shows the toolbox.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void Toolbox_MouseEnter(object sender, EventArgs e)
        {
            // The sender is the tab label or the View > Toolbox menu item; only the label gets a
            // border change.
            this.SetControlDisplayStyle(sender, e);
            this.tSSToolbox.BackColor = Color.FromName("Ivory");
            // The width of 90 is what tmrShowToolbox_Tick tests to decide that the toolbox is
            // open.
            this.tsToolbox.Width = 90;
            this.tsToolbox.Visible = true;
            this.tsToolbox.BringToFront();
            this.pnlFloorPlan.SendToBack();
            // The panel's layout stays suspended while the toolbox overlays it and is resumed by
            // the tick that hides the toolbox.
            this.pnlFloorPlan.SuspendLayout();
            // Stopping the timer keeps a countdown started by an earlier MouseLeave from hiding
            // the toolbox that was just shown.
            this.tmrShowToolbox.Stop();
        } // End

        /// <summary>
        /// Set the style of the entire control
        /// </summary>
        private void SetControlDisplayStyle(Object obj, EventArgs e)
        {
            Type objType = obj.GetType();
            // Only a ToolStripStatusLabel is restyled; any other sender, such as a menu item, is
            // left unchanged.
            if (objType == typeof(System.Windows.Forms.ToolStripStatusLabel))
            {
                // Set Tool Strip Status Lable Background Tool Strip Status label border
                ToolStripStatusLabel label = (ToolStripStatusLabel)obj;
                label.BorderSides = ToolStripStatusLabelBorderSides.All;
                label.BorderStyle = Border3DStyle.Raised;
            }
        } // End

        /// <summary>
        /// This method to reset control display style 
        /// </summary>
        private void ReSetControlDisplayStyle(Object obj, EventArgs e)
        {
            Type objType = obj.GetType();
            // This undoes SetControlDisplayStyle by removing all border sides and flattening the
            // style.
            if (objType == typeof(System.Windows.Forms.ToolStripStatusLabel))
            {
                // Set Tool Strip Status Lable Background Tool Strip Status label border
                ToolStripStatusLabel label = (ToolStripStatusLabel)obj;
                label.BorderSides = ToolStripStatusLabelBorderSides.None;
                label.BorderStyle = Border3DStyle.Flat;
            }
        } // End

        /// <summary>
        /// Starts the timer that hides the toolbox.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void Toolbox_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the tab starts the 3000 ms countdown; entering the strip itself stops it
            // again.
            this.tmrShowToolbox.Start();
        } // End

        /// <summary>
        /// Moving the pointer from the tab onto the strip cancels the pending hide, so the toolbox
        /// stays open while it is in use.
        /// </summary>
        private void tsToolbox_MouseEnter(object sender, EventArgs e)
        {
            this.tmrShowToolbox.Stop();
        } // End

        /// <summary>
        /// Leaving the strip restarts the countdown, and tmrShowToolbox_Tick then hides the toolbox
        /// if the strip is not focused.
        /// </summary>
        private void tsToolbox_MouseLeave(object sender, EventArgs e)
        {
            this.tmrShowToolbox.Start();
        } // End

        private void ToolStripButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Every toolbox button shares this handler, so the button itself is the drag data and
            // its Tag later names the object type.
            ToolStripButton btn = (ToolStripButton)sender;
            // DoDragDrop starts the drag as soon as the button is pressed and returns when the
            // drop completes or is cancelled. The Copy effect is the one PnlFloorPlan_DragEnter
            // accepts.
            this.DoDragDrop(btn, DragDropEffects.Copy);
        } // End

        private void PnlFloorPlan_DragEnter(object sender, DragEventArgs e)
        {
            // Only ToolStripButton data gets the Copy effect. Any other data keeps the effect
            // None, so no drop happens.
            if (e.Data.GetDataPresent(typeof(ToolStripButton)))
            {
                e.Effect = DragDropEffects.Copy;
            }
        } // End

        /// <summary>
        /// Method to Add After Drag and Drop on the Panel
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void PnlFloorPlan_DragDrop(object sender, DragEventArgs e)
        {
            string buttonTag = string.Empty;
            try
            {
                // When the data holds no ToolStripButton, GetData returns null and reading Tag
                // throws, which sends control to the catch block that tries a Button instead.
                ToolStripButton btn = (ToolStripButton)e.Data.GetData(typeof(System.Windows.Forms.ToolStripButton));
                buttonTag = btn.Tag.ToString();
            }
            catch
            {
                Button btn = (Button)e.Data.GetData(typeof(System.Windows.Forms.Button));
                buttonTag = btn.Tag.ToString();
            }
            // Cursor.Position is in screen coordinates, not panel coordinates. CreateObject
            // receives them through PositionX and PositionY.
            this.objUtility.PositionX = Cursor.Position.X;
            this.objUtility.PositionY = Cursor.Position.Y;
            try
            {
                // Both flags are false for a newly dropped object, while LoadSavedFloorPlan passes
                // true for reloaded ones.
                this.btnNew = this.objUtility.CreateObject(buttonTag, ref pnlFloorPlan, dictObjectName, false, false);
                // Dictionary.Add throws if the Name is already tracked. In that case the catch
                // skips the steps below, and the object is never added to the panel.
                this.dictObjectName.Add(this.btnNew.Name, new double[] { this.btnNew.Size.Width, this.btnNew.Size.Height });
                pnlFloorPlan.Controls.Add(this.btnNew);
                this.AddEvent(this.btnNew);
                // Focus selects the new object, because the rotate and menu-delete code acts on
                // whichever IntelliButton has focus.
                this.btnNew.Focus();
                this.floorPlanControls.Add(this.btnNew);
            }
            catch (Exception objError)
            {
                Debug.Assert(false, objError.Message);
            }
            finally
            {
            }
        } // End

        /// <summary>
        /// Event to handle Right mouse button click to reset object no
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void ResetObjectNo_Clicked(object sender, EventArgs e)
        {
            System.Collections.IEnumerator myEnumerator = pnlFloorPlan.Controls.GetEnumerator();

            int intPositionX = Cursor.Position.X;
            int intPositionY = Cursor.Position.Y;
            // Check the object exist in the area user clicked at the floor pan:
            while (myEnumerator.MoveNext())
            {
                if (myEnumerator.Current.GetType() == typeof(IntelliButton))
                {
                    IntelliButton btn = (IntelliButton)myEnumerator.Current;
                    // selectObjectName is the static name set by btn_MouseDown, so it identifies
                    // the object that was right-clicked to open this menu.
                    if (btn.Name == selectObjectName)
                    {
                        frmTableNo frm = new frmTableNo(btn);
                        DialogResult result = frm.ShowDialog(this);
                        if (result == DialogResult.OK)
                        {
                            // The database is only touched when the dialog returns OK with a name
                            // that differs from the button's current text.
                            if (frm.TableName != btn.Text)
                            {
                                BELVANIA.Data.SqlServer objMian = new BELVANIA.Data.SqlServer();
                                if (objMian.IsConn(@Data.DatabaseHelper.GetDatabaseConnectionString()))
                                {
                                    // The TableID parameter comes from the button's ID, and the
                                    // new name is passed with a length of 20.
                                    objMian.CmdText = @"Update dbo.[Table] Set [TableName]=@Name Where TableID=@TableID";
                                    objMian.Param("@Name", frm.TableName, 20);
                                    objMian.Param("@TableID", btn.ID);
                                    // The on-screen text changes only if at least one row was
                                    // updated, so the label and the Table row stay the same.
                                    if (objMian.Execute() > 0)
                                    {
                                        btn.Text = frm.TableName;
                                    }
                                }
                            }
                        }
                        frm.Dispose();
                        // Only the first matching object is handled; the dialog is disposed before
                        // the loop stops.
                        break;
                    }
                }
            }
        } // End

        /// <summary>
        /// Starts dragging the object on a left click, shows its context menu on a right click.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void btn_MouseDown(Object sender, MouseEventArgs e)
        {
            // Any press on an object, left or right, marks the design as unsaved.
            this.isDesignSaved = false;
            Control mycontrol = (Control)sender;
            // selectObjectName is static, and ResetObjectNo_Clicked uses it to find this control
            // again.
            selectObjectName = mycontrol.Name;
            // The panel layout is resumed in btn_MouseUp, but only for a left-button press that
            // set dragging.
            this.pnlFloorPlan.SuspendLayout();
            if (e.Button == MouseButtons.Left)
            {
                // The form's dragging flag is what btn_MouseUp checks; SelectObject gets its own
                // flag and the press point within the control.
                this.selectObject.Dragging = this.dragging = true;
                this.selectObject.MouseX = e.X;
                this.selectObject.MouseY = e.Y;
                this.selectObject.HideHandles();
                // The position before the drag is kept so btn_MouseUp can put the object back if
                // it lands on another one.
                this.objPreviousLocation = mycontrol.Location;
                mycontrol.Invalidate();
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A new menu is built on every right press. Delete is always offered, and Reset
                // Object No only for Chair and for tags starting with "Dinning".
                this.popUpMenu = new ContextMenu();
                this.popUpMenu.MenuItems.Add(Language.Get("Delete", "Delete"), new System.EventHandler(this.MenuDelete_Clicked));
                if (mycontrol.Tag.ToString() == "Chair"
                    || mycontrol.Tag.ToString().StartsWith("Dinning")
                    )
                    this.popUpMenu.MenuItems.Add(Language.Get("ResetObjectNo", "Reset Object No"), new System.EventHandler(this.ResetObjectNo_Clicked));
                // The menu is attached to the pressed control so that MenuDelete_Clicked can find
                // that control again through SourceControl.
                mycontrol.ContextMenu = this.popUpMenu;
            }
        } // End

        /// <summary>
        /// Ends dragging and moves the object back if it overlaps another one.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void btn_MouseUp(Object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            // Only a left press sets dragging, so a right-button release does nothing here.
            if (this.dragging)
            {
                // If the object now overlaps another object it goes back to its position from
                // before the drag.
                if (this.IsControlExist(sender))
                {
                    control.Location = this.objPreviousLocation;
                    this.selectObject.HideHandles();
                }
                this.dragging = false;
                // Any confinement of the cursor is released and the default cursor restored when
                // the drag ends.
                Cursor.Clip = Rectangle.Empty;
                this.Cursor = Cursors.Default;
                // This resumes the layout that btn_MouseDown suspended for the left press.
                this.pnlFloorPlan.ResumeLayout();
                control.Invalidate();
            }
        } // End

        private bool IsControlExist(Object sender)
        {
            bool flag = false;
            // The source rectangle is checked pixel by pixel against the interior of each other
            // IntelliButton, so the work grows with the source's width times height for every
            // object.
            IntelliButton sourcebtn = (IntelliButton)sender;
            System.Collections.IEnumerator myEnumerator = pnlFloorPlan.Controls.GetEnumerator();
            while (myEnumerator.MoveNext())
            {
                if (myEnumerator.Current.GetType() == typeof(IntelliButton))
                {
                    IntelliButton targetbtn = (IntelliButton)myEnumerator.Current;
                    if (!flag)
                    {
                        // Buttons are compared by Name, which is how the moved object skips
                        // itself.
                        if (targetbtn.Name != sourcebtn.Name)
                        {
                            for (int x = sourcebtn.Location.X; x < sourcebtn.Location.X + sourcebtn.Size.Width; x++)
                            {
                                if (!flag)
                                {
                                    for (int y = sourcebtn.Location.Y; y < sourcebtn.Location.Y + sourcebtn.Size.Height; y++)
                                    {
                                        // The strict comparisons mean shared edges do not count.
                                        // For a 10-wide source at X 0 (x runs 0 to 9), a target at
                                        // X 9 needs x greater than 9 and never matches, while one
                                        // at X 8 matches at x 9 if the y ranges also overlap.
                                        if (x > targetbtn.Location.X && x < targetbtn.Location.X + targetbtn.Width && y > targetbtn.Location.Y && y < targetbtn.Location.Y + targetbtn.Height)
                                        {
                                            flag = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return flag;
        } // End

        private void btn_MouseEnter(object sender, EventArgs e)
        {
            System.Collections.IEnumerator myEnumerator = pnlFloorPlan.Controls.GetEnumerator();
            // Rotate is enabled by default and disabled only when the focused object is a dining
            // object, that is, its tag starts with "Dinning".
            rotateToolStripMenuItem.Enabled = true;

            while (myEnumerator.MoveNext())
            {
                if (myEnumerator.Current.GetType() == typeof(IntelliButton))
                {
                    IntelliButton btn = (IntelliButton)myEnumerator.Current;

                    if (btn.Focused && (btn.Tag.ToString().StartsWith("Dinning")))
                    {
                        rotateToolStripMenuItem.Enabled = false;
                        // The panel is repainted before the scan stops at the first focused dining
                        // object.
                        pnlFloorPlan.Refresh();
                        break;
                    }
                }
            }
        } // End

        /// <summary>
        /// Event to handle mouse button click
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void btn_MouseClick(Object sender, MouseEventArgs e)
        {
            Control mycontrol = (Control)sender;
            // This records the clicked control's name in the same static field that btn_MouseDown
            // sets and that ResetObjectNo_Clicked searches for.
            selectObjectName = mycontrol.Name;
        } // End

        /// <summary>
        /// Event to handle Key press
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void btn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only '.' and lowercase 'd' delete the object; uppercase 'D' does not.
            if (e.KeyChar == '.' || e.KeyChar == 'd')
            {
                Control mycontrol = (Control)sender;
                this.RemoveControl(mycontrol);
            }
        } // End

        /// <summary>
        /// Event to handle key pressing
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void btn_PreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
        {
            // PreviewKeyDown sees the Delete key, which produces no KeyPress character, so it gets
            // its own handler.
            if (e.KeyValue == (int)Keys.Delete)
            {
                Control mycontrol = (Control)sender;
                this.RemoveControl(mycontrol);
            }
        } // End

        private void MenuDelete_Clicked(Object sender, EventArgs e)
        {
            Type objType = sender.GetType();
            // Context-menu items are plain MenuItem objects, whose ContextMenu's SourceControl is
            // the object the menu was attached to in btn_MouseDown.
            if (objType == typeof(System.Windows.Forms.MenuItem))
            {
                MenuItem mnu = (MenuItem)sender;
                ContextMenu cmnu = (ContextMenu)mnu.Parent;
                Control ctrl = cmnu.SourceControl;
                this.RemoveControl(ctrl);
            }
            else if (objType == typeof(System.Windows.Forms.ToolStripMenuItem))
            {
                // Delete all sleected control
                System.Collections.IEnumerator myEnumerator = pnlFloorPlan.Controls.GetEnumerator();
                // When a ToolStripMenuItem is the sender, every focused IntelliButton on the panel
                // is removed instead.
                while (myEnumerator.MoveNext())
                {
                    if (myEnumerator.Current.GetType() == typeof(IntelliButton))
                    {
                        IntelliButton btn = (IntelliButton)myEnumerator.Current;
                        if (btn.Focused)
                        {
                            this.RemoveControl(btn);
                        }
                    }
                }
            }
        } // End

        private void RemoveControl(Control ctrl)
        {
            // Removal marks the design unsaved and suspends layout until all the matching controls
            // are gone.
            this.isDesignSaved = false;
            this.pnlFloorPlan.SuspendLayout();
            ArrayList ctrls = new ArrayList();

            // if it gets more than one dinning 
            if (ctrl.Tag.ToString().StartsWith("Dinning"))
            {
                // For dining objects the clicked control is added, and then every panel
                // IntelliButton with the same Name is added as well.
                ctrls.Add(ctrl);
                IntelliButton tmpButton = (IntelliButton)ctrl;
                System.Collections.IEnumerator myEnumerator = pnlFloorPlan.Controls.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    if (myEnumerator.Current.GetType() == typeof(IntelliButton))
                    {
                        IntelliButton btn = (IntelliButton)myEnumerator.Current;
                        if (btn.Name == tmpButton.Name)
                        {
                            ctrls.Add(btn);
                        }
                    }
                }
            }
            else
            {
                ctrls.Add(ctrl);
            }

            // After adding dinning into the list or not, we then start deleting the dinning object
            foreach (Control c in ctrls)
            {
                // The cast needs an IntelliButton; AddEvent only wires these handlers onto
                // IntelliButtons. Each control's table ID is handed to RemoveTableIDs before the
                // control is removed.
                this.objUtility.RemoveTableIDs(((IntelliButton)c).ID);
                // The object leaves floorPlanControls, dictObjectName and the panel together,
                // which keeps the three collections in step.
                this.floorPlanControls.Remove(c);
                this.dictObjectName.Remove(c.Name);
                pnlFloorPlan.Controls.Remove(c);
            }

            // The selection handles are hidden because the selected object may have just been
            // removed.
            this.selectObject.HideHandles();
            this.pnlFloorPlan.ResumeLayout();
        } // End

        private void SaveMenu_Click(object sender, EventArgs e)
        {
            // With no controls on the panel nothing is saved and no question is asked.
            if (pnlFloorPlan.Controls.Count == 0)
            {
                MessageBox.Show(Language.Get("Nodesignavailabletosave", "No design available to save!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (MessageBox.Show(Language.Get("Doyouwanttosavethecurrentfloorplandesign", "Do you want to save the current floor plan design?"), this.Text + " " + this.currentFloorplan, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // SaveFloorPlanData writes under currentFloorplan, which is only set once a
                    // plan has been opened or saved with Save As, and Save is disabled until then.
                    if (this.SaveFloorPlanData())
                    {
                        //If design saved successfully 
                        MessageBox.Show(Language.Get("Floorplandesignsavedsuccesfully", "Floor plan design saved succesfully."), this.Text + " " + this.currentFloorplan, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The design counts as saved only when the write succeeded, so the closing
                        // prompt is skipped only after a successful save.
                        this.isDesignSaved = true;
                        this.openToolStripMenuItem.Enabled = true;
                    }
                }
                catch
                {
                    MessageBox.Show(Language.Get("FilecouldnotbesavedatthistimePleasetrytosavethefloorplanusingSaveAsoptioninFilemenu", "File could not be saved at this time.\n Please try to save the floor plan using [Save As] option in File menu!"), Language.Get("SaveFloorPlan", "Save Floor Plan"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        } // End

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pnlFloorPlan.Controls.Count == 0)
            {
                MessageBox.Show(Language.Get("Nodesignavailabletosave", "No design available to save!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The name dialog starts with the current plan name, which is empty after New.
                FloorPlan.frmPloorPlanName frm = new BELVANIA.FloorPlan.frmPloorPlanName();
                frm.FloorPlanName = this.currentFloorplan;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The new name replaces currentFloorplan before the save, so it stays changed
                    // even when the save fails.
                    this.currentFloorplan = frm.FloorPlanName;
                    if (this.SaveFloorPlanData())
                    {
                        this.isDesignSaved = true;
                        this.openToolStripMenuItem.Enabled = true;
                        // Each successful Save As adds an Open submenu item with the same click
                        // handler as the items loaded at start-up.
                        this.openToolStripMenuItem.DropDownItems.Add(this.currentFloorplan, null, new System.EventHandler(this.FloorPlanMenuItem_Click));
                    }
                }
            }
        } // End

        private bool SaveFloorPlanData()
        {
            bool status = true;
            try
            {
                // The text is built from the panel first; the database write comes next, and the
                // in-memory copy is updated only if that write did not throw.
                string planData = this.GetPlanData();
                this.Sql.SaveFloorPlan(currentFloorplan, planData);
                // The indexer adds or replaces the entry, so reopening the plan from the menu
                // reads the text just saved without querying the database again.
                this.FloorPlans[currentFloorplan] = planData;

            }
            catch (Exception objError)
            {
                // Any exception from building or writing the text turns into a false result and an
                // error message; no exception reaches the caller.
                status = false;
                Debug.Assert(false, objError.Message);
                MessageBox.Show(Language.Get("Errorinsavingdata", "Error in saving data."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return status;
        } // End

        /// <summary>
        /// get data of Button image to save data
        /// </summary>
        /// <returns></returns>
        private string GetPlanData()
        {
            StringBuilder planLayout = new StringBuilder();
            try
            {
                // Only IntelliButton controls are written. Any other control on the panel is left
                // out of the saved text.
                List<IntelliButton> FloorPlanButtons = new List<IntelliButton>();
                IntelliButton btn;
                foreach (Control c in pnlFloorPlan.Controls)
                {
                    if (c.GetType() == typeof(IntelliButton))
                    {
                        btn = (IntelliButton)c;
                        FloorPlanButtons.Add(btn);
                    }
                }
                // Sorting by Y and then X writes the objects row by row, top to bottom and left to
                // right, and LoadSavedFloorPlan recreates them in that order.
                foreach (IntelliButton b in FloorPlanButtons.OrderBy(c => c.Location.Y).ThenBy(c => c.Location.X))
                {
                    btn = b;
                    // Each object becomes one line. For example, a Chair at 120,40 of size 30 by
                    // 30 with ID 5 writes "Object: Type = Chair; Location = 120,40; Size = 30,30;
                    // Angle = " followed by the angle as a byte, then "; ID =5".
                    planLayout.Append("Object: Type = ");
                    planLayout.Append(btn.Tag.ToString());
                    planLayout.Append("; Location = ");
                    planLayout.Append(btn.Location.X);
                    planLayout.Append(",");
                    planLayout.Append(btn.Location.Y);
                    planLayout.Append("; Size = ");
                    planLayout.Append(btn.Size.Width);
                    planLayout.Append(",");
                    planLayout.Append(btn.Size.Height);
                    planLayout.Append("; Angle = ");
                    planLayout.Append((byte)btn.ObjectAngle);
                    planLayout.Append("; ID =");
                    planLayout.Append(btn.ID);
                    // AppendLine ends each record with Environment.NewLine, and the CR and LF
                    // split in LoadSavedFloorPlan takes it apart again.
                    planLayout.AppendLine();
                }

            }
            catch (Exception objError)
            {
                // After an error the text built so far is still returned, so SaveFloorPlanData may
                // store a shortened plan.
                Debug.Assert(false, objError.Message);
                MessageBox.Show(Language.Get("Errorinsavingdata", "Error in saving data."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            string planData = planLayout.ToString();
            return planData;
        } // End

        private string GetButInfo(IntelliButton intelliBtn)
        {
            // This builds the same one-line record that GetPlanData writes, for a single button.
            string intelliBtnInfo = string.Empty;

            StringBuilder planLayout = new StringBuilder();

            planLayout.Append("Object: Type = ");
            planLayout.Append(intelliBtn.Tag.ToString());
            planLayout.Append("; Location = ");
            planLayout.Append(intelliBtn.Location.X);
            planLayout.Append(",");
            planLayout.Append(intelliBtn.Location.Y);
            planLayout.Append("; Size = ");
            planLayout.Append(intelliBtn.Size.Width);
            planLayout.Append(",");
            planLayout.Append(intelliBtn.Size.Height);
            planLayout.Append("; Angle = ");
            planLayout.Append((byte)intelliBtn.ObjectAngle);
            planLayout.Append("; ID =");
            planLayout.Append(intelliBtn.ID);
            planLayout.AppendLine();


            intelliBtnInfo = planLayout.ToString();

            return intelliBtnInfo;
        } // End

        private void NewDesignMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The user is asked only when the panel holds controls. Answering No leaves the
                // design, the name and the Save state untouched.
                if (pnlFloorPlan.Controls.Count != 0)
                {
                    DialogResult result = MessageBox.Show(Language.Get("Doyouwanttoopenanewdesignfloorplan", "Do you want to open a new design floor plan?"), pnlFloorPlan.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No) { return; }
                    this.ClearFloorPlanDesign();
                }
                // Clearing the name and disabling Save means the new design can only be stored
                // through Save As, which asks for a name.
                this.currentFloorplan = string.Empty;
                this.saveDesignToolStripMenuItem.Enabled = false;
            }
            catch (Exception objError)
            {
                Debug.Assert(false, objError.Message);
            }
        } // End

        private void ClearFloorPlanDesign()
        {
            // The two tracking collections and the panel's controls are cleared together, so that
            // none of them still refers to objects of the previous plan.
            this.pnlFloorPlan.SuspendLayout();
            this.floorPlanControls.Clear();
            this.dictObjectName.Clear();
            this.pnlFloorPlan.Controls.Clear();
            this.pnlFloorPlan.ResumeLayout();
        } // End

        private void DeleteFPMenuItem_Click(object sender, EventArgs e)
        {
            // Deleting needs a current plan name, which is only set by opening a plan or by Save
            // As.
            if (string.IsNullOrEmpty(this.currentFloorplan))
            {
                MessageBox.Show(Language.Get("Nofloorplandesignavailabletodelete", "No floor plan design available to delete!") + this.currentFloorplan + " ?", Language.Get("DeleteFloorPlan", "Delete Floor Plan ") + this.currentFloorplan, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DialogResult result = MessageBox.Show(Language.Get("AreyousuretodeletethecurrentFloorPlan", "Are you sure to delete the current Floor Plan ") + this.currentFloorplan + " ?", Language.Get("DeleteFloorPlan", "Delete Floor Plan ") + this.currentFloorplan, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                try
                {
                    // The database row is deleted first, then the panel is cleared, then the menu
                    // entry is removed; an exception at any step skips the rest and shows its
                    // message.
                    Sql.DeleteFloorPlan(currentFloorplan);
                    this.ClearFloorPlanDesign();

                    // index counts only ToolStripMenuItem entries until the one whose Text equals
                    // the current plan name, and that index is then removed from the dropdown.
                    int index = 0;
                    System.Collections.IEnumerator myEnumerator = openToolStripMenuItem.DropDownItems.GetEnumerator();
                    while (myEnumerator.MoveNext())
                    {
                        if (myEnumerator.Current.GetType() == typeof(ToolStripMenuItem))
                        {
                            ToolStripMenuItem fn = (ToolStripMenuItem)myEnumerator.Current;
                            if (fn.Text == currentFloorplan)
                                break;
                            index++;
                        }
                    }
                    openToolStripMenuItem.DropDownItems.RemoveAt(index);

                }
                catch (Exception objError)
                {
                    MessageBox.Show(objError.Message.ToString(), Language.Get("DeleteFloorPlan", "Delete Floor Plan ") + this.currentFloorplan, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        } // End

        /// <summary>
        /// Sets the selected object to the zero angle.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void frontToolStripMenuItem_Click(object sender, EventArgs e) { this.RotateImage(ObjectUtility.EnumObjectAngle.Zero); } // End

        /// <summary>
        /// Sets the selected object to the 180 degree angle.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void backToolStripMenuItem_Click(object sender, EventArgs e) { this.RotateImage(ObjectUtility.EnumObjectAngle.OneHundredEighty); } // End

        /// <summary>
        /// Sets the selected object to the 270 degree angle.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void leftToolStripMenuItem_Click(object sender, EventArgs e) { this.RotateImage(ObjectUtility.EnumObjectAngle.TwoHunderdSeventy); } // End

        /// <summary>
        /// Sets the selected object to the 90 degree angle.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void rightToolStripMenuItem_Click(object sender, EventArgs e) { this.RotateImage(ObjectUtility.EnumObjectAngle.Ninty); } // End

        /// <summary>
        /// Method to Rotate Image In side the Panel
        /// </summary>
        /// <param name="objectAngleReset">The angle</param>
        private void RotateImage(ObjectUtility.EnumObjectAngle objectAngleReset)
        {
            try
            {
                // Only the first focused IntelliButton is changed. The Flip menu's Horizontal item
                // sets Zero and Vertical sets OneHundredEighty, while Rotate Left sets
                // TwoHunderdSeventy and Rotate Right sets Ninty.
                System.Collections.IEnumerator myEnumerator = pnlFloorPlan.Controls.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    if (myEnumerator.Current.GetType() == typeof(IntelliButton))
                    {

                        IntelliButton btn = (IntelliButton)myEnumerator.Current;
                        if (btn.Focused)
                        {

                            // Tags not listed here, such as walls, partitions, the staircase and
                            // DinningR4 or DinningR6, are left unchanged.
                            switch (btn.Tag.ToString())
                            {
                                case "Door":
                                case "Chair":
                                case "Direction":
                                case "LCD":
                                case "DinningH6":
                                case "DinningV6":
                                case "DinningH4":
                                case "DinningV4":
                                case "DinningH2":
                                case "DinningV2":
                                case "DinningR2":
                                    // The target angle is stored on objUtility before RotateObject
                                    // runs, and afterwards the button's angle is copied back from
                                    // objUtility.
                                    objUtility.ObjectAngle = objectAngleReset;
                                    // Chair and LCD rotate without changing size; for the other
                                    // listed tags width and height swap when the object turns
                                    // between the Zero/OneHundredEighty pair and the
                                    // Ninty/TwoHunderdSeventy pair.
                                    if (btn.Tag.ToString() == "Door"
                                        || btn.Tag.ToString() == "Direction"
                                        || btn.Tag.ToString() == "DinningH6"
                                        || btn.Tag.ToString() == "DinningV6"
                                        || btn.Tag.ToString() == "DinningH4"
                                        || btn.Tag.ToString() == "DinningV4"
                                        || btn.Tag.ToString() == "DinningH2"
                                        || btn.Tag.ToString() == "DinningV2"
                                        || btn.Tag.ToString() == "DinningR2")
                                        if (objectAngleReset == ObjectUtility.EnumObjectAngle.Ninty || objectAngleReset == ObjectUtility.EnumObjectAngle.TwoHunderdSeventy)
                                        {
                                            // The swap happens only when the orientation really
                                            // changes. A DinningH4 of 80 by 40 at Zero becomes 40
                                            // by 80 on Ninty, and stays 40 by 80 on a later
                                            // TwoHunderdSeventy.
                                            if (btn.ObjectAngle != ObjectUtility.EnumObjectAngle.Ninty && btn.ObjectAngle != ObjectUtility.EnumObjectAngle.TwoHunderdSeventy)
                                            {
                                                int TempInt = 0;
                                                TempInt = btn.Size.Width;
                                                btn.Size = new System.Drawing.Size(btn.Size.Height, TempInt);
                                            }
                                        }
                                        else
                                        {
                                            if (btn.ObjectAngle != ObjectUtility.EnumObjectAngle.Zero && btn.ObjectAngle != ObjectUtility.EnumObjectAngle.OneHundredEighty)
                                            {
                                                int TempInt = 0;
                                                TempInt = btn.Size.Width;
                                                btn.Size = new System.Drawing.Size(btn.Size.Height, TempInt);
                                            }
                                        }
                                    this.objUtility.RotateObject(ref btn);
                                    btn.ObjectAngle = this.objUtility.ObjectAngle;
                                    btn.Invalidate();

                                    // The selection handles are hidden because their positions may
                                    // no longer match the button's new size.
                                    this.selectObject.HideHandles();
                                    break;
                            }
                            // The loop stops after the first focused button, whether or not its
                            // tag was one that could rotate.
                            break;
                        }
                    }
                }
            }
            catch (Exception objError)
            {
                Debug.Assert(false, objError.Message);
            }
        } // End

        private void rotateToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Rotate and Flip share this handler: their four sub-items are enabled only when
                // some IntelliButton on the panel has focus, and disabled otherwise.
                bool focused = false;
                System.Collections.IEnumerator myEnumerator = pnlFloorPlan.Controls.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    if (myEnumerator.Current.GetType() == typeof(IntelliButton))
                    {
                        IntelliButton btn = (IntelliButton)myEnumerator.Current;
                        if (btn.Focused)
                        {
                            focused = true;
                            this.rightToolStripMenuItem.Enabled = true;
                            this.leftToolStripMenuItem.Enabled = true;
                            this.horizontalToolStripMenuItem.Enabled = true;
                            this.verticalToolStripMenuItem.Enabled = true;
                            break;
                        }
                    }
                }

                if (!focused)
                {
                    this.rightToolStripMenuItem.Enabled = false;
                    this.leftToolStripMenuItem.Enabled = false;
                    this.horizontalToolStripMenuItem.Enabled = false;
                    this.verticalToolStripMenuItem.Enabled = false;
                }
            }
            catch (Exception objError)
            {
                Debug.Assert(false, objError.Message);
            }
        } // End

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
        } // End

        /// <summary>
        /// Methods to set Size the floor plan
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void ResizeFloorPlan_Click(object sender, EventArgs e)
        {
        } // End

        /// <summary>
        /// Shows the context menu for resetting the background image on a right click.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void pnlFloorPlan_MouseClick(object sender, MouseEventArgs e)
        {
            // Any click on the panel itself marks the design as unsaved.
            this.isDesignSaved = false;
            if (e.Button == MouseButtons.Right)
            {
                this.popUpMenu = new ContextMenu();
                // The right-click menu is rebuilt on every right click and offers only the
                // background reset.
                this.popUpMenu.MenuItems.Add(@Language.Get("ResetBackGroundColor", "&Reset BackGround Color"), new System.EventHandler(this.ResetBackgroundImage_Clicked));
                this.pnlFloorPlan.ContextMenu = this.popUpMenu;
            }
        } // End

        /// <summary>
        /// Event to handle right mouse button click to reset background
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event argument</param>
        private void ResetBackgroundImage_Clicked(object sender, EventArgs e)
        {
            // Nothing changes unless the user confirms and then picks a file in the dialog.
            if (MessageBox.Show(Language.Get("Doyouwanttosetthecurrentfloorplandesign", "Do you want to set the current floor plan design?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                System.IO.Stream openFile = null;
                OpenFileDialog dlgOpen = new OpenFileDialog();
                dlgOpen.AddExtension = true;
                dlgOpen.AutoUpgradeEnabled = true;
                dlgOpen.CheckFileExists = true;
                dlgOpen.CheckPathExists = true;
                dlgOpen.ValidateNames = true;
                dlgOpen.DefaultExt = "png";
                // The dialog opens in the ConsoleFloorPlan folder under the current directory;
                // RestoreDirectory puts the current directory back afterwards.
                dlgOpen.InitialDirectory = Environment.CurrentDirectory + "\\ConsoleFloorPlan\\";
                // The filter is a list of display-text and pattern pairs, so FilterIndex 3, which
                // counts from 1, picks the third pair, the PNG files, out of bmp, jpg, png, gif
                // and all files.
                dlgOpen.Filter = "*.bmp|*.BMP|*.jpg|*.JPG|*.png|*.PNG|*.gif|*.GIF|All files (*.*)|*.*";
                dlgOpen.FilterIndex = 3;
                dlgOpen.Title = Language.Get("OpenAsFloorPlanBackgroundColor", "Open As Floor Plan Background Color");
                dlgOpen.RestoreDirectory = true;
                if (dlgOpen.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // OpenFile opens the chosen file as a stream, which here only confirms
                        // that it can be opened; the image is read again from its full path.
                        if ((openFile = dlgOpen.OpenFile()) != null)
                        {
                            string strfullpath = System.IO.Path.GetFullPath(dlgOpen.FileName);
                            Image bkImage = Image.FromFile(strfullpath);
                            pnlFloorPlan.BackgroundImage = bkImage;
                            // The chosen file overwrites destinationFileName, and
                            // FormInitialization loads that copy as the background the next time
                            // the form opens.
                            System.IO.File.Copy(strfullpath, destinationFileName, true);
                        }
                    }
                    catch (IOException fileEx)
                    {
                        MessageBox.Show(Language.Get("Error:Couldnotread/copyfilefromdisk.Originalerror", "Error: Could not read/copy file from disk. Original error: ") + fileEx.Message);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Language.Get("Error", "Error") + ": " + ex.Message);
                    }
                    finally
                    {
                        // The stream and the dialog are disposed whether the load and copy
                        // succeeded or failed.
                        if (openFile != null) openFile.Dispose();
                        dlgOpen.Dispose();
                    }
                }
            }
        } // End

        #region - Close -

        private void tSSToolbox_Click(object sender, EventArgs e)
        {

        } // End

        #endregion
    }
}
