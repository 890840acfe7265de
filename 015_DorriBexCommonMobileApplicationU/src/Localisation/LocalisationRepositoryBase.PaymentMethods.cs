/*
 * Adds seventeen string properties to the partial LocalisationRepositoryBase class, covering
 * payment methods, account deletion and reservation screens. Each property carries eight
 * LocalisableDefault attributes, one for each of enUS, esES, frFR, viVN, deDE, zhCN, zhCH and
 * zhHK, and each attribute pairs a locale value with the text for that locale. Attributes are
 * metadata only, so these texts reach the properties only if other code reads them; the properties
 * themselves are plain auto-implemented get/set strings. In every block the zhCN and zhCH texts
 * are identical, and zhHK holds the traditional-character form.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        /// <summary>
        /// Shown when the user has no saved card. As in every block below, a new locale needs one
        /// more attribute line here using a LocaleEnum value, or that locale simply has no default
        /// for this key.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "No Stored Cards")]
        [LocalisableDefault(LocaleEnum.esES, "Sin tarjetas almacenadas")]
        [LocalisableDefault(LocaleEnum.frFR, "Pas de cartes stockées")]
        [LocalisableDefault(LocaleEnum.viVN, "Không có thẻ được lưu trữ")]
        [LocalisableDefault(LocaleEnum.deDE, "Keine gespeicherten Karten")]
        [LocalisableDefault(LocaleEnum.zhCN, "没有存储的卡")]
        [LocalisableDefault(LocaleEnum.zhCH, "没有存储的卡")]
        [LocalisableDefault(LocaleEnum.zhHK, "沒有儲存的卡")]
        public string Payment_No_StoredCreditCards { get; set; }

        /// <summary>
        /// Button or label text for the Google Pay option. The brand name is left untranslated in
        /// all eight locales, so any wording change must keep it intact in each line.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Pay using Google Pay")]
        [LocalisableDefault(LocaleEnum.esES, "Pagar con Google Pay")]
        [LocalisableDefault(LocaleEnum.frFR, "Payer avec Google Pay")]
        [LocalisableDefault(LocaleEnum.viVN, "Thanh toán bằng Google Pay")]
        [LocalisableDefault(LocaleEnum.deDE, "Bezahlen mit Google Pay")]
        [LocalisableDefault(LocaleEnum.zhCN, "使用 Google Pay 付款")]
        [LocalisableDefault(LocaleEnum.zhCH, "使用 Google Pay 付款")]
        [LocalisableDefault(LocaleEnum.zhHK, "使用Google Pay付款")]
        public string Payment_GooglePay_Use { get; set; }

        /// <summary>
        /// Counterpart of the Google Pay label above, with the same wording pattern. Editing one of
        /// the two labels without the other leaves the payment options worded inconsistently.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Pay using Apple Pay")]
        [LocalisableDefault(LocaleEnum.esES, "Pagar con Apple Pay")]
        [LocalisableDefault(LocaleEnum.frFR, "Payer avec Apple Pay")]
        [LocalisableDefault(LocaleEnum.viVN, "Thanh toán bằng Apple Pay")]
        [LocalisableDefault(LocaleEnum.deDE, "Bezahlen mit Apple Pay")]
        [LocalisableDefault(LocaleEnum.zhCN, "使用 Apple Pay 付款")]
        [LocalisableDefault(LocaleEnum.zhCH, "使用 Apple Pay 付款")]
        [LocalisableDefault(LocaleEnum.zhHK, "使用 Apple Pay 付款")]
        public string Payment_ApplePay_Use { get; set; }

        /// <summary>
        /// Label offering a saved card as the payment source. It stands alone, in contrast to the
        /// key ending in Or below, which is worded as an alternative.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Pay using a stored Card")]
        [LocalisableDefault(LocaleEnum.esES, "Pagar con una tarjeta almacenada")]
        [LocalisableDefault(LocaleEnum.frFR, "Payer à l’aide d’une carte enregistrée")]
        [LocalisableDefault(LocaleEnum.viVN, "Thanh toán bằng Thẻ được lưu trữ")]
        [LocalisableDefault(LocaleEnum.deDE, "Bezahlen Sie mit einer gespeicherten Karte")]
        [LocalisableDefault(LocaleEnum.zhCN, "使用存储的银行卡付款")]
        [LocalisableDefault(LocaleEnum.zhCH, "使用存储的银行卡付款")]
        [LocalisableDefault(LocaleEnum.zhHK, "使用存儲的銀行卡付款")]
        public string Payment_Card_Use { get; set; }

        /// <summary>
        /// Same offer as Payment_Card_Use but opening with a connective (Or, O, Ou, Hoặc, Oder, 或),
        /// so it reads as a second choice after another option. Keep the connective when
        /// translating, or the two keys become interchangeable.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Or pay using a stored Card")]
        [LocalisableDefault(LocaleEnum.esES, "O pague con una tarjeta almacenada")]
        [LocalisableDefault(LocaleEnum.frFR, "Ou payez à l’aide d’une carte enregistrée")]
        [LocalisableDefault(LocaleEnum.viVN, "Hoặc thanh toán bằng Thẻ được lưu trữ")]
        [LocalisableDefault(LocaleEnum.deDE, "Oder bezahlen Sie mit einer gespeicherten Karte")]
        [LocalisableDefault(LocaleEnum.zhCN, "或使用存储的卡付款")]
        [LocalisableDefault(LocaleEnum.zhCH, "或使用存储的卡付款")]
        [LocalisableDefault(LocaleEnum.zhHK, "或使用存儲的卡付款")]
        public string Payment_Card_Use_Or { get; set; }

        /// <summary>
        /// Action text for paying with one particular card, as opposed to the general stored-card
        /// labels above, which offer saved cards as a group.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Pay using this Card")]
        [LocalisableDefault(LocaleEnum.esES, "Paga con esta tarjeta")]
        [LocalisableDefault(LocaleEnum.frFR, "Payer avec cette carte")]
        [LocalisableDefault(LocaleEnum.viVN, "Thanh toán bằng Thẻ này")]
        [LocalisableDefault(LocaleEnum.deDE, "Bezahlen Sie mit dieser Karte")]
        [LocalisableDefault(LocaleEnum.zhCN, "使用此卡付款")]
        [LocalisableDefault(LocaleEnum.zhCH, "使用此卡付款")]
        [LocalisableDefault(LocaleEnum.zhHK, "使用此卡付款")]
        public string Payment_PaymentCard_Button { get; set; }

        /// <summary>
        /// Error text for a Google Pay payment that did not complete. Every locale tells the user
        /// to choose a different payment method rather than retry, unlike Payment_TimedOut.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Payment with Google Pay could not be completed, please use another paynment method")]
        [LocalisableDefault(LocaleEnum.esES, "No se pudo completar el pago con Google Pay, utilice otro método de pago")]
        [LocalisableDefault(LocaleEnum.frFR, "Le paiement avec Google Pay n’a pas pu être effectué, veuillez utiliser un autre mode de paiement")]
        [LocalisableDefault(LocaleEnum.viVN, "Bạn không thể hoàn tất thanh toán bằng Google Pay, vui lòng sử dụng phương thức thanh toán khác")]
        [LocalisableDefault(LocaleEnum.deDE, "Die Zahlung mit Google Pay konnte nicht abgeschlossen werden, bitte verwenden Sie eine andere Zahlungsmethode")]
        [LocalisableDefault(LocaleEnum.zhCN, "无法完成Google Pay付款，请使用其他付款方式")]
        [LocalisableDefault(LocaleEnum.zhCH, "无法完成Google Pay付款，请使用其他付款方式")]
        [LocalisableDefault(LocaleEnum.zhHK, "無法完成Google Pay付款，請使用其他付款方式")]
        public string Payment_GooglePay_Failed { get; set; }

        /// <summary>
        /// Apple Pay failure text, matching the Google Pay one above. Each translation again points
        /// the user to another payment method instead of asking for a retry.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Payment with Apple Pay could not be completed, please use another paynment method")]
        [LocalisableDefault(LocaleEnum.esES, "No se pudo completar el pago con Apple Pay, utilice otro método de pago")]
        [LocalisableDefault(LocaleEnum.frFR, "Le paiement avec Apple Pay n’a pas pu être effectué, veuillez utiliser un autre mode de paiement")]
        [LocalisableDefault(LocaleEnum.viVN, "Không thể hoàn tất thanh toán bằng Apple Pay, vui lòng sử dụng phương thức thanh toán khác")]
        [LocalisableDefault(LocaleEnum.deDE, "Die Zahlung mit Apple Pay konnte nicht abgeschlossen werden, bitte verwenden Sie eine andere Zahlungsmethode")]
        [LocalisableDefault(LocaleEnum.zhCN, "无法使用Apple Pay付款，请使用其他付款方式")]
        [LocalisableDefault(LocaleEnum.zhCH, "无法使用Apple Pay付款，请使用其他付款方式")]
        [LocalisableDefault(LocaleEnum.zhHK, "無法使用Apple Pay付款，請使用其他付款方式")]
        public string Payment_ApplePay_Failed { get; set; }

        /// <summary>
        /// Timeout message whose text in every locale asks the user to try again. This is the one
        /// payment error here that invites a retry of the same method.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Payment timed out, please try again.")]
        [LocalisableDefault(LocaleEnum.esES, "Se agotó el tiempo de espera del pago, inténtelo de nuevo.")]
        [LocalisableDefault(LocaleEnum.frFR, "Le paiement a expiré, veuillez réessayer.")]
        [LocalisableDefault(LocaleEnum.viVN, "Thanh toán đã hết thời gian, vui lòng thử lại.")]
        [LocalisableDefault(LocaleEnum.deDE, "Zeitüberschreitung bei der Zahlung, bitte versuchen Sie es erneut.")]
        [LocalisableDefault(LocaleEnum.zhCN, "付款超时，请重试。")]
        [LocalisableDefault(LocaleEnum.zhCH, "付款超时，请重试。")]
        [LocalisableDefault(LocaleEnum.zhHK, "付款超時，請重試。")]
        public string Payment_TimedOut { get; set; }

        /// <summary>
        /// Heading for the payment method section. It is a short noun phrase with no trailing
        /// punctuation, as with the other headings here.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Payment Method")]
        [LocalisableDefault(LocaleEnum.esES, "Forma de pago")]
        [LocalisableDefault(LocaleEnum.frFR, "Mode de paiement")]
        [LocalisableDefault(LocaleEnum.viVN, "Phương thức thanh toán")]
        [LocalisableDefault(LocaleEnum.deDE, "Zahlungsmethode")]
        [LocalisableDefault(LocaleEnum.zhCN, "付款方式")]
        [LocalisableDefault(LocaleEnum.zhCH, "付款方式")]
        [LocalisableDefault(LocaleEnum.zhHK, "付款方式")]
        public string Payment_Heading { get; set; }

        /// <summary>
        /// Confirmation question before deleting the account. It is the first of four keys sharing
        /// the User_DetailsEdit_Delete prefix, which groups the deletion texts even though they sit
        /// among payment and booking strings.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Are you sure you want to delete your account?")]
        [LocalisableDefault(LocaleEnum.esES, "¿Estás seguro de que quieres eliminar tu cuenta?")]
        [LocalisableDefault(LocaleEnum.frFR, "Êtes-vous sûr de vouloir supprimer votre compte ?")]
        [LocalisableDefault(LocaleEnum.viVN, "Bạn có chắc chắn muốn xóa tài khoản của mình không?")]
        [LocalisableDefault(LocaleEnum.deDE, "Sind Sie sicher, dass Sie Ihr Konto löschen möchten?")]
        [LocalisableDefault(LocaleEnum.zhCN, "您确定要删除帐户吗？")]
        [LocalisableDefault(LocaleEnum.zhCH, "您确定要删除帐户吗？")]
        [LocalisableDefault(LocaleEnum.zhHK, "您確定要刪除帳戶嗎？")]
        public string User_DetailsEdit_Delete_Confirm { get; set; }

        /// <summary>
        /// Progress text for the deletion flow. Each locale keeps four trailing dots, written as
        /// ideographic full stops in the three Chinese variants.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Please Wait....")]
        [LocalisableDefault(LocaleEnum.esES, "Espera....")]
        [LocalisableDefault(LocaleEnum.frFR, "Veuillez patienter....")]
        [LocalisableDefault(LocaleEnum.viVN, "Hãy chờ....")]
        [LocalisableDefault(LocaleEnum.deDE, "Bitte warten....")]
        [LocalisableDefault(LocaleEnum.zhCN, "请稍候。。。。")]
        [LocalisableDefault(LocaleEnum.zhCH, "请稍候。。。。")]
        [LocalisableDefault(LocaleEnum.zhHK, "請稍候。。。。")]
        public string User_DetailsEdit_Delete_PleaseWait { get; set; }

        /// <summary>
        /// Title for the account deletion view, a noun phrase in every locale, not a command.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Account Deletion")]
        [LocalisableDefault(LocaleEnum.esES, "Eliminación de la cuenta")]
        [LocalisableDefault(LocaleEnum.frFR, "Suppression de compte")]
        [LocalisableDefault(LocaleEnum.viVN, "Xóa tài khoản")]
        [LocalisableDefault(LocaleEnum.deDE, "Löschen des Kontos")]
        [LocalisableDefault(LocaleEnum.zhCN, "帐户删除")]
        [LocalisableDefault(LocaleEnum.zhCH, "帐户删除")]
        [LocalisableDefault(LocaleEnum.zhHK, "帳戶刪除")]
        public string User_DetailsEdit_Delete_Title { get; set; }

        /// <summary>
        /// Button label written in capitals in the Latin-script locales (DELETE ACCOUNT, KONTO
        /// LÖSCHEN). The Chinese variants have no case and carry the plain phrase.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "DELETE ACCOUNT")]
        [LocalisableDefault(LocaleEnum.esES, "ELIMINAR CUENTA")]
        [LocalisableDefault(LocaleEnum.frFR, "SUPPRIMER LE COMPTE")]
        [LocalisableDefault(LocaleEnum.viVN, "XÓA TÀI KHOẢN")]
        [LocalisableDefault(LocaleEnum.deDE, "KONTO LÖSCHEN")]
        [LocalisableDefault(LocaleEnum.zhCN, "删除帐户")]
        [LocalisableDefault(LocaleEnum.zhCH, "删除帐户")]
        [LocalisableDefault(LocaleEnum.zhHK, "刪除帳戶")]
        public string User_DetailsEdit_Delete_Button { get; set; }

        /// <summary>
        /// Heading for the reservation detail view. The viVN text refers to a room booking.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Reservation Details")]
        [LocalisableDefault(LocaleEnum.esES, "Detalles de la reserva")]
        [LocalisableDefault(LocaleEnum.frFR, "Détails de la réservation")]
        [LocalisableDefault(LocaleEnum.viVN, "Chi tiết đặt phòng")]
        [LocalisableDefault(LocaleEnum.deDE, "Details zur Reservierung")]
        [LocalisableDefault(LocaleEnum.zhCN, "预订详情")]
        [LocalisableDefault(LocaleEnum.zhCH, "预订详情")]
        [LocalisableDefault(LocaleEnum.zhHK, "預訂詳情")]
        public string Booking_Detail_Heading { get; set; }

        /// <summary>
        /// Button label to cancel a reservation. Its deDE and viVN texts are identical to those of
        /// Booking_Cancel_Message_Heading below, so those two locales show the same words for the
        /// button and the heading.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Cancel Reservation")]
        [LocalisableDefault(LocaleEnum.esES, "Cancelar reserva")]
        [LocalisableDefault(LocaleEnum.frFR, "Annuler la réservation")]
        [LocalisableDefault(LocaleEnum.viVN, "Hủy đặt phòng")]
        [LocalisableDefault(LocaleEnum.deDE, "Reservierung stornieren")]
        [LocalisableDefault(LocaleEnum.zhCN, "取消预订")]
        [LocalisableDefault(LocaleEnum.zhCH, "取消预订")]
        [LocalisableDefault(LocaleEnum.zhHK, "取消預訂")]
        public string Booking_Cancel_Button { get; set; }

        /// <summary>
        /// Heading for the cancellation message, paired with Booking_Cancel_Button. In enUS, esES,
        /// frFR and the Chinese variants it is worded differently from the button, while the deDE
        /// and viVN entries repeat the button text.
        /// </summary>
        [LocalisableDefault(LocaleEnum.enUS, "Reservation Cancel")]
        [LocalisableDefault(LocaleEnum.esES, "Cancelación de reserva")]
        [LocalisableDefault(LocaleEnum.frFR, "Réservation Annuler")]
        [LocalisableDefault(LocaleEnum.viVN, "Hủy đặt phòng")]
        [LocalisableDefault(LocaleEnum.deDE, "Reservierung stornieren")]
        [LocalisableDefault(LocaleEnum.zhCN, "预订取消")]
        [LocalisableDefault(LocaleEnum.zhCH, "预订取消")]
        [LocalisableDefault(LocaleEnum.zhHK, "預訂取消")]
        public string Booking_Cancel_Message_Heading { get; set; }
    }
}
