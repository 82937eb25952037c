/*
 * The constructor fetches the dictionary from ConnectionSingleton and keeps the key to read in a
 * Subscription whose Pattern follows Path. Opened and Closed events are marshalled onto the UI
 * thread and start and stop a 50 ms timer; Load also starts this timer outside the designer. Each
 * tick reads the key only while the dictionary reports Open and contains it, appends the value to
 * a 1200-point rolling list and slides a 30-second X window. LineColor and LineWidth can be set
 * before Load, which applies their stored values when it creates the curve.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
    /// <summary>
    /// Plots one numeric value from the shared dictionary against elapsed seconds, sampling it on a
    /// timer while the dictionary connection is open.
    /// </summary>
    public class GraphSkin: UserControl
    {
        /// <summary>
        /// TickCount at the end of Load; sample times are (TickCount - tickStart) / 1000 seconds.
        /// </summary>
        private int tickStart = 0;
        private GraphPane myPane;
        private LineItem curve;
        private SharedDictionary sharedDictionary;
        private Subscription subscription;

        /// <summary>
        /// The key read on every tick; the Path setter keeps it and the subscription's Pattern in
        /// step.
        /// </summary>
        private string path = "";
        private Color lineColor = Color.Blue;
        private float lineWidth = 1.5f;

        private System.ComponentModel.IContainer components = null;
        private ZedGraphControl zedGraphControl;
        private System.Windows.Forms.Timer timer;

        
        public GraphSkin()
        {
            InitializeComponent();

            sharedDictionary = ConnectionSingleton.GetInstance().GetSharedDictionary();

            // These events are hooked in the constructor, so they can fire before Load. A timer
            // started that early returns from each tick without plotting, because timer_Tick needs
            // the curve that Load creates.
            sharedDictionary.Opened += new EventHandler(sharedDictionary_Opened);
            sharedDictionary.Closed += new EventHandler(sharedDictionary_Closed);
            
            subscription = new Subscription();

            // Settings are applied between BeginInit and EndInit, the same bracket the Path setter
            // uses when it changes the pattern.
            subscription.BeginInit();
            subscription.Notified += new SubscriptionEventHandler(subscription_Notified);
            subscription.Pattern = this.path;
            subscription.Enabled = true;
            subscription.Dictionary = sharedDictionary;
            subscription.EndInit();
        }

        public string Path
        {
            get {
                return path;
            }
            // Changing Path sends the next tick to the new key; points already plotted from the
            // old key stay on the curve.
            set {
                path = value;

                subscription.BeginInit();
                subscription.Pattern = this.path;
                subscription.EndInit();
            }
        }
        public Color LineColor
        {
            get 
            {
                return lineColor;
            }
            set 
            {
                // Before Load, curve is null, so the colour is only stored; Load passes it to
                // AddCurve.
                lineColor = value; 
                if (curve != null)
                {
                    curve.Color = lineColor;
                }
            }
        }
        public float LineWidth
        {
            get
            {
                return lineWidth;
            }
            set
            {
                // Before Load the width is only stored, and Load copies it onto the new curve's
                // line.
                lineWidth = value;
                if (curve != null && curve.Line != null)
                {
                    curve.Line.Width = lineWidth;
                }
            }
        }

        private void sharedDictionary_Opened(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new OpenedExecuteDelegate(OpenedExecute));
            }
            else
            {
                OpenedExecute();
            }
        }
        private void OpenedExecute()
        {            
            if (timer != null)
            {
                // Checks Enabled so that an Opened arriving after Load has already started the
                // timer does not restart it.
                if (!timer.Enabled)
                {
                    timer.Enabled = true;
                    timer.Start();
                }
            }
        }
        private delegate void OpenedExecuteDelegate();

        private void sharedDictionary_Closed(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CloseExecuteDelegate(CloseExecute));
            }
            else
            {
                CloseExecute();
            }
        }        
        private void CloseExecute()
        {
            // Stopping the timer on close freezes the graph: no points are added and the X window
            // stops scrolling until Opened starts the timer again.
            if (timer != null)
            {
                timer.Stop();
                timer.Enabled = false;
            }
        }
        private delegate void CloseExecuteDelegate();

        private void subscription_Notified(object sender, SubscriptionEventArgs e)
        {
            
        }

        
        private void expandableGroupBox1_CollapseBoxClickedEvent(object sender)
        {

        }

        private void GraphSkin_Load(object sender, EventArgs e)
        {
            myPane = zedGraphControl.GraphPane;

            myPane.Title.Text = "Timeline";
            myPane.XAxis.Title.Text = "Time (Seconds)";
            myPane.YAxis.Title.Text = "Sensor Value";

            // Holds only the latest 1200 samples, which is 60 s at one sample per 50 ms tick,
            // twice the visible window.
            RollingPointPairList list = new RollingPointPairList(1200);
            curve = myPane.AddCurve("Values", list, lineColor, SymbolType.None);
            curve.Label.IsVisible = false;
            curve.Line.Width = lineWidth;
            curve.Symbol.Size = 8;
            curve.Symbol.Fill = 
                new Fill(Color.Green, Color.Red);

            curve.Symbol.Border.IsVisible = false;
            
            curve.Symbol.Fill.Type = FillType.GradientByY;
            curve.Symbol.Fill.RangeMin = 0;
            curve.Symbol.Fill.RangeMax = 1000;
            
                       
            // Start the timer with a 50ms interval (20 fps)
            // We don't start the timer if we are in the visual designer
            if (!Util.InDevelopmentEnvironment)
            {
                timer.Interval = 50;
                timer.Enabled = true;
                timer.Start();
            }


            // The Y axis is fixed at 0 to 1000 with auto-scaling off; SetMaximumYAxis can move the
            // top.
            myPane.XAxis.Scale.Min = 0;
            myPane.XAxis.Scale.Max = 30;
            myPane.XAxis.Scale.MinorStep = 1;
            myPane.XAxis.Scale.MajorStep = 5;
            myPane.XAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.Scale.MaxAuto = false;
            myPane.YAxis.Scale.MinAuto = false;
            myPane.YAxis.Scale.Min = 0;
            myPane.YAxis.Scale.Max = 1000;
            myPane.Fill = new Fill(Color.FromArgb(240, 240, 240));
            myPane.Title.IsVisible = false;


            zedGraphControl.AxisChange();

            // The time origin for all samples is the end of Load.
            tickStart = System.Environment.TickCount;
        }

        /// <summary>
        /// A call before Load is dropped, not remembered, because myPane is still null. Otherwise
        /// the new maximum shows at the next tick's AxisChange and repaint.
        /// </summary>
        public void SetMaximumYAxis(double val)
        {
            if (myPane != null)
            {
                myPane.YAxis.Scale.Max = val;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (curve == null)
                return;

            IPointListEdit list = curve.Points as IPointListEdit;

            // If this is null, it means the reference at curve.Points does not
            // support IPointListEdit, so we won't be able to modify it
            if (list == null)
                return;

            // Time is measured in seconds
            double time = (System.Environment.TickCount - tickStart) / 1000.0;

            // A value is added only while the connection is Open and the key exists. Otherwise the
            // tick still advances the X window, with no point recorded for that time.
            if (sharedDictionary != null
                && sharedDictionary.Status == MeldaRel.Networking.ConnectionStatus.Open
                && sharedDictionary.Contains(subscription.Pattern))
            {
                // Any numeric entry (int or double) is plotted.
                list.Add(time, Convert.ToDouble(sharedDictionary[subscription.Pattern]));
            }
           

            // Keep the X scale at a rolling 30 second interval, with one
            // major step between the max X value and the end of the axis
            Scale xScale = zedGraphControl.GraphPane.XAxis.Scale;
            // For example, with Max 30 and MajorStep 5, a tick at 27.0 s moves the axis to 2 to 32
            // s.
            if (time > xScale.Max - xScale.MajorStep)
            {
                xScale.Max = time + xScale.MajorStep;
                xScale.Min = xScale.Max - 30.0;
                
            }

            zedGraphControl.AxisChange();
            zedGraphControl.Invalidate();
            
        }

        private void expandableGroupBox_Resize(object sender, EventArgs e)
        {
            SetSize();
        }
        /// <summary>
        /// Insets the graph 10 px inside the client area: a 394x252 control gives a 374x232 graph
        /// at (10,10).
        /// </summary>
        private void SetSize()
        {
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(-10, -10);
            if (zedGraphControl.Size != rect.Size)
            {
                zedGraphControl.Location = rect.Location;
                zedGraphControl.Size = rect.Size;
            }
        }


        protected override void Dispose(bool disposing)
        {
            // The timer is stopped before the components are disposed so no Tick can reach a
            // half-disposed control, and a later Opened does not start it again.
            sharedDictionary.Opened -= new EventHandler(sharedDictionary_Opened);
            sharedDictionary.Closed -= new EventHandler(sharedDictionary_Closed);
            if (timer != null)
            {
                timer.Enabled = false;
                timer.Stop();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.zedGraphControl = new ZedGraph.ZedGraphControl();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // zedGraphControl
            // 
            this.zedGraphControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.zedGraphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl.Location = new System.Drawing.Point(0, 0);
            this.zedGraphControl.Name = "zedGraphControl";
            this.zedGraphControl.ScrollGrace = 0;
            this.zedGraphControl.ScrollMaxX = 0;
            this.zedGraphControl.ScrollMaxY = 0;
            this.zedGraphControl.ScrollMaxY2 = 0;
            this.zedGraphControl.ScrollMinX = 0;
            this.zedGraphControl.ScrollMinY = 0;
            this.zedGraphControl.ScrollMinY2 = 0;
            this.zedGraphControl.Size = new System.Drawing.Size(394, 252);
            this.zedGraphControl.TabIndex = 0;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // GraphSkin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.zedGraphControl);
            this.Name = "GraphSkin";
            this.Size = new System.Drawing.Size(394, 252);
            this.Load += new System.EventHandler(this.GraphSkin_Load);
            this.ResumeLayout(false);

        }
    }
}
