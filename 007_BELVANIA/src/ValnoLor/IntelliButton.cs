/*
 * A WinForms Label subclass that stands for one table on the floor plan. It holds the table's ID,
 * status, servant, terminal, associated open table, terminal number and drawing angle. It also has
 * two public fields for a merged-order table name and a split-bill flag. Each property only reads
 * or writes its backing field, with no checks or side effects.
 */
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.ValnoLor
{
    public class IntelliButton : Label
    {
        #region 属性
        private IntelliObject.EnumObjectAngle objectAngle = IntelliObject.EnumObjectAngle.Zero;
        private int terminalID;
        /// <summary>
        /// Starts at -1, so a button whose ID was never assigned can be told apart from one holding
        /// a real ID.
        /// </summary>
        private int iD = -1;
        /// <summary>
        /// A new button counts as a free table until a caller sets Status.
        /// </summary>
        private TableStaus status = TableStaus.FREE;
        private int servantID;
        public string MergeOrderTableName = string.Empty;
        /// <summary>
        /// Defaults to 0 until a caller sets AssoniatiolID.
        /// </summary>
        private int _AssoniatiolID = 0;
        public bool IsSplitBill = false;
        private string _TerminalNumber = string.Empty;

        public IntelliObject.EnumObjectAngle ObjectAngle
        {
            set { objectAngle = value; }
            get { return objectAngle; }
        }

        /// <summary>
        /// 对象的ID
        /// </summary>
        public int ID
        {
            set { iD = value; }
            get { return iD; }
        }

        /// <summary>
        /// 对象的状态
        /// </summary>
        public TableStaus Status
        {
            set { status = value; }
            get { return status; }
        }

        /// <summary>
        /// 对象的服务员ID
        /// </summary>
        public int ServantID
        {
            set { servantID = value; }
            get { return servantID; }
        }

        /// <summary>
        /// 对象的台位ID
        /// </summary>
        public int TerminalID
        {
            set { terminalID = value; }
            get { return terminalID; }
        }

        /// <summary>
        /// 对象的关联已开台台位ID
        /// </summary>
        public int AssoniatiolID
        {
            set { _AssoniatiolID = value; }
            get { return _AssoniatiolID; }
        }

        /// <summary>
        /// 台位编号,主要用于开台
        /// </summary>
        public string TerminalNumber
        {
            get { return _TerminalNumber; }
            set { _TerminalNumber = value; }
        }
        #endregion
    }
}
