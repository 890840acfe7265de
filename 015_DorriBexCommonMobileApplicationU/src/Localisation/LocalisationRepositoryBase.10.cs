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
        [LocalisableDefault(LocaleEnum.EnUK, "Privacy")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "privacidad")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "vie privée")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "隐私")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "隱私")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "隐私")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Sự riêng tư")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Privatsphäre")]
        public string Privacy_Heading { get; protected set; }
        #endregion Privacy

        #region Support Input

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Support")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "apoyo")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "soutien")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "支持")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "支援")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "支持")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Hỗ trợ")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Unterstützen")]
        public string Support_Heading { get; protected set; }
        #endregion Support Input

        #region Booking_Option_Heading
        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Reservations")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "Reserva")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "Réservation")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "预订")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "預訂")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "预订")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Đặt chỗ")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Buchung")]
        public string Booking_Option_Heading { get; protected set; }
        #endregion Booking_Option_Heading

        #region Booking_Form_Heading

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "New Reservation")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "Nueva reserva")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "Nouvelle réservation")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "新预订")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "新預訂")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "新预订")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Đặt chỗ mới")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Neue Buchung")]
        public string Booking_Form_Heading { get; protected set; }
        #endregion Booking_Form_Heading 

        #region Booking_Form_Submit_Button

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Submit")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "Enviar")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "Envoyer")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "提交")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "提交")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "提交")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Trình")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Senden")]
        public string Booking_Form_Submit_Button { get; protected set; }
        #endregion Booking_Form_Submit_Button

        #region Booking_Form_Next_Button

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Next")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "próximo")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "prochain")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "下一个")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "下一個")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "下一个")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Sau")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Nächster")]
        public string Booking_Form_Instruction_Button { get; protected set; }
        #endregion Booking_Form_Next_Button

        #region Booking_Form_Close_Button

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Close")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "cerrar")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "fermer")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "关闭")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "關閉")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "关闭")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Đóng")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Schließen")]
        public string Booking_Form_Success_Button { get; protected set; }
        #endregion Booking_Form_Close_Button


        #region Booking_Form_Load_PleaseWait

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Please Wait...")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "Espera...")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "Veuillez patienter...")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "请稍候。。。")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "請稍候。。。")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "请稍候。。。")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Hãy chờ...")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Bitte warten...")]
        public string Booking_Form_Load_PleaseWait { get; protected set; }
        #endregion Booking_Form_Load_PleaseWait



        #region Booking_Form_Submit_PleaseWait

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Please Wait...")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "Espera...")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "Veuillez patienter...")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "请稍候。。。")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "請稍候。。。")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "请稍候。。。")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Hãy chờ...")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Bitte warten...")]
        public string Booking_Form_Submit_PleaseWait { get; protected set; }
        #endregion Booking_Form_Submit_PleaseWait


        #region Booking_Form_Popup_Cancel

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Cancel")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "Cancelar")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "Annuler")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "取消")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "取消")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "取消")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Hủy")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Abbrechen")]
        public string Booking_Form_Popup_Cancel { get; protected set; }
        #endregion Booking_Form_Popup_Cancel

        #region Booking_Form_Error_Message

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Please rectify the errors on the page and try again.")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "Por favor, rectifique los errores en la página e inténtelo de nuevo.")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "S’il vous plaît rectifier les erreurs sur la page et essayer à nouveau.")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "请更正页面上的错误，然后重试。")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "請更正頁面上的錯誤，然後重試。")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "请更正页面上的错误，然后重试。")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Vui lòng sửa lỗi trên trang và thử lại.")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Bitte korrigieren Sie die Fehler auf der Seite und versuchen Sie es erneut.")]
        public string Booking_Form_Error_Message { get; protected set; }
        #endregion Booking_Form_Error_Message

        #region Booking_Form_Error_Title

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Reservation Error")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "Error de reserva")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "Erreur de réservation")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "预订错误")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "預訂錯誤")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "预订错误")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Lỗi đặt chỗ")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Fehler bei der Buchung")]
        public string Booking_Form_Error_Title { get; protected set; }
        #endregion Booking_Form_Error_Title

        #region Booking_Status_Approved

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Approved")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "aprobado")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "approuvé")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "批准")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "批准")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "批准")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Chấp thuận")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Gebilligt")]
        public string Booking_Status_Approved { get; protected set; }
        #endregion Booking_Status_Approved

        #region Booking_Status_Rejected

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Rejected")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "rechazado")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "rejeté")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "拒绝")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "拒絕")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "拒绝")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Bị từ chối")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Zurückgewiesen")]
        public string Booking_Status_Rejected { get; protected set; }
        #endregion Booking_Status_Rejected

        #region Booking_Status_Used

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Used")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "usado")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "utilisé")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "使用")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "使用")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "使用")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Sử dụng")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Gebraucht")]
        public string Booking_Status_Used { get; protected set; }
        #endregion Booking_Status_Used

        #region Booking_Status_Awaiting_Approval

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Awaiting Approval")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "A la espera de aprobación")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "En attente d’approbation")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "等待批准")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "等待批准")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "等待批准")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Đang chờ phê duyệt")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Warten auf Genehmigung")]
        public string Booking_Status_Awaiting_Approval { get; protected set; }
        #endregion Booking_Status_Awaiting_Approval


        #region Booking_History_No_Bookings

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "No Reservations")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "Sin reservas")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "Pas de réservations")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "无预订")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "無預訂")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "无预订")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Không đặt chỗ")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Keine Buchungen")]
        public string Booking_History_No_Bookings { get; protected set; }
        #endregion Booking_History_No_Bookings

        #region Booking_History_Heading

        /// <summary>
        /// English - Default
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnUK, "Reservation History")]
        /// <summary>
        /// Spain
        /// </summary>
        [LocalisableDefault(LocaleEnum.EsES, "Historial de reservas")]
        /// <summary>
        /// France
        /// </summary>
        [LocalisableDefault(LocaleEnum.FrFR, "Historique des réservations")]
        /// <summary>
        /// Chinese Simplified Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhCN, "预订历史")]
        /// <summary>
        /// Chinese Traditional Characters
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhTW, "預訂歷史")]
        /// <summary>
        /// Chinese Singapore
        /// </summary>
        [LocalisableDefault(LocaleEnum.ZhSG, "预订历史")]
        /// <summary>
        /// Vietnamese
        /// </summary>
        [LocalisableDefault(LocaleEnum.ViVN, "Lịch sử đặt phòng")]
        /// <summary>
        /// German
        /// </summary>
        [LocalisableDefault(LocaleEnum.DeDE, "Buchungshistorie")]
        public string Booking_History_Heading { get; protected set; }
        #endregion Booking_History_Heading


    }
}
