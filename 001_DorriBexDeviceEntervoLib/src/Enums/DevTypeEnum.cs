namespace DorriBex.Device.EntervoLib.Enums
{
    /// <summary>
    /// D E V I C E   T Y P E
    /// </summary>
    public enum DevTypeEnum : int
    {
        /// <summary>
        /// EINFAHRT
        /// </summary>
        Entry = 1,
        /// <summary>
        /// AUSFAHRT
        /// </summary>
        Exit = 2,
        /// <summary>
        /// DURCHGAENGE
        /// </summary>
        Passages = 3,
        /// <summary>
        /// LESEGERAET
        /// </summary>
        DoorReader = 4,
        /// <summary>
        /// AUTOMAT
        /// </summary>
        AutomaticPayStation = 6,
        /// <summary>
        /// MANUELL VK
        /// </summary>
        ManualSalesDevice = 7,
        /// <summary>
        /// MANUELL AM AUSLAUF
        /// </summary>
        ManualSalesAtExit = 8,
        /// <summary>
        /// ZWEITEINFAHRT
        /// </summary>
        Entrance2 = 11,
        /// <summary>
        /// ZWEITAUSFAHRT
        /// </summary>
        Exit2 = 12,
        /// <summary>
        /// PASSAGE
        /// </summary>
        Passage = 13,
        /// <summary>
        /// From here on the values leave gaps, for example 25, 28 and 35 to 80; each number is a
        /// fixed code, not an index.
        /// </summary>
        Barrier = 14,
        InfoTerminalSIT3 = 21,
        TokenDispenserSTA35 = 22,
        ControlUnitSTL35 = 23,
        SolariumControlUnitSMG35 = 24,
        MultimediaAccessControlXTS3x = 26,
        HandHeldPOS = 27,
        MDBCashless = 29,
        TimeControlUnit = 30,
        HISBooking = 31,
        TACBooking = 32,
        MICHELBooking = 33,
        FA_PortalBooking = 34,
        /// <summary>
        /// Codes in the 80s are computers and codes in the 90s are groupings such as car parks and
        /// levels, not physical devices.
        /// </summary>
        ManagementComputer = 81,
        CellComputer = 82,
        CarParkGroup = 91,
        LeisureCentreGroup = 92,
        CarPark = 93,
        LeisureCentre = 94,
        System = 95,
        UnitGroup = 96,
        Levels = 97,
        // Types the ZIU Entervo (004) device and facility maps name; their Entervo codes are not known here
        InAndOutClosedByEntry = 101, InAndOutOpenByEntry = 102, ExitBackDoor = 103, InAndOutBackDoor = 104, Lpty = 105, LptyBackdoor = 106,
        TYPE_COMPOUND = 107, TYPE_LOCKER = 108
    }
}
