/*
 * Starts the desktop application by setting a running flag and collecting every type that derives
 * from UserControl into the shared List. Types come first from an optional CustomPackage.dll, then
 * from the required BasePackage.dll, both looked up beside the running assembly. It then shows a
 * splash screen and runs the PageSwitcher form. Any exception during startup ends in an error
 * message box.
 */
using static TorlaNix.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TorlaNix
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            try
            {
                LocalData.IsApplicationRunning = true;

                // Reused for both packages; the custom package's values are replaced once the base
                // package loads, after its types have been collected.
                Assembly assembly = null;
                Type[] assemblyTypes = null;
                
                // Start loading and processing Custom package, if exists
                if (File.Exists(Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "CustomPackage.dll")))
                {
                    assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "CustomPackage.dll"));
                    assemblyTypes = assembly.GetTypes();

                    // Custom types are added before base types, so they come first in List.
                    foreach (Type type in assemblyTypes)
                    {
                        // IsAssignableFrom also matches abstract types and subclasses at any
                        // depth, so every such control is collected, not only concrete pages.
                        if (typeof(UserControl).IsAssignableFrom(type))
                        {
                            List.Add(type); // Add Pages to List
                        }
                    }
                }
               
                // Start loading and processing Base package
                assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "BasePackage.dll"));
                // BasePackage.dll has no existence check, so a missing file throws and lands in
                // the catch below.
                assemblyTypes = assembly.GetTypes();

                foreach (Type type in assemblyTypes)
                {
                    if (typeof(UserControl).IsAssignableFrom(type))
                    {
                        List.Add(type); // Add Pages to List
                    }
                }

                // Loading Splash screen
                SplashScreen.Create();
                // Processes pending window messages before Application.Run enters its blocking
                // message loop.
                Application.DoEvents();

                Application.Run(new PageSwitcher());
            }
            catch (Exception exc)
            {
                // Only the exception message is shown, and then Main returns and the application
                // ends.
                MessageBox.Show(exc.Message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
