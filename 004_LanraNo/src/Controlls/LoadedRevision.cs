using LanraNo.Models.Revision;

namespace LanraNo.Controlls
{
	/// <summary>
	/// Represent loaded Revision
	/// </summary>
	public abstract class LoadedRevision
	{
		/// <summary>
		/// Static, so every form shares the same revision.
		/// </summary>
		public static RevisionHeader Revision { get;  set; }

	}
}
