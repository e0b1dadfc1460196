/*
 * Design-time designer for the Expando container. It takes the property list the base
 * ParentControlDesigner builds and removes several appearance entries from it.
 */
using System.Collections;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace BELVANIA.XPExplorerBar
{
	/// <summary>
	/// Defines the designer of the Expando Container. The designer filter the BackColor property to allow the container to let the background of the bar appear.
	/// </summary>
	internal class ExpandoDesigner:ParentControlDesigner
	{
		/// <summary>
		/// Constructor of the ExpandoDesigner.
		/// </summary>
		public ExpandoDesigner()
		{
		}

		/// <summary>
		/// Filtering the properties of the control, in order to remove the Backcolor. (avoid the bar paint a back color)
		/// </summary>
		/// <param name="properties">Properties dictionnary</param>
		protected override void PreFilterProperties(IDictionary properties)
		{
			// The base filter runs first, so the removals below apply to the full set of
			// properties it produced.
			base.PreFilterProperties (properties);
			properties.Remove("BackColor");
			properties.Remove("BackgroundImage");
            properties.Remove("BorderStyle");
            properties.Remove("Cursor");
			properties.Remove("BackgroundImage");
		}
	}
}
