/*
 * Declares localisable display strings as a partial piece of LocalisationRepositoryBase: each
 * public string property carries LocalisableDefault attributes that pair a LocaleEnum value with
 * that locale's default text. The properties are plain auto-properties with no logic, so they hold
 * null until something assigns them; the per-locale defaults exist only as attribute metadata on
 * each property. The alias on this line binds the short name LocaleEnum to the
 * Spellings.Enumerations type, so every attribute below refers to that enum and not to one of the
 * same name in another imported namespace. Across every property here, ZH_CN and ZH_PRC carry
 * identical text, while ZH_HK carries the traditional-script form.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        /// <summary>
        /// The \n escape puts a literal line break inside each translation, so the message shows as
        /// two lines: the default-off notice, then the permission requirements. The German entry
        /// also uses escaped \" quotes around the setting names, so those quotes are part of the
        /// displayed text. A new locale added here has to keep both escapes valid inside the C#
        /// literal.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Auto Open is turned off by default, you will need to manually select gates/doors to open them.\nAuto Open requires Location permission to be set to always, and fitness/pedometer permission to be granted")]
        [LocalisableDefault(LocaleEnum.ES_ES, "La apertura automática está desactivada de forma predeterminada, deberá seleccionar manualmente las puertas / puertas para abrirlas.\nLa apertura automática requiere que el permiso de ubicación se establezca en siempre y que se otorgue el permiso de aptitud / podómetro")]
        [LocalisableDefault(LocaleEnum.FR_FR, "L’ouverture automatique est désactivée par défaut, vous devrez sélectionner manuellement les portes / portes pour les ouvrir.\nL’ouverture automatique nécessite que l’autorisation de localisation soit définie sur toujours et que l’autorisation fitness/podomètre soit accordée")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "默认情况下，自动打开处于关闭状态，您需要手动选择门/门才能打开它们。\n自动打开需要将位置权限设置为始终，并授予健身/计步器权限")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "默認情況下，自動打開處於關閉狀態，您需要手動選擇門/門才能打開它們。\n自動打開需要將位置許可權設置為始終，並授予健身/計步器許可權")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "默认情况下，自动打开处于关闭状态，您需要手动选择门/门才能打开它们。\n自动打开需要将位置权限设置为始终，并授予健身/计步器权限")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Tự động mở được tắt theo mặc định, bạn sẽ cần chọn cổng / cửa theo cách thủ công để mở chúng.\nTự động mở yêu cầu quyền Vị trí phải được đặt thành luôn luôn và quyền thể dục / máy đếm bước chân được cấp")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Automatisches Öffnen ist standardmäßig deaktiviert, Sie müssen Tore/Türen manuell auswählen, um sie zu öffnen.\nFür das automatische Öffnen muss die Standortberechtigung auf \"immer\" festgelegt sein, und die Berechtigung \"Fitness/Schrittzähler\" muss erteilt werden")]
        public string AutoDetection_Default_IsDisabled_Message_IOS { get; set; }

        /// <summary>
        /// Confirm-button text for the message above; the property names share the
        /// AutoDetection_Default_IsDisabled prefix, which keeps the message, this button and the
        /// cancel button together as one set.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Turn On Auto Open")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Activar la apertura automática")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Activer l’ouverture automatique")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "打开自动打开")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "打開自動打開")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "打开自动打开")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Bật Tự động mở")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Automatisches Öffnen aktivieren")]
        public string AutoDetection_Default_IsDisabled_Button_Ok { get; set; }

        /// <summary>
        /// The Chinese text here is the same word used for Permit_Status_Cancelled further down, so
        /// the button and that status read identically in all three Chinese locales.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Cancel")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Cancelar")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Annuler")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "取消")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "取消")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "取消")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Hủy")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Abbrechen")]
        public string AutoDetection_Default_IsDisabled_Button_Cancel { get; set; }

        /// <summary>
        /// {0} is a composite-format placeholder, and its position moves between locales: it comes
        /// last in English, Chinese, Vietnamese and German but first in Spanish and French. Callers
        /// must therefore pass the value as a format argument rather than concatenate it. For
        /// example, formatting the Spanish text with "X" gives "X abierto".
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Opened {0}")]
        [LocalisableDefault(LocaleEnum.ES_ES, "{0} abierto")]
        [LocalisableDefault(LocaleEnum.FR_FR, "{0} ouvert")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "已打开{0}")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "已開啟{0}")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "已打开{0}")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Khai trương {0}")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Geöffnete {0}")]
        public string ManualOpen_Success_Message { get; set; }

        /// <summary>
        /// Takes two format arguments. In every locale listed, {0} comes before {1}, so one
        /// argument order works for all of them. Supplying fewer than two arguments to a composite
        /// format call throws a FormatException once it reaches {1}.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Unable to open {0}, {1}")]
        [LocalisableDefault(LocaleEnum.ES_ES, "No se puede abrir {0}, {1}")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Impossible d’ouvrir {0}, {1}")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "无法打开{0}，{1}")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "無法開啟{0}，{1}")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "无法打开{0}，{1}")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Không thể mở {0}, {1}")]
        public string ManualOpen_Fail_Message { get; set; }

        /// <summary>
        /// Heading text is written in capitals in the Latin-script locales. That casing is part of
        /// the stored default, not applied by any code here.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "PERMIT")]
        [LocalisableDefault(LocaleEnum.ES_ES, "PERMITIR")]
        [LocalisableDefault(LocaleEnum.FR_FR, "PERMETTRE")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "许可证")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "許可證")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "许可证")]
        [LocalisableDefault(LocaleEnum.VN_VI, "CHO PHÉP")]
        [LocalisableDefault(LocaleEnum.DE_DE, "ERLAUBEN")]
        public string Permit_Option_Heading { get; set; }

        /// <summary>
        /// Label for the button that starts a new permit selection. It is separate from
        /// Permit_Option_Heading above even though both relate to choosing a permit.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Select A Permit")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Seleccione un permiso")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Sélectionnez un permis")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "选择许可证")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "選擇許可證")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "选择许可证")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Chọn giấy phép")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Wählen Sie eine Genehmigung aus")]
        public string Permit_PermitNew_Button { get; set; }

        /// <summary>
        /// Same texts as Permit_Current_Heading below. Keeping separate properties for the button
        /// and the heading lets either one change without affecting the other.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Current Permits")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Permisos actuales")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Permis actuels")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "当前许可证")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "當前許可證")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "当前许可证")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Giấy phép hiện tại")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Aktuelle Genehmigungen")]
        public string Permit_PermitCurrent_Button { get; set; }

        /// <summary>
        /// Same texts as Permit_History_Heading below. Only the property name links this label to
        /// the historical list; the shown text talks about expired permits.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Expired Permits")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Permisos vencidos")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Permis expirés")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "过期的许可证")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "過期的許可證")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "过期的许可证")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Giấy phép hết hạn")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Abgelaufene Genehmigungen")]
        public string Permit_PermitHistorical_Button { get; set; }

        /// <summary>
        /// Heading counterpart of Permit_PermitCurrent_Button above; its defaults are currently
        /// identical in every locale.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Current Permits")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Permisos actuales")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Permis actuels")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "当前许可证")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "當前許可證")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "当前许可证")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Giấy phép hiện tại")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Aktuelle Genehmigungen")]
        public string Permit_Current_Heading { get; set; }

        /// <summary>
        /// Heading counterpart of Permit_PermitHistorical_Button above, again with identical
        /// defaults in every locale.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Expired Permits")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Permisos vencidos")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Permis expirés")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "过期的许可证")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "過期的許可證")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "过期的许可证")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Giấy phép hết hạn")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Abgelaufene Genehmigungen")]
        public string Permit_History_Heading { get; set; }

        /// <summary>
        /// Start of the permit status labels, which run through Permit_Status_Expired. Each one is
        /// a short single word or phrase with no placeholders.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Approved")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Aprobado")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Approuvé")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "批准")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "批准")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "批准")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Chấp thuận")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Gebilligt")]
        public string Permit_Status_Approved { get; set; }

        /// <summary>
        /// Status label with no format placeholders, so it can be shown as-is without formatting.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Rejected")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Rechazado")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Rejeté")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "拒绝")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "拒絕")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "拒绝")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Bị từ chối")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Zurückgewiesen")]
        public string Permit_Status_Rejected { get; set; }

        /// <summary>
        /// The shown default text is "Processing" and its translations, not wording about awaiting
        /// approval. Whatever reads this property displays that text regardless of the property's
        /// name.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Processing")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Tratamiento")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Traitement")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "加工")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "加工")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "加工")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Xử lý")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Verarbeitung")]
        public string Permit_Status_Awaiting_Approval { get; set; }

        /// <summary>
        /// Attributes here list VN_VI and DE_DE before the Chinese locales, unlike the earlier
        /// properties. Each attribute names its locale explicitly, so the mapping from locale to
        /// text is carried by that argument and not by the order.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Cancelled")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Cancelado")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Annulé")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Đã hủy")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Abgebrochen")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "取消")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "取消")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "取消")]
        public string Permit_Status_Cancelled { get; set; }

        /// <summary>
        /// Follows the same reordered attribute layout as the property above. Every locale used
        /// elsewhere in the file still has an entry.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Expired")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Caducado")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Expiré")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Hết hạn")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Abgelaufen")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "已过期")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "已过期")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "已過期")]
        public string Permit_Status_Expired { get; set; }

        /// <summary>
        /// Empty-state text shown as a single phrase with no count placeholder, so it cannot report
        /// how many permits exist.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "No Permits")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Sin permisos")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Aucun permis")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "没有许可证")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "沒有許可證")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "没有许可证")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Không có giấy phép")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Keine Genehmigungen")]
        public string Permit_History_No_Permits { get; set; }

        /// <summary>
        /// Button label for advancing a permit form. Like the other labels, it has one entry for
        /// each of the eight locales used in this file.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Next")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Próximo")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Prochain")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "下一个")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "下一個")]
        [LocalisableDefault(LocaleEnum.ZH_PRC, "下一个")]
        [LocalisableDefault(LocaleEnum.VN_VI, "Sau")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Nächster")]
        public string Permit_Form_Instruction_Button { get; set; }
    }
}
