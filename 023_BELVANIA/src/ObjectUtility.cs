/*
 * Builds the IntelliButton controls that stand for tables, chairs, walls and other fixtures on a
 * floor-plan panel, and tracks which TableID values from dbo.[Table] are already placed. A saved
 * object string is first parsed by GetObjectAttributes into instance fields. CreateObject then
 * turns those fields into a button: it fixes the location, applies shared styling and a unique
 * name, and sets size, label and image by tag. New table-like objects claim a free TableID through
 * SetObjectUniqueID, which inserts a table row when none is free. Floor size, object size and
 * design ratios are static and shared by every instance, while the table list is loaded per
 * instance in the constructor.
 */
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace BELVANIA
{
	public class ObjectUtility
	{
		#region Enum

		/// <summary>
		/// Values start at 1 and count up in declaration order, so Chair is 1 and Direction is 22.
		/// Object tags are compared as strings elsewhere, and some tags used, such as "PartitionH"
		/// and "WallV", have no member here.
		/// </summary>
		public enum EnumObjectType : byte
		{
			Chair = 1,
			DinningR2,
			DinningH2,
			DinningV2,
			DinningR4,
			DinningH4,
			DinningV4,
			DinningR6,
			DinningH6,
			DinningV6,
			Partition,
			Door,
			Wall,
			Staircase,
            FlowerPot,
            LCD,
            Sofa,
            Reserve,
            WaitList,
            Delivery,
            Waiter,
            Direction
		}

		/// <summary>
		/// GetObjectAttributes casts the stored angle byte straight to this enum, so 0 to 3 map in
		/// order to Zero through TwoHunderdSeventy.
		/// </summary>
		public enum EnumObjectAngle : byte
		{
			Zero,
            Ninty,
            OneHundredEighty,
            TwoHunderdSeventy
		}

		#endregion Enum

        /// <summary>
        /// Reassigned on every CreateObject call; it holds the button being built and is passed by
        /// ref through the helper methods.
        /// </summary>
        private IntelliButton btnNew;
        private static int UniqueID = 0;
        private int objID = 0;
        /// <summary>
        /// Width and height read from a saved object by GetObjectAttributes; every reload branch of
        /// SetObjectIndividualProperties reads it, so it must be set before a reload.
        /// </summary>
        private double[] objSize1=null;
        private double positionX = 0;
        private double positionY = 0;
        private static double[] objSize=null;
        /// <summary>
        /// Static, so one floor size is shared by every instance; the setters reject 0 and
        /// CalculateDesignRatio divides by these values.
        /// </summary>
        private static double formWidth = 10, formHeight = 10;
        /// <summary>
        /// Stay 0 until CalculateDesignRatio runs; the chair reload branch multiplies by them, so a
        /// chair reloaded before that call gets a 0 by 0 size.
        /// </summary>
        private static float designWidthRatio = 0, designHeightRatio = 0;
        private static double objWidth = 0, objHeight = 0;
        /// <summary>
        /// Holds the last image chosen; a tag that matches no branch in
        /// SetObjectIndividualProperties leaves the previous image in place.
        /// </summary>
        private Image img;
        /// <summary>
        /// Set from the saved attributes and used as the tag when CreateObject gets an empty type.
        /// </summary>
        private string objName = string.Empty;
        /// <summary>
        /// Label for the next button, taken from the table name that GetObjectAttributes looks up.
        /// </summary>
        private string objText = string.Empty;
        private EnumObjectAngle objAngle = EnumObjectAngle.Zero;
        /// <summary>
        /// SetLocationOfObject treats the position as panel-relative only when this is exactly
        /// "reload".
        /// </summary>
        private string attributeType = string.Empty;
        /// <summary>
        /// One generator per instance, used by SetName to build random name suffixes.
        /// </summary>
        private Random ran = new Random();
        /// <summary>
        /// Computed by SetLocationOfObject and read by SetObjectCommonProperties, so the location
        /// must be set first in each build.
        /// </summary>
        private Point point = default(Point);

		#region Public Members
		public static double ScreenWidth = 1024;
        public static double ScreenHeight = 748;
		/// <summary>
		/// Filled by initTables with every row of dbo.[Table], enabled or not; SetObjectUniqueID
		/// walks it in row order.
		/// </summary>
		public DataTable Tables = new DataTable();
		#endregion Public Members

		#region Public Get and Set

		/// <summary>
		/// Negative values are ignored and the old ID is kept.
		/// </summary>
		public int ObjectID
		{
			get
			{
				return objID;
			}
			set
			{
				if (value >= 0) {
					objID = value;
				}
			}
		}

		/// <summary>
		/// Null or empty names are ignored and the old name is kept.
		/// </summary>
		public string ObjectName
		{
			get
			{
				return objName;
			}
			set
			{
				if (!string.IsNullOrEmpty(value)) {
					objName = value;
				}
			}
		}

		/// <summary>
		/// 0 is ignored and the previous value kept.
		/// </summary>
		public double PositionX
		{
			get
			{
				return positionX;
			}
			set
			{
				if (value != 0) {
					positionX = value;
				}
			}
		}

		public double PositionY
		{
			get
			{
				return positionY;
			}
			set
			{
				if (value != 0) {
					positionY = value;
				}
			}
		}

		public static double[] ObjectSize
		{
			get
			{
				return objSize;
			}
			set
			{
				objSize = value;
			}
		}

		public ObjectUtility.EnumObjectAngle ObjectAngle
		{
			get
			{
				return objAngle;
			}
			set
			{
				objAngle = value;
			}
		}

        /// <summary>
        /// Only 0 is rejected; a negative width is stored and gives a negative design ratio.
        /// </summary>
        public static double FormWidth { 
            get { return formWidth; }
            set { if (value != 0) formWidth = value; else throw new ArgumentException("Please provide a valid width of floor."); }
        }
        public static double FormHeight {
            get { return formHeight; }
            set { if (value != 0) formHeight = value; else throw new ArgumentException("Please provide a valid height of floor."); }
        }

        /// <summary>
        /// Reads and writes the static objHeight; 0 throws.
        /// </summary>
        public static double ObjectLength { 
            get { return objHeight; }
            set { if (value != 0) objHeight = value; else throw new ArgumentException("Please provide a valid height"); }
        }
        public static double ObjectWidth {
            get { return objWidth; }
            set { if (value != 0) objWidth = value; else throw new ArgumentException("Please provide a valid width"); }
        }

        public string AttributeType {
            get {
                return attributeType;
            }
            set {
                attributeType = value;
            }
        }
        #endregion Public Get and Set

        /// <summary>
        /// Divides 10 by the floor size: a FormWidth of 20 gives 10 / 20 = 0.5, so a stored chair
        /// width of 30 reloads as 15.
        /// </summary>
        internal void CalculateDesignRatio()
        {
            designWidthRatio = (float)(10 / formWidth);
            designHeightRatio = (float)(10 / formHeight);
        }

        #region Constructor

		public ObjectUtility()
		{
            initTables();//put this in object creation, let object avoid access database frequently
        }

        #endregion Constructor

        /// <summary>
        /// Does nothing if IsConn fails, leaving Tables and tableIDs as they were.
        /// </summary>
        public void initTables()
        {
            SqlServer sql = new SqlServer();
            if (sql.IsConn(BELVANIA.Data.DatabaseHelper.GetDatabaseConnectionString()))
            {
                sql.CmdText = "select [TableID],[TableName],[FlagEnabled] from dbo.[Table] ";
                Tables = sql.GetTable();
                // tableIDs is rebuilt from enabled rows only, so enabled tables count as taken and
                // SetObjectUniqueID hands out only IDs not in this list.
                tableIDs.Clear();
                // string.Format turns true into "True", so the filter reads FlagEnabled='True'.
                DataRow[] enableTableRows=Tables.Select(string.Format("FlagEnabled='{0}'",true));
                foreach (DataRow dr in enableTableRows)
                {
                    tableIDs.Add(Convert.ToInt32(dr["TableID"]));
                }
            }

        }

        /// <summary>
        /// IDs already in use on the plan. Field initialisers run before the constructor body, so
        /// the list exists when the constructor calls initTables.
        /// </summary>
        private List<int> tableIDs = new List<int>();
        /// <summary>
        /// Returns the TableName of the first matching row, or the ID itself as text when Tables is
        /// empty or has no such row: ID 7 with no row gives "7".
        /// </summary>
        private string GetTableNameByID(int ID) {
            if (Tables != null && Tables.Rows.Count > 0) {
                DataRow[] rowsOfTable = Tables.Select(string.Format("TableID='{0}'", ID));
                if (rowsOfTable.Length > 0) {
                    return string.Format("{0}", rowsOfTable[0]["TableName"]);
                }
            }
            return ID.ToString();
        }

        #region Public Objects


        #endregion Public Objects

        #region Create Object

        /// <summary>
        /// Builds one button from the fields left by GetObjectAttributes or the setters: the tag
        /// falls back to objName, ID and text come from objID and objText, and table-like tags may
        /// then replace both. reload selects stored sizes over defaults; IsPos selects percentage
        /// positions.
        /// </summary>
        internal IntelliButton CreateObject(string strObjectType, ref IntelliFloorPlanPanel pnlFloorPlan, Dictionary<object, double[]> dictionaryControls, bool reload,bool IsPos)
		{
			btnNew = new IntelliButton();
			if (string.IsNullOrEmpty(strObjectType)) strObjectType = objName;
            btnNew.ID = objID;
			btnNew.Tag = strObjectType;
            btnNew.Text=objText;
			SetObjectAttributes(dictionaryControls, ref pnlFloorPlan, ref btnNew,reload,IsPos);
			return btnNew;
		}

		/// <summary>
		/// Order matters: the location step fills point before the common properties read it, and
		/// the common properties name the button from its Tag before the per-type step.
		/// </summary>
		private void SetObjectAttributes(Dictionary<object, double[]> dictionaryControls, ref IntelliFloorPlanPanel pnlFloorPlan, ref IntelliButton btnNew,bool reload,bool IsPos)
		{
			SetLocationOfObject(ref pnlFloorPlan, IsPos);

			SetObjectCommonProperties(ref btnNew, dictionaryControls);

			SetObjectIndividualProperties(btnNew.Tag.ToString(), ref btnNew,reload);
		}

        /// <summary>
        /// Chooses size and image by tag. Chair and dining tags are tables: a new one claims a
        /// TableID and shows its name, while a reload keeps the ID and text from objID and objText.
        /// Other tags keep their ID and text, and only Direction also gets the bold black font.
        /// </summary>
        private void SetObjectIndividualProperties(string strObjType,ref IntelliButton btnNew,bool reload)
        {
                #region if tag is chair
            if (strObjType == "Chair")
            {
                SetFontAndColor(ref btnNew);

                if (!reload)
                {
                    btnNew.ID = SetObjectUniqueID();
                    btnNew.Text = GetTableNameByID(btnNew.ID);
                    btnNew.Size = new Size(30, 25);
                }
                else { 
                    // The stored size is scaled by the design ratio. With the default FormWidth
                    // and FormHeight of 10 the ratio is 1 and the stored size is used unchanged.
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0] * designWidthRatio), Convert.ToInt32(objSize1[1] * designHeightRatio));
                }

                img = Resources.Chair;
			}
                #endregion

                #region if tag is DinningR2
			else if (strObjType == "DinningR2") {
				SetFontAndColor(ref btnNew);

                if (!reload)
                {
                    btnNew.ID = SetObjectUniqueID();
                    btnNew.Text = GetTableNameByID(btnNew.ID);
                    btnNew.Size = new Size(30, 50);
                }
                else { 
                    // Dining sets and the remaining tags reload with the stored size as is; only
                    // chairs are scaled by the design ratio.
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

				img = Resources.DinningSetR2;
			}
                #endregion

                #region if tag is DinningH2

			else if (strObjType == "DinningH2") {
				SetFontAndColor(ref btnNew);

                if (!reload)
                {
                    btnNew.ID = SetObjectUniqueID();
                    btnNew.Text = GetTableNameByID(btnNew.ID);
                    btnNew.Size = new Size(30, 50);
                }
                else { 
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

				img = Resources.DinningSetH2;
			}
            #endregion

                #region if tag is DinningV2
			else if (strObjType == "DinningV2") {

				SetFontAndColor(ref btnNew);

                if (!reload)
                {
                    btnNew.ID = SetObjectUniqueID();
                    btnNew.Text=GetTableNameByID(btnNew.ID);
                    btnNew.Size = new Size(50, 30);
                }
                else { 
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

				img = Resources.DinningSetV2;

			}
            #endregion

                #region if tag is DinningR4
			else if (strObjType == "DinningR4") {
				SetFontAndColor(ref btnNew);

                if (!reload)
                {
                    btnNew.ID = SetObjectUniqueID();
                    btnNew.Text=GetTableNameByID(btnNew.ID);
                    btnNew.Size = new Size(60, 65);
                }
                else { 
                btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

				img = Resources.DinningSetR4;
			}
            #endregion

                #region if tag is DinningH4
			else if (strObjType == "DinningH4") {
				SetFontAndColor(ref btnNew);

                if (!reload)
                {
                    btnNew.ID = SetObjectUniqueID();
                    btnNew.Text=GetTableNameByID(btnNew.ID);
                    btnNew.Size = new Size(40, 52);
                }
                else { 
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

				img = Resources.DinningSetH4;
			}
            #endregion

                #region if tag is DinningV4
			else if (strObjType == "DinningV4") {
				SetFontAndColor(ref btnNew);

                if (!reload)
                {
                    btnNew.ID = SetObjectUniqueID();
                    btnNew.Text=GetTableNameByID(btnNew.ID);
                    btnNew.Size = new Size(50, 50);
                }
                else { 
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

				img = Resources.DinningSetV4;
			}
            #endregion

                #region if tag is DinningR6
			else if (strObjType == "DinningR6") {

				SetFontAndColor(ref btnNew);

                if (!reload)
                {
                    btnNew.ID = SetObjectUniqueID();
                    btnNew.Text=GetTableNameByID(btnNew.ID);
                    btnNew.Size = new Size(55, 60);
                }
                else { 
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

				img = Resources.DinningSetR6;
			}
            #endregion

                #region if tag is DinningH6
			else if (strObjType == "DinningH6") {

				SetFontAndColor(ref btnNew);

                if (!reload)
                {
                    btnNew.ID = SetObjectUniqueID();
                    btnNew.Text=GetTableNameByID(btnNew.ID);
                    btnNew.Size = new Size(65, 46);
                }
                else { 
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

				img = Resources.DinningSetH6;
			}
            #endregion

                #region if tag is DinningV6
			else if (strObjType == "DinningV6") {

				SetFontAndColor(ref btnNew);

                if (!reload)
                {
                    btnNew.ID = SetObjectUniqueID();
                    btnNew.Text=GetTableNameByID(btnNew.ID);
                    btnNew.Size = new Size(50, 60);
                }
                else { 
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

				img = Resources.DinningSetV6;
			}
            #endregion

                #region if tag is Partition
			else if (strObjType == "PartitionH") {

				// Partition and wall tags carry their orientation, H or V, in the tag, and each
				// pair's default sizes are the same values swapped, 116 by 10 against 10 by 116.
				img = Resources.PartitionH;
                if (!reload)
                {
                    btnNew.Size = new Size(116, 10);
                }
                else
                {
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

			}
            else if (strObjType == "PartitionV")
            {
                img = Resources.PartitionV;
                if (!reload)
                {
                    btnNew.Size = new Size(10, 116);
                }
                else
                {
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }
            }
            #endregion

                #region if tag is Door
			else if (strObjType == "Door") {
				img = Resources.Door;
                if (!reload)
                {
                    btnNew.Size = new Size(60, 32);
                }
                else { 
                btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }


			}
            #endregion

                #region if tag is Wall
			else if (strObjType == "WallH") {

				img = Resources.WallH;
                if (!reload)
                {
                    btnNew.Size = new Size(114, 36);
                }
                else {
                btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

			}

            else if (strObjType == "WallV")
            {
                img = Resources.WallV;
                if (!reload)
                {
                    btnNew.Size = new Size(36, 114);
                }
                else { 
                btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

            }
            #endregion

                #region if tag is Staircase
			else if (strObjType == "Staircase") {
				img = Resources.Staircase;
                if (!reload)
                {
                    btnNew.Size = new Size(150, 90);
                }
                else { 
                btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

			}
            #endregion

            else if (strObjType == "FlowerPot")
            {
                img = Resources.FlowerPot;
                if (!reload)
                {
                    btnNew.Size = new Size(36, 42);
                }
                else
                {
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

            }
            else if (strObjType == "LCD")
            {
                img = Resources.LCD;
                if (!reload)
                {
                    btnNew.Size = new Size(35, 38);
                }
                else
                {
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

            }
            else if (strObjType == "Delivery")
            {
                img = Resources.Delivery;
                if (!reload)
                {
                    btnNew.Size = new Size(65, 65);
                }
                else
                {
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

            }
            else if (strObjType == "WaitList")
            {
                img = Resources.WaitList;
                if (!reload)
                {
                    btnNew.Size = new Size(65, 65);
                }
                else
                {
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

            }
            else if (strObjType == "Reserve")
            {
                img = Resources.Reserve;
                if (!reload)
                {
                    btnNew.Size = new Size(65, 65);
                }
                else
                {
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

            }
            else if (strObjType == "Waiter")
            {
                img = Resources.Waiter;
                if (!reload)
                {
                    btnNew.Size = new Size(25, 55);
                }
                else
                {
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }

            }
            else if (strObjType == "Direction")
            {
                SetFontAndColor(ref btnNew);
                if (!reload)
                {
                    btnNew.Size = new Size(32, 42);
                }
                else
                {
                    btnNew.Size = new Size(Convert.ToInt32(objSize1[0]), Convert.ToInt32(objSize1[1]));
                }
                img = Resources.Direction;
            }
			// Rotates img by ObjectAngle for the tags SetBackgroundImage handles and sets it as
			// the background; other tags get img unchanged.
			btnNew.BackgroundImage = SetBackgroundImage(btnNew.Tag.ToString(), img);
		}

		/// <summary>
		/// The name is a random value not yet used as a key in dictionaryControls; the angle is
		/// copied from this instance, not from the button.
		/// </summary>
		private void SetObjectCommonProperties(ref IntelliButton btnNew, Dictionary<object, double[]> dictionaryControls)
		{
			btnNew.Name = SetName(dictionaryControls, btnNew.Tag.ToString());
            btnNew.Location = point;
			btnNew.BackColor = Color.Transparent;
            btnNew.ObjectAngle = this.ObjectAngle;
			btnNew.FlatStyle = FlatStyle.Flat;
			btnNew.FlatAppearance.BorderSize = 0;
			btnNew.BackgroundImageLayout = ImageLayout.Stretch;
			btnNew.AllowDrop = false;
			btnNew.AutoSize = false;

			btnNew.Cursor = Cursors.SizeAll;
		}

		/// <summary>
		/// Swaps the horizontal and vertical dining variants by changing Tag and image, e.g.
		/// DinningH6 becomes DinningV6. Chair, Door, LCD and Direction keep their tag and get a
		/// fresh image rotated by this instance's ObjectAngle, so the caller must set that angle
		/// first. The button's size is not changed here.
		/// </summary>
		internal void RotateObject(ref IntelliButton intelliBtn)
		{
			img = null;
             string name = intelliBtn.Tag.ToString();

            if (name == "Chair")
            {
                img = Properties.Resources.Chair;
            }
            else if (name == "Door")
            {
                img = Properties.Resources.Door;
            }
            else if (name == "LCD")
            {
                img = Properties.Resources.LCD;
            }
            else if (name == "Direction")
            {
                img = Properties.Resources.Direction;
            }
            else if (name == "DinningH6")
            {
                img = Properties.Resources.DinningSetV6;
                intelliBtn.Tag = "DinningV6";
            }
            else if (name == "DinningV6")
            {
                img = Properties.Resources.DinningSetH6;
                intelliBtn.Tag = "DinningH6";
            }
            else if (name == "DinningH4")
            {
                img = Properties.Resources.DinningSetV4;
                intelliBtn.Tag = "DinningV4";
            }
            else if (name == "DinningV4")
            {
                img = Properties.Resources.DinningSetH4;
                intelliBtn.Tag = "DinningH4";
            }
            else if (name == "DinningH2")
            {
                img = Properties.Resources.DinningSetV2;
                intelliBtn.Tag = "DinningV2";
            }
            else if (name == "DinningV2")
            {
                img = Properties.Resources.DinningSetH2;
                intelliBtn.Tag = "DinningH2";
            }
            else if (name == "DinningR2")
            {
                img = Properties.Resources.DinningSetR2;
                intelliBtn.Tag = "DinningR2";
            }
            // The tag read before any swap is passed on, so swapped dining sets match no rotation
            // branch of SetBackgroundImage and keep the image as loaded.
            intelliBtn.BackgroundImage = SetBackgroundImage(name, img);
        }

		/// <summary>
		/// Rotates image in place with RotateFlip and returns the same object. For Chair,
		/// Direction, Door and LCD, Ninty applies Rotate270FlipX, OneHundredEighty applies
		/// Rotate180FlipX and TwoHunderdSeventy applies Rotate90FlipX, while Zero leaves the image
		/// as it is. DinningR2 turns only at Ninty. Any other tag returns the image untouched.
		/// </summary>
		internal Image SetBackgroundImage(string objectTypeImg, Image image)
		{
            //when using the floor plan designing, it will judge wether the tag is chair or not, finally, set the corresponding background by tag name.
			if (objectTypeImg == "Chair" || objectTypeImg == "Direction" || objectTypeImg == "Door" || objectTypeImg == "LCD") {
				if ((ObjectAngle == EnumObjectAngle.Zero)) {
				}
                else if (ObjectAngle == EnumObjectAngle.Ninty)
                image.RotateFlip(RotateFlipType.Rotate270FlipX);
                else if (ObjectAngle == EnumObjectAngle.OneHundredEighty)
                    image.RotateFlip(RotateFlipType.Rotate180FlipX);
                else if (ObjectAngle == EnumObjectAngle.TwoHunderdSeventy)
                    image.RotateFlip(RotateFlipType.Rotate90FlipX);
			} else if (objectTypeImg == "Partition" || objectTypeImg == "Wall" || objectTypeImg == "StairCase" || objectTypeImg=="DinningR2") {
				if ((ObjectAngle == EnumObjectAngle.Ninty || ObjectAngle == EnumObjectAngle.Ninty)) 
                image.RotateFlip(RotateFlipType.Rotate270FlipX);
			}
			return image;
		}

		/// <summary>
		/// Builds a new bold Font from the current one, keeping its other style flags.
		/// </summary>
		private void SetFontAndColor(ref IntelliButton btnNew)
		{
			btnNew.Font = new Font(btnNew.Font, btnNew.Font.Style | FontStyle.Bold);
			btnNew.ForeColor = Color.Black;
		}

		/// <summary>
		/// On reload with IsPos, positions are percentages of the panel: PositionX 25 on an
		/// 800-pixel-wide panel gives 25 * 800 / 100 = 200. On reload without IsPos they are panel
		/// pixels. Otherwise they are screen coordinates, mapped onto the panel with PointToClient.
		/// </summary>
		private void SetLocationOfObject(ref IntelliFloorPlanPanel pnlFloorPlan,bool IsPos)
		{
            if (AttributeType == "reload")
            {
                if (IsPos)
                {
                    point = new Point(Convert.ToInt32(PositionX * pnlFloorPlan.Width / 100), Convert.ToInt32(PositionY * pnlFloorPlan.Height / 100));
                }
                else { 
                    point = new Point(Convert.ToInt32(PositionX), Convert.ToInt32(PositionY));
                }
            }
            else
            {
                point = pnlFloorPlan.PointToClient(new Point(Convert.ToInt32(PositionX), Convert.ToInt32(PositionY)));
            }
		}

		/// <summary>
		/// Appends a random number from 1 to 999 to the tag, e.g. Chair417, and retries until
		/// dictionaryControls has no key with that name.
		/// </summary>
		private string SetName(Dictionary<object, double[]> dictionaryControls, string objName)
		{
			string name = string.Empty;

			while (true) {
				name = objName + ran.Next(1, 1000);
				if (!dictionaryControls.ContainsKey(name))
					break;
			}

			return name;
		}

		public void GetObjectNos(Panel pnlFloorPlan)
		{
		}

        /// <summary>
        /// Keeps tableIDs free of duplicates, so each ID is listed once.
        /// </summary>
        public void AddTableIDs(int id)
        {
            if (!tableIDs.Contains(id))
            {
                tableIDs.Add(id);
            }
        }
        /// <summary>
        /// Removing an ID lets SetObjectUniqueID hand it out again.
        /// </summary>
        public void RemoveTableIDs(int id)
        {
            if (tableIDs.Contains(id))
            {
                tableIDs.Remove(id);
            }
        }


        /// <summary>
        /// Walks Tables in row order and claims the first TableID not yet in tableIDs. With IDs 1,
        /// 2 and 3, where 1 and 2 are enabled, tableIDs starts as {1, 2}: the first call returns 3
        /// and adds it, and the next call finds no free row and inserts a table.
        /// </summary>
        internal int SetObjectUniqueID() {

            int newID = 0;
            foreach (DataRow dr in Tables.Select())
            {
                int id = Convert.ToInt32(dr["TableID"]);
                if (tableIDs.Contains(id)) continue;
                newID = id;
                AddTableIDs(id);
                break;
            }
            // With no free row a table is inserted, named with the current newID as text and given
            // cost centre 3, and its new Id is returned.
            if (newID < 1)
            {
                //add a new table
                Business.Table tab = new Business.Table();
                tab.Name = newID.ToString();
                tab.CostCentreID = 3;
                tab = tab.Insert();
                newID = tab.Id;
                // initTables rebuilds tableIDs from enabled rows only, so the IDs added earlier
                // with AddTableIDs for disabled tables are put back after it. The new ID is
                // listed only if its row comes back enabled.
                List<int> usedIDs = new List<int>(tableIDs);
                initTables();
                usedIDs.ForEach(AddTableIDs);
            }
            return newID;
   
        }

        #endregion Create Object

        /// <summary>
        /// Parses a saved object string of five ';'-separated key=value segments by position; the
        /// keys are never checked. For "a=Chair;b=10,20;c=30,25;d=1;e=5" it sets objName Chair,
        /// position 10 and 20, objSize1 {30, 25}, angle Ninty and objID 5. An empty string changes
        /// nothing, and fewer than five segments throw.
        /// </summary>
        internal void GetObjectAttributes(string objectAttributes) {
            char ch = ';';
            char equal = '=';
            char comma = ',';
            string strFloors = string.Empty;
            if (objectAttributes.Length > 0)
            {
                strFloors = objectAttributes;
                
                string[] floorSplits = strFloors.Split(ch);
                // Written to the field directly, so unlike the ObjectName setter an empty name is
                // stored.
                this.objName = floorSplits[0].Split(equal).GetValue(1).ToString().Trim();
                this.positionX = Convert.ToDouble(floorSplits[1].Split(equal).GetValue(1).ToString().Split(comma).GetValue(0).ToString().Trim());
                // X and Y are written to the fields directly, so a stored 0 is kept (the setters
                // ignore 0).
                this.positionY = Convert.ToDouble(floorSplits[1].Split(equal).GetValue(1).ToString().Split(comma).GetValue(1).ToString().Trim());
                objSize1 = new double[] { 
                    Convert.ToDouble(floorSplits[2].Split(equal).GetValue(1).ToString().Split(comma).GetValue(0).ToString().Trim()), 
                    Convert.ToDouble(floorSplits[2].Split(equal).GetValue(1).ToString().Split(comma).GetValue(1).ToString().Trim()) 
                };
                this.objAngle = (EnumObjectAngle)Convert.ToByte(floorSplits[3].Split(equal).GetValue(1).ToString().Trim());
                // An empty ID segment sets objID to 0 instead of keeping the previous object's
                // value.
                if (!string.IsNullOrEmpty(floorSplits[4].Split(equal).GetValue(1).ToString().Trim()))
                {
                    //reset the unqiue table id.
                    this.objID= Convert.ToInt32(floorSplits[4].Split(equal).GetValue(1).ToString().Trim());
                }
                else this.objID=0;
                // The label is the table's name, or the ID as text when no row matches, e.g. "0"
                // for an empty ID.
                objText = GetTableNameByID(objID);
            }
        }

    }
}
