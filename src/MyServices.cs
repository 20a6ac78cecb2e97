/*
 * Hands out lazily created objects, one per thread. Each static property asks a ThreadInstance
 * holder, which builds its object with a parameterless constructor on a thread's first request and
 * returns that same object afterwards. OpenForms keeps one field per form type. Its Get methods
 * return the stored form, or create a new one when it is null or disposed. Its Set methods accept
 * only null, which disposes and clears the stored form. WebServiceHost follows the same
 * create-on-null pattern but only clears references.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;

namespace Activation
{
[StandardModule]
[HideModuleName, GeneratedCode("MyTemplate", "11.0.0.0")]
	internal sealed partial class MyServices
	{
		[HelpKeyword("My.Application")]
		internal static MyApplication Application
		{
			[DebuggerHidden]
			get { return applicationInstance.GetInstance(); }
		}

		[EditorBrowsable(EditorBrowsableState.Never), ComVisible(false)]
		internal sealed class ThreadInstance<T> where T: new()
		{
			/// <summary>
			/// The field is thread-static and exists once per closed generic type. So every
			/// ThreadInstance&lt;T&gt; with the same T on one thread shares it, while each thread
			/// and each T gets its own. The holder object itself stores nothing.
			/// </summary>
			[ThreadStatic]
			private static T instance;

			[SpecialName, DebuggerHidden]
			internal T GetInstance()
			{
				// No locking is needed because only the calling thread ever reads or writes this
				// thread-static field.
				if (MyServices.ThreadInstance<T>.instance == null)
				{
					MyServices.ThreadInstance<T>.instance = System.Activator.CreateInstance<T>();
				}
				return MyServices.ThreadInstance<T>.instance;
			}

			[DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never)]
			public ThreadInstance()
			{
			}
		}

		[MyGroupCollection("System.Windows.Forms.Form", "Create__Instance__", "Dispose__Instance__", "My.MyProject.Forms"), EditorBrowsable(EditorBrowsableState.Never)]
		internal sealed partial class OpenForms
		{

			/// <summary>
			/// Per-thread set of form types now under construction. Keys are Type objects with null
			/// values. A key is added just before Activator runs and removed in the finally block.
			/// </summary>
			[ThreadStatic]
			private static Hashtable formsBeingCreated;
			/// <summary>
			/// Each field caches the one form of its type. The Get methods replace it when it is
			/// null or disposed, and the Set methods can only clear it.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			public SplashScreen splashScreen;
			[EditorBrowsable(EditorBrowsableState.Never)]
			public ActivationForm activationForm;
			[EditorBrowsable(EditorBrowsableState.Never)]
			public MainWindow mainWindow;
			[EditorBrowsable(EditorBrowsableState.Never)]
			public SettingsDialog settingsDialog;
			[EditorBrowsable(EditorBrowsableState.Never)]
			public ReportViewer reportViewer;
			[EditorBrowsable(EditorBrowsableState.Never)]
			public HelpDialog helpDialog;
			
			/// <summary>
			/// Carries the TargetInvocationException caught while building a form.
			/// HasInnerException records it as the current project error before reporting whether
			/// it wraps another exception.
			/// </summary>
			internal sealed class InnerErrorHolder<T> where T : Form, new()
			{
				public TargetInvocationException InnerError;

				internal bool HasInnerException()
				{
					ProjectData.SetProjectError(this.InnerError);
					return (this.InnerError.InnerException != null);
				}
			}
			
			/// <summary>
			/// Returns the given form unless it is null or disposed; otherwise it makes a new T.
			/// A form type that is created again while this thread is still creating it throws.
			/// </summary>
			[DebuggerHidden]
			private static T CreateInstance<T>(T instance) where T : Form, new()
			{
				if (instance != null && !instance.IsDisposed)
				{
					return instance;
				}
				// The table is created lazily on each thread. A table made just now cannot hold T
				// yet, so the duplicate check is needed only in the else branch.
				if (formsBeingCreated == null)
				{
					formsBeingCreated = new Hashtable();
				}
				else if (formsBeingCreated.ContainsKey(typeof(T)))
				{
					// Example: if the MainWindow constructor calls GetMainForm, the field is still
					// null, so CreateInstance runs again. It then finds typeof(MainWindow) in the
					// table and throws here instead of recursing without end.
					throw new InvalidOperationException("The form " + typeof(T).Name + " is already being created.");
				}
				formsBeingCreated.Add(typeof(T), null);
				InnerErrorHolder<T> holder = new InnerErrorHolder<T>();
				try
				{
					return System.Activator.CreateInstance<T>();
				}
				catch (TargetInvocationException error)
				{
					holder.InnerError = error;
					// If the exception wraps another one, the new InvalidOperationException takes
					// the wrapped exception's message and keeps that exception as its
					// InnerException. Otherwise the TargetInvocationException is rethrown
					// unchanged.
					if (holder.HasInnerException())
					{
						throw new InvalidOperationException(error.InnerException.Message, error.InnerException);
					}
					throw;
				}
				finally
				{
					// Runs on success and on failure alike, so a failed construction does not
					// leave the type marked and block later attempts.
					formsBeingCreated.Remove(typeof(T));
				}
			}

			[DebuggerHidden]
			private void DisposeInstance<T>(ref T form) where T: Form
			{
				form.Dispose();
				// Clearing the caller's field through ref after disposal makes the next Get call
				// create a fresh form.
				form = default(T);
			}


			[SpecialName, DebuggerHidden]
			public SplashScreen GetSplashForm()
			{
				// Storing the result back means repeated calls return the same form until it is
				// disposed or cleared. The other Get methods work the same way.
				this.splashScreen = CreateInstance<SplashScreen>(this.splashScreen);
				return this.splashScreen;
			}

			[SpecialName, DebuggerHidden]
			public ActivationForm GetActivationForm()
			{
				this.activationForm = CreateInstance<ActivationForm>(this.activationForm);
				return this.activationForm;
			}

			[SpecialName, DebuggerHidden]
			public MainWindow GetMainForm()
			{
				this.mainWindow = CreateInstance<MainWindow>(this.mainWindow);
				return this.mainWindow;
			}

			[DebuggerHidden, SpecialName]
			public SettingsDialog GetSettingsForm()
			{
				this.settingsDialog = CreateInstance<SettingsDialog>(this.settingsDialog);
				return this.settingsDialog;
			}

			[SpecialName, DebuggerHidden]
			public ReportViewer GetReportForm()
			{
				this.reportViewer = CreateInstance<ReportViewer>(this.reportViewer);
				return this.reportViewer;
			}

			[DebuggerHidden, SpecialName]
			public HelpDialog GetHelpForm()
			{
				this.helpDialog = CreateInstance<HelpDialog>(this.helpDialog);
				return this.helpDialog;
			}

			[DebuggerHidden, SpecialName]
			public void SetSplashForm(SplashScreen value)
			{
				// Passing the value already stored does nothing, and that includes null when
				// nothing is stored. Any other non-null value throws, and null disposes and clears
				// the stored form. Every Set method below follows this rule.
				if (value != this.splashScreen)
				{
					if (value != null)
					{
						throw new ArgumentException("Property can only be set to Nothing");
					}
					this.DisposeInstance<SplashScreen>(ref this.splashScreen);
				}
			}
			[DebuggerHidden, SpecialName]
			public void SetActivationForm(ActivationForm value)
			{
				if (value != this.activationForm)
				{
					if (value != null)
					{
						throw new ArgumentException("Property can only be set to Nothing");
					}
					this.DisposeInstance<ActivationForm>(ref this.activationForm);
				}
			}

			[DebuggerHidden, SpecialName]
			public void SetMainForm(MainWindow value)
			{
				if (value != this.mainWindow)
				{
					if (value != null)
					{
						throw new ArgumentException("Property can only be set to Nothing");
					}
					this.DisposeInstance<MainWindow>(ref this.mainWindow);
				}
			}

			[SpecialName, DebuggerHidden]
			public void SetSettingsForm(SettingsDialog value)
			{
				if (value != this.settingsDialog)
				{
					if (value != null)
					{
						throw new ArgumentException("Property can only be set to Nothing");
					}
					this.DisposeInstance<SettingsDialog>(ref this.settingsDialog);
				}
			}

			[SpecialName, DebuggerHidden]
			public void SetReportForm(ReportViewer value)
			{
				if (value != this.reportViewer)
				{
					if (value != null)
					{
						throw new ArgumentException("Property can only be set to Nothing");
					}
					this.DisposeInstance<ReportViewer>(ref this.reportViewer);
				}
			}

			[DebuggerHidden, SpecialName]
			public void SetHelpForm(HelpDialog value)
			{
				if (value != this.helpDialog)
				{
					if (value != null)
					{
						throw new ArgumentException("Property can only be set to Nothing");
					}
					this.DisposeInstance<HelpDialog>(ref this.helpDialog);
				}
			}
			[DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never)]
			public OpenForms()
			{
			}
			[EditorBrowsable(EditorBrowsableState.Never)]
			public override bool Equals(object obj)
			{
				return base.Equals(RuntimeHelpers.GetObjectValue(obj));
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			public override int GetHashCode()
			{
				return base.GetHashCode();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			internal Type ResolveType()
			{
				return typeof(OpenForms);
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			public override string ToString()
			{
				return base.ToString();
			}
		}


		[MyGroupCollection("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", ""), EditorBrowsable(EditorBrowsableState.Never)]
		internal sealed class WebServiceHost
		{
			[DebuggerHidden]
			private static T CreateInstance<T>(T instance) where T: new()
			{
				// Only null triggers creation here. There is no disposed check and no guard
				// against nested creation.
				if (instance == null)
				{
					return System.Activator.CreateInstance<T>();
				}
				return instance;
			}


			[DebuggerHidden]
			private void DisposeInstance<T>(ref T instance)
			{
				// Only the reference is cleared; nothing is disposed.
				instance = default(T);
			}


			
			[DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never)]
			public WebServiceHost()
			{
			}
			[EditorBrowsable(EditorBrowsableState.Never), DebuggerHidden]
			public override bool Equals(object obj)
			{
				return base.Equals(RuntimeHelpers.GetObjectValue(obj));
			}

			[DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never)]
			public override int GetHashCode()
			{
				return base.GetHashCode();
			}

			[EditorBrowsable(EditorBrowsableState.Never), DebuggerHidden]
			internal Type ResolveType()
			{
				return typeof(WebServiceHost);
			}

			[DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never)]
			public override string ToString()
			{
				return base.ToString();
			}
		}


		/// <summary>
		/// These holders only give access to the thread-static slot of their type argument. The
		/// objects themselves are created on first property access, not here.
		/// </summary>
		private static readonly ThreadInstance<Computer> computerInstance = new ThreadInstance<Computer>();
		private static readonly ThreadInstance<MyApplication> applicationInstance = new ThreadInstance<MyApplication>();
		private static readonly ThreadInstance<User> userInstance = new ThreadInstance<User>();
		private static ThreadInstance<OpenForms> formsInstance = new ThreadInstance<OpenForms>();
		private static readonly ThreadInstance<WebServiceHost> webServicesInstance = new ThreadInstance<WebServiceHost>();


		[HelpKeyword("My.Computer")]
		internal static Computer Computer
		{
			[DebuggerHidden]
			get { return computerInstance.GetInstance(); }
		}
		[HelpKeyword("My.User")]
		internal static User CurrentUser
		{
			[DebuggerHidden]
			get { return userInstance.GetInstance(); }
		}

		[HelpKeyword("My.Forms")]
		internal static OpenForms Forms
		{
			// Each thread gets its own OpenForms and therefore its own cached forms, so a form
			// requested on one thread is not the one another thread receives.
			[DebuggerHidden]
			get { return formsInstance.GetInstance(); }
		}

		[HelpKeyword("My.WebServices")]
		internal static WebServiceHost WebServices
		{
			[DebuggerHidden]
			get { return webServicesInstance.GetInstance(); }
		}
	}
}
