/*
 * What CustomMessageBox.Show* asks for: the text, title, buttons, icon, owner and the button
 * captions. ShowMessageBox shows it in a CustomMessageBoxWindow and returns the button pressed.
 */
using System.Windows;

namespace AnchorDesign.View.Views.CustomMessageBox
{
	public class MessageBoxData
	{
		public string Message { get; set; } = "";
		public string Caption { get; set; } = "";
		public MessageBoxButton Buttons { get; set; } = MessageBoxButton.OK;
		public MessageBoxImage Image { get; set; } = MessageBoxImage.None;
		public Window Owner { get; set; }
		public string OkButtonCaption { get; set; }
		public string CancelButtonCaption { get; set; }
		public string YesButtonCaption { get; set; }
		public string NoButtonCaption { get; set; }

		public MessageBoxResult ShowMessageBox()
		{
			CustomMessageBoxWindow window = new CustomMessageBoxWindow(Message, Caption, Buttons, Image);
			if (Owner != null)
				window.Owner = Owner;
			if (OkButtonCaption != null)
				window.OkButtonText = OkButtonCaption;
			if (CancelButtonCaption != null)
				window.CancelButtonText = CancelButtonCaption;
			if (YesButtonCaption != null)
				window.YesButtonText = YesButtonCaption;
			if (NoButtonCaption != null)
				window.NoButtonText = NoButtonCaption;
			window.ShowDialog();
			return window.Result;
		}
	}
}
