using System.CodeDom.Compiler;
using System.Windows.Forms;

using MeldaRel.Networking;

namespace MeldaRel.SharedPhidgets.Appliances.UIElements
{
    #region ElementBase

    /// <summary>
    /// Re-used little common code across all UI Elements,
    /// so UI code doesn't lie around all over the place. 
    /// </summary>
    internal class ElementBase
    {
        #region data members

        /// <summary>
        /// SharedDictionary for operations
        /// </summary>
        protected SharedDictionary sharedDictionary;

        /// <summary>
        /// Subscription for notification
        /// </summary>
        protected Subscription subscription;

        /// <summary>
        /// Shared dictionary path to the attribute
        /// </summary>
        protected string sharedDictionaryPath;

        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ElementBase()
        {
            InitializeClass();
        }

        #endregion


        /// <summary>
        /// Little private method to aggregate all construction code into one place
        /// as ctors get overloaded
        /// </summary>
        private void InitializeClass()
        {
            // Every element shares the dictionary of the single connection instance. Each element
            // gets its own subscription, which is not yet bound to any path here.
            this.sharedDictionary = ConnectionSingleton.GetInstance().GetSharedDictionary();
            this.subscription = new Subscription();
        }
    }

    #endregion
}
