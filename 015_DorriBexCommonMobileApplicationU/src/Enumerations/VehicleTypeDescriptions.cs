
/*
 * Pairs display strings for vehicle types with a long-backed enum whose five members, 0 to 4, each
 * have a matching property.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public interface IVehicleTypeLocaliser
	{
		string Mobile_Enumeration_VehicleType_Unknown { get; }
		string Mobile_Enumeration_VehicleType_Car { get; }
		string Mobile_Enumeration_VehicleType_Bike { get; }
		string Mobile_Enumeration_VehicleType_Truck { get; }
		string Mobile_Enumeration_VehicleType_Other { get; }
	}

	public enum VehicleTypeEnum : long
	{
		/// <summary>
		/// Unknown is 0, so it is also the default value.
		/// </summary>
		Unknown = 0,
		Car = 1,
		Bike = 2,
		Truck = 3,
		Other = 4
	}
}
