using Microsoft.VisualBasic.Devices;

namespace Activation
{
	/// <summary>
	/// The computer service that MyServices.Computer hands out.
	/// </summary>
	internal class SystemComputer : Computer
	{
	}
}
