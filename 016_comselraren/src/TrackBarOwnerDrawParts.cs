/*
 * Bit flags selecting which track bar parts are owner drawn; values combine with OR.
 */
using System;

namespace com.selraren
{
	[Flags]
	public enum TrackBarOwnerDrawParts
	{
		None = 0,
		Ticks = 1,
		Thumb = 2,
		Channel = 4
	}
}
