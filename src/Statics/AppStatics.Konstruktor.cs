/*
 * Gives the abstract AppStatics class a constructor that only subclasses can call.
 */
using System.Windows;

namespace AnchorDesign.Statics
{
    public abstract partial class AppStatics
    {
        /// <summary>
        /// The body is empty, so construction sets no state.
        /// </summary>
        protected AppStatics()
        {
        }
    }
}
