/*
 * Builds a fixed-size yes/no form asking whether to install; whichever button closes it sets the
 * form's DialogResult, which the caller reads as Yes or No.
 */
using System.Windows.Forms;

namespace Installer
{
	internal class ConfirmDialog : Form
	{
		Label label;
		Button buttonYes;
		Button buttonNo;

		public ConfirmDialog()
		{
			label = new Label() {
				Text = "インストールしますか？",
				Location = new System.Drawing.Point(30, 40),
				AutoSize = true
			};
			buttonYes = new Button() {
				Text = "はい(&Y)",
				Location = new System.Drawing.Point(30, 100),
				AutoSize = true,
				DialogResult = DialogResult.Yes
			};
			buttonNo = new Button() {
				Text = "いいえ(&N)",
				Location = new System.Drawing.Point(120, 100),
				AutoSize = true,
				DialogResult = DialogResult.No
			};
			Controls.AddRange(new Control[]{buttonYes, buttonNo, label});
			this.Font = new System.Drawing.Font("メイリオ", 9.0f);
			Text = "確認";
			ClientSize = new System.Drawing.Size(220, 150);
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			// Enter presses Yes and Escape presses No, so dismissing with Escape yields No.
			AcceptButton = buttonYes;
			CancelButton = buttonNo;
		}
	}
}
