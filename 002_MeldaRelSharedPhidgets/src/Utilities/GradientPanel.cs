/*
 * Draws a panel whose whole client area is filled with a linear gradient from BackColor to
 * GradientColor at the Rotation angle, before normal panel painting.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
 
namespace MeldaRel.SharedPhidgets.Utilities
{
	[ToolboxBitmap(typeof(System.Windows.Forms.Panel))]
	public class GradientPanel : System.Windows.Forms.Panel
	{
		private Color _gradientColor;
		private Single _rotation;

		public Color GradientColor{
			get{
				return _gradientColor;
			}
			set{
				_gradientColor=value;
			}
		}
		public Single Rotation{
			get{
				return _rotation;
			}
			set{
				_rotation=value;
			}
		}
		protected override void OnPaint(PaintEventArgs e){
			if(e.ClipRectangle.IsEmpty)
				return;
			// The brush spans the full client rectangle rather than the clip, so the gradient
			// stays aligned across partial repaints. The angle is in degrees.
			LinearGradientBrush brush=new LinearGradientBrush(this.ClientRectangle,this.BackColor,GradientColor,Rotation);
			try{
				e.Graphics.FillRectangle(brush,this.ClientRectangle);
			}finally{
				if(brush!=null)
					brush.Dispose();
			}
			// This runs after the fill, so Paint handlers draw over the gradient.
			base.OnPaint (e);

		}
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private System.ComponentModel.IContainer components = null; //Required designer variable.
	

		private void InitializeComponent(){
			components = new System.ComponentModel.Container();
		}
	}
}
