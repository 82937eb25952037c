using System;
using System.Collections.Generic;

namespace ZedGraph
{
    /// <summary>
    /// This class contains the full stack of zoom states.
    /// </summary>
    public class ZoomStateStack : List<ZoomState>, ICloneable
    {
		/// <summary>
		/// Default constructor
		/// </summary>
        public ZoomStateStack() {}

		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The ZoomStateStack object from which to copy</param>
        public ZoomStateStack( ZoomStateStack rhs )
        {
            // Each state is copied through the ZoomState copy constructor. Popping or changing the
            // clone therefore leaves this stack's entries untouched.
            foreach ( ZoomState state in rhs )
                this.Add( new ZoomState( state ) );
        }

        /// <summary>
        /// Implement the <see cref="ICloneable" /> interface in a typesafe manner by just
        /// calling the typed version of <see cref="Clone" />
        /// </summary>
        /// <returns>A deep copy of this object</returns>
        object ICloneable.Clone() { return this.Clone(); }

        /// <summary>
        /// Typesafe, deep-copy clone method.
        /// </summary>
        /// <returns>A new, independent copy of this class</returns>
        public ZoomStateStack Clone() { return new ZoomStateStack(this); }

        /// <summary>
        /// Indicates if the stack is empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return ( Count == 0 ); }
        }

        /// <summary>
        /// Pushes a new <see cref="ZoomState"/> instance of the specified type onto the stack.
        /// This also saves the state on the new <see cref="ZoomState"/> instance.
        /// </summary>
        /// <param name="pane">The <see cref="GraphPane"/> instance from which to
        /// obtain the state information. 
        /// </param>
        /// <param name="type">The <see cref="ZoomState.StateType"/> of the new <see cref="ZoomState"/>.
        /// </param>
        /// <returns>The newly added <see cref="ZoomState"/></returns>
        public ZoomState Push( GraphPane pane, ZoomState.StateType type )
        {
            // The new state captures the pane as it is now, so push it before changing the scales
            // if the change should be undoable.
            ZoomState state = new ZoomState( pane, type );
            this.Add( state );
            return state;
        }

        /// <summary>
        /// Pushes an existing <see cref="ZoomState"/> instance onto the stack.
        /// </summary>
        /// <param name="state">The existing <see cref="ZoomState"/> instance to be added</param>
        /// <returns>The newly added <see cref="ZoomState"/></returns>
        public ZoomState Push( ZoomState state )
        {
            // The given instance itself is stored, not a copy. Later changes to it also change the
            // stacked entry.
            this.Add( state );
            return state;
        }

        /// <summary>
        /// Pops a <see cref="ZoomState"/> object off the top of the stack,
        /// and applies it to the respective axis, <see cref="Fonts"/>, and
        /// <see cref="Axis.Scale"/> instances in the given
        /// <paramref name="pane"/>.
        /// </summary>
        /// <param name="pane">The target <see cref="GraphPane"/> instance to
        /// which the state should be applied.</param>
        /// <returns>Returns the <see cref="ZoomState"/> instance that was popped
        /// off the stack, or null if the stack was empty.
        /// </returns>
        public ZoomState Pop( GraphPane pane )
        {
            if ( !IsEmpty )
            {
                // The top of the stack is the last list element, and index 0 is the oldest. The
                // state is removed before it is applied to the pane.
                ZoomState state = this[Count-1];
                this.RemoveAt( Count-1 );
                state.ApplyState( pane );
                return state;
            }
            else
                return null;
        }

        /// <summary>
        /// This method un-stacks all the saved states starting with the latest,
        /// and working it's way back to the earliest.  This effectively reverses
        /// all of the zoom and pan actions, back to whatever state was current
        /// when the stack was first empty.
        /// </summary>
        /// <param name="pane">The target <see cref="GraphPane"/> instance to
        /// which the state should be applied.</param>
        /// <returns>Returns the earliest <see cref="ZoomState"/> instance that was popped
        /// off the stack, or null if the stack was empty.
        /// </returns>
        public ZoomState PopAll( GraphPane pane )
        {
            if ( !IsEmpty )
            {
                // Only the earliest state is applied. All later states are discarded without being
                // applied, and afterwards the stack is empty.
                ZoomState state = this[0];
                Clear();
                state.ApplyState( pane );
                return state;
            }
            else
                return null;
        }

        /// <summary>
        /// Accessor to return the last entry onto the stack, without
        /// popping it off.
        /// </summary>
        public ZoomState Top
        {
            get
            {
                // Reading Top neither removes nor applies the state. It is null when the stack is
                // empty.
                if ( !IsEmpty )
                    return this[Count - 1];
                else
                    return null;
            }
        }
    }
}
