/*
 * Shows a dialog for entering or editing one custom-made clothing order: sex, body type, material,
 * colour, top and pants styles, body measurements, finish and pickup times, and price. The int
 * constructor loads an existing CustomMadeClothes row into the text boxes, and the parameterless
 * one starts a blank order. OK inserts a new row when _ID is 0 and updates row _ID otherwise, then
 * closes the dialog with DialogResult.OK. After closing, the caller reads ID(), GetProductName()
 * and GetPrice(). Clicking a style box or a time box opens a picker dialog that fills that box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using BELVANIA.Data;
namespace BELVANIA.Forms.POS
{
	/// <summary>
	/// FrmCustomMadeClothe 的摘要描述。
	/// </summary>
	public class FrmCustomMadeClothe : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lSex;
		private System.Windows.Forms.TextBox tSex;
		private System.Windows.Forms.TextBox tBodyType;
		private System.Windows.Forms.Label lBodyType;
		private System.Windows.Forms.TextBox tMaterial;
		private System.Windows.Forms.Label lMaterial;
		private System.Windows.Forms.TextBox tColor;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.GroupBox gClothe;
		private System.Windows.Forms.GroupBox gPants;
		private System.Windows.Forms.TextBox tLowerHem;
		private System.Windows.Forms.Label lLowerHem;
		private System.Windows.Forms.TextBox tSleeveLength;
		private System.Windows.Forms.Label lSleeveLength;
		private System.Windows.Forms.TextBox tShoulder;
		private System.Windows.Forms.Label lShoulder;
		private System.Windows.Forms.TextBox tBackCircumference;
		private System.Windows.Forms.Label lBackCircumference;
		private System.Windows.Forms.TextBox tFrontCircumference;
		private System.Windows.Forms.Label lFrontCircumference;
		private System.Windows.Forms.TextBox tChestCircumference;
		private System.Windows.Forms.Label lChestCircumference;
		private System.Windows.Forms.TextBox tClotheLength;
		private System.Windows.Forms.Label lClotheLength;
		private System.Windows.Forms.TextBox tClotheStyle;
		private System.Windows.Forms.Label lClotheStyle;
		private System.Windows.Forms.TextBox tLegOpenging;
		private System.Windows.Forms.Label lLegOpenging;
		private System.Windows.Forms.TextBox tMidRange;
		private System.Windows.Forms.Label lMidRange;
		private System.Windows.Forms.TextBox tLegCircumference;
		private System.Windows.Forms.Label lLegCircumference;
		private System.Windows.Forms.TextBox tHipCircumference;
		private System.Windows.Forms.Label lHipCircumference;
		private System.Windows.Forms.TextBox tWaistCircumference;
		private System.Windows.Forms.Label lWaistCircumference;
		private System.Windows.Forms.TextBox tOutsideLength;
		private System.Windows.Forms.Label lOutsideLength;
		private System.Windows.Forms.TextBox tPantsStyle;
		private System.Windows.Forms.Label PantsStyle;
		private System.Windows.Forms.TextBox tFinishTime;
		private System.Windows.Forms.Label lFinishTime;
		private System.Windows.Forms.TextBox tPickupTime;
		private System.Windows.Forms.Label lPickupTime;
		private System.Windows.Forms.TextBox tPrice;
		private System.Windows.Forms.Label lPrice;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Key of the order row; 0 means not yet saved. The loading constructor sets it only when
		/// the row exists, and btnOK_Click sets it from the inserted row's identity, so it also
		/// decides whether OK inserts or updates.
		/// </summary>
		private int _ID=0;
		private System.ComponentModel.IContainer components = null;
		public FrmCustomMadeClothe()
		{
			//
			// Windows Form 設計工具支援的必要項
			//
			InitializeComponent();
			Language.Set(this);
		}
		/// <summary>
		/// Returns 0 until a row has been loaded or inserted.
		/// </summary>
		public int ID()
		{
			return _ID;
		}
		/// <summary>
		/// Joins five trimmed fields with single spaces and does not skip empty ones, so sex "A",
		/// colour "", material "B", styles "C" and "D" give "A  B C D" with a double space.
		/// </summary>
		public string GetProductName()
		{
			return string.Format("{0} {1} {2} {3} {4}",tSex.Text.Trim(),tColor.Text.Trim(),tMaterial.Text.Trim(),tClotheStyle.Text.Trim(),tPantsStyle.Text.Trim());
		}
		/// <summary>
		/// TryParse sets the output to 0 on failure, so empty or non-numeric text returns 0. For
		/// example, "12.5" gives 12.5 and "abc" gives 0. The parse uses the current culture's
		/// number format.
		/// </summary>
		public Decimal GetPrice()
		{
			Decimal ProductPrice;
			ProductPrice=0;
			Decimal.TryParse(tPrice.Text.Trim(),out ProductPrice);
			return ProductPrice;
		}
		/// <summary>
		/// Chains to this() so the controls exist before they are filled. With no connection or no
		/// matching row, the form stays a blank new order with _ID still 0.
		/// </summary>
		public FrmCustomMadeClothe(int ID):this()
		{
			 BELVANIA.Data.SqlServer dataBase=new BELVANIA.Data.SqlServer(App.ConsoleTerminal.ConnectionString);
			if (dataBase.IsConn())
			{
				dataBase.CmdText="select * from dbo.[CustomMadeClothes] where [CustomMadeClotheID]="+ID.ToString();
				DataTable dt=dataBase.GetTable();
				// Select() with no filter returns every row of the result, and only the first row
				// is read.
				DataRow[] Dr=dt.Select();
				if (Dr.Length>0)
				{
					_ID=ID;
					tSex.Text=string.Format("{0}",Dr[0]["Sex"]);
					tBodyType.Text=string.Format("{0}",Dr[0]["BodyType"]);
					tMaterial.Text=string.Format("{0}",Dr[0]["Material"]);
					tColor.Text=string.Format("{0}",Dr[0]["Color"]);
			        tClotheStyle.Text=string.Format("{0}",Dr[0]["ClotheStyle"]);
					tClotheLength.Text=string.Format("{0}",Dr[0]["ClotheLength"]);
					tChestCircumference.Text=string.Format("{0}",Dr[0]["ChestCircumference"]);
					tFrontCircumference.Text=string.Format("{0}",Dr[0]["FrontCircumference"]);
					tBackCircumference.Text=string.Format("{0}",Dr[0]["BackCircumference"]);
					tShoulder.Text=string.Format("{0}",Dr[0]["Shoulder"]);
					tSleeveLength.Text=string.Format("{0}",Dr[0]["SleeveLength"]);
					tLowerHem.Text=string.Format("{0}",Dr[0]["LowerHem"]);
					tPantsStyle.Text=string.Format("{0}",Dr[0]["PantsStyle"]);
					tOutsideLength.Text=string.Format("{0}",Dr[0]["OutsideLength"]);
					tWaistCircumference.Text=string.Format("{0}",Dr[0]["WaistCircumference"]);
					tHipCircumference.Text=string.Format("{0}",Dr[0]["HipCircumference"]);
					tLegCircumference.Text=string.Format("{0}",Dr[0]["LegCircumference"]);
					tMidRange.Text=string.Format("{0}",Dr[0]["MidRange"]);
					tLegOpenging.Text=string.Format("{0}",Dr[0]["LegOpenging"]);
					// The price is read as a double and shown in its default string form, which
					// GetPrice parses back on save.
					tPrice.Text=string.Format("{0}",Convert.ToDouble(Dr[0]["Price"]));
					// A null or unparseable time throws and is swallowed, leaving the box empty. A
					// time ten or more years before now is also left blank: 1900-01-01 fails the
					// check, while any time within the past ten years is shown.
					try
					{
						DateTime Time=Convert.ToDateTime( Dr[0]["FinishTime"]);
						if (Time>DateTime.Now.AddYears(-10))
						{
							tFinishTime.Text=Time.ToString("yyyy-MM-dd HH:mm");
						}
					}
					catch{}
					try
					{
						DateTime Time=Convert.ToDateTime( Dr[0]["PickupTime"]);
                        if (Time>DateTime.Now.AddYears(-10))
                        {
                            tPickupTime.Text=Time.ToString("yyyy-MM-dd HH:mm");
                        }
					}
					catch{}
					// The button caption switches to the edit label only when a row was loaded, so
					// it also shows which mode OK will run in.
					btnOK.Text="修改";
				}
			}
			// Runs whether or not the connection opened.
			dataBase.Dispose();
		}

		private void FrmCustomMadeClothe_Load(object sender, System.EventArgs e)
		{
		
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			 this.DialogResult=DialogResult.Cancel;
		}

		/// <summary>
		/// Saving requires a parsed price above 0. A price of 0, a negative price or non-numeric
		/// text shows the amount prompt and nothing is written.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (GetPrice()>0)
			{
				BELVANIA.Data.SqlServer dataBase=new BELVANIA.Data.SqlServer(App.ConsoleTerminal.ConnectionString);
				if (dataBase.IsConn())
				{
					bool Sucess=false;
					if (_ID==0)
					{
						// The trailing select @@IDENTITY makes the batch return the new row's key,
						// which GetValue reads below.
						dataBase.CmdText="Insert Into dbo.[CustomMadeClothes] ([Sex],[ClotheStyle],[ClotheLength],[ChestCircumference],[FrontCircumference],[BackCircumference],[Shoulder],[SleeveLength],[LowerHem],[PantsStyle],[OutsideLength],[WaistCircumference],[HipCircumference],[LegCircumference],[MidRange],[LegOpenging],[Color],[BodyType],[Material],[Price],[FinishTime],[PickupTime]) values(@Sex,@ClotheStyle,@ClotheLength,@ChestCircumference,@FrontCircumference,@BackCircumference,@Shoulder,@SleeveLength,@LowerHem,@PantsStyle,@OutsideLength,@WaistCircumference,@HipCircumference,@LegCircumference,@MidRange,@LegOpenging,@Color,@BodyType,@Material,@Price,@FinishTime,@PickupTime);select @@IDENTITY;";
					}
					else
					{
						// Every edit also sets FlagSyncToServer to 0, while the insert leaves that
						// column to its default.
						dataBase.CmdText="Update dbo.[CustomMadeClothes] set  [FlagSyncToServer]=0 ,[Sex]=@Sex,[ClotheStyle]=@ClotheStyle,[ClotheLength]=@ClotheLength,[ChestCircumference]=@ChestCircumference,[FrontCircumference]=@FrontCircumference,[BackCircumference]=@BackCircumference,[Shoulder]=@Shoulder,[SleeveLength]=@SleeveLength,[LowerHem]=@LowerHem,[PantsStyle]=@PantsStyle,[OutsideLength]=@OutsideLength,[WaistCircumference]=@WaistCircumference,[HipCircumference]=@HipCircumference,[LegCircumference]=@LegCircumference,[MidRange]=@MidRange,[LegOpenging]=@LegOpenging,[Color]=@Color,[BodyType]=@BodyType,[Material]=@Material,[Price]=@Price,[FinishTime]=@FinishTime,[PickupTime]=@PickupTime where CustomMadeClotheID="+_ID.ToString();
					}
					// Both statements use the same parameter names, so one binding block serves
					// either mode. Every value, including price and times, is sent as NVarChar
					// text with length 10 for sex and 64 for the rest, and conversion is left to
					// SQL Server.
					dataBase.Param("@Sex",tSex.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,10);
					dataBase.Param("@ClotheStyle",tClotheStyle.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@ClotheLength",tClotheLength.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@ChestCircumference",tChestCircumference.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@FrontCircumference",tFrontCircumference.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@BackCircumference",tBackCircumference.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@Shoulder",tShoulder.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@SleeveLength",tSleeveLength.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@LowerHem",tLowerHem.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@PantsStyle",tPantsStyle.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@OutsideLength",tOutsideLength.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@WaistCircumference",tWaistCircumference.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@HipCircumference",tHipCircumference.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@LegCircumference",tLegCircumference.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@MidRange",tMidRange.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@LegOpenging",tLegOpenging.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@Color",tColor.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@BodyType",tBodyType.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@Material",tMaterial.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@Price",tPrice.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					// An empty time box is sent as an empty string, not as NULL.
					dataBase.Param("@FinishTime",tFinishTime.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					dataBase.Param("@PickupTime",tPickupTime.Text.Trim(),BELVANIA.Data.SqlServer.DbType.NVarChar,64);
					if (_ID==0)
					{
						// An empty result means no key came back and Sucess stays false. Otherwise
						// the text is parsed and a positive key counts as success.
						string val=dataBase.GetValue();
						if (val.Length>0)
						{
							_ID=Convert.ToInt32(val);
							Sucess=_ID>0;
						}
					}
					else
					{
						// Execute returns the affected row count, so an update of a row that no
						// longer exists gives 0 and is reported as a failure.
						int val=dataBase.Execute();
						Sucess=val>0;
					}
					dataBase.Dispose();
					// OK closes the modal dialog for the caller. On failure the error is shown and
					// the form stays open with its input kept.
					if (Sucess)
					{
						this.DialogResult=DialogResult.OK;
					}
					else
					{
						App.POSError(dataBase.Error);
					}

				}
				dataBase.Dispose();
			}
			else
			{
				App.POSInfo("请输入金额!");
			}
		}
		/// <summary>
		/// Shared by the six picker boxes, whose Tag is a type number from 1 to 6 (sex, body type,
		/// material, colour, clothing style, pants style). Controls without a Tag do nothing. Type
		/// 1 opens the picker with deletion disabled. The box's current text is passed in and
		/// replaced only when the picker returns OK.
		/// </summary>
		private void t_Click(object sender, System.EventArgs e)
		{
			Control T=(Control)sender;
			if (T.Tag!=null)
			{
				int Type=Convert.ToInt32(T.Tag);
				bool allowDel=true;
				if (Type==1)
					allowDel=false;
				FrmCustomMadeClotheParam frmCustomMadeClotheParam=new FrmCustomMadeClotheParam(Type,allowDel, T.Text);
				if (frmCustomMadeClotheParam.ShowDialog()==DialogResult.OK)
				{
					T.Text=frmCustomMadeClotheParam.ParemName;
				}
			}
		}

		/// <summary>
		/// Writes the picked finish time in the same "yyyy-MM-dd HH:mm" form the loader uses, so
		/// saved and reloaded values look alike. Cancel leaves the box unchanged.
		/// </summary>
		private void jy(object sender, System.EventArgs e)
		{
			frmPhoneReservationDateTime fmr=new frmPhoneReservationDateTime();
			fmr.TitleText=Language.Get("Washing.SelectFinsihTime","请选择交衣时间");
			if (fmr.ShowDialog()==DialogResult.OK)
			{
				tFinishTime.Text=fmr.OrderTime.ToString("yyyy-MM-dd HH:mm");
			}
			fmr.Dispose();

		}
		/// <summary>
		/// Same as jy but fills the pickup time box, with its own localised title.
		/// </summary>
		private void qy(object sender, System.EventArgs e)
		{
			frmPhoneReservationDateTime fmr=new frmPhoneReservationDateTime();
			fmr.TitleText=Language.Get("Washing.SelectPickupTime","请选择取衣时间");
			if (fmr.ShowDialog()==DialogResult.OK)
			{
				tPickupTime.Text=fmr.OrderTime.ToString("yyyy-MM-dd HH:mm");
			}
			fmr.Dispose();
		}

		#region 清理所有使用中的資源
		/// <summary>
		/// Releases the designer container's components before the base form disposes its controls.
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
		#endregion

		#region Windows Form 設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lSex = new System.Windows.Forms.Label();
			this.tSex = new System.Windows.Forms.TextBox();
			this.tBodyType = new System.Windows.Forms.TextBox();
			this.lBodyType = new System.Windows.Forms.Label();
			this.tMaterial = new System.Windows.Forms.TextBox();
			this.lMaterial = new System.Windows.Forms.Label();
			this.tColor = new System.Windows.Forms.TextBox();
			this.lblColor = new System.Windows.Forms.Label();
			this.gClothe = new System.Windows.Forms.GroupBox();
			this.tLowerHem = new System.Windows.Forms.TextBox();
			this.lLowerHem = new System.Windows.Forms.Label();
			this.tSleeveLength = new System.Windows.Forms.TextBox();
			this.lSleeveLength = new System.Windows.Forms.Label();
			this.tShoulder = new System.Windows.Forms.TextBox();
			this.lShoulder = new System.Windows.Forms.Label();
			this.tBackCircumference = new System.Windows.Forms.TextBox();
			this.lBackCircumference = new System.Windows.Forms.Label();
			this.tFrontCircumference = new System.Windows.Forms.TextBox();
			this.lFrontCircumference = new System.Windows.Forms.Label();
			this.tChestCircumference = new System.Windows.Forms.TextBox();
			this.lChestCircumference = new System.Windows.Forms.Label();
			this.tClotheLength = new System.Windows.Forms.TextBox();
			this.lClotheLength = new System.Windows.Forms.Label();
			this.tClotheStyle = new System.Windows.Forms.TextBox();
			this.lClotheStyle = new System.Windows.Forms.Label();
			this.gPants = new System.Windows.Forms.GroupBox();
			this.tLegOpenging = new System.Windows.Forms.TextBox();
			this.lLegOpenging = new System.Windows.Forms.Label();
			this.tMidRange = new System.Windows.Forms.TextBox();
			this.lMidRange = new System.Windows.Forms.Label();
			this.tLegCircumference = new System.Windows.Forms.TextBox();
			this.lLegCircumference = new System.Windows.Forms.Label();
			this.tHipCircumference = new System.Windows.Forms.TextBox();
			this.lHipCircumference = new System.Windows.Forms.Label();
			this.tWaistCircumference = new System.Windows.Forms.TextBox();
			this.lWaistCircumference = new System.Windows.Forms.Label();
			this.tOutsideLength = new System.Windows.Forms.TextBox();
			this.lOutsideLength = new System.Windows.Forms.Label();
			this.tPantsStyle = new System.Windows.Forms.TextBox();
			this.PantsStyle = new System.Windows.Forms.Label();
			this.tFinishTime = new System.Windows.Forms.TextBox();
			this.lFinishTime = new System.Windows.Forms.Label();
			this.tPickupTime = new System.Windows.Forms.TextBox();
			this.lPickupTime = new System.Windows.Forms.Label();
			this.tPrice = new System.Windows.Forms.TextBox();
			this.lPrice = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gClothe.SuspendLayout();
			this.gPants.SuspendLayout();
			this.SuspendLayout();
			// 
			// lSex
			// 
			this.lSex.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lSex.Location = new System.Drawing.Point(18, 29);
			this.lSex.Name = "lSex";
			this.lSex.Size = new System.Drawing.Size(90, 31);
			this.lSex.TabIndex = 0;
			this.lSex.Text = " 性别:";
			this.lSex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tSex
			// 
			this.tSex.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tSex.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tSex.Location = new System.Drawing.Point(114, 29);
			this.tSex.Name = "tSex";
			this.tSex.Size = new System.Drawing.Size(72, 31);
			this.tSex.TabIndex = 6;
			this.tSex.Tag = "1";
			this.tSex.Click += new System.EventHandler(this.t_Click);
			// 
			// tBodyType
			// 
			this.tBodyType.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tBodyType.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tBodyType.Location = new System.Drawing.Point(288, 29);
			this.tBodyType.Name = "tBodyType";
			this.tBodyType.Size = new System.Drawing.Size(172, 31);
			this.tBodyType.TabIndex = 8;
			this.tBodyType.Tag = "2";
			this.tBodyType.Click += new System.EventHandler(this.t_Click);
			// 
			// lBodyType
			// 
			this.lBodyType.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lBodyType.Location = new System.Drawing.Point(192, 29);
			this.lBodyType.Name = "lBodyType";
			this.lBodyType.Size = new System.Drawing.Size(90, 31);
			this.lBodyType.TabIndex = 7;
			this.lBodyType.Text = "体型:";
			this.lBodyType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tMaterial
			// 
			this.tMaterial.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tMaterial.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tMaterial.Location = new System.Drawing.Point(571, 29);
			this.tMaterial.Name = "tMaterial";
			this.tMaterial.Size = new System.Drawing.Size(172, 31);
			this.tMaterial.TabIndex = 10;
			this.tMaterial.Tag = "3";
			this.tMaterial.Click += new System.EventHandler(this.t_Click);
			// 
			// lMaterial
			// 
			this.lMaterial.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lMaterial.Location = new System.Drawing.Point(475, 29);
			this.lMaterial.Name = "lMaterial";
			this.lMaterial.Size = new System.Drawing.Size(90, 31);
			this.lMaterial.TabIndex = 9;
			this.lMaterial.Text = "布料:";
			this.lMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tColor
			// 
			this.tColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tColor.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tColor.Location = new System.Drawing.Point(845, 29);
			this.tColor.Name = "tColor";
			this.tColor.Size = new System.Drawing.Size(122, 31);
			this.tColor.TabIndex = 12;
			this.tColor.Tag = "4";
			this.tColor.Click += new System.EventHandler(this.t_Click);
			// 
			// lblColor
			// 
			this.lblColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblColor.Location = new System.Drawing.Point(749, 29);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(94, 31);
			this.lblColor.TabIndex = 11;
			this.lblColor.Text = "颜色:";
			this.lblColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gClothe
			// 
			this.gClothe.Controls.Add(this.tLowerHem);
			this.gClothe.Controls.Add(this.lLowerHem);
			this.gClothe.Controls.Add(this.tSleeveLength);
			this.gClothe.Controls.Add(this.lSleeveLength);
			this.gClothe.Controls.Add(this.tShoulder);
			this.gClothe.Controls.Add(this.lShoulder);
			this.gClothe.Controls.Add(this.tBackCircumference);
			this.gClothe.Controls.Add(this.lBackCircumference);
			this.gClothe.Controls.Add(this.tFrontCircumference);
			this.gClothe.Controls.Add(this.lFrontCircumference);
			this.gClothe.Controls.Add(this.tChestCircumference);
			this.gClothe.Controls.Add(this.lChestCircumference);
			this.gClothe.Controls.Add(this.tClotheLength);
			this.gClothe.Controls.Add(this.lClotheLength);
			this.gClothe.Controls.Add(this.tClotheStyle);
			this.gClothe.Controls.Add(this.lClotheStyle);
			this.gClothe.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gClothe.Location = new System.Drawing.Point(49, 88);
			this.gClothe.Name = "gClothe";
			this.gClothe.Size = new System.Drawing.Size(446, 421);
			this.gClothe.TabIndex = 13;
			this.gClothe.TabStop = false;
			this.gClothe.Text = "衣服";
			// 
			// tLowerHem
			// 
			this.tLowerHem.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tLowerHem.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tLowerHem.Location = new System.Drawing.Point(114, 369);
			this.tLowerHem.Name = "tLowerHem";
			this.tLowerHem.Size = new System.Drawing.Size(297, 31);
			this.tLowerHem.TabIndex = 24;
			// 
			// lLowerHem
			// 
			this.lLowerHem.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lLowerHem.Location = new System.Drawing.Point(18, 369);
			this.lLowerHem.Name = "lLowerHem";
			this.lLowerHem.Size = new System.Drawing.Size(90, 31);
			this.lLowerHem.TabIndex = 23;
			this.lLowerHem.Text = "下摆:";
			this.lLowerHem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tSleeveLength
			// 
			this.tSleeveLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tSleeveLength.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tSleeveLength.Location = new System.Drawing.Point(114, 323);
			this.tSleeveLength.Name = "tSleeveLength";
			this.tSleeveLength.Size = new System.Drawing.Size(297, 31);
			this.tSleeveLength.TabIndex = 22;
			// 
			// lSleeveLength
			// 
			this.lSleeveLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lSleeveLength.Location = new System.Drawing.Point(18, 323);
			this.lSleeveLength.Name = "lSleeveLength";
			this.lSleeveLength.Size = new System.Drawing.Size(90, 31);
			this.lSleeveLength.TabIndex = 21;
			this.lSleeveLength.Text = "袖长:";
			this.lSleeveLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tShoulder
			// 
			this.tShoulder.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tShoulder.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tShoulder.Location = new System.Drawing.Point(114, 277);
			this.tShoulder.Name = "tShoulder";
			this.tShoulder.Size = new System.Drawing.Size(297, 31);
			this.tShoulder.TabIndex = 20;
			// 
			// lShoulder
			// 
			this.lShoulder.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lShoulder.Location = new System.Drawing.Point(18, 277);
			this.lShoulder.Name = "lShoulder";
			this.lShoulder.Size = new System.Drawing.Size(90, 31);
			this.lShoulder.TabIndex = 19;
			this.lShoulder.Text = "肩膀:";
			this.lShoulder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tBackCircumference
			// 
			this.tBackCircumference.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tBackCircumference.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tBackCircumference.Location = new System.Drawing.Point(114, 230);
			this.tBackCircumference.Name = "tBackCircumference";
			this.tBackCircumference.Size = new System.Drawing.Size(297, 31);
			this.tBackCircumference.TabIndex = 18;
			// 
			// lBackCircumference
			// 
			this.lBackCircumference.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lBackCircumference.Location = new System.Drawing.Point(18, 230);
			this.lBackCircumference.Name = "lBackCircumference";
			this.lBackCircumference.Size = new System.Drawing.Size(90, 31);
			this.lBackCircumference.TabIndex = 17;
			this.lBackCircumference.Text = "后背:";
			this.lBackCircumference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tFrontCircumference
			// 
			this.tFrontCircumference.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tFrontCircumference.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tFrontCircumference.Location = new System.Drawing.Point(114, 184);
			this.tFrontCircumference.Name = "tFrontCircumference";
			this.tFrontCircumference.Size = new System.Drawing.Size(297, 31);
			this.tFrontCircumference.TabIndex = 16;
			// 
			// lFrontCircumference
			// 
			this.lFrontCircumference.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lFrontCircumference.Location = new System.Drawing.Point(18, 184);
			this.lFrontCircumference.Name = "lFrontCircumference";
			this.lFrontCircumference.Size = new System.Drawing.Size(90, 31);
			this.lFrontCircumference.TabIndex = 15;
			this.lFrontCircumference.Text = "前胸:";
			this.lFrontCircumference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tChestCircumference
			// 
			this.tChestCircumference.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tChestCircumference.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tChestCircumference.Location = new System.Drawing.Point(114, 137);
			this.tChestCircumference.Name = "tChestCircumference";
			this.tChestCircumference.Size = new System.Drawing.Size(297, 31);
			this.tChestCircumference.TabIndex = 14;
			// 
			// lChestCircumference
			// 
			this.lChestCircumference.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lChestCircumference.Location = new System.Drawing.Point(18, 137);
			this.lChestCircumference.Name = "lChestCircumference";
			this.lChestCircumference.Size = new System.Drawing.Size(90, 31);
			this.lChestCircumference.TabIndex = 13;
			this.lChestCircumference.Text = "胸围:";
			this.lChestCircumference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tClotheLength
			// 
			this.tClotheLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tClotheLength.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tClotheLength.Location = new System.Drawing.Point(114, 90);
			this.tClotheLength.Name = "tClotheLength";
			this.tClotheLength.Size = new System.Drawing.Size(297, 31);
			this.tClotheLength.TabIndex = 12;
			// 
			// lClotheLength
			// 
			this.lClotheLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lClotheLength.Location = new System.Drawing.Point(18, 90);
			this.lClotheLength.Name = "lClotheLength";
			this.lClotheLength.Size = new System.Drawing.Size(90, 31);
			this.lClotheLength.TabIndex = 11;
			this.lClotheLength.Text = "衣长:";
			this.lClotheLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tClotheStyle
			// 
			this.tClotheStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tClotheStyle.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tClotheStyle.Location = new System.Drawing.Point(114, 38);
			this.tClotheStyle.Name = "tClotheStyle";
			this.tClotheStyle.Size = new System.Drawing.Size(297, 31);
			this.tClotheStyle.TabIndex = 10;
			this.tClotheStyle.Tag = "5";
			this.tClotheStyle.Click += new System.EventHandler(this.t_Click);
			// 
			// lClotheStyle
			// 
			this.lClotheStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lClotheStyle.Location = new System.Drawing.Point(18, 38);
			this.lClotheStyle.Name = "lClotheStyle";
			this.lClotheStyle.Size = new System.Drawing.Size(90, 31);
			this.lClotheStyle.TabIndex = 9;
			this.lClotheStyle.Text = "款式:";
			this.lClotheStyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gPants
			// 
			this.gPants.Controls.Add(this.tLegOpenging);
			this.gPants.Controls.Add(this.lLegOpenging);
			this.gPants.Controls.Add(this.tMidRange);
			this.gPants.Controls.Add(this.lMidRange);
			this.gPants.Controls.Add(this.tLegCircumference);
			this.gPants.Controls.Add(this.lLegCircumference);
			this.gPants.Controls.Add(this.tHipCircumference);
			this.gPants.Controls.Add(this.lHipCircumference);
			this.gPants.Controls.Add(this.tWaistCircumference);
			this.gPants.Controls.Add(this.lWaistCircumference);
			this.gPants.Controls.Add(this.tOutsideLength);
			this.gPants.Controls.Add(this.lOutsideLength);
			this.gPants.Controls.Add(this.tPantsStyle);
			this.gPants.Controls.Add(this.PantsStyle);
			this.gPants.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gPants.Location = new System.Drawing.Point(521, 88);
			this.gPants.Name = "gPants";
			this.gPants.Size = new System.Drawing.Size(446, 421);
			this.gPants.TabIndex = 14;
			this.gPants.TabStop = false;
			this.gPants.Text = "裤子";
			// 
			// tLegOpenging
			// 
			this.tLegOpenging.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tLegOpenging.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tLegOpenging.Location = new System.Drawing.Point(123, 323);
			this.tLegOpenging.Name = "tLegOpenging";
			this.tLegOpenging.Size = new System.Drawing.Size(297, 31);
			this.tLegOpenging.TabIndex = 38;
			// 
			// lLegOpenging
			// 
			this.lLegOpenging.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lLegOpenging.Location = new System.Drawing.Point(27, 323);
			this.lLegOpenging.Name = "lLegOpenging";
			this.lLegOpenging.Size = new System.Drawing.Size(90, 31);
			this.lLegOpenging.TabIndex = 37;
			this.lLegOpenging.Text = "裤口:";
			this.lLegOpenging.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tMidRange
			// 
			this.tMidRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tMidRange.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tMidRange.Location = new System.Drawing.Point(123, 275);
			this.tMidRange.Name = "tMidRange";
			this.tMidRange.Size = new System.Drawing.Size(297, 31);
			this.tMidRange.TabIndex = 36;
			// 
			// lMidRange
			// 
			this.lMidRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lMidRange.Location = new System.Drawing.Point(27, 275);
			this.lMidRange.Name = "lMidRange";
			this.lMidRange.Size = new System.Drawing.Size(90, 31);
			this.lMidRange.TabIndex = 35;
			this.lMidRange.Text = "中档:";
			this.lMidRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tLegCircumference
			// 
			this.tLegCircumference.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tLegCircumference.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tLegCircumference.Location = new System.Drawing.Point(123, 228);
			this.tLegCircumference.Name = "tLegCircumference";
			this.tLegCircumference.Size = new System.Drawing.Size(297, 31);
			this.tLegCircumference.TabIndex = 34;
			// 
			// lLegCircumference
			// 
			this.lLegCircumference.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lLegCircumference.Location = new System.Drawing.Point(27, 228);
			this.lLegCircumference.Name = "lLegCircumference";
			this.lLegCircumference.Size = new System.Drawing.Size(90, 31);
			this.lLegCircumference.TabIndex = 33;
			this.lLegCircumference.Text = "腿围:";
			this.lLegCircumference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tHipCircumference
			// 
			this.tHipCircumference.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tHipCircumference.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tHipCircumference.Location = new System.Drawing.Point(123, 182);
			this.tHipCircumference.Name = "tHipCircumference";
			this.tHipCircumference.Size = new System.Drawing.Size(297, 31);
			this.tHipCircumference.TabIndex = 32;
			// 
			// lHipCircumference
			// 
			this.lHipCircumference.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lHipCircumference.Location = new System.Drawing.Point(27, 182);
			this.lHipCircumference.Name = "lHipCircumference";
			this.lHipCircumference.Size = new System.Drawing.Size(90, 31);
			this.lHipCircumference.TabIndex = 31;
			this.lHipCircumference.Text = "臀围:";
			this.lHipCircumference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tWaistCircumference
			// 
			this.tWaistCircumference.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tWaistCircumference.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tWaistCircumference.Location = new System.Drawing.Point(123, 135);
			this.tWaistCircumference.Name = "tWaistCircumference";
			this.tWaistCircumference.Size = new System.Drawing.Size(297, 31);
			this.tWaistCircumference.TabIndex = 30;
			// 
			// lWaistCircumference
			// 
			this.lWaistCircumference.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lWaistCircumference.Location = new System.Drawing.Point(27, 135);
			this.lWaistCircumference.Name = "lWaistCircumference";
			this.lWaistCircumference.Size = new System.Drawing.Size(90, 31);
			this.lWaistCircumference.TabIndex = 29;
			this.lWaistCircumference.Text = "腰围:";
			this.lWaistCircumference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tOutsideLength
			// 
			this.tOutsideLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tOutsideLength.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tOutsideLength.Location = new System.Drawing.Point(123, 88);
			this.tOutsideLength.Name = "tOutsideLength";
			this.tOutsideLength.Size = new System.Drawing.Size(297, 31);
			this.tOutsideLength.TabIndex = 28;
			// 
			// lOutsideLength
			// 
			this.lOutsideLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lOutsideLength.Location = new System.Drawing.Point(27, 88);
			this.lOutsideLength.Name = "lOutsideLength";
			this.lOutsideLength.Size = new System.Drawing.Size(90, 31);
			this.lOutsideLength.TabIndex = 27;
			this.lOutsideLength.Text = "裤长:";
			this.lOutsideLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tPantsStyle
			// 
			this.tPantsStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tPantsStyle.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tPantsStyle.Location = new System.Drawing.Point(123, 36);
			this.tPantsStyle.Name = "tPantsStyle";
			this.tPantsStyle.Size = new System.Drawing.Size(297, 31);
			this.tPantsStyle.TabIndex = 26;
			this.tPantsStyle.Tag = "6";
			this.tPantsStyle.Click += new System.EventHandler(this.t_Click);
			// 
			// PantsStyle
			// 
			this.PantsStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PantsStyle.Location = new System.Drawing.Point(27, 36);
			this.PantsStyle.Name = "PantsStyle";
			this.PantsStyle.Size = new System.Drawing.Size(90, 31);
			this.PantsStyle.TabIndex = 25;
			this.PantsStyle.Text = "款式:";
			this.PantsStyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tFinishTime
			// 
			this.tFinishTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tFinishTime.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tFinishTime.Location = new System.Drawing.Point(192, 522);
			this.tFinishTime.Name = "tFinishTime";
			this.tFinishTime.Size = new System.Drawing.Size(262, 31);
			this.tFinishTime.TabIndex = 26;
			this.tFinishTime.Click += new System.EventHandler(this.jy);
			// 
			// lFinishTime
			// 
			this.lFinishTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lFinishTime.Location = new System.Drawing.Point(52, 521);
			this.lFinishTime.Name = "lFinishTime";
			this.lFinishTime.Size = new System.Drawing.Size(134, 31);
			this.lFinishTime.TabIndex = 25;
			this.lFinishTime.Text = "交衣时间:";
			this.lFinishTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tPickupTime
			// 
			this.tPickupTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tPickupTime.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.tPickupTime.Location = new System.Drawing.Point(658, 521);
			this.tPickupTime.Name = "tPickupTime";
			this.tPickupTime.Size = new System.Drawing.Size(283, 31);
			this.tPickupTime.TabIndex = 28;
			this.tPickupTime.Click += new System.EventHandler(this.qy);
			// 
			// lPickupTime
			// 
			this.lPickupTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lPickupTime.Location = new System.Drawing.Point(524, 520);
			this.lPickupTime.Name = "lPickupTime";
			this.lPickupTime.Size = new System.Drawing.Size(134, 31);
			this.lPickupTime.TabIndex = 27;
			this.lPickupTime.Text = "取衣时间:";
			this.lPickupTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tPrice
			// 
			this.tPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tPrice.ForeColor = System.Drawing.Color.Crimson;
			this.tPrice.Location = new System.Drawing.Point(473, 571);
			this.tPrice.Name = "tPrice";
			this.tPrice.Size = new System.Drawing.Size(177, 44);
			this.tPrice.TabIndex = 200;
			this.tPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lPrice
			// 
			this.lPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lPrice.Location = new System.Drawing.Point(331, 571);
			this.lPrice.Name = "lPrice";
			this.lPrice.Size = new System.Drawing.Size(140, 43);
			this.lPrice.TabIndex = 29;
			this.lPrice.Text = "金额:";
			this.lPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnOK
			// 
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOK.Location = new System.Drawing.Point(320, 636);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(150, 59);
			this.btnOK.TabIndex = 31;
			this.btnOK.Text = "确定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(539, 636);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(150, 59);
			this.btnCancel.TabIndex = 32;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// FrmCustomMadeClothe
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1004, 721);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tPrice);
			this.Controls.Add(this.lPrice);
			this.Controls.Add(this.tPickupTime);
			this.Controls.Add(this.lPickupTime);
			this.Controls.Add(this.tFinishTime);
			this.Controls.Add(this.lFinishTime);
			this.Controls.Add(this.gPants);
			this.Controls.Add(this.gClothe);
			this.Controls.Add(this.tColor);
			this.Controls.Add(this.lblColor);
			this.Controls.Add(this.tMaterial);
			this.Controls.Add(this.lMaterial);
			this.Controls.Add(this.tBodyType);
			this.Controls.Add(this.lBodyType);
			this.Controls.Add(this.tSex);
			this.Controls.Add(this.lSex);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmCustomMadeClothe";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "衣服定做";
			this.Load += new System.EventHandler(this.FrmCustomMadeClothe_Load);
			this.gClothe.ResumeLayout(false);
			this.gClothe.PerformLayout();
			this.gPants.ResumeLayout(false);
			this.gPants.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
