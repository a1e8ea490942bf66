using System.Windows.Input;
using AnchorDesign.Statics;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace AnchorDesign.Actions
{
    public partial class AssessmentAction_Walterdatei : ICommand
    {
    }
}
