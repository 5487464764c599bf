/*
 * Holds a static MainForm reference that Switcher uses to swap pages.
 */
using System.Windows.Forms;

namespace LanraNo
{
	public abstract class Instances
	{
		public static MainForm MainForm { get; set; }
	}
}
