/*
 * Shared test helpers: reflection access to fields and methods of any visibility, a message pump
 * that closes message boxes and records their text, and writing or deleting the HKCU registry tree
 * that holds the program's registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The tests share the registry, the licence server's port and the screen.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Activation.Tests
{
    internal static class TestSupport
    {
        private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        internal static T Get<T>(object owner, string field)
        {
            // GetField looks on the object's runtime type; a wrong name yields null and so a
            // NullReferenceException here.
            return (T)owner.GetType().GetField(field, Members).GetValue(owner);
        }

        internal static void Set(object owner, string field, object value)
        {
            owner.GetType().GetField(field, Members).SetValue(owner, value);
        }

        internal static object Call(Type type, object owner, string method, params object[] arguments)
        {
            // Looks the method up on the given type and invokes it on owner, which may be null for
            // static methods; a wrong name throws NullReferenceException.
            return type.GetMethod(method, Members).Invoke(owner, arguments);
        }

        /// <summary>
        /// Runs this thread's message loop until done() holds, closing each message box that opens
        /// (modal loops included) and adding its text to shown.
        /// </summary>
        internal static void PumpUntil(Func<bool> done, List<string> shown)
        {
            // The test fails with "timed out" if done() is still false after 30 seconds.
            DateTime limit = DateTime.Now.AddSeconds(30);
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                closer.Tick += (sender, e) =>
                {
                    // Boxes are found by the type name MessageBoxForm and read through their
                    // private msgbox_text field. ToList copies the list first, since closing a box
                    // changes OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToList())
                    {
                        shown.Add(Get<string>(box, "msgbox_text"));
                        box.Close();
                    }
                };
                closer.Start();
                while (!done())
                {
                    Assert.True(DateTime.Now < limit, "timed out");
                    // DoEvents runs pending messages, timer ticks included; the short sleep keeps
                    // the loop from spinning.
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
        }

        internal static string RegistrationPath()
        {
            return StringTable.GetString1081() + "\\" + AppConfig.CompanyName + "\\" + AppConfig.ProductName + "\\" + StringTable.GetString62();
        }

        internal static void SaveRegistration(string name, string email)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistrationPath()))
            {
                key.SetValue(StringTable.GetString66(), name);
                key.SetValue(StringTable.GetString63(), email);
            }
        }

        internal static void ClearRegistry()
        {
            // Passing false means a missing tree raises no error, so this works before any data
            // exists.
            Registry.CurrentUser.DeleteSubKeyTree(StringTable.GetString1081(), false);
        }
    }
}
