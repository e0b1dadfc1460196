/*
 * Wraps a ColorInfo data record as a button colour. Id, ButtonColorName and ColorCode read and
 * write straight through to that record, and ColorValue turns the code into a
 * System.Drawing.Color, falling back to a shared default when the code is empty. The two static
 * GetButtonColor overloads load a record through one ColorDAL shared by every instance and wrap
 * it, returning null when nothing is found. Save writes the wrapped record back. Each data access
 * failure is logged with a method tag and rethrown as an ApplicationException with a fixed
 * message.
 */
using System;
using System.Drawing;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    /// <summary>
    /// Button的顏色
    /// </summary>
    [Serializable]
    public class ButtonColor
    {
        #region [fields]

        /// <summary>
        /// The backing record that every property reads and writes; the second constructor keeps
        /// the object it is given, so the caller's record is the one changed.
        /// </summary>
        BELVANIA.Data.ColorInfo color = null;
        public ButtonColor()
        {
            color = new BELVANIA.Data.ColorInfo();
        }

        public ButtonColor(BELVANIA.Data.ColorInfo color)
        {
            this.color = color;
            LoadStatus();
        }

        private BELVANIA.Data.ColorInfo getInfoObject()
        {
            return color;
        }

        #endregion [methods]

        #region [Properties]

        /// <summary>
        /// 編號
        /// </summary>
        public int Id
        {
            get
            {
                return color.ColorID;
            }
            set
            {
                color.ColorID = value;
            }
        }

        /// <summary>
        /// 顏色名稱
        /// </summary>
        public string ButtonColorName
        {
            get
            {
                return color.ButtonColorName;
            }
            set
            {
                color.ButtonColorName = value;
            }
        }

        /// <summary>
        /// 顏色代碼
        /// </summary>
        public string ColorCode
        {
            get
            {
                return color.ColorCode;
            }
            set
            {
                color.ColorCode = value;
            }
        }

        #endregion [Properties]

        #region [Opetation]
        public void LoadStatus()
        {
        }

        //設定與獲取Button的顏色。
        static readonly ColorDAL dal = new ColorDAL();
        /// <summary>
        /// Public and static, so reassigning it changes the fallback for every ButtonColor whose
        /// ColorCode is empty; "Control" names the system control face colour.
        /// </summary>
        public static Color DefaultColorValue = Color.FromName("Control");
        /// <summary>
        /// Button的顏色(System.Drawing.Color) COLOR
        /// </summary>
        public Color ColorValue
        {
            get
            {
                // Only an exact empty string takes the default: ColorCode "" returns
                // DefaultColorValue, while any other code, however formed, goes to
                // Utility.GetColorFromCode.
                if(ColorCode!=string.Empty)
                    return Utility.GetColorFromCode(ColorCode);
                else
                    return DefaultColorValue;
            }
        }

        /// <summary>
        /// 取出按鈕的顏色
        /// </summary>
        /// <param name="colorId">編號</param>
        /// <returns>按鈕的顏色(Business.ButtonColor)</returns>
        public static ButtonColor GetButtonColor(int colorId)
        {
            ColorInfo colorInfo;
            try
            {
                // A null from the DAL means no matching colour and becomes a null result, not an
                // error; only an exception is logged and turned into an ApplicationException,
                // whose text does not include the original message.
                colorInfo = dal.GetColor(colorId);
                if (colorInfo != null)
                    return new ButtonColor(colorInfo);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "ButtonColor.GetButtonColor.ID");
                throw new ApplicationException("Application error:Can't obtain the product's button color info.");
            }
        }

        /// <summary>
        /// 取出按鈕的顏色
        /// </summary>
        /// <param name="colorCode">按鈕顏色代碼</param>
        /// <returns>按鈕的顏色(Business.ButtonColor)</returns>
        public static ButtonColor GetButtonColor(string colorCode)
        {
            ColorInfo colorInfo;

            try
            {
                // Same flow as the id overload, keyed by the colour code, with its own log tag so
                // failures from the two lookups can be told apart.
                colorInfo = dal.GetColor(colorCode);
                if (colorInfo != null)
                    return new ButtonColor(colorInfo);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "ButtonColor.GetButtonColor.Code");
                throw new ApplicationException("Application error:Can't obtain the product's button color info.");
            }
        }

        /// <summary>
        /// 保存按鈕顏色
        /// </summary>
        public void Save()
        {
            try
            {
                // Calls the static Insert of ColorDAL rather than the shared dal instance, passing
                // the wrapped record, so whatever the properties were set to is what gets
                // inserted.
                ColorDAL.Insert(getInfoObject());
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "ButtonColor.Save");
                throw new ApplicationException("Application error:Can't save the product's button color info.");
            }
        }

        #endregion [Opetation]
    }
}
