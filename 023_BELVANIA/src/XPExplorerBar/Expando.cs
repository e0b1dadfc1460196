using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA.XPExplorerBar
{
	/// <summary>
	/// A collapsible group of the console's side bar: a header with the group's Text and, below it,
	/// the group's items stacked top-down. Clicking the header collapses or expands the group.
	/// </summary>
	[DesignerAttribute(typeof(ExpandoDesigner)), TypeConverter(typeof(ExpandoConverter))]
	public class Expando : Panel
	{
		private const int HeaderHeight = 28;
		private readonly Label header = new Label();
		private readonly FlowLayoutPanel items = new FlowLayoutPanel();
		private bool collapsed;

		public event EventHandler<ExpandoEventArgs> StateChanged;

		public Expando()
		{
			header.Dock = DockStyle.Top;
			header.Height = HeaderHeight;
			header.TextAlign = ContentAlignment.MiddleLeft;
			header.Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
			header.BackColor = Color.SteelBlue;
			header.ForeColor = Color.White;
			header.Cursor = Cursors.Hand;
			header.Click += delegate { Collapsed = !Collapsed; };
			items.Dock = DockStyle.Fill;
			items.FlowDirection = FlowDirection.TopDown;
			items.WrapContents = false;
			items.BackColor = Color.AliceBlue;
			Controls.Add(items);
			Controls.Add(header);
			Width = 180;
			Arrange();
		}

		public override string Text
		{
			get { return header.Text; }
			set { header.Text = value; }
		}

		/// <summary>The group's items, shown below the header while the group is expanded.</summary>
		public Control.ControlCollection Items
		{
			get { return items.Controls; }
		}

		public bool Collapsed
		{
			get { return collapsed; }
			set
			{
				if (collapsed == value) return;
				collapsed = value;
				Arrange();
				if (StateChanged != null) StateChanged(this, new ExpandoEventArgs(this));
			}
		}

		/// <summary>Adds a link-style item that runs onClick.</summary>
		public LinkLabel AddItem(string text, EventHandler onClick)
		{
			LinkLabel link = new LinkLabel();
			link.Text = text;
			link.AutoSize = true;
			link.Margin = new Padding(12, 4, 4, 4);
			link.LinkClicked += delegate { onClick(link, EventArgs.Empty); };
			items.Controls.Add(link);
			Arrange();
			return link;
		}

		private void Arrange()
		{
			items.Visible = !collapsed;
			Height = collapsed ? HeaderHeight : HeaderHeight + 8 + items.Controls.Count * 24;
		}
	}
}
