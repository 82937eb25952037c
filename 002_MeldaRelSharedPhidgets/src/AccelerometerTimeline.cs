/*
 * Draws a live strip chart of an accelerometer's first three axes against seconds elapsed since
 * the control loaded, using a ZedGraph pane inside a collapsible group box. Assigning
 * Accelerometer hooks the device's attach and detach events. The attach path runs on the UI
 * thread: it labels the box with the serial number, starts a 50 ms timer and sets isInitialized,
 * and the detach path reverses these steps. Each timer tick appends the current acceleration of up
 * to three axes to rolling point lists and slides a 30-second window along the X axis. Load has to
 * run before ticks can plot anything, because it creates the curves that the ticks write into.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
    public class AccelerometerTimeline: UserControl, IComponentSkin
    {
        /// <summary>
        /// Environment.TickCount in milliseconds, taken when the control loads; every plotted X
        /// value is (TickCount - tickStart) / 1000, so a sample taken 2,500 ms after load lands at
        /// 2.5 s.
        /// </summary>
        private int tickStart = 0;
        private GraphPane myPane;
        private LineItem curveX;
        private LineItem curveY;
        private LineItem curveZ;

        private Accelerometer accelerometer;

        private System.ComponentModel.IContainer components = null;
        private ExpandableGroupBox expandableGroupBox;
        private ZedGraphControl zedGraphControl;
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// Set only by AttachExecute and cleared by DetachExecute; timer_Tick does nothing while it
        /// is false.
        /// </summary>
        private bool isInitialized = false;
        
        public AccelerometerTimeline()
        {
            InitializeComponent();
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public BaseComponent BaseComponent
        {
            get
            {
                return accelerometer;
            }
            set
            {
                // A null value, or any assignment made while running in the designer, is ignored
                // and leaves the current device in place.
                if (value == null || Util.InDevelopmentEnvironment)
                    return;

                // The exact-type comparison means an instance of a class derived from
                // Accelerometer is ignored here, unlike an is or as test.
                if (value.GetType() == typeof(Accelerometer))
                    this.Accelerometer = value as Accelerometer;
            }
        }
        [
        Category("SharedPhidgets"),
        Description("The accelerometer component to skin.")
        ]
        public Accelerometer Accelerometer
        {
            get
            {
                return accelerometer;
            }
            set
            {
                // The previous device's handlers are removed before the field changes, so its
                // events stop reaching this control; assigning null therefore just unhooks
                // everything.
                if (null != accelerometer)
                {
                    accelerometer.Attach -= new EventHandler(accelerometer_Attach);
                    accelerometer.Detach -= new EventHandler(accelerometer_Detach);
                    accelerometer.AccelerationChangeAsynchronous -= new AccelerationChangeEventHandler(accelerometer_AccelerationChange);
                }

                accelerometer = value;
                if (null != accelerometer)
                {
                    accelerometer.Attach += new EventHandler(accelerometer_Attach);
                    accelerometer.Detach += new EventHandler(accelerometer_Detach);
                    accelerometer.AccelerationChangeAsynchronous += new AccelerationChangeEventHandler(accelerometer_AccelerationChange);

                    // If the device is already attached when it is assigned, the attach handler is
                    // called directly, so the label and timer are set up without waiting for an
                    // Attach event.
                    if (accelerometer.Attached)
                        accelerometer_Attach(accelerometer, EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// Sets the whole control's height to the group box's collapsed or full height, so the
        /// surrounding layout follows the collapse state.
        /// </summary>
        private void expandableGroupBox_CollapseBoxClickedEvent(object sender)
        {
            if (expandableGroupBox.IsCollapsed)
            {
                this.Height = expandableGroupBox.CollapsedHeight;
            }
            else
            {
                this.Height = expandableGroupBox.FullHeight;
            }
        }

        /// <summary>
        /// Does nothing before Load has set myPane; showing also rewrites the title texts, not just
        /// their visibility.
        /// </summary>
        private void ShowLabels(bool show)
        {
            if (myPane == null)
                return;

            if (show)
            {
                myPane.Title.Text = "Accelerometer";
                myPane.XAxis.Title.Text = "Time (Seconds)";
                myPane.YAxis.Title.Text = "Axis";

                myPane.Title.IsVisible = true;
                myPane.XAxis.Title.IsVisible = true;
                myPane.YAxis.Title.IsVisible = true;
            }
            else
            {
                myPane.Title.IsVisible = false;
                myPane.XAxis.Title.IsVisible = false;
                myPane.YAxis.Title.IsVisible = false;
            }
        }
        /// <summary>
        /// Hides or shows the legend and both axes together; like ShowLabels it needs myPane from
        /// Load.
        /// </summary>
        private void ShowAxis(bool show)
        {
            
            if (myPane == null)
                return;

            if (show)
            {
                myPane.Legend.IsVisible = true;
                myPane.YAxis.IsVisible = true;
                myPane.XAxis.IsVisible = true;
            }
            else
            {
                myPane.Legend.IsVisible = false;
                myPane.YAxis.IsVisible = false;
                myPane.XAxis.IsVisible = false;
            }
        }

        private void AccelerometerTimeline_Load(object sender, EventArgs e)
        {
            myPane = zedGraphControl.GraphPane;

            ShowLabels(true);

            // Each list keeps only the latest 1200 points and drops the oldest. At one sample per
            // 50 ms tick that is 60 seconds of data, twice the 30-second visible window.
            RollingPointPairList listX = new RollingPointPairList(1200);
            RollingPointPairList listY = new RollingPointPairList(1200);
            RollingPointPairList listZ = new RollingPointPairList(1200);

            // Initially, the curves are added with no data points (lists are empty)
            // and there will be no symbols
            curveX = myPane.AddCurve("X Axis (0)",
               listX, Color.Red, SymbolType.None);
            curveY = myPane.AddCurve("Y Axis (1)",
               listY, Color.Green, SymbolType.None);
            curveZ = myPane.AddCurve("Z Axis (2)",
               listZ, Color.Blue, SymbolType.None);


            curveX.Line.Width = 2.0F;
            curveY.Line.Width = 2.0F;
            curveZ.Line.Width = 2.0F;

            // The X axis starts at 0 to 30 s with major grid lines every 5 s. The Y axis is pinned
            // to -1.1 to 1.1 with auto-scaling off, so the AxisChange call on each tick does not
            // rescale it.
            myPane.XAxis.Scale.Min = 0;
            myPane.XAxis.Scale.Max = 30;
            myPane.XAxis.Scale.MinorStep = 1;
            myPane.XAxis.Scale.MajorStep = 5;
            myPane.XAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.Scale.MaxAuto = false;
            myPane.YAxis.Scale.MinAuto = false;
            myPane.YAxis.Scale.Min = -1.1;
            myPane.YAxis.Scale.Max = 1.1;
            myPane.Fill = new Fill(Color.FromArgb(240, 240, 240));
            myPane.Title.IsVisible = false;


            zedGraphControl.AxisChange();


            
            
            // The time origin is set here, not at attach, so X values count from when the control
            // loaded.
            tickStart = Environment.TickCount;
            // The title hidden just above can come back here: at the default 509x300 size SetSize
            // computes a 489x280 area, which is at least 250x200, so ShowLabels(true) makes the
            // title visible again.
            SetSize();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Ticks before AttachExecute or after DetachExecute are ignored.
            if (!isInitialized)
                return;

            if (accelerometer == null || !accelerometer.Attached)
            {
                
            }
            else
            {

                try
                {
                    // Time is measured in seconds
                    double time = (Environment.TickCount - tickStart) / 1000.0;


                    // Axes are sampled in order. A missing curve or a non-editable point list
                    // returns from the whole tick, which skips the later axes and the redraw.
                    if (accelerometer.Axes.Count > 0)
                    {
                        if (curveX == null)
                            return;

                        ZedGraph.IPointListEdit listX = curveX.Points as ZedGraph.IPointListEdit;

                        // If this is null, it means the reference at curveX.Points does not
                        // support IPointListEdit, so we won't be able to modify it
                        if (listX == null)
                            return;


                        listX.Add(time, accelerometer.Axes[0].Acceleration);
                    }

                    if (accelerometer.Axes.Count > 1)
                    {
                        if (curveY == null)
                            return;

                        ZedGraph.IPointListEdit listY = curveY.Points as ZedGraph.IPointListEdit;

                        // If this is null, it means the reference at curveY.Points does not
                        // support IPointListEdit, so we won't be able to modify it
                        if (listY == null)
                            return;


                        listY.Add(time, accelerometer.Axes[1].Acceleration);
                    }

                    if (accelerometer.Axes.Count > 2)
                    {
                        if (curveZ == null)
                            return;

                        ZedGraph.IPointListEdit listZ = curveZ.Points as ZedGraph.IPointListEdit;

                        // If this is null, it means the reference at curveZ.Points does not
                        // support IPointListEdit, so we won't be able to modify it
                        if (listZ == null)
                            return;


                        listZ.Add(time, accelerometer.Axes[2].Acceleration);
                    }

                    // Keep the X scale at a rolling 30 second interval, with one
                    // major step between the max X value and the end of the axis
                    Scale xScale = zedGraphControl.GraphPane.XAxis.Scale;
                    // The window moves once the newest time passes one major step before the right
                    // edge. With Max 30 and MajorStep 5, a sample at 26.2 s sets Max to 31.2 and
                    // Min to 1.2.
                    if (time > xScale.Max - xScale.MajorStep)
                    {
                        xScale.Max = time + xScale.MajorStep;
                        xScale.Min = xScale.Max - 30.0;
                    }

                    // AxisChange reapplies the scale changes and Invalidate queues a repaint that
                    // shows the new points.
                    zedGraphControl.AxisChange();
                    zedGraphControl.Invalidate();
                }
                catch (System.Exception)
                {
                }
            }
        }

        private void expandableGroupBox_Resize(object sender, EventArgs e)
        {
            SetSize();
        }
        /// <summary>
        /// Shrinks the client area by 10 px on each side: a 509x300 control gives a 489x280 graph
        /// at (10,10). Titles are hidden below 250x200, and the legend and axes below 80x60,
        /// leaving only the curves at small sizes.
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

            if (rect.Width < 250 || rect.Height < 200)
            {
                ShowLabels(false);
            }
            else
            {
                ShowLabels(true);
            }

            if (rect.Width < 80 || rect.Height < 60)
            {
                ShowAxis(false);
            }
            else
            {
                ShowAxis(true);
            }
        }

        private void accelerometer_AccelerationChange(object sender, AccelerationChangeEventArgs e)
        {
        }
        /// <summary>
        /// Appends one reading to the curve chosen by e.Index 0, 1 or 2, at the current elapsed
        /// time, then slides the X window and redraws as timer_Tick does. Any other index adds no
        /// point but still redraws.
        /// </summary>
        private void AccelerationChange(AccelerationChangeEventArgs e)
        {
            // Time is measured in seconds
            double time = (Environment.TickCount - tickStart) / 1000.0;
            {
                if (e.Index == 0)
                {
                    if (curveX == null)
                        return;

                    ZedGraph.IPointListEdit listX = curveX.Points as ZedGraph.IPointListEdit;

                    // If this is null, it means the reference at curveX.Points does not
                    // support IPointListEdit, so we won't be able to modify it
                    if (listX == null)
                        return;


                    listX.Add(time, e.Acceleration);
                }
                else if (e.Index == 1)
                {
                    if (curveY == null)
                        return;

                    ZedGraph.IPointListEdit listY = curveY.Points as ZedGraph.IPointListEdit;

                    // If this is null, it means the reference at curveY.Points does not
                    // support IPointListEdit, so we won't be able to modify it
                    if (listY == null)
                        return;


                    listY.Add(time, e.Acceleration);
                }
                else if (e.Index == 2)
                {
                    if (curveZ == null)
                        return;

                    ZedGraph.IPointListEdit listZ = curveZ.Points as ZedGraph.IPointListEdit;

                    // If this is null, it means the reference at curveZ.Points does not
                    // support IPointListEdit, so we won't be able to modify it
                    if (listZ == null)
                        return;


                    listZ.Add(time, e.Acceleration);
                }
            }


            // Keep the X scale at a rolling 30 second interval, with one
            // major step between the max X value and the end of the axis
            Scale xScale = zedGraphControl.GraphPane.XAxis.Scale;
            if (time > xScale.Max - xScale.MajorStep)
            {
                xScale.Max = time + xScale.MajorStep;
                xScale.Min = xScale.Max - 30.0;
            }

            zedGraphControl.AxisChange();
            zedGraphControl.Invalidate();
        }
        private delegate void AccelerationChangeExecuteDelegate(AccelerationChangeEventArgs e);

        /// <summary>
        /// When the event is raised on a thread other than the control's, the work goes through
        /// Invoke, which blocks the caller until AttachExecute has finished on the control's
        /// thread.
        /// </summary>
        private void accelerometer_Attach(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AttachExecuteDelegate(AttachExecute));
            }
            else
            {
                AttachExecute();
            }
        }
        private void AttachExecute()
        {
            expandableGroupBox.Text = "Accelerometer - Serial# " + accelerometer.DeviceDescription.SerialNumber.ToString();

            // A Windows Forms timer raises Tick on the UI thread, so ticks never run at the same
            // time as AttachExecute or DetachExecute.
            timer.Enabled = true;
            timer.Start();

            isInitialized = true;
        }
        private delegate void AttachExecuteDelegate();

        private void accelerometer_Detach(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DetachExecuteDelegate(DetachExecute));
            }
            else
            {
                DetachExecute();
            }
        }
        /// <summary>
        /// Clears the flag first so that no tick samples the detached device, stops the timer if it
        /// is running and restores the not-attached title.
        /// </summary>
        private void DetachExecute()
        {
            isInitialized = false;

            if (timer.Enabled)
            {
                timer.Stop();
                timer.Enabled = false;
            }

            expandableGroupBox.Text = "Accelerometer - Not Attached";
        }
        private delegate void DetachExecuteDelegate();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Assigning null through the property unhooks the device's events, so this device no
            // longer calls a disposed control.
            if (disposing)
                Accelerometer = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the graph fills the group box and the timer ticks every 50 ms.
        /// Load and the group box's Resize and collapse events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.expandableGroupBox = new ExpandableGroupBox(this.components);
            this.zedGraphControl = new ZedGraph.ZedGraphControl();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.expandableGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // expandableGroupBox
            // 
            this.expandableGroupBox.ControlParentHeight = false;
            this.expandableGroupBox.Controls.Add(this.zedGraphControl);
            this.expandableGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandableGroupBox.Location = new System.Drawing.Point(0, 0);
            this.expandableGroupBox.Name = "expandableGroupBox";
            this.expandableGroupBox.Padding = new System.Windows.Forms.Padding(8);
            this.expandableGroupBox.ResizeMode = false;
            this.expandableGroupBox.ResizeModeParent = false;
            this.expandableGroupBox.SetContextMenu = null;
            this.expandableGroupBox.Size = new System.Drawing.Size(509, 300);
            this.expandableGroupBox.TabIndex = 2;
            this.expandableGroupBox.TabStop = false;
            this.expandableGroupBox.Text = "Accelerometer - Not Attached";
            this.expandableGroupBox.UseCollapseMode = true;
            this.expandableGroupBox.UseMenuMode = false;
            this.expandableGroupBox.CollapseBoxClickedEvent += new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox.CollapseBoxClickedEventHandler(this.expandableGroupBox_CollapseBoxClickedEvent);
            this.expandableGroupBox.Resize += new System.EventHandler(this.expandableGroupBox_Resize);
            // 
            // zedGraphControl
            // 
            this.zedGraphControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.zedGraphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl.Location = new System.Drawing.Point(8, 21);
            this.zedGraphControl.Name = "zedGraphControl";
            this.zedGraphControl.ScrollGrace = 0;
            this.zedGraphControl.ScrollMaxX = 0;
            this.zedGraphControl.ScrollMaxY = 0;
            this.zedGraphControl.ScrollMaxY2 = 0;
            this.zedGraphControl.ScrollMinX = 0;
            this.zedGraphControl.ScrollMinY = 0;
            this.zedGraphControl.ScrollMinY2 = 0;
            this.zedGraphControl.Size = new System.Drawing.Size(493, 271);
            this.zedGraphControl.TabIndex = 0;
            // 
            // timer
            // 
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // AccelerometerTimeline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandableGroupBox);
            this.Name = "AccelerometerTimeline";
            this.Size = new System.Drawing.Size(509, 300);
            this.Load += new System.EventHandler(this.AccelerometerTimeline_Load);
            this.expandableGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
