/*
 * Holds one storage location for the indexed resource base: a path model, a size quota and a
 * maximum age in days. The constructor passes the index and owners to the base class. The path
 * model's own Path string serves as the resource text.
 */
using System.Collections.Generic;

namespace com.selraren
{
	// =====================================================================
	// LocationResourceModel
	// ---------------------------------------------------------------------
	// EXTERNAL model for the location resource editor.
	// Must NOT contain any UI types.
	// =====================================================================
	public class LocationResourceModel : IndexedResourceModel
	{
		public LocationResourceModel(int dirIdx, ICollection<ResourceOwner> usedBy, StoragePathModel path,
			int quotaSize, int quotaDays) : base(dirIdx, usedBy)
		{
			this.Path = path;
			this.Quota = quotaSize;
			this.MaxAge = quotaDays;
		}

		/// <summary>
		/// Reads through Path on every call, so a null Path throws here rather than in the
		/// constructor.
		/// </summary>
		public override string Resource
		{
			get { return this.Path.Path; }
		}

		public int Quota { get; set; }
		public StoragePathModel Path { get; set;}
		public int MaxAge { get; set; }
	}
}
