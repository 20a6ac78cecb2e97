/*
 * A plain form; MyServices.Forms keeps at most one live instance.
 */
using System.Windows.Forms;

namespace Activation
{
	public class SettingsDialog : Form
	{
	}
}
