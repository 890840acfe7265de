/*
 * Declares one contract for all localised text in the user mobile app: a single object that
 * localises enumeration values through the inherited localiser interfaces, returns fixed interface
 * strings through named properties, and returns strings by key through ValueGet and TryValueGet.
 * Callers hold this interface and never the concrete class, so any implementation must supply
 * every inherited member as well as every property here. Initialise is the only member that takes
 * no key and returns nothing.
 */
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common;

/// <summary>
/// Combines the common provider and the salutation, country, vehicle-type, alarm-type,
/// duration-type and detection-state localisers, so one repository instance can be passed wherever
/// any one of those narrower interfaces is expected. Most base interfaces are written with fully
/// qualified names. Enumerations.IAlarmTypeLocaliser and Enumerations.IDurationTypeLocaliser are
/// relative, so C# finds them by searching the enclosing namespaces of
/// DorriBex.Mobile.Application.User.Common, and moving this file to another namespace can change or
/// break that lookup.
/// </summary>
public interface ILocalisationRepository :
    ICommonLocalisationProvider,
    DorriBex.CommonLib.Enumerations.ISalutationLocaliser,
    DorriBex.CommonLib.Enumerations.ICountryLocaliser,
    DorriBex.Common.Mobile.Application.UserLib.Enumerations.IVehicleTypeLocaliser,
    Enumerations.IAlarmTypeLocaliser,
    Enumerations.IDurationTypeLocaliser,
    DorriBex.Common.Mobile.Application.UserLib.Enumerations.IDetectionStateLocaliser
{
    /// <summary>
    /// Has no parameters and no return value, so an implementation can report a failed setup only
    /// by throwing. The explicit public modifier here and on the next two members adds nothing,
    /// since interface members are public by default.
    /// </summary>
    public void Initialise();

    /// <summary>
    /// Looks up a string by its key at run time, so a wrong key is caught only when the call runs,
    /// not at compile time as with the typed properties below. The return type alone cannot say
    /// what happens for an unknown name, so each implementation must choose that behaviour.
    /// </summary>
    public string ValueGet(string name);
    /// <summary>
    /// Follows the .NET Try pattern: the bool reports whether the name was found and the string
    /// arrives through the out parameter. Callers should test the result before using value rather
    /// than relying on ValueGet's behaviour for an unknown key.
    /// </summary>
    public bool TryValueGet(string name, out string value);

    /// <summary>
    /// Labels for the app-information screen. Each is a plain getter with no arguments, so any
    /// value to show next to a label must be joined to it by the caller.
    /// </summary>
    string AppInfo_UserNameLabel { get; }
    string AppInfo_AppVersionLabel { get; }
    string AppInfo_CurrentTimeLabel { get; }
    string AppInfo_DeviceDetailsLabel { get; }
    string AppInfo_DorriBexId { get; }
    string AppInfo_SystemVersionLabel { get; }
    string AppInfo_AppDBVersionLabel { get; }

    /// <summary>
    /// Generic error texts for a null response, a server-side HTTP error and a network failure,
    /// kept apart so callers can choose the message by the kind of failure.
    /// </summary>
    string Error_Response_Null { get; }
    string Error_Http_ServerError { get; }
    string Error_Network { get; }

    /// <summary>
    /// Text for each menu entry, one property per entry. Adding an entry to a menu means adding a
    /// property here, and every implementation must then add it too.
    /// </summary>
    string Menu_Settings { get; }
    string Menu_History { get; }
    string Menu_FAQ { get; }
    string Menu_Support { get; }
    string Menu_Terms { get; }
    string Menu_Privacy { get; }
    string Menu_AppInfo { get; }
    string Menu_Debug { get; }
    string Menu_LogOut { get; }

    /// <summary>
    /// Time_Format, Session_Date_Format and Currency_Format are declared only as strings. Whatever
    /// format syntax they carry is settled between the implementation and the code that uses them,
    /// so a translated value that breaks that syntax will fail only at run time.
    /// </summary>
    string Time_Format { get; }
    string Session_Date_Format { get; }
    string Login_Instructions { get; }
    string Login_Email { get; }
    string Login_Password { get; }
    string Login_ForgotPassword { get; }
    string Login_SignIn { get; }
    string Login_Register { get; }
    string Login_Heading { get; }
    /// <summary>
    /// The login checks have two similar pairs of messages, PasswordCheck/EmailCheck and
    /// Password/Email. They are separate members, so callers must pick the right one of each pair.
    /// </summary>
    string Login_PasswordCheck_Invalid { get; }
    string Login_EmailCheck_Invalid { get; }
    string Login_Password_Invalid { get; }
    string Login_Email_Invalid { get; }
    /// <summary>
    /// Registration text is grouped by page number, and most pages have a heading, instructions, a
    /// detail heading, detail text and a next-button label. The page numbers are only in the member
    /// names, and nothing here enforces their order.
    /// </summary>
    string Login_Register_Page1_Heading { get; }
    string Login_Register_Page1_Instructions { get; }
    string Login_Register_Page1_Next_Button { get; }
    string Login_Register_Page1_Instructions_Detail { get; }
    string Login_Register_Page2_Heading { get; }
    string Login_Register_Page2_Instructions { get; }
    string Login_Register_Page2_Next_Button { get; }
    string Login_Register_Page2_Instructions_Detail { get; }
    string Login_Register_Email { get; }
    string Login_Register_Password { get; }
    string Login_Register_Salutation { get; }
    string Login_Register_GivenName { get; }
    string Login_Register_Surname { get; }
    string Login_Register_Salutation_Choose_Heading { get; }
    string Login_Register_Salutation_Choose_Cancel { get; }
    string Login_Register_Salutation_Default { get; }
    string Login_Salutation_Invalid { get; }
    string Login_GivenName_Invalid { get; }
    string Login_Surname_Invalid { get; }
    string Login_Register_Page1_PleaseWait { get; }
    string Login_Register_Page1_Instructions_Detail_Heading { get; }
    string Login_Register_Page2_Instructions_Detail_Heading { get; }
    string Login_Register_Page3_Instructions_Detail_Heading { get; }
    string Login_Register_Page3_Instructions_Detail { get; }
    string Login_Suburb_Invalid { get; }
    string Login_PostCode_Invalid { get; }
    string Login_Address_Invalid { get; }
    string Login_State_Invalid { get; }
    string Login_Country_Invalid { get; }
    string Login_Register_Country_Choose_Cancel { get; }
    string Login_Register_Country_Choose_Heading { get; }
    string Login_Register_State_Choose_Cancel { get; }
    string Login_Register_State_Choose_Heading { get; }
    string Login_Register_Page3_Heading { get; }
    string Login_Register_Page3_Next_Button { get; }
    string Login_Register_State { get; }
    string Login_Register_PostCode { get; }
    string Login_Register_Suburb { get; }
    string Login_Register_Address { get; }
    string Login_Register_Country { get; }
    string Login_Register_Page3_Instructions { get; }
    string Login_Register_State_Default { get; }
    string Login_Register_Country_Default { get; }
    /// <summary>
    /// Each country's list of states is one string, not a collection, so splitting it into choices
    /// is left to the caller. The implementation and the caller must agree on how the entries are
    /// separated.
    /// </summary>
    string Country_USA_States { get; }
    string Country_Canada_States { get;  }
    string Country_Australia_States { get;  }
    string Login_Register_Page4_Heading { get; }
    string Login_Register_Page4_Instructions { get; }
    string Login_Register_Page4_Next_Button { get; }
    string Login_Register_Page4_Instructions_Detail { get; }
    string Login_Register_Page4_Instructions_Detail_Heading { get; }
    string Login_Register_Age { get; }
    string Login_Register_PhoneNumber { get; }
    /// <summary>
    /// Three age messages: a general one and two further members whose numeric suffixes appear only
    /// in their names. The range rules they describe are checked elsewhere, so changing a limit may
    /// also mean changing the text behind these members.
    /// </summary>
    string Login_Age_Invalid { get; }
    string Login_Age_Invalid_18 { get; }
    string Login_Age_Invalid_100 { get; }
    string Login_PhoneNumber_Invalid { get; }
    string Login_Register_Page5_Instructions { get; }
    string Login_Register_Page5_Next_Button { get; }
    /// <summary>
    /// Card field labels and their matching _Invalid messages are declared under the CreditCard_
    /// prefix, not under registration, so the registration card page and the stand-alone card
    /// screens can share them.
    /// </summary>
    string CreditCard_CardNumber { get; }
    string CreditCard_CVV { get; }
    string CreditCard_Expiry { get; }
    string CreditCard_NameOnCard { get; }
    string Login_Register_Page5_Instructions_Detail { get; }
    string CreditCard_CardNumber_Invalid { get; }
    string CreditCard_Expiry_Invalid { get; }
    string Login_Register_Page5_Instructions_Detail_Heading { get; }
    string CreditCard_NameOnCard_Invalid { get; }
    string CreditCard_CVV_Invalid { get; }
    string Login_Register_Page5_Heading { get; }
    string Login_ForgotPassword_Next_Button { get; }
    string Login_ForgotPassword_IconHeading { get; }
    string Login_ForgotPassword_Email { get; }
    string Login_ForgotPassword_Heading { get; }
    string Login_ForgotPassword_PleaseWait { get; }
    string Login_ForgotPassword_Response_Title { get; }
    string Login_SignIn_PleaseWait { get; }
    /// <summary>
    /// Logout prompts are split into title and message members, and Logout_Restart_Message stands
    /// alone. A dialog built from them takes its title and body from separate members.
    /// </summary>
    string Logout_ActiveSessions_Alert_Message { get; }
    string Logout_Confirmation_Alert_Title { get; }
    string Logout_Confirmation_Alert_Message { get; }
    string Logout_ChooseEnvironment_Alert_Title { get; }
    string Logout_ChooseEnvironment_Alert_Message { get; }
    string Logout_Restart_Message { get; }
    /// <summary>
    /// Main-screen subheadings cover each mix of scanning and walking states, so the caller must
    /// map its current state onto one of these four members.
    /// </summary>
    string Main_Heading { get; }
    string Main_SubHeading { get; }
    string Main_SubHeadingScanning { get; }
    string Main_SubHeadingScanningWalking { get; }
    string Main_SubHeadingWalking { get; }
    string AppInfo_Cancel { get; }
    string AppInfo_Heading { get; }
    string Terms_Heading { get; }
    string FAQ_Heading { get; }
    string Privacy_Heading { get; }
    string Support_Heading { get; }
    /// <summary>
    /// Booking screen text, form text and the status labels. Each booking status shown to the user
    /// needs its own member, so a new status cannot be shown until a property is added for it.
    /// </summary>
    string Booking_Option_Heading { get; }
    string Booking_Form_Heading { get; }
    string Booking_Form_Submit_Button { get; }
    string Booking_Form_Instruction_Button { get; }
    string Booking_Form_Success_Button { get; }
    string Booking_Form_Load_PleaseWait { get; }
    string Booking_Form_Submit_PleaseWait { get; }
    string Booking_Form_Popup_Cancel { get;  }  
    string Booking_Form_Error_Message { get; }
    string Booking_Form_Error_Title { get; }
    string Booking_Status_Approved { get; }
    string Booking_Status_Rejected { get; }
    string Booking_Status_Used { get; }
    string Booking_Status_Awaiting_Approval { get; }
    string Booking_History_No_Bookings { get; }
    string Booking_History_Heading { get; }
    string Booking_Current_Heading { get; }
    string Session_History_Heading { get; }
    string Booking_BookingNew_Button { get; }
    string Booking_BookingHistorical_Button { get; }
    string Booking_BookingCurrent_Button { get; }
    /// <summary>
    /// Session-transfer text, including the validation message for the id field the user types in.
    /// A progress message and a popup title are kept apart for the busy and result stages.
    /// </summary>
    string SessionTransfer_Progress { get; }
    string SessionTransfer_Heading { get; }
    string SessionTransfer_DorriBexId_Invalid { get; }
    string SessionTransfer_DorriBexId { get; }
    string SessionTransfer_Button { get; }
    string SessionTransfer_PopupTitle { get; }
    string Notification_ForegroundMessage { get; }
    string Location_OffNotificationMessage { get; }
    string Settings_Button { get; }
    string Cancel_Button { get; }
    /// <summary>
    /// Permission prompts share Permission_RequiredTitle and have a separate message per permission
    /// kind, so a dialog combines a common title with a specific body.
    /// </summary>
    string Location_Permission_AlwaysRequiredMessage { get; }
    string Camera_Permission_RequiredMessage { get; }
    string Permission_RequiredTitle { get; }
    string AppBlacklist_AlertTitle { get; }
    string AppBlacklist_AlertMessage { get; }
    string Step_Permission_RequiredMessage { get; }
    string Turn_On { get; }
    /// <summary>
    /// Setting-error messages, one per missing capability: location, Bluetooth, nearby devices,
    /// payment and terms, all under one shared heading.
    /// </summary>
    string Error_Setting_Heading { get; }
    string Error_Location { get; }
    string Error_Bluetooth { get; }
    string Error_NearbyDevices { get; }
    string Error_Payment { get; }
    string Error_Terms { get; }
    string SiteDetails_Load_PleaseWait { get; }
    string SiteDetails_Booking_Button { get; }
    /// <summary>
    /// One label per bottom tab. The set of tabs the app shows is fixed elsewhere, and this
    /// interface only supplies their captions.
    /// </summary>
    string Tab_Home { get; }
    string Tab_Booking { get; }
    string Tab_FindUs { get; }
    string Tab_Payment { get; }
    string Tab_Permit { get; }
    string Tab_Help { get; }
    string Session_NotFound { get; }
    string Currency_Format { get; }
    /// <summary>
    /// Currency_Null is a separate string, so a missing amount can be shown as text of its own and
    /// not passed through Currency_Format.
    /// </summary>
    string Currency_Null { get; }
    string Session_CostHeading { get;  }
    string Session_StartHeading { get; }
    string Session_EndHeading { get;  }
    string Session_ResendReceipt { get;  }
    string Session_AddMoreTime { get; }
    string Session_Transfer { get; }
    string Session_Validation { get; }
    string Validation_Progress { get; }
    string Session_Validation_Success_Title { get; }
    string Session_Validation_Failed_Title { get; }
    /// <summary>
    /// Payment and card-list text. Screens for the user's own cards and for site-linked cards use
    /// separate members, such as CreditCard_List_AddButton and CreditCard_SiteCardsList_AddButton.
    /// </summary>
    string Payment_PaymentType_Button { get; }
    string Payment_SitePaymentType_Button { get; }
    string CreditCard_List_Heading { get; }
    string CreditCardList_No_CreditCards { get; }
    string CreditCard_List_AddButton { get; }
    string CreditCard_SiteCardsList_AddButton { get;  }
    string CreditCard_SiteCardsList_Heading { get; }
    string CreditCard_DisplayName_Invalid { get; }
    string CreditCard_DisplayName { get; }
    string CreditCard_Add_Heading { get;  }
    string CreditCard_Site_Delete_Button { get; }
    string CreditCard_Delete_Button { get; }
    string CreditCard_Detail_Heading { get; }
    string CreditCard_Detail_Load_PleaseWait { get; }
    string CreditCard_Activate_Button { get; }
    string CreditCard_SiteAdd_Button { get; } 
    string CreditCard_Save_Button { get; }
    string CreditCard_NoSites { get; }
    string CreditCard_DuplicateSites { get; }
    string CreditCard_Add_Button { get; }
    string CreditCard_Remove_Confirm_Heading { get; }
    string Payment_Failed_Title { get; }
    /// <summary>
    /// Session_Notification_Title sits among the payment-failure titles, but the name is all that
    /// links it to any particular notification.
    /// </summary>
    string Session_Notification_Title { get; }
    string Payment_PreAuth_Failed_Title { get; }
    /// <summary>
    /// Password-change text uses the same layout as other forms here: field labels, matching
    /// _Invalid messages, a please-wait string, a completion toast and panel text.
    /// </summary>
    string User_PasswordChange_Next_Button { get; }
    string User_PasswordChange_Password_Current { get; }
    string User_PasswordChange_Password_New { get; }
    string User_PasswordChange_Password_Confirm { get; }
    string User_PasswordChange_Heading { get;  }
    string User_PasswordChange_PasswordCurrent_Invalid { get; }
    string User_PasswordChange_PasswordNew_Invalid { get; }
    string User_PasswordChange_PasswordConfirm_Invalid { get; }
    string User_PasswordChange_PleaseWait { get; }
    string User_PasswordChange_Complete_Toast { get; }
    string User_PasswordChange_PanelText { get; }
    /// <summary>
    /// Email-change text, with the same layout as the password-change group, so the two screens can
    /// be built the same way.
    /// </summary>
    string User_EmailChange_Complete_Toast { get; }
    string User_EmailChange_PleaseWait { get; }
    string User_EmailChange_Heading { get; }
    string User_EmailChange_Email { get; }
    string User_EmailChange_PanelText { get; }
    string User_EmailChange_Next_Button { get; }
    string User_DetailsEdit_Complete_Toast { get; }
    string User_DetailsEdit_PleaseWait { get; }
    string User_DetailsEdit_Heading { get; }
    string User_DetailsEdit_Next_Button { get; }
    string User_DetailsEdit_ChangeEmail_Button { get; }
    string User_DetailsEdit_ChangePassword_Button { get; }
    /// <summary>
    /// Detection-choice text for the details editor. The localised values for each detection state
    /// come from the inherited detection-state localiser, not from these members.
    /// </summary>
    string User_DetailsEdit_Detection_Default { get; }
    string User_DetailsEdit_Detection { get; }
    string User_DetailsEdit_Detection_Choose_Heading { get; }
    string User_DetailsEdit_Detection_Choose_Cancel { get; }
    /// <summary>
    /// Vehicle list, add and edit text. The _Invalid messages match the type, state, plate and
    /// display-name fields one to one.
    /// </summary>
    string Vehicle_List_Heading { get; }
    string Vehicle_List_AddButton { get;  }
    string Vehicle_List_AddRentalButton { get; }
    string Vehicle_No_Vehicles { get; }
    string Vehicle_Type_Invalid { get; }
    string Vehicle_State_Invalid { get; }
    string Vehicle_Plate_Invalid { get; }
    string Vehicle_DisplayName_Invalid { get; }
    string Vehicle_Add_Heading { get; }
    string Vehicle_Add_Button { get; }
    string Vehicle_Add_DisplayName { get; }
    string Vehicle_Add_Plate { get; }
    string Vehicle_Add_State { get; }
    string Vehicle_Add_Country { get; }
    string Vehicle_Add_Type { get; }
    string Vehicle_Add_Lpr { get; }
    string Vehicle_Remove_Button { get; }
    string Vehicle_Save_Button { get; }
    string Vehicle_Edit_Heading { get; }
    string Login_Register_Page6_Skip_Button { get; }
    string Menu_Vehicle { get; }
    string Menu_Payment { get; }
    string Menu_Violations { get; }
    /// <summary>
    /// Session-creation text. There are separate headings and buttons for the park-for and
    /// park-until time modes, so the caller picks them by the mode the user has chosen.
    /// </summary>
    string Session_Create_Next_Button { get; }
    string Session_Create_Bay2Heading { get; }
    string Session_Create_VehicleHeading { get; }
    string Session_Create_ParkForTimeHeading { get; }
    string Session_Create_ParkUntilTimeHeading { get; }
    string Session_Create_ZonedButtonHeading { get; }    
    string Session_Create_ParkFor_Button { get; }
    string Session_Create_ParkUntil_Button { get; }
    string Session_Create_Bay2_Invalid { get; }
    string Session_Create_Vehicle_Invalid { get; }
    string Session_Create_Time_Invalid { get; }
    string Session_Create_Vehicle_Choose_Heading { get; }
    string Session_Create_Vehicle_Choose_Cancel { get; }
    string Session_Create_Duration_Choose_Heading { get; }
    string Session_Create_Duration_Choose_Cancel { get; }
    /// <summary>
    /// Extension screens repeat the creation members under a Session_Extension_ prefix, so their
    /// wording can differ from first-time creation. Changing one screen's text does not change the
    /// other's.
    /// </summary>
    string Session_Extension_ParkFor_Button { get; }
    string Session_Extension_ParkUntil_Button { get; }
    string Session_Extension_ParkForTimeHeading { get; }
    string Session_Extension_ParkUntilTimeHeading { get; }
    string Session_Create_Heading { get; }
    string Session_Confirm_Next_Button { get; }
    string Session_Confirm_NoPayment_Next_Button { get; }
    string Session_Confirm_Heading { get; }
    string Session_Confirm_PleaseWait { get; }
    string Session_Create_PleaseWait { get;  }
    string Session_Confirm_Bay2Heading { get; }
    string Session_Confirm_VehicleHeading { get; }
    string Session_Confirm_TimeHeading { get; }
    string SessionReceipt_Resend_PopupTitle { get; }
    string SessionReceipt_Resend_Progress { get; }
    string Sessions_History_No_Sessions { get; }
    string CreditCard_No_Site { get; }
    string CreditCard_AddSite_Button { get;  }
    string Booking_SiteSearch_Heading { get; }
    string SiteSearch_Heading { get; }
    string CreditCard_SiteSearch_Heading { get; }
    string Payment_Option_Heading { get; }
    string Error_StepCounting { get; }
    string Login_Register_Page6_Heading { get; }
    string Login_Register_Page6_Next_Button { get; }
    /// <summary>
    /// Android-only location texts are separate members; on other platforms the caller uses
    /// Location_Permission_AlwaysRequiredMessage.
    /// </summary>
    string Android_LocationPermissionAlwaysRequiredMessage { get; }
    string Android_LocationPermissionAlwaysRequiredTitle { get; }
    string Menu_Video { get; }
    string Menu_ZipIt { get; }
    /// <summary>
    /// Video_Link and Violations_Link are read like any other localised string, so each language
    /// can return its own value.
    /// </summary>
    string Video_Link { get; }
    string Violations_Link { get; }
    string HelpCenter_PopUpMenuItem_Call { get; }
    string HelpCenter_PopUpMenuItem_Email { get;  }  
    string HelpCenter_PopUp_Title { get; }
    string HelpCenter_PopUp_Cancel { get; }
    string CallSupport_AppChooserTitle { get; }
    string EmailSupport_AppChooserTitle { get; }
    string Terms_Accept_Button { get; }
    string OnStreet_Confirmation_Timeout_Error { get; }
    string Session_Extension_Time_Invalid { get; }
    string Session_Extension_Next_Button { get; }
    string Session_Extension_LocationHeading { get; }
    string Session_Extension_TimeHeading { get; }
    string Session_Extension_Heading { get; }
    string Session_Extension_PleaseWait { get; }
    string Session_Extension_Duration_Choose_Heading { get; }
    string Session_Extension_Duration_Choose_Cancel { get; }
    string Session_Extension_Confirm_PleaseWait { get; }
    string Session_Extension_Confirmation_Timeout_Error { get; }
    string Session_Extension_Confirm_Next_Button { get; }
    /// <summary>
    /// The ConfirmV2 buttons sit beside the original confirm button with a no-payment variant. The
    /// caller must choose among the three, and the plain version is not replaced.
    /// </summary>
    string Session_Extension_ConfirmV2_Next_Button { get; }
    string Session_Extension_ConfirmV2_NoPayment_Next_Button { get; }
    string Session_Extension_Confirm_LocationHeading { get; }
    string Session_Extension_Confirm_TimeHeading { get; }
    string Session_Extension_Confirm_Heading { get; }
    /// <summary>
    /// Page15 is a registration page outside the numbered run above. The number is only part of the
    /// member name and does not set the page's place in any sequence.
    /// </summary>
    string Login_Register_Page15_Instructions { get; }
    string Login_Register_Page15_Next_Button{ get; }
    string Login_Register_Page15_Heading { get; }
    string Login_Register_Page15_Instructions_Detail { get; }
    string Session_ChooseVehicle { get; }
    string Session_Payment_Invalid { get; }
    string Session_Payment_Make { get; }
    string SessionCell_Payment_Invalid { get; }
    /// <summary>
    /// Session detail headings for tariff cost, refund and vehicle, alongside the earlier cost,
    /// start and end headings.
    /// </summary>
    string Session_TariffCostHeading { get; }
    string Session_RefundHeading { get; }
    string Session_VehicleHeading { get; }
    /// <summary>
    /// Alarm choice text for creation and extension, each with a heading, an _Invalid message and
    /// picker heading and cancel text. The alarm values themselves are localised by the inherited
    /// alarm-type localiser.
    /// </summary>
    string Session_Create_AlarmHeading { get; }
    string Session_Create_Alarm_Invalid { get; }
    string Session_Create_Alarm_Choose_Heading { get; }
    string Session_Create_Alarm_Choose_Cancel { get; }
    string Session_Confirm_AlarmHeading { get; }
    string Session_Alarm_Heading { get; }
    string Session_Alarm_Description { get; }
    string Session_Extension_Confirm_AlarmHeading { get; }
    string Session_Extension_AlarmHeading { get; }
    string Session_Extension_Alarm_Invalid { get; }
    string Session_Extension_Alarm_Choose_Heading { get; }
    string Session_Extension_Alarm_Choose_Cancel { get; }
    /// <summary>
    /// Zone-map text, including an empty-search message and the zone and bay headings used on the
    /// create and confirm screens.
    /// </summary>
    string ZoneMap_Heading { get; }
    string ZoneMap_Search_NoResults { get; }
    string ZoneMap_Choose_Heading { get; }
    string ZoneMap_Choose_Cancel { get; }
    string Session_Create_ZoneHeading { get; }
    string Session_Create_BayHeading { get; }
    string Session_Create_Bay_Invalid { get; }
    string Session_Confirm_BayHeading { get; }
    string Session_Confirm_ZoneHeading { get; }
    string ZoneMap_Next_Button { get; }
    string ZoneMap_Zone_Label { get; }
    /// <summary>
    /// Auto-detection dialogs have separate Android and IOS message members for enable, disable and
    /// default states, while title and buttons are shared. Callers must choose the message by
    /// platform, and a new platform would need new members.
    /// </summary>
    string AutoDetection_Disable_Title { get; }
    string AutoDetection_Disable_Message_Android { get; }
    string AutoDetection_Disable_Message_IOS { get; }
    string AutoDetection_Disable_OkButton { get; }
    string AutoDetection_Disable_CancelButton { get; }
    string AutoDetection_Enable_Title { get; }
    string AutoDetection_Enable_Message_Android { get; }
    string AutoDetection_Enable_Message_IOS { get; }
    string AutoDetection_Enable_OkButton { get; }
    string AutoDetection_Enable_CancelButton { get; }
    string AutoDetection_Disable_Restart_Title { get; }
    string AutoDetection_Disable_Restart_Message { get; }
    string AutoDetection_Enable_Restart_Title { get; }
    string AutoDetection_Enable_Restart_Message { get; }
    /// <summary>
    /// Manual-open text covers the picker, success and failure results and the case where no device
    /// is found, each with its own heading or title and message.
    /// </summary>
    string ManualOpen_Button_Text { get; }
    string ManualOpen_Choose_Heading { get; }
    string ManualOpen_Choose_Cancel { get; }
    string ManualOpen_Success_Heading { get; }
    string ManualOpen_Fail_Heading { get; }
    string AutoDetection_Default_IsEnabled_Title { get; }
    string AutoDetection_Default_IsEnabled_Message_Android { get; }
    string AutoDetection_Default_IsEnabled_Message_IOS { get; }
    string AutoDetection_Default_IsEnabled_Button_Ok { get; }
    string AutoDetection_Default_IsEnabled_Button_Cancel { get; }
    string AutoDetection_Default_IsDisabled_Title { get; }
    string AutoDetection_Default_IsDisabled_Message_Android { get; }
    string AutoDetection_Default_IsDisabled_Message_IOS { get; }
    string AutoDetection_Default_IsDisabled_Button_Ok { get; }
    string AutoDetection_Default_IsDisabled_Button_Cancel { get; }
    string ManualOpen_Success_Message { get; }
    string ManualOpen_Fail_Message { get; }
    string ManualOpen_NoDevice_Title { get; }
    string ManualOpen_NoDevice_Message { get; }
    /// <summary>
    /// Permit text covers the menu options, status labels, form, cancel and renew-cancel flows and
    /// retrying a payment.
    /// </summary>
    string Permit_Option_Heading { get; }
    string Permit_PermitNew_Button { get; }
    string Permit_PermitCurrent_Button { get; }
    string Permit_PermitHistorical_Button { get; }
    string Permit_Current_Heading { get; }
    string Permit_History_Heading { get; }
    string Permit_Status_Approved { get; }
    string Permit_Status_Rejected { get; }
    string Permit_Status_Awaiting_Approval { get; }
    string Permit_Status_Cancelled { get; }
    string Permit_Status_Expired { get; }
    string Permit_Status_Processing { get; }
    string Permit_History_No_Permits { get; }
    string Permit_Form_Instruction_Button { get; }
    string Permit_Form_Heading { get; }
    string Permit_Form_Popup_Cancel { get; }
    string Permit_Form_Success_Button { get; }
    string Permit_Form_Load_PleaseWait { get; }
    string Permit_Form_Error_Title { get; }
    string Permit_Form_Error_Message { get; }
    string Permit_SiteSearch_Heading { get; }
    /// <summary>
    /// Unlike most members, this one has a setter, so an implementation must accept assignment and
    /// any caller may replace the text at run time.
    /// </summary>
    string Alert_No_Alerts { get; set; }
    string Alert_List_Heading { get; }
    string Permit_Cancel_Button { get; }
    string Permit_Renew_Cancel_Button { get; }
    /// <summary>
    /// Also has a setter. Code that has the interface can change the retry button text, and the new
    /// value is seen by every later reader of the same instance.
    /// </summary>
    string Permit_Payment_Retry_Button { get; set; }
    string Permit_Cancel_Message_Heading { get; }
    string Permit_Cancel_Confirm_Heading { get;  }   
    /// <summary>
    /// Writable like the two members above. Its companion Permit_Renew_Cancel_Confirm_Heading is
    /// read-only, so only the message part of this pair can be reassigned.
    /// </summary>
    string Permit_Renew_Cancel_Message_Heading { get; set; }
    string Permit_Renew_Cancel_Confirm_Heading { get;  }   
    string Permit_Cancel_PleaseWait { get; }
    /// <summary>
    /// Writable, while the matching Permit_Cancel_PleaseWait is read-only, so the two please-wait
    /// texts differ in whether callers can change them.
    /// </summary>
    string Permit_Renew_Cancel_PleaseWait { get; set; }
    string Permit_Payment_Retry_PleaseWait { get; }
    string Permit_Payment_Retry_Message_Heading { get; }
    string Permit_Detail_Heading { get;  }   
    string OnStreet_Start_Button { get; }
    string Session_Confirm_Success_Message { get; }
    string Session_Extension_Confirm_Success_Message { get; }
    /// <summary>
    /// Payment-choice text has separate use and failure members for Google Pay and Apple Pay, plus
    /// Payment_Card_Use_Or as a joining word. Callers choose the wallet text by platform.
    /// </summary>
    string Payment_Heading { get; }
    string Payment_PaymentCard_Button { get; }
    string Payment_No_StoredCreditCards { get; }
    string Payment_GooglePay_Use { get; }
    string Payment_ApplePay_Use { get; }
    string Payment_Card_Use { get; }
    string Payment_Card_Use_Or { get; }
    string Payment_GooglePay_Failed { get; }
    string Payment_ApplePay_Failed { get; }
    string Payment_TimedOut { get; }
    /// <summary>
    /// Account-deletion text: a confirmation, a please-wait message, a title and the button label.
    /// </summary>
    string User_DetailsEdit_Delete_Confirm { get; }
    string User_DetailsEdit_Delete_PleaseWait { get; }
    string User_DetailsEdit_Delete_Title { get; }
    string User_DetailsEdit_Delete_Button { get; }
    string Booking_Detail_Heading { get; }
    string Booking_Cancel_Button { get; }
    string Booking_Cancel_Message_Heading { get; }
    string Booking_Cancel_Confirm_Heading { get; }
    string Booking_Cancel_PleaseWait { get; }
    string Booking_Status_Cancelled { get; }
    /// <summary>
    /// Map location prompts keep location-off text apart from permission-missing text, each as a
    /// label, an alert heading and an alert message.
    /// </summary>
    string Map_Location_Required_Label { get; }
    string Map_Location_Required_Alert_Heading { get; }
    string Map_Location_Required_Alert_Message { get; }
    string Map_Location_Permission_Required_Label { get; }
    string Map_Location_Permission_Required_Alert_Heading { get; }
    string Map_Location_Permission_Required_Alert_Message { get; }
    /// <summary>
    /// PushIt alerts pair a heading with a message for each missing prerequisite: location,
    /// Bluetooth and their permissions. There are also search-progress and not-found texts.
    /// </summary>
    string PushIt_Location_Required_Alert_Heading { get; }
    string PushIt_Location_Required_Alert_Message { get; }
    string PushIt_Bluetooth_Required_Alert_Heading { get; }
    string PushIt_Bluetooth_Required_Alert_Message { get; }
    string PushIt_Location_Permission_Required_Alert_Heading { get; }
    string PushIt_Location_Permission_Required_Alert_Message { get; }
    string PushIt_Nearby_Permission_Required_Alert_Heading { get; }
    string PushIt_Nearby_Permission_Required_Alert_Message { get; }
    string PushIt_Bluetooth_Permission_Required_Alert_Heading { get; }
    string PushIt_Bluetooth_Permission_Required_Alert_Message { get; }
    string PushIt_Search_Progress { get; }
    string PushIt_Search_NotFound_Alert_Heading { get; }
    string PushIt_Search_NotFound_Alert_Message { get; }
    string ZipIt_Alert_Heading { get; }
    string ZipIt_Alert_TurnOn { get; }
    string ZipIt_Alert_TurnOff { get; }
    /// <summary>
    /// Login terms text has separate iOS and Android members, and Login_Terms_Url sits beside them
    /// as another localised string.
    /// </summary>
    string Login_Terms_iOS { get; }
    string Login_Terms_Android { get; }
    string Login_Register_Button { get; }
    string Login_Register_Info { get; }
    string Login_Terms_Url { get; }
    string Alarm_Notifications_Disabled { get; }
    string Alarm_Notifications_Warning { get; }
    string Vehicle_Add_Temporary { get; }
    string Vehicle_Add_Expiry { get; }
    string Vehicle_PreAuth_Instructions { get; }
    string Vehicle_Expiry_Required { get; }
    string Vehicle_Expiry_Invalid { get; }
    /// <summary>
    /// Session-cell labels for expired and expiring sessions. Any remaining time is added by the
    /// caller, since these are plain getters.
    /// </summary>
    string SessionCell_Expired { get; }
    string SessionCell_Expires_In { get; }
    /// <summary>
    /// Provider names and URLs come back as two separate strings. Nothing here links an entry in
    /// one to an entry in the other, so the implementation and its caller must keep them matched.
    /// </summary>
    string Violation_Providers_Names { get; }
    string Violation_Providers_Urls { get; }
    string Violation_Heading { get; }
    string Violation_Instructions { get; }
    string Violation_Provider_Heading { get; }
    string Violation_Next_Button { get; }
    string Violation_Provider_Choose_Heading { get; }
    string Violation_Provider_Choose_Cancel { get; }
    string Violation_Provider_Invalid { get; }
    /// <summary>
    /// Credit-card prompts for PushIt and for vehicles are kept apart from the general payment text
    /// above.
    /// </summary>
    string PushIt_CreditCard_Required_Alert_Message { get;  }   
    string PushIt_CreditCard_Required_Alert_Heading { get; }
    string Vehicle_CreditCard_Missing_Warning { get;  }
}
