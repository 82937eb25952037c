using System;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.ComponentModel;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets 
{
	/// <summary>
	/// A menu 
	/// </summary>
	public class GraphicsMenu : System.ComponentModel.Component
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Public constructor for the GraphicsMenu component.
		/// </summary>
		public GraphicsMenu()
		{ // Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			InitializeClass();
		}

		public GraphicsMenu(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
			InitializeClass();
		}
		StringCollection menuItems = new StringCollection();
		int selectedMenuItem = 0;

		Size imageSize = new Size(320,240);

		Color background = Color.FromArgb(255,252,255,245);

		Color backgroundselected = Color.FromArgb(255,62,96,111);
		Color backgroundselectedLight = Color.FromArgb(255,209,219,189);
		
		Color textcolor = Color.Black;
		Color textcolorselected = Color.White;

		public void InitializeClass()
		{
			// These repeat the field initialisers, so calling this later restores the default size
			// and colours.
			imageSize = new Size(320,240);
			background = Color.FromArgb(255,252,255,245);
			backgroundselected = Color.FromArgb(255,62,96,111);
			backgroundselectedLight = Color.FromArgb(255,209,219,189);
			
			textcolor = Color.Black;
			textcolorselected = Color.White;
		}

		/// <summary>
		/// Occurs when the image is updated (e.g., changed text or images).
		/// </summary>
		[
		Description("Occurs when the image is updated (e.g., changed text or images).")
		]
		public event UpdatedImageEventHandler UpdatedImage;
		internal virtual void OnUpdatedImage(UpdatedImageEventArgs e)
		{ // Invokes the delegates.  
			if(null!=UpdatedImage)
			{
				// Each handler whose target needs marshalling is called with a synchronous Invoke.
				// Exceptions thrown by handlers are swallowed, so one failing listener does not
				// stop the others.
				foreach(UpdatedImageEventHandler del in UpdatedImage.GetInvocationList())
				{
					System.ComponentModel.ISynchronizeInvoke target = del.Target as System.ComponentModel.ISynchronizeInvoke;	
					try
					{				
						if((target!=null) && target.InvokeRequired)
						{
							
							target.Invoke(del,new object[]{this,e});
						} 
						else
						{
							del(this,e); 
						}
					}
					catch{}
				}
			}
		}

		/// <summary>
		/// Gets/sets the items of the displayed menu.
		/// </summary>
		[
Category("Menu"),
Description("Gets/sets the items of the displayed menu."),
Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing"), 
DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public StringCollection MenuItems
		{
			get
			{
				return menuItems;
			}
			set
			{
				menuItems = value;
				// Selection is 1-based and 0 means nothing is selected. Setting the items selects
				// the first one, and that selection redraws the image. An empty collection leaves
				// the old index in place.
				if(menuItems.Count > 0)
				{
					SelectedMenuItem = 1;
				}
			}
		}

		/// <summary>
		/// The currently selected menu item.
		/// </summary>
		[
Category("Menu"),
Description("The currently selected menu item.")
		]
		public int SelectedMenuItem
		{
			get
			{
				return selectedMenuItem;
			}
			set
			{
				selectedMenuItem = value;
				RefreshImage();
			}
		}

		/// <summary>
		/// The text color.
		/// </summary>
		[
Category("Text"),
Description("The text color.")
		]
		public Color TextColor
		{
			get
			{
				return textcolor;
			}
			set
			{
				textcolor = value;
				RefreshImage();
			}
		}

		/// <summary>
		/// The background color.
		/// </summary>
		[
Category("Text"),
Description("The background color.")
		]
		public Color Background
		{
			get
			{
				return background;
			}
			set
			{
				background = value;		
				RefreshImage();
			}
		}

		/// <summary>
		/// The text color of the selected item.
		/// </summary>
		[
Category("Text"),
Description("The text color of the selected item.")
		]
		public Color TextColorSelected
		{
			get
			{
				return textcolorselected;
			}
			set
			{
				textcolorselected = value;		
				RefreshImage();
			}
		}

		/// <summary>
		/// The background color of the selected item.
		/// </summary>
		[
Category("Text"),
Description("The background color of the selected item.")
		]
		public Color BackgroundSelected
		{
			get
			{
				return backgroundselected;
			}
			set
			{
				backgroundselected = value;
				RefreshImage();
			}
		}

		/// <summary>
		/// The highlight background color of the selected item.
		/// </summary>
		[
Category("Text"),
Description("The highlight background color of the selected item.")
		]
		public Color BackgroundSelectedHightlight
		{
			get
			{
				return backgroundselectedLight;
			}
			set
			{
				backgroundselectedLight = value;
				RefreshImage();
			}
		}

		public void SetMenuItems(string menuitems)
		{
			StringCollection menuitemCol = new StringCollection();
			// The string is split on both '\r' and '\n', so "\r\n" produces an empty entry between
			// lines. The check below drops those entries and any whitespace-only lines, but it
			// does not trim the items that are kept.
			string[] items = menuitems.Split(Environment.NewLine.ToCharArray());
			foreach(string item in items)
			{
				if(item.Trim() != "")
					menuitemCol.Add(item);
			}
			MenuItems = menuitemCol;
		}
		public void SelectNext()
		{
			if(selectedMenuItem < menuItems.Count)
			{
				SelectedMenuItem++;
			}
		}

		public void SelectPrevious()
		{
			if(selectedMenuItem > 1)
			{
				SelectedMenuItem--;
			}
		}

		public void Unselect()
		{
			SelectedMenuItem = 0;
		}

		public string GetSelectedMenuItem()
		{
			// Returns "" when nothing is selected or the index is past the end of the list.
			if(selectedMenuItem > 0 && menuItems.Count >= SelectedMenuItem)
			{
				return menuItems[selectedMenuItem-1];
			}
			else return "";
		}

		/// <summary>
		/// Returns null, without raising UpdatedImage, when there are no items or when
		/// Util.InDevelopmentEnvironment is set. Otherwise it raises UpdatedImage with the new
		/// bitmap and returns that same bitmap. This method does not dispose the bitmap.
		/// </summary>
		public Bitmap RefreshImage()
		{
			if(this.menuItems.Count <= 0)
				return null;
			if(Util.InDevelopmentEnvironment)
				return null;
			Bitmap img = new Bitmap(this.imageSize.Width,this.imageSize.Height);

			FontFamily arial = new FontFamily("Arial");
			Graphics g = Graphics.FromImage(img);
			try
			{

				int optimalfontsize = GetOptimalFontSize(g);
				Font font = new Font(arial,optimalfontsize,FontStyle.Regular);

				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
       
				g.Clear(background);
			
				// The division is done in integers before the result becomes a float. With 7
				// items, each row is 240/7 = 34 px, which leaves 2 px blank at the bottom.
				float itemheight = imageSize.Height/menuItems.Count;
				int count = 0;
				foreach(string str in menuItems)
				{
					RectangleF rect = new RectangleF(0,itemheight*count,img.Width,itemheight);
					// Rows are counted from 0 and selectedMenuItem from 1. A selection of 0, or
					// one past the end, therefore highlights no row.
					if(count+1 == selectedMenuItem)
					{
						LinearGradientBrush selBrush = new LinearGradientBrush(rect,this.BackgroundSelectedHightlight,this.BackgroundSelected,90f);
						g.FillRectangle(selBrush,rect);
						g.DrawString(str,font,new SolidBrush(textcolorselected),rect,sf);		
					}
					else
					{
						g.DrawString(str,font,new SolidBrush(textcolor),rect,sf);		
					}
					count++;
				}
			}
			finally
			{
				if(g!=null) g.Dispose();
			}
			OnUpdatedImage(new UpdatedImageEventArgs(img));
			return img;
		}

		/// <summary>
		/// Finds the largest font size that fits every item in one row's area, with a 2 px margin
		/// each way. It tries the height and then the width, takes the smaller of the two, and
		/// keeps the minimum over all items. The result lies between 3 and 38: both searches start at
		/// 5, the result is capped at 40, and then has 2 subtracted.
		/// </summary>
		private int GetOptimalFontSize(Graphics g)
		{
			if(this.menuItems.Count <= 0)
				return 10;
			
			//Determine the maximum size for the font
			Size size = new Size(imageSize.Width,imageSize.Height/menuItems.Count);
			size.Height = size.Height - 2;
			size.Width = size.Width-2;
			FontFamily arial = new FontFamily("Arial");
			FontStyle style = FontStyle.Regular;
			int fontsize = 40;

			foreach(string str in menuItems)
			{
				// An empty row measures nothing, so it sets no size.
				if(str.Length == 0)
					continue;
				int startsize = 5;
				Font basefont = new Font(arial,startsize,style);
				SizeF basesize = g.MeasureString(str,basefont);
				int goodheight = 5;
				while(((int)basesize.Height) < size.Height)
				{
					goodheight++;
					basefont = new Font(arial,goodheight,style);
					basesize = g.MeasureString(str,basefont);
				}
				basefont = new Font(arial,startsize,style);
				basesize = g.MeasureString(str,basefont);
				int goodwidth = startsize;
				while(((int)basesize.Width) < size.Width)
				{
					goodwidth++;
					basefont = new Font(arial,goodwidth,style);
					basesize = g.MeasureString(str,basefont);
				}
		
				int minsize = Math.Min(goodheight,goodwidth);

				fontsize = Math.Min(fontsize,minsize);
			}
			return fontsize-2;
		}

		

	
	}
}
