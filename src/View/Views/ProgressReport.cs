/*
 * Holds a completion percentage for reporting progress.
 */
namespace AnchorDesign.View.Views
{
    public class ProgressReport
    {
        public int PercentComplete { get; set; }
    }
}
