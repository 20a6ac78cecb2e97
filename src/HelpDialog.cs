/*
 * A form with no members of its own; startup disposes it.
 */
using System.Windows.Forms;

namespace Activation
{
	public class HelpDialog : Form
	{
	}
}
