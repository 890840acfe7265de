/*
 * String constants that stand for icons, one character each, so views can name an icon instead of
 * writing its character. Several names share a character, so those names show the same icon
 * wherever the character is drawn. Changing one constant never changes another that shares its
 * character.
 */
namespace DorriBex.Mobile.Application.User.Common.Constants
{
    public static class IconFont
    {
        public const string Menu = "A";
        public const string Home = "R";
        public const string Booking = "D";
        public const string FindUs = "M";
        public const string Payment = "W";
        public const string Help = "e";
        /// <summary>
        /// The C# escape "\\" is a single backslash, and Debug below holds that same character.
        /// </summary>
        public const string Settings = "\\";
        public const string History = "Q";
        public const string FAQ = "L";
        public const string Support = "]";
        public const string Terms = "a";
        public const string Privacy = "Z";
        public const string AppInfo = "B";
        /// <summary>
        /// LogOut and PadLock both hold "S", so they show the same icon. Editing one of them leaves
        /// the other as it is.
        /// </summary>
        public const string LogOut = "S";
        public const string PadLock = "S";
        /// <summary>
        /// Shares its backslash character with Settings.
        /// </summary>
        public const string Debug = "\\";
        public const string Parking = "U";
        public const string Meter = "K";
        public const string Transfer = "[";
        public const string Validation = "c";
        public const string Back = "f";
        public const string Tick = "G";
        public const string Cross = "V";
        public const string FormHistory = "g";
        public const string Accelerator = "T";
        /// <summary>
        /// Repeats the character of FindUs, so the Location and FindUs icons match.
        /// </summary>
        public const string Location = "M";
        public const string Bluetooth = "C";
        public const string Alert = "I";
        public const string Search = "h";
        public const string Clock = "H";
        public const string Site = "P";
        public const string Car = "E";
        public const string Truck = "b";
        public const string WiFi = "d";
        public const string Bike = "O";
        public const string Walking = "i";
        public const string VideoCamera = "j";
        public const string Bell = "k";
        public const string Chevron_Down = "J";
        public const string Bay = "l";
        public const string Door = "m";
        public const string SwitchOff = "n";
        public const string SwitchOn = "o";
        public const string AddOn = "p";
        public const string Permit = "q";
        public const string Envelope = "r";
        public const string EnvelopeNewDot = "s";
        public const string Camera = "t";
        public const string ImageSelect = "u";
        public const string Trash = "v";
        public const string Violation = "w";
    }
}
