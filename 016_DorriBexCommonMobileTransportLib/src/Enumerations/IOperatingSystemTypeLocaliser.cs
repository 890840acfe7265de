/*
 * Supplies the localised display text for each operating system type, which the description and
 * dictionary helpers read.
 */
namespace DorriBex.Common.Mobile.TransportLib.Enumerations;

public interface IOperatingSystemTypeLocaliser
{
    string Mobile_Enumeration_OperatingSystemType_Unknown { get;}
    string Mobile_Enumeration_OperatingSystemType_Android { get;}
    string Mobile_Enumeration_OperatingSystemType_iOS { get;}
}
