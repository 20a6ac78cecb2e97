/*
 * Checks the application's startup and the main window's button. It also checks the
 * one-live-form-per-type table in MyServices.Forms, with its guard against creating a type inside
 * its own creation, and the key filters of DigitTextBox and NumericTextBox. Protected members such
 * as OnStartup, MainForm and OnKeyPress are reached through reflection, directly or via
 * TestSupport.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using Xunit;
using static Activation.Tests.TestSupport;

namespace Activation.Tests
{
    public class FormTests
    {
        [Fact]
        public void StartupClosesHelpDialogAndShowsMainWindow()
        {
            MyApplication application = MyServices.Application;
            // OnStartup is protected, so it is invoked through reflection with an empty command
            // line.
            Call(typeof(WindowsFormsApplicationBase), application, "OnStartup", new StartupEventArgs(new ReadOnlyCollection<string>(new string[0])));
            MainWindow main = MyServices.Forms.mainWindow;
            Assert.Same(main, typeof(WindowsFormsApplicationBase).GetProperty("MainForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(application));
            Assert.True(main.Visible);
            Assert.True(MyServices.Forms.helpDialog.IsDisposed);
            main.Close();
        }

        [Fact]
        public void MainWindowButtonOpensActivationDialog()
        {
            MainWindow main = MyServices.Forms.GetMainForm();
            main.Show();
            bool modal = false;
            // PerformClick blocks in ShowDialog's modal loop. This timer ticks inside that loop,
            // notes whether the dialog is modal and closes it, which lets the click return.
            using (Timer closer = new Timer { Interval = 50 })
            {
                closer.Tick += (sender, e) =>
                {
                    ActivationForm dialog = MyServices.Forms.activationForm;
                    if (dialog != null && dialog.Visible)
                    {
                        modal = dialog.Modal;
                        dialog.Close();
                    }
                };
                closer.Start();
                Get<Button>(main, "_btnActivation").PerformClick();
            }
            Assert.True(modal);
            // Clears the dialog's slot, so a later test gets a fresh form.
            MyServices.Forms.SetActivationForm(null);
            main.Close();
        }

        [Fact]
        public void FormsKeepOneLiveFormPerTypeAndSetOnlyTakesNull()
        {
            MyServices.OpenForms forms = MyServices.Forms;
            SettingsDialog first = forms.GetSettingsForm();
            // Get hands back the same form while it is alive; once that form is disposed, the next
            // Get makes a new one.
            Assert.Same(first, forms.GetSettingsForm());
            first.Dispose();
            SettingsDialog second = forms.GetSettingsForm();
            Assert.NotSame(first, second);
            using (SettingsDialog other = new SettingsDialog())
            {
                // Set refuses any form but null with ArgumentException; null disposes the held
                // form and empties the slot.
                Assert.Throws<ArgumentException>(() => forms.SetSettingsForm(other));
            }
            forms.SetSettingsForm(null);
            Assert.True(second.IsDisposed);
            Assert.Null(forms.settingsDialog);
        }

        [Fact]
        public void CreatingAFormTypeWhileItIsBeingCreatedThrows()
        {
            // Reflection wraps the failure in TargetInvocationException. Inside it is the outer
            // creation's InvalidOperationException, which in turn wraps the one the nested
            // creation threw.
            TargetInvocationException error = Assert.Throws<TargetInvocationException>(() => RecursiveForm.Create.Invoke(null, new object[] { null }));
            InvalidOperationException outer = Assert.IsType<InvalidOperationException>(error.InnerException);
            Assert.IsType<InvalidOperationException>(outer.InnerException);
            // The type left the table: the next creation, without recursion, succeeds.
            Assert.IsType<RecursiveForm>(RecursiveForm.Create.Invoke(null, new object[] { null }));
        }

        public class RecursiveForm : Form
        {
            internal static readonly MethodInfo Create = typeof(MyServices.OpenForms).GetMethod("CreateInstance", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(typeof(RecursiveForm));

            /// <summary>
            /// Set by the first construction and never reset, so only that construction recurses,
            /// and the test's second creation builds normally.
            /// </summary>
            private static bool nested;

            public RecursiveForm()
            {
                if (!nested)
                {
                    nested = true;
                    try
                    {
                        Create.Invoke(null, new object[] { null });
                    }
                    catch (TargetInvocationException error)
                    {
                        // Rethrows the nested creation's InvalidOperationException itself rather
                        // than the reflection wrapper, as the test's inner check expects.
                        throw error.InnerException;
                    }
                }
            }
        }

        /// <summary>
        /// Raises KeyPress through the protected OnKeyPress and reports whether the box marked the
        /// key handled, that is, dropped it.
        /// </summary>
        private static bool Dropped(TextBox box, char key)
        {
            KeyPressEventArgs press = new KeyPressEventArgs(key);
            Call(typeof(Control), box, "OnKeyPress", press);
            return press.Handled;
        }

        [Fact]
        public void DigitBoxesTakeDigitsAndControlKeysOnly()
        {
            foreach (TextBox box in new TextBox[] { new DigitTextBox(), new NumericTextBox() })
            {
                Assert.False(Dropped(box, '7'));
                Assert.False(Dropped(box, '\b'));
                Assert.True(Dropped(box, 'x'));
                // Character 22 is below space yet still dropped, while backspace passes, so not
                // every control character gets through.
                Assert.True(Dropped(box, (char)22));
                box.Dispose();
            }
        }

        [Fact]
        public void NumericTextBoxTakesOneDecimalSeparator()
        {
            using (NumericTextBox box = new NumericTextBox())
            {
                Assert.False(Dropped(box, '.'));
                box.Text = "1.5";
                // Once Text holds a '.', a second one is dropped; DigitTextBox drops '.' outright.
                Assert.True(Dropped(box, '.'));
            }
            using (DigitTextBox digits = new DigitTextBox())
            {
                Assert.True(Dropped(digits, '.'));
            }
        }
    }
}
