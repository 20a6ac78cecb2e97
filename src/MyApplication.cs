using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using System.Threading;

namespace Activation
{
[EditorBrowsable(EditorBrowsableState.Never)]
[GeneratedCode("MyTemplate", "11.0.0.0")]
	internal class MyApplication : WindowsFormsApplicationBase
	{
		[DebuggerStepThrough]
		public MyApplication()
			: base(AuthenticationMode.Windows)
		{
			this.Startup += new StartupEventHandler(this.MyApplication_Startup);
			this.IsSingleInstance = true;
			this.EnableVisualStyles = true;
			this.SaveMySettingsOnExit = true;
			this.ShutdownStyle = ShutdownMode.AfterAllFormsClose;
		}

		[STAThread]
		[DebuggerHidden]
		[MethodImpl(MethodImplOptions.NoOptimization)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static void Main(string[] args)
		{
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(UseCompatibleTextRendering);
			MyServices.Application.Run(args);
		}

		[DebuggerStepThrough]
		protected override void OnCreateMainForm()
		{
		}


		private void MyApplication_Startup(object sender, StartupEventArgs e)
		{
			MyServices.Forms.GetHelpForm().Show();
			MyServices.Forms.GetHelpForm().Update();
			// Under Mono the dialog reaches the screen only once its pending messages are handled.
			System.Windows.Forms.Application.DoEvents();
			try
			{
				Thread.Sleep(2000);
				MyServices.Forms.GetHelpForm().Close();
				this.MainForm = MyServices.Forms.GetMainForm();
				this.MainForm.Show();
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Interaction.MsgBox(exception.Message, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
		}

	}
}
