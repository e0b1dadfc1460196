/*
 * Shows a product-management menu whose picture boxes open modal sub-forms, alongside three
 * preconfigured charts. InitializeComponent wires clicks on pictureBox2, pictureBox4, pictureBox9
 * and picDrinkIngrgdint to the option, product, sold-out and drink-recipe forms, and pictureBox8
 * closes this form. On Load, the OrderStyle setting can hide pictureBox2, picDrinkIngrgdint and
 * two labels.
 */
namespace BELVANIA
{
    using static BELVANIA.Business.AppConfiguration.Commom;
    using BELVANIA.Forms;
    using BELVANIA.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmProducts : Form
    {
        private Label label4;
        private Label lblProduct;
        private PictureBox pictureBox8;
        private PictureBox pictureBox9;
        private PictureBox pictureBox4;
        private PictureBox pictureBox2;
        private GroupBox groupBox1;
        private System.Windows.Forms.DataVisualization.Charting.Chart ctExam1;
        private GroupBox groupBox3;
        private System.Windows.Forms.DataVisualization.Charting.Chart ctSale2;
        private GroupBox groupBox4;
        private System.Windows.Forms.DataVisualization.Charting.Chart ctExam3;
        private Label label8;
        private Label label6;
        private Label lblRecipeM;
        private PictureBox picDrinkIngrgdint;
        private IContainer components = null;

        public frmProducts()
        {
            this.InitializeComponent();
            // Language.Set must follow InitializeComponent so that the controls exist before the
            // form is passed to it.
            Language.Set(this);
        }

        private void frmProducts_Load(object sender, EventArgs e)
        {
            // When Function.GetValue returns 0x63 for OrderStyle, pictureBox2 and
            // picDrinkIngrgdint are hidden together with label4 and lblRecipeM, so neither of
            // their dialogs can be opened from this form.
            if (Function.GetValue("OrderStyle", 2) == 0x63)
            {
                this.label4.Visible = false;
                this.pictureBox2.Visible = false;
                this.picDrinkIngrgdint.Visible = false;
                this.lblRecipeM.Visible = false;
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            new mcSubFormCategory().ShowDialog();
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            new mcSubFormOption().ShowDialog();
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            new mcSubFormModifierGroup2().ShowDialog();
        }

        private void pictureBox4_Click(object sender, EventArgs e)
        {
            new mcSubFormProduct().ShowDialog();
        }

        private void pictureBox5_Click(object sender, EventArgs e)
        {
        }

        private void pictureBox6_Click(object sender, EventArgs e)
        {
        }

        private void pictureBox7_Click(object sender, EventArgs e)
        {
            new frmRecipecheck().ShowDialog();
        }

        private void pictureBox8_Click(object sender, EventArgs e)
        {
            // With ControlBox off, the title bar has no close button, so this handler is the
            // on-form way to leave.
            this.Close();
        }

        private void PicReport_Click(object sender, EventArgs e)
        {
        }

        private void pictureBox9_Click(object sender, EventArgs e)
        {
            new mcSubFormProductSoldOut().ShowDialog();
        }

        private void pictureBox5_Click_1(object sender, EventArgs e)
        {
        }

        private void pictureBox5_Click_2(object sender, EventArgs e)
        {
            // Wired to picDrinkIngrgdint's Click event, despite the handler's name.
            new FrmDrinkRecipe().ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three charts with one area, legend, series and title each. Series names are
        /// set, and ctSale2's series draws a pie whose labels use the P (percent) format, but no
        /// points are added in this class.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmProducts));
            System.Windows.Forms.DataVisualization.Charting.ChartArea item = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea area2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea area3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.label4 = new Label();
            this.lblProduct = new Label();
            this.pictureBox8 = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.groupBox1 = new GroupBox();
            this.ctExam1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox3 = new GroupBox();
            this.ctSale2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox4 = new GroupBox();
            this.ctExam3 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label8 = new Label();
            this.pictureBox9 = new PictureBox();
            this.lblRecipeM = new Label();
            this.picDrinkIngrgdint = new PictureBox();
            this.label6 = new Label();
            ((ISupportInitialize) this.pictureBox8).BeginInit();
            ((ISupportInitialize) this.pictureBox4).BeginInit();
            ((ISupportInitialize) this.pictureBox2).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) this.ctExam1).BeginInit();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize) this.ctSale2).BeginInit();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize) this.ctExam3).BeginInit();
            ((ISupportInitialize) this.pictureBox9).BeginInit();
            ((ISupportInitialize) this.picDrinkIngrgdint).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.lblProduct, "lblProduct");
            this.lblProduct.Name = "lblProduct";
            this.pictureBox8.Image = Resources._18;
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.TabStop = false;
            this.pictureBox8.Click += new EventHandler(this.pictureBox8_Click);
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Click += new EventHandler(this.pictureBox4_Click);
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new EventHandler(this.pictureBox2_Click);
            this.groupBox1.Controls.Add(this.ctExam1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            item.AxisX.MajorGrid.Enabled = false;
            item.AxisY.MajorGrid.Enabled = false;
            item.Name = "ChartArea1";
            this.ctExam1.ChartAreas.Add(item);
            legend.Name = "Legend1";
            this.ctExam1.Legends.Add(legend);
            resources.ApplyResources(this.ctExam1, "ctExam1");
            this.ctExam1.Name = "ctExam1";
            series.ChartArea = "ChartArea1";
            series.Legend = "Legend1";
            series.Name = "InventoryItemName";
            this.ctExam1.Series.Add(series);
            this.ctExam1.SuppressExceptions = true;
            title.Name = "Title1";
            this.ctExam1.Titles.Add(title);
            this.groupBox3.Controls.Add(this.ctSale2);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            area2.Name = "ChartArea1";
            this.ctSale2.ChartAreas.Add(area2);
            legend2.Name = "Legend1";
            this.ctSale2.Legends.Add(legend2);
            resources.ApplyResources(this.ctSale2, "ctSale2");
            this.ctSale2.Name = "ctSale2";
            this.ctSale2.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Pastel;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series2.LabelFormat = "P";
            series2.Legend = "Legend1";
            series2.Name = "SalesPercentage";
            this.ctSale2.Series.Add(series2);
            title2.Name = "Title1";
            this.ctSale2.Titles.Add(title2);
            this.groupBox4.Controls.Add(this.ctExam3);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.ctExam3.BorderSkin.BackColor = Color.White;
            area3.AxisX.MajorGrid.Enabled = false;
            area3.AxisX2.MajorGrid.Enabled = false;
            area3.AxisY.MajorGrid.Enabled = false;
            area3.AxisY2.MajorGrid.Enabled = false;
            area3.Name = "ChartArea1";
            this.ctExam3.ChartAreas.Add(area3);
            legend3.Name = "Legend1";
            this.ctExam3.Legends.Add(legend3);
            resources.ApplyResources(this.ctExam3, "ctExam3");
            this.ctExam3.Name = "ctExam3";
            series3.ChartArea = "ChartArea1";
            series3.Legend = "Legend1";
            series3.Name = "GrossSales";
            this.ctExam3.Series.Add(series3);
            title3.Name = "Title1";
            this.ctExam3.Titles.Add(title3);
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            resources.ApplyResources(this.pictureBox9, "pictureBox9");
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.TabStop = false;
            this.pictureBox9.Click += new EventHandler(this.pictureBox9_Click);
            resources.ApplyResources(this.lblRecipeM, "lblRecipeM");
            this.lblRecipeM.Name = "lblRecipeM";
            resources.ApplyResources(this.picDrinkIngrgdint, "picDrinkIngrgdint");
            this.picDrinkIngrgdint.Name = "picDrinkIngrgdint";
            this.picDrinkIngrgdint.TabStop = false;
            this.picDrinkIngrgdint.Click += new EventHandler(this.pictureBox5_Click_2);
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            resources.ApplyResources(this, "$this");
            base.ControlBox = false;
            base.Controls.Add(this.label6);
            base.Controls.Add(this.lblRecipeM);
            base.Controls.Add(this.picDrinkIngrgdint);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.pictureBox9);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.lblProduct);
            base.Controls.Add(this.pictureBox8);
            base.Controls.Add(this.pictureBox4);
            base.Controls.Add(this.pictureBox2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox4);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Name = "frmProducts";
            base.Load += new EventHandler(this.frmProducts_Load);
            ((ISupportInitialize) this.pictureBox8).EndInit();
            ((ISupportInitialize) this.pictureBox4).EndInit();
            ((ISupportInitialize) this.pictureBox2).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize) this.ctExam1).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((ISupportInitialize) this.ctSale2).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((ISupportInitialize) this.ctExam3).EndInit();
            ((ISupportInitialize) this.pictureBox9).EndInit();
            ((ISupportInitialize) this.picDrinkIngrgdint).EndInit();
            base.ResumeLayout(false);
        }
    }
}
