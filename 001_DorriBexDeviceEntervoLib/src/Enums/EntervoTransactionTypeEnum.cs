/*
 * Transaction kinds as explicit int codes grouped by number range: entries, exits and passings
 * below 40, production and payment from 41, breakdowns in the 70s and blocking causes in the 80s.
 * The codes are not consecutive, so a stored number outside the list casts to an unnamed value.
 */
namespace DorriBex.Device.EntervoLib.Enums
{
    public enum EntervoTransactionTypeEnum : int
    {
        /// <summary>
        /// Entry and exit codes pair by adding ten: Entry_Reserved 1 goes with Exit_Reserved 11,
        /// through Entry_PreBooked 7 and Exit_PreBooked 17.
        /// </summary>
        Entry_Reserved = 1,
        Entry_NotReserved = 2,
        Entry_ManualOpen = 3,
        Entry_Locked = 4,
        Entry_ArmOff = 5,
        Entry_ExitIllegal = 6,
        Entry_PreBooked = 7,
        Exit_Reserved = 11,
        Exit_NotReserved = 12,
        Exit_ManualOpen = 13,
        Exit_Locked = 14,
        Exit_ArmOff = 15,
        Exit_EntryIllegal = 16,
        Exit_PreBooked = 17,
        PassInGraceTime = 18,
        Exit_Credit = 20,
        ReservedBy = 21,
        NotReservedBy = 22,
        Reserved_NotReservedBy = 23,
        NotReserved_ReservedBy = 24,
        /// <summary>
        /// Codes 25 to 27 reuse the ManualOpen, Locked and ArmOff suffixes of entry and exit, 29
        /// and 30 repeat the first two with a _2 suffix, and 28 is the door case.
        /// </summary>
        Passing_ManualOpen = 25,
        Passing_Locked = 26,
        Passing_ArmOff = 27,
        Passing_Door = 28,
        Passing_ManualOpen_2 = 29,
        Passing_Locked_2 = 30,
        Count_Level = 31,
        Open_Barrier = 32,
        NotReserved_Booked = 34,
        Reserved_Booked = 35,
        Booked_Booked = 36,
        Booked_NotReserved = 37,
        Booked_Reserved = 38,
        Production = 41,
        Payment = 42,
        PayExtra = 43,
        Credit = 44,
        Change = 45,
        Production_Of_New_CCC = 46,
        PayedTheDayBefore = 47,
        ChangeValidity = 48,
        Unknown_49 = 49,
        Backout = 51,
        BackoutUsed = 52,
        BackoutConverted = 53,
        FUBAR = 58,
        GraceTime_exceeded = 61,
        Correction_applied = 62,
        Cancellation = 63,
        Production_Breakdown = 71,
        Evaluation_Breakdown = 72,
        Changing_Breakdown = 73,
        /// <summary>
        /// Codes 81 to 90 name blocking causes; 84 to 88 share the Wrong_ prefix.
        /// </summary>
        Blocked_Manual = 81,
        Blocked_Provider = 82,
        Blocked_DifferenceCounting = 83,
        Wrong_Install_Key = 84,
        Wrong_Program = 85,
        Wrong_PeriodOfValidity = 86,
        Wrong_EncodingCounter = 87,
        Wrong_Presence = 88,
        Limit_Exceeded = 89,
        Other_ReadonForBlocking = 90,
        Balance = 91,
        Security = 92,
        Pay_Invoice = 93,
        Account_Payment = 94,
        // Types the ZIU Entervo (004) movement map names; their Entervo codes are not known here
        Session = 101, Reservation = 102, SessionCustomerAdded = 103, SessionCustomerRemoved = 104, Subscription = 105,
        EventSubscription = 106, EventSession = 107, EventReservation = 108, EventCustomerAdded = 109, Staff = 110
    }
}
