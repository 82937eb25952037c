/*
 * Draws a horizontal track with a draggable thumb for Value and a triangular marker below it for
 * FeedbackValue, and raises ValueChanged when the thumb moves. Mouse input maps a pixel column to
 * a value through SetValueFromPosition, and the Value setter clamps it and repaints. OnPaint maps
 * both values back to pixels with PositionOf, so the two mappings must stay inverse to each other.
 * The tooltip text is rebuilt from trackValue, feedbackValue and the two display flags whenever
 * one of them changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MeldaRel.SharedPhidgets.Utilities
{
	/// <summary>
	/// A track bar with a thumb for the value that is set and a second marker, the feedback,
	/// for the value that is measured or echoed back.
	/// </summary>
	[DefaultEvent("ValueChanged")]
	public class AdvancedTrackBar : System.Windows.Forms.Control
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolTip toolTip;
		private int minimum = 0;
		private int maximum = 100;
		private int trackValue = 0;
		private int feedbackValue = 0;
		private Color feedbackColor = Color.Orange;
		private bool autoFeedback = true;
		private bool showDoubleValues = false;
		private bool showTooltip = false;

		/// <summary>
		/// Half of it, 4 in integer division, is the margin at each end so the thumb stays fully
		/// inside the control at Minimum and Maximum.
		/// </summary>
		private const int THUMB_WIDTH = 9;

		public AdvancedTrackBar()
		{
			InitializeComponent();
			// Owner-drawn and double-buffered, and the whole control repaints on resize because
			// every position depends on Width.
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
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// AdvancedTrackBar
			// 
			this.Name = "AdvancedTrackBar";
			this.Size = new System.Drawing.Size(200, 36);
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties

		[Category("Behavior"), DefaultValue(0)]
		public int Minimum
		{
			get { return minimum; }
			set { minimum = value; Invalidate(); }
		}

		[Category("Behavior"), DefaultValue(100)]
		public int Maximum
		{
			get { return maximum; }
			set { maximum = value; Invalidate(); }
		}

		/// <summary>
		/// The thumb's value, kept within Minimum and Maximum.
		/// </summary>
		[Category("Behavior"), DefaultValue(0)]
		public int Value
		{
			get { return trackValue; }
			set
			{
				// With AutoFeedback on, the marker moves even when the clamped value equals the
				// current one, but ValueChanged fires only on a real change.
				int newValue = Math.Max(minimum, Math.Min(maximum, value));
				if (autoFeedback)
				{
					feedbackValue = newValue;
					Invalidate();
				}
				if (newValue == trackValue)
					return;
				trackValue = newValue;
				UpdateToolTip();
				Invalidate();
				OnValueChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The measured or echoed value, shown as a marker below the track.
		/// </summary>
		[Category("Behavior"), DefaultValue(0)]
		public int FeedbackValue
		{
			get { return feedbackValue; }
			// Not clamped here; OnPaint clamps it only for drawing, while the tooltip shows the
			// raw number.
			set { feedbackValue = value; UpdateToolTip(); Invalidate(); }
		}

		[Category("Appearance")]
		public Color FeedbackColor
		{
			get { return feedbackColor; }
			set { feedbackColor = value; Invalidate(); }
		}

		/// <summary>
		/// The feedback marker follows the value.
		/// </summary>
		[Category("Behavior"), DefaultValue(true)]
		public bool AutoFeedback
		{
			get { return autoFeedback; }
			set { autoFeedback = value; }
		}

		/// <summary>
		/// The tooltip shows the feedback value beside the value.
		/// </summary>
		[Category("Appearance"), DefaultValue(false)]
		public bool ShowDoubleValues
		{
			get { return showDoubleValues; }
			set { showDoubleValues = value; UpdateToolTip(); }
		}

		[Category("Appearance"), DefaultValue(false)]
		public bool ShowTooltip
		{
			get { return showTooltip; }
			set { showTooltip = value; UpdateToolTip(); }
		}

		#endregion

		#region Events

		[Description("Occurs when the value of the thumb changes.")]
		public event EventHandler ValueChanged;

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (ValueChanged != null)
				ValueChanged(this, e);
		}

		#endregion

		#region Drawing and Mouse

		private int TrackWidth
		{
			// Never below 1, so the divisions in PositionOf and SetValueFromPosition cannot be by
			// zero.
			get { return Math.Max(1, this.Width - THUMB_WIDTH); }
		}

		private int PositionOf(int val)
		{
			int range = Math.Max(1, maximum - minimum);
			// Multiplying in long avoids overflow on wide ranges. Example: Width 209 gives
			// TrackWidth 200; with range 0 to 100, value 50 maps to 4 + 50 * 200 / 100 = 104.
			return THUMB_WIDTH / 2 + (int)((long)(val - minimum) * TrackWidth / range);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(this.BackColor);
			int middle = this.Height / 2;
			int feedback = PositionOf(Math.Max(minimum, Math.Min(maximum, feedbackValue)));
			Point[] marker = { new Point(feedback, middle + 3), new Point(feedback - 5, this.Height - 1), new Point(feedback + 5, this.Height - 1) };
			int thumb = PositionOf(trackValue);
			Rectangle thumbRect = new Rectangle(thumb - THUMB_WIDTH / 2, 2, THUMB_WIDTH, middle);
			using (Brush trackBrush = new SolidBrush(this.Enabled ? SystemColors.ControlDark : SystemColors.ControlLight))
			using (Brush feedbackBrush = new SolidBrush(feedbackColor))
			using (Brush thumbBrush = new SolidBrush(this.Enabled ? SystemColors.Highlight : SystemColors.ControlDark))
			{
				g.FillRectangle(trackBrush, THUMB_WIDTH / 2, middle - 2, TrackWidth, 4);
				g.FillPolygon(feedbackBrush, marker);
				g.FillRectangle(thumbBrush, thumbRect);
			}
			g.DrawRectangle(SystemPens.ControlDarkDark, thumbRect);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
				SetValueFromPosition(e.X);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left)
				SetValueFromPosition(e.X);
		}

		private void SetValueFromPosition(int x)
		{
			int range = maximum - minimum;
			// Inverse of PositionOf: x 104 gives (104 - 4) * 100 / 200 = 50, while x 0 gives -2,
			// which the Value setter clamps to Minimum.
			this.Value = minimum + (int)Math.Round((double)(x - THUMB_WIDTH / 2) * range / TrackWidth);
		}

		private void UpdateToolTip()
		{
			string text = "";
			if (showTooltip)
				text = showDoubleValues ? trackValue + " / " + feedbackValue : trackValue.ToString();
			// An empty text clears the tooltip when ShowTooltip is off.
			toolTip.SetToolTip(this, text);
		}

		#endregion
	}
}
