/*
 * A form that adds no members or behaviour of its own.
 */
using System.Windows.Forms;

namespace Activation
{
	public class ReportViewer : Form
	{
	}
}
