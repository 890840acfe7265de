
/*
 * Pairs display strings with a long-backed enum of zone area types: Unknown at 0, then PolyLine,
 * Polygon and Marker, each member matched by a localiser property.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public interface IZoneAreaTypeLocaliser
	{
		string Mobile_Enumeration_ZoneAreaType_Unknown { get; }
		string Mobile_Enumeration_ZoneAreaType_PolyLine { get; }
		string Mobile_Enumeration_ZoneAreaType_Polygon { get; }
		string Mobile_Enumeration_ZoneAreaType_Marker { get; }
	}

	public enum ZoneAreaTypeEnum : long
	{
		Unknown = 0,
		PolyLine = 1,
		Polygon = 2,
		Marker = 3
	}
}
