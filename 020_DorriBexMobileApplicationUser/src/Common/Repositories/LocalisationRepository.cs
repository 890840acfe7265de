/*
 * Exposes one shared set of localised text to many separate consumer interfaces. Every property
 * and method here forwards to the member of the same name on LocalisationRepositoryBase, which
 * holds all the text and lookup logic. Explicit interface implementation lets the class satisfy
 * the main repository interface, the common and business providers, and several enumeration
 * localisers at once. Where two interfaces declare the same member name, each still maps to the
 * one base member. The class adds no fields, caching or validation, so any change the base makes
 * to a value shows up on the next read through any interface.
 */
using DorriBex.Common.Mobile.Application.UserLib.Localisation;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Repositories
{
    /// <summary>
    /// The three registration attributes name ILocalisationRepository, ICommonLocalisationProvider
    /// and IBusinessLocalisationProvider as the service types. The salutation, country, vehicle
    /// type, alarm type, duration type and detection state localiser interfaces carry no attribute
    /// in this file, so how those are resolved is decided elsewhere. Adding a new consumer
    /// interface here does not register it unless an attribute is added beside these.
    /// </summary>
    [RegisterSingleton<ILocalisationRepository>]
    [RegisterSingleton<ICommonLocalisationProvider>]
    [RegisterSingleton<IBusinessLocalisationProvider>]
    public class LocalisationRepository : LocalisationRepositoryBase, ILocalisationRepository, ICommonLocalisationProvider,
        ISalutationLocaliser, ICountryLocaliser, IVehicleTypeLocaliser, IAlarmTypeLocaliser, IDurationTypeLocaliser, IDetectionStateLocaliser, IBusinessLocalisationProvider
    {
        #region Constructors
        /// <summary>
        /// The constructor only chains to the parameterless base constructor, because this class
        /// keeps no state of its own. Whatever the base sets up at construction is all that exists
        /// before Initialise is called.
        /// </summary>
        public LocalisationRepository() : base()
        {
        }
        #endregion

        #region Class Properties
        /// <summary>
        /// Initialise is forwarded unchanged, so any loading or preparation the base performs
        /// happens in that call. This class adds no guard against reads before Initialise or
        /// against calling it twice; both cases behave exactly as the base does.
        /// </summary>
        void ILocalisationRepository.Initialise() => base.Initialise();
        /// <summary>
        /// ValueGet passes the name straight to the base lookup, so the result for a missing, empty
        /// or null name is whatever the base returns or throws. Use this when the key is only known
        /// at run time rather than through one of the typed properties below.
        /// </summary>
        string ILocalisationRepository.ValueGet(string name) => base.ValueGet(name);
        /// <summary>
        /// TryValueGet follows the bool-plus-out pattern. The out value is filled by the base call
        /// and handed back through the same variable. A caller tests the returned bool before
        /// trusting the value, for example if (repo.TryValueGet(key, out var text)) label.Text =
        /// text; the choice between ValueGet and TryValueGet decides whether a missing key surfaces
        /// as a failed test or as the base's ValueGet behaviour.
        /// </summary>
        bool ILocalisationRepository.TryValueGet(string name, out string value) => base.TryValueGet(name, out value);

        #region Common Application Menu
        /// <summary>
        /// Each property is expression-bodied, so the getter calls the base property on every read
        /// and nothing is copied at construction. If the base value changes after Initialise, the
        /// next read here returns the new text.
        /// </summary>
        string ILocalisationRepository.AppInfo_UserNameLabel => base.AppInfo_UserNameLabel;
        string ILocalisationRepository.AppInfo_AppVersionLabel => base.AppInfo_AppVersionLabel;
        string ILocalisationRepository.AppInfo_CurrentTimeLabel => base.AppInfo_CurrentTimeLabel;
        string ILocalisationRepository.AppInfo_DeviceDetailsLabel => base.AppInfo_DeviceDetailsLabel;
        string ILocalisationRepository.AppInfo_DorriBexId => base.AppInfo_DorriBexId;
        string ILocalisationRepository.AppInfo_SystemVersionLabel => base.AppInfo_SystemVersionLabel;
        string ILocalisationRepository.AppInfo_AppDBVersionLabel => base.AppInfo_AppDBVersionLabel;
        #endregion

        #region Common Application Error
        /// <summary>
        /// Using base. makes each call go to the base class implementation even if this class ever
        /// declared its own member with the same name. If the base member is virtual, the base
        /// implementation is still used rather than any override added in this class.
        /// </summary>
        string ILocalisationRepository.Error_Response_Null => base.Error_Response_Null;
        string ILocalisationRepository.Error_Http_ServerError => base.Error_Http_ServerError;
        string ILocalisationRepository.Error_Network => base.Error_Network;
        #endregion

        #region Application Menu
        /// <summary>
        /// The menu labels are plain pass-through getters. Reordering them or moving them between
        /// regions has no effect on behaviour, because regions are editor grouping only and each
        /// getter is independent.
        /// </summary>
        string ILocalisationRepository.Menu_Settings => base.Menu_Settings;
        string ILocalisationRepository.Menu_History => base.Menu_History;
        string ILocalisationRepository.Menu_FAQ => base.Menu_FAQ;
        string ILocalisationRepository.Menu_Support => base.Menu_Support;
        string ILocalisationRepository.Menu_Terms => base.Menu_Terms;
        string ILocalisationRepository.Menu_Privacy => base.Menu_Privacy;
        string ILocalisationRepository.Menu_AppInfo => base.Menu_AppInfo;
        string ILocalisationRepository.Menu_Debug => base.Menu_Debug;
        string ILocalisationRepository.Menu_LogOut => base.Menu_LogOut;
        #endregion

        #region Application Request Messages
        /// <summary>
        /// Time_Format and Session_Date_Format are handed back as raw strings. Any formatting with
        /// them happens in the caller, and this class never checks that they are valid format
        /// patterns.
        /// </summary>
        string ILocalisationRepository.Time_Format => base.Time_Format;
        string ILocalisationRepository.Session_Date_Format => base.Session_Date_Format;
        #endregion

        #region Login
        /// <summary>
        /// The Login region begins here and is reopened further down, at
        /// Login_Register_Page6_Skip_Button and at the Page15 entries. Repeating a region name is
        /// allowed and has no effect on compilation. Search by member name rather than by region
        /// when looking for a Login entry.
        /// </summary>
        string ILocalisationRepository.Login_Instructions => base.Login_Instructions;
        string ILocalisationRepository.Login_Email => base.Login_Email;
        string ILocalisationRepository.Login_Password => base.Login_Password;
        string ILocalisationRepository.Login_ForgotPassword => base.Login_ForgotPassword;
        string ILocalisationRepository.Login_SignIn => base.Login_SignIn;
        string ILocalisationRepository.Login_Register => base.Login_Register;
        string ILocalisationRepository.Login_Heading => base.Login_Heading;
        string ILocalisationRepository.Login_PasswordCheck_Invalid => base.Login_PasswordCheck_Invalid;
        string ILocalisationRepository.Login_EmailCheck_Invalid => base.Login_EmailCheck_Invalid;
        string ILocalisationRepository.Login_Password_Invalid => base.Login_Password_Invalid;
        string ILocalisationRepository.Login_Email_Invalid => base.Login_Email_Invalid;

        /// <summary>
        /// The registration page numbers in these names are part of the member names only. This
        /// class does not sequence the pages or require any page's text to be read before
        /// another's.
        /// </summary>
        string ILocalisationRepository.Login_Register_Page1_Heading => base.Login_Register_Page1_Heading;
        string ILocalisationRepository.Login_Register_Page1_Instructions => base.Login_Register_Page1_Instructions;
        string ILocalisationRepository.Login_Register_Page1_Next_Button => base.Login_Register_Page1_Next_Button;
        string ILocalisationRepository.Login_Register_Page1_Instructions_Detail => base.Login_Register_Page1_Instructions_Detail;
        string ILocalisationRepository.Login_Register_Page2_Heading => base.Login_Register_Page2_Heading;
        string ILocalisationRepository.Login_Register_Page2_Instructions => base.Login_Register_Page2_Instructions;
        string ILocalisationRepository.Login_Register_Page2_Next_Button => base.Login_Register_Page2_Next_Button;
        string ILocalisationRepository.Login_Register_Page2_Instructions_Detail => base.Login_Register_Page2_Instructions_Detail;
        string ILocalisationRepository.Login_Register_Email => base.Login_Register_Email;
        string ILocalisationRepository.Login_Register_Password => base.Login_Register_Password;
        string ILocalisationRepository.Login_Register_Salutation => base.Login_Register_Salutation;
        string ILocalisationRepository.Login_Register_GivenName => base.Login_Register_GivenName;
        string ILocalisationRepository.Login_Register_Surname => base.Login_Register_Surname;
        /// <summary>
        /// The Choose_Heading and Choose_Cancel pairs, here for salutation and later for country,
        /// state, vehicle, duration, alarm, zone, provider and manual open, are separate getters.
        /// Changing one does not affect its partner, so a picker that needs both reads them one at
        /// a time.
        /// </summary>
        string ILocalisationRepository.Login_Register_Salutation_Choose_Heading => base.Login_Register_Salutation_Choose_Heading;
        string ILocalisationRepository.Login_Register_Salutation_Choose_Cancel => base.Login_Register_Salutation_Choose_Cancel;
        string ILocalisationRepository.Login_Register_Salutation_Default => base.Login_Register_Salutation_Default;

        /// <summary>
        /// Each _Invalid member is a separate message string. This class performs no validation and
        /// decides nothing about when a message is shown; it only forwards the text.
        /// </summary>
        string ILocalisationRepository.Login_Salutation_Invalid => base.Login_Salutation_Invalid;
        string ILocalisationRepository.Login_GivenName_Invalid => base.Login_GivenName_Invalid;
        string ILocalisationRepository.Login_Surname_Invalid => base.Login_Surname_Invalid;
        string ILocalisationRepository.Login_Register_Page1_PleaseWait => base.Login_Register_Page1_PleaseWait;
        string ILocalisationRepository.Login_Register_Page1_Instructions_Detail_Heading => base.Login_Register_Page1_Instructions_Detail_Heading;
        string ILocalisationRepository.Login_Register_Page2_Instructions_Detail_Heading => base.Login_Register_Page2_Instructions_Detail_Heading;
        string ILocalisationRepository.Login_Register_Page3_Instructions_Detail_Heading => base.Login_Register_Page3_Instructions_Detail_Heading;
        string ILocalisationRepository.Login_Register_Page3_Instructions_Detail => base.Login_Register_Page3_Instructions_Detail;

        /// <summary>
        /// The address validation messages come before the address field labels in declaration
        /// order. Member order in a class carries no meaning for the interface mapping, so the
        /// order can be changed freely.
        /// </summary>
        string ILocalisationRepository.Login_Suburb_Invalid => base.Login_Suburb_Invalid;
        string ILocalisationRepository.Login_PostCode_Invalid => base.Login_PostCode_Invalid;
        string ILocalisationRepository.Login_Address_Invalid => base.Login_Address_Invalid;
        string ILocalisationRepository.Login_State_Invalid => base.Login_State_Invalid;
        string ILocalisationRepository.Login_Country_Invalid => base.Login_Country_Invalid;
        string ILocalisationRepository.Login_Register_Country_Choose_Cancel => base.Login_Register_Country_Choose_Cancel;
        string ILocalisationRepository.Login_Register_Country_Choose_Heading => base.Login_Register_Country_Choose_Heading;
        string ILocalisationRepository.Login_Register_State_Choose_Cancel => base.Login_Register_State_Choose_Cancel;
        string ILocalisationRepository.Login_Register_State_Choose_Heading => base.Login_Register_State_Choose_Heading;

        string ILocalisationRepository.Login_Register_Page3_Heading => base.Login_Register_Page3_Heading;
        string ILocalisationRepository.Login_Register_Page3_Next_Button => base.Login_Register_Page3_Next_Button;
        string ILocalisationRepository.Login_Register_State => base.Login_Register_State;
        string ILocalisationRepository.Login_Register_PostCode => base.Login_Register_PostCode;
        string ILocalisationRepository.Login_Register_Suburb => base.Login_Register_Suburb;
        string ILocalisationRepository.Login_Register_Address => base.Login_Register_Address;
        string ILocalisationRepository.Login_Register_Country => base.Login_Register_Country;
        string ILocalisationRepository.Login_Register_Page3_Instructions => base.Login_Register_Page3_Instructions;
        string ILocalisationRepository.Login_Register_State_Default => base.Login_Register_State_Default;
        string ILocalisationRepository.Login_Register_Country_Default => base.Login_Register_Country_Default;

        /// <summary>
        /// Each country's state list is exposed as one string, not a collection. This class does no
        /// splitting or parsing, so any per-state handling is done by whoever reads the value.
        /// </summary>
        string ILocalisationRepository.Country_USA_States => base.Country_USA_States;
        string ILocalisationRepository.Country_Canada_States => base.Country_Canada_States;
        string ILocalisationRepository.Country_Australia_States => base.Country_Australia_States;

        /// <summary>
        /// The Page4 members follow the same heading, instructions, next button and detail pattern
        /// as Pages 1 to 3. Each is forwarded on its own, so a page whose base text is missing or
        /// empty shows exactly that.
        /// </summary>
        string ILocalisationRepository.Login_Register_Page4_Heading => base.Login_Register_Page4_Heading;
        string ILocalisationRepository.Login_Register_Page4_Instructions => base.Login_Register_Page4_Instructions;
        string ILocalisationRepository.Login_Register_Page4_Next_Button => base.Login_Register_Page4_Next_Button;
        string ILocalisationRepository.Login_Register_Page4_Instructions_Detail => base.Login_Register_Page4_Instructions_Detail;
        string ILocalisationRepository.Login_Register_Page4_Instructions_Detail_Heading => base.Login_Register_Page4_Instructions_Detail_Heading;
        string ILocalisationRepository.Login_Register_Age => base.Login_Register_Age;
        string ILocalisationRepository.Login_Register_PhoneNumber => base.Login_Register_PhoneNumber;

        /// <summary>
        /// Login_Age_Invalid and its two suffixed variants are three distinct base values. Which
        /// one applies to a given age is decided outside this class.
        /// </summary>
        string ILocalisationRepository.Login_Age_Invalid => base.Login_Age_Invalid;
        string ILocalisationRepository.Login_Age_Invalid_18 => base.Login_Age_Invalid_18;
        string ILocalisationRepository.Login_Age_Invalid_100 => base.Login_Age_Invalid_100;
        string ILocalisationRepository.Login_PhoneNumber_Invalid => base.Login_PhoneNumber_Invalid;

        string ILocalisationRepository.Login_Register_Page5_Instructions => base.Login_Register_Page5_Instructions;
        string ILocalisationRepository.Login_Register_Page5_Next_Button => base.Login_Register_Page5_Next_Button;
        /// <summary>
        /// The card field labels sit inside the Login region but use the CreditCard prefix. They
        /// are the same base members that other screens can read through this interface, so
        /// renaming one on the base affects every screen that uses it.
        /// </summary>
        string ILocalisationRepository.CreditCard_CardNumber => base.CreditCard_CardNumber;
        string ILocalisationRepository.CreditCard_CVV => base.CreditCard_CVV;
        string ILocalisationRepository.CreditCard_Expiry => base.CreditCard_Expiry;
        string ILocalisationRepository.CreditCard_NameOnCard => base.CreditCard_NameOnCard;
        string ILocalisationRepository.Login_Register_Page5_Instructions_Detail => base.Login_Register_Page5_Instructions_Detail;

        /// <summary>
        /// The card validation messages mirror the card labels above, one message per field. This
        /// class has no link between a label and its message beyond the shared naming.
        /// </summary>
        string ILocalisationRepository.CreditCard_CardNumber_Invalid => base.CreditCard_CardNumber_Invalid;
        string ILocalisationRepository.CreditCard_Expiry_Invalid => base.CreditCard_Expiry_Invalid;
        string ILocalisationRepository.Login_Register_Page5_Instructions_Detail_Heading => base.Login_Register_Page5_Instructions_Detail_Heading;
        string ILocalisationRepository.CreditCard_NameOnCard_Invalid => base.CreditCard_NameOnCard_Invalid;
        string ILocalisationRepository.CreditCard_CVV_Invalid => base.CreditCard_CVV_Invalid;
        string ILocalisationRepository.Login_Register_Page5_Heading => base.Login_Register_Page5_Heading;
        /// <summary>
        /// The forgot password members cover the button, headings, email label, progress text and
        /// response title. As with the rest, nothing here sends a request or waits; these getters
        /// only return text.
        /// </summary>
        string ILocalisationRepository.Login_ForgotPassword_Next_Button => base.Login_ForgotPassword_Next_Button;
        string ILocalisationRepository.Login_ForgotPassword_IconHeading => base.Login_ForgotPassword_IconHeading;
        string ILocalisationRepository.Login_ForgotPassword_Email => base.Login_ForgotPassword_Email;
        string ILocalisationRepository.Login_ForgotPassword_Heading => base.Login_ForgotPassword_Heading;
        string ILocalisationRepository.Login_ForgotPassword_PleaseWait => base.Login_ForgotPassword_PleaseWait;
        string ILocalisationRepository.Login_ForgotPassword_Response_Title => base.Login_ForgotPassword_Response_Title;
        /// <summary>
        /// Login_SignIn_PleaseWait is grouped with the forgot password entries but is its own base
        /// member. Moving it into another region changes nothing at run time.
        /// </summary>
        string ILocalisationRepository.Login_SignIn_PleaseWait => base.Login_SignIn_PleaseWait;
        #endregion

        #region Logout
        /// <summary>
        /// The logout members include both an alert title and an alert message for confirmation and
        /// for environment choice. Each title and message is read through its own getter, so
        /// showing a complete alert needs two reads.
        /// </summary>
        string ILocalisationRepository.Logout_ActiveSessions_Alert_Message => base.Logout_ActiveSessions_Alert_Message;
        string ILocalisationRepository.Logout_Confirmation_Alert_Title => base.Logout_Confirmation_Alert_Title;
        string ILocalisationRepository.Logout_Confirmation_Alert_Message => base.Logout_Confirmation_Alert_Message;
        string ILocalisationRepository.Logout_ChooseEnvironment_Alert_Title => base.Logout_ChooseEnvironment_Alert_Title;
        string ILocalisationRepository.Logout_ChooseEnvironment_Alert_Message => base.Logout_ChooseEnvironment_Alert_Message;
        string ILocalisationRepository.Logout_Restart_Message => base.Logout_Restart_Message;
        #endregion

        #region Main
        /// <summary>
        /// The Main sub-headings are four separate strings rather than one template. Choosing
        /// between the scanning, walking and combined forms is left to the caller.
        /// </summary>
        string ILocalisationRepository.Main_Heading => base.Main_Heading;
        string ILocalisationRepository.Main_SubHeading => base.Main_SubHeading;
        string ILocalisationRepository.Main_SubHeadingScanning => base.Main_SubHeadingScanning;
        string ILocalisationRepository.Main_SubHeadingScanningWalking => base.Main_SubHeadingScanningWalking;
        string ILocalisationRepository.Main_SubHeadingWalking => base.Main_SubHeadingWalking;
        #endregion

        #region AppInfo

        /// <summary>
        /// AppInfo_Cancel and AppInfo_Heading sit in their own region, apart from the AppInfo_*
        /// label properties in the Common Application Menu region. Both groups are on the same
        /// interface and forward in the same way.
        /// </summary>
        string ILocalisationRepository.AppInfo_Cancel => base.AppInfo_Cancel;
        string ILocalisationRepository.AppInfo_Heading => base.AppInfo_Heading;
        #endregion

        #region Terms
        /// <summary>
        /// The Terms region is opened again further down for Terms_Accept_Button. Both halves
        /// implement the same interface and differ only in where they appear in the file.
        /// </summary>
        string ILocalisationRepository.Terms_Heading => base.Terms_Heading;
        #endregion

        #region FAQ
        string ILocalisationRepository.FAQ_Heading => base.FAQ_Heading;
        #endregion

        #region Privacy
        string ILocalisationRepository.Privacy_Heading => base.Privacy_Heading;
        #endregion

        #region Support
        string ILocalisationRepository.Support_Heading => base.Support_Heading;
        /// <summary>
        /// The booking members live under the Support region, yet nothing here ties them to support
        /// screens. The region only groups them for readers.
        /// </summary>
        string ILocalisationRepository.Booking_Option_Heading => base.Booking_Option_Heading;
        string ILocalisationRepository.Booking_Form_Heading => base.Booking_Form_Heading;
        string ILocalisationRepository.Booking_Form_Submit_Button => base.Booking_Form_Submit_Button;
        string ILocalisationRepository.Booking_Form_Instruction_Button => base.Booking_Form_Instruction_Button;
        string ILocalisationRepository.Booking_Form_Success_Button => base.Booking_Form_Success_Button;
        string ILocalisationRepository.Booking_Form_Load_PleaseWait => base.Booking_Form_Load_PleaseWait;
        string ILocalisationRepository.Booking_Form_Submit_PleaseWait => base.Booking_Form_Submit_PleaseWait;
        string ILocalisationRepository.Booking_Form_Popup_Cancel => base.Booking_Form_Popup_Cancel;
        string ILocalisationRepository.Booking_Form_Error_Message => base.Booking_Form_Error_Message;
        string ILocalisationRepository.Booking_Form_Error_Title => base.Booking_Form_Error_Title;
        /// <summary>
        /// The Booking_Status_* getters give one string per status. Booking_Status_Cancelled is
        /// declared much later in the Messages region, so a full set of booking statuses is spread
        /// across two places in this file.
        /// </summary>
        string ILocalisationRepository.Booking_Status_Approved => base.Booking_Status_Approved;
        string ILocalisationRepository.Booking_Status_Rejected => base.Booking_Status_Rejected;
        string ILocalisationRepository.Booking_Status_Used => base.Booking_Status_Used;
        string ILocalisationRepository.Booking_Status_Awaiting_Approval => base.Booking_Status_Awaiting_Approval;

        /// <summary>
        /// The history and current headings, plus the no bookings text, are separate values. A list
        /// screen that is empty and one that has items read different members, and this class does
        /// not decide which.
        /// </summary>
        string ILocalisationRepository.Booking_History_No_Bookings => base.Booking_History_No_Bookings;
        string ILocalisationRepository.Booking_History_Heading => base.Booking_History_Heading;
        string ILocalisationRepository.Booking_Current_Heading => base.Booking_Current_Heading;
        string ILocalisationRepository.Session_History_Heading => base.Session_History_Heading;

        /// <summary>
        /// The three booking buttons for new, historical and current entries are independent
        /// getters. No order between them is enforced here.
        /// </summary>
        string ILocalisationRepository.Booking_BookingNew_Button => base.Booking_BookingNew_Button;
        string ILocalisationRepository.Booking_BookingHistorical_Button => base.Booking_BookingHistorical_Button;
        string ILocalisationRepository.Booking_BookingCurrent_Button => base.Booking_BookingCurrent_Button;
        #endregion

        #region SessionTransfer
        /// <summary>
        /// The session transfer members include an _Invalid message and a progress text. This class
        /// neither validates the identifier nor tracks progress; the names describe how callers use
        /// the text.
        /// </summary>
        string ILocalisationRepository.SessionTransfer_Progress => base.SessionTransfer_Progress;
        string ILocalisationRepository.SessionTransfer_Heading => base.SessionTransfer_Heading;
        string ILocalisationRepository.SessionTransfer_DorriBexId_Invalid => base.SessionTransfer_DorriBexId_Invalid;
        string ILocalisationRepository.SessionTransfer_DorriBexId => base.SessionTransfer_DorriBexId;
        string ILocalisationRepository.SessionTransfer_Button => base.SessionTransfer_Button;
        #endregion

        #region SessionTransfer/SessionTransferPage
        /// <summary>
        /// SessionTransfer_PopupTitle has its own region named after a page. The region name is
        /// documentation only, and the member is on ILocalisationRepository like every other entry
        /// in this block.
        /// </summary>
        string ILocalisationRepository.SessionTransfer_PopupTitle => base.SessionTransfer_PopupTitle;
        #endregion

        #region Shared
        /// <summary>
        /// The Shared region holds permission, notification and blacklist texts used by several
        /// screens. Because every screen reads the same base member, editing one value changes it
        /// everywhere it is shown.
        /// </summary>
        string ILocalisationRepository.Notification_ForegroundMessage => base.Notification_ForegroundMessage;
        string ILocalisationRepository.Location_OffNotificationMessage => base.Location_OffNotificationMessage;
        string ILocalisationRepository.Settings_Button => base.Settings_Button;
        string ILocalisationRepository.Cancel_Button => base.Cancel_Button;
        string ILocalisationRepository.Location_Permission_AlwaysRequiredMessage => base.Location_Permission_AlwaysRequiredMessage;
        string ILocalisationRepository.Camera_Permission_RequiredMessage => base.Camera_Permission_RequiredMessage;
        string ILocalisationRepository.Permission_RequiredTitle => base.Permission_RequiredTitle;
        string ILocalisationRepository.AppBlacklist_AlertTitle => base.AppBlacklist_AlertTitle;
        string ILocalisationRepository.AppBlacklist_AlertMessage => base.AppBlacklist_AlertMessage;
        #endregion

        #region Main/Step

        /// <summary>
        /// The Main/Step entries include Turn_On and several Error_* texts for different device
        /// settings. They are separate values, so each setting's message can differ from the
        /// others.
        /// </summary>
        string ILocalisationRepository.Step_Permission_RequiredMessage => base.Step_Permission_RequiredMessage;
        string ILocalisationRepository.Turn_On => base.Turn_On;
        string ILocalisationRepository.Error_Setting_Heading => base.Error_Setting_Heading;
        string ILocalisationRepository.Error_Location => base.Error_Location;
        string ILocalisationRepository.Error_Bluetooth => base.Error_Bluetooth;
        string ILocalisationRepository.Error_NearbyDevices => base.Error_NearbyDevices;
        #endregion

        #region SiteDetails

        /// <summary>
        /// Error_Payment and Error_Terms live under SiteDetails while other Error_* members sit
        /// elsewhere. Placement has no effect; each forwards to the base member of the same name.
        /// </summary>
        string ILocalisationRepository.Error_Payment => base.Error_Payment;
        string ILocalisationRepository.Error_Terms => base.Error_Terms;
        string ILocalisationRepository.SiteDetails_Load_PleaseWait => base.SiteDetails_Load_PleaseWait;
        string ILocalisationRepository.SiteDetails_Booking_Button => base.SiteDetails_Booking_Button;
        #endregion

        #region Session


        /// <summary>
        /// The Tab_* labels start the first Session region, which is reopened below at the
        /// Session_Create entries. Regions with the same name are merged only in the reader's mind;
        /// the compiler ignores them.
        /// </summary>
        string ILocalisationRepository.Tab_Home => base.Tab_Home;
        string ILocalisationRepository.Tab_Booking => base.Tab_Booking;
        string ILocalisationRepository.Tab_FindUs => base.Tab_FindUs;
        string ILocalisationRepository.Tab_Payment => base.Tab_Payment;
        string ILocalisationRepository.Tab_Permit => base.Tab_Permit;
        string ILocalisationRepository.Tab_Help => base.Tab_Help;
        string ILocalisationRepository.Session_NotFound => base.Session_NotFound;
        /// <summary>
        /// Currency_Format and Currency_Null are returned raw. Which of the two a caller shows, and
        /// how the format string is applied to an amount, is decided outside this class.
        /// </summary>
        string ILocalisationRepository.Currency_Format => base.Currency_Format;
        string ILocalisationRepository.Currency_Null => base.Currency_Null;
        string ILocalisationRepository.Session_CostHeading => base.Session_CostHeading;
        string ILocalisationRepository.Session_StartHeading => base.Session_StartHeading;
        string ILocalisationRepository.Session_EndHeading => base.Session_EndHeading;
        string ILocalisationRepository.Session_ResendReceipt => base.Session_ResendReceipt;
        string ILocalisationRepository.Session_AddMoreTime => base.Session_AddMoreTime;
        string ILocalisationRepository.Session_Transfer => base.Session_Transfer;
        string ILocalisationRepository.Session_Validation => base.Session_Validation;
        string ILocalisationRepository.Validation_Progress => base.Validation_Progress;
        /// <summary>
        /// The validation success and failure titles are distinct getters. Validation_Progress has
        /// no Session_ prefix but sits in the same group and forwards in the same way.
        /// </summary>
        string ILocalisationRepository.Session_Validation_Success_Title => base.Session_Validation_Success_Title;
        string ILocalisationRepository.Session_Validation_Failed_Title => base.Session_Validation_Failed_Title;
        string ILocalisationRepository.Payment_PaymentType_Button => base.Payment_PaymentType_Button;
        string ILocalisationRepository.Payment_SitePaymentType_Button => base.Payment_SitePaymentType_Button;
        /// <summary>
        /// The credit card list members cover personal cards and site cards with separate headings
        /// and add buttons. Note the two spellings, CreditCard_List_* and
        /// CreditCardList_No_CreditCards; callers must use the exact member names as declared.
        /// </summary>
        string ILocalisationRepository.CreditCard_List_Heading => base.CreditCard_List_Heading;
        string ILocalisationRepository.CreditCardList_No_CreditCards => base.CreditCardList_No_CreditCards;
        string ILocalisationRepository.CreditCard_List_AddButton => base.CreditCard_List_AddButton;
        string ILocalisationRepository.CreditCard_SiteCardsList_AddButton => base.CreditCard_SiteCardsList_AddButton;
        string ILocalisationRepository.CreditCard_SiteCardsList_Heading => base.CreditCard_SiteCardsList_Heading;
        string ILocalisationRepository.CreditCard_DisplayName_Invalid => base.CreditCard_DisplayName_Invalid;
        string ILocalisationRepository.CreditCard_DisplayName => base.CreditCard_DisplayName;
        string ILocalisationRepository.CreditCard_Add_Heading => base.CreditCard_Add_Heading;
        string ILocalisationRepository.CreditCard_Site_Delete_Button => base.CreditCard_Site_Delete_Button;
        string ILocalisationRepository.CreditCard_Delete_Button => base.CreditCard_Delete_Button;
        string ILocalisationRepository.CreditCard_Detail_Heading => base.CreditCard_Detail_Heading;
        string ILocalisationRepository.CreditCard_Detail_Load_PleaseWait => base.CreditCard_Detail_Load_PleaseWait;
        string ILocalisationRepository.CreditCard_Activate_Button => base.CreditCard_Activate_Button;
        string ILocalisationRepository.CreditCard_SiteAdd_Button => base.CreditCard_SiteAdd_Button;
        string ILocalisationRepository.CreditCard_Save_Button => base.CreditCard_Save_Button;
        /// <summary>
        /// CreditCard_NoSites and CreditCard_DuplicateSites are two separate messages. This class
        /// does not count or compare sites; it only supplies the wording.
        /// </summary>
        string ILocalisationRepository.CreditCard_NoSites => base.CreditCard_NoSites;
        string ILocalisationRepository.CreditCard_DuplicateSites => base.CreditCard_DuplicateSites;
        string ILocalisationRepository.CreditCard_Add_Button => base.CreditCard_Add_Button;
        string ILocalisationRepository.CreditCard_Remove_Confirm_Heading => base.CreditCard_Remove_Confirm_Heading;
        /// <summary>
        /// Payment_Failed_Title and Payment_PreAuth_Failed_Title are distinct, so callers can tell
        /// the two failure kinds apart in the text they show.
        /// </summary>
        string ILocalisationRepository.Payment_Failed_Title => base.Payment_Failed_Title;
        string ILocalisationRepository.Session_Notification_Title => base.Session_Notification_Title;
        string ILocalisationRepository.Payment_PreAuth_Failed_Title => base.Payment_PreAuth_Failed_Title;
        #endregion

        #region UserEdit
        /// <summary>
        /// The password change group gives labels for current, new and confirm fields and one
        /// _Invalid message per field. Nothing here compares the new and confirm values; that check
        /// lives with the caller.
        /// </summary>
        string ILocalisationRepository.User_PasswordChange_Next_Button => base.User_PasswordChange_Next_Button;
        string ILocalisationRepository.User_PasswordChange_Password_Current => base.User_PasswordChange_Password_Current;
        string ILocalisationRepository.User_PasswordChange_Password_New => base.User_PasswordChange_Password_New;
        string ILocalisationRepository.User_PasswordChange_Password_Confirm => base.User_PasswordChange_Password_Confirm;
        string ILocalisationRepository.User_PasswordChange_Heading => base.User_PasswordChange_Heading;


        string ILocalisationRepository.User_PasswordChange_PasswordCurrent_Invalid => base.User_PasswordChange_PasswordCurrent_Invalid;
        string ILocalisationRepository.User_PasswordChange_PasswordNew_Invalid => base.User_PasswordChange_PasswordNew_Invalid;
        string ILocalisationRepository.User_PasswordChange_PasswordConfirm_Invalid => base.User_PasswordChange_PasswordConfirm_Invalid;
        string ILocalisationRepository.User_PasswordChange_PleaseWait => base.User_PasswordChange_PleaseWait;
        /// <summary>
        /// The _Complete_Toast members for password, email and details edits are three separate
        /// values, so each flow can confirm success with its own wording.
        /// </summary>
        string ILocalisationRepository.User_PasswordChange_Complete_Toast => base.User_PasswordChange_Complete_Toast;
        string ILocalisationRepository.User_PasswordChange_PanelText => base.User_PasswordChange_PanelText;
        string ILocalisationRepository.User_EmailChange_Complete_Toast => base.User_EmailChange_Complete_Toast;
        string ILocalisationRepository.User_EmailChange_PleaseWait => base.User_EmailChange_PleaseWait;
        string ILocalisationRepository.User_EmailChange_Heading => base.User_EmailChange_Heading;

        string ILocalisationRepository.User_EmailChange_Email => base.User_EmailChange_Email;
        string ILocalisationRepository.User_EmailChange_PanelText => base.User_EmailChange_PanelText;
        string ILocalisationRepository.User_EmailChange_Next_Button => base.User_EmailChange_Next_Button;
        string ILocalisationRepository.User_DetailsEdit_Complete_Toast => base.User_DetailsEdit_Complete_Toast;
        string ILocalisationRepository.User_DetailsEdit_PleaseWait => base.User_DetailsEdit_PleaseWait;
        string ILocalisationRepository.User_DetailsEdit_Heading => base.User_DetailsEdit_Heading;
        string ILocalisationRepository.User_DetailsEdit_Next_Button => base.User_DetailsEdit_Next_Button;
        string ILocalisationRepository.User_DetailsEdit_ChangeEmail_Button => base.User_DetailsEdit_ChangeEmail_Button;
        string ILocalisationRepository.User_DetailsEdit_ChangePassword_Button => base.User_DetailsEdit_ChangePassword_Button;
        /// <summary>
        /// The detection picker members, a default value, a label and the choose heading and
        /// cancel, work like the salutation and country pickers above. They are plain forwards with
        /// no link to the detection state values further down.
        /// </summary>
        string ILocalisationRepository.User_DetailsEdit_Detection_Default => base.User_DetailsEdit_Detection_Default;
        string ILocalisationRepository.User_DetailsEdit_Detection => base.User_DetailsEdit_Detection;
        string ILocalisationRepository.User_DetailsEdit_Detection_Choose_Heading => base.User_DetailsEdit_Detection_Choose_Heading;
        string ILocalisationRepository.User_DetailsEdit_Detection_Choose_Cancel => base.User_DetailsEdit_Detection_Choose_Cancel;
        #endregion

        #region Vehicle
        /// <summary>
        /// The vehicle list entries include separate add buttons for owned and rental vehicles.
        /// Vehicle_No_Vehicles is the empty-list text and is read independently of the heading.
        /// </summary>
        string ILocalisationRepository.Vehicle_List_Heading => base.Vehicle_List_Heading;
        string ILocalisationRepository.Vehicle_List_AddButton => base.Vehicle_List_AddButton;
        string ILocalisationRepository.Vehicle_List_AddRentalButton => base.Vehicle_List_AddRentalButton;
        string ILocalisationRepository.Vehicle_No_Vehicles => base.Vehicle_No_Vehicles;

        /// <summary>
        /// The vehicle _Invalid messages cover type, state, plate and display name. The expiry
        /// messages for temporary vehicles are declared later in the Messages region.
        /// </summary>
        string ILocalisationRepository.Vehicle_Type_Invalid => base.Vehicle_Type_Invalid;
        string ILocalisationRepository.Vehicle_State_Invalid => base.Vehicle_State_Invalid;
        string ILocalisationRepository.Vehicle_Plate_Invalid => base.Vehicle_Plate_Invalid;
        string ILocalisationRepository.Vehicle_DisplayName_Invalid => base.Vehicle_DisplayName_Invalid;
        /// <summary>
        /// Vehicle_Add_* and Vehicle_Edit_Heading are separate members. An add screen and an edit
        /// screen can therefore show different headings while sharing field labels.
        /// </summary>
        string ILocalisationRepository.Vehicle_Add_Heading => base.Vehicle_Add_Heading;
        string ILocalisationRepository.Vehicle_Add_Button => base.Vehicle_Add_Button;
        string ILocalisationRepository.Vehicle_Add_DisplayName => base.Vehicle_Add_DisplayName;
        string ILocalisationRepository.Vehicle_Add_Plate => base.Vehicle_Add_Plate;
        string ILocalisationRepository.Vehicle_Add_State => base.Vehicle_Add_State;
        string ILocalisationRepository.Vehicle_Add_Country => base.Vehicle_Add_Country;
        string ILocalisationRepository.Vehicle_Add_Type => base.Vehicle_Add_Type;
        string ILocalisationRepository.Vehicle_Add_Lpr => base.Vehicle_Add_Lpr;
        string ILocalisationRepository.Vehicle_Remove_Button => base.Vehicle_Remove_Button;
        string ILocalisationRepository.Vehicle_Save_Button => base.Vehicle_Save_Button;
        string ILocalisationRepository.Vehicle_Edit_Heading => base.Vehicle_Edit_Heading;
        #endregion

        #region Login
        /// <summary>
        /// This single-member Login region reopens the earlier one. Login_Register_Page6_Heading
        /// and Login_Register_Page6_Next_Button are declared later under Common, so the Page6 texts
        /// are split across two regions.
        /// </summary>
        string ILocalisationRepository.Login_Register_Page6_Skip_Button => base.Login_Register_Page6_Skip_Button;
        #endregion

        #region MainActivity
        /// <summary>
        /// Menu_Vehicle, Menu_Payment and Menu_Violations are in a separate region from the
        /// Application Menu entries, but all belong to the same interface.
        /// </summary>
        string ILocalisationRepository.Menu_Vehicle => base.Menu_Vehicle;
        string ILocalisationRepository.Menu_Payment => base.Menu_Payment;
        string ILocalisationRepository.Menu_Violations => base.Menu_Violations;
        #endregion

        #region Session
        /// <summary>
        /// The Session_Create members give labels for both the park-for and park-until modes.
        /// Choosing a mode, and which heading goes with it, is up to the caller.
        /// </summary>
        string ILocalisationRepository.Session_Create_Next_Button => base.Session_Create_Next_Button;
        string ILocalisationRepository.Session_Create_Bay2Heading => base.Session_Create_Bay2Heading;
        string ILocalisationRepository.Session_Create_VehicleHeading => base.Session_Create_VehicleHeading;
        string ILocalisationRepository.Session_Create_ParkForTimeHeading => base.Session_Create_ParkForTimeHeading;
        string ILocalisationRepository.Session_Create_ParkUntilTimeHeading => base.Session_Create_ParkUntilTimeHeading;
        string ILocalisationRepository.Session_Create_ZonedButtonHeading => base.Session_Create_ZonedButtonHeading;
        string ILocalisationRepository.Session_Create_ParkFor_Button => base.Session_Create_ParkFor_Button;
        string ILocalisationRepository.Session_Create_ParkUntil_Button => base.Session_Create_ParkUntil_Button;

        /// <summary>
        /// The Session_Create _Invalid messages for bay, vehicle and time are separate strings. The
        /// zone and bay variants are declared under ZoneMap and the alarm one under SessionCell.
        /// </summary>
        string ILocalisationRepository.Session_Create_Bay2_Invalid => base.Session_Create_Bay2_Invalid;
        string ILocalisationRepository.Session_Create_Vehicle_Invalid => base.Session_Create_Vehicle_Invalid;
        string ILocalisationRepository.Session_Create_Time_Invalid => base.Session_Create_Time_Invalid;
        string ILocalisationRepository.Session_Create_Vehicle_Choose_Heading => base.Session_Create_Vehicle_Choose_Heading;
        string ILocalisationRepository.Session_Create_Vehicle_Choose_Cancel => base.Session_Create_Vehicle_Choose_Cancel;

        string ILocalisationRepository.Session_Create_Duration_Choose_Heading => base.Session_Create_Duration_Choose_Heading;
        string ILocalisationRepository.Session_Create_Duration_Choose_Cancel => base.Session_Create_Duration_Choose_Cancel;
        /// <summary>
        /// The Session_Extension park-for and park-until entries mirror the create ones. They are
        /// separate members, so extension screens can use wording that differs from creation
        /// screens.
        /// </summary>
        string ILocalisationRepository.Session_Extension_ParkFor_Button => base.Session_Extension_ParkFor_Button;
        string ILocalisationRepository.Session_Extension_ParkUntil_Button => base.Session_Extension_ParkUntil_Button;
        string ILocalisationRepository.Session_Extension_ParkForTimeHeading => base.Session_Extension_ParkForTimeHeading;
        string ILocalisationRepository.Session_Extension_ParkUntilTimeHeading => base.Session_Extension_ParkUntilTimeHeading;
        string ILocalisationRepository.Session_Create_Heading => base.Session_Create_Heading;

        /// <summary>
        /// Session_Confirm_Next_Button and Session_Confirm_NoPayment_Next_Button are two values.
        /// The caller picks one depending on whether payment applies; this class does not check
        /// that.
        /// </summary>
        string ILocalisationRepository.Session_Confirm_Next_Button => base.Session_Confirm_Next_Button;
        string ILocalisationRepository.Session_Confirm_NoPayment_Next_Button => base.Session_Confirm_NoPayment_Next_Button;
        string ILocalisationRepository.Session_Confirm_Heading => base.Session_Confirm_Heading;
        string ILocalisationRepository.Session_Confirm_PleaseWait => base.Session_Confirm_PleaseWait;
        string ILocalisationRepository.Session_Create_PleaseWait => base.Session_Create_PleaseWait;
        string ILocalisationRepository.Session_Confirm_Bay2Heading => base.Session_Confirm_Bay2Heading;
        string ILocalisationRepository.Session_Confirm_VehicleHeading => base.Session_Confirm_VehicleHeading;
        string ILocalisationRepository.Session_Confirm_TimeHeading => base.Session_Confirm_TimeHeading;
        #endregion

        #region SessionList
        /// <summary>
        /// SessionReceipt_Resend_PopupTitle and SessionReceipt_Resend_Progress are distinct from
        /// Session_ResendReceipt, which is the button label declared in the first Session region.
        /// </summary>
        string ILocalisationRepository.SessionReceipt_Resend_PopupTitle => base.SessionReceipt_Resend_PopupTitle;
        string ILocalisationRepository.SessionReceipt_Resend_Progress => base.SessionReceipt_Resend_Progress;

        #endregion

        #region Common

        /// <summary>
        /// The Common region mixes history, card, site search, payment option and step counting
        /// texts. It is a grouping only; these are still members of ILocalisationRepository, not of
        /// ICommonLocalisationProvider.
        /// </summary>
        string ILocalisationRepository.Sessions_History_No_Sessions => base.Sessions_History_No_Sessions;
        string ILocalisationRepository.CreditCard_No_Site => base.CreditCard_No_Site;
        string ILocalisationRepository.CreditCard_AddSite_Button => base.CreditCard_AddSite_Button;
        string ILocalisationRepository.Booking_SiteSearch_Heading => base.Booking_SiteSearch_Heading;
        string ILocalisationRepository.SiteSearch_Heading => base.SiteSearch_Heading;
        string ILocalisationRepository.CreditCard_SiteSearch_Heading => base.CreditCard_SiteSearch_Heading;
        string ILocalisationRepository.Payment_Option_Heading => base.Payment_Option_Heading;
        string ILocalisationRepository.Error_StepCounting => base.Error_StepCounting;
        string ILocalisationRepository.Login_Register_Page6_Heading => base.Login_Register_Page6_Heading;
        string ILocalisationRepository.Login_Register_Page6_Next_Button => base.Login_Register_Page6_Next_Button;

        #endregion

        #region Android specific strings
        /// <summary>
        /// The Android region holds location permission texts plus menu and link entries. Being in
        /// this region does not stop these members being read on other platforms; this class makes
        /// no platform check.
        /// </summary>
        string ILocalisationRepository.Android_LocationPermissionAlwaysRequiredMessage => base.Android_LocationPermissionAlwaysRequiredMessage;
        string ILocalisationRepository.Android_LocationPermissionAlwaysRequiredTitle => base.Android_LocationPermissionAlwaysRequiredTitle;
        string ILocalisationRepository.Menu_Video => base.Menu_Video;
        string ILocalisationRepository.Menu_ZipIt => base.Menu_ZipIt;
        /// <summary>
        /// Video_Link and Violations_Link are returned as plain strings. This class does not open
        /// or check them.
        /// </summary>
        string ILocalisationRepository.Video_Link => base.Video_Link;
        string ILocalisationRepository.Violations_Link => base.Violations_Link;
        #endregion
        #region HelpCenterActivity
        /// <summary>
        /// The help center popup members and the two app chooser titles are separate values.
        /// Showing a full popup reads the title, each item label and the cancel text one by one.
        /// </summary>
        string ILocalisationRepository.HelpCenter_PopUpMenuItem_Call => base.HelpCenter_PopUpMenuItem_Call;
        string ILocalisationRepository.HelpCenter_PopUpMenuItem_Email => base.HelpCenter_PopUpMenuItem_Email;
        string ILocalisationRepository.HelpCenter_PopUp_Title => base.HelpCenter_PopUp_Title;
        string ILocalisationRepository.HelpCenter_PopUp_Cancel => base.HelpCenter_PopUp_Cancel;
        string ILocalisationRepository.CallSupport_AppChooserTitle => base.CallSupport_AppChooserTitle;
        string ILocalisationRepository.EmailSupport_AppChooserTitle => base.EmailSupport_AppChooserTitle;
        #endregion

        #region Terms
        /// <summary>
        /// Terms_Accept_Button belongs to the second Terms region. It forwards exactly like
        /// Terms_Heading.
        /// </summary>
        string ILocalisationRepository.Terms_Accept_Button => base.Terms_Accept_Button;
        #endregion

        #region Message
        /// <summary>
        /// OnStreet_Confirmation_Timeout_Error is separate from
        /// Session_Extension_Confirmation_Timeout_Error, so creation and extension timeouts can
        /// show different wording.
        /// </summary>
        string ILocalisationRepository.OnStreet_Confirmation_Timeout_Error => base.OnStreet_Confirmation_Timeout_Error;
        #endregion

        #region SessionExtension/SessionExtensionPage
        /// <summary>
        /// The SessionExtension page members include a duration picker heading and cancel pair and
        /// a please wait text. This class does not tie the picker to any duration values.
        /// </summary>
        string ILocalisationRepository.Session_Extension_Time_Invalid => base.Session_Extension_Time_Invalid;
        string ILocalisationRepository.Session_Extension_Next_Button => base.Session_Extension_Next_Button;
        string ILocalisationRepository.Session_Extension_LocationHeading => base.Session_Extension_LocationHeading;
        string ILocalisationRepository.Session_Extension_TimeHeading => base.Session_Extension_TimeHeading;
        string ILocalisationRepository.Session_Extension_Heading => base.Session_Extension_Heading;
        string ILocalisationRepository.Session_Extension_PleaseWait => base.Session_Extension_PleaseWait;
        string ILocalisationRepository.Session_Extension_Duration_Choose_Heading => base.Session_Extension_Duration_Choose_Heading;
        string ILocalisationRepository.Session_Extension_Duration_Choose_Cancel => base.Session_Extension_Duration_Choose_Cancel;

        #endregion

        #region SessionConfirmed/ActiveSessionServiceRepository
        /// <summary>
        /// This region's name refers to a service repository, but the members are still only
        /// forwarded text on ILocalisationRepository with no behaviour of their own.
        /// </summary>
        string ILocalisationRepository.Session_Extension_Confirm_PleaseWait => base.Session_Extension_Confirm_PleaseWait;
        string ILocalisationRepository.Session_Extension_Confirmation_Timeout_Error => base.Session_Extension_Confirmation_Timeout_Error;
        #endregion

        #region SessionConfirmed/SessionExtensionConfirmDetailsContentView
        /// <summary>
        /// Session_Extension_Confirm_Next_Button and the two ConfirmV2 variants are three distinct
        /// values. Which one a screen shows depends on the caller.
        /// </summary>
        string ILocalisationRepository.Session_Extension_Confirm_Next_Button => base.Session_Extension_Confirm_Next_Button;
        string ILocalisationRepository.Session_Extension_ConfirmV2_Next_Button => base.Session_Extension_ConfirmV2_Next_Button;
        string ILocalisationRepository.Session_Extension_ConfirmV2_NoPayment_Next_Button => base.Session_Extension_ConfirmV2_NoPayment_Next_Button;
        string ILocalisationRepository.Session_Extension_Confirm_LocationHeading => base.Session_Extension_Confirm_LocationHeading;
        string ILocalisationRepository.Session_Extension_Confirm_TimeHeading => base.Session_Extension_Confirm_TimeHeading;
        string ILocalisationRepository.Session_Extension_Confirm_Heading => base.Session_Extension_Confirm_Heading;
        #endregion
        #region Login
        /// <summary>
        /// The Page15 members reuse the heading, instructions, detail and next button pattern of
        /// the earlier registration pages, in a third Login region.
        /// </summary>
        string ILocalisationRepository.Login_Register_Page15_Instructions => base.Login_Register_Page15_Instructions;
        string ILocalisationRepository.Login_Register_Page15_Next_Button => base.Login_Register_Page15_Next_Button;
        string ILocalisationRepository.Login_Register_Page15_Heading => base.Login_Register_Page15_Heading;

        string ILocalisationRepository.Login_Register_Page15_Instructions_Detail => base.Login_Register_Page15_Instructions_Detail;
        #endregion
        #region SessionCell
        /// <summary>
        /// The SessionCell region mixes payment, cost, refund and vehicle headings with the alarm
        /// texts for both creation and extension. Session_Payment_Invalid and
        /// SessionCell_Payment_Invalid are separate members despite their similar names.
        /// </summary>
        string ILocalisationRepository.Session_ChooseVehicle => base.Session_ChooseVehicle;
        string ILocalisationRepository.Session_Payment_Invalid => base.Session_Payment_Invalid;
        string ILocalisationRepository.Session_Payment_Make => base.Session_Payment_Make;
        string ILocalisationRepository.SessionCell_Payment_Invalid => base.SessionCell_Payment_Invalid;
        string ILocalisationRepository.Session_TariffCostHeading => base.Session_TariffCostHeading;
        string ILocalisationRepository.Session_RefundHeading => base.Session_RefundHeading;
        string ILocalisationRepository.Session_VehicleHeading => base.Session_VehicleHeading;
        /// <summary>
        /// The alarm members form two parallel sets, Session_Create_Alarm_* and
        /// Session_Extension_Alarm_*, each with heading, invalid, choose heading and choose cancel.
        /// The alarm option names themselves come from IAlarmTypeLocaliser further down.
        /// </summary>
        string ILocalisationRepository.Session_Create_AlarmHeading => base.Session_Create_AlarmHeading;
        string ILocalisationRepository.Session_Create_Alarm_Invalid => base.Session_Create_Alarm_Invalid;
        string ILocalisationRepository.Session_Create_Alarm_Choose_Heading => base.Session_Create_Alarm_Choose_Heading;
        string ILocalisationRepository.Session_Create_Alarm_Choose_Cancel => base.Session_Create_Alarm_Choose_Cancel;
        string ILocalisationRepository.Session_Confirm_AlarmHeading => base.Session_Confirm_AlarmHeading;
        string ILocalisationRepository.Session_Alarm_Heading => base.Session_Alarm_Heading;
        string ILocalisationRepository.Session_Alarm_Description => base.Session_Alarm_Description;
        string ILocalisationRepository.Session_Extension_Confirm_AlarmHeading => base.Session_Extension_Confirm_AlarmHeading;
        string ILocalisationRepository.Session_Extension_AlarmHeading => base.Session_Extension_AlarmHeading;
        string ILocalisationRepository.Session_Extension_Alarm_Invalid => base.Session_Extension_Alarm_Invalid;
        string ILocalisationRepository.Session_Extension_Alarm_Choose_Heading => base.Session_Extension_Alarm_Choose_Heading;
        string ILocalisationRepository.Session_Extension_Alarm_Choose_Cancel => base.Session_Extension_Alarm_Choose_Cancel;
        #endregion

        #region ZoneMap
        /// <summary>
        /// The ZoneMap members include search, picker and next button text as well as the zone and
        /// bay headings for create and confirm. ZoneMap_Search_NoResults is the text for an empty
        /// search result; this class does not run any search.
        /// </summary>
        string ILocalisationRepository.ZoneMap_Heading => base.ZoneMap_Heading;
        string ILocalisationRepository.ZoneMap_Search_NoResults => base.ZoneMap_Search_NoResults;
        string ILocalisationRepository.ZoneMap_Choose_Heading => base.ZoneMap_Choose_Heading;
        string ILocalisationRepository.ZoneMap_Choose_Cancel => base.ZoneMap_Choose_Cancel;
        string ILocalisationRepository.Session_Create_ZoneHeading => base.Session_Create_ZoneHeading;
        string ILocalisationRepository.Session_Create_BayHeading => base.Session_Create_BayHeading;
        string ILocalisationRepository.Session_Create_Bay_Invalid => base.Session_Create_Bay_Invalid;
        string ILocalisationRepository.Session_Confirm_BayHeading => base.Session_Confirm_BayHeading;
        string ILocalisationRepository.Session_Confirm_ZoneHeading => base.Session_Confirm_ZoneHeading;
        string ILocalisationRepository.ZoneMap_Next_Button => base.ZoneMap_Next_Button;
        string ILocalisationRepository.ZoneMap_Zone_Label => base.ZoneMap_Zone_Label;
        #endregion

        #region AutoDetection
        /// <summary>
        /// Each auto detection dialog has separate Android and iOS message members. Both are always
        /// exposed, and this class does not select between them, so the caller has to read the one
        /// for its platform.
        /// </summary>
        string ILocalisationRepository.AutoDetection_Disable_Title => base.AutoDetection_Disable_Title;
        string ILocalisationRepository.AutoDetection_Disable_Message_Android => base.AutoDetection_Disable_Message_Android;
        string ILocalisationRepository.AutoDetection_Disable_Message_IOS => base.AutoDetection_Disable_Message_IOS;
        string ILocalisationRepository.AutoDetection_Disable_OkButton => base.AutoDetection_Disable_OkButton;
        string ILocalisationRepository.AutoDetection_Disable_CancelButton => base.AutoDetection_Disable_CancelButton;
        string ILocalisationRepository.AutoDetection_Enable_Title => base.AutoDetection_Enable_Title;
        string ILocalisationRepository.AutoDetection_Enable_Message_Android => base.AutoDetection_Enable_Message_Android;
        string ILocalisationRepository.AutoDetection_Enable_Message_IOS => base.AutoDetection_Enable_Message_IOS;
        string ILocalisationRepository.AutoDetection_Enable_OkButton => base.AutoDetection_Enable_OkButton;
        string ILocalisationRepository.AutoDetection_Enable_CancelButton => base.AutoDetection_Enable_CancelButton;
        /// <summary>
        /// The restart title and message pairs for enable and disable are independent of the enable
        /// and disable dialogs above. A flow that shows both dialogs reads four members.
        /// </summary>
        string ILocalisationRepository.AutoDetection_Disable_Restart_Title => base.AutoDetection_Disable_Restart_Title;
        string ILocalisationRepository.AutoDetection_Disable_Restart_Message => base.AutoDetection_Disable_Restart_Message;
        string ILocalisationRepository.AutoDetection_Enable_Restart_Title => base.AutoDetection_Enable_Restart_Title;
        string ILocalisationRepository.AutoDetection_Enable_Restart_Message => base.AutoDetection_Enable_Restart_Message;
        #endregion

        #region ManualOpen / PushIt
        /// <summary>
        /// The region name pairs ManualOpen with another term, but the members are ManualOpen_*
        /// texts plus AutoDetection_Default_* texts. The names decide which caller uses them, not
        /// the region.
        /// </summary>
        string ILocalisationRepository.ManualOpen_Button_Text => base.ManualOpen_Button_Text;
        string ILocalisationRepository.ManualOpen_Choose_Heading => base.ManualOpen_Choose_Heading;
        string ILocalisationRepository.ManualOpen_Choose_Cancel => base.ManualOpen_Choose_Cancel;
        string ILocalisationRepository.ManualOpen_Success_Heading => base.ManualOpen_Success_Heading;
        string ILocalisationRepository.ManualOpen_Fail_Heading => base.ManualOpen_Fail_Heading;
        /// <summary>
        /// The AutoDetection_Default_IsEnabled and IsDisabled sets each have a title, Android and
        /// iOS messages, and OK and cancel buttons. As above, platform choice is left to the
        /// caller.
        /// </summary>
        string ILocalisationRepository.AutoDetection_Default_IsEnabled_Title => base.AutoDetection_Default_IsEnabled_Title;
        string ILocalisationRepository.AutoDetection_Default_IsEnabled_Message_Android => base.AutoDetection_Default_IsEnabled_Message_Android;
        string ILocalisationRepository.AutoDetection_Default_IsEnabled_Message_IOS => base.AutoDetection_Default_IsEnabled_Message_IOS;
        string ILocalisationRepository.AutoDetection_Default_IsEnabled_Button_Ok => base.AutoDetection_Default_IsEnabled_Button_Ok;
        string ILocalisationRepository.AutoDetection_Default_IsEnabled_Button_Cancel => base.AutoDetection_Default_IsEnabled_Button_Cancel;
        string ILocalisationRepository.AutoDetection_Default_IsDisabled_Title => base.AutoDetection_Default_IsDisabled_Title;
        string ILocalisationRepository.AutoDetection_Default_IsDisabled_Message_Android => base.AutoDetection_Default_IsDisabled_Message_Android;
        string ILocalisationRepository.AutoDetection_Default_IsDisabled_Message_IOS => base.AutoDetection_Default_IsDisabled_Message_IOS;
        string ILocalisationRepository.AutoDetection_Default_IsDisabled_Button_Ok => base.AutoDetection_Default_IsDisabled_Button_Ok;
        string ILocalisationRepository.AutoDetection_Default_IsDisabled_Button_Cancel => base.AutoDetection_Default_IsDisabled_Button_Cancel;
        string ILocalisationRepository.ManualOpen_Success_Message => base.ManualOpen_Success_Message;
        string ILocalisationRepository.ManualOpen_Fail_Message => base.ManualOpen_Fail_Message;
        /// <summary>
        /// ManualOpen_NoDevice_Title and ManualOpen_NoDevice_Message are separate from the success
        /// and fail texts. A caller can therefore tell apart the case where nothing was found from
        /// a failed attempt.
        /// </summary>
        string ILocalisationRepository.ManualOpen_NoDevice_Title => base.ManualOpen_NoDevice_Title;
        string ILocalisationRepository.ManualOpen_NoDevice_Message => base.ManualOpen_NoDevice_Message;
        #endregion

        #region Permit
        /// <summary>
        /// The Permit_Status_* entries give one string per status, including cancelled, expired and
        /// processing. There are more permit statuses than booking statuses here, so the two sets
        /// cannot be treated as interchangeable.
        /// </summary>
        string ILocalisationRepository.Permit_Option_Heading => base.Permit_Option_Heading;
        string ILocalisationRepository.Permit_PermitNew_Button => base.Permit_PermitNew_Button;
        string ILocalisationRepository.Permit_PermitCurrent_Button => base.Permit_PermitCurrent_Button;
        string ILocalisationRepository.Permit_PermitHistorical_Button => base.Permit_PermitHistorical_Button;
        string ILocalisationRepository.Permit_Current_Heading => base.Permit_Current_Heading;
        string ILocalisationRepository.Permit_History_Heading => base.Permit_History_Heading;
        string ILocalisationRepository.Permit_Status_Approved => base.Permit_Status_Approved;
        string ILocalisationRepository.Permit_Status_Rejected => base.Permit_Status_Rejected;
        string ILocalisationRepository.Permit_Status_Awaiting_Approval => base.Permit_Status_Awaiting_Approval;
        string ILocalisationRepository.Permit_Status_Cancelled => base.Permit_Status_Cancelled;
        string ILocalisationRepository.Permit_Status_Expired => base.Permit_Status_Expired;
        string ILocalisationRepository.Permit_Status_Processing => base.Permit_Status_Processing;
        /// <summary>
        /// Permit_History_No_Permits is the empty-list text for permit history, read separately
        /// from Permit_History_Heading.
        /// </summary>
        string ILocalisationRepository.Permit_History_No_Permits => base.Permit_History_No_Permits;

        string ILocalisationRepository.Permit_Form_Instruction_Button => base.Permit_Form_Instruction_Button;
        string ILocalisationRepository.Permit_Form_Heading => base.Permit_Form_Heading;
        string ILocalisationRepository.Permit_Form_Popup_Cancel => base.Permit_Form_Popup_Cancel;
        string ILocalisationRepository.Permit_Form_Success_Button => base.Permit_Form_Success_Button;
        string ILocalisationRepository.Permit_Form_Load_PleaseWait => base.Permit_Form_Load_PleaseWait;
        string ILocalisationRepository.Permit_Form_Error_Title => base.Permit_Form_Error_Title;
        string ILocalisationRepository.Permit_Form_Error_Message => base.Permit_Form_Error_Message;
        string ILocalisationRepository.Permit_SiteSearch_Heading => base.Permit_SiteSearch_Heading;
        /// <summary>
        /// Alert_No_Alerts is one of the few members with a setter. A write through
        /// ILocalisationRepository is passed to the base setter, and later reads through this
        /// interface return the new value for as long as the base keeps it. Nothing here checks the
        /// value assigned, so a null or empty string is forwarded as is.
        /// </summary>
        string ILocalisationRepository.Alert_No_Alerts { get => base.Alert_No_Alerts; set => base.Alert_No_Alerts = value; }
        string ILocalisationRepository.Alert_List_Heading => base.Alert_List_Heading;
        string ILocalisationRepository.Permit_Cancel_Button => base.Permit_Cancel_Button;
        string ILocalisationRepository.Permit_Renew_Cancel_Button => base.Permit_Renew_Cancel_Button;
        /// <summary>
        /// Permit_Payment_Retry_Button is also writable. The getter and setter both go to the same
        /// base member, so setting it and reading it back give the same text unless the base
        /// changes it in between.
        /// </summary>
        string ILocalisationRepository.Permit_Payment_Retry_Button { get => base.Permit_Payment_Retry_Button; set => base.Permit_Payment_Retry_Button = value; }
        string ILocalisationRepository.Permit_Cancel_Message_Heading => base.Permit_Cancel_Message_Heading;
        string ILocalisationRepository.Permit_Cancel_Confirm_Heading => base.Permit_Cancel_Confirm_Heading;
        /// <summary>
        /// Permit_Renew_Cancel_Message_Heading is writable while its neighbours
        /// Permit_Cancel_Message_Heading and Permit_Renew_Cancel_Confirm_Heading are read-only.
        /// Whether a member has a setter here follows the interface declaration and cannot be added
        /// or removed in this class alone.
        /// </summary>
        string ILocalisationRepository.Permit_Renew_Cancel_Message_Heading { get => base.Permit_Renew_Cancel_Message_Heading; set => base.Permit_Renew_Cancel_Message_Heading = value; }
        string ILocalisationRepository.Permit_Renew_Cancel_Confirm_Heading => base.Permit_Renew_Cancel_Confirm_Heading;
        string ILocalisationRepository.Permit_Cancel_PleaseWait => base.Permit_Cancel_PleaseWait;
        /// <summary>
        /// Permit_Renew_Cancel_PleaseWait has a setter, but Permit_Cancel_PleaseWait does not. Code
        /// that assigns to one cannot assume the other can be assigned.
        /// </summary>
        string ILocalisationRepository.Permit_Renew_Cancel_PleaseWait { get => base.Permit_Renew_Cancel_PleaseWait; set => base.Permit_Renew_Cancel_PleaseWait = value; }
        string ILocalisationRepository.Permit_Payment_Retry_PleaseWait => base.Permit_Payment_Retry_PleaseWait;
        string ILocalisationRepository.Permit_Payment_Retry_Message_Heading => base.Permit_Payment_Retry_Message_Heading;
        string ILocalisationRepository.Permit_Detail_Heading => base.Permit_Detail_Heading;

        #endregion

        #region Messages
        /// <summary>
        /// The Messages region gathers payment, account deletion, booking cancel, map, device
        /// alert, terms, alarm, vehicle expiry, session cell and violation texts. The grouping is
        /// loose, so search by member name prefix rather than by region.
        /// </summary>
        string ILocalisationRepository.OnStreet_Start_Button => base.OnStreet_Start_Button;
        string ILocalisationRepository.Session_Confirm_Success_Message => base.Session_Confirm_Success_Message;
        string ILocalisationRepository.Session_Extension_Confirm_Success_Message => base.Session_Extension_Confirm_Success_Message;
        string ILocalisationRepository.Payment_Heading => base.Payment_Heading;
        string ILocalisationRepository.Payment_PaymentCard_Button => base.Payment_PaymentCard_Button;
        string ILocalisationRepository.Payment_No_StoredCreditCards => base.Payment_No_StoredCreditCards;
        /// <summary>
        /// The Google Pay and Apple Pay use and failure texts are both exposed whatever the
        /// platform. Payment_Card_Use_Or is its own member, so a joining word shown between options
        /// comes from a separate read.
        /// </summary>
        string ILocalisationRepository.Payment_GooglePay_Use => base.Payment_GooglePay_Use;
        string ILocalisationRepository.Payment_ApplePay_Use => base.Payment_ApplePay_Use;
        string ILocalisationRepository.Payment_Card_Use => base.Payment_Card_Use;
        string ILocalisationRepository.Payment_Card_Use_Or => base.Payment_Card_Use_Or;
        string ILocalisationRepository.Payment_GooglePay_Failed => base.Payment_GooglePay_Failed;
        string ILocalisationRepository.Payment_ApplePay_Failed => base.Payment_ApplePay_Failed;
        string ILocalisationRepository.Payment_TimedOut => base.Payment_TimedOut;
        /// <summary>
        /// The account deletion members give a confirm text, a progress text, a title and a button.
        /// This class does not perform or confirm the deletion.
        /// </summary>
        string ILocalisationRepository.User_DetailsEdit_Delete_Confirm => base.User_DetailsEdit_Delete_Confirm;
        string ILocalisationRepository.User_DetailsEdit_Delete_PleaseWait => base.User_DetailsEdit_Delete_PleaseWait;
        string ILocalisationRepository.User_DetailsEdit_Delete_Title => base.User_DetailsEdit_Delete_Title;
        string ILocalisationRepository.User_DetailsEdit_Delete_Button => base.User_DetailsEdit_Delete_Button;
        string ILocalisationRepository.Booking_Detail_Heading => base.Booking_Detail_Heading;
        string ILocalisationRepository.Booking_Cancel_Button => base.Booking_Cancel_Button;
        string ILocalisationRepository.Booking_Cancel_Message_Heading => base.Booking_Cancel_Message_Heading;
        string ILocalisationRepository.Booking_Cancel_Confirm_Heading => base.Booking_Cancel_Confirm_Heading;
        string ILocalisationRepository.Booking_Cancel_PleaseWait => base.Booking_Cancel_PleaseWait;
        string ILocalisationRepository.Booking_Status_Cancelled => base.Booking_Status_Cancelled;
        /// <summary>
        /// The map location members come in two sets: location required and location permission
        /// required, each with a label, an alert heading and an alert message. The caller decides
        /// which applies.
        /// </summary>
        string ILocalisationRepository.Map_Location_Required_Label => base.Map_Location_Required_Label;
        string ILocalisationRepository.Map_Location_Required_Alert_Heading => base.Map_Location_Required_Alert_Heading;
        string ILocalisationRepository.Map_Location_Required_Alert_Message => base.Map_Location_Required_Alert_Message;
        string ILocalisationRepository.Map_Location_Permission_Required_Label => base.Map_Location_Permission_Required_Label;
        string ILocalisationRepository.Map_Location_Permission_Required_Alert_Heading => base.Map_Location_Permission_Required_Alert_Heading;
        string ILocalisationRepository.Map_Location_Permission_Required_Alert_Message => base.Map_Location_Permission_Required_Alert_Message;
        /// <summary>
        /// The PushIt alert members come in heading and message pairs for each requirement:
        /// location, Bluetooth, location permission, nearby permission and Bluetooth permission.
        /// Each pair is read separately, and the caller picks the pair that matches the condition
        /// it found.
        /// </summary>
        string ILocalisationRepository.PushIt_Location_Required_Alert_Heading => base.PushIt_Location_Required_Alert_Heading;
        string ILocalisationRepository.PushIt_Location_Required_Alert_Message => base.PushIt_Location_Required_Alert_Message;

        string ILocalisationRepository.PushIt_Bluetooth_Required_Alert_Heading => base.PushIt_Bluetooth_Required_Alert_Heading;
        string ILocalisationRepository.PushIt_Bluetooth_Required_Alert_Message => base.PushIt_Bluetooth_Required_Alert_Message;
        string ILocalisationRepository.PushIt_Location_Permission_Required_Alert_Heading => base.PushIt_Location_Permission_Required_Alert_Heading;
        string ILocalisationRepository.PushIt_Location_Permission_Required_Alert_Message => base.PushIt_Location_Permission_Required_Alert_Message;
        string ILocalisationRepository.PushIt_Nearby_Permission_Required_Alert_Heading => base.PushIt_Nearby_Permission_Required_Alert_Heading;
        string ILocalisationRepository.PushIt_Nearby_Permission_Required_Alert_Message => base.PushIt_Nearby_Permission_Required_Alert_Message;
        string ILocalisationRepository.PushIt_Bluetooth_Permission_Required_Alert_Heading => base.PushIt_Bluetooth_Permission_Required_Alert_Heading;
        string ILocalisationRepository.PushIt_Bluetooth_Permission_Required_Alert_Message => base.PushIt_Bluetooth_Permission_Required_Alert_Message;
        /// <summary>
        /// PushIt_Search_Progress and the not-found heading and message pair are separate values,
        /// so a search screen reads one text while searching and another pair when nothing is
        /// found.
        /// </summary>
        string ILocalisationRepository.PushIt_Search_Progress => base.PushIt_Search_Progress;
        string ILocalisationRepository.PushIt_Search_NotFound_Alert_Heading => base.PushIt_Search_NotFound_Alert_Heading;
        string ILocalisationRepository.PushIt_Search_NotFound_Alert_Message => base.PushIt_Search_NotFound_Alert_Message;
        /// <summary>
        /// The ZipIt alert has one heading and separate turn-on and turn-off texts. Which one to
        /// show depends on a state this class does not hold.
        /// </summary>
        string ILocalisationRepository.ZipIt_Alert_Heading => base.ZipIt_Alert_Heading;
        string ILocalisationRepository.ZipIt_Alert_TurnOn => base.ZipIt_Alert_TurnOn;
        string ILocalisationRepository.ZipIt_Alert_TurnOff => base.ZipIt_Alert_TurnOff;
        /// <summary>
        /// Login_Terms_iOS and Login_Terms_Android are both exposed, and Login_Terms_Url is a
        /// separate string. This class does not choose by platform or check the link.
        /// </summary>
        string ILocalisationRepository.Login_Terms_iOS => base.Login_Terms_iOS;
        string ILocalisationRepository.Login_Terms_Android => base.Login_Terms_Android;
        string ILocalisationRepository.Login_Register_Button => base.Login_Register_Button;
        string ILocalisationRepository.Login_Register_Info => base.Login_Register_Info;
        string ILocalisationRepository.Login_Terms_Url => base.Login_Terms_Url;
        /// <summary>
        /// Alarm_Notifications_Disabled and Alarm_Notifications_Warning are distinct texts.
        /// Deciding when notifications count as disabled is left to the caller.
        /// </summary>
        string ILocalisationRepository.Alarm_Notifications_Disabled => base.Alarm_Notifications_Disabled;
        string ILocalisationRepository.Alarm_Notifications_Warning => base.Alarm_Notifications_Warning;
        /// <summary>
        /// The vehicle expiry members for temporary vehicles include the label, a required message
        /// and an invalid message. Checking the date is not done here.
        /// </summary>
        string ILocalisationRepository.Vehicle_Add_Temporary => base.Vehicle_Add_Temporary;
        string ILocalisationRepository.Vehicle_Add_Expiry => base.Vehicle_Add_Expiry;
        string ILocalisationRepository.Vehicle_PreAuth_Instructions => base.Vehicle_PreAuth_Instructions;
        string ILocalisationRepository.Vehicle_Expiry_Required => base.Vehicle_Expiry_Required;
        string ILocalisationRepository.Vehicle_Expiry_Invalid => base.Vehicle_Expiry_Invalid;
        /// <summary>
        /// SessionCell_Expired and SessionCell_Expires_In are two texts. Choosing between them, and
        /// joining any remaining time onto the second, happens in the caller.
        /// </summary>
        string ILocalisationRepository.SessionCell_Expired => base.SessionCell_Expired;
        string ILocalisationRepository.SessionCell_Expires_In => base.SessionCell_Expires_In;
        /// <summary>
        /// Violation_Providers_Names and Violation_Providers_Urls are each a single string. This
        /// class does no splitting or pairing, so any match between a name and its link is made by
        /// whoever reads both.
        /// </summary>
        string ILocalisationRepository.Violation_Providers_Names => base.Violation_Providers_Names;
        string ILocalisationRepository.Violation_Providers_Urls => base.Violation_Providers_Urls;
        string ILocalisationRepository.Violation_Heading => base.Violation_Heading;
        string ILocalisationRepository.Violation_Instructions => base.Violation_Instructions;
        string ILocalisationRepository.Violation_Provider_Heading => base.Violation_Provider_Heading;
        string ILocalisationRepository.Violation_Next_Button => base.Violation_Next_Button;
        string ILocalisationRepository.Violation_Provider_Choose_Heading => base.Violation_Provider_Choose_Heading;
        string ILocalisationRepository.Violation_Provider_Choose_Cancel => base.Violation_Provider_Choose_Cancel;
        string ILocalisationRepository.Violation_Provider_Invalid => base.Violation_Provider_Invalid;
        /// <summary>
        /// The PushIt credit card pair is declared message first, then heading. Declaration order
        /// does not matter, because each member is bound to the interface by name.
        /// </summary>
        string ILocalisationRepository.PushIt_CreditCard_Required_Alert_Message => base.PushIt_CreditCard_Required_Alert_Message;
        string ILocalisationRepository.PushIt_CreditCard_Required_Alert_Heading => base.PushIt_CreditCard_Required_Alert_Heading;

        /// <summary>
        /// Vehicle_CreditCard_Missing_Warning is the last ILocalisationRepository member in the
        /// file. New entries for that interface can go in any region, because the compiler matches
        /// members by name and not by position.
        /// </summary>
        string ILocalisationRepository.Vehicle_CreditCard_Missing_Warning => base.Vehicle_CreditCard_Missing_Warning;

        #endregion


        #region ICommonLocalisationProvider

        /// <summary>
        /// This ICommonLocalisationProvider block supplies relative day words, short day and month
        /// names, ordinal suffixes and common button texts. These names do not appear on
        /// ILocalisationRepository in this file, so callers holding only that interface cannot
        /// reach them through it.
        /// </summary>
        string ICommonLocalisationProvider.Today => base.Today;
        string ICommonLocalisationProvider.Tomorrow => base.Tomorrow;
        string ICommonLocalisationProvider.Yesterday => base.Yesterday;
        string ICommonLocalisationProvider.Next => base.Next;
        string ICommonLocalisationProvider.Last => base.Last;

        /// <summary>
        /// Date_Format is returned raw, like the other format strings. The short weekday names run
        /// from Monday to Sunday in this file, but the order any caller uses depends on its own
        /// code.
        /// </summary>
        string ICommonLocalisationProvider.Date_Format => base.Date_Format;
        string ICommonLocalisationProvider.Mon_Short => base.Mon_Short;
        string ICommonLocalisationProvider.Tue_Short => base.Tue_Short;
        string ICommonLocalisationProvider.Wed_Short => base.Wed_Short;
        string ICommonLocalisationProvider.Thu_Short => base.Thu_Short;
        string ICommonLocalisationProvider.Fri_Short => base.Fri_Short;
        string ICommonLocalisationProvider.Sat_Short => base.Sat_Short;
        string ICommonLocalisationProvider.Sun_Short => base.Sun_Short;

        /// <summary>
        /// Error_Title here and IBusinessLocalisationProvider.Error_Title further down both forward
        /// to the same base property, so the two interfaces always return the same text. Changing
        /// the base value changes both at once.
        /// </summary>
        string ICommonLocalisationProvider.Error_Title => base.Error_Title; // Common
        string ICommonLocalisationProvider.Error_Unknown => base.Error_Unknown; // Common
        string ICommonLocalisationProvider.ValidationErrMsg => base.ValidationErrMsg; // Common

        string ICommonLocalisationProvider.Progress_Title_Default => base.Progress_Title_Default;

        /// <summary>
        /// Yes, Ok and No are plain forwards. Ok is also implemented for
        /// IBusinessLocalisationProvider, and both implementations read the same base member.
        /// </summary>
        string ICommonLocalisationProvider.Yes => base.Yes;
        string ICommonLocalisationProvider.Ok => base.Ok;
        string ICommonLocalisationProvider.No => base.No;

        /// <summary>
        /// There are twelve short month names, January to December. Any mapping from a month number
        /// to one of these properties happens outside this class.
        /// </summary>
        string ICommonLocalisationProvider.Jan_Short => base.Jan_Short;
        string ICommonLocalisationProvider.Feb_Short => base.Feb_Short;
        string ICommonLocalisationProvider.Mar_Short => base.Mar_Short;
        string ICommonLocalisationProvider.Apr_Short => base.Apr_Short;
        string ICommonLocalisationProvider.May_Short => base.May_Short;
        string ICommonLocalisationProvider.Jun_Short => base.Jun_Short;
        string ICommonLocalisationProvider.Jul_Short => base.Jul_Short;
        string ICommonLocalisationProvider.Aug_Short => base.Aug_Short;
        string ICommonLocalisationProvider.Sep_Short => base.Sep_Short;
        string ICommonLocalisationProvider.Oct_Short => base.Oct_Short;
        string ICommonLocalisationProvider.Nov_Short => base.Nov_Short;
        string ICommonLocalisationProvider.Dec_Short => base.Dec_Short;

        /// <summary>
        /// The four ordinal suffixes are returned as plain strings. Picking the right one for a
        /// given day number is not done here.
        /// </summary>
        string ICommonLocalisationProvider.OrdinalIndicator_st => base.OrdinalIndicator_st;
        string ICommonLocalisationProvider.OrdinalIndicator_nd => base.OrdinalIndicator_nd;
        string ICommonLocalisationProvider.OrdinalIndicator_rd => base.OrdinalIndicator_rd;
        string ICommonLocalisationProvider.OrdinalIndicator_th => base.OrdinalIndicator_th;
        #endregion ICommonLocalisationProvider
        #region ISalutationLocaliser

        /// <summary>
        /// The ISalutationLocaliser members return text for each salutation value, including
        /// Unknown. A salutation shown to a user can only have a label if it has a member here and
        /// on the interface.
        /// </summary>
        string ISalutationLocaliser.Common_Enumeration_Salutation_Unknown => base.Common_Enumeration_Salutation_Unknown;
        string ISalutationLocaliser.Common_Enumeration_Salutation_Mr => base.Common_Enumeration_Salutation_Mr;
        string ISalutationLocaliser.Common_Enumeration_Salutation_Mrs => base.Common_Enumeration_Salutation_Mrs;
        string ISalutationLocaliser.Common_Enumeration_Salutation_Miss => base.Common_Enumeration_Salutation_Miss;
        string ISalutationLocaliser.Common_Enumeration_Salutation_Ms => base.Common_Enumeration_Salutation_Ms;
        string ISalutationLocaliser.Common_Enumeration_Salutation_Doctor => base.Common_Enumeration_Salutation_Doctor;
        string ISalutationLocaliser.Common_Enumeration_Salutation_Judge => base.Common_Enumeration_Salutation_Judge;
        string ISalutationLocaliser.Common_Enumeration_Salutation_Priest => base.Common_Enumeration_Salutation_Priest;
        #endregion
        #region ICountryLocaliser

        /// <summary>
        /// ICountryLocaliser has four members, Unknown and three countries. These match the three
        /// Country_*_States entries on ILocalisationRepository, but this class does not link the
        /// two sets.
        /// </summary>
        string ICountryLocaliser.Common_Enumeration_Country_Unknown => base.Common_Enumeration_Country_Unknown;
        string ICountryLocaliser.Common_Enumeration_Country_Australia => base.Common_Enumeration_Country_Australia;
        string ICountryLocaliser.Common_Enumeration_Country_Canada => base.Common_Enumeration_Country_Canada;
        string ICountryLocaliser.Common_Enumeration_Country_USA => base.Common_Enumeration_Country_USA;
        #endregion

        #region IVehicleTypeLocaliser

        /// <summary>
        /// IVehicleTypeLocaliser has five members, from Unknown to Other. Like the other
        /// localisers, it only returns text and does no mapping from enumeration values.
        /// </summary>
        string IVehicleTypeLocaliser.Mobile_Enumeration_VehicleType_Unknown => base.Mobile_Enumeration_VehicleType_Unknown;
        string IVehicleTypeLocaliser.Mobile_Enumeration_VehicleType_Car => base.Mobile_Enumeration_VehicleType_Car;
        string IVehicleTypeLocaliser.Mobile_Enumeration_VehicleType_Bike => base.Mobile_Enumeration_VehicleType_Bike;
        string IVehicleTypeLocaliser.Mobile_Enumeration_VehicleType_Truck => base.Mobile_Enumeration_VehicleType_Truck;
        string IVehicleTypeLocaliser.Mobile_Enumeration_VehicleType_Other => base.Mobile_Enumeration_VehicleType_Other;
        #endregion

        #region IAlarmTypeLocaliser

        /// <summary>
        /// IAlarmTypeLocaliser has six members, from None to Minutes60. The option labels the alarm
        /// pickers above show come from whoever maps enumeration values onto these properties.
        /// </summary>
        string IAlarmTypeLocaliser.Mobile_Enumeration_AlarmType_None => base.Mobile_Enumeration_AlarmType_None;
        string IAlarmTypeLocaliser.Mobile_Enumeration_AlarmType_Minutes5 => base.Mobile_Enumeration_AlarmType_Minutes5;
        string IAlarmTypeLocaliser.Mobile_Enumeration_AlarmType_Minutes10 => base.Mobile_Enumeration_AlarmType_Minutes10;
        string IAlarmTypeLocaliser.Mobile_Enumeration_AlarmType_Minutes15 => base.Mobile_Enumeration_AlarmType_Minutes15;
        string IAlarmTypeLocaliser.Mobile_Enumeration_AlarmType_Minutes30 => base.Mobile_Enumeration_AlarmType_Minutes30;
        string IAlarmTypeLocaliser.Mobile_Enumeration_AlarmType_Minutes60 => base.Mobile_Enumeration_AlarmType_Minutes60;
        #endregion

        #region IDurationTypeLocaliser

        /// <summary>
        /// IDurationTypeLocaliser has three members: hours, minutes and days. They are declared in
        /// that order here, which has no effect on how the interface is mapped.
        /// </summary>
        string IDurationTypeLocaliser.Mobile_Enumeration_DurationType_Hours => base.Mobile_Enumeration_DurationType_Hours;
        string IDurationTypeLocaliser.Mobile_Enumeration_DurationType_Minutes => base.Mobile_Enumeration_DurationType_Minutes;
        string IDurationTypeLocaliser.Mobile_Enumeration_DurationType_Days => base.Mobile_Enumeration_DurationType_Days;

        #endregion
        #region IDetectionStateLocaliser
        /// <summary>
        /// IDetectionStateLocaliser has seven members: Unknown plus off, manual and auto for both
        /// the User and System forms. Each is a separate base value.
        /// </summary>
        string IDetectionStateLocaliser.Mobile_Enumeration_DetectionState_Unknown => base.Mobile_Enumeration_DetectionState_Unknown;
        string IDetectionStateLocaliser.Mobile_Enumeration_DetectionState_UserOff => base.Mobile_Enumeration_DetectionState_UserOff;
        string IDetectionStateLocaliser.Mobile_Enumeration_DetectionState_UserManual => base.Mobile_Enumeration_DetectionState_UserManual;
        string IDetectionStateLocaliser.Mobile_Enumeration_DetectionState_UserAuto => base.Mobile_Enumeration_DetectionState_UserAuto;
        string IDetectionStateLocaliser.Mobile_Enumeration_DetectionState_SystemOff => base.Mobile_Enumeration_DetectionState_SystemOff;
        string IDetectionStateLocaliser.Mobile_Enumeration_DetectionState_SystemManual => base.Mobile_Enumeration_DetectionState_SystemManual;
        string IDetectionStateLocaliser.Mobile_Enumeration_DetectionState_SystemAuto => base.Mobile_Enumeration_DetectionState_SystemAuto;
        #endregion
        #endregion

        #region IBusinessLocalisationProvider
        #region Detection CASE_AzureCreditCard
        /// <summary>
        /// The IBusinessLocalisationProvider block supplies text for detection outcomes, processing
        /// and error notifications, and manual lane messages. Detection_CreditCardErrorTitle and
        /// Detection_CreditCardErrorMessage are a title and message pair read separately.
        /// </summary>
        string IBusinessLocalisationProvider.Detection_CreditCardErrorTitle => base.Detection_CreditCardErrorTitle;
        string IBusinessLocalisationProvider.Detection_CreditCardErrorMessage => base.Detection_CreditCardErrorMessage;
        #endregion
        #region Detection CASE_GateOpened
        /// <summary>
        /// Detection_GateOpenedTitle has no matching message member, so a gate-opened notice has
        /// only a title from this provider.
        /// </summary>
        string IBusinessLocalisationProvider.Detection_GateOpenedTitle => base.Detection_GateOpenedTitle;
        #endregion
        #region Detection CASE_InvalidAccess
        /// <summary>
        /// The invalid access title and message form a pair. The door variant further down uses
        /// separate members, so gate and door wording can differ.
        /// </summary>
        string IBusinessLocalisationProvider.Detection_InvalidAccessTitle => base.Detection_InvalidAccessTitle;
        string IBusinessLocalisationProvider.Detection_InvalidAccessMsg => base.Detection_InvalidAccessMsg;
        #endregion
        #region PresenceManager
        /// <summary>
        /// Detection_P_RespTitle and Detection_P_RespMsg are forwarded under their names as they
        /// stand; this class attaches no further meaning to them.
        /// </summary>
        string IBusinessLocalisationProvider.Detection_P_RespTitle => base.Detection_P_RespTitle;
        string IBusinessLocalisationProvider.Detection_P_RespMsg => base.Detection_P_RespMsg;
        #endregion

        /// <summary>
        /// ProcessingNotificationMessage and its door counterpart,
        /// Door_ProcessingNotificationMessage, are separate values. A caller handling a door
        /// detection has to read the door member to get different wording.
        /// </summary>
        string IBusinessLocalisationProvider.ProcessingNotificationMessage => base.ProcessingNotificationMessage;

        /// <summary>
        /// CreditCardInvalidNotificationMessage differs from Detection_CreditCardErrorMessage
        /// above; they are two base members, and this class does not decide which one applies to a
        /// detection.
        /// </summary>
        string IBusinessLocalisationProvider.CreditCardInvalidNotificationMessage => base.CreditCardInvalidNotificationMessage;

        /// <summary>
        /// Error_Title is implemented a second time here for the business interface. It reads the
        /// same base property as ICommonLocalisationProvider.Error_Title, so the two can never
        /// differ.
        /// </summary>
        string IBusinessLocalisationProvider.Error_Title => base.Error_Title;

        /// <summary>
        /// GateNotRespMsg has a door counterpart, Door_NotRespondingMessage. They are two base
        /// values, so the gate and door texts are kept apart.
        /// </summary>
        string IBusinessLocalisationProvider.GateNotRespMsg => base.GateNotRespMsg;

        /// <summary>
        /// Ok is the second explicit Ok implementation; it shares the base member with
        /// ICommonLocalisationProvider.Ok. Explicit implementation is what lets two interfaces with
        /// the same member name both be satisfied by this one class.
        /// </summary>
        string IBusinessLocalisationProvider.Ok => base.Ok;
        #region Detection CASE_Door_Opened
        /// <summary>
        /// The Door_* detection members repeat the gate set, with opened, invalid access, presence,
        /// processing, card invalid and not-responding texts. Each is its own base member.
        /// </summary>
        string IBusinessLocalisationProvider.Detection_Door_OpenedTitle => base.Detection_Door_OpenedTitle;
        #endregion
        #region Detection CASE_Door_InvalidAccess
        string IBusinessLocalisationProvider.Detection_Door_InvalidAccessTitle => base.Detection_Door_InvalidAccessTitle;
        string IBusinessLocalisationProvider.Detection_Door_InvalidAccessMsg => base.Detection_Door_InvalidAccessMsg;
        #endregion

        #region Detection CASE_Door_Presence
        /// <summary>
        /// Detection_Door_Presence_Title and Detection_Door_Presence_Message form a pair with no
        /// gate-side equivalent under these names in this block.
        /// </summary>
        string IBusinessLocalisationProvider.Detection_Door_Presence_Title => base.Detection_Door_Presence_Title;
        string IBusinessLocalisationProvider.Detection_Door_Presence_Message=> base.Detection_Door_Presence_Message;
        #endregion

        #region Detection DOOR_ProcessingNotificationMessage
        /// <summary>
        /// Door_ProcessingNotificationMessage sits in its own region to match the door detection
        /// layout. Like the rest, it is a single forwarding getter.
        /// </summary>
        string IBusinessLocalisationProvider.Door_ProcessingNotificationMessage => base.Door_ProcessingNotificationMessage;
        #endregion

        #region Detection CASE_Door_CreditCardError
        /// <summary>
        /// Door_CreditCardInvalidNotificationMessage is the door counterpart of
        /// CreditCardInvalidNotificationMessage. Callers pick the member that fits the detection
        /// type.
        /// </summary>
        string IBusinessLocalisationProvider.Door_CreditCardInvalidNotificationMessage => base.Door_CreditCardInvalidNotificationMessage;
        #endregion

        #region Detection CASE_Door_NotResponding
        /// <summary>
        /// Door_NotRespondingMessage is the door counterpart of GateNotRespMsg and is read
        /// independently of it.
        /// </summary>
        string IBusinessLocalisationProvider.Door_NotRespondingMessage => base.Door_NotRespondingMessage;
        #endregion

        #region ManualLane
        /// <summary>
        /// ManualLane_Approaching_Title and ManualLane_Approaching_Message close the business
        /// provider block. Adding a new member to IBusinessLocalisationProvider requires a matching
        /// explicit forward here and a base member of the same name, or the class will not compile.
        /// </summary>
        string IBusinessLocalisationProvider.ManualLane_Approaching_Title => base.ManualLane_Approaching_Title;
        string IBusinessLocalisationProvider.ManualLane_Approaching_Message => base.ManualLane_Approaching_Message;
        #endregion

        #endregion
    }
}
