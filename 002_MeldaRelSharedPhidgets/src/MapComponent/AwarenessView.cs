/*
 * Draws one device from the shared dictionary as a round map marker whose ring shows its recent
 * activity. The constructor subscribes to every entry under the device path, and each notification
 * adds a value through AddValue. Every 500 ms the timer averages those values into a 360-slot
 * history queue and sets newValue. The renderer thread started by StartRenderer then redraws that
 * history into a new bitmap and swaps it into buffer. A second timer invalidates the control, and
 * Paint copies buffer to the screen. Marker size and the detail drawn follow the zoom passed to
 * SetCenterPosition, or a mode the user cycles with the mouse.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Utilities;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets;

namespace MeldaRel.SharedPhidgets.MapComponent
{
	public class AwarenessView : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Marker diameters in pixels for the large, small and tiny views.
        /// </summary>
        public static int SIZE_LARGE = 110;	
        public static int SIZE_SMALL = 50;
        public static int SIZE_TINY = 30;	

        private Point location = new Point();
		private bool debug = false;
		private int opacity;
		private int opacityProcent = 100;
		/// <summary>
		/// Activity history holding 360 ints, oldest first, each one the average for one timer
		/// tick.
		/// </summary>
		private Queue valuesUnsync = new Queue();
		/// <summary>
		/// Synchronized wrapper through which all code reaches the history; the renderer also locks
		/// its SyncRoot while taking a snapshot.
		/// </summary>
		private Queue values;
		private Queue eventsUnsync = new Queue();
		private Queue events;
		private System.Random random = new Random();
		private Brush brushBackground;
		private Pen penWhite = new Pen(Color.FromArgb(255, 255, 255, 255), 2);
		private Pen penBlack = new Pen(Color.FromArgb(255, 0, 0, 0), 2);
		private Pen penBlackThin = new Pen(Color.FromArgb(255, 0, 0, 0), 1);
		private Pen penWhiteTransparent = new Pen(Color.FromArgb(125, 255, 255, 255));
		private Brush brushBlackTransparent = new SolidBrush(Color.FromArgb(125, 0, 0, 0));
        private Brush brushBlackTransparent2 = new SolidBrush(Color.FromArgb(120, 0, 0, 0));
        private Brush brushBlack = new SolidBrush(Color.FromArgb(255, 0, 0, 0));
		private Brush brushWhite = new SolidBrush(Color.FromArgb(255, 255, 255, 255));
		private Brush brushGray = new SolidBrush(Color.FromArgb(255, 125, 125, 125));
		private Font fontArialBold = new Font("Arial", 12, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		private Font fontArialSmall = new Font("Arial", 6, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        private StringFormat stringFormat = new StringFormat();
		private Thread renderer;
		/// <summary>
		/// Unit vectors for 60 clock-like steps of 6 degrees, filled for indices 0 to 60; index 0
		/// and index 60 both point straight up.
		/// </summary>
		private double[] degreeCosinus = new double[70];
		private double[] degreeSinus = new double[70];
		/// <summary>
		/// Unit vectors for each degree, filled for indices 0 to 360 in the same orientation, used
		/// for the full 360-value ring.
		/// </summary>
		private double[] degreeCosinus360 = new double[370];
		private double[] degreeSinus360 = new double[370];
        private bool initialized = false;
		/// <summary>
		/// Set after a new image or a size change; the invalidate timer repaints while it is true.
		/// </summary>
		private bool redraw = true;
		/// <summary>
		/// Set by the timer when the history changes and cleared by the renderer once it has drawn,
		/// so an image is rebuilt only on new data.
		/// </summary>
		private bool newValue = true;
		private Bitmap buffer;		
		/// <summary>
		/// Only indices 0 to 30 of pens and 0 to 90 of pens360 are filled.
		/// </summary>
		private Pen[] pens = new Pen[40];
		private Pen[] pens360 = new Pen[100];
		private int border = 15;
		/// <summary>
		/// Running sum and count of the values added since the last timer tick.
		/// </summary>
		private int newValueAdd;
		private int newValueDivide;
		private bool visible = true;
		/// <summary>
		/// True in the large view, which draws the whole history and the text labels.
		/// </summary>
		private bool renderFullView = false;
        private bool renderFullViewManual = false;
		private double speed = 1;
        private string type;
        private string path;
        private int zoom = 0;
        private bool attached = true;
        private string idLetter = "A";
        private string idLabel = "";
        private string idSerial = "";
        private Filter filter;
        private bool appliance = false;
        /// <summary>
        /// Standard lets the zoom choose the size; the other modes fix the size until the user
        /// changes mode.
        /// </summary>
        private ManualRendering manualRendering = ManualRendering.Standard;

        private SharedDictionary sharedDictionary;
        private Subscription subscription;

        public AwarenessView(string generalType, string path, Filter filter)
        {
            this.filter = filter;
            this.idLetter = Util.GetUniqueIdentifier(path);
            this.type = generalType;
            this.path = path;

            // A sensor path is refined to its display type. A result that is still a sensor keeps
            // the sensor colour, and any other result gets the actuator colour.
            if (this.type == MapControl.TYPE_SENSOR)
            {
                this.type = Util.GetComponentVisType(this.path);

                if (this.type == MapControl.TYPE_SENSOR)
                {
                    this.brushBackground = new SolidBrush(MapControl.COLOR_SENSOR_LIGHT);
                    this.BackColor = MapControl.COLOR_SENSOR_LIGHT;
                }
                else
                {
                    this.brushBackground = new SolidBrush(MapControl.COLOR_ACTUATOR_LIGHT);
                    this.BackColor = MapControl.COLOR_ACTUATOR_LIGHT;
                }
            }
            else if (this.type == MapControl.TYPE_APPLIANCE)
            {
                this.appliance = true;
                this.brushBackground = new SolidBrush(MapControl.COLOR_APPLIANCE_LIGHT);
                this.BackColor = MapControl.COLOR_APPLIANCE_LIGHT;
            }
            else
            {
                this.brushBackground = new SolidBrush(Color.Blue);
                this.BackColor = Color.Blue;
            }


            this.idSerial = Util.GetSerialFromPath(this.path);
            this.idLabel = Util.GetComponentShortName(this.path);
            // Appliances show a fixed label instead of the short component name.
            if (this.appliance)
            {
                this.idLabel = "Appliance";
            }

            this.stringFormat.Alignment = StringAlignment.Center;
            this.stringFormat.LineAlignment = StringAlignment.Center;
			
			// All access goes through these wrappers so the timer and renderer threads can share
			// the queues.
			this.values = Queue.Synchronized(this.valuesUnsync);
			this.events = Queue.Synchronized(this.eventsUnsync);

            // The control has not been sized yet, so this first buffer only stands in until the
            // renderer produces an image.
            this.buffer = new Bitmap(this.Width, this.Height);
		
			// Prefilling 360 zeros lets the renderer index 0 to 359 from the first frame.
			for(int i = 0; i < 360; i++)
			{
				values.Enqueue(0);
				events.Enqueue(new Queue());
			}

			// Alpha falls linearly with the index: pens[0] is opaque, pens[15] has alpha 127 and
			// pens[30] is fully transparent.
			for(int i = 0; i <= 30; i++)
			{
				double alpha = 255 * (1 - (double)i / 30);
				if(alpha < 0) alpha = 0;
				else if(alpha > 255) alpha = 255;
                pens[i] = new Pen(Color.FromArgb((int)alpha, 255, 255, 255), 2);
            }

			// The same fade spread over 91 thinner pens, so pens360[45] has alpha 127.
			for(int i = 0; i <= 90; i++)
            {
				double alpha = 255 * (1 - (double)i / 90);
				if(alpha < 0) alpha = 0;
				else if(alpha > 255) alpha = 255;
                pens360[i] = new Pen(Color.FromArgb((int)alpha, 255, 255, 255), 1);
			}

			// The angle is i*6 degrees minus 90. In screen coordinates, where y grows downward,
			// index 0 and index 60 point up, 15 points right and 45 points left.
			for(int i = 60; i >= 0; i--)
			{
				double angle;
				angle = (((double)i * 360 / 60) * Math.PI / 180) - Math.PI/2;				
				degreeCosinus[i] = Math.Cos(angle);
				degreeSinus[i] = Math.Sin(angle);
			}

			// One entry per degree in the same orientation: 0 points up, 90 right and 180 down.
			for(int i = 360; i >= 0; i--)
			{
				double angle;
                angle = ((double)i * Math.PI / 180) - Math.PI / 2;
				degreeCosinus360[i] = Math.Cos(angle);
				degreeSinus360[i] = Math.Sin(angle);
			}

            InitializeComponent();

            // User painting with double buffering, so the control only paints the prepared bitmap
            // and does not flicker.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            initialized = true;

            this.sharedDictionary = ConnectionSingleton.Instance.GetSharedDictionary();

            // Listens to every entry under the device path, with the handler attached before
            // EndInit.
            this.subscription = new MeldaRel.Networking.Subscription();
            this.subscription.BeginInit();
            this.subscription.Enabled = true;
            this.subscription.Notified += new SubscriptionEventHandler( subscription_Notified );
            this.subscription.Dictionary = this.sharedDictionary;
            this.subscription.Pattern = this.path + "/*";
            this.subscription.EndInit();
		}

        public bool IsAppliance()
        {
            return this.appliance;
        }

        private void subscription_Notified(object sender, MeldaRel.Networking.SubscriptionEventArgs e)
        {
            // Entries that were there before the view (Enter) and empty paths are ignored. Later
            // code assumes at least five '/'-separated elements.
            if (e.Reason == MeldaRel.Networking.SubscriptionNotification.Enter || e.Path == "") return;

            char[] pathSeperator = {'/'};
            System.Array pathElements = e.Path.Split(pathSeperator);

            if (pathElements.Length < 5) return;

            // Element 4 is the entry name. Element 2 is an ID, and element 3 tells whether the
            // path belongs to an activated appliance.
            string name = pathElements.GetValue(4).ToString();
            if (e.Reason == SubscriptionNotification.Removed)
            {
                if (name == "attached")
                {
                    // A removed attached entry greys the marker.
                    this.attached = false;
                }
            }
            else
            {
                // Removal is the only reason allowed a null value. Every later branch calls
                // GetType on e.Value.
                if (e.Value == null) return;
                // The attached entry only changes how the marker is drawn; its bool value still
                // counts as activity below.
                if (name == "attached")
                {
                    if ((bool)e.Value)
                    {
                        this.attached = true;
                    }
                    else
                    {
                        this.attached = false;
                    }
                }

                string serialOrID = pathElements.GetValue(2).ToString().ToLower();
                string addOrActivate = pathElements.GetValue(3).ToString().ToLower();

                // For an activated appliance, the labels come from its entries under /appliances
                // and are empty when those entries are missing.
                if (addOrActivate == "activated")
                {
                    this.idLabel = GetSharedDictionaryStringEntry( "/appliances/" + serialOrID + "/appliancename");
                    this.idSerial = GetSharedDictionaryStringEntry("/appliances/" + serialOrID + "/ip");
                }
			
			    // With device filtering on, only values the filter accepts count as activity.
			    if(this.filter.IsFilteringDevices())
			    {
					if (!this.filter.IsValid(path, e.Value, e.Value.GetType())) return;
                }

                // An int counts as its own value, while a bool, string or bitmap counts as full
                // activity of 1000. Values of any other type add nothing.
                if (e.Value.GetType() == typeof(int))
                {
                    AddValue((int)e.Value);
                }
                else if (e.Value.GetType() == typeof(bool))
                {
                    AddValue(1000);
                }
                else if (e.Value.GetType() == typeof(string))
                {
                    AddValue(1000);
                }
                else if (e.Value.GetType() == typeof(System.Drawing.Bitmap))
                {
                    AddValue(1000);
                }
            }
        }

        /// <summary>
        /// Returns "" when there is no dictionary or the key is absent; an entry that is present is
        /// cast to string.
        /// </summary>
        private string GetSharedDictionaryStringEntry(string key)
        {
            if (this.sharedDictionary != null)
            {
                if (sharedDictionary.Contains(key))
                {
                    return (string)this.sharedDictionary[key];
                }
            }
            return "";
        }
        private void StoreValue(object obj)
        {

		}

        /// <summary>
        /// Clears and refills the queue inside one lock, so the renderer never snapshots fewer than
        /// 360 values.
        /// </summary>
        public void ResetValues()
        {
			lock(this.values.SyncRoot)
			{
				this.values.Clear();
				for(int i = 0; i < 360; i++)
				{
					this.values.Enqueue(0);
				}
			}
		}

		/// <summary>
		/// Only interrupts the renderer thread. Interrupt takes effect at its Thread.Sleep, where
		/// the renderer ends, as it does when the view is disposed.
		/// </summary>
		~AwarenessView()
		{
            if (this.renderer != null)
            {
                this.renderer.Interrupt();
            }
        }
	
		public string GetPath()
		{
			return this.path;
		}

		/// <summary>
		/// Must be called for the view to show activity; until then Paint draws only the first
		/// buffer. The thread is a background thread, so it does not keep the process alive.
		/// </summary>
		public void StartRenderer()
		{
			this.renderer = new Thread(new ThreadStart(RunRenderer)); 			
			this.renderer.IsBackground = true;
			this.renderer.Start();
		}		

		/// <summary>
		/// Width in pixels of the activity ring, which is also the longest bar drawn in it.
		/// </summary>
		public int Border
		{
			get			
			{
				return this.border;
			}
			set
			{
				this.border = value;
			}
		}

		/// <summary>
		/// Gates only the renderer, which builds no new image while this is false. Declared without
		/// override, it hides Control.Visible for callers using an AwarenessView reference and
		/// leaves the control shown.
		/// </summary>
		public bool Visible
		{
			get			
			{
				return this.visible;
			}
			set
			{
				this.visible = value;
			}
		}

		/// <summary>
		/// Polls every 100 ms and draws only when there is new data and the view is visible. A
		/// ThreadInterruptedException, raised at Sleep after Interrupt, ends the thread, while any
		/// other exception is printed and the loop carries on.
		/// </summary>
		private void RunRenderer()
		{
			Pen pen = new Pen(Color.White, 2);
			while(true)
			{
				try
				{
					if(this.newValue && this.visible)
					{						
						int center_x = this.Width / 2;
						int center_y = this.Height / 2;
						int size = this.Width / 2;
						// For a 110 px view with border 15, size is 55. The outer ring then runs
						// from radius 40 to the edge, and the inner ring from 25 to 40.
						double radius = size - border;
						double innerRadius = size - (border * 2);
						double max = this.border;
						double length = 0;
						Bitmap bmp = new Bitmap(this.Width, this.Height);
						Graphics graph = Graphics.FromImage(bmp);			

						graph.SmoothingMode = SmoothingMode.HighQuality;

                        // Fills the control colour first, then a translucent black disc inside the
                        // outer ring; the region set in Resize clips both to the circle.
                        graph.FillEllipse(this.brushBackground, 0, 0, this.Width, this.Height);
						graph.FillEllipse(brushBlackTransparent, (int)(center_x - radius), (int)(center_y - radius), (int)(radius * 2), (int)(radius * 2));

						int count = 0;

						object[] valArray;
						lock(this.values.SyncRoot)
						{
							valArray = this.values.ToArray();
						}
						// The outer ring shows the newest 60 values. Count 0 is the oldest of
						// them, drawn at index 60 straight up, and each newer value steps one
						// 6-degree slot anticlockwise, so the newest lands at index 1 just right
						// of the top. The older 30 fade in from transparent, and the newer 30 use
						// the opaque pen.
						if(this.manualRendering != ManualRendering.Tiny)
						{
							for(int i = 300; i < 360; i++)
							{
								// A value of 1000 gives a bar border pixels long and 500 gives
								// half that, drawn outward from radius.
								length = (int)valArray[i] * (max / 1000);
								if(count < 30) pen = pens[30 - count];
								else pen = pens[0];

								graph.DrawLine(pen, 
									(float)(degreeCosinus[60 - count] * radius + center_x), (float)(degreeSinus[60 - count] * radius + center_y), 
									(float)(degreeCosinus[60 - count] * radius + degreeCosinus[60 - count] * length + center_x), (float)(degreeSinus[60 - count] * radius + degreeSinus[60 - count] * length + center_y)
									);
								count++; 
							}

							count = 0;
						}
						// The full view draws all 360 values on the inner ring, one degree per
						// value in the same direction, with the oldest at the top. The oldest 90
						// fade in.
						if(this.renderFullView)
						{
							for(int i = 0; i < 360; i++)
							{
								length = (int)valArray[i] * (max / 1000);
								if(count < 90) pen = pens360[90 - count];
								else pen = pens360[0];

                                graph.DrawLine(pen,
                                    (float)(degreeCosinus360[360 - count] * innerRadius + center_x), (float)(degreeSinus360[360 - count] * innerRadius + center_y), 
                                    (float)(degreeCosinus360[360 - count] * innerRadius + degreeCosinus360[360 - count] * length + center_x), (float)(degreeSinus360[360 - count] * innerRadius + degreeSinus360[360 - count] * length + center_y)
									);
								count++; 
							}

							// Black tick at the top marking where the rings start.
							graph.DrawLine(this.penBlack, new Point(this.Width / 2, 0), new Point(this.Width / 2, this.border*2));

                            // A detached device darkens the whole marker.
                            if (!this.attached)
                            {
                                graph.FillEllipse(brushBlackTransparent2, 0, 0, this.Width, this.Height);
                            }

                            // With width 110 and border 15 the disc is 50 px wide and placed at
                            // (30, 30). Its three text rows are 16 px high, at y 35, 49 and 61.
                            int discSize = this.Width - 4 * this.border;
                            Rectangle rect = new Rectangle(new Point(this.Width / 2 - discSize / 2, this.border*2), new Size(discSize, discSize));
							Rectangle stringRect = new Rectangle(new Point(this.Width / 2 - discSize / 2, this.border*2), new Size(discSize, discSize/3));
							stringRect.Y = stringRect.Y + 5;
							if(this.attached)
							{
								graph.FillEllipse(brushWhite, rect);
							}
							else
							{
								graph.FillEllipse(brushGray, rect);
							}
							graph.DrawEllipse(penBlackThin, rect);                          
							if(this.attached)
							{
								graph.DrawString(this.idLetter, fontArialBold, brushBlack, stringRect, stringFormat);
								stringRect.Y = (int)(this.border*2 + discSize / 3d)+3;
								graph.DrawString(this.idLabel, fontArialSmall, brushBlack, stringRect, stringFormat);
								stringRect.Y = (int)(this.border*2 + (discSize / 3d)*2)-2;
								graph.DrawString(this.idSerial, fontArialSmall, brushBlack, stringRect, stringFormat);
							}
							else
							{
								graph.DrawString(this.idLetter, fontArialBold, brushWhite, stringRect, stringFormat);
								stringRect.Y = (int)(this.border*2 + discSize / 3d)+3;
								graph.DrawString(this.idLabel, fontArialSmall, brushWhite, stringRect, stringFormat);
								stringRect.Y = (int)(this.border*2 + (discSize / 3d)*2)-2;
								graph.DrawString(this.idSerial, fontArialSmall, brushWhite, stringRect, stringFormat);
							}
						}
						else
						{
                            if (!this.attached)
                            {
                                graph.FillEllipse(brushBlackTransparent2, 0, 0, this.Width, this.Height);
                            }

                            // In the small view, width 50 with border 15 gives a 20 px disc at
                            // (15, 15). The tiny view is 30 px wide and uses a 20 px disc at (5,
                            // 5) with no top tick.
                            int discSize = this.Width - this.border * 2;
							Rectangle rect = new Rectangle(new Point(this.Width/2 - discSize/2, this.border), new Size(discSize, discSize));
							if(this.manualRendering == ManualRendering.Tiny)
							{
                                int tinyDiscSize = 20;
                                rect = new Rectangle(new Point(5, 5), new Size(tinyDiscSize, tinyDiscSize));
							}
							else
							{
								graph.DrawLine(penBlack, new Point(this.Width / 2, 0), new Point(this.Width / 2, this.border));
							}

                            if (this.attached)
							{
								graph.FillEllipse(brushWhite, rect);
							}
							else
							{
								graph.FillEllipse(brushGray, rect);
							}
							graph.DrawEllipse(penBlackThin, rect);                          
							if(this.attached)
							{
								graph.DrawString(this.idLetter, fontArialBold, brushBlack, rect, stringFormat);
							}
							else
							{
								graph.DrawString(this.idLetter, fontArialBold, brushWhite, rect, stringFormat);
							}
						}
						graph.DrawEllipse(penBlack, 0, 0, size*2, size*2);
						graph.Dispose();

						// The finished bitmap is assigned only at this point, so Paint never shows
						// a half-drawn frame.
						this.redraw = true;
						this.buffer = bmp;
						this.newValue = false;
					}
					Thread.Sleep(100);
				}
				catch(ThreadInterruptedException)
				{
					return;
				}
				catch(Exception e)
				{
                    Console.WriteLine(e.ToString());
				}
			}
		}

        private void AwarenessView_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawImageUnscaled(this.buffer, 0, 0);
        }

		/// <summary>
		/// Only accumulates values; timer_Tick turns the sum and count into one history value.
		/// </summary>
		public void AddValue(int number)
		{
			this.newValueAdd += number;
			this.newValueDivide++;
		}


		public void SetCenterPosition(int x, int y, int zoom)
		{
			this.location.X = x;
			this.location.Y = y;
			this.zoom = zoom;
			this.CalculateSize();
		}

		/// <summary>
		/// Needs the final size, which is why it runs after the size is set: centre (200, 100) at
		/// 110 px gives Left 145 and Top 45.
		/// </summary>
		private void SetLocation()
		{
			this.Left = this.location.X - this.Width/2;
			this.Top = this.location.Y - this.Height/2;
		}

		private void CalculateSize()
		{
			// In Standard mode, a zoom of 20 or more gives the large full view and anything below
			// gives the small one.
			if(this.manualRendering == ManualRendering.Standard)
			{
				if(this.zoom >= 20)
				{
					this.Height = SIZE_LARGE;
					this.Width = SIZE_LARGE;
					this.renderFullView = true;
				}
				else 
				{
					this.Height = SIZE_SMALL;
					this.Width = SIZE_SMALL;
					this.renderFullView = false;
				}
			}
			else if(this.manualRendering == ManualRendering.Large)
			{
				this.Height = SIZE_LARGE;
				this.Width = SIZE_LARGE;
				this.renderFullView = true;		
			}
			else if(this.manualRendering == ManualRendering.Small)
			{
				this.Height = SIZE_SMALL;
				this.Width = SIZE_SMALL;
				this.renderFullView = false;		
			}
			else if(this.manualRendering == ManualRendering.Tiny)
			{
				this.Height = SIZE_TINY;
				this.Width = SIZE_TINY;
				this.renderFullView = false;		
			}

			this.redraw = true;
			SetLocation();
		}

		/// <summary>
		/// Each tick adds one history value and drops the oldest, keeping 360 slots. At 500 ms that
		/// is 180 s of history, of which the outer ring shows the last 30 s.
		/// </summary>
		private void timer_Tick(object sender, System.EventArgs e)
		{
			if(this.debug)
			{
				int number = random.Next(1000);
				values.Enqueue(number);
				values.Dequeue();
				newValue = true;
			}
			else
			{
				// Averages the values added since the last tick, or 0 if none arrived:
				// AddValue(200) followed by AddValue(1000) gives 600. Results above 1000 are
				// capped, and the cast drops the fraction.
				double average = 0;
				if(newValueDivide > 0)
				{
					average = (double)newValueAdd / (double)newValueDivide;
					newValueDivide = 0;
					newValueAdd = 0;
				}
				if(average > 1000) average = 1000;
				values.Enqueue((int)average);
				values.Dequeue();
				newValue = true;
			}
		}

        /// <summary>
        /// Clips the control to its inscribed ellipse, so the corners are neither painted nor
        /// receive the mouse.
        /// </summary>
        private void AwarenessView_Resize(object sender, System.EventArgs e)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddEllipse(new Rectangle(0, 0, this.Width, this.Height));
            this.Region = new Region(graphicsPath);

        }

		private void timerInvalidate_Tick(object sender, System.EventArgs e)
		{
			if(redraw) this.Invalidate();
		}

        private void AwarenessView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }
        /// <summary>
        /// Cycles Standard, Large, Tiny, Small and then back to Large; the mouse never returns the
        /// view to Standard.
        /// </summary>
        private void AwarenessView_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			if(this.manualRendering == ManualRendering.Standard)
			{
				this.manualRendering = ManualRendering.Large;
			}
			else if(this.manualRendering == ManualRendering.Large)
			{
				this.manualRendering = ManualRendering.Tiny;
			}
			else if(this.manualRendering == ManualRendering.Tiny)
			{
				this.manualRendering = ManualRendering.Small;
			}
			else if(this.manualRendering == ManualRendering.Small)
			{
				this.manualRendering = ManualRendering.Large;
			}
			this.CalculateSize();
			Invalidate();
        }

        private void AwarenessView_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			// A right click cycles through the same modes as a double click.
			if(e.Button == MouseButtons.Right)
			{
				if(this.manualRendering == ManualRendering.Standard)
				{
					this.manualRendering = ManualRendering.Large;
				}
				else if(this.manualRendering == ManualRendering.Large)
				{
					this.manualRendering = ManualRendering.Tiny;
				}
				else if(this.manualRendering == ManualRendering.Tiny)
				{
					this.manualRendering = ManualRendering.Small;
				}
				else if(this.manualRendering == ManualRendering.Small)
				{
					this.manualRendering = ManualRendering.Large;
				}
				this.CalculateSize();
				Invalidate();
			}
		}
		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Timer timerInvalidate;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// Disposing the subscription stops notifications, and the interrupt ends the renderer
			// at its next sleep.
			if( disposing )
			{
				this.subscription.Dispose();
				if (this.renderer != null)
					this.renderer.Interrupt();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.timerInvalidate = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // timerInvalidate
            // 
            this.timerInvalidate.Enabled = true;
            this.timerInvalidate.Tick += new System.EventHandler(this.timerInvalidate_Tick);
            // 
            // AwarenessView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AwarenessView";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AwarenessView_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AwarenessView_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.AwarenessView_MouseDoubleClick);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.AwarenessView_MouseClick);
            this.Resize += new System.EventHandler(this.AwarenessView_Resize);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
