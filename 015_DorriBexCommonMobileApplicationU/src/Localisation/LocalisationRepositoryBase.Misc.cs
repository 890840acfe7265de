/*
 * Declares user-facing strings for login, alarm notifications, temporary vehicles, parking
 * sessions and violation payment, each as a settable string property with no logic of its own.
 * Each property starts null, as auto-properties do, and carries LocalisableDefault attributes that
 * pair a LocaleEnum value with a default text. Every property except Violation_Providers_Urls
 * lists the same eight locales in the same order, from English_United_States to
 * Chinese_Traditional. The alias binds the unqualified LocaleEnum in these attributes to the
 * Spellings enumeration, so the name stays unambiguous even though another Enumerations namespace
 * is also imported.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation;

public partial class LocalisationRepositoryBase
{
    /// <summary>
    /// In every property here that lists both, Chinese_Simplified and Chinese_Mainland carry
    /// identical text, so a wording change to one has to be repeated in the other to keep them in
    /// step.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "Or if dont already have an account")]
    [LocalisableDefault(LocaleEnum.Spanish, "O si aún no tienes una cuenta")]
    [LocalisableDefault(LocaleEnum.French, "Ou si vous n’avez pas encore de compte")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "Hoặc nếu chưa có tài khoản")]
    [LocalisableDefault(LocaleEnum.German, "Oder wenn Sie noch kein Konto haben")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "或者，如果您还没有帐户")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "或者，如果您还没有帐户")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "或者，如果您還沒有帳戶")]
    public string Login_Register_Info { get; set; }

    /// <summary>
    /// All eight locales hold the same link, so this value does not vary by locale unless one of
    /// these attributes is edited, and changing the address means editing all eight entries.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "https://app.example/terms-and-conditions/")]
    [LocalisableDefault(LocaleEnum.Spanish, "https://app.example/terms-and-conditions/")]
    [LocalisableDefault(LocaleEnum.French, "https://app.example/terms-and-conditions/")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "https://app.example/terms-and-conditions/")]
    [LocalisableDefault(LocaleEnum.German, "https://app.example/terms-and-conditions/")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "https://app.example/terms-and-conditions/")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "https://app.example/terms-and-conditions/")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "https://app.example/terms-and-conditions/")]
    public string Login_Terms_Url { get; set; }

    /// <summary>
    /// States that notifications are currently off, whereas Alarm_Notifications_Warning is
    /// conditional advice; every text here ends with a full stop and none contains a placeholder.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "Notifications are disabled, you make not get alarm notifications.")]
    [LocalisableDefault(LocaleEnum.Spanish, "Las notificaciones están desactivadas, no recibe notificaciones de alarma.")]
    [LocalisableDefault(LocaleEnum.French, "Les notifications sont désactivées, vous ne recevez pas de notifications d’alarme.")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "Thông báo bị tắt, bạn không nhận được thông báo báo thức.")]
    [LocalisableDefault(LocaleEnum.German, "Benachrichtigungen sind deaktiviert, Sie erhalten keine Alarmbenachrichtigungen.")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "通知已禁用，您不会收到警报通知。")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "通知已禁用，您不会收到警报通知。")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "通知已禁用，您不會收到警報通知。")]
    public string Alarm_Notifications_Disabled { get; set; }

    /// <summary>
    /// None of the eight texts ends with a full stop, unlike Alarm_Notifications_Disabled, whose
    /// texts all do.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "If you swipe the app off, or turn off notifications, you may not get alarm notifications")]
    [LocalisableDefault(LocaleEnum.Spanish, "Si deslizas la aplicación o desactivas las notificaciones, es posible que no recibas notificaciones de alarma")]
    [LocalisableDefault(LocaleEnum.French, "Si vous déseffleurez l’application ou désactivez les notifications, il se peut que vous ne receviez pas de notifications d’alarme")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "Nếu bạn vuốt ứng dụng tắt hoặc tắt thông báo, bạn có thể không nhận được thông báo cảnh báo")]
    [LocalisableDefault(LocaleEnum.German, "Wenn Sie die App deaktivieren oder Benachrichtigungen deaktivieren, erhalten Sie möglicherweise keine Alarmbenachrichtigungen")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "如果您关闭应用程序或关闭通知，您可能不会收到警报通知")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "如果您关闭应用程序或关闭通知，您可能不会收到警报通知")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "如果您關閉應用程式或關閉通知，您可能不會收到警報通知")]
    public string Alarm_Notifications_Warning { get; set; }

    /// <summary>
    /// Describes a temporary vehicle that is removed automatically at the expiry time;
    /// Vehicle_Add_Expiry narrows that time to the end of the chosen day.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "Temporary Vehicle such as a rental car, car share or loaner, this vehicle will be automatically removed at the expiry time")]
    [LocalisableDefault(LocaleEnum.Spanish, "Vehículo temporal ya sea un préstamo o un coche compartido, este vehículo se eliminará automáticamente en el momento del vencimiento")]
    [LocalisableDefault(LocaleEnum.French, "Véhicule temporaire stocké en tant que voiture de prêt ou de colocation, ce véhicule sera automatiquement retiré à l’heure d’expiration.")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "Xe tạm thời such như một khoản vay hoặc xe chia sẻ, chiếc xe này sẽ được tự động loại bỏ vào thời gian hết hạn")]
    [LocalisableDefault(LocaleEnum.German, "Temporäres Fahrzeug als Leih- oder Sharing-Auto, dieses Fahrzeug wird zum Ablaufzeitpunkt automatisch entfernt")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "临时车辆作为贷款或共享汽车，此车辆将在到期时自动移除")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "临时车辆作为贷款或共享汽车，此车辆将在到期时自动移除")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "臨時車輛作為貸款或共享汽車，此車輛將在到期時自動移除")]
    public string Vehicle_Add_Temporary { get; set; }

    /// <summary>
    /// The wording promises removal at the end of the day on the given date, so it describes an
    /// expiry that is a date rather than a time of day.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "Expiry, this vehicle will be removed on this date at the end of the day")]
    [LocalisableDefault(LocaleEnum.Spanish, "Caducidad, este vehículo se retirará en esta fecha al final del día")]
    [LocalisableDefault(LocaleEnum.French, "Expiration, ce véhicule sera retiré à cette date en fin de journée")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "Hết hạn, chiếc xe này sẽ được gỡ bỏ vào ngày này vào cuối ngày")]
    [LocalisableDefault(LocaleEnum.German, "Ablaufdatum, dieses Fahrzeug wird an diesem Datum am Ende des Tages entfernt")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "到期后，这辆车将在当天结束时被移除")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "到期后，这辆车将在当天结束时被移除")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "到期后，這輛車將在當天結束時被移除")]
    public string Vehicle_Add_Expiry { get; set; }

    /// <summary>
    /// Validation text for a missing expiry; here all three Chinese locales share one text, whereas
    /// in most properties Chinese_Traditional has its own wording.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "Expiry is Required")]
    [LocalisableDefault(LocaleEnum.Spanish, "Es necesario caducar")]
    [LocalisableDefault(LocaleEnum.French, "L’expiration est requise")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "Thời hạn sử dụng là bắt buộc")]
    [LocalisableDefault(LocaleEnum.German, "Ablaufdatum ist erforderlich")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "需要 Exexpiration （有效期）")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "需要 Exexpiration （有效期）")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "需要 Exexpiration （有效期）")]
    public string Vehicle_Expiry_Required { get; set; }

    /// <summary>
    /// Validation text for an expiry that is not later than today; the text contains no date or
    /// placeholder, so no value is inserted into it.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "Expiry should be greater than today")]
    [LocalisableDefault(LocaleEnum.Spanish, "La caducidad debería ser mayor que la actual")]
    [LocalisableDefault(LocaleEnum.French, "La date d’expiration devrait être plus grande qu’aujourd’hui")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "Thời hạn sử dụng nên lớn hơn ngày hôm nay")]
    [LocalisableDefault(LocaleEnum.German, "Das Verfallsdatum sollte länger ausfallen als heute")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "到期时间应大于今天")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "到期时间应大于今天")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "到期時間應大於今天")]
    public string Vehicle_Expiry_Invalid { get; set; }

    /// <summary>
    /// Session status label, written in upper case in every Latin-script locale.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "EXPIRED")]
    [LocalisableDefault(LocaleEnum.Spanish, "CADUCADO")]
    [LocalisableDefault(LocaleEnum.French, "PÉRIMÉ")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "HẾT HẠN")]
    [LocalisableDefault(LocaleEnum.German, "ABGELAUFEN")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "过期")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "过期")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "過期")]
    public string SessionCell_Expired { get; set; }

    /// <summary>
    /// No text contains a placeholder such as {0}, so any remaining time shown with this label has
    /// to be placed beside it by the code that displays it.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "Expires In")]
    [LocalisableDefault(LocaleEnum.Spanish, "Caduca en")]
    [LocalisableDefault(LocaleEnum.French, "Expire dans")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "Hết hạn vào")]
    [LocalisableDefault(LocaleEnum.German, "Läuft ab in")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "过期时间")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "过期时间")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "過期時間")]
    public string SessionCell_Expires_In { get; set; }

    /// <summary>
    /// Each locale holds a single provider name with a country qualifier; only the country part
    /// changes between locales, and no separator appears that would mark a list of several
    /// providers.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "EasyPark (Canada)")]
    [LocalisableDefault(LocaleEnum.Spanish, "EasyPark (Canadá)")]
    [LocalisableDefault(LocaleEnum.French, "EasyPark (Canada)")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "EasyPark (Canada)")]
    [LocalisableDefault(LocaleEnum.German, "EasyPark (Kanada)")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "EasyPark（加拿大）")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "EasyPark（加拿大）")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "EasyPark（加拿大）")]
    public string Violation_Providers_Names { get; set; }

    /// <summary>
    /// Declares only one LocalisableDefault, for English_United_States, and adds
    /// DisableAutoTranslation, so no per-locale default link is declared here; the query string is
    /// part of the stored value.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "https://citations.prod.link.t2systems.com?xId=3733")]
    [DisableAutoTranslation]
    public string Violation_Providers_Urls { get; set; }

    /// <summary>
    /// French texts in this class use the typographic apostrophe ’ rather than ', so a search for
    /// the plain character will not find them.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "VIOLATION PAYMENT")]
    [LocalisableDefault(LocaleEnum.Spanish, "PAGO DE INFRACCIONES")]
    [LocalisableDefault(LocaleEnum.French, "PAIEMENT DE L’INFRACTION")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "THANH TOÁN VI PHẠM")]
    [LocalisableDefault(LocaleEnum.German, "ZAHLUNG BEI VERLETZUNG")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "违规付款")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "违规付款")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "違規付款")]
    public string Violation_Heading { get; set; }

    /// <summary>
    /// Prompt asking the user to pick a violation provider, shown in every locale as a polite
    /// request with no placeholder.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "Please select the violation provider")]
    [LocalisableDefault(LocaleEnum.Spanish, "Por favor, seleccione el proveedor de la infracción")]
    [LocalisableDefault(LocaleEnum.French, "Veuillez sélectionner le fournisseur de l’infraction")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "Vui lòng chọn nhà cung cấp vi phạm")]
    [LocalisableDefault(LocaleEnum.German, "Bitte wählen Sie den Anbieter des Verstoßes aus")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "请选择违规提供商")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "请选择违规提供商")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "請選擇違規供應商")]
    public string Violation_Instructions { get; set; }

    /// <summary>
    /// The three Chinese locales keep the English wording, and every locale's text matches
    /// Violation_Provider_Choose_Heading exactly.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "Violation Provider")]
    [LocalisableDefault(LocaleEnum.Spanish, "Proveedor de infracciones")]
    [LocalisableDefault(LocaleEnum.French, "Fournisseur d’infraction")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "Nhà cung cấp vi phạm")]
    [LocalisableDefault(LocaleEnum.German, "Anbieter von Verstößen")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "Violation Provider")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "Violation Provider")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "Violation Provider")]
    public string Violation_Provider_Heading { get; set; }

    /// <summary>
    /// The German entry contains escaped double quotes, which become literal quote characters in
    /// the string at run time.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "PAY MY PARKING VIOLATION")]
    [LocalisableDefault(LocaleEnum.Spanish, "PAGAR MI INFRACCIÓN DE ESTACIONAMIENTO")]
    [LocalisableDefault(LocaleEnum.French, "PAYER MON INFRACTION DE STATIONNEMENT")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "THANH TOÁN VI PHẠM ĐỖ XE CỦA TÔI")]
    [LocalisableDefault(LocaleEnum.German, "VERSTOSS \"PAY MY PARKING\"")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "支付我的停车违规费用")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "支付我的停车违规费用")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "支付我的停車違規費用")]
    public string Violation_Next_Button { get; set; }

    /// <summary>
    /// Reads the same as Violation_Provider_Heading in all eight locales, yet is a separate
    /// property, so either heading can be reworded without changing the other.
    /// </summary>
    [LocalisableDefault(LocaleEnum.English_United_States, "Violation Provider")]
    [LocalisableDefault(LocaleEnum.Spanish, "Proveedor de infracciones")]
    [LocalisableDefault(LocaleEnum.French, "Fournisseur d’infraction")]
    [LocalisableDefault(LocaleEnum.Vietnamese, "Nhà cung cấp vi phạm")]
    [LocalisableDefault(LocaleEnum.German, "Anbieter von Verstößen")]
    [LocalisableDefault(LocaleEnum.Chinese_Simplified, "Violation Provider")]
    [LocalisableDefault(LocaleEnum.Chinese_Mainland, "Violation Provider")]
    [LocalisableDefault(LocaleEnum.Chinese_Traditional, "Violation Provider")]
    public string Violation_Provider_Choose_Heading { get; set; }
}
