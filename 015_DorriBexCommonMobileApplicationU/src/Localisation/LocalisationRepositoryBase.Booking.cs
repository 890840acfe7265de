#nullable disable
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        #region Privacy
        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Privacy")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "privacidad")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "vie privée")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "隐私")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "隱私")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "隐私")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Sự riêng tư")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Privatsphäre")]
        public string Privacy_Heading { get; protected set; }
        #endregion Privacy

        #region Support Input

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Support")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "apoyo")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "soutien")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "支持")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "支援")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "支持")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Hỗ trợ")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Unterstützen")]
        public string Support_Heading { get; protected set; }
        #endregion Support Input

        #region Booking_Option_Heading
        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Reservations")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "Reserva")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "Réservation")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "预订")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "預訂")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "预订")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Đặt chỗ")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Buchung")]
        public string Booking_Option_Heading { get; protected set; }
        #endregion Booking_Option_Heading

        #region Booking_Form_Heading

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "New Reservation")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "Nueva reserva")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "Nouvelle réservation")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "新预订")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "新預訂")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "新预订")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Đặt chỗ mới")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Neue Buchung")]
        public string Booking_Form_Heading { get; protected set; }
        #endregion Booking_Form_Heading 

        #region Booking_Form_Submit_Button

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Submit")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "Enviar")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "Envoyer")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "提交")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "提交")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "提交")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Trình")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Senden")]
        public string Booking_Form_Submit_Button { get; protected set; }
        #endregion Booking_Form_Submit_Button

        #region Booking_Form_Next_Button

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Next")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "próximo")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "prochain")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "下一个")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "下一個")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "下一个")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Sau")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Nächster")]
        public string Booking_Form_Instruction_Button { get; protected set; }
        #endregion Booking_Form_Next_Button

        #region Booking_Form_Close_Button

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Close")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "cerrar")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "fermer")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "关闭")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "關閉")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "关闭")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Đóng")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Schließen")]
        public string Booking_Form_Success_Button { get; protected set; }
        #endregion Booking_Form_Close_Button


        #region Booking_Form_Load_PleaseWait

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Please Wait...")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "Espera...")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "Veuillez patienter...")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "请稍候。。。")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "請稍候。。。")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "请稍候。。。")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Hãy chờ...")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Bitte warten...")]
        public string Booking_Form_Load_PleaseWait { get; protected set; }
        #endregion Booking_Form_Load_PleaseWait



        #region Booking_Form_Submit_PleaseWait

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Please Wait...")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "Espera...")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "Veuillez patienter...")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "请稍候。。。")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "請稍候。。。")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "请稍候。。。")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Hãy chờ...")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Bitte warten...")]
        public string Booking_Form_Submit_PleaseWait { get; protected set; }
        #endregion Booking_Form_Submit_PleaseWait


        #region Booking_Form_Popup_Cancel

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Cancel")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "Cancelar")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "Annuler")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "取消")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "取消")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "取消")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Hủy")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Abbrechen")]
        public string Booking_Form_Popup_Cancel { get; protected set; }
        #endregion Booking_Form_Popup_Cancel

        #region Booking_Form_Error_Message

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Please rectify the errors on the page and try again.")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "Por favor, rectifique los errores en la página e inténtelo de nuevo.")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "S’il vous plaît rectifier les erreurs sur la page et essayer à nouveau.")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "请更正页面上的错误，然后重试。")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "請更正頁面上的錯誤，然後重試。")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "请更正页面上的错误，然后重试。")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Vui lòng sửa lỗi trên trang và thử lại.")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Bitte korrigieren Sie die Fehler auf der Seite und versuchen Sie es erneut.")]
        public string Booking_Form_Error_Message { get; protected set; }
        #endregion Booking_Form_Error_Message

        #region Booking_Form_Error_Title

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Reservation Error")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "Error de reserva")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "Erreur de réservation")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "预订错误")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "預訂錯誤")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "预订错误")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Lỗi đặt chỗ")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Fehler bei der Buchung")]
        public string Booking_Form_Error_Title { get; protected set; }
        #endregion Booking_Form_Error_Title

        #region Booking_Status_Approved

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Approved")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "aprobado")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "approuvé")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "批准")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "批准")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "批准")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Chấp thuận")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Gebilligt")]
        public string Booking_Status_Approved { get; protected set; }
        #endregion Booking_Status_Approved

        #region Booking_Status_Rejected

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Rejected")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "rechazado")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "rejeté")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "拒绝")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "拒絕")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "拒绝")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Bị từ chối")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Zurückgewiesen")]
        public string Booking_Status_Rejected { get; protected set; }
        #endregion Booking_Status_Rejected

        #region Booking_Status_Used

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Used")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "usado")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "utilisé")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "使用")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "使用")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "使用")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Sử dụng")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Gebraucht")]
        public string Booking_Status_Used { get; protected set; }
        #endregion Booking_Status_Used

        #region Booking_Status_Awaiting_Approval

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Awaiting Approval")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "A la espera de aprobación")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "En attente d’approbation")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "等待批准")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "等待批准")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "等待批准")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Đang chờ phê duyệt")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Warten auf Genehmigung")]
        public string Booking_Status_Awaiting_Approval { get; protected set; }
        #endregion Booking_Status_Awaiting_Approval


        #region Booking_History_No_Bookings

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "No Reservations")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "Sin reservas")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "Pas de réservations")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "无预订")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "無預訂")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "无预订")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Không đặt chỗ")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Keine Buchungen")]
        public string Booking_History_No_Bookings { get; protected set; }
        #endregion Booking_History_No_Bookings

        #region Booking_History_Heading

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EnUK, DefaultText: "Reservation History")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.EsES, DefaultText: "Historial de reservas")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.FrFR, DefaultText: "Historique des réservations")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhCN, DefaultText: "预订历史")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhTW, DefaultText: "預訂歷史")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ZhSG, DefaultText: "预订历史")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.ViVN, DefaultText: "Lịch sử đặt phòng")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(Locale: LocaleEnum.DeDE, DefaultText: "Buchungshistorie")]
        public string Booking_History_Heading { get; protected set; }
        #endregion Booking_History_Heading


    }
}
