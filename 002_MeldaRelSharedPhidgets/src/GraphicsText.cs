namespace MeldaRel.SharedPhidgets
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
    using MeldaRel.SharedPhidgets.Utilities;

	/// <summary>
	/// GraphicsText visualizes text/messages on the appliance side, using messages from the shared dictionary.
	/// </summary>
    public class GraphicsText : System.ComponentModel.Component
    {
        private System.ComponentModel.IContainer components = null;

        private string text;
        private System.Drawing.Size imageSize = new System.Drawing.Size(320, 240);
        private System.Drawing.Color background;
        private System.Drawing.Color textcolor;
        private System.Drawing.StringFormat stringformat;
        private int size = 17;
        private System.Drawing.Image smallImage = null;
        private MessageStylePreset messageStylePreset;
        private string headline;
        private UpdatedImageEventHandler updatedImage;

        #region · Dispose ·


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion


        #region · InitializeComponent ·

        /// <summary>
        /// Required method for Designer support. Do not modify the contents of this method.
        /// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}

		#endregion


        #region · Ctor ·


        /// <summary>
        /// Create a component with default values.
        /// </summary>
        public GraphicsText()
        {
            this.InitializeComponent();

            this.InitializeClass();
        }


        /// <summary>
        /// Create a component in the provided container.
        /// </summary>
        public GraphicsText(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            this.InitializeComponent();

            this.InitializeClass();

        }


        /// <summary>
        /// Initialize the default values of the component.
        /// </summary>
        public void InitializeClass()
        {
            this.imageSize = new System.Drawing.Size(320, 240);
            this.background = System.Drawing.Color.Black;
            this.textcolor = System.Drawing.Color.White;
            this.stringformat = new StringFormat();
            this.stringformat.Alignment = System.Drawing.StringAlignment.Center;
            this.stringformat.LineAlignment = System.Drawing.StringAlignment.Center;
        }


        #endregion


        #region · Properties ·


        /// <summary>
        /// The text string to be displayed.
        /// </summary>
        [Category("Text")]
        [Description("The currently displayed text.")]
        public string Text
        {
            get { return this.text; }
            set
            {
                text = value;
            	RefreshImage();
            }
        }

        /// <summary>
        /// The headline text string to be displayed.
        /// </summary>
        [Category("Text")]
        [Description("The currently displayed headline.")]
        public string Headline
        {
            get { return this.headline; }
            set
            {
                headline = value;
                RefreshImage();
            }
        }

        /// <summary>
        /// The text size.
        /// </summary>
		[Category("Text")]
		[Description("The text size.")]
        public int TextSize
		{
			get {return this.size;}
			set 
			{
				this.size = value;
                RefreshImage();
			}
		}

        /// <summary>
        /// The text color of the image.
        /// </summary>
        [Category("Text")]
        [Description("The text color.")]
        public System.Drawing.Color TextColor
        {
            get { return this.textcolor; }
            set
            {
                textcolor = value;
                RefreshImage();
            }
        }

        /// <summary>
        /// The background color of the image.
        /// </summary>
        [Category("Text")]
        [Description("The background color.")]
        public System.Drawing.Color Background
        {
            get { return this.background; }
            set
            {
                background = value;
                RefreshImage();
            }
        }

		/// <summary>
		/// The format of the displayed string. Use System.Drawing.StringFormat().
		/// </summary>
		[Category("Text")]
		[Description("The format of the displayed mesage string (e.g., alignment)")]
        public System.Drawing.StringFormat StringFormat
        {
            get { return this.stringformat; }
            set
            {
                this.stringformat = value;
                RefreshImage();
            }
        }

        /// <summary>
        /// An image that should be displayed besides the text.
        /// </summary>
        [Category("Image")]
        [Description("Display a small image at the right side of the displayed screen.")]
        public System.Drawing.Image SmallImage
        {
            get { return this.smallImage; } 
            set
            {
                this.smallImage = value;
                RefreshImage();
            }
        }

        /// <summary>
        /// The actual image. Use only for retrieving the image data.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Image Image
        {
            // Each read renders a fresh bitmap and raises UpdatedImage, so reading Image is not
            // free of side effects.
            get { return this.RefreshImage();  }
        }

        #endregion

		/// <summary>
		/// Select a message style preset, this overwrites certain settings,
        /// such as the text color and background color.
		/// </summary>
		[Category("Message")]
		[Description("Select one of the message style presets.")]
        public MessageStylePreset MessageStylePreset
        {
            get
            {
                return this.messageStylePreset;
            }
            set
            {
                messageStylePreset = value;
                this.SetMessageStyle();
                RefreshImage();
            }
        }


        #region · Events ·

        /// <summary>
        /// Occurs when the image is updated (e.g., change in text, colors).
        /// </summary>
        [Description("Occurs when the image is updated (e.g., changed text or images).")]
        public event UpdatedImageEventHandler UpdatedImage
        {
            add
            {
                this.updatedImage += value;
            }
            remove
            {
                this.updatedImage -= value;
            }
        }


        internal virtual void OnUpdatedImage(UpdatedImageEventArgs e)
        {
            if (null != this.updatedImage)
            {
                // Each handler is called on its own so one subscriber that throws cannot stop the
                // others; the empty catch drops the exception.
                foreach (UpdatedImageEventHandler h in this.updatedImage.GetInvocationList())
                {
                    // If the subscriber is a Control, InvokeRequired will tell us if we need to 
                    // use Invoke to marshal the call.
                    ISynchronizeInvoke s = h.Target as ISynchronizeInvoke;
                    try
                    {
                        if ((null != s) && s.InvokeRequired)
                        {
                            // Invoke blocks until the control's UI thread has run the handler, so
                            // RefreshImage waits on every such subscriber.
                            s.Invoke(h, new object[] { this, e });
                        }
                        else
                        {
                            h(this, e);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }


        #endregion


        /// <summary>
        /// Presets overwrite colours and format directly through the fields, so no extra refresh
        /// runs per field; the setter refreshes once afterwards.
        /// </summary>
        private void SetMessageStyle()
        {
            switch (this.messageStylePreset)
            {

                case MessageStylePreset.MessageBlackBlue:
                    this.background = Color.Black;
                    this.textcolor = Color.SkyBlue;
					this.stringformat = new StringFormat();
					this.stringformat.Alignment = StringAlignment.Center;
					this.stringformat.LineAlignment = StringAlignment.Center;
					// The two plain presets clear the side picture; MessageWithImage keeps it and
					// MessageGrayscale leaves it as it was.
					this.smallImage = null;
                    break;

                case MessageStylePreset.MessageBlackWhite:
                    this.background = Color.Black;
                    this.textcolor = Color.White;
                    this.stringformat = new StringFormat();
                    this.stringformat.Alignment = StringAlignment.Center;
                    this.stringformat.LineAlignment = StringAlignment.Center;
					this.smallImage = null;
                    break;

				case MessageStylePreset.MessageWithImage:
                    this.background = System.Drawing.Color.FromArgb(255, 231, 231, 209);
                    this.textcolor = Color.Black;
                    this.stringformat = new StringFormat();
                    this.stringformat.Alignment = StringAlignment.Center;
                    this.stringformat.LineAlignment = StringAlignment.Center;
                    // Only this preset changes the text size, and it stays at 16 when another
                    // preset is chosen later.
                    this.size = 16;
                    break;

                case MessageStylePreset.MessageGrayscale:
                    this.background = Color.DarkGray;
                    this.textcolor = Color.White;
                    this.stringformat = new StringFormat();
                    this.stringformat.Alignment = StringAlignment.Center;
                    this.stringformat.LineAlignment = StringAlignment.Center;
                    break;
            }
        }

        /// <summary>
        /// Uses the provided text format information to create an image and return it.
        /// </summary>
        public System.Drawing.Bitmap RefreshImage()
        {
			
            // Returns null at design time, so Image and every property setter yield no bitmap
            // there and UpdatedImage is not raised.
            if (Util.InDevelopmentEnvironment) return null;

            // A new bitmap on every call; the caller and each UpdatedImage subscriber receive this
            // same instance, and it is never disposed here.
            Bitmap bmp = new Bitmap(this.imageSize.Width, this.imageSize.Height);
            FontFamily family = new FontFamily("Arial");

            Graphics g = Graphics.FromImage(bmp);

            try
            {
                // clear background
                g.Clear(this.background);

				// padding top, left, right, bottom, and content padding
				float y_top = 5.0f, x_left = 5.0f, x_right = 5.0f, y_bottom = 5.0f, padding = 5.0f;


				// draw the image
				if (this.smallImage != null) 
				{
					// The side picture is drawn at a fixed 70 by 90 inside a 70 wide strip at the
					// right edge, stretched to that size whatever its aspect.
					float width = 70.0f;
					float height = 90.0f;

					// adjust right space, to allow for the image
					x_right += width + padding;

					// fill that space with a solid colour
					g.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(255, 231, 231, 209)), 
                        new RectangleF(bmp.Width - width, 0, width, bmp.Height));
					
					// draw the image
					g.DrawImage(this.smallImage,
                        new RectangleF(bmp.Width - width, 0, width, height));
				}


                // draw the headline, if there is one
                if (!string.IsNullOrEmpty(this.headline))
                {
                    // With a headline, the body text starts 55 from the top instead of 5, for
                    // example 240 - (55 + 5) = 180 high on the default 240 high bitmap.
                    float headline_height = 50.0f;

					// adjust top space, to allow for headline
					y_top += headline_height;


					// draw a rectangle in the headline area and fill it with a gradient
					RectangleF rf = new RectangleF(0, 0, 
                        bmp.Width - x_right + x_left + x_left, headline_height);

					// An angle of 90 degrees runs the gradient from top to bottom of the headline
					// band.
					LinearGradientBrush gb = new LinearGradientBrush(rf,
						System.Drawing.Color.FromArgb(255, 209, 219, 189),
						System.Drawing.Color.FromArgb(255, 62, 96, 111),
						90.0f );

					g.FillRectangle(gb, rf);

					// create font in a proper size
					int size = 15;
					// The headline always uses size 15 in white, independent of TextSize and
					// TextColor.
					Font ft = new System.Drawing.Font(family, size, FontStyle.Regular );
					System.Drawing.Brush sb = new System.Drawing.SolidBrush(System.Drawing.Color.White);

					// set string format
					RectangleF rf2 = new RectangleF(5.0f, 0, 
						bmp.Width - x_right - 10.0f, headline_height);

					System.Drawing.StringFormat stringformat2 = new System.Drawing.StringFormat();
					stringformat2.Alignment = StringAlignment.Center ;
					stringformat2.LineAlignment = System.Drawing.StringAlignment.Center;

                    g.DrawString(this.headline, ft, sb, rf2, stringformat2);
                }
				


                // create a font with the right size
                Font f = new System.Drawing.Font(family, this.size, FontStyle.Regular);
                Brush sb2 = new System.Drawing.SolidBrush(this.textcolor);


                // prepare rectangle for drawing string
                RectangleF rect = new RectangleF(x_left, y_top, 
					(bmp.Width - (x_right + x_left)), 
					(bmp.Height - (y_bottom + y_top)));

                // draw the text
                g.DrawString(this.text, f, sb2, rect, this.stringformat);
            }
            finally
            {
                // Only the Graphics is released; fonts, brushes and the font family made above are
                // left to the finalizer.
                if (g != null) g.Dispose();
            }


            // raise event to notify subscribers
            OnUpdatedImage(new UpdatedImageEventArgs(bmp));

            return bmp;

        }


        /// <summary>
        /// Determine the optimal font size for the provided size in the provided graphics object.
        /// </summary>
        private int GetOptimalFontSize(Graphics g, Size maximumText, string text)
        {
            // create a font family, the style, and a starting size
            FontFamily fontFamily = new FontFamily("Arial");
            FontStyle fontStyle = FontStyle.Regular;
            int startSize = 5;
            Font f = new System.Drawing.Font(fontFamily, startSize, fontStyle);

            // measure 
            SizeF ms = g.MeasureString(text, f);


            // determine a font size that will fill the maximum height
            // ------------------------------------------------------------
            int heightSize = 5;
            // Grows the size by one point until the measured height reaches the target; an empty
            // string or a target that cannot be reached can keep this loop running.
            while ((int)ms.Height < maximumText.Height)
            {
                heightSize++;
                f = new System.Drawing.Font(fontFamily, heightSize, fontStyle);
        
                // measure 
                ms = g.MeasureString(text, f);
			}

            // determine a font size that will fill the maximum width
            // ------------------------------------------------------------
            f = new System.Drawing.Font(fontFamily, startSize, fontStyle);
            ms = g.MeasureString(text, f);
            

            // Restarts from 5 so the width search is independent of the height result.
            int widthSize = 5;
            while ((int)ms.Width < maximumText.Width)
            {
                // increase font size
                widthSize++;
                f = new System.Drawing.Font(fontFamily, widthSize, fontStyle);

                // measure 
                ms = g.MeasureString(text, f);

            }

            // the width and height would need different font sizes, select smaller ones
            int fontsize = Math.Min(heightSize, widthSize);

            return fontsize;

        }

    }
}
