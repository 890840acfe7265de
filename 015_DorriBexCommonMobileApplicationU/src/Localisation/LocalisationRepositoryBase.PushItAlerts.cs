/*
 * Supplies the user-facing text for permission prompts, the search for things to open, an
 * automatic-open mode, and the login terms and register button. It does so as string properties on
 * a partial class. Each property carries one LocalisableDefault attribute for each of eight
 * LocaleEnum values (en, es, fr, vn, ge, zhhans, zhcn, zhtw), and each attribute pairs that locale
 * with its text. The properties are plain auto get/set members with no initializer, so they hold
 * null until something assigns them. The LocaleEnum alias points at the enum under
 * Spellings.Enumerations, so every attribute's first argument is of that type.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
	public partial class LocalisationRepositoryBase
	{
		#region Common Push It
		/// <summary>
		/// Message text for the location permission prompt. Every locale ends with a question about
		/// opening the app settings, so the text fits a yes/no dialog. The zhhans and zhcn entries
		/// are identical here and in every other property below, so editing one means deciding
		/// about the other.
		/// </summary>
		[LocalisableDefault(LocaleEnum.en, "DorriBex needs Location permission to be able to open gates and doors. Do you want to open DorriBex settings now?")]
		[LocalisableDefault(LocaleEnum.es, "DorriBex necesita permiso de ubicación para poder abrir portones y puertas. ¿Quieres abrir la configuración de DorriBex ahora?")]
		[LocalisableDefault(LocaleEnum.fr, "DorriBex a besoin d’une autorisation de localisation pour pouvoir ouvrir les portails et les portes. Voulez-vous ouvrir les paramètres de DorriBex maintenant ?")]
		[LocalisableDefault(LocaleEnum.vn, "DorriBex cần sự cho phép của Vị trí để có thể mở cổng và cửa ra vào. Bạn có muốn mở cài đặt DorriBex ngay bây giờ không?")]
		[LocalisableDefault(LocaleEnum.ge, "DorriBex benötigt die Standortberechtigung, um Tore und Türen öffnen zu können. Möchten Sie die DorriBex-Einstellungen jetzt öffnen?")]
		[LocalisableDefault(LocaleEnum.zhhans, "DorriBex 需要位置权限才能打开大门和门。您现在要打开 DorriBex 设置吗？")]
		[LocalisableDefault(LocaleEnum.zhcn, "DorriBex 需要位置权限才能打开大门和门。您现在要打开 DorriBex 设置吗？")]
		[LocalisableDefault(LocaleEnum.zhtw, "DorriBex 需要位置許可權才能打開大門和門。您現在要打開 DorriBex 設定嗎？")]
		public string PushIt_Location_Permission_Required_Alert_Message { get; set; }

		/// <summary>
		/// Short title for the nearby-devices permission prompt. It is the heading half of a pair
		/// whose body text is the next property, so wording changes should keep the two consistent.
		/// </summary>
		[LocalisableDefault(LocaleEnum.en, "Nearby devices Permission")]
		[LocalisableDefault(LocaleEnum.es, "Permiso de dispositivos cercanos")]
		[LocalisableDefault(LocaleEnum.fr, "Autorisation des appareils à proximité")]
		[LocalisableDefault(LocaleEnum.vn, "Quyền thiết bị lân cận")]
		[LocalisableDefault(LocaleEnum.ge, "Berechtigung für Geräte in der Nähe")]
		[LocalisableDefault(LocaleEnum.zhhans, "附近设备权限")]
		[LocalisableDefault(LocaleEnum.zhcn, "附近设备权限")]
		[LocalisableDefault(LocaleEnum.zhtw, "附近設備許可權")]
		public string PushIt_Nearby_Permission_Required_Alert_Heading { get; set; }

		/// <summary>
		/// Body text paired with the heading above. The German entry embeds escaped double quotes
		/// around the permission name, and the Chinese entries use full-width quotation marks
		/// instead. Both kinds of quote are literal characters in the stored string.
		/// </summary>
		[LocalisableDefault(LocaleEnum.en, "DorriBex needs Nearby Devices permission to be able to open gates and doors. Do you want to open DorriBex settings now?")]
		[LocalisableDefault(LocaleEnum.es, "DorriBex necesita el permiso de los dispositivos cercanos para poder abrir portones y puertas. ¿Quieres abrir la configuración de DorriBex ahora?")]
		[LocalisableDefault(LocaleEnum.fr, "DorriBex a besoin de l’autorisation des appareils à proximité pour pouvoir ouvrir les portails et les portes. Voulez-vous ouvrir les paramètres de DorriBex maintenant ?")]
		[LocalisableDefault(LocaleEnum.vn, "DorriBex cần sự cho phép của Thiết bị lân cận để có thể mở cổng và cửa ra vào. Bạn có muốn mở cài đặt DorriBex ngay bây giờ không?")]
		[LocalisableDefault(LocaleEnum.ge, "DorriBex benötigt die Berechtigung \"Geräte in der Nähe\", um Tore und Türen öffnen zu können. Möchten Sie die DorriBex-Einstellungen jetzt öffnen?")]
		[LocalisableDefault(LocaleEnum.zhhans, "DorriBex 需要“附近设备”权限才能打开大门和门。您现在要打开 DorriBex 设置吗？")]
		[LocalisableDefault(LocaleEnum.zhcn, "DorriBex 需要“附近设备”权限才能打开大门和门。您现在要打开 DorriBex 设置吗？")]
		[LocalisableDefault(LocaleEnum.zhtw, "DorriBex 需要「附近設備」許可權才能打開大門和門。您現在要打開 DorriBex 設定嗎？")]
		public string PushIt_Nearby_Permission_Required_Alert_Message { get; set; }

		/// <summary>
		/// Title for the Bluetooth permission prompt. Like the nearby-devices heading, it is the
		/// first half of a heading and message pair, and the matching message is the property that
		/// follows.
		/// </summary>
		[LocalisableDefault(LocaleEnum.en, "Bluetooth Permission")]
		[LocalisableDefault(LocaleEnum.es, "Permiso de Bluetooth")]
		[LocalisableDefault(LocaleEnum.fr, "Autorisation Bluetooth")]
		[LocalisableDefault(LocaleEnum.vn, "Quyền Bluetooth")]
		[LocalisableDefault(LocaleEnum.ge, "Bluetooth-Berechtigung")]
		[LocalisableDefault(LocaleEnum.zhhans, "蓝牙权限")]
		[LocalisableDefault(LocaleEnum.zhcn, "蓝牙权限")]
		[LocalisableDefault(LocaleEnum.zhtw, "藍牙許可權")]
		public string PushIt_Bluetooth_Permission_Required_Alert_Heading { get; set; }

		/// <summary>
		/// Bluetooth prompt body. It follows the same sentence pattern as the location and
		/// nearby-devices messages, with a reason first and then a question about opening settings,
		/// so the three can be edited in step.
		/// </summary>
		[LocalisableDefault(LocaleEnum.en, "DorriBex needs Bluetooth Permission to be able to open gates and doors. Do you want to open DorriBex settings now?")]
		[LocalisableDefault(LocaleEnum.es, "DorriBex necesita permiso Bluetooth para poder abrir portones y puertas. ¿Quieres abrir la configuración de DorriBex ahora?")]
		[LocalisableDefault(LocaleEnum.fr, "DorriBex a besoin d’une autorisation Bluetooth pour pouvoir ouvrir les portails et les portes. Voulez-vous ouvrir les paramètres de DorriBex maintenant ?")]
		[LocalisableDefault(LocaleEnum.vn, "DorriBex cần sự cho phép Bluetooth để có thể mở cổng và cửa ra vào. Bạn có muốn mở cài đặt DorriBex ngay bây giờ không?")]
		[LocalisableDefault(LocaleEnum.ge, "DorriBex benötigt eine Bluetooth-Berechtigung, um Tore und Türen öffnen zu können. Möchten Sie die DorriBex-Einstellungen jetzt öffnen?")]
		[LocalisableDefault(LocaleEnum.zhhans, "DorriBex 需要蓝牙权限才能打开大门和门。您现在要打开 DorriBex 设置吗？")]
		[LocalisableDefault(LocaleEnum.zhcn, "DorriBex 需要蓝牙权限才能打开大门和门。您现在要打开 DorriBex 设置吗？")]
		[LocalisableDefault(LocaleEnum.zhtw, "DorriBex 需要藍牙許可權才能打開大門和門。您現在要打開 DorriBex 設定嗎？")]
		public string PushIt_Bluetooth_Permission_Required_Alert_Message { get; set; }

		/// <summary>
		/// Status text shown while the search runs. No locale adds a trailing ellipsis or
		/// punctuation, so any progress decoration has to come from the caller rather than from
		/// this string.
		/// </summary>
		[LocalisableDefault(LocaleEnum.en, "Searching for things to Open")]
		[LocalisableDefault(LocaleEnum.es, "Buscando cosas para abrir")]
		[LocalisableDefault(LocaleEnum.fr, "Recherche d’éléments à ouvrir")]
		[LocalisableDefault(LocaleEnum.vn, "Tìm kiếm nội dung cần mở")]
		[LocalisableDefault(LocaleEnum.ge, "Suchen nach Dingen, die geöffnet werden sollen")]
		[LocalisableDefault(LocaleEnum.zhhans, "搜索要打开的内容")]
		[LocalisableDefault(LocaleEnum.zhcn, "搜索要打开的内容")]
		[LocalisableDefault(LocaleEnum.zhtw, "搜索要打開的內容")]
		public string PushIt_Search_Progress { get; set; }

		/// <summary>
		/// Heading for the result when nothing openable is within range. It pairs with the message
		/// property that follows.
		/// </summary>
		[LocalisableDefault(LocaleEnum.en, "Not Close Enough")]
		[LocalisableDefault(LocaleEnum.es, "No lo suficientemente cerca")]
		[LocalisableDefault(LocaleEnum.fr, "Pas assez proche")]
		[LocalisableDefault(LocaleEnum.vn, "Không đủ gần")]
		[LocalisableDefault(LocaleEnum.ge, "Nicht nah genug")]
		[LocalisableDefault(LocaleEnum.zhhans, "不够近")]
		[LocalisableDefault(LocaleEnum.zhcn, "不够近")]
		[LocalisableDefault(LocaleEnum.zhtw, "不夠近")]
		public string PushIt_Search_NotFound_Alert_Heading { get; set; }

		/// <summary>
		/// Full sentence for the not-found result, paired with the heading above. The German entry
		/// uses the informal "Du" form, while the other German strings in this class use the formal
		/// "Sie".
		/// </summary>
		[LocalisableDefault(LocaleEnum.en, "You are not close enough to anything that can be opened")]
		[LocalisableDefault(LocaleEnum.es, "No estás lo suficientemente cerca de nada que se pueda abrir")]
		[LocalisableDefault(LocaleEnum.fr, "Vous n’êtes pas assez proche de tout ce qui peut être ouvert")]
		[LocalisableDefault(LocaleEnum.vn, "Bạn không đủ gần với bất cứ thứ gì có thể mở ra")]
		[LocalisableDefault(LocaleEnum.ge, "Du bist nicht nah genug an allem, was geöffnet werden kann")]
		[LocalisableDefault(LocaleEnum.zhhans, "你离任何可以打开的东西都不够近")]
		[LocalisableDefault(LocaleEnum.zhcn, "你离任何可以打开的东西都不够近")]
		[LocalisableDefault(LocaleEnum.zhtw, "你離任何可以打開的東西都不夠近")]
		public string PushIt_Search_NotFound_Alert_Message { get; set; }
		#endregion

		#region Zip It
		/// <summary>
		/// Heading shared by the mode's turn-on and turn-off prompts that follow. The French entry
		/// keeps the English word order of the mode name, while the other locales translate the
		/// word for mode.
		/// </summary>
		[LocalisableDefault(LocaleEnum.en, "Zippie Mode")]
		[LocalisableDefault(LocaleEnum.es, "Modo Zippie")]
		[LocalisableDefault(LocaleEnum.fr, "Zippie Mode")]
		[LocalisableDefault(LocaleEnum.vn, "Chế độ Zippie")]
		[LocalisableDefault(LocaleEnum.ge, "Zippie-Modus")]
		[LocalisableDefault(LocaleEnum.zhhans, "Zippie模式")]
		[LocalisableDefault(LocaleEnum.zhcn, "Zippie模式")]
		[LocalisableDefault(LocaleEnum.zhtw, "Zippie模式")]
		public string ZipIt_Alert_Heading { get; set; }

		/// <summary>
		/// Turn-on prompt. Each entry embeds a literal carriage-return and line-feed pair between
		/// the explanation and the question, so whatever displays it receives a two-line string.
		/// Only the German entry ends the question with a question mark.
		/// </summary>
		[LocalisableDefault(LocaleEnum.en, "Zippie Mode will allow gates and doors to automatically open at selected locations. Zippie requires location always permission.\r\nDo you want to Turn on Zippie Mode")]
		[LocalisableDefault(LocaleEnum.es, "El modo Zippie permitirá que las puertas se abran automáticamente en ubicaciones seleccionadas. Zippie requiere siempre permiso de ubicación.\r\n¿Quieres activar el modo Zippie?")]
		[LocalisableDefault(LocaleEnum.fr, "Le mode Zippie permettra aux portails et aux portes de s’ouvrir automatiquement à certains endroits. Zippie nécessite toujours une autorisation de localisation.\r\nVoulez-vous activer le mode Zippie")]
		[LocalisableDefault(LocaleEnum.vn, "Chế độ Zippie sẽ cho phép cổng và cửa tự động mở tại các vị trí đã chọn. Zippie yêu cầu vị trí luôn được phép.\r\nBạn có muốn bật Chế độ Zippie không")]
		[LocalisableDefault(LocaleEnum.ge, "Der Zippie-Modus ermöglicht es, Tore und Türen an ausgewählten Orten automatisch zu öffnen. Zippie benötigt immer die Berechtigung zum Standort.\r\nMöchten Sie den Zippie-Modus aktivieren?")]
		[LocalisableDefault(LocaleEnum.zhhans, "Zippie 模式将允许在选定位置自动打开大门和门。Zippie 需要位置始终权限。\r\n是否要打开 Zippie 模式")]
		[LocalisableDefault(LocaleEnum.zhcn, "Zippie 模式将允许在选定位置自动打开大门和门。Zippie 需要位置始终权限。\r\n是否要打开 Zippie 模式")]
		[LocalisableDefault(LocaleEnum.zhtw, "Zippie 模式將允許在選定位置自動打開大門和門。Zippie 需要位置始終許可權。\r\n是否要打開 Zippie 模式")]
		public string ZipIt_Alert_TurnOn { get; set; }

		/// <summary>
		/// Single-question prompt for turning the mode off. It carries no line break and ends in
		/// locale-appropriate question punctuation, including the French space before the question
		/// mark.
		/// </summary>
		[LocalisableDefault(LocaleEnum.en, "Do you want to turn off Zippie Mode?")]
		[LocalisableDefault(LocaleEnum.es, "¿Quieres desactivar el modo Zippie?")]
		[LocalisableDefault(LocaleEnum.fr, "Voulez-vous désactiver le mode Zippie ?")]
		[LocalisableDefault(LocaleEnum.vn, "Bạn có muốn tắt Chế độ Zippie không?")]
		[LocalisableDefault(LocaleEnum.ge, "Möchten Sie den Zippie-Modus deaktivieren?")]
		[LocalisableDefault(LocaleEnum.zhhans, "您想关闭 Zippie 模式吗？")]
		[LocalisableDefault(LocaleEnum.zhcn, "您想关闭 Zippie 模式吗？")]
		[LocalisableDefault(LocaleEnum.zhtw, "您想關閉 Zippie 模式嗎？")]
		public string ZipIt_Alert_TurnOff { get; set; }

		/// <summary>
		/// Terms text for Android. After an embedded line break, each entry contains an HTML anchor
		/// element around the link label, so the string shows a clickable link only if it is
		/// rendered as HTML. Otherwise the tags appear literally.
		/// </summary>
		[LocalisableDefault(LocaleEnum.en, "By contining to using DorriBex you agree to the\r\n<a href='https://app.example/terms-and-conditions/'>Terms and Conditions</a>")]
		[LocalisableDefault(LocaleEnum.es, "Al continuar con el uso de DorriBex, usted acepta el\r\n<a href='https://app.example/terms-and-conditions/'>Términos y condiciones</a>")]
		[LocalisableDefault(LocaleEnum.fr, "En continuant à utiliser DorriBex, vous acceptez les\r\n<a href='https://app.example/terms-and-conditions/'>Terms and Conditions</a>")]
		[LocalisableDefault(LocaleEnum.vn, "Bằng cách tiếp tục sử dụng DorriBex, bạn đồng ý với\r\n<a href='https://app.example/terms-and-conditions/'>Điều khoản và Điều kiện</a>")]
		[LocalisableDefault(LocaleEnum.ge, "Durch die fortgesetzte Nutzung von DorriBex erklären Sie sich mit der\r\n<a href='https://app.example/terms-and-conditions/'>Allgemeine Geschäftsbedingungen</a>")]
        [LocalisableDefault(LocaleEnum.zhhans, "继续使用 DorriBex 即表示您同意\r\n<a href='https://app.example/terms-and-conditions/'>条款和条件</a>")]
        [LocalisableDefault(LocaleEnum.zhcn, "继续使用 DorriBex 即表示您同意\r\n<a href='https://app.example/terms-and-conditions/'>条款和条件</a>")]
        [LocalisableDefault(LocaleEnum.zhtw, "繼續使用 DorriBex 即表示您同意\r\n<a href='https://app.example/terms-and-conditions/'>條款和條件</a>")]
        public string Login_Terms_Android { get; set; }

		/// <summary>
		/// Terms text for iOS. It has the same first line as the Android variant, but the link
		/// label is wrapped in dollar-sign markers instead of an anchor element, and the text
		/// between the markers begins with the English word "Terms" in every locale.
		/// </summary>
		[LocalisableDefault(LocaleEnum.en, "By contining to using DorriBex you agree to the\r\n$Terms and Conditions$")]
		[LocalisableDefault(LocaleEnum.es, "Al continuar con el uso de DorriBex, usted acepta el\r\n$Terms y condiciones$")]
		[LocalisableDefault(LocaleEnum.fr, "En continuant à utiliser DorriBex, vous acceptez les\r\n$Terms et conditions$")]
		[LocalisableDefault(LocaleEnum.vn, "Bằng cách tiếp tục sử dụng DorriBex, bạn đồng ý với\r\n$Terms và Điều kiện$")]
		[LocalisableDefault(LocaleEnum.ge, "Durch die fortgesetzte Nutzung von DorriBex erklären Sie sich mit der\r\n$Terms und Konditionen$")]
        [LocalisableDefault(LocaleEnum.zhhans, "继续使用 DorriBex 即表示您同意\r\n$Terms和条件$")]
        [LocalisableDefault(LocaleEnum.zhcn, "继续使用 DorriBex 即表示您同意\r\n$Terms和条件$")]
        [LocalisableDefault(LocaleEnum.zhtw, "繼續使用 DorriBex 即表示您同意\r\n$Terms和條件$")]
        public string Login_Terms_iOS { get; set; }

        /// <summary>
        /// Label for the register button, given in upper case in the alphabetic locales. The zhtw
        /// entry uses the traditional form of the first character, while zhhans and zhcn share the
        /// simplified form.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "REGISTER")]
		[LocalisableDefault(LocaleEnum.es, "REGISTRO")]
		[LocalisableDefault(LocaleEnum.fr, "REGISTRE")]
		[LocalisableDefault(LocaleEnum.vn, "ĐĂNG KÝ")]
		[LocalisableDefault(LocaleEnum.ge, "REGISTRIEREN")]
		[LocalisableDefault(LocaleEnum.zhhans, "注册")]
		[LocalisableDefault(LocaleEnum.zhcn, "注册")]
		[LocalisableDefault(LocaleEnum.zhtw, "註冊")]
		public string Login_Register_Button { get; set; }
		#endregion
	}
}
