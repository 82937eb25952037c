/*
 * A GroupBox that can collapse to a title strip, shows a menu button beside its collapse button at
 * the top right, and can be resized by dragging its bottom edge. Each paint runs HandleResize,
 * which saves the expanded size and rebuilds the button and resize rectangles from the current
 * width and height. A mouse-up on the toggle rectangle flips IsCollapsed, whose setter shrinks or
 * restores the height, hides or shows the child controls, optionally resizes the parent and raises
 * CollapseBoxClickedEvent. With ResizeMode on, a left press on the bottom strip followed by mouse
 * moves changes Height by each vertical step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Properties;

namespace MeldaRel.SharedPhidgets.Utilities
{
	public class ExpandableGroupBox : System.Windows.Forms.GroupBox
	{
		private System.ComponentModel.IContainer components = null;

		public delegate void CollapseBoxClickedEventHandler(object sender);
		/// <summary>
		/// Subscribers are kept in this private event and reached only through the add and remove
		/// accessors of CollapseBoxClickedEvent.
		/// </summary>
		private event CollapseBoxClickedEventHandler collapseBoxClicked;
		public event CollapseBoxClickedEventHandler CollapseBoxClickedEvent
		{
			add
			{
				collapseBoxClicked += value;
			}
			remove
			{
				collapseBoxClicked -= value;
			}
		}

		private bool enableResizeMode;
		private bool enableParentResizeMode;
		/// <summary>
		/// Last mouse position of a drag; each move applies only the change since it.
		/// </summary>
		private Point resizeMemoryPoint; 
		private bool resizeMode;
		private Rectangle toggleRect = new Rectangle(8, 2, 11, 11);
		private Rectangle resizeRect = new Rectangle(0,0,1,1);
		private Rectangle menuRect = new Rectangle(8,2,11,11);
		private bool collapsed = false;
		/// <summary>
		/// True only around the Height assignment in the IsCollapsed setter, so HandleResize will
		/// not record the collapsed height as fullSize.
		/// </summary>
		private bool resizingFromCollapse = false;
		private int collapsedHeight = 20;
		private Size fullSize = Size.Empty;
		private string textNormal = "";
		private bool useCollapseMode = true;
		private bool useMenuMode = true;
		private ContextMenuStrip contextMenuStrip = null;
		private bool controlParent = false;	
	
		public ExpandableGroupBox()
		{
			InitializeComponent();
			UpdateButtonLocations();
			this.MouseLeave += new EventHandler(ExpandableGroupBox_MouseLeave);
		}
		
		public ExpandableGroupBox(System.ComponentModel.IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			container.Add(this);
			InitializeComponent();
			UpdateButtonLocations();
			this.MouseLeave += new EventHandler(ExpandableGroupBox_MouseLeave);
		}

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


		private void InitializeComponent()
		{
			// 
			// ExpandableGroupBox
			// 
			components = new System.ComponentModel.Container();
			this.SuspendLayout();
			this.Name = "ExpandableGroupBox";
			this.ResumeLayout(false);

		}	

		/// <summary>
		/// Buttons are right-aligned 11 px squares 8 px from the right edge. For a width of 200 the
		/// toggle starts at x 181 and, with collapse mode on, the menu button sits 15 px further
		/// left at 166; with collapse mode off both share x 181. The resize strip is the bottom 7
		/// px across the full width.
		/// </summary>
		private void UpdateButtonLocations()
		{
			int offset = 0;
			
			if(useCollapseMode){	
				toggleRect = new Rectangle(this.Width - 8 - 11, 2, 11, 11);
				offset += 15;
			}
			else{				
				toggleRect = new Rectangle(this.Width - 8 - 11, 2, 11, 11);
			}

			if(useMenuMode){				
				menuRect = new Rectangle(this.Width - 8 - 11 - offset, 2, 11, 11);
				offset += 15;
			}
			else{
				menuRect = new Rectangle(this.Width - 8 - 11 - offset, 2, 11, 11);
				
			}		

			int bottomAreaHeight = 7;
			resizeRect = new Rectangle(0, this.Height - bottomAreaHeight, this.Width, bottomAreaHeight);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]				
		public int FullHeight
		{
			get { return fullSize.Height; }
		}

		[Browsable(false)]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		[DefaultValue(false)]
		public bool IsCollapsed
		{
			get 
			{ 
				return this.collapsed; 
			}
			set 
			{
				// With collapse mode off the setter does nothing, and does not raise the event
				// either.
				if(useCollapseMode){
					if(value != collapsed){
						// fullSize is captured in HandleResize while not collapsed, and on
						// collapsing. Setting collapsed first keeps the collapsed height from being
						// saved as the full size.
						collapsed = value;
						if (!value) 
						{
							this.Size = fullSize;
							if (controlParent && this.Parent != null) 
							{
								this.Parent.Height = fullSize.Height;
							}
						} 
						else 
						{
							// The size it collapses from is the expanded one, painted or not.
							fullSize = this.Size;
							resizingFromCollapse = true;
							this.Height = collapsedHeight;
							resizingFromCollapse = false;
							if(controlParent && this.Parent != null) 
							{
								this.Parent.Height = collapsedHeight;
							}
						}
						// Every child is hidden while collapsed and shown on expanding, whatever
						// its own Visible was.
						foreach (Control control in this.Controls)
							control.Visible = !value; 
						Invalidate(); 			
					}
					// Raised on every assignment in collapse mode, including one that leaves the
					// state unchanged.
					if (collapseBoxClicked != null)
						collapseBoxClicked(this);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public int CollapsedHeight
		{
			get 
			{ 
				return collapsedHeight; 
			}
		}

		[Browsable(true)]
		public bool ControlParentHeight
		{
			get 
			{ 
				return controlParent; 
			}
			set 
			{ 
				controlParent = value; 
			}
		}

		public bool UseCollapseMode
		{
			get 
			{ 
				return useCollapseMode; 
			}
			set 
			{
				// A collapsed box is expanded while the mode still allows it.
				if(collapsed){
					ToggleCollapsed();
				}					
				useCollapseMode = value;
				UpdateButtonLocations();
			}
		}

		public bool UseMenuMode
		{
			get 
			{ 
				return useMenuMode; 
			}
			set 
			{ 
				useMenuMode = value; 
				UpdateButtonLocations();
			}
		}

		public bool ResizeMode
		{
			get 
			{ 
				return enableResizeMode; 
			}
			set 
			{ 
				this.enableResizeMode = value; 
			}
		}

		public bool ResizeModeParent
		{
			get 
			{ 
				return enableParentResizeMode; 
			}
			set 
			{ 
				this.enableParentResizeMode = value; 
			}
		}

		public ContextMenuStrip SetContextMenu
		{
			get 
			{ 
				return contextMenuStrip; 
			}
			set 
			{ 
				contextMenuStrip = value; 
				UpdateButtonLocations();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if(useCollapseMode){
				if (toggleRect.Contains(e.Location))
					ToggleCollapsed();
				else
					base.OnMouseUp(e);	
			}	
			if(contextMenuStrip != null){
				if(useMenuMode){
					if(menuRect.Contains(e.Location)){						
						// The menu opens below and to the right of the click point.
						contextMenuStrip.Show(this, e.Location, ToolStripDropDownDirection.BelowRight);
					}
					else if(!useCollapseMode || toggleRect.Contains(e.Location)){
						base.OnMouseUp(e);	
					}
				}
			}

			// Any drag ends on mouse-up, whichever button is released.
			if (resizeMode) {
				resizeMode = false;
				Cursor = Cursors.Default;
			}
			Cursor = Cursors.Default;
		}

		void ExpandableGroupBox_MouseLeave(object sender, EventArgs e)
		{
			Cursor = Cursors.Default;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if(enableResizeMode){
				// A drag starts only with the left button on the bottom strip while expanded;
				// other buttons only show the split cursor.
				if (resizeRect.Contains(e.Location) && !collapsed){
					Cursor = Cursors.HSplit;				
				
					if (e.Button == MouseButtons.Left)
					{
						resizeMemoryPoint = e.Location;
						resizeMode = true;
					}
				}
				else{
					Cursor = Cursors.Default;
				}
			}			
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if(enableResizeMode){
				if (resizeRect.Contains(e.Location) && !collapsed){
					Cursor = Cursors.HSplit;					
				}
				else{
					Cursor = Cursors.Default;
				}
				if (e.Button == MouseButtons.Left)
				{
					if (resizeMode)
					{
						this.Cursor = Cursors.HSplit;	
						// Pressed at Y 100 and moved to Y 110, difference is -10, so Height grows
						// by 10, and the next move measures from 110.
						int difference = (resizeMemoryPoint.Y-e.Location.Y);
						resizeMemoryPoint = e.Location;
						Height -=difference;
						// The parent's height follows by the same amount.
						if(enableParentResizeMode){
							this.Parent.Height -=difference;								
						}
					}					
				}
			}
			// Rebuilt from the new Height after each move, here 9 px tall against 7 px in
			// UpdateButtonLocations.
			int bottomAreaHeight = 9;
			resizeRect = new Rectangle(0, this.Height - bottomAreaHeight, this.Width, bottomAreaHeight);
			base.OnMouseMove(e);
		}


		/// <summary>
		/// The title is trimmed both when set and when read.
		/// </summary>
		public override string Text
		{
			get 
			{ 
				if(useCollapseMode){
					return base.Text.Trim();
				}
				else{
					return base.Text.Trim();
				}
			}
			set 
			{ 
				if(useCollapseMode){
					textNormal = value.Trim();
					base.Text = textNormal; 
				}
				else{
					textNormal = value.Trim();
					base.Text = textNormal;
				}
				
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Run before drawing so the buttons sit at the corner for the current width.
			HandleResize();
			base.OnPaint(e);
			DrawToggleButton(e.Graphics);
			DrawMenuButton(e.Graphics);
		}

		private void DrawToggleButton(Graphics g){
			if(useCollapseMode){
				if (IsCollapsed)
					g.DrawImage(Resources.down, toggleRect);
				else
					g.DrawImage(Resources.up, toggleRect);		
			}
		}

		private void DrawMenuButton(Graphics g){
			if(useMenuMode){
				g.DrawImage(Resources.text, menuRect);
			}
		}

		private void ToggleCollapsed()
		{
			if(useCollapseMode){
				IsCollapsed = !IsCollapsed;
			}
		}

		private void HandleResize()
		{
			// Only the expanded size is saved, so expanding restores the last expanded size rather
			// than the collapsed height.
			if (!resizingFromCollapse && !collapsed)
				fullSize = this.Size;
			UpdateButtonLocations();
		}
	}
}
