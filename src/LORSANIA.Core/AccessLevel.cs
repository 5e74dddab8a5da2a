using System;

namespace LORSANIA.Core
{
	/// <summary>
	/// Enum for representing the different access levels in the system
	/// </summary>
	[Obsolete("Replaced by the Right class. These values are also stored in the database for compatibility.")]
	[Flags]
	public enum AccessLevel
	{
		/// <summary>
		/// Each value is a distinct bit, so levels can be OR-ed together.
		/// </summary>
		Anonymous = 1,
		Authenticated = 2,
		Editor = 4,
		Administrator = 8
	}
}
