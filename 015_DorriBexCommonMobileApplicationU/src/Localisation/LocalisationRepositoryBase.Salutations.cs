namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    using TransportLib = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings;
    using DorriBex.Common.Mobile.Application.UserLib.Attributes;

    public partial class LocalisationRepositoryBase
    {
        /// Login_Register_Surname
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "LAST NAME")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "apellido")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "nom")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "姓")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "姓")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "姓")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "HỌ")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "NACHNAME")]        
        public string Login_Register_Surname { get; protected set; }

        /// Login_Register_Salutation_Choose_Heading
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "CHOOSE SALUTATION")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "ELIGE LA SALUTACIÓN")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "CHOISISSEZ SALUTATION")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "选择称呼")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "選擇稱呼")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "选择称呼")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "CHỌN LỜI CHÀO")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "WÄHLEN SIE DIE VERDAUUNG")]
        public string Login_Register_Salutation_Choose_Heading { get; protected set; }

        /// Login_Register_Salutation_Choose_Cancel
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "CANCEL")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "Cancelar")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "Annuler")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "取消")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "取消")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "取消")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "HỦY")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "ABBRECHEN")]
        public string Login_Register_Salutation_Choose_Cancel { get; protected set; }
        
        /// Login_Register_Salutation_Default
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "")]
        public string Login_Register_Salutation_Default { get; protected set; }

        /// Common_Enumeration_Salutation_Unknown
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "")]
        public string Common_Enumeration_Salutation_Unknown { get; protected set; }

        /// Common_Enumeration_Salutation_Mr
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "Mr")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "Sr")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "monsieur")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "先生")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "先生")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "先生")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "Ông")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "Herr")]
        public string Common_Enumeration_Salutation_Mr { get; protected set; }

        /// Common_Enumeration_Salutation_Mrs
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "Mrs")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "Sra")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "madame")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "太太")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "太太")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "太太")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "Bà")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "Frau")]
        public string Common_Enumeration_Salutation_Mrs { get; protected set; }

        /// Common_Enumeration_Salutation_Miss
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "Miss")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "señorita")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "rater")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "思念")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "思念")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "思念")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "Lỡ")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "Fräulein")]
        public string Common_Enumeration_Salutation_Miss { get; protected set; }

        /// Common_Enumeration_Salutation_Ms
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "Ms")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "Sra.")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "ms")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "女士")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "女士")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "女士")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "Ms")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "Frau")]
        public string Common_Enumeration_Salutation_Ms { get; protected set; }

        /// Common_Enumeration_Salutation_Doctor
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "Doctor")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "doctor")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "médecin")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "医生")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "醫生")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "医生")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "Bác sĩ")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "Arzt")]
        public string Common_Enumeration_Salutation_Doctor { get; protected set; }

        /// Common_Enumeration_Salutation_Judge
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "Judge")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "juez")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "juge")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "法官")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "法官")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "法官")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "Thẩm phán")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "Richter")]
        public string Common_Enumeration_Salutation_Judge { get; protected set; }

        /// Common_Enumeration_Salutation_Priest
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "Priest")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "Sacerdote")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "Prêtre")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "牧师")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "牧師")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "牧师")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "Thầy tu")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "Priester")]
        public string Common_Enumeration_Salutation_Priest { get; protected set; }

        /// Login_Salutation_Invalid
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "Salutation is Invalid")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "El saludo es inválido")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "Salutation est invalide")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "称呼无效")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "稱呼無效")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "称呼无效")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "Lời chào không hợp lệ")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "Anrede ist ungültig")]
        public string Login_Salutation_Invalid { get; protected set; }

        /// Login_GivenName_Invalid
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "GivenName is Invalid")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "GivenName no es válido")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "GivenName est invalide")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "给定名称无效")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "給定名稱無效")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "给定名称无效")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "GivenName không hợp lệ")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "GivenName ist ungültig")]
        public string Login_GivenName_Invalid { get; protected set; }

        /// Login_Surname_Invalid
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "Surname is Invalid")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "El apellido es inválido")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "Le nom de famille est invalide")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "姓氏无效")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "姓氏無效")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "姓氏无效")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "Họ không hợp lệ")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "Nachname ist ungültig")]
        public string Login_Surname_Invalid { get; protected set; }

        /// Login_Register_Page3_Instructions
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "Please enter the following details and hit Next")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "Introduzca los siguientes detalles y pulse Siguiente")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "Veuillez entrer les détails suivants et frapper Next")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "请输入以下详细信息并点击下一步")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "請輸入以下詳細資訊並點擊下一步")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "请输入以下详细信息并点击下一步")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "Vui lòng nhập các chi tiết sau và nhấn Tiếp theo")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "Bitte geben Sie die folgenden Daten ein und klicken Sie auf Weiter")]
        public string Login_Register_Page3_Instructions { get; protected set; }

        /// Login_Register_Page3_Heading
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "Register")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "registro")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "registre")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "注册")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "註冊")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "注册")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "Đăng ký")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "Registrieren")]
        public string Login_Register_Page3_Heading { get; protected set; }

        /// Login_Register_Page3_Next_Button
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnUs, "NEXT")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsEs, "próximo")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFr, "prochain")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCh, "下一个")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhTw, "下一個")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSg, "下一个")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVn, "SAU")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDe, "NÄCHSTER")]
        public string Login_Register_Page3_Next_Button { get; protected set; }

    }
}
