using System;
using System.Collections.Generic;

using ZedGraph;

namespace ZedGraph {
    [Serializable]
    public class Y2AxisList : List<Y2Axis>, ICloneable {
        public Y2AxisList() : base() {; }
        /// <summary>
        /// Each axis is cloned, so the new list shares no Y2Axis objects with rhs.
        /// </summary>
        public Y2AxisList(Y2AxisList rhs) {
            foreach (Y2Axis y2 in rhs) {
                this.Add(y2.Clone());
            }
        }
        #region ICloneable Members

        object ICloneable.Clone() {
            return this.Clone();
        }
        public Y2AxisList Clone() {
            return new Y2AxisList(this);
        }
        #endregion
        /// <summary>
        /// Hides the List indexer: an out-of-range index yields null instead of throwing, and only
        /// a getter is exposed.
        /// </summary>
        public new Y2Axis this[int index] {
            get {
                return (index >= 0 && index < this.Count) ? base[index] : null;
            }
        }
        public Y2Axis this[string title] {
            get {
                int index = this.IndexOf(title);
                return (index >= 0) ? this[index] : null;
            }
        }

        /// <summary>
        /// Title match ignores case and the first match wins; -1 when nothing matches.
        /// </summary>
        public new int IndexOf(string title) {
            int index = 0;
            foreach (Y2Axis axis in this) {
                if (String.Compare(axis.Title._text, title, true) == 0)
                    return index;
                index++;
            }
            return -1;
        }

       /// <summary>
        /// Returns an index into the List corresponding to the provided Tag text string.
        /// If the tag cannot be found then -1 is returned.
        /// </summary>
        /// <param name="tagStr"></param>
        /// <returns></returns>
        public int IndexOfTag(string tagStr) {
            int index = 0;
            foreach (Y2Axis axis in this) {
                // Axes whose Tag is not a string are skipped instead of cast.
                if ((axis.Tag is string) && String.Compare((string)axis.Tag, tagStr, true) == 0)
                    return index;
                index++;
            }
            return -1;
        }

        /// <summary>
        /// Add a new <see cref="Y2Axis"/> to the axis list, specifying the axis title
        /// </summary>
        /// <param name="title">The title of the axis (for display)</param>
        /// <returns>The index of the axis added</returns>
        public int Add(string title) {
            Y2Axis axis = new Y2Axis(title);
            this.Add(axis);
            // Add appends, so the new axis always sits at Count - 1.
            return this.Count - 1;
        }

    } // public class Y2AxisList : List<Y2Axis>
} // namespace ZedGraph
