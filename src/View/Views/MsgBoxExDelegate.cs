using System.Windows;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Base class describing the delegate behaviour of Message Boxes
    /// </summary>
    public abstract class MsgBoxExDelegate
    {
    }
}
