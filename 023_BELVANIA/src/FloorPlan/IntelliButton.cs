using System.Windows.Forms;

namespace BELVANIA
{
    /// <summary>
    /// An object placed on the floor-plan designer (table, chair, wall, door...): a flat button whose
    /// Tag holds the object type, with the object's ID and its rotation.
    /// </summary>
    public class IntelliButton : Button
    {
        private int iD = -1;
        private ObjectUtility.EnumObjectAngle objectAngle = ObjectUtility.EnumObjectAngle.Zero;

        /// <summary>The object's ID; for tables and chairs the table ID.</summary>
        public int ID
        {
            set { iD = value; }
            get { return iD; }
        }

        public ObjectUtility.EnumObjectAngle ObjectAngle
        {
            set { objectAngle = value; }
            get { return objectAngle; }
        }
    }
}
