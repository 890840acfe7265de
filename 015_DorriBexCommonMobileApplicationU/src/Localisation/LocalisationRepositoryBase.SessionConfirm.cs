/*
 * Declares one slice of the partial LocalisationRepositoryBase class, holding the user-facing text
 * for payment confirmation, progress messages, session history, site lists and search, and one
 * menu entry. Each public string property carries one LocalisableDefault attribute per locale,
 * pairing a LocaleEnum value (reached through the TransportLib alias for the Spellings namespace)
 * with that locale's default text. The attributes are metadata only; the properties have no
 * initialisers, so each one stays null until code in this class or a derived class assigns it
 * through the protected setter. Every property here lists the same eight locales: AU, ES, FR, CN,
 * TW, CNT, VN and DE.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    using TransportLib = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings;
    using DorriBex.Common.Mobile.Application.UserLib.Attributes;

    public partial class LocalisationRepositoryBase
    {
        /// <summary>
        /// Button label whose defaults are written fully in capitals in every locale, so the casing
        /// lives in the text itself rather than being applied here. Its attributes are listed in a
        /// different order from the other properties, but each of the eight locales still appears
        /// exactly once. As with every property in this file, the CN and CNT strings are identical,
        /// so a change to one needs a matching decision for the other.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "CONFIRM FREE PARKING")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "CONFIRMAR APARCAMIENTO GRATUITO")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "CONFIRMER LE STATIONNEMENT GRATUIT")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "XÁC NHẬN BÃI ĐẬU XE MIỄN PHÍ")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "BESTÄTIGEN SIE DAS KOSTENLOSE PARKEN")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "确认免费停车")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "确认免费停车")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "確認免費停車")]
        public string Session_Confirm_NoPayment_Next_Button { get; protected set; }

        /// <summary>
        /// Heading for the payment confirmation screen. Each locale's text is a separate literal
        /// rather than a translation derived from AU, so editing the AU wording leaves the other
        /// seven unchanged until they are edited too.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Confirm Payment")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "Confirmar pago")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "Confirmer le paiement")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "确认付款")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "確認付款")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "确认付款")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Xác nhận thanh toán")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Zahlung bestätigen")]
        public string Session_Confirm_Heading { get; protected set; }

        /// <summary>
        /// Progress text whose defaults match Session_Create_PleaseWait and
        /// SessionReceipt_Resend_Progress word for word in all eight locales. Because each is its
        /// own property, the text on one screen can be changed without touching the others.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Please Wait...")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "Espera...")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "Veuillez patienter...")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "请稍候。。。")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "請稍候。。。")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "请稍候。。。")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Hãy chờ...")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Bitte warten...")]
        public string Session_Confirm_PleaseWait { get; protected set; }

        /// <summary>
        /// Progress text for session creation, kept separate from the confirm-screen text even
        /// though every default is currently identical. A repository that assigns only one of the
        /// two leaves the other null.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Please Wait...")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "Espera...")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "Veuillez patienter...")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "请稍候。。。")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "請稍候。。。")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "请稍候。。。")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Hãy chờ...")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Bitte warten...")]
        public string Session_Create_PleaseWait { get; protected set; }

        /// <summary>
        /// Heading for the zone or bay field. The ES and FR defaults mention only a bay number
        /// while AU mentions zone or bay, because every locale keeps its own wording, so the AU
        /// string cannot be used to check the others.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Zone or Bay Number")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "Número de bahía")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "Numéro de la baie")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "区域或托架编号")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "區域或托架編號")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "区域或托架编号")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Khu vực hoặc số vịnh")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Zonen- oder Buchtnummer")]
        public string Session_Confirm_Bay2Heading { get; protected set; }

        /// <summary>
        /// Heading for the vehicle row. Casing is taken exactly as written, so the ES and FR
        /// defaults begin in lower case while the AU and DE defaults begin in upper case.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Vehicle")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "vehículo")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "véhicule")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "车辆")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "車輛")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "车辆")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Xe")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Fahrzeug")]
        public string Session_Confirm_VehicleHeading { get; protected set; }

        /// <summary>
        /// Heading for the time row, holding the label text only. Any duration value shown beside
        /// it is not part of these defaults.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Length of stay")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "Duración de la estancia")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "Durée du séjour")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "停留时间")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "停留時間")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "停留时间")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Thời gian lưu trú")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Dauer des Aufenthalts")]
        public string Session_Confirm_TimeHeading { get; protected set; }

        /// <summary>
        /// Title of the resend-receipt popup. The SessionReceipt prefix groups it with
        /// SessionReceipt_Resend_Progress, which supplies the wait text shown while the resend is
        /// running.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Resend Receipt")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "Reenviar Recibo")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "Renvoyer le reçu")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "重新发送收据")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "重新發送收據")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "重新发送收据")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Gửi lại biên lai")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Quittung erneut senden")]
        public string SessionReceipt_Resend_PopupTitle { get; protected set; }

        /// <summary>
        /// Progress text for the receipt resend, sharing its defaults with the two session
        /// please-wait properties. The TW string uses different characters from CN and CNT.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Please Wait...")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "Espera...")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "Veuillez patienter...")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "请稍候。。。")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "請稍候。。。")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "请稍候。。。")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Hãy chờ...")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Bitte warten...")]
        public string SessionReceipt_Resend_Progress { get; protected set; }

        /// <summary>
        /// Empty-state text for session history, intended for display when there are no sessions to
        /// list. Only the label is defined here.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "No Sessions")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "Sin sesiones")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "Pas de sessions")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "无会话")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "無會話")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "无会话")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Không có phiên")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Keine Sitzungen")]
        public string Sessions_History_No_Sessions { get; protected set; }

        /// <summary>
        /// Empty-state text for the site list under the CreditCard prefix. It pairs with
        /// CreditCard_AddSite_Button, the label of the action offered next to it.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "No Sites")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "Sin sitios")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "Pas de sites")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "没有网站")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "沒有網站")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "没有网站")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Không có trang web")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Keine Seiten")]
        public string CreditCard_No_Site { get; protected set; }

        /// <summary>
        /// Button label for adding a site. Unlike most properties here, the TW default uses
        /// different wording from CN and CNT, not just a different script, so the three Chinese
        /// strings cannot be kept in step mechanically.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Add Site")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "Agregar sitio")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "Ajouter le site")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "添加站点")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "添加網站")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "添加站点")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Thêm trang web")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Site hinzufügen")]
        public string CreditCard_AddSite_Button { get; protected set; }

        /// <summary>
        /// Site search heading for the booking flow. Its AU default capitalises both words and its
        /// ES wording differs from SiteSearch_Heading, so it is not interchangeable with the other
        /// two site-search headings.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Site Search")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "Búsqueda de sitios")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "Recherche de site")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "网站搜索")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "網站搜索")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "网站搜索")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Tìm kiếm trang web")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Site-Suche")]
        public string Booking_SiteSearch_Heading { get; protected set; }

        /// <summary>
        /// General site search heading whose defaults match CreditCard_SiteSearch_Heading in every
        /// locale. Keeping them as separate properties lets each flow change its heading on its
        /// own.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Site search")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "Búsqueda en el sitio")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "Recherche de site")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "网站搜索")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "網站搜索")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "网站搜索")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Tìm kiếm trang web")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Site-Suche")]
        public string SiteSearch_Heading { get; protected set; }

        /// <summary>
        /// Site search heading for the credit-card flow, currently identical to SiteSearch_Heading.
        /// As with every property here, it stays null unless assigned through the protected setter.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Site search")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "Búsqueda en el sitio")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "Recherche de site")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "网站搜索")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "網站搜索")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "网站搜索")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Tìm kiếm trang web")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Site-Suche")]
        public string CreditCard_SiteSearch_Heading { get; protected set; }

        /// <summary>
        /// Heading for the payment option section. CN, TW and CNT all share the same string here,
        /// since the characters have the same form in each.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Payment")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "pago")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "paiement")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "付款")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "付款")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "付款")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Thanh toán")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Zahlung")]
        public string Payment_Option_Heading { get; protected set; }

        /// <summary>
        /// Label whose defaults are a single word in every locale. Like all properties in this
        /// file, it holds plain text with no placeholders, so callers cannot insert values into it.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "Walking")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "andante")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "marche")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "走")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "走")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "走")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "Đi bộ")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "Gehen")]
        public string Error_StepCounting { get; protected set; }

        /// <summary>
        /// Menu entry label written in capitals in all locales except the Chinese ones, where
        /// capitalisation does not apply. It ends this partial slice; the rest of
        /// LocalisationRepositoryBase adds further properties in the same pattern.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU, "INTRO VIDEO")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES, "VIDEO DE INTRODUCCIÓN")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR, "VIDÉO D’INTRODUCTION")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN, "介绍视频")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW, "介紹視頻")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CNT, "介绍视频")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN, "VIDEO GIỚI THIỆU")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE, "INTRO-VIDEO")]
        public string Menu_Video { get; protected set; }
    }
}
