/*
 * A TextBox that lets only digits and control characters in from the keyboard, swallows the Insert
 * key, and is read-only from a right-button press until the next mouse release.
 */
using System;
using System.Windows.Forms;

namespace Activation
{
    public class DigitTextBox : TextBox
    {
        public DigitTextBox()
        {
            MouseDown += DigitTextBox_MouseDown;
            MouseUp += DigitTextBox_MouseUp;
            KeyDown += DigitTextBox_KeyDown;
            KeyPress += DigitTextBox_KeyPress;
        }

        private void DigitTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ReadOnly = true;
            }

        }

        private void DigitTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            ReadOnly = false;
        }

        private void DigitTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Insert)
            {
                e.Handled = true;
            }
        }

        private void DigitTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            int asciiCode = Convert.ToInt32(e.KeyChar);
            // Digits and control characters pass, such as '7' or backspace. Letters are rejected,
            // and so is character code 22 even though it counts as a control character.
            if (!(Char.IsDigit(e.KeyChar) | Char.IsControl(e.KeyChar)) || asciiCode == 22)
            {
                e.Handled = true;
            }

        }

    }
}
