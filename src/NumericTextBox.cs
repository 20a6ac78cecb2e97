/*
 * Restricts a TextBox to numeric entry. Keystrokes pass only if they are digits, control
 * characters, or a single table-defined character. Ctrl+V and the Insert key are swallowed, and a
 * right-click makes the box read-only until the mouse is released.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;

namespace Activation
{
	internal class NumericTextBox : TextBox
	{
		public NumericTextBox()
		{
			base.MouseDown += new MouseEventHandler(this.NumericTextBox_MouseDown);
			base.MouseUp += new MouseEventHandler(this.NumericTextBox_MouseUp);
			base.KeyDown += new KeyEventHandler(this.NumericTextBox_KeyDown);
			base.KeyPress += new KeyPressEventHandler(this.NumericTextBox_KeyPress);
		}

		private void NumericTextBox_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				this.ReadOnly = true;
			}
		}

		private void NumericTextBox_MouseUp(object sender, MouseEventArgs e)
		{
			this.ReadOnly = false;
		}

		private void NumericTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == (int)Keys.Insert)
			{
				e.Handled = true;
			}
		}

		private void NumericTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			int asciiCode = Convert.ToInt32(e.KeyChar);
			// Char 22 is Ctrl+V, which is rejected even though it is a control character; the
			// table character passes only while Text lacks it.
			if (!(char.IsDigit(e.KeyChar) | char.IsControl(e.KeyChar) | (Operators.CompareString(Conversions.ToString(e.KeyChar), StringTable.GetString68(), false) == 0 & !this.Text.Contains(StringTable.GetString68()))) || asciiCode == 22)
			{
				e.Handled = true;
			}
		}
	}
}
