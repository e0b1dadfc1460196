/*
 * Reads and restores the selected ListView row by index; the value from _CurrentSelectIndex can be
 * passed back to _FocusSelectIndex.
 */
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace Utility.Business
{ 
    public class ListViewData
    { 
        public ListViewData() { } 



        /// <summary>
        /// Returns the first selected index from the top, or -1 when nothing is selected.
        /// </summary>
        public static int _CurrentSelectIndex(ListView _listViewName)
        {
            int _selectedRowIndex = -1;

            for (int index = 0; index < _listViewName.Items.Count; index++)
            {
                if (_listViewName.Items[index].Selected)
                {
                    _selectedRowIndex = index;
                    break;
                }
            }
            return _selectedRowIndex;
        }

        public static void _FocusSelectIndex(ListView _listViewName, int _selectedRowIndex)
        {

            // -1 is skipped; an index at or past Items.Count throws ArgumentOutOfRangeException,
            // and other selected items stay selected.
            if (_selectedRowIndex >= 0)
            {
                _listViewName.Items[_selectedRowIndex].Selected = true;
               _listViewName.Select();  // without this line. selected item still highlight
                _listViewName.Focus();        // hightlight selected item.
            }
        }
    }
}
