/*
 * Declares the state hand-off and key-handling members that a page implements.
 */
using System;
using System.Windows.Forms;

namespace LanraNo
{
	public interface IBase
	{
		void UtilizeState(Object state);


		void OnKeyDown(Object sender, KeyEventArgs arg);
		void OnKeyPress(Object sender, KeyPressEventArgs arg);
	}
}
