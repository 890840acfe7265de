/*
 * Declares one part of the localisation repository: a set of string properties, each tagged with
 * default texts for eight locales. The texts cover the choice of how long before the end of
 * parking a notification fires, and the headings and buttons of the screen that confirms an
 * extended stay. The locale-to-text pairs live only in LocalisableDefault attributes. The
 * properties have protected setters, so their values can be assigned only from within this class,
 * its other partial parts or derived classes. Two of the button texts are composite format strings
 * that expect one numeric argument.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {

        #region Token.Mobile.Enumeration.
        /// <summary>
        /// Every property in this file carries exactly one LocalisableDefault per locale, the same
        /// eight locales each time. Adding a locale therefore means adding an attribute to every
        /// property here; leaving one out gives that property no default for that locale in these
        /// attributes. The None entry is the option for no notification at all and sits ahead of
        /// the timed offsets.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng_USA, "No Notification")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "Sin notificación")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "Aucune notification")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "无通知")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "無通知")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "无通知")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "Không có thông báo")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "Keine Benachrichtigung")]
        public string Mobile_Enumeration_AlarmType_None { get; protected set; }

        /// <summary>
        /// The timed offsets run 5, 10, 15, 30 and 60 minutes. The number is written into each
        /// locale's text rather than supplied through a format placeholder, so changing an offset
        /// means editing all eight strings of that property as well as its name suffix.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng_USA, "5 Minutes")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "5 Minutos")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "5 minutes")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "5 分钟")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "5 分鐘")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "5 分钟")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "5 phút")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "5 Minuten")]
        public string Mobile_Enumeration_AlarmType_Minutes5 { get; protected set; }

        [LocalisableDefault(LocaleEnum.eng_USA, "10 Minutes")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "10 Minutos")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "10 minutes")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "10 分钟")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "10 分鐘")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "10 分钟")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "10 phút")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "10 Minuten")]
        public string Mobile_Enumeration_AlarmType_Minutes10 { get; protected set; }


        [LocalisableDefault(LocaleEnum.eng_USA, "15 Minutes")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "15 Minutos")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "15 minutes")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "15 分钟")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "15 分鐘")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "15 分钟")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "15 phút")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "15 Minuten")]
        public string Mobile_Enumeration_AlarmType_Minutes15 { get; protected set; }

        [LocalisableDefault(LocaleEnum.eng_USA, "30 Minutes")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "30 Minutos")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "30 minutes")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "30 分钟")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "30 分鐘")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "30 分钟")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "30 phút")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "30 Minuten")]
        public string Mobile_Enumeration_AlarmType_Minutes30 { get; protected set; }

        /// <summary>
        /// 60 Minutes closes the list of offsets. No longer offset has a text here, so a longer
        /// choice would need a new property with its own eight entries.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng_USA, "60 Minutes")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "60 Minutos")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "60 minutes")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "60 分钟")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "60 分鐘")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "60 分钟")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "60 phút")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "60 Minuten")]
        public string Mobile_Enumeration_AlarmType_Minutes60 { get; protected set; }





        #endregion


        #region Token.Mobile.Session.Confirm.
        /// <summary>
        /// Despite the region name, the properties here start with Session_Extension_Confirm,
        /// Session_Confirm or Session_Create. This one is a plain label with no placeholder, usable
        /// as it stands.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng_USA, "Location")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "Ubicación")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "Emplacement")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "位置")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "位置")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "位置")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "Vị trí")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "Ort")]
        public string Session_Extension_Confirm_LocationHeading { get; protected set; }

        [LocalisableDefault(LocaleEnum.eng_USA, "Updated Times")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "Horarios actualizados")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "Heures mises à jour")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "更新时间")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "更新時間")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "更新时间")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "Cập nhật thời gian")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "Aktualisierte Zeiten")]
        public string Session_Extension_Confirm_TimeHeading { get; protected set; }

        /// <summary>
        /// Heading of the extended-stay confirmation. Unlike the buttons below, it is written in
        /// title case rather than capitals.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng_USA, "Confirm Extended Stay")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "Confirmar estadía prolongada")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "Confirmer le séjour prolongé")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "确认延长逗留")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "確認延長逗留")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "确认延长逗留")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "Xác nhận thời gian lưu trú kéo dài")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "Verlängerten Aufenthalt bestätigen")]
        public string Session_Extension_Confirm_Heading { get; protected set; }

        /// <summary>
        /// The {0:0.00} placeholder is a .NET composite format item: argument 0 is rendered with at
        /// least one integer digit and exactly two decimals, rounding anything beyond, while the
        /// dollar sign is literal text. Traced: formatting with 12.5 yields "CONFIRM NEW TOTAL
        /// $12.50", and 3.456 gives "$3.46". The decimal separator comes from the culture used for
        /// formatting, not from the locale of the text, so "12,50" appears only if a culture with a
        /// comma separator is passed.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng_USA, "CONFIRM NEW TOTAL ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "CONFIRM NEW TOTAL ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "CONFIRM NEW TOTAL ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "确认新的总计 ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "確認新的總計 ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "确认新的总计 ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "XÁC NHẬN TỔNG MỚI ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "BESTÄTIGEN SIE DIE NEUE GESAMTSUMME ${0:0.00}")]
        public string Session_Extension_Confirm_Next_Button { get; protected set; }

        /// <summary>
        /// Uses the same two-decimal placeholder as the button above, so one numeric argument is
        /// needed. If formatted with String.Format and no argument, index 0 has nothing to bind to
        /// and a FormatException is thrown.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng_USA, "CONFIRM ADITIONAL PAYMENT ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "CONFIRMAR PAGO ADICIONAL ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "CONFIRMER LE PAIEMENT SUPPLÉMENTAIRE ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "XÁC NHẬN THANH TOÁN ADITIONAL ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "BESTÄTIGEN SIE DIE ZUSÄTZLICHE ZAHLUNG ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "确认额外付款 ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "确认额外付款 ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "確認額外付款 ${0:0.00}")]
        public string Session_Extension_ConfirmV2_Next_Button { get; protected set; }

        /// <summary>
        /// Text for an extension that costs nothing. It has no placeholder, so an amount passed to
        /// a String.Format call with it is ignored and the text comes out unchanged.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng_USA, "CONFIRM FREE PARKING EXTENSION")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "CONFIRMAR EXTENSIÓN DE ESTACIONAMIENTO GRATUITO")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "CONFIRMER L’EXTENSION DU PARKING GRATUIT")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "XÁC NHẬN GIA HẠN BÃI ĐẬU XE MIỄN PHÍ")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "KOSTENLOSE PARKVERLÄNGERUNG BESTÄTIGEN")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "确认免费停车延期")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "确认免费停车延期")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "確認免費停車延期")]
        public string Session_Extension_ConfirmV2_NoPayment_Next_Button { get; protected set; }

        /// <summary>
        /// Heading of the notification section on the confirmation screen, kept separate from the
        /// wording used when a session is created.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng_USA, "Parking Notification")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "Notificación de estacionamiento")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "Notification de stationnement")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "停车通知")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "停車通知")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "停车通知")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "Thông báo đỗ xe")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "Benachrichtigung über das Parken")]
        public string Session_Confirm_AlarmHeading { get; protected set; }

        /// <summary>
        /// Heading for choosing the notification offset when a session is created. The offset
        /// labels themselves are the AlarmType texts earlier in this file.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng_USA, "Notify before end of parking")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "Notificar antes de finalizar el estacionamiento")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "Avertir avant la fin du stationnement")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "停车结束前通知")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "停車結束前通知")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "停车结束前通知")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "Thông báo trước khi kết thúc bãi đậu xe")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "Benachrichtigen Sie vor dem Ende des Parkens")]
        public string Session_Create_AlarmHeading { get; protected set; }

        /// <summary>
        /// Message for an offset that is not shorter than the parking length, for example a 60
        /// minute notification on a 30 minute stay. The wording states the rule as strictly less,
        /// so an offset equal to the length, such as 30 minutes on a 30 minute stay, also falls
        /// under it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng_USA, "Notify time must be less thant the length")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "El tiempo de notificación debe ser inferior a la longitud")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "Notifier le temps doit être inférieur à la longueur")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "通知时间必须小于长度")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "通知時間必須小於長度")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "通知时间必须小于长度")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "Thời gian thông báo phải nhỏ hơn độ dài")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "Die Benachrichtigungszeit muss kürzer sein als die Länge")]
        public string Session_Create_Alarm_Invalid { get; protected set; }

        /// <summary>
        /// Title of the offset chooser. Like the other labels here, it has no placeholder.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng_USA, "Notification time choose")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "Hora de notificación elegida")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "Heure de notification choisir")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "通知时间选择")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "通知時間選擇")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "通知时间选择")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "Chọn thời gian thông báo")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "Benachrichtigungszeit wählen")]
        public string Session_Create_Alarm_Choose_Heading { get; protected set; }


        /// <summary>
        /// Cancel label for the same chooser. The three Chinese variants share one text, as they do
        /// in several properties here, yet each locale still needs its own attribute.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng_USA, "Cancel")]
        [LocalisableDefault(LocaleEnum.spa_ESA, "Cancelar")]
        [LocalisableDefault(LocaleEnum.fre_FRA, "Annuler")]
        [LocalisableDefault(LocaleEnum.chi_CHI, "取消")]
        [LocalisableDefault(LocaleEnum.cht_CHI, "取消")]
        [LocalisableDefault(LocaleEnum.zho_ZHO, "取消")]
        [LocalisableDefault(LocaleEnum.vie_VIE, "Hủy")]
        [LocalisableDefault(LocaleEnum.deu_DEU, "Abbrechen")]
        public string Session_Create_Alarm_Choose_Cancel { get; protected set; }

        #endregion

    }
}
