using System;
using System.Windows.Forms;

namespace Activation
{
    public class DigitTextBox : TextBox
    {
        public DigitTextBox()
        {
            // Each handler is attached twice, so every event runs its handler twice; the handlers
            // only set flags, so the repeat leaves the same end state.
            MouseDown += DigitTextBox_MouseDown;
            MouseUp += DigitTextBox_MouseUp;
            KeyDown += DigitTextBox_KeyDown;
            KeyPress += DigitTextBox_KeyPress;
            KeyDown += DigitTextBox_KeyDown;
            MouseDown += DigitTextBox_MouseDown;
            KeyPress += DigitTextBox_KeyPress;
            MouseUp += DigitTextBox_MouseUp;
        }

        private void DigitTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Making the box read-only while the right button is held keeps the context menu
                // from changing the text; MouseUp always clears it again.
                ReadOnly = true;
            }

        }

        private void DigitTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            ReadOnly = false;
        }

        private void DigitTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 45)
            {
                e.Handled = true;
            }
        }

        private void DigitTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            int asciiCode = Convert.ToInt32(e.KeyChar);
            // Only digits and control characters get through, and the one control code 22 is also
            // rejected. Setting Handled drops the key.
            if (!(Char.IsDigit(e.KeyChar) | Char.IsControl(e.KeyChar)) || asciiCode == 22)
            {
                e.Handled = true;
            }

        }

    }
}
