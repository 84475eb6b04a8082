// Stand-in of the runtime's message notifier: shows a message in a Windows Forms message box.
using System.Windows.Forms;

namespace Produire.CoreLibrary
{
	public class WinFormMessageNotifier {
		public void Show(string message, string caption) {
			MessageBox.Show(message, caption);
		}
	}
}
