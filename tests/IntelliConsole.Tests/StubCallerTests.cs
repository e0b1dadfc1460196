using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using BELVANIA;
using BELVANIA.Forms;
using Xunit;
using static IntelliConsole.Tests.ConsoleJobsTests;

namespace IntelliConsole.Tests
{
    // The console's third-party stand-ins (stubs/) through its own callers.
    [Collection("Database")]
    public class StubCallerTests
    {
        // The product hub (frmProducts) with its three charts (on the DataVisualization stand-in; Mono's own
        // assembly throws in InitializeComponent): it opens with each chart's legend drawn, and its products
        // picture opens the product list.
        [Fact]
        public void ProductHubShowsItsChartsAndOpensTheProductList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ConsoleJobsTests).TypeHandle);   // the console's start and login
            using (frmProducts form = new frmProducts())
            {
                form.Show();
                Application.DoEvents();
                foreach (string name in new[] { "ctExam1", "ctSale2", "ctExam3" })
                {
                    Chart chart = (Chart)typeof(frmProducts).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    using (Bitmap shot = new Bitmap(chart.Width, chart.Height))
                    {
                        chart.DrawToBitmap(shot, new Rectangle(0, 0, chart.Width, chart.Height));
                        bool legend = false;
                        for (int x = chart.Width * 2 / 3; x < chart.Width && !legend; x++)
                            for (int y = 0; y < chart.Height / 2 && !legend; y++)
                                legend = shot.GetPixel(x, y).GetBrightness() < 0.5f;
                        Assert.True(legend, name + " draws no legend");
                    }
                }

                bool listed = false;
                OnDialog<mcSubFormProduct>(list => listed = true);
                UserInput.Click((PictureBox)typeof(frmProducts).GetField("pictureBox4", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                Assert.True(listed);
            }
        }
    }
}
