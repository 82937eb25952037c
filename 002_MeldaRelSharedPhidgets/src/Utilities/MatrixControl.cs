using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MeldaRel.SharedPhidgets.Utilities
{
	/// <summary>
	/// The way text longer than the display moves.
	/// </summary>
	public enum ScrollDirection
	{
		Left
	}

	/// <summary>
	/// A character display of a number of lines of a number of characters each, drawn as the
	/// cells of an LCD. Text that does not fit scrolls in the Direction set.
	/// </summary>
	public class MatrixControl : System.Windows.Forms.Control
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer timerScroll;
		private int numberOfLines = 2;
		private int charsPerLine = 20;
		private ScrollDirection direction = ScrollDirection.Left;
		private string screenText = "";
		private int scrollOffset = 0;

		private static readonly Color COLOR_BACKGROUND = Color.FromArgb(160, 190, 60);
		private static readonly Color COLOR_CELL = Color.FromArgb(150, 180, 55);
		private static readonly Color COLOR_TEXT = Color.FromArgb(30, 40, 20);

		public MatrixControl()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerScroll = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// timerScroll
			// 
			this.timerScroll.Interval = 300;
			this.timerScroll.Tick += new System.EventHandler(this.timerScroll_Tick);
			// 
			// MatrixControl
			// 
			this.Name = "MatrixControl";
			this.Size = new System.Drawing.Size(280, 44);
			this.ResumeLayout(false);
		}
		#endregion

		public void SetNumberOfLines(int lines)
		{
			numberOfLines = Math.Max(1, lines);
			ScreenText = screenText;
		}

		public void SetXCharsPerLine(int chars)
		{
			charsPerLine = Math.Max(1, chars);
			ScreenText = screenText;
		}

		[Category("Appearance")]
		public ScrollDirection Direction
		{
			get { return direction; }
			set { direction = value; }
		}

		/// <summary>
		/// The text shown, line after line; text longer than the display scrolls.
		/// </summary>
		[Browsable(false)]
		public string ScreenText
		{
			get { return screenText; }
			set
			{
				screenText = value == null ? "" : value;
				scrollOffset = 0;
				timerScroll.Enabled = screenText.Length > numberOfLines * charsPerLine;
				Invalidate();
			}
		}

		/// <summary>
		/// The characters of each cell, from the current scroll position on.
		/// </summary>
		private string GetVisibleText()
		{
			int cells = numberOfLines * charsPerLine;
			if (screenText.Length <= cells)
				return screenText.PadRight(cells);
			// The text wraps around with a blank gap so the end is followed by the start.
			string loop = screenText + "   ";
			string visible = "";
			for (int i = 0; i < cells; i++)
				visible += loop[(scrollOffset + i) % loop.Length];
			return visible;
		}

		private void timerScroll_Tick(object sender, EventArgs e)
		{
			if (direction == ScrollDirection.Left)
				scrollOffset = (scrollOffset + 1) % (screenText.Length + 3);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(COLOR_BACKGROUND);
			// Cells keep an LCD character's proportions (14 by 22 at the default size), taken from
			// the height: the control may be laid out wider than what shows of it.
			float cellHeight = (float)this.Height / numberOfLines;
			float cellWidth = cellHeight * 14 / 22;
			string visible = GetVisibleText();
			using (Font font = new Font(FontFamily.GenericMonospace, Math.Max(1f, cellHeight * 0.55f), FontStyle.Bold, GraphicsUnit.Pixel))
			using (Brush cellBrush = new SolidBrush(COLOR_CELL))
			using (Brush textBrush = new SolidBrush(COLOR_TEXT))
			{
				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				for (int line = 0; line < numberOfLines; line++)
				{
					for (int column = 0; column < charsPerLine; column++)
					{
						RectangleF cell = new RectangleF(column * cellWidth + 1, line * cellHeight + 1, cellWidth - 2, cellHeight - 2);
						g.FillRectangle(cellBrush, cell);
						g.DrawString(visible[line * charsPerLine + column].ToString(), font, textBrush, cell, format);
					}
				}
			}
		}
	}
}
