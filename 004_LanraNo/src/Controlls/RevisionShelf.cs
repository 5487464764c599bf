using LanraNo.Models.Revision;
using LanraNo.Models;

namespace LanraNo.Controlls
{
	/// <summary>
	/// Represent loaded Revision
	/// </summary>
	public abstract class RevisionShelf
	{
		/// <summary>
		/// Static, so one shelf code is shared by every form until something overwrites it.
		/// </summary>
		public static string CurrentShelf { set; get; }

	}
}
