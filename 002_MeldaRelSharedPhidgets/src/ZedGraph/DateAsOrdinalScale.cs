using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZedGraph
{
	/// <summary>
	/// A scale that places date values at ordinal positions, labelling each
	/// ordinal position with the date of the matching point.
	/// </summary>
	[
	Serializable()
	]
	internal class DateAsOrdinalScale : Scale, ISerializable
	{
		/// <summary>
		/// The current schema value that defines the version of the serialized file
		/// </summary>
		public const int schema2 = 10;
		/// <summary>
		/// Constructor that defines the owner <see cref="Axis"/>.
		/// </summary>
		/// <param name="owner">The <see cref="Axis"/> that owns this <see cref="Scale"/></param>
		public DateAsOrdinalScale(Axis owner) : base(owner)
		{
		}

		/// <summary>
		///Constructor that copies the <see cref="Scale"/> data from
		///the existing <see cref="Scale" /> object.
		/// </summary>
		/// <param name="rhs">The <see cref="Scale" /> object from which to copy</param>
		public DateAsOrdinalScale(Scale rhs, Axis owner) : base(rhs, owner)
		{
		}

		/// <summary>
		/// Create a new object as a copy of this <see cref="DateAsOrdinalScale" /> object.
		/// </summary>
		/// <returns>A new object, which is a copy of this object</returns>
		public override Scale Clone( Axis owner )
		{
			// The copy constructor copies only base Scale data, because this class adds no fields
			// of its own.
			return new DateAsOrdinalScale( this, owner );
		}

		/// <summary>
		/// Gets the <see cref="AxisType" /> for this <see cref="DateAsOrdinalScale" />
		/// </summary>
		public override AxisType Type
		{
			get { return AxisType.DateAsOrdinal; }
		}

		/// <summary>
		/// The minimum value for this scale, kept within the valid date range.
		/// </summary>
		public override double Min
		{
			get { return _min; }
			// XDate.MakeValidDate keeps the value in the valid date range, so Min can read back
			// different from what was assigned.
			set { _min = XDate.MakeValidDate( value ); }
		}

		/// <summary>
		/// The maximum value for this scale, kept within the valid date range.
		/// </summary>
		public override double Max
		{
			get { return _max; }
			set { _max = XDate.MakeValidDate( value ); }
		}

		/// <summary>
		/// Do all the calculations required to select the size of the major and minor steps to use
		/// for each scale on the specified graph pane.
		/// </summary>
		/// <param name="pane">
		/// A reference to the pane whose scales are being evaluated.  Any scale range
		/// values that are set with Min or Max will be respected (e.g.,
		/// <see cref="Scale.Min" />).  Scale ranges that are automatic (<see cref="Scale.Default.Min"/>
		/// </param>
		/// <param name="g">
		/// A graphic device object to be drawn into.  This is normally e.Graphics from the
		/// PaintEventArgs argument to the Paint() method.
		/// </param>
		/// <param name="scaleFactor">
		/// The scaling factor to be used for rendering objects.  This is calculated and passed
		/// down by the parent GraphPane.AxisChange() method
		/// </param>
		public override void PickScale( GraphPane pane, Graphics g, float scaleFactor )
		{
			// base.PickScale runs twice: here before the date step size is chosen, and again after
			// CalcDateStepSize has set the steps on this scale.
			base.PickScale( pane, g, scaleFactor );

			double minX, maxX, minY, maxY;
			// Stays at 1.0 when no curve belongs to this axis.
			double tmpRange = 1.0;

			// Calculate a valid range for the axis
			foreach ( CurveItem curve in pane.CurveList )
			{
				// Each matching curve overwrites tmpRange, so only the last one's span is used.
				// E.g. spans of 10 and then 3 give 3.
				if ( ( _ownerAxis is Y2Axis && curve.IsY2Axis == true ) ||
					( _ownerAxis is YAxis && curve.IsY2Axis == false ) ||
					( _ownerAxis is X2Axis && curve.IsX2Axis == true ) ||
					( _ownerAxis is XAxis && curve.IsX2Axis == false ) )
				{
					curve.GetRange( out minX, out maxX, out minY, out maxY, false, false, pane );
					if ( _ownerAxis is XAxis || _ownerAxis is X2Axis )
						// its an X axis
						tmpRange = maxX - minX;
					else
						// its a Y axis
						tmpRange = maxY - minY;
				}
			}

			// The X step target is used for Y axes as well.
			DateScale.CalcDateStepSize( tmpRange, Scale.Default.TargetXSteps, this );

			base.PickScale( pane, g, scaleFactor );
			// The ordinal step runs last, after the date step size has been set.
			OrdinalScale.PickScale( pane, g, scaleFactor, this );
		}

		/// <summary>
		/// Get the axis label for the given ordinal position.  This method
		/// is normally only called internally by <see cref="GraphPane.AxisChange()"/>
		/// to create the axis labels for the default case where a text label is not
		/// specified.
		/// </summary>
		/// <param name="pane">
		/// A reference to the <see cref="ZedGraph.GraphPane"/> object that is the parent or
		/// owner of this object.
		/// </param>
		/// <param name="index">
		/// The required index (zero-based integer).
		/// </param>
		/// <param name="dVal">
		/// A double precision ordinal value indicating the position for which the value will be returned
		/// </param>
		/// <returns>
		/// The label value as a string.
		/// </returns>
		internal override string MakeLabel( GraphPane pane, int index, double dVal )
		{
			// The default format is assigned once and then stays on the scale.
			if ( _format == null )
				_format = Scale.Default.Format;
			double temp;

			// Ordinal 1 maps to point 0, and fractions truncate, e.g. 3.7 gives index 2. The label
			// is always the X value of the first curve's point, formatted as a date. Without such
			// a point the label is empty.
			int pointIndex = (int) dVal - 1;		// point indexes are zero based, ordinals start @ 1

			// CurveList[0] is used by default, because the user may have overridden normal CurveList[index]
			// ordering, by setting Axis.ScaleOrdinalMap
			if ( pane.CurveList.Count > 0 && pointIndex >= 0 && pane.CurveList[0].Points.Count > pointIndex )
			{
				// found a curve
				temp = pane.CurveList[0].Points[pointIndex].X;

				// show label in the chosen format
				return XDate.ToString( temp, _format );
			}
			else
				return String.Empty;	// need curveList.Points for mouse readout
		}

		#region Serialization

		/// <summary>
		/// Constructor for deserializing objects
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
		/// </param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data
		/// </param>
		protected DateAsOrdinalScale( SerializationInfo info, StreamingContext context ) :
			base( info, context )
		{
			// The schema value is just a file version parameter.  You can use it to make future versions
			// backwards compatible as new member variables are added to classes
			int sch = info.GetInt32( "schema2" );
		}

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> instance with the data needed to serialize the target object
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data</param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data</param>
		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			// The deserializing constructor reads this key with GetInt32, so a stream without it
			// fails to load.
			info.AddValue( "schema2", schema2 );
		}
		#endregion
	}
}
