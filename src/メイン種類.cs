/*
 * Shows an unhandled exception's full ToString text in an error message box.
 */
using System;
using System.Windows.Forms;

namespace sanmozi2
{
	public partial class メイン種類 {
		static void HandleException(object sender, UnhandledExceptionEventArgs e) {
			MessageBox.Show(e.ExceptionObject.ToString(), "sanmozi2 error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
