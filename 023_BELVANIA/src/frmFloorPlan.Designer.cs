using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using BELVANIA.Data;
using BELVANIA.FloorPlan;
using System.Collections;
using System.Collections.Generic;

namespace BELVANIA
{
    partial class frmFloorPlan
    {
        #region - Methods -

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region - Component Designer generated code -

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFloorPlan));
            this.tsStatusTBlbl = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsStatuslbl = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnuFloorPlan = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteFPMnuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeFloorPlanSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveDesignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flipObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolboxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.toolboxPanel = new System.Windows.Forms.Panel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tSSToolbox = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsToolbox = new System.Windows.Forms.ToolStrip();
            this.tsbChair = new System.Windows.Forms.ToolStripButton();
            this.tsbDinningRound2 = new System.Windows.Forms.ToolStripButton();
            this.tsbDinningS2H = new System.Windows.Forms.ToolStripButton();
            this.tsbDinningS2V = new System.Windows.Forms.ToolStripButton();
            this.tsbDinningRound4 = new System.Windows.Forms.ToolStripButton();
            this.tsbDinningS4H = new System.Windows.Forms.ToolStripButton();
            this.tsbDinningS4V = new System.Windows.Forms.ToolStripButton();
            this.tsbDinningRound6 = new System.Windows.Forms.ToolStripButton();
            this.tsbDinningS6H = new System.Windows.Forms.ToolStripButton();
            this.tsbDinningS6V = new System.Windows.Forms.ToolStripButton();
            this.tsbPartitionH = new System.Windows.Forms.ToolStripButton();
            this.tsbWallH = new System.Windows.Forms.ToolStripButton();
            this.tsbDoor = new System.Windows.Forms.ToolStripButton();
            this.tsbPartitionV = new System.Windows.Forms.ToolStripButton();
            this.tsbWallV = new System.Windows.Forms.ToolStripButton();
            this.tsbStaircase = new System.Windows.Forms.ToolStripButton();
            this.tsbFlowerPot = new System.Windows.Forms.ToolStripButton();
            this.tsbLCD = new System.Windows.Forms.ToolStripButton();
            this.tsbReserve = new System.Windows.Forms.ToolStripButton();
            this.tsbWaitList = new System.Windows.Forms.ToolStripButton();
            this.tsbDelivery = new System.Windows.Forms.ToolStripButton();
            this.tsbWaiter = new System.Windows.Forms.ToolStripButton();
            this.tsbDirectionArrow = new System.Windows.Forms.ToolStripButton();
            this.pnlFloorPlan = new BELVANIA.IntelliFloorPlanPanel();
            this.mnuFloorPlan.SuspendLayout();
            this.toolboxPanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.tsToolbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsStatusTBlbl
            // 
            this.tsStatusTBlbl.BackColor = System.Drawing.Color.Black;
            this.tsStatusTBlbl.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.tsStatusTBlbl.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
            this.tsStatusTBlbl.ForeColor = System.Drawing.SystemColors.Highlight;
            this.tsStatusTBlbl.Name = "tsStatusTBlbl";
            resources.ApplyResources(this.tsStatusTBlbl, "tsStatusTBlbl");
            this.tsStatusTBlbl.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsStatuslbl
            // 
            this.tsStatuslbl.Name = "tsStatuslbl";
            resources.ApplyResources(this.tsStatuslbl, "tsStatuslbl");
            // 
            // mnuFloorPlan
            // 
            resources.ApplyResources(this.mnuFloorPlan, "mnuFloorPlan");
            this.mnuFloorPlan.BackColor = System.Drawing.SystemColors.Control;
            this.mnuFloorPlan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mnuFloorPlan.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mnuFloorPlan.Name = "mnuFloorPlan";
            this.mnuFloorPlan.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.deleteFPMnuItem,
            this.changeFloorPlanSizeToolStripMenuItem,
            this.saveDesignToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Click += new System.EventHandler(this.NewDesignMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.AutoToolTip = true;
            this.openToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            // 
            // deleteFPMnuItem
            // 
            this.deleteFPMnuItem.Image = global::BELVANIA.Properties.Resources.DeleteX;
            this.deleteFPMnuItem.Name = "deleteFPMnuItem";
            resources.ApplyResources(this.deleteFPMnuItem, "deleteFPMnuItem");
            this.deleteFPMnuItem.Click += new System.EventHandler(this.DeleteFPMenuItem_Click);
            // 
            // changeFloorPlanSizeToolStripMenuItem
            // 
            resources.ApplyResources(this.changeFloorPlanSizeToolStripMenuItem, "changeFloorPlanSizeToolStripMenuItem");
            this.changeFloorPlanSizeToolStripMenuItem.Name = "changeFloorPlanSizeToolStripMenuItem";
            this.changeFloorPlanSizeToolStripMenuItem.Click += new System.EventHandler(this.ResizeFloorPlan_Click);
            // 
            // saveDesignToolStripMenuItem
            // 
            this.saveDesignToolStripMenuItem.Image = global::BELVANIA.Properties.Resources.Save;
            this.saveDesignToolStripMenuItem.Name = "saveDesignToolStripMenuItem";
            resources.ApplyResources(this.saveDesignToolStripMenuItem, "saveDesignToolStripMenuItem");
            this.saveDesignToolStripMenuItem.Click += new System.EventHandler(this.SaveMenu_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Image = global::BELVANIA.Properties.Resources.Save_As;
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rotateToolStripMenuItem,
            this.flipObjectToolStripMenuItem,
            this.reSizeToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // rotateToolStripMenuItem
            // 
            this.rotateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.leftToolStripMenuItem,
            this.rightToolStripMenuItem});
            this.rotateToolStripMenuItem.Name = "rotateToolStripMenuItem";
            resources.ApplyResources(this.rotateToolStripMenuItem, "rotateToolStripMenuItem");
            this.rotateToolStripMenuItem.MouseEnter += new System.EventHandler(this.rotateToolStripMenuItem_MouseEnter);
            // 
            // leftToolStripMenuItem
            // 
            this.leftToolStripMenuItem.Image = global::BELVANIA.Properties.Resources.arrow_left;
            this.leftToolStripMenuItem.Name = "leftToolStripMenuItem";
            resources.ApplyResources(this.leftToolStripMenuItem, "leftToolStripMenuItem");
            this.leftToolStripMenuItem.Click += new System.EventHandler(this.leftToolStripMenuItem_Click);
            // 
            // rightToolStripMenuItem
            // 
            this.rightToolStripMenuItem.Image = global::BELVANIA.Properties.Resources.arrow_right;
            this.rightToolStripMenuItem.Name = "rightToolStripMenuItem";
            resources.ApplyResources(this.rightToolStripMenuItem, "rightToolStripMenuItem");
            this.rightToolStripMenuItem.Click += new System.EventHandler(this.rightToolStripMenuItem_Click);
            // 
            // flipObjectToolStripMenuItem
            // 
            this.flipObjectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.horizontalToolStripMenuItem,
            this.verticalToolStripMenuItem});
            this.flipObjectToolStripMenuItem.Name = "flipObjectToolStripMenuItem";
            resources.ApplyResources(this.flipObjectToolStripMenuItem, "flipObjectToolStripMenuItem");
            this.flipObjectToolStripMenuItem.MouseEnter += new System.EventHandler(this.rotateToolStripMenuItem_MouseEnter);
            // 
            // horizontalToolStripMenuItem
            // 
            this.horizontalToolStripMenuItem.Image = global::BELVANIA.Properties.Resources.arrow_up;
            this.horizontalToolStripMenuItem.Name = "horizontalToolStripMenuItem";
            resources.ApplyResources(this.horizontalToolStripMenuItem, "horizontalToolStripMenuItem");
            this.horizontalToolStripMenuItem.Click += new System.EventHandler(this.frontToolStripMenuItem_Click);
            // 
            // verticalToolStripMenuItem
            // 
            this.verticalToolStripMenuItem.Image = global::BELVANIA.Properties.Resources.arrow_down;
            this.verticalToolStripMenuItem.Name = "verticalToolStripMenuItem";
            resources.ApplyResources(this.verticalToolStripMenuItem, "verticalToolStripMenuItem");
            this.verticalToolStripMenuItem.Click += new System.EventHandler(this.backToolStripMenuItem_Click);
            // 
            // reSizeToolStripMenuItem
            // 
            this.reSizeToolStripMenuItem.Image = global::BELVANIA.Properties.Resources.DeleteX;
            this.reSizeToolStripMenuItem.Name = "reSizeToolStripMenuItem";
            resources.ApplyResources(this.reSizeToolStripMenuItem, "reSizeToolStripMenuItem");
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolboxToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // toolboxToolStripMenuItem
            // 
            this.toolboxToolStripMenuItem.Image = global::BELVANIA.Properties.Resources.ToolboxM;
            this.toolboxToolStripMenuItem.Name = "toolboxToolStripMenuItem";
            resources.ApplyResources(this.toolboxToolStripMenuItem, "toolboxToolStripMenuItem");
            this.toolboxToolStripMenuItem.Click += new System.EventHandler(this.Toolbox_MouseEnter);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // toolboxPanel
            // 
            this.toolboxPanel.Controls.Add(this.statusStrip);
            resources.ApplyResources(this.toolboxPanel, "toolboxPanel");
            this.toolboxPanel.Name = "toolboxPanel";
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSSToolbox});
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
            // 
            // tSSToolbox
            // 
            resources.ApplyResources(this.tSSToolbox, "tSSToolbox");
            this.tSSToolbox.BackColor = System.Drawing.Color.White;
            this.tSSToolbox.Image = global::BELVANIA.Properties.Resources.ToolboxM;
            this.tSSToolbox.Margin = new System.Windows.Forms.Padding(0, 12, 0, 2);
            this.tSSToolbox.Name = "tSSToolbox";
            this.tSSToolbox.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            this.tSSToolbox.Click += new System.EventHandler(this.tSSToolbox_Click);
            this.tSSToolbox.MouseEnter += new System.EventHandler(this.Toolbox_MouseEnter);
            this.tSSToolbox.MouseLeave += new System.EventHandler(this.Toolbox_MouseLeave);
            // 
            // tsToolbox
            // 
            resources.ApplyResources(this.tsToolbox, "tsToolbox");
            this.tsToolbox.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsToolbox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbChair,
            this.tsbDinningRound2,
            this.tsbDinningS2H,
            this.tsbDinningS2V,
            this.tsbDinningRound4,
            this.tsbDinningS4H,
            this.tsbDinningS4V,
            this.tsbDinningRound6,
            this.tsbDinningS6H,
            this.tsbDinningS6V,
            this.tsbPartitionH,
            this.tsbWallH,
            this.tsbDoor,
            this.tsbPartitionV,
            this.tsbWallV,
            this.tsbStaircase,
            this.tsbFlowerPot,
            this.tsbLCD,
            this.tsbReserve,
            this.tsbWaitList,
            this.tsbDelivery,
            this.tsbWaiter,
            this.tsbDirectionArrow});
            this.tsToolbox.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsToolbox.Name = "tsToolbox";
            this.tsToolbox.MouseEnter += new System.EventHandler(this.tsToolbox_MouseEnter);
            this.tsToolbox.MouseLeave += new System.EventHandler(this.tsToolbox_MouseLeave);
            // 
            // tsbChair
            // 
            resources.ApplyResources(this.tsbChair, "tsbChair");
            this.tsbChair.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbChair.Name = "tsbChair";
            this.tsbChair.Tag = "Chair";
            this.tsbChair.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbDinningRound2
            // 
            resources.ApplyResources(this.tsbDinningRound2, "tsbDinningRound2");
            this.tsbDinningRound2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDinningRound2.Name = "tsbDinningRound2";
            this.tsbDinningRound2.Tag = "DinningR2";
            this.tsbDinningRound2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbDinningS2H
            // 
            resources.ApplyResources(this.tsbDinningS2H, "tsbDinningS2H");
            this.tsbDinningS2H.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDinningS2H.Name = "tsbDinningS2H";
            this.tsbDinningS2H.Tag = "DinningH2";
            this.tsbDinningS2H.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbDinningS2V
            // 
            resources.ApplyResources(this.tsbDinningS2V, "tsbDinningS2V");
            this.tsbDinningS2V.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDinningS2V.Name = "tsbDinningS2V";
            this.tsbDinningS2V.Tag = "DinningV2";
            this.tsbDinningS2V.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbDinningRound4
            // 
            resources.ApplyResources(this.tsbDinningRound4, "tsbDinningRound4");
            this.tsbDinningRound4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDinningRound4.Name = "tsbDinningRound4";
            this.tsbDinningRound4.Tag = "DinningR4";
            this.tsbDinningRound4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbDinningS4H
            // 
            resources.ApplyResources(this.tsbDinningS4H, "tsbDinningS4H");
            this.tsbDinningS4H.BackColor = System.Drawing.SystemColors.Control;
            this.tsbDinningS4H.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDinningS4H.Name = "tsbDinningS4H";
            this.tsbDinningS4H.Tag = "DinningH4";
            this.tsbDinningS4H.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbDinningS4V
            // 
            resources.ApplyResources(this.tsbDinningS4V, "tsbDinningS4V");
            this.tsbDinningS4V.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDinningS4V.Name = "tsbDinningS4V";
            this.tsbDinningS4V.Tag = "DinningV4";
            this.tsbDinningS4V.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbDinningRound6
            // 
            resources.ApplyResources(this.tsbDinningRound6, "tsbDinningRound6");
            this.tsbDinningRound6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDinningRound6.Name = "tsbDinningRound6";
            this.tsbDinningRound6.Tag = "DinningR6";
            this.tsbDinningRound6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbDinningS6H
            // 
            resources.ApplyResources(this.tsbDinningS6H, "tsbDinningS6H");
            this.tsbDinningS6H.BackColor = System.Drawing.SystemColors.Control;
            this.tsbDinningS6H.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDinningS6H.Image = global::BELVANIA.Properties.Resources.DinningSetH6;
            this.tsbDinningS6H.Name = "tsbDinningS6H";
            this.tsbDinningS6H.Tag = "DinningH6";
            this.tsbDinningS6H.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbDinningS6V
            // 
            resources.ApplyResources(this.tsbDinningS6V, "tsbDinningS6V");
            this.tsbDinningS6V.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDinningS6V.Name = "tsbDinningS6V";
            this.tsbDinningS6V.Tag = "DinningV6";
            this.tsbDinningS6V.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbPartitionH
            // 
            resources.ApplyResources(this.tsbPartitionH, "tsbPartitionH");
            this.tsbPartitionH.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPartitionH.Image = global::BELVANIA.Properties.Resources.PartitionH;
            this.tsbPartitionH.Name = "tsbPartitionH";
            this.tsbPartitionH.Tag = "PartitionH";
            this.tsbPartitionH.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbWallH
            // 
            resources.ApplyResources(this.tsbWallH, "tsbWallH");
            this.tsbWallH.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbWallH.Image = global::BELVANIA.Properties.Resources.WallH;
            this.tsbWallH.Name = "tsbWallH";
            this.tsbWallH.Tag = "WallH";
            this.tsbWallH.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbDoor
            // 
            resources.ApplyResources(this.tsbDoor, "tsbDoor");
            this.tsbDoor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDoor.Name = "tsbDoor";
            this.tsbDoor.Tag = "Door";
            this.tsbDoor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbPartitionV
            // 
            this.tsbPartitionV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPartitionV.Image = global::BELVANIA.Properties.Resources.PartitionV;
            resources.ApplyResources(this.tsbPartitionV, "tsbPartitionV");
            this.tsbPartitionV.Name = "tsbPartitionV";
            this.tsbPartitionV.Tag = "PartitionV";
            this.tsbPartitionV.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbWallV
            // 
            resources.ApplyResources(this.tsbWallV, "tsbWallV");
            this.tsbWallV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbWallV.Image = global::BELVANIA.Properties.Resources.WallV;
            this.tsbWallV.Name = "tsbWallV";
            this.tsbWallV.Tag = "WallV";
            this.tsbWallV.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbStaircase
            // 
            resources.ApplyResources(this.tsbStaircase, "tsbStaircase");
            this.tsbStaircase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStaircase.Image = global::BELVANIA.Properties.Resources.Staircase;
            this.tsbStaircase.Name = "tsbStaircase";
            this.tsbStaircase.Tag = "Staircase";
            this.tsbStaircase.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbFlowerPot
            // 
            resources.ApplyResources(this.tsbFlowerPot, "tsbFlowerPot");
            this.tsbFlowerPot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFlowerPot.Image = global::BELVANIA.Properties.Resources.FlowerPot;
            this.tsbFlowerPot.Name = "tsbFlowerPot";
            this.tsbFlowerPot.Tag = "FlowerPot";
            this.tsbFlowerPot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbLCD
            // 
            resources.ApplyResources(this.tsbLCD, "tsbLCD");
            this.tsbLCD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLCD.Image = global::BELVANIA.Properties.Resources.LCD;
            this.tsbLCD.Name = "tsbLCD";
            this.tsbLCD.Tag = "LCD";
            this.tsbLCD.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbReserve
            // 
            resources.ApplyResources(this.tsbReserve, "tsbReserve");
            this.tsbReserve.BackColor = System.Drawing.SystemColors.Control;
            this.tsbReserve.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbReserve.Name = "tsbReserve";
            this.tsbReserve.Tag = "Reserve";
            this.tsbReserve.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbWaitList
            // 
            resources.ApplyResources(this.tsbWaitList, "tsbWaitList");
            this.tsbWaitList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbWaitList.Name = "tsbWaitList";
            this.tsbWaitList.Tag = "WaitList";
            this.tsbWaitList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbDelivery
            // 
            resources.ApplyResources(this.tsbDelivery, "tsbDelivery");
            this.tsbDelivery.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelivery.Name = "tsbDelivery";
            this.tsbDelivery.Tag = "Delivery";
            this.tsbDelivery.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbWaiter
            // 
            resources.ApplyResources(this.tsbWaiter, "tsbWaiter");
            this.tsbWaiter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbWaiter.Name = "tsbWaiter";
            this.tsbWaiter.Tag = "Waiter";
            this.tsbWaiter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // tsbDirectionArrow
            // 
            resources.ApplyResources(this.tsbDirectionArrow, "tsbDirectionArrow");
            this.tsbDirectionArrow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDirectionArrow.Name = "tsbDirectionArrow";
            this.tsbDirectionArrow.Tag = "Direction";
            this.tsbDirectionArrow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
            // 
            // pnlFloorPlan
            // 
            resources.ApplyResources(this.pnlFloorPlan, "pnlFloorPlan");
            this.pnlFloorPlan.AllowDrop = true;
            this.pnlFloorPlan.BackColor = System.Drawing.Color.Transparent;
            this.pnlFloorPlan.BackgroundImage = global::BELVANIA.Properties.Resources.Intelli_FP_bg_silver_leaf;
            this.pnlFloorPlan.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFloorPlan.Name = "pnlFloorPlan";
            this.pnlFloorPlan.DragDrop += new System.Windows.Forms.DragEventHandler(this.PnlFloorPlan_DragDrop);
            this.pnlFloorPlan.DragEnter += new System.Windows.Forms.DragEventHandler(this.PnlFloorPlan_DragEnter);
            this.pnlFloorPlan.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlFloorPlan_MouseClick);
            // 
            // frmFloorPlan
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlFloorPlan);
            this.Controls.Add(this.tsToolbox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolboxPanel);
            this.Controls.Add(this.mnuFloorPlan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmFloorPlan";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFloorPlan_FormClosing);
            this.Load += new System.EventHandler(this.frmFloorPlan_Load);
            this.mnuFloorPlan.ResumeLayout(false);
            this.mnuFloorPlan.PerformLayout();
            this.toolboxPanel.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.tsToolbox.ResumeLayout(false);
            this.tsToolbox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region - Fields -

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private IntelliFloorPlanPanel pnlFloorPlan;
        private FloorPlan.Db Sql = new FloorPlan.Db();

        private ObjectUtility objUtility;

        private SelectObject selectObject;

        private ContextMenu popUpMenu;

        private static string destinationFileName = "..//..//Resources//userBackgroundColor.png";
        private static string selectObjectName = string.Empty;

        private IntelliButton btnNew;

        private Dictionary<object, double[]> dictObjectName = new Dictionary<object, double[]>();

        private ArrayList floorPlanControls = new ArrayList();

        private bool isDesignSaved;

        private bool dragging;

        private System.Windows.Forms.Timer tmrShowToolbox = new System.Windows.Forms.Timer();

        private string currentFloorplan = string.Empty;

        private Dictionary<string, string> FloorPlans = new Dictionary<string, string>();

        private System.Windows.Forms.ToolStripStatusLabel tsStatusTBlbl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripStatusLabel tsStatuslbl;
        private System.Windows.Forms.MenuStrip mnuFloorPlan;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem leftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveDesignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolboxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeFloorPlanSizeToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel toolboxPanel;
        private System.Windows.Forms.ToolStrip tsToolbox;
        private System.Windows.Forms.ToolStripButton tsbDinningS4H;
        private System.Windows.Forms.ToolStripButton tsbDinningS6H;
        private System.Windows.Forms.ToolStripButton tsbPartitionH;
        private System.Windows.Forms.ToolStripButton tsbDoor;
        private System.Windows.Forms.ToolStripButton tsbWallH;
        private System.Windows.Forms.ToolStripButton tsbStaircase;
        private System.Windows.Forms.ToolStripButton tsbFlowerPot;
        private System.Windows.Forms.ToolStripButton tsbLCD;
        private System.Windows.Forms.ToolStripButton tsbChair;
        private System.Windows.Forms.ToolStripMenuItem rightToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbDinningS2H;
        private System.Windows.Forms.ToolStripButton tsbDinningS2V;
        private System.Windows.Forms.ToolStripButton tsbDinningS6V;
        private System.Windows.Forms.ToolStripButton tsbDinningS4V;
        private System.Windows.Forms.ToolStripButton tsbDinningRound2;
        private System.Windows.Forms.ToolStripButton tsbDinningRound4;
        private System.Windows.Forms.ToolStripButton tsbDinningRound6;
        private System.Windows.Forms.ToolStripButton tsbReserve;
        private System.Windows.Forms.ToolStripButton tsbWaitList;
        private System.Windows.Forms.ToolStripButton tsbDelivery;
        private System.Windows.Forms.ToolStripButton tsbWaiter;
        private System.Windows.Forms.ToolStripButton tsbDirectionArrow;
        private System.Windows.Forms.ToolStripButton tsbWallV;
        private System.Windows.Forms.ToolStripButton tsbPartitionV;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteFPMnuItem;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel tSSToolbox;
        private System.Windows.Forms.ToolStripMenuItem flipObjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem horizontalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticalToolStripMenuItem;

        private Point objPreviousLocation = new Point();

        #endregion
    }
}
