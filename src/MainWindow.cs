using System;
using System.Drawing;
using System.Windows.Forms;

namespace Activation
{
	/// <summary>
	/// The program's main window: its one button opens the activation dialog.
	/// </summary>
	public class MainWindow : Form
	{
		private Button _btnActivation;

		public MainWindow()
		{
			_btnActivation = new Button();
			_btnActivation.AutoSize = true;
			_btnActivation.Location = new Point(12, 12);
			_btnActivation.Text = StringTable.GetString61();
			_btnActivation.Click += new EventHandler(BtnActivation_Click);
			Controls.Add(_btnActivation);
		}

		private void BtnActivation_Click(object sender, EventArgs e)
		{
			MyServices.Forms.GetActivationForm().ShowDialog(this);
		}
	}
}
