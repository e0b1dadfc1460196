/*
 * Shows a borderless splash: an embedded background centred on the primary screen, with an
 * embedded message bitmap scrolling left across it and wrapping downwards. SplashForm_Load
 * computes the rectangles, creates one shared Graphics clipped to the splash area, and starts a
 * System.Threading.Timer that calls Draw(object) on a pool thread every timerInterval_ms. OnPaint
 * draws on the UI thread, and lock(this) keeps the two from drawing at once.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;

namespace Utility.Business
{
	public class SplashForm : Form
	{
        System.Windows.Forms.SaveFileDialog saveFileDialog;

		/// <summary>
		/// Frames laid side by side in the message bitmap; each is Width / kNumAnimationCells
		/// pixels wide, so with 1 the whole bitmap is one frame.
		/// </summary>
		private const int kNumAnimationCells = 1;

		private Bitmap bmpSplash = null;
		private Bitmap bmpAnim = null;

		private Rectangle animPos = new Rectangle(0, 0, 0, 0);
		private Graphics g = null;

		private Rectangle splashRegion = new Rectangle(0, 0, 0, 0);
		private Rectangle splashSrc = new Rectangle(0, 0, 0, 0);
		private ImageAttributes attr = new ImageAttributes();
		private System.Threading.Timer splashTimer = null;

		private Rectangle redrawSrc = new Rectangle(0,0,0,0);

		private int curAnimCell = 0;
		private int numUpdates = 0;
		private int timerInterval_ms = 0;

		private System.ComponentModel.Container components = null;

		public SplashForm(int timerInterval)
		{
			timerInterval_ms = timerInterval;
			Assembly thisExe = Assembly.GetExecutingAssembly();

			// These names must match the embedded resource names exactly, including the namespace
			// prefix.
			System.IO.Stream file = thisExe.GetManifestResourceStream(
				"Utility.Business.Windows.SplashBackground.jpg");

			bmpSplash = new Bitmap(file, true);

			file = thisExe.GetManifestResourceStream(
				"Utility.Business.Windows.SplashMessage.bmp");

			bmpAnim = new Bitmap(file, true);	

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SplashForm));
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(456, 248);
			this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "SplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Backup all database in LAN";
			this.TransparencyKey = System.Drawing.Color.Lime;
			this.Load += new System.EventHandler(this.SplashForm_Load);

		}
		#endregion

		/// <summary>
		/// Timer ticks times interval, e.g. 40 ticks at 50 ms gives 2000.
		/// </summary>
		public int GetUpMilliseconds()
		{
			return this.numUpdates * this.timerInterval_ms;
		}


		#region Graphics overrides

		private void SplashForm_Load(object sender, System.EventArgs e)
		{
            // clear up the title string of forms
            this.Text = "";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Maximized;
            this.Menu = null;

			splashRegion.X = (Screen.PrimaryScreen.Bounds.Width - bmpSplash.Width) / 2;
			splashRegion.Y = (Screen.PrimaryScreen.Bounds.Height - bmpSplash.Height) / 2;
			
			splashRegion.Width	= bmpSplash.Width;
			splashRegion.Height	= bmpSplash.Height;
			
			splashSrc.X			= 0;
			splashSrc.Y			= 0;
			splashSrc.Width		= bmpSplash.Width;
			splashSrc.Height	= bmpSplash.Height;
			
			// The message starts just past the splash's right edge, outside the clip, so it slides
			// in from the right.
			animPos.X		= splashRegion.X + splashRegion.Width;
			animPos.Y		= splashRegion.Y;
			animPos.Width	= bmpAnim.Width  / kNumAnimationCells;
			animPos.Height	= bmpAnim.Height;

			redrawSrc.Width  = bmpAnim.Width  / kNumAnimationCells;
			redrawSrc.Height = bmpAnim.Height;

			// The colour of the message bitmap's top-left pixel is drawn as transparent.
			attr.SetColorKey(bmpAnim.GetPixel(0, 0), bmpAnim.GetPixel(0, 0));

			g = this.CreateGraphics();
			g.Clip = new Region(splashRegion);
			
			Draw(true, false);

			TimerCallback tcb		= new TimerCallback(this.Draw);
			splashTimer				= new System.Threading.Timer(tcb, null, timerInterval_ms, timerInterval_ms);
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			Draw(true, false);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// dont do anything.
		}

		#endregion

		/// <summary>
		/// Matches the EventHandler signature; it must run after SplashForm_Load, since splashTimer
		/// is null until then.
		/// </summary>
		public void KillMe(System.Object o, System.EventArgs e)
		{
			this.splashTimer.Dispose();
			this.Close();
		}

		protected void Draw(Object state)
		{
			this.numUpdates++;
			Draw(false, true);
		}

		/// <summary>
		/// Returns until Load creates g. An update repaints the splash patch under the old
		/// position, found by subtracting the splash origin, then moves 5 px left and draws the
		/// frame there. Example: splash at X=100, 400 wide, frame 80 wide: the message starts at
		/// 500 and wraps to 500, one bitmap height lower, once X drops below 20; past the bottom it
		/// returns to the top.
		/// </summary>
		protected void Draw(bool bFullImage, bool bUpdateAnim)
		{
			if(g == null)				return;
			lock(this)
			{
				if(bFullImage)
				{
					g.DrawImage(bmpSplash, splashRegion, splashSrc, GraphicsUnit.Pixel);
				}
				else if(bUpdateAnim)
				{
					redrawSrc.X = animPos.X  - splashRegion.X;
					redrawSrc.Y = animPos.Y  - splashRegion.Y;
					g.DrawImage(bmpSplash, animPos, redrawSrc, GraphicsUnit.Pixel);
				}

				if(bUpdateAnim)
				{
					curAnimCell++;

					if(curAnimCell >= kNumAnimationCells) curAnimCell = 0;

					animPos.X -= 5;
					if(animPos.X < splashRegion.X - bmpAnim.Width / kNumAnimationCells)
					{
						animPos.X = splashRegion.X + splashRegion.Width;
						animPos.Y += bmpAnim.Height;
					
						if(animPos.Y > splashRegion.Y + splashRegion.Height)
						{
							animPos.Y = splashRegion.Y;
						}
					}
				}

				g.DrawImage
					(
						bmpAnim,
						animPos, 
						curAnimCell * bmpAnim.Width / kNumAnimationCells,
						0, 
						bmpAnim.Width / kNumAnimationCells, 
						bmpAnim.Height,				
						GraphicsUnit.Pixel,
						attr
					);
			}
		}

		
	}
}
