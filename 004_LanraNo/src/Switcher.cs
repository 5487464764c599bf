/*
 * Swaps pages inside the main form's control container, keeping at most one page there by removing
 * the child at index 0 before adding the new one. A form that is a Page first receives state,
 * either the main form's State or a value passed in by the caller. Minimize adds a control to
 * MainPanel, marshalling the call onto the UI thread when needed.
 */
using System;
using System.Windows.Forms;
using LanraNo.Pages;

namespace LanraNo
{
	/// <summary>
	/// make switching between forms easy
	/// </summary>
	public abstract class Switcher
	{
		public static void Switch(UserControl form)
		{
			if (Instances.MainForm.control.Controls.Count > 0)
				Instances.MainForm.control.Controls.RemoveAt(0);
			// Pages receive the main form's shared State before they are shown.
			if (form is Page)
			{
				(form as Page).UtilizeState(Instances.MainForm.State);
			}
			Instances.MainForm.control.Controls.Add(form);
			form.Dock = DockStyle.Fill;
			form.BringToFront();
			form.Select();
		}

		/// <summary>
		/// Works like Switch(form), but hands the given state to the page and does not call Select,
		/// so keyboard focus is not moved to the new page.
		/// </summary>
		public static void Switch(UserControl form, object state)
		{
			if (Instances.MainForm.control.Controls.Count > 0)
				Instances.MainForm.control.Controls.RemoveAt(0);
			if (form is Page)
			{
				(form as Page).UtilizeState(state);
			}
			Instances.MainForm.control.Controls.Add(form);
			form.Dock = DockStyle.Fill;
			form.BringToFront();
		}
		public static void Close()
		{
			// Removes the child at index 0, which is the page most recently shown by Switch.
			Instances.MainForm.control.Controls.RemoveAt(0);
			Instances.MainForm.BringToFront();
		}

		public static void Minimize(Control c)
		{
			// When called off the UI thread, the add is marshalled through Invoke. In both
			// branches the control is added only if MainPanel does not already hold it.
			if (Instances.MainForm.MainPanel.InvokeRequired)
			{
				Instances.MainForm.MainPanel.Invoke(new MethodInvoker(() => { if (!Instances.MainForm.MainPanel.Controls.Contains(c)) { Instances.MainForm.MainPanel.Controls.Add(c); } }));
			}
			else
			{
				if (!Instances.MainForm.MainPanel.Controls.Contains(c)) { Instances.MainForm.MainPanel.Controls.Add(c); }
			}
		}
	}
}
