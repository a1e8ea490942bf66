/*
 * Defines two enums for a message box dialog: one names which button is the default choice, the
 * other names the available button combinations.
 */
using System.Windows;
using System.Windows.Controls;

namespace AnchorDesign.View.Views
{
    public enum MessageBoxButtonDefault
    {
        OK,
        Cancel,
        Yes,
        No,
        Abort,
        Retry,
        Ignore,
        Button1,
        Button2,
        Button3,
        MostPositive,
        LeastPositive,
        Forms,
        None
    };

        public enum MessageBoxButtonEx
    {
        OK,
        OKCancel,
        AbortRetryIgnore,
        YesNoCancel,
        YesNo,
        RetryCancel
    };
}
