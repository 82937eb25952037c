using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZedGraph
{
	/// <summary>
	/// A simple <see cref="PointPairBase"/> subclass that implements a single X value and three Y values
	/// (<see cref="PointPair.Y"/>, <see cref="PointPair.Z"/>, and <see cref="PointPair4.T"/>).
	/// </summary>
	[Serializable]
	public class PointPair4 : PointPair, ISerializable
	{
		/// <summary>
		/// Constructs a PointPair with an integer value of 0 for X and double values of 0 for
		/// Y and Z.
		/// </summary>
		public PointPair4()
		{
			this.T = 0;
		}
		/// <summary>
		/// Constructs a PointPair with the specified values for X, Y, Z and T.
		/// </summary>
		/// <param name="x">The x double value for this PointPair</param>
		/// <param name="y">The y double value for this PointPair</param>
		/// <param name="z">The z double value for this PointPair</param>
		public PointPair4( double x, double y, double z, double t ) : base(x, y, z)
		{
			// X, Y and Z are handled by the base constructor. Only T is set here.
			this.T = t;
		}
		/// <summary>
		/// Constructs a PointPair with the specified values for X, Y, Z and T with an associated text
		/// label.
		/// </summary>
		/// <param name="x">The x double value for this PointPair</param>
		/// <param name="y">The y double value for this PointPair</param>
		/// <param name="z">The z double value for this PointPair</param>
		/// <param name="label">A text string that will be associated with this PointPair</param>
		public PointPair4( double x, double y, double z, double t, string label ) : base(x, y, z, label)
		{
			this.T = t;
		}

		/// <summary>
		/// Constructs a PointPair from an existing instance
		/// </summary>
		/// <param name="rhs">A reference to the PointPair4 instance to be replicated</param>
		public PointPair4( PointPair4 rhs ) : base( (PointPair)rhs )
		{
			// The base copy handles X, Y, Z and the label. T must be copied separately.
			this.T = rhs.T;
		}

		#region Serialization
		/// <summary>
		/// Current schema value that defines the version of the serialized file
		/// </summary>
		public const int schema3 = 11;

		/// <summary>
		/// This PointPair's double-precision <see cref="T"/> value.
		/// </summary>
		public double T;

		/// <summary>
		/// Constructor for deserializing objects
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
		/// </param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data
		/// </param>
		protected PointPair4( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// The schema value is just a file version parameter.  You can use it to make future versions
			// backwards compatible as new member variables are added to classes
			int sch = info.GetInt32( "schema3" );

			// The base constructor has already read X, Y and Z. T is read by the same name that
			// GetObjectData writes.
			T = info.GetDouble( "T" );
		}

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> instance with the data needed to serialize the target object
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data</param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data</param>
		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The base fields are written first, and the schema3/T names must match the
			// deserializing constructor.
			base.GetObjectData( info, context );

			info.AddValue( "schema3", schema3 );
			info.AddValue( "T", T );
		}

		#endregion

		/// <summary>
		/// Gets a bool value to indicate whether or not this <see cref="PointPair"/> has a valid
		/// data value.
		/// </summary>
		/// <remarks>
		/// A <see cref="PointPair"/> is defined as invalid if it is missing
		/// the <see cref="PointPair.Y"/> and/or <see cref="PointPair.Z"/> values.
		/// </remarks>
		public bool IsInvalid4D
		{
			get
			{
				// The point is invalid if any of X, Y, Z or T is Missing, infinite or NaN. This is
				// stricter than checking Y and Z alone.
				return	(	this.X == PointPairBase.Missing ||
							this.Y == PointPairBase.Missing ||
							this.Z == PointPairBase.Missing ||
							this.T == PointPairBase.Missing ||
							double.IsInfinity( this.X ) ||
							double.IsInfinity( this.Y ) ||
							double.IsInfinity( this.Z ) ||
							double.IsInfinity( this.T ) ||
							double.IsNaN( this.X ) ||
							double.IsNaN( this.Y ) ||
							double.IsNaN( this.Z ) ||
							double.IsNaN( this.T )
						);
			}
		}
			
				
		/// <summary>
		/// Returns a comma separated string of the point values, using the
		/// current culture's number formatting.
		/// </summary>
		/// <returns>A comma separated string of the point values</returns>
		public string ToString( bool isShowZT )
		{
			// "G" gives the shortest round-trip-style general format under the current culture.
			return ToString( "G", isShowZT );
		}

		/// <summary>
		/// Returns a comma separated string of the point values, using the
		/// specified formatting.
		/// </summary>
		/// <returns>A comma separated string of the point values</returns>
		public string ToString( string format, bool isShowZT )
		{
			// When isShowZT is false, only X and Y are shown, for example "( 1, 2 )".
			return "( " + this.X.ToString(format) + ", " +
				this.Y.ToString(format) +
				( isShowZT ? ", " + this.Z.ToString(format) + ", " + this.T.ToString(format) : "" ) +  
				" )";
		}

		/// <summary>
		/// Returns a comma separated string of the point values, using the
		/// specified formatting for each axis value.
		/// </summary>
		/// <returns>A comma separated string of the point values</returns>
		public string ToString( string formatX, string formatY, string formatZ, string formatT )
		{
			return "( " + this.X.ToString(formatX) + ", " +
				this.Y.ToString(formatY) + ", " +
				this. Z.ToString(formatZ) + ", " +
				this.T.ToString(formatT) + " )";
		}
	}
}
