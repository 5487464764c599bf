using System;
using LanraNo.Models;

namespace LanraNo.Controlls
{
	/// <summary>
	/// Represent loaded docuemnet and manage its flow between forms
	/// </summary>
    [Serializable]
	public abstract class LoadedDocument
	{
		/// <summary>
		/// Static, so the loaded document is shared by all forms until replaced.
		/// </summary>
		public static DocumentHeader Document { get; set; }
	}
}
